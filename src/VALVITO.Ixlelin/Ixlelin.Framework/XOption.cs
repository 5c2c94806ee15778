/*
 * Carries a screen's UID code and the stream context to use for its option data, both set by the
 * caller.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 項目の選択肢
	/// </summary>
	public class XOption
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
	}
}
