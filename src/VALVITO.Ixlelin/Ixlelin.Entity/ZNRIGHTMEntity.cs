/*
 * Maps a ZNRIGHTM row to properties for the data context, each attribute naming its column in the
 * same table. The key columns come from the database catalog, and a loaded row is matched to
 * properties by upper-cased column name. The five ALLOW_ flags start false and load as false when
 * the column is NULL, just as the code fields start and load as "".
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// 権限マスタ（ZNRIGHTM）
	/// </summary>
	public class ZNRIGHTMEntity : EntityObject
	{
		private String _ROLE_CODE = "";
		[AttributeMapping(TableName="ZNRIGHTM", ColumnName="ROLE_CODE")]
		public String ROLE_CODE
		{
			get { return _ROLE_CODE; }
			set { _ROLE_CODE = value; }
		}
		private String _LOGON_ID = "";
		[AttributeMapping(TableName="ZNRIGHTM", ColumnName="LOGON_ID")]
		public String LOGON_ID
		{
			get { return _LOGON_ID; }
			set { _LOGON_ID = value; }
		}
		private String _UID_CODE = "";
		[AttributeMapping(TableName="ZNRIGHTM", ColumnName="UID_CODE")]
		public String UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}
		/// <summary>
		/// Defaults to false, so an entity inserted without setting this flag stores false.
		/// </summary>
		private Boolean _ALLOW_ACCESS = false;
		[AttributeMapping(TableName="ZNRIGHTM", ColumnName="ALLOW_ACCESS")]
		public Boolean ALLOW_ACCESS
		{
			get { return _ALLOW_ACCESS; }
			set { _ALLOW_ACCESS = value; }
		}
		private Boolean _ALLOW_ADDNEW = false;
		[AttributeMapping(TableName="ZNRIGHTM", ColumnName="ALLOW_ADDNEW")]
		public Boolean ALLOW_ADDNEW
		{
			get { return _ALLOW_ADDNEW; }
			set { _ALLOW_ADDNEW = value; }
		}
		private Boolean _ALLOW_UPDATE = false;
		[AttributeMapping(TableName="ZNRIGHTM", ColumnName="ALLOW_UPDATE")]
		public Boolean ALLOW_UPDATE
		{
			get { return _ALLOW_UPDATE; }
			set { _ALLOW_UPDATE = value; }
		}
		private Boolean _ALLOW_DELETE = false;
		[AttributeMapping(TableName="ZNRIGHTM", ColumnName="ALLOW_DELETE")]
		public Boolean ALLOW_DELETE
		{
			get { return _ALLOW_DELETE; }
			set { _ALLOW_DELETE = value; }
		}
		private Boolean _ALLOW_POSTE = false;
		[AttributeMapping(TableName="ZNRIGHTM", ColumnName="ALLOW_POSTE")]
		public Boolean ALLOW_POSTE
		{
			get { return _ALLOW_POSTE; }
			set { _ALLOW_POSTE = value; }
		}
	}
}
