/*
 * Holds a screen's UID code, a stream context and a list of linked-item rows, which callers set
 * and read.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 項目の連動
	/// </summary>
	public class XDepend
	{
		private String _UID_CODE = "";
		public String UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}
		/// <summary>
		/// The list starts empty rather than null, so callers can iterate it before anything is
		/// assigned.
		/// </summary>
		private List<VContexts> _Depends = new List<VContexts>();
		public List<VContexts> Depends
		{
			get { return _Depends; }
			set { _Depends = value; }
		}

		/// <summary>連動を読み込む</summary>
		public void Process()
		{
		}
	}
}
