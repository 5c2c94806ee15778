/*
 * Maps a ZNUSRDFM row to properties for the data context, with every attribute naming the same
 * table as the attribute map requires and the keys read from the database catalog. New instances
 * hold "" in every string field and false in ACTIVE_BIT, and these are the values inserted when
 * fields are left unset. NULL columns load back as the same defaults.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// 画面の初期値マスタ（ZNUSRDFM）
	/// </summary>
	public class ZNUSRDFMEntity : EntityObject
	{
		private String _ROLE_CODE = "";
		[AttributeMapping(TableName="ZNUSRDFM", ColumnName="ROLE_CODE")]
		public String ROLE_CODE
		{
			get { return _ROLE_CODE; }
			set { _ROLE_CODE = value; }
		}
		private String _LOGON_ID = "";
		[AttributeMapping(TableName="ZNUSRDFM", ColumnName="LOGON_ID")]
		public String LOGON_ID
		{
			get { return _LOGON_ID; }
			set { _LOGON_ID = value; }
		}
		private String _UID_CODE = "";
		[AttributeMapping(TableName="ZNUSRDFM", ColumnName="UID_CODE")]
		public String UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}
		private String _USRDF_CODE = "";
		[AttributeMapping(TableName="ZNUSRDFM", ColumnName="USRDF_CODE")]
		public String USRDF_CODE
		{
			get { return _USRDF_CODE; }
			set { _USRDF_CODE = value; }
		}
		/// <summary>
		/// Kept as a string; a non-string column value is converted by Convert.ChangeType on load.
		/// </summary>
		private String _USRDF_DATA = "";
		[AttributeMapping(TableName="ZNUSRDFM", ColumnName="USRDF_DATA")]
		public String USRDF_DATA
		{
			get { return _USRDF_DATA; }
			set { _USRDF_DATA = value; }
		}
		private String _USRDF_NAME01 = "";
		[AttributeMapping(TableName="ZNUSRDFM", ColumnName="USRDF_NAME01")]
		public String USRDF_NAME01
		{
			get { return _USRDF_NAME01; }
			set { _USRDF_NAME01 = value; }
		}
		private String _USRDF_NAME02 = "";
		[AttributeMapping(TableName="ZNUSRDFM", ColumnName="USRDF_NAME02")]
		public String USRDF_NAME02
		{
			get { return _USRDF_NAME02; }
			set { _USRDF_NAME02 = value; }
		}
		private Boolean _ACTIVE_BIT = false;
		[AttributeMapping(TableName="ZNUSRDFM", ColumnName="ACTIVE_BIT")]
		public Boolean ACTIVE_BIT
		{
			get { return _ACTIVE_BIT; }
			set { _ACTIVE_BIT = value; }
		}
	}
}
