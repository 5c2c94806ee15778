/*
 * Turns a user's ZNUSERTM row into query conditions. DataAccessRight loads the row for ZZLOGON_ID,
 * AccessCondition adds security-code filters, and UpdateCondition and DeleteCondition add a right
 * limit on top. Trans and ZZLOGON_ID must be set before loading. TABLE_NAME must be set before
 * building conditions, since it prefixes every column.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// データの権限（ユーザーのセキュリティコードとセキュリティ権限）
	/// </summary>
	public class ZZDataPermission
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
		private String _TABLE_NAME = "";
		public String TABLE_NAME
		{
			get { return _TABLE_NAME; }
			set { _TABLE_NAME = value; }
		}
		private String _ZZLOGON_ID = "";
		public String ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}
		/// <summary>
		/// Stays empty until DataAccessRight runs, and stays empty when the user has no row.
		/// </summary>
		private VContexts _ACCESS_AUTH = new VContexts();
		public VContexts ACCESS_AUTH
		{
			get { return _ACCESS_AUTH; }
			set { _ACCESS_AUTH = value; }
		}

		/// <summary>ユーザーの権限を読み込む</summary>
		public void DataAccessRight()
		{
			List<VContexts> rows = ZZGeneral.Select(_Trans, "SELECT * FROM ZNUSERTM WHERE LOGON_ID = @p0", _ZZLOGON_ID);
			_ACCESS_AUTH = rows.Count == 0 ? new VContexts() : rows[0];
		}

		/// <summary>参照条件（ユーザーのセキュリティコードを持つデータのみ）</summary>
		public void AccessCondition(Condition objCondition)
		{
			// Checks SECURITY_CODE1 through SECURITY_CODE6, and each non-empty code adds one
			// equality on the matching ZSECURITY_CODE column. A user with codes 1 and 3 gets two
			// conditions, and a user with none gets no restriction from this method.
			for (Int32 i = 1; i <= 6; i++)
			{
				String code = _ACCESS_AUTH.getValue("SECURITY_CODE" + i);
				if (code != "")
				{
					objCondition.Equals(_TABLE_NAME + ".ZSECURITY_CODE" + i, code);
				}
			}
		}

		/// <summary>更新条件（参照条件と、ユーザーのセキュリティ権限以下のデータ）</summary>
		public void UpdateCondition(Condition objCondition)
		{
			AccessCondition(objCondition);
			// Passes the user's right plus one; for example, a right of 3 is passed as 4, so a
			// strict less-than keeps rows whose ZSECURITY_RIGHT is at most 3.
			objCondition.LessThan(_TABLE_NAME + ".ZSECURITY_RIGHT", _ACCESS_AUTH.getInteger("SECURITY_RIGHT") + 1);
		}

		/// <summary>削除条件（更新条件と同じ）</summary>
		public void DeleteCondition(Condition objCondition)
		{
			UpdateCondition(objCondition);
		}
	}
}
