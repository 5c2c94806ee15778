/*
 * Business logic for ZNROLETM records keyed by ROLE_CODE. It checks document rights, validates and
 * defaults fields, searches, pages through, adds, updates and deletes these records. Initialize
 * must run first, because it passes the caller's Trans, ZZLiveBlock and ZZLOGON_ID to the helper
 * objects that every later call uses through shared fields. Retrieves builds a ROLE_CODE criteria
 * from the event's UDEF_CODE and copies the first matching row into the entity. For any role other
 * than UXDefault, AddNew and Update copy the UXDefault/Everyone rows of ZNUSRDFM, ZNVARTBM,
 * ZNCFGTBM and ZNRIGHTM that the role lacks. Delete removes the role's Everyone rows from those
 * four tables, and failures are reported by adding LogisticException entries to the entity's
 * Exceptions list.
 */
using System;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Dot.StreamObject;
using System.Collections.Generic;
using Business = Ixlelin.Framework.Business;
namespace Ixlelin.UserPanel
{
	/// <summary>
	/// The class reads Trans, ZZLiveBlock and ZZLOGON_ID from Business.BLogic. Because objCondition
	/// and objRetrieveEntity are instance fields reassigned by several methods, calls on one
	/// instance should not run at the same time.
	/// </summary>
	public class UID02603AM:Business.BLogic
	{
		/// <summary>
		/// Tag passed to every ZZTrace call in this class.
		/// </summary>
		private const String ZFILE_NAME = "UID02603AM";
		private const String IXLELIN_EDITION = "MIN";
		/// <summary>
		/// Replaced with a fresh ZNROLETMEntity criteria at the start of each Update and Delete.
		/// </summary>
		private CriteriaRetrieve objRetrieveEntity;
		private List<EntityObject> objEntityContainer;
		/// <summary>
		/// Shared by Retrieves, Update and Delete; each one overwrites it with a new condition from
		/// its own criteria before adding terms, so no terms carry over between calls.
		/// </summary>
		private Condition objCondition;
		/// <summary>
		/// Gets its UID_CODE in the constructor and its transaction and logon in Initialize;
		/// Default reads field defaults from it.
		/// </summary>
		private ZZDefault objDefault = new ZZDefault();
		/// <summary>
		/// Bound to table ZNROLETM in Initialize. It narrows the conditions used by Retrieves,
		/// Update and Delete, and it supplies the security codes stamped on new rows in AddNew.
		/// </summary>
		private ZZDataPermission _DataPermission = new ZZDataPermission();
		/// <summary>
		/// Checked at the start of each public operation with the right that operation needs:
		/// ACCESS, ADDNEW, UPDATE or DELETE.
		/// </summary>
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Read only by Retrieves, to get the ZZOrderByAsc flag that sets the ROLE_CODE sort
		/// direction.
		/// </summary>
		private ZZSetting _Setting = new ZZSetting();
		/// <summary>
		/// Turns the ZADD_DATE and ZCHG_DATE values into the display strings stored on the entity.
		/// </summary>
		private Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();
		/// <summary>
		/// Sets UID_CODE to "UID02603A", the same code used for every rights check and SQL
		/// statement below; it differs from ZFILE_NAME, which has a trailing M.
		/// </summary>
		public UID02603AM ()
		{
			objDefault.UID_CODE = "UID02603A";
		}
		/// <summary>
		/// Doubles each single quote so a role code stays inside one quoted SQL literal, and turns
		/// null into an empty string. For example, A'B becomes A''B.
		/// </summary>
		private static String SqlLiteral(String value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
		/// <summary>
		/// Must be called after the base Trans, ZZLiveBlock and ZZLOGON_ID are set and before any
		/// other method here. It runs DataAccessRight once on ZNROLETM so the permission object is
		/// prepared before Retrieves, Update or Delete ask it for conditions.
		/// </summary>
		public void Initialize()
		{
			objDefault.ZZLiveBlock = this.ZZLiveBlock;
			objDefault.Trans = this.Trans;
			objDefault.ZZLOGON_ID = this.ZZLOGON_ID;
			_Convert.ZZLiveBlock = this.ZZLiveBlock;
			_Convert.Trans = this.Trans;
			_DataPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DataPermission.Trans = this.Trans;
			_DataPermission.TABLE_NAME = "ZNROLETM";
			this._DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
			this._DataPermission.DataAccessRight();
			_DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DocsPermission.Trans = this.Trans;
			_Setting.ZZLOGON_ID = this.ZZLOGON_ID;
			_Setting.Trans = this.Trans;
		}
		public UID02603AE Verify(UID02603AE _Entity)
		{
			// Trimming first means a code of only spaces becomes empty and is reported as
			// DataMiss. A null ROLE_CODE throws a NullReferenceException here instead of being
			// reported.
			_Entity.ROLE_CODE = _Entity.ROLE_CODE.Trim();
			// Both checks always run, so a missing code and a missing name add two separate
			// entries. ROLE_NAME01 is checked as given, without trimming.
			if (Dot.StreamObject.Util.IsNullOrEmpty (_Entity.ROLE_CODE)) 
			{
				_Entity.Exceptions.Add(new LogisticException ("ROLE_CODE", "DataMiss", ""));
			}
			if (Dot.StreamObject.Util.IsNullOrEmpty (_Entity.ROLE_NAME01)) 
			{
				_Entity.Exceptions.Add(new LogisticException ("ROLE_NAME01", "DataMiss", ""));
			}
			return _Entity;
		}
		/// <summary>
		/// Returns a new list holding the same entity objects in the same order. Each entity is
		/// also changed in place by the single-entity Verify.
		/// </summary>
		public List<UID02603AE> Verify(List<UID02603AE> _Entitys)
		{
			List<UID02603AE> NewEntitys = new List<UID02603AE>();
			foreach (UID02603AE _Entity in _Entitys) 
			{
				NewEntitys.Add(Verify(_Entity));
			}
			return NewEntitys;
		}
		/// <summary>
		/// Each field is replaced by whatever objDefault.getDefault returns, given the field name
		/// and its current value.
		/// </summary>
		public UID02603AE Default(UID02603AE _Entity)
		{
			_Entity.ROLE_CODE = objDefault.getDefault("ROLE_CODE", _Entity.ROLE_CODE);
			_Entity.ROLE_NAME01 = objDefault.getDefault("ROLE_NAME01", _Entity.ROLE_NAME01);
			return _Entity;
		}
		/// <summary>
		/// Same pattern as the list Verify: a new list of the same objects, each run through the
		/// single-entity Default.
		/// </summary>
		public List<UID02603AE> Default(List<UID02603AE> _Entitys)
		{
			List<UID02603AE> NewEntitys = new List<UID02603AE>();
			foreach (UID02603AE _Entity in _Entitys) 
			{
				NewEntitys.Add(Default(_Entity));
			}
			return NewEntitys;
		}
		/// <summary>
		/// After the ACCESS check, prepares statement QID02603A and adds up to three where clauses
		/// taken from the event data. It runs the query and loads every returned row into a new
		/// Wxf, storing each row's primary-key text in PK_DATA.
		/// </summary>
		public UID02603AE Search(Business.XEventArgs objEventArgs, UID02603AE _Entity)
		{
			if(_DocsPermission.AccessRight("UID02603A", ZZLOGON_ID, "ACCESS") == false)
			{
				_Entity.Exceptions.Add(new LogisticException("UID02603A", "NotAccessRight", ""));
				return _Entity;
			}
			ZZSQLStatement objSQLStatement = new ZZSQLStatement();
			objSQLStatement.Trans = this.Trans;
			objSQLStatement.UID_CODE = "UID02603A";
			objSQLStatement.ZZLiveBlock = ZZLiveBlock;
			// Restricts the statement to one row more than the requested page size; for example,
			// Top 20 gives 21.
			objSQLStatement.Restrict = objEventArgs.Top + 1;
			objSQLStatement.Process("QID02603A");
			ZZQLite objQLite = objSQLStatement.oZZQLite;
			// Each clause pairs a Data entry Tn with its value entry Vn, for n from 1 to 3.
			objQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
			objQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
			objQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
			objQLite.Make();
			QueryRows objResult = new QueryRows(this.Trans);
			objResult.CommandText = objQLite.SQLStatement;
			objResult.Top = 10;
			objResult.Open();
			Wxf wxf = new Wxf();
			// Columns must be declared, in AttributeMappings order, before the first AddNew; the
			// row loop below fills them by name.
			wxf.XDeclareStart();
			foreach (AttributeMapping objAttributeMapping in objQLite.AttributeMappings) 
			{
				wxf.XDeclare(objAttributeMapping);
			}
			wxf.XDeclareFinal();
			ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
			objZZCOLUMN.Trans = this.Trans;
			while (objResult.EOF == false) 
			{
				String s_PK = "";
				wxf.AddNew();
				// Reads result columns by position, so the select list must come out in the same
				// order as objQLite.AttributeMappings.
				Int32 i = 0;
				foreach (AttributeMapping objAttributeMapping in objQLite.AttributeMappings) 
				{
					Object res = objResult[i];
					wxf[objAttributeMapping.Name] = res;
					// Loads this column's metadata into objZZCOLUMN on every row, so PK_COLUMN_BIT
					// always reflects the current table and column.
					objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
					if (objZZCOLUMN.PK_COLUMN_BIT == true) 
					{
						// Each key column adds one Base64 piece of the text "COLUMN=value", and
						// pieces are joined with '|'. A table with two key columns gives
						// "piece1|piece2", and a null value encodes as "COLUMN=".
						if (s_PK != "") s_PK += "|";
						s_PK += Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + res);
					}
					i++;
				}
				wxf.PK_DATA = s_PK;
				wxf.Update();
				objResult.MoveNext();
			}
			// Closes the reader only after every row has been copied into wxf.
			objResult.Close();
			_Entity.Wxf = wxf;
			return _Entity;
		}
		/// <summary>
		/// After the ACCESS check, builds one ROLE_CODE criteria based on UDEF_CODE, narrows it by
		/// data permission and copies the first returned row into the entity. An empty result is
		/// mapped to a code-specific exception or status.
		/// </summary>
		public UID02603AE Retrieves(Business.XEventArgs objEventArgs, UID02603AE _Entity)
		{
			if(_DocsPermission.AccessRight("UID02603A", ZZLOGON_ID, "ACCESS") == false)
			{
				_Entity.Exceptions.Add(new LogisticException("UID02603A", "NotAccessRight", ""));
				return _Entity;
			}
			List<UID02603AE> lstEntity = new List<UID02603AE>();
			CriteriaRetrieve criRetrieve = new CriteriaRetrieve(typeof(ZNROLETMEntity));
			criRetrieve.Top = objEventArgs.Top;
			objCondition = criRetrieve.NewCondition();
			// Passed to OrderBy as the direction flag. FIRST uses it as is and LAST inverts it, so
			// those two cases read opposite ends of the ROLE_CODE order.
			Boolean bOrderBy = _Setting.getBoolean("ZZOrderByAsc", "YES");
			switch (objEventArgs.UDEF_CODE) 
			{
				case "FIRST":
				{
					criRetrieve.OrderBy("ROLE_CODE", bOrderBy);
					break;
				}
				case "LAST":
				{
					criRetrieve.OrderBy("ROLE_CODE", !bOrderBy);
					break;
				}
				// Starts from P_DATA when it is set, and otherwise from the current ROLE_CODE. The
				// comparison matches the sort direction, so the first row is the nearest following
				// code. With codes A, B, C, D, a current code of B and the flag true, the query is
				// > B in the flag's order, returning C first.
				case "NEXT":
				{
					// Only an exact empty string picks the ROLE_CODE branch; a null P_DATA goes to
					// the else branch and is passed as the bound.
					if (_Entity.P_DATA == "") 
					{
						if (bOrderBy == true) 
						{
							objCondition.GreaterThan ("ROLE_CODE", _Entity.ROLE_CODE);
						} 
						else 
						{
							objCondition.LessThan ("ROLE_CODE", _Entity.ROLE_CODE);
						}
					}
					else
					{
						if (bOrderBy == true) 
						{
							objCondition.GreaterThan ("ROLE_CODE", _Entity.P_DATA);
						} 
						else 
						{
							objCondition.LessThan ("ROLE_CODE", _Entity.P_DATA);
						}
					}
					criRetrieve.OrderBy("ROLE_CODE", bOrderBy);
					break;
				}
				// Uses the opposite comparison with the inverted order, so the first row is the
				// nearest preceding code. With A, B, C, D, a current code of C and the flag true,
				// the query is < C in reverse order, returning B. P_DATA is not consulted here.
				case "PREV":
				{
					if (bOrderBy == true) 
					{
						objCondition.LessThan ("ROLE_CODE", _Entity.ROLE_CODE);
					} 
					else 
					{
						objCondition.GreaterThan ("ROLE_CODE", _Entity.ROLE_CODE);
					}
					criRetrieve.OrderBy("ROLE_CODE", !bOrderBy);
					break;
				}
				// No filter, so the first row in sort order is loaded. If the table is empty, the
				// no-row branch below still marks the entity Verified.
				case "CANCEL":
				{
					criRetrieve.OrderBy("ROLE_CODE", bOrderBy);
					break;
				}
				// LOOKUP_COLUMN_NAME holds column names separated by ';'.
				case "LOOKUP":
				{
					ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...["+objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
					ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...["+objEventArgs.Data["LOOKUP_DATA"]);
					String strLookUpColumnName = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
					String strLookUpData = objEventArgs.Data["LOOKUP_DATA"];
					{
						// The appended ';' makes Split always end with an empty element. For
						// example, "ROLE_CODE;ROLE_NAME01" becomes ROLE_CODE, ROLE_NAME01 and "",
						// and the loop calls Expression for all three with LOOKUP_DATA.
						strLookUpColumnName = strLookUpColumnName + ";";
						String[] strColumns = strLookUpColumnName.Split(';');
						for(Int32 i=0;i<strColumns.Length;i++){
							String strColumn = strColumns[i];
							// When the event carries more than one Data entry, each column's
							// expression goes into its own child condition of objCondition;
							// otherwise it is added to objCondition itself.
							if(objEventArgs.Data.Count > 1){
								Condition _objCondition = objCondition.NewCondition();
								_objCondition.Expression (strColumn, strLookUpData);
							}else{
								objCondition.Expression (strColumn, strLookUpData);
							}
						}
					}
					criRetrieve.OrderBy("ROLE_CODE", bOrderBy);
					break;
				}
				// Matches the default case: it filters on the exact ROLE_CODE when one is given,
				// and otherwise returns the first row in sort order.
				case "ACTIVETAB":
				{
					if (_Entity.ROLE_CODE != "") 
					{
						objCondition.Equals ("ROLE_CODE", _Entity.ROLE_CODE);
					}
					criRetrieve.OrderBy("ROLE_CODE", bOrderBy);
					break;
				}
				default:
				{
					if (_Entity.ROLE_CODE != "") 
					{
						objCondition.Equals ("ROLE_CODE", _Entity.ROLE_CODE);
					}
					criRetrieve.OrderBy("ROLE_CODE", bOrderBy);
					break;
				}
			}
			// Applied after the switch, so the data-permission terms narrow the condition built by
			// every UDEF_CODE case.
			_DataPermission.AccessCondition (objCondition);
			List<ZNROLETMEntity> _Entitys  = Trans.RetrieveEntitys<ZNROLETMEntity> (criRetrieve);
			ZZTrace.Debug (ZFILE_NAME, "...123456...[" + _Entitys.Count);
			// With no rows, NEXT reports DataEOF, PREV DataBOF and FIRST or LAST DataBlank. LOOKUP
			// and ACTIVETAB return the entity unchanged with no error, CANCEL marks it Verified,
			// and any other code returns it unchanged.
			if (_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT") 
			{
				_Entity.Exceptions.Add(new LogisticException("ROLE_CODE", "DataEOF", "DataEOF"));
				return _Entity;
			}
			else if (_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV") 
			{
				_Entity.Exceptions.Add(new LogisticException("ROLE_CODE", "DataBOF", "DataBOF"));
				return _Entity;
			}
			else if (_Entitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST")) 
			{
				_Entity.Exceptions.Add(new LogisticException("ROLE_CODE", "DataBlank", "DataBlank"));
				return _Entity;
			}
			else if (_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP") {}
			else if (_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB") {}
			else if (_Entitys.Count == 0) 
			{
				if (objEventArgs.UDEF_CODE == "CANCEL") 
				{
					_Entity.DATA_STATUS_CODE = "Verified";
					return _Entity;
				}
			}
			else
			{
				// Only the first row is used, so the OrderBy chosen above decides which record the
				// entity shows.
				ZNROLETMEntity ROLE = _Entitys[0];
				// Turns the debug-log flag on only while the fields are copied, and sets it to
				// false afterwards whatever it was before.
				ZZTrace.IXLELIN_DEBUG_LOG = true;
				_Entity.ROLE_CODE = ROLE.ROLE_CODE;
				_Entity.ROLE_NAME01 = ROLE.ROLE_NAME01;
				_Entity.UZADD_DATE = this._Convert.ToDateTimeString(ROLE.ZADD_DATE);
				_Entity.UZADD_USER = ROLE.ZADD_USER;
				_Entity.UZCHG_DATE = this._Convert.ToDateTimeString(ROLE.ZCHG_DATE);
				_Entity.UZCHG_USER = ROLE.ZCHG_USER;
				_Entity.USECURITY_CODE1 = ROLE.ZSECURITY_CODE1;
				_Entity.USECURITY_CODE2 = ROLE.ZSECURITY_CODE2;
				_Entity.USECURITY_CODE3 = ROLE.ZSECURITY_CODE3;
				_Entity.USECURITY_CODE4 = ROLE.ZSECURITY_CODE4;
				_Entity.USECURITY_CODE5 = ROLE.ZSECURITY_CODE5;
				_Entity.USECURITY_CODE6 = ROLE.ZSECURITY_CODE6;
				// Marks the entity as loaded from a stored record.
				_Entity.DATA_STATUS_CODE = "Verified";
				ZZTrace.IXLELIN_DEBUG_LOG = false;
			}
			return _Entity;
		}
		/// <summary>
		/// After the ADDNEW check, validates the entity and rejects a ROLE_CODE that already
		/// exists. It stamps the audit and security fields, copies the UXDefault settings and saves
		/// the new role row last.
		/// </summary>
		public UID02603AE AddNew(UID02603AE _Entity)
		{
			if (_DocsPermission.AccessRight("UID02603A", ZZLOGON_ID, "ADDNEW") == false) 
			{
				_Entity.Exceptions.Add(new LogisticException("UID02603A", "NotAddnewRight", ""));
				return _Entity;
			}
			// Set before Verify so the entity carries the activity code even when validation
			// fails.
			_Entity.ATVT_CODE = "ADDNEW";
			_Entity = Verify(_Entity);
			if (_Entity.Exceptions.Count > 0) 
			{
				return _Entity;
			}
			ZNROLETMEntity ROLE = new ZNROLETMEntity();
			ZZHDKeyLib oZZHDKeyLib = new ZZHDKeyLib();
			oZZHDKeyLib.Trans = this.Trans;
			ROLE.ROLE_CODE = _Entity.ROLE_CODE;
			// Loads by key into ROLE; Verified is true only when a row with this ROLE_CODE already
			// exists, which is reported as DataExist with the code.
			Trans.RetrieveEntity(ROLE);
			if (ROLE.Verified) 
			{
				_Entity.Exceptions.Add(new LogisticException ("ROLE_CODE", "DataExist", _Entity.ROLE_CODE));
				return _Entity;
			}
			// Only the add stamps are set, so the UZCHG fields copied below reflect whatever a new
			// entity holds.
			ROLE.ZADD_DATE = DateTime.Now;
			ROLE.ZADD_USER = this.ZZLOGON_ID;
			// Runs DataAccessRight again before reading ACCESS_AUTH, so the six security codes and
			// SECURITY_RIGHT come from the permission state for ZNROLETM.
			_DataPermission.TABLE_NAME = "ZNROLETM";
			_DataPermission.DataAccessRight();
			ROLE.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
			ROLE.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
			ROLE.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
			ROLE.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
			ROLE.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
			ROLE.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
			ROLE.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
			_Entity.UZADD_DATE = this._Convert.ToDateTimeString(ROLE.ZADD_DATE);
			_Entity.UZADD_USER = ROLE.ZADD_USER;
			_Entity.UZCHG_DATE = this._Convert.ToDateTimeString(ROLE.ZCHG_DATE);
			_Entity.UZCHG_USER = ROLE.ZCHG_USER;
			_Entity.USECURITY_CODE1 = ROLE.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = ROLE.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = ROLE.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = ROLE.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = ROLE.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = ROLE.ZSECURITY_CODE6;
			// UXDefault is the source role, so it is never copied onto itself. Each of the four
			// blocks selects the UXDefault/Everyone rows whose key the new role lacks. For
			// example, if UXDefault has UID_CODE X and Y and the role already has Y, only X is
			// copied.
			if (_Entity.ROLE_CODE != "UXDefault") 
			{
				QueryRows objResult = new QueryRows(this.Trans);
				// The role code goes into the quoted subquery only through SqlLiteral.
				objResult.CommandText = "SELECT * FROM ZNUSRDFM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='Everyone' AND UID_CODE NOT IN (SELECT UID_CODE FROM ZNUSRDFM WHERE ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "' AND LOGON_ID='Everyone')";
				objResult.Open();
				while (objResult.EOF == false) 
				{
					ZNUSRDFMEntity USRDF = new ZNUSRDFMEntity();
					USRDF.ROLE_CODE = _Entity.ROLE_CODE;
					USRDF.LOGON_ID = "Everyone";
					USRDF.UID_CODE = objResult.getValue("UID_CODE");
					Trans.RetrieveEntity(USRDF);
					// Checks each key again by loading it, so a row is inserted only when the role
					// has no record for that key.
					if (USRDF.Verified == false) 
					{
						USRDF.ROLE_CODE = _Entity.ROLE_CODE;
						USRDF.LOGON_ID = "Everyone";
						USRDF.UID_CODE = objResult.getValue("UID_CODE");
						USRDF.USRDF_CODE = objResult.getValue("USRDF_CODE");
						USRDF.USRDF_DATA = objResult.getValue("USRDF_DATA");
						USRDF.USRDF_NAME01 = objResult.getValue("USRDF_NAME01");
						USRDF.USRDF_NAME02 = objResult.getValue("USRDF_NAME02");
						// Copied rows are stored inactive, whatever ACTIVE_BIT the UXDefault row
						// has.
						USRDF.ACTIVE_BIT = false;
						Trans.SaveChanges(USRDF);
					}
					objResult.MoveNext();
				}
				objResult.Close();
				{
					QueryRows objResult2 = new QueryRows(this.Trans);
					objResult2.CommandText = "SELECT * FROM ZNVARTBM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='Everyone' AND VART_CODE NOT IN (SELECT VART_CODE FROM ZNVARTBM WHERE ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "' AND LOGON_ID='Everyone')";
					ZZTrace.Error(ZFILE_NAME, objResult2.CommandText);
					objResult2.Open();
					while (objResult2.EOF == false) 
					{
						ZNVARTBMEntity VART = new ZNVARTBMEntity();
						VART.ROLE_CODE = _Entity.ROLE_CODE;
						VART.LOGON_ID = "Everyone";
						VART.VART_CODE = objResult2.getValue("VART_CODE");
						ZZTrace.Error(ZFILE_NAME, objResult2.getValue("VART_CODE"));
						Trans.RetrieveEntity(VART);
						if (VART.Verified == false) 
						{
							VART.ROLE_CODE = _Entity.ROLE_CODE;
							VART.LOGON_ID = "Everyone";
							VART.VART_CODE = objResult2.getValue("VART_CODE");
							VART.VART_VALUE = objResult2.getValue("VART_VALUE");
							VART.VART_NAME01 = objResult2.getValue("VART_NAME01");
							VART.VART_NAME02 = objResult2.getValue("VART_NAME02");
							VART.ACTIVE_BIT = false;
							Trans.SaveChanges(VART);
						}
						objResult2.MoveNext();
					}
					objResult2.Close();
				}
				{
					QueryRows objResult3 = new QueryRows(this.Trans);
					// Only class USR rows of UXDefault are read, but the subquery excludes any
					// VART_CODE the role already has in any class.
					objResult3.CommandText = "SELECT * FROM ZNCFGTBM WHERE VART_CLASS_CODE='USR' AND LOGON_ID='Everyone' AND ROLE_CODE='UXDefault' AND VART_CODE NOT IN (SELECT VART_CODE FROM ZNCFGTBM WHERE ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "' AND LOGON_ID='Everyone')";
					ZZTrace.Error(ZFILE_NAME, objResult3.CommandText);
					objResult3.Open();
					while (objResult3.EOF == false) 
					{
						ZNCFGTBMEntity CFG = new ZNCFGTBMEntity();
						CFG.ROLE_CODE = _Entity.ROLE_CODE;
						CFG.LOGON_ID = "Everyone";
						CFG.VART_CODE = objResult3.getValue("VART_CODE");
						ZZTrace.Error(ZFILE_NAME, CFG.VART_CODE);
						Trans.RetrieveEntity(CFG);
						if (CFG.Verified == false) 
						{
							CFG.ROLE_CODE = _Entity.ROLE_CODE;
							CFG.LOGON_ID = "Everyone";
							CFG.VART_CODE = objResult3.getValue("VART_CODE");
							CFG.VART_VALUE = objResult3.getValue("VART_VALUE");
							CFG.VART_NAME01 = objResult3.getValue("VART_NAME01");
							CFG.VART_NAME02 = objResult3.getValue("VART_NAME02");
							CFG.VART_CLASS_CODE = objResult3.getValue("VART_CLASS_CODE");
							CFG.VART_TP_CODE = objResult3.getValue("VART_TP_CODE");
							CFG.ACTIVE_BIT = false;
							ZZTrace.Error(ZFILE_NAME, "...");
							Trans.SaveChanges(CFG);
						}
						objResult3.MoveNext();
					}
					objResult3.Close();
				}
				{
					QueryRows objResult4 = new QueryRows(this.Trans);
					// Rights rows are created with all five ALLOW flags false, so the role gets an
					// entry for each UID_CODE but no permission through it.
					objResult4.CommandText = "SELECT * FROM ZNRIGHTM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='Everyone' AND UID_CODE NOT IN (SELECT UID_CODE FROM ZNRIGHTM WHERE ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "' AND LOGON_ID='Everyone')";
					objResult4.Open();
					while (objResult4.EOF == false) 
					{
						ZNRIGHTMEntity USERIGHT = new ZNRIGHTMEntity();
						USERIGHT.ROLE_CODE = _Entity.ROLE_CODE;
						USERIGHT.LOGON_ID = "Everyone";
						USERIGHT.UID_CODE = objResult4.getValue("UID_CODE");
						Trans.RetrieveEntity(USERIGHT);
						if (USERIGHT.Verified == false) 
						{
							USERIGHT.ROLE_CODE = _Entity.ROLE_CODE;
							USERIGHT.UID_CODE = objResult4.getValue("UID_CODE");
							USERIGHT.LOGON_ID = "Everyone";
							USERIGHT.ALLOW_ACCESS = false;
							USERIGHT.ALLOW_ADDNEW = false;
							USERIGHT.ALLOW_UPDATE = false;
							USERIGHT.ALLOW_DELETE = false;
							USERIGHT.ALLOW_POSTE = false;
							Trans.SaveChanges(USERIGHT);
						}
						objResult4.MoveNext();
					}
					objResult4.Close();
				}
			}
			// The role row is saved only after all four copy passes have run through the same
			// Trans.
			ROLE.ROLE_CODE = _Entity.ROLE_CODE;
			ROLE.ROLE_NAME01 = _Entity.ROLE_NAME01;
			Trans.SaveChanges (ROLE);
			_Entity.DATA_STATUS_CODE = "Verified";
			return _Entity;
		}
		/// <summary>
		/// After the UPDATE check, validates the entity and loads the role by key under the update
		/// condition. It stamps the change fields, tops up any missing UXDefault rows as AddNew
		/// does, saves the role and returns its audit fields.
		/// </summary>
		public UID02603AE Update(UID02603AE _Entity)
		{
			if(_DocsPermission.AccessRight("UID02603A", ZZLOGON_ID, "UPDATE") == false)
			{
				_Entity.Exceptions.Add(new LogisticException("UID02603A", "NotUpdateRight", ""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "UPDATE";
			// An empty code is reported here and again by Verify, giving two DataMiss entries. A
			// code of spaces passes this check, but Verify trims it and reports it.
			if (_Entity.ROLE_CODE == "") 
			{
				_Entity.Exceptions.Add(new LogisticException ("ROLE_CODE", "DataMiss", ""));
			}
			_Entity = Verify(_Entity);
			if (_Entity.Exceptions.Count > 0) 
			{
				return _Entity;
			}
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNROLETMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals ("ROLE_CODE", _Entity.ROLE_CODE);
			// The permission terms restrict which roles this update can load; a role outside them
			// comes back as DataNotFd.
			_DataPermission.UpdateCondition (objCondition);
			EntityObject _EntityObject = Trans.RetrieveEntity(objRetrieveEntity);
			if (_EntityObject != null) 
			{
				ZNROLETMEntity ROLE = (ZNROLETMEntity)_EntityObject;
				if (ROLE.Verified) 
				{
					ROLE.ZCHG_DATE = DateTime.Now;
					ROLE.ZCHG_USER = ZZLOGON_ID;
					// Because the copy selects only keys the role lacks, any UXDefault rows added
					// after the role was created are filled in on its next update.
					if (_Entity.ROLE_CODE != "UXDefault") 
					{
						QueryRows objResult = new QueryRows(this.Trans);
						objResult.CommandText = "SELECT * FROM ZNUSRDFM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='Everyone' AND UID_CODE NOT IN (SELECT UID_CODE FROM ZNUSRDFM WHERE ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "' AND LOGON_ID='Everyone')";
						objResult.Open();
						while (objResult.EOF == false) 
						{
							ZNUSRDFMEntity USRDF = new ZNUSRDFMEntity();
							USRDF.ROLE_CODE = _Entity.ROLE_CODE;
							USRDF.LOGON_ID = "Everyone";
							USRDF.UID_CODE = objResult.getValue("UID_CODE");
							Trans.RetrieveEntity(USRDF);
							if (USRDF.Verified == false) 
							{
								USRDF.ROLE_CODE = _Entity.ROLE_CODE;
								USRDF.LOGON_ID = "Everyone";
								USRDF.UID_CODE = objResult.getValue("UID_CODE");
								USRDF.USRDF_CODE = objResult.getValue("USRDF_CODE");
								USRDF.USRDF_DATA = objResult.getValue("USRDF_DATA");
								USRDF.USRDF_NAME01 = objResult.getValue("USRDF_NAME01");
								USRDF.USRDF_NAME02 = objResult.getValue("USRDF_NAME02");
								USRDF.ACTIVE_BIT = false;
								Trans.SaveChanges(USRDF);
							}
							objResult.MoveNext();
						}
						objResult.Close();
						{
							QueryRows objResult2 = new QueryRows(this.Trans);
							objResult2.CommandText = "SELECT * FROM ZNVARTBM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='Everyone' AND VART_CODE NOT IN (SELECT VART_CODE FROM ZNVARTBM WHERE ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "' AND LOGON_ID='Everyone')";
							ZZTrace.Error(ZFILE_NAME, objResult2.CommandText);
							objResult2.Open();
							while (objResult2.EOF == false) 
							{
								ZNVARTBMEntity VART = new ZNVARTBMEntity();
								VART.ROLE_CODE = _Entity.ROLE_CODE;
								VART.LOGON_ID = "Everyone";
								VART.VART_CODE = objResult2.getValue("VART_CODE");
								ZZTrace.Error(ZFILE_NAME, objResult2.getValue("VART_CODE"));
								Trans.RetrieveEntity(VART);
								if (VART.Verified == false) 
								{
									VART.ROLE_CODE = _Entity.ROLE_CODE;
									VART.LOGON_ID = "Everyone";
									VART.VART_CODE = objResult2.getValue("VART_CODE");
									VART.VART_VALUE = objResult2.getValue("VART_VALUE");
									VART.VART_NAME01 = objResult2.getValue("VART_NAME01");
									VART.VART_NAME02 = objResult2.getValue("VART_NAME02");
									VART.ACTIVE_BIT = false;
									Trans.SaveChanges(VART);
								}
								objResult2.MoveNext();
							}
							objResult2.Close();
						}
						{
							QueryRows objResult3 = new QueryRows(this.Trans);
							objResult3.CommandText = "SELECT * FROM ZNCFGTBM WHERE VART_CLASS_CODE='USR' AND LOGON_ID='Everyone' AND ROLE_CODE='UXDefault' AND VART_CODE NOT IN (SELECT VART_CODE FROM ZNCFGTBM WHERE ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "' AND LOGON_ID='Everyone')";
							ZZTrace.Error(ZFILE_NAME, objResult3.CommandText);
							objResult3.Open();
							while (objResult3.EOF == false) 
							{
								ZNCFGTBMEntity CFG = new ZNCFGTBMEntity();
								CFG.ROLE_CODE = _Entity.ROLE_CODE;
								CFG.LOGON_ID = "Everyone";
								CFG.VART_CODE = objResult3.getValue("VART_CODE");
								ZZTrace.Error(ZFILE_NAME, CFG.VART_CODE);
								Trans.RetrieveEntity(CFG);
								if (CFG.Verified == false) 
								{
									CFG.ROLE_CODE = _Entity.ROLE_CODE;
									CFG.LOGON_ID = "Everyone";
									CFG.VART_CODE = objResult3.getValue("VART_CODE");
									CFG.VART_VALUE = objResult3.getValue("VART_VALUE");
									CFG.VART_NAME01 = objResult3.getValue("VART_NAME01");
									CFG.VART_NAME02 = objResult3.getValue("VART_NAME02");
									CFG.VART_CLASS_CODE = objResult3.getValue("VART_CLASS_CODE");
									CFG.VART_TP_CODE = objResult3.getValue("VART_TP_CODE");
									CFG.ACTIVE_BIT = false;
									ZZTrace.Error(ZFILE_NAME, "...");
									Trans.SaveChanges(CFG);
								}
								objResult3.MoveNext();
							}
							objResult3.Close();
						}
						{
							QueryRows objResult4 = new QueryRows(this.Trans);
							objResult4.CommandText = "SELECT * FROM ZNRIGHTM WHERE ROLE_CODE='UXDefault' AND LOGON_ID='Everyone' AND UID_CODE NOT IN (SELECT UID_CODE FROM ZNRIGHTM WHERE ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "' AND LOGON_ID='Everyone')";
							objResult4.Open();
							while (objResult4.EOF == false) 
							{
								ZNRIGHTMEntity USERIGHT = new ZNRIGHTMEntity();
								USERIGHT.ROLE_CODE = _Entity.ROLE_CODE;
								USERIGHT.LOGON_ID = "Everyone";
								USERIGHT.UID_CODE = objResult4.getValue("UID_CODE");
								Trans.RetrieveEntity(USERIGHT);
								if (USERIGHT.Verified == false) 
								{
									USERIGHT.ROLE_CODE = _Entity.ROLE_CODE;
									USERIGHT.UID_CODE = objResult4.getValue("UID_CODE");
									USERIGHT.LOGON_ID = "Everyone";
									USERIGHT.ALLOW_ACCESS = false;
									USERIGHT.ALLOW_ADDNEW = false;
									USERIGHT.ALLOW_UPDATE = false;
									USERIGHT.ALLOW_DELETE = false;
									USERIGHT.ALLOW_POSTE = false;
									Trans.SaveChanges(USERIGHT);
								}
								objResult4.MoveNext();
							}
							objResult4.Close();
						}
					}
					// ROLE_CODE is reassigned the key value it was loaded by, so only ROLE_NAME01
					// and the change stamps actually change.
					ROLE.ROLE_CODE = _Entity.ROLE_CODE;
					ROLE.ROLE_NAME01 = _Entity.ROLE_NAME01;
					Trans.SaveChanges (ROLE);
					// Returns the stored audit and security values, so the caller sees what was
					// saved rather than what it sent.
					_Entity.UZADD_DATE = this._Convert.ToDateTimeString(ROLE.ZADD_DATE);
					_Entity.UZADD_USER = ROLE.ZADD_USER;
					_Entity.UZCHG_DATE = this._Convert.ToDateTimeString(ROLE.ZCHG_DATE);
					_Entity.UZCHG_USER = ROLE.ZCHG_USER;
					_Entity.USECURITY_CODE1 = ROLE.ZSECURITY_CODE1;
					_Entity.USECURITY_CODE2 = ROLE.ZSECURITY_CODE2;
					_Entity.USECURITY_CODE3 = ROLE.ZSECURITY_CODE3;
					_Entity.USECURITY_CODE4 = ROLE.ZSECURITY_CODE4;
					_Entity.USECURITY_CODE5 = ROLE.ZSECURITY_CODE5;
					_Entity.USECURITY_CODE6 = ROLE.ZSECURITY_CODE6;
					_Entity.DATA_STATUS_CODE = "Verified";
				}
				else
				{
					// A non-null result that is not Verified is treated the same as no result.
					_Entity.Exceptions.Add(new LogisticException ("ROLE_CODE", "DataNotFd", ""));
				}
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException ("ROLE_CODE", "DataNotFd", ""));
			}
			return _Entity;
		}
		/// <summary>
		/// After the DELETE check, loads the role by key under the delete condition, deletes it and
		/// then removes its Everyone rows from the four settings tables. Verify is not called, so
		/// the code is not trimmed.
		/// </summary>
		public UID02603AE Delete(UID02603AE _Entity)
		{
			if(_DocsPermission.AccessRight("UID02603A", ZZLOGON_ID, "DELETE") == false)
			{
				_Entity.Exceptions.Add(new LogisticException("UID02603A", "NotDeleteRight", ""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "DELETE";
			if (_Entity.ROLE_CODE == "") 
			{
				_Entity.Exceptions.Add(new LogisticException ("ROLE_CODE", "DataMiss", ""));
				return _Entity;
			}
			objRetrieveEntity = new CriteriaRetrieve(typeof(ZNROLETMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals ("ROLE_CODE", _Entity.ROLE_CODE);
			// The permission terms limit which roles can be found for deletion; any other role is
			// reported as DataNotFd.
			_DataPermission.DeleteCondition (objCondition);
			EntityObject _EntityObject = Trans.RetrieveEntity (objRetrieveEntity);
			if (_EntityObject != null) 
			{
				if (_EntityObject.Verified) 
				{
					this.Trans.DeleteEntity(_EntityObject);
					// Only rows with LOGON_ID 'Everyone' for this role are removed; rows for other
					// logon IDs stay. All four deletes run through the same Trans as the entity
					// delete.
					Trans.Execute("DELETE FROM ZNCFGTBM WHERE LOGON_ID='Everyone' AND ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "'");
					Trans.Execute("DELETE FROM ZNVARTBM WHERE LOGON_ID='Everyone' AND ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "'");
					Trans.Execute("DELETE FROM ZNUSRDFM WHERE LOGON_ID='Everyone' AND ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "'");
					Trans.Execute("DELETE FROM ZNRIGHTM WHERE LOGON_ID='Everyone' AND ROLE_CODE='" + SqlLiteral(_Entity.ROLE_CODE) + "'");
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException ("ROLE_CODE", "DataNotFd", ""));
					return _Entity;
				}
			}
			else
			{
				// Both not-found paths add the same DataNotFd entry; this one falls through to the
				// shared return.
				_Entity.Exceptions.Add(new LogisticException ("ROLE_CODE", "DataNotFd", ""));
			}
			return _Entity;
		}
		/// <summary>
		/// Returns the entity unchanged; no user-defined action is handled here.
		/// </summary>
		public UID02603AE UserDefine(Business.XEventArgs objEventArgs, UID02603AE _Entity)
		{
			return _Entity;
		}
	}
}
