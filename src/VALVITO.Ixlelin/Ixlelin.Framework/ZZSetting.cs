/*
 * Reads a YES/NO setting from ZNCFGTBM through the roles of a user. The user comes from ZZLOGON_ID
 * or, when that is empty, from the signed-in session named by the request's ZZLiveBlock.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 設定（ZNCFGTBM）
	/// </summary>
	public class ZZSetting
	{
		private String _ZZLOGON_ID = "";
		public String ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		/// <summary>ユーザー（未設定ならリクエストのライブブロックのユーザー）のロールの有効な設定値が YES か（なければ既定値で判定）</summary>
		public Boolean getBoolean(String VART_CODE, String value)
		{
			String logon = _ZZLOGON_ID;
			if (logon == "")
			{
				// Relies on XLiveManagement having its DbName set, and an unknown live block gives
				// an empty session row.
				logon = XLiveManagement.getInstance()[ZZGeneral.XRequest("ZZLiveBlock")].getValue("LOGON_ID");
			}
			List<VContexts> rows = ZZGeneral.RoleRows(_Trans, "ZNCFGTBM", "T.VART_CODE = @p1 AND T.ACTIVE_BIT", logon, VART_CODE);
			if (rows.Count > 0)
			{
				value = rows[0].getValue("VART_VALUE");
			}
			// A stored value replaces the default. The comparison ignores case, so "yes" counts as
			// true while "Y" or "TRUE" counts as false.
			return value.ToUpper() == "YES";
		}
	}
}
