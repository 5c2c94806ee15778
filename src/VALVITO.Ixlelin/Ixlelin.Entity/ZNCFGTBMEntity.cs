/*
 * Maps one row of the ZNCFGTBM table to properties for the data context, each attribute naming its
 * column, with all attributes naming the same table as the attribute map requires. The key columns
 * are read from the database catalog, not from these attributes. String fields start as "" and
 * ACTIVE_BIT as false, so a new entity inserts empty strings and false rather than NULL. NULL
 * values read back become "" and false.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// 設定マスタ（ZNCFGTBM）
	/// </summary>
	public class ZNCFGTBMEntity : EntityObject
	{
		private String _ROLE_CODE = "";
		[AttributeMapping(TableName="ZNCFGTBM", ColumnName="ROLE_CODE")]
		public String ROLE_CODE
		{
			get { return _ROLE_CODE; }
			set { _ROLE_CODE = value; }
		}
		private String _LOGON_ID = "";
		[AttributeMapping(TableName="ZNCFGTBM", ColumnName="LOGON_ID")]
		public String LOGON_ID
		{
			get { return _LOGON_ID; }
			set { _LOGON_ID = value; }
		}
		private String _VART_CODE = "";
		[AttributeMapping(TableName="ZNCFGTBM", ColumnName="VART_CODE")]
		public String VART_CODE
		{
			get { return _VART_CODE; }
			set { _VART_CODE = value; }
		}
		private String _VART_VALUE = "";
		[AttributeMapping(TableName="ZNCFGTBM", ColumnName="VART_VALUE")]
		public String VART_VALUE
		{
			get { return _VART_VALUE; }
			set { _VART_VALUE = value; }
		}
		private String _VART_NAME01 = "";
		[AttributeMapping(TableName="ZNCFGTBM", ColumnName="VART_NAME01")]
		public String VART_NAME01
		{
			get { return _VART_NAME01; }
			set { _VART_NAME01 = value; }
		}
		private String _VART_NAME02 = "";
		[AttributeMapping(TableName="ZNCFGTBM", ColumnName="VART_NAME02")]
		public String VART_NAME02
		{
			get { return _VART_NAME02; }
			set { _VART_NAME02 = value; }
		}
		private String _VART_CLASS_CODE = "";
		[AttributeMapping(TableName="ZNCFGTBM", ColumnName="VART_CLASS_CODE")]
		public String VART_CLASS_CODE
		{
			get { return _VART_CLASS_CODE; }
			set { _VART_CLASS_CODE = value; }
		}
		private String _VART_TP_CODE = "";
		[AttributeMapping(TableName="ZNCFGTBM", ColumnName="VART_TP_CODE")]
		public String VART_TP_CODE
		{
			get { return _VART_TP_CODE; }
			set { _VART_TP_CODE = value; }
		}
		/// <summary>
		/// A NULL in this column loads as false.
		/// </summary>
		private Boolean _ACTIVE_BIT = false;
		[AttributeMapping(TableName="ZNCFGTBM", ColumnName="ACTIVE_BIT")]
		public Boolean ACTIVE_BIT
		{
			get { return _ACTIVE_BIT; }
			set { _ACTIVE_BIT = value; }
		}
	}
}
