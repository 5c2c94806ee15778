/*
 * Holds one role record for a screen. The role code and first name are mapped to columns of table
 * ZNROLETM, and the record also carries a status, an error list, panel data, security codes and
 * audit fields. The UID02603AUI action gets instances of this type back from its model's
 * Retrieves, Default, Update, AddNew, Delete and UserDefine calls, and reads DATA_STATUS_CODE and
 * Exceptions on each one to decide whether to show it. Every string field starts as "" and the
 * error list starts empty, so callers can compare and count without null checks unless a setter
 * stores null.
 */
using System.Collections.Generic;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
		/// <summary>
		/// 画面エンティティクラス
		/// </summary>
		/// <remarks>
		/// 画面のデータを保持する
		/// （ASXからブラウザへ迎えるデータを使用）
		/// </remarks>
		public class UID02603AE : Dot.StreamObject.EntityObject
		{
				#region "メンバ定義"

				// null を設定しない場合は空白 "" がセットされる
				private string _ROLE_CODE = "";
                /// <summary>
                /// Only ROLE_CODE and ROLE_NAME01 carry an AttributeMapping to table ZNROLETM.
                /// ROLE_CODE is also the key the action sets before a retrieve, from PICKUP options
                /// or from saved panel state, and it is the value PK_DATA wraps.
                /// </summary>
                [Dot.StreamObject.AttributeMapping(TableName="ZNROLETM", ColumnName="ROLE_CODE")]
                public string ROLE_CODE
                {
                    get { return _ROLE_CODE; }
                    set { _ROLE_CODE = value; }
                }
				private string _ROLE_NAME01 = "";
                [Dot.StreamObject.AttributeMapping(TableName="ZNROLETM", ColumnName="ROLE_NAME01")]
                public string ROLE_NAME01
                {
                    get { return _ROLE_NAME01; }
                    set { _ROLE_NAME01 = value; }
                }
				// ERROR List
				public List<LogisticException> Exceptions = new List<LogisticException>();

				// A.リソースコード
				/// <summary> データ抽出用ATTRIBUTE CODE </summary>
				private string _DATA_ATVT_CODE = "";
                public string DATA_ATVT_CODE
                {
                    get { return _DATA_ATVT_CODE; }
                    set { _DATA_ATVT_CODE = value; }
                }

				#region "DATA_STATUS_CODE"
				// 管理用ステータスと対象レコード確認用

				/// <summary>データステータス表示用</summary>
				private string _DATA_STATUS_CODE = "Unproven";
                /// <summary>
                /// Starts as "Unproven". The action copies a retrieved entity into the view only
                /// when the model has set this to "Verified", so an entity whose status the model
                /// leaves unchanged is never shown.
                /// </summary>
                public string DATA_STATUS_CODE
                {
                    get { return _DATA_STATUS_CODE; }
                    set { _DATA_STATUS_CODE = value; }
                }

				#endregion "DATA_STATUS_CODE"

				#region "WXF zone"

				/// <summary> ATTRIBUTE DESCRIPTION </summary>
				private string _ATVT_CODE = "";
                public string ATVT_CODE
                {
                    get { return _ATVT_CODE; }
                    set { _ATVT_CODE = value; }
                }
		
				/// <summary> WxfArrayDimension </summary>
				private string _P_DATA = "";
                public string P_DATA
                {
                    get { return _P_DATA; }
                    set { _P_DATA = value; }
                }
				
				/// <summary> Wxf Attributes </summary>
				private Wxf _Wxf = new Wxf();
                /// <summary>
                /// A Wxf object is created along with the entity, so this getter does not return
                /// null unless a caller assigns null.
                /// </summary>
                public Wxf Wxf
                {
                    get { return _Wxf; }
                    set { _Wxf = value; }
                }
				
				#endregion "WXF zone"

				#region "PK アクセス"

				/// <summary>
				/// フィールドアクセサコードエンコード
				/// </summary>
                public string PK_DATA
                {
								  // Built on each read from the current ROLE_CODE: the text
								  // "ROLE_CODE=" plus the code goes to ZZGeneral.Base64Encoder.
								  // For example, the code ADMIN gives the input "ROLE_CODE=ADMIN",
								  // and an empty code gives just "ROLE_CODE=". That key=value form
								  // matches what OnRetrieve's PICKUP branch splits on '=' with
								  // Base64 decoding turned on before it reads the key ROLE_CODE.
								  get
								  {
										  return ZZGeneral.Base64Encoder("ROLE_CODE=" + ROLE_CODE); 
								  }
                }
				/// <summary>
				/// USECURITY_CODE1 to USECURITY_CODE6 are independent string slots, each starting
				/// as "".
				/// </summary>
				private string _USECURITY_CODE1 = "";
                public string USECURITY_CODE1
                {
                    get { return _USECURITY_CODE1; }
                    set { _USECURITY_CODE1 = value; }
                }
				private string _USECURITY_CODE2 = "";
                public string USECURITY_CODE2
                {
                    get { return _USECURITY_CODE2; }
                    set { _USECURITY_CODE2 = value; }
                }
				private string _USECURITY_CODE3 = "";
                public string USECURITY_CODE3
                {
                    get { return _USECURITY_CODE3; }
                    set { _USECURITY_CODE3 = value; }
                }
				private string _USECURITY_CODE4 = "";
                public string USECURITY_CODE4
                {
                    get { return _USECURITY_CODE4; }
                    set { _USECURITY_CODE4 = value; }
                }
				private string _USECURITY_CODE5 = "";
                public string USECURITY_CODE5
                {
                    get { return _USECURITY_CODE5; }
                    set { _USECURITY_CODE5 = value; }
                }
				private string _USECURITY_CODE6 = "";
                public string USECURITY_CODE6
                {
                    get { return _USECURITY_CODE6; }
                    set { _USECURITY_CODE6 = value; }
                }
				/// <summary> 0000-0050-0100 </summary>
				private int _USECURITY_RIGHT = 50;
                /// <summary>
                /// Defaults to 50 rather than 0, so a new entity carries that value until a caller
                /// sets another.
                /// </summary>
                public int USECURITY_RIGHT
                {
                    get { return _USECURITY_RIGHT; }
                    set { _USECURITY_RIGHT = value; }
                }

				#endregion

				#region "共通項目"

				/// <summary>
				/// 登録日
				/// </summary>
				private string _UZADD_DATE = "";
                /// <summary>
                /// The four audit fields are held as strings and start as "", so an entity that has
                /// not been loaded has empty dates and user names.
                /// </summary>
                public string UZADD_DATE
                {
                    get { return _UZADD_DATE; }
                    set { _UZADD_DATE = value; }
                }
				/// <summary>
				/// 登録ユーザー
				/// </summary>
				private string _UZADD_USER = "";
                public string UZADD_USER
                {
                    get { return _UZADD_USER; }
                    set { _UZADD_USER = value; }
                }
				/// <summary>
				/// 変更日
				/// </summary>
				private string _UZCHG_DATE = "";
                public string UZCHG_DATE
                {
                    get { return _UZCHG_DATE; }
                    set { _UZCHG_DATE = value; }
                }
				/// <summary>
				/// 変更ユーザー
				/// </summary>
				private string _UZCHG_USER = "";
                public string UZCHG_USER
                {
                    get { return _UZCHG_USER; }
                    set { _UZCHG_USER = value; }
                }

				#endregion
				#endregion

		}

}
