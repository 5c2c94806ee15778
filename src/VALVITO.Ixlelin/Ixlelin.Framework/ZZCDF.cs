/*
 * Loads a screen's extra-item rows from ZNCDFTM into ZZCDFS. Set Trans and UID_CODE first, then
 * call Process.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 画面の追加項目（ZNCDFTM）
	/// </summary>
	public class ZZCDF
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
		private List<VContexts> _ZZCDFS = new List<VContexts>();
		public List<VContexts> ZZCDFS
		{
			get { return _ZZCDFS; }
			set { _ZZCDFS = value; }
		}

		/// <summary>追加項目を読み込む</summary>
		public void Process()
		{
			// Replaces the list rather than appending to it, so repeated calls do not accumulate
			// rows. The rows come back sorted by ORDINAL.
			_ZZCDFS = ZZGeneral.Select(_Trans, "SELECT * FROM ZNCDFTM WHERE UID_CODE = @p0 ORDER BY ORDINAL", _UID_CODE);
		}
	}
}
