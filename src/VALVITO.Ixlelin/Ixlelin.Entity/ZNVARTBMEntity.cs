/*
 * Maps a ZNVARTBM row to properties for the data context, each attribute giving its column in the
 * same table, with the key columns taken from the database catalog. Fields default to "" and
 * false, which is what an insert writes when they are left unset and what NULL columns load as.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// 変数マスタ（ZNVARTBM）
	/// </summary>
	public class ZNVARTBMEntity : EntityObject
	{
		private String _ROLE_CODE = "";
		[AttributeMapping(TableName="ZNVARTBM", ColumnName="ROLE_CODE")]
		public String ROLE_CODE
		{
			get { return _ROLE_CODE; }
			set { _ROLE_CODE = value; }
		}
		private String _LOGON_ID = "";
		[AttributeMapping(TableName="ZNVARTBM", ColumnName="LOGON_ID")]
		public String LOGON_ID
		{
			get { return _LOGON_ID; }
			set { _LOGON_ID = value; }
		}
		private String _VART_CODE = "";
		[AttributeMapping(TableName="ZNVARTBM", ColumnName="VART_CODE")]
		public String VART_CODE
		{
			get { return _VART_CODE; }
			set { _VART_CODE = value; }
		}
		private String _VART_VALUE = "";
		[AttributeMapping(TableName="ZNVARTBM", ColumnName="VART_VALUE")]
		public String VART_VALUE
		{
			get { return _VART_VALUE; }
			set { _VART_VALUE = value; }
		}
		private String _VART_NAME01 = "";
		[AttributeMapping(TableName="ZNVARTBM", ColumnName="VART_NAME01")]
		public String VART_NAME01
		{
			get { return _VART_NAME01; }
			set { _VART_NAME01 = value; }
		}
		private String _VART_NAME02 = "";
		[AttributeMapping(TableName="ZNVARTBM", ColumnName="VART_NAME02")]
		public String VART_NAME02
		{
			get { return _VART_NAME02; }
			set { _VART_NAME02 = value; }
		}
		/// <summary>
		/// A NULL ACTIVE_BIT reads back as false.
		/// </summary>
		private Boolean _ACTIVE_BIT = false;
		[AttributeMapping(TableName="ZNVARTBM", ColumnName="ACTIVE_BIT")]
		public Boolean ACTIVE_BIT
		{
			get { return _ACTIVE_BIT; }
			set { _ACTIVE_BIT = value; }
		}
	}
}
