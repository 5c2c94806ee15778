/*
 * Returns a per-screen default for a column from ZNUSRDFM, looked up through the roles of the user
 * in ZZLOGON_ID. If nothing is found, it returns the caller's value. Trans, ZZLOGON_ID and
 * UID_CODE must be set before calling getDefault.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 画面の初期値（ZNUSRDFM）
	/// </summary>
	public class ZZDefault
	{
		private String _UID_CODE = "";
		public String UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}
		private String _ZZLiveBlock = "";
		public String ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}
		private String _ZZLOGON_ID = "";
		public String ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}

		/// <summary>ユーザーのロールの有効な初期値（なければ value）</summary>
		public String getDefault(String column, String value)
		{
			// The logon ID is passed first, ahead of the screen code and column bound to @p1 and
			// @p2. Only rows with ACTIVE_BIT set match.
			List<VContexts> rows = ZZGeneral.RoleRows(_Trans, "ZNUSRDFM", "T.UID_CODE = @p1 AND T.USRDF_CODE = @p2 AND T.ACTIVE_BIT", _ZZLOGON_ID, _UID_CODE, column);
			// Takes USRDF_DATA from the first row that RoleRows returns.
			return rows.Count == 0 ? value : rows[0].getValue("USRDF_DATA");
		}
	}
}
