/*
 * Loads a stored query definition from ZNSQLSTM by its code and wraps it in a ZZQLite builder
 * exposed as oZZQLite. Set Trans and Restrict before Process, then add conditions and call Make on
 * the builder.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 登録済みの問合せ（ZNSQLSTM）
	/// </summary>
	public class ZZSQLStatement
	{
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}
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
		/// <summary>
		/// The row cap handed to ZZQLite, whose Make turns it into a LIMIT clause.
		/// </summary>
		private Int32 _Restrict = 0;
		public Int32 Restrict
		{
			get { return _Restrict; }
			set { _Restrict = value; }
		}
		private ZZQLite _oZZQLite = null;
		public ZZQLite oZZQLite
		{
			get { return _oZZQLite; }
			set { _oZZQLite = value; }
		}

		/// <summary>問合せを読み込む</summary>
		public void Process(String USQL_CODE)
		{
			List<VContexts> rows = ZZGeneral.Select(_Trans, "SELECT * FROM ZNSQLSTM WHERE USQL_CODE = @p0", USQL_CODE);
			// A missing code gives an empty row instead of null.
			VContexts row = rows.Count == 0 ? new VContexts() : rows[0];
			// Restrict is copied into the builder here, so changing it after Process does not
			// affect this builder.
			_oZZQLite = new ZZQLite(row.getValue("SQL_COLUMNS"), row.getValue("SQL_FROM"), _Restrict);
		}
	}
}
