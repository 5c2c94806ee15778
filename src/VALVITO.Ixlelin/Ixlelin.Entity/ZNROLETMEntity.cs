/*
 * Maps a ZNROLETM row to properties for the data context, each attribute naming its column in the
 * same table, with the key columns taken from the database catalog. The two date fields start as
 * DateTime.MinValue, which SaveChanges writes as NULL and Fill restores from NULL, so an unset
 * date round-trips as NULL. ZSECURITY_RIGHT starts at 0, and Convert.ChangeType must be able to
 * turn the stored value into Int32. String fields start as "" and load as "" when NULL.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// ロールマスタ（ZNROLETM）
	/// </summary>
	public class ZNROLETMEntity : EntityObject
	{
		private String _ROLE_CODE = "";
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ROLE_CODE")]
		public String ROLE_CODE
		{
			get { return _ROLE_CODE; }
			set { _ROLE_CODE = value; }
		}
		private String _ROLE_NAME01 = "";
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ROLE_NAME01")]
		public String ROLE_NAME01
		{
			get { return _ROLE_NAME01; }
			set { _ROLE_NAME01 = value; }
		}
		/// <summary>
		/// Leave this as MinValue to store NULL; any other value is written as given.
		/// </summary>
		private DateTime _ZADD_DATE = DateTime.MinValue;
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ZADD_DATE")]
		public DateTime ZADD_DATE
		{
			get { return _ZADD_DATE; }
			set { _ZADD_DATE = value; }
		}
		private String _ZADD_USER = "";
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ZADD_USER")]
		public String ZADD_USER
		{
			get { return _ZADD_USER; }
			set { _ZADD_USER = value; }
		}
		/// <summary>
		/// The same NULL rule as ZADD_DATE applies: MinValue is saved as NULL.
		/// </summary>
		private DateTime _ZCHG_DATE = DateTime.MinValue;
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ZCHG_DATE")]
		public DateTime ZCHG_DATE
		{
			get { return _ZCHG_DATE; }
			set { _ZCHG_DATE = value; }
		}
		private String _ZCHG_USER = "";
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ZCHG_USER")]
		public String ZCHG_USER
		{
			get { return _ZCHG_USER; }
			set { _ZCHG_USER = value; }
		}
		private String _ZSECURITY_CODE1 = "";
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ZSECURITY_CODE1")]
		public String ZSECURITY_CODE1
		{
			get { return _ZSECURITY_CODE1; }
			set { _ZSECURITY_CODE1 = value; }
		}
		private String _ZSECURITY_CODE2 = "";
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ZSECURITY_CODE2")]
		public String ZSECURITY_CODE2
		{
			get { return _ZSECURITY_CODE2; }
			set { _ZSECURITY_CODE2 = value; }
		}
		private String _ZSECURITY_CODE3 = "";
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ZSECURITY_CODE3")]
		public String ZSECURITY_CODE3
		{
			get { return _ZSECURITY_CODE3; }
			set { _ZSECURITY_CODE3 = value; }
		}
		private String _ZSECURITY_CODE4 = "";
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ZSECURITY_CODE4")]
		public String ZSECURITY_CODE4
		{
			get { return _ZSECURITY_CODE4; }
			set { _ZSECURITY_CODE4 = value; }
		}
		private String _ZSECURITY_CODE5 = "";
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ZSECURITY_CODE5")]
		public String ZSECURITY_CODE5
		{
			get { return _ZSECURITY_CODE5; }
			set { _ZSECURITY_CODE5 = value; }
		}
		private String _ZSECURITY_CODE6 = "";
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ZSECURITY_CODE6")]
		public String ZSECURITY_CODE6
		{
			get { return _ZSECURITY_CODE6; }
			set { _ZSECURITY_CODE6 = value; }
		}
		/// <summary>
		/// A NULL column loads as 0, so after reading, 0 cannot be told apart from NULL.
		/// </summary>
		private Int32 _ZSECURITY_RIGHT = 0;
		[AttributeMapping(TableName="ZNROLETM", ColumnName="ZSECURITY_RIGHT")]
		public Int32 ZSECURITY_RIGHT
		{
			get { return _ZSECURITY_RIGHT; }
			set { _ZSECURITY_RIGHT = value; }
		}
	}
}
