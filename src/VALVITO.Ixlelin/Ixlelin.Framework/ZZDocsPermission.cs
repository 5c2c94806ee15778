/*
 * Answers whether a user holds a named right on a screen, by reading ZNRIGHTM rows through the
 * user's roles.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 画面の権限（ZNRIGHTM、ユーザーのロールの行。ユーザー自身の行が Everyone の行より優先）
	/// </summary>
	public class ZZDocsPermission
	{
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

		/// <summary>権限があるか（ZNRIGHTM.ALLOW_権限、行がなければ false）</summary>
		public Boolean AccessRight(String UID_CODE, String LOGON_ID, String RIGHT)
		{
			List<VContexts> rows = ZZGeneral.RoleRows(_Trans, "ZNRIGHTM", "T.UID_CODE = @p1", LOGON_ID, UID_CODE);
			// The right name picks the column, so "UPDATE" reads ALLOW_UPDATE from the first row.
			// The count check runs first, so an empty result never indexes the list.
			return rows.Count > 0 && rows[0].getBoolean("ALLOW_" + RIGHT);
		}
	}
}
