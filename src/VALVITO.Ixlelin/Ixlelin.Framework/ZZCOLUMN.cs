/*
 * Tells whether a column is part of a table's primary key, using the key list that the stream
 * context returns for that table.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 列の定義（データベースのカタログから）
	/// </summary>
	public class ZZCOLUMN
	{
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}
		private Boolean _PK_COLUMN_BIT = false;
		public Boolean PK_COLUMN_BIT
		{
			get { return _PK_COLUMN_BIT; }
			set { _PK_COLUMN_BIT = value; }
		}

		/// <summary>列の定義を読み込む</summary>
		public void getDefault(String TABLE_NAME, String COLUMN_NAME)
		{
			// The column name is upper-cased before the lookup, so "logon_id" matches a key listed
			// as "LOGON_ID". Trans must be set first.
			_PK_COLUMN_BIT = _Trans.Keys(TABLE_NAME).Contains(COLUMN_NAME.ToUpper());
		}
	}
}
