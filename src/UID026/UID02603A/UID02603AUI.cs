/*
 * Drives one role-maintenance screen through a view object and a model object. Process opens a
 * writable StreamContext, hands it and the view's ZZLiveBlock to the model, initializes the model
 * and then calls base.Process(). The handlers pass the view's entity to the model and get an
 * entity back. OnDefault, OnUpdate, OnAddNew and OnDelete commit only when the returned error list
 * is empty, OnRetrieve shows a result only when its status is "Verified", and every handler ends
 * by replacing the view's error list with the returned one. OnInit loads the view and copies its
 * database name, event data and logon ID into the base class and model, and Render reads the view
 * state back and writes the HTML.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Dot.StreamObject;

/// <summary>
/// 使用するオブジェクト
/// </summary>
namespace Ixlelin.UserPanel
{
		/// <summary>
		/// 抽象クラスを継承する
		/// </summary>
		public class UID02603AUI : Ixlelin.Framework.Business.BaseAction
		{
				/// <summary>
				/// Used as the trace tag for every ZZTrace call in this class.
				/// </summary>
				private const string ZFILE_NAME ="UID02603AC";
				/// <summary>
				/// エディション
				/// MIN:最小構成 PRO:プロフェッショナル　ENT:エンタープライズ
				/// </summary>
				private const string IXLELIN_EDITION = "MIN";

				/// <summary>
				/// モデルクラス
				/// </summary>
				private Ixlelin.Framework.Business.XEventArgs _XEventArgs = new XEventArgs();
				/// <summary>
				/// The model, through which every data call in this class goes. Process gives it
				/// base.Trans and the view's ZZLiveBlock before calling Initialize.
				/// </summary>
				private UID02603AM _UID02603AM = new UID02603AM();

				#region "UserPanel Controller"

				/// <summary>
				/// LOOKUP機能用指定
				/// </summary>
				private WebLookup objWebLookup = new WebLookup();
				/// <summary>UID02603A_TAB3_WXFUNIT (ROLE_NAME) 指定</summary>
				private WebOption objWebOption = new WebOption();
				/// <summary> WXF Panel 制御</summary>
				private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
				/// <summary> 言語切り替え</summary>
				private ZZCaptions _Captions = new ZZCaptions();

				/// <summary>
				/// The view that supplies the entity and event fields to the handlers, and receives
				/// their results, errors and status codes for Render.
				/// </summary>
				private UID02603AV _UID02603AV = new UID02603AV();

				#endregion "UserPanel Controller"

				/// <summary>
				/// コンストラクタ
				/// </summary>
				public UID02603AUI()
				{
				}

				/// <summary>
				/// データの取得
				/// </summary>
				/// <param name="cDefined_Code">呼び出し元のイベントコード</param>
				public override void OnRetrieve(string cDefined_Code)
				{
						// Retrieves receives this args object, so the event code is set before the
						// branches below add lookup data to it.
						this._XEventArgs.UDEF_CODE = cDefined_Code;

						#region "LOOKUP ATTRIBUTE SETTING"

						// PK is the entity whose ROLE_CODE the branches below may set before it
						// goes to Retrieves as the key.
						UID02603AE PK = _UID02603AV.Entity;

						// LOOKUP chooses which column to search. An empty ZZWebOption searches
						// ROLE_CODE, ZZLOOKUP_ANY_COLUMN searches both ZNROLETM columns, and any
						// other value is used as the column name. In every case the search text
						// and column are also saved in the panel state under "lookup" and
						// "column", which the ACTIVETAB branch reads back.
						if (cDefined_Code == "LOOKUP")
						{
								if (_UID02603AV.ZZWebOption != "")
								{
										// 汎用選択メッセージ
										if (_UID02603AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
										{
												_XEventArgs.Data["LOOKUP_DATA"] = _UID02603AV.ZZLookup;
												_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02603AV.ZZWebOption;

												_UID02603AV.ZZPanels["UID02603A", "lookup"] = _UID02603AV.ZZLookup;
												_UID02603AV.ZZPanels["UID02603A", "column"] = _UID02603AV.ZZWebOption;
										}
										else
										{
												// The list begins with ';', so an any-column search
												// sends the model
												// ";ZNROLETM.ROLE_CODE;ZNROLETM.ROLE_NAME01", while
												// the panel state keeps the marker
												// ZZLOOKUP_ANY_COLUMN rather than the expanded list.
												String cAtvtWxf =    ""
																	 + ";ZNROLETM.ROLE_CODE"
																	 + ";ZNROLETM.ROLE_NAME01"
																	 ;

												_XEventArgs.Data["LOOKUP_DATA"] = _UID02603AV.ZZLookup;
												_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cAtvtWxf;

												_UID02603AV.ZZPanels["UID02603A", "lookup"] = _UID02603AV.ZZLookup;
												_UID02603AV.ZZPanels["UID02603A", "column"] = "ZZLOOKUP_ANY_COLUMN";
										}
								}
								else
								{
										_XEventArgs.Data["LOOKUP_DATA"] = _UID02603AV.ZZLookup;
										_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "ROLE_CODE";

										_UID02603AV.ZZPanels["UID02603A", "lookup"] = _UID02603AV.ZZLookup;
										_UID02603AV.ZZPanels["UID02603A", "column"] = "ROLE_CODE";
								}
						}
						else if (cDefined_Code == "PICKUP")
						{
								// ZZEventOpts is split with '|' between pairs and '=' between key
								// and value, with Base64 decoding turned on. This is the form
								// PK_DATA on the entity produces, and only the ROLE_CODE entry is
								// read, as the retrieve key.
								Spliter spLookup = new Spliter(_UID02603AV.ZZEventOpts);
								spLookup.Separator = '|';
								spLookup.Separatorb = '=';
								spLookup.DecodeBase64 = true;
								spLookup.Split();

								PK.ROLE_CODE = spLookup["ROLE_CODE"];
						}
						else if (cDefined_Code == "ACTIVETAB")
						{
								// Restores the lookup text, column, stage and view status from the
								// panel state, and takes the key from the XROLE_CODE panel entry
								// instead of from event options.
								_UID02603AV.ZZLookup = _UID02603AV.ZZPanels["UID02603A", "lookup"];
								_UID02603AV.ZZWebOption = _UID02603AV.ZZPanels["UID02603A", "column"];
								_UID02603AV.ZZEventStage = _UID02603AV.ZZPanels["UID02603A", "stage"];
								oWebWxfPanel.VIEW_STATUS = _UID02603AV.ZZPanels.getVContexts("UID02603A", "view_status");

								PK.ROLE_CODE = _UID02603AV.ZZPanels["UID02603A", "XROLE_CODE"];
						}

						#endregion "LOOKUP ATTRIBUTE SETTING"

						// 明細情報を取得
	Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
						// The entity Retrieves returns, not PK, decides what is shown and which
						// errors are reported.
						UID02603AE TRAN = _UID02603AM.Retrieves(_XEventArgs, PK);
	Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + TRAN.DATA_STATUS_CODE);
						foreach(LogisticException lex in TRAN.Exceptions)
						{
								Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + lex.Name + " - " + lex.Logistic + " - " + lex.Refx );
						}
	Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + TRAN.Exceptions.Count);
	Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, TRAN.ROLE_CODE);
						#region "データ登録を行ったか"

						if (cDefined_Code == "LOOKUP")
						{
								// A returned entity is shown only when the model marked it
								// "Verified". Otherwise the view keeps its current entity and
								// status codes, but its error list is still replaced below. The
								// LOOKUP branch and the other branch apply the same rule.
								if (TRAN.DATA_STATUS_CODE == "Verified")
								{
										_UID02603AV.Entity = TRAN;
										_UID02603AV.ZZVIEW_STATUS_CODE = _UID02603AV.ZZEventStatus;
										_UID02603AV.ZZVIEW_STAGEU_CODE = _UID02603AV.ZZEventStage;
								}
						}
						else
						{
								if (TRAN.DATA_STATUS_CODE == "Verified")
								{
										_UID02603AV.Entity = TRAN;
										_UID02603AV.ZZVIEW_STATUS_CODE = _UID02603AV.ZZEventStatus;
										_UID02603AV.ZZVIEW_STAGEU_CODE = _UID02603AV.ZZEventStage;
								}
						}

						#endregion "データ登録を行ったか"

						// エラーリストを更新
						_UID02603AV.Exceptions = TRAN.Exceptions;
				}

				/// <summary>
				/// 初期化
				/// </summary>
				public override void OnDefault()
				{
						// 初期値登録
						UID02603AE TRAN = _UID02603AM.Default(_UID02603AV.Entity);

						// With no errors the transaction is committed before the view is updated,
						// so a commit that throws stops before the entity and status codes are
						// copied.
						if (TRAN.Exceptions.Count == 0)
						{
								base.Trans.Commit();

								_UID02603AV.Entity = TRAN;
								_UID02603AV.ZZVIEW_STATUS_CODE = _UID02603AV.ZZEventStatus;
								_UID02603AV.ZZVIEW_STAGEU_CODE = _UID02603AV.ZZEventStage;
						}

						// エラーリストを更新
						_UID02603AV.Exceptions = TRAN.Exceptions;

				}

				/// <summary>
				/// UPDATE処理
				/// </summary>
				public override void OnUpdate()
				{
						// Follows the same pattern as OnDefault, using the model's Update. The
						// trace lines record the status, each error and the error count before the
						// commit check.
						UID02603AE TRAN = _UID02603AM.Update(_UID02603AV.Entity);

	Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + TRAN.DATA_STATUS_CODE);
						foreach(LogisticException lex in TRAN.Exceptions)
						{
								Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + lex.Name + " - " + lex.Logistic + " - " + lex.Refx );
						}
	Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + TRAN.Exceptions.Count);
						if (TRAN.Exceptions.Count == 0)
						{
								base.Trans.Commit();

								_UID02603AV.Entity = TRAN;
								_UID02603AV.ZZVIEW_STATUS_CODE = _UID02603AV.ZZEventStatus;
								_UID02603AV.ZZVIEW_STAGEU_CODE = _UID02603AV.ZZEventStage;
						}

						// エラーリストを更新
						_UID02603AV.Exceptions = TRAN.Exceptions;
				}

				/// <summary>
				/// ADDNEW処理
				/// </summary>
				public override void OnAddNew()
				{
						// Follows the same pattern as OnUpdate, using the model's AddNew.
						UID02603AE TRAN = _UID02603AM.AddNew(_UID02603AV.Entity);

	Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + TRAN.DATA_STATUS_CODE);
						foreach(LogisticException lex in TRAN.Exceptions)
						{
								Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + lex.Name + " - " + lex.Logistic + " - " + lex.Refx );
						}
	Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + TRAN.Exceptions.Count);
						if (TRAN.Exceptions.Count == 0)
						{
								base.Trans.Commit();

								_UID02603AV.Entity = TRAN;
								_UID02603AV.ZZVIEW_STATUS_CODE = _UID02603AV.ZZEventStatus;
								_UID02603AV.ZZVIEW_STAGEU_CODE = _UID02603AV.ZZEventStage;
						}

						// エラーリストを更新
						_UID02603AV.Exceptions = TRAN.Exceptions;
				}

				/// <summary>
				/// DELETE処理
				/// </summary>
				public override void OnDelete()
				{
						UID02603AE TRAN = _UID02603AM.Delete(_UID02603AV.Entity);

						if (TRAN.Exceptions.Count == 0)
						{
								base.Trans.Commit();

								// "NEXT" matches none of OnRetrieve's lookup branches, so the
								// retrieve uses the current view entity's ROLE_CODE as its key and
								// shows the result only if it is "Verified". The error list that
								// reload sets is then overwritten with the delete's list.
								OnRetrieve("NEXT");

								_UID02603AV.ZZVIEW_STATUS_CODE = _UID02603AV.ZZEventStatus;
								_UID02603AV.ZZVIEW_STAGEU_CODE = _UID02603AV.ZZEventStage;
						}

						// エラーリストを更新
						_UID02603AV.Exceptions = TRAN.Exceptions;
				}

				/// <summary>
				/// ユーザ定義の関数実行
				/// </summary>
				/// <param name="cDefined_Code">呼び出し元のイベントコード</param>
				public override void OnUserDef(string cAction_Code, string cDefined_Code)
				{
						// Fills the shared args with the event code, the action, the view's
						// current status and the sender "UID02603A" before calling UserDefine.
						// Unlike the write handlers, this handler does not commit.
						this._XEventArgs.UDEF_CODE = cDefined_Code;
						this._XEventArgs.Events = cAction_Code;
						this._XEventArgs.STATUS_CODE = _UID02603AV.ZZVIEW_STATUS_CODE;
						this._XEventArgs.Sender = "UID02603A";

						UID02603AE TRAN = _UID02603AM.UserDefine(this._XEventArgs, this._UID02603AV.Entity);

						if (TRAN.Exceptions.Count == 0)
						{
								_UID02603AV.Entity = TRAN;
								_UID02603AV.ZZVIEW_STATUS_CODE = _UID02603AV.ZZEventStatus;
								_UID02603AV.ZZVIEW_STAGEU_CODE = _UID02603AV.ZZEventStage;

								Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
						}

						// エラーリストを更新
						_UID02603AV.Exceptions = TRAN.Exceptions;

				}

				/// <summary>
				/// メイン処理
				/// </summary>
				public override void Process()
				{
						// Transactionの初期化
						try
						{
								// Each call makes a new writable StreamContext from base.DbName,
								// which OnInit sets, and shares it with the model, so Commit and
								// RollBack here act on the context the model holds. The finally
								// block closes it on success and on failure.
								base.Trans = new StreamContext(base.DbName);
								base.Trans.Writeable = true;
								this._UID02603AM.Trans = base.Trans;
								this._UID02603AM.ZZLiveBlock = _UID02603AV.ZZLiveBlock;

								// Initialize is called only after Trans and ZZLiveBlock have been
								// assigned to the model.
								this._UID02603AM.Initialize();

								base.Process();
	Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "Process");
						}
						// LogisticException エラー処理
						catch(LogisticException ex)
						{
								// A LogisticException is added to the view's error list as it is,
								// and any other exception becomes a generic SystemError entry. In
								// both cases the transaction is rolled back, and a rollback that
								// throws is traced or ignored, so it does not replace the first
								// error.
								this._UID02603AV.Exceptions.Add(ex);

								ZZTrace.Error(ZFILE_NAME , ex);
								try
								{
										base.Trans.RollBack();
								}
								catch(Exception ex1)
								{
										ZZTrace.Error(ZFILE_NAME, ex1);
								}
						}
						// システム内エラー処理
						catch(Exception ex)
						{
								this._UID02603AV.Exceptions.Add(new LogisticException("UID02603A", "SystemError", ""));

								ZZTrace.Error(ZFILE_NAME , ex);
								try
								{
										base.Trans.RollBack();
								}
								catch(Exception)
								{
								}
						}
						finally
						{
								// トランザクションのクローズ
								base.Trans.Close();
	Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "Finally");
						}
				}

				/// <summary>
				/// 画面表示の初期化
				/// </summary>
				/// <param name="objHttpContext">HttpContext</param>
				public override void OnInit(HttpContext objHttpContext)
				{
						// オブジェクトを初期化
						this._UID02603AV.OnInit(objHttpContext);

						// 受け渡し項目
						this.DbName = this._UID02603AV.DbName;
						// The database name is copied to both this.DbName and base.DbName. Process
						// builds the StreamContext from base.DbName, so OnInit has to run before
						// Process for that name to be set.
						base.DbName = this._UID02603AV.DbName;
						base.ZZEventArgs = _UID02603AV.ZZEventArgs;
						base.ZZVIEW_STATUS_CODE = _UID02603AV.ZZVIEW_STATUS_CODE;

                        // ログオンIDを設定
                        _UID02603AM.ZZLOGON_ID = _UID02603AV.ZZLOGON_ID;

						// setValue is called after the copies above, and Render later calls
						// getValue to read the view state back before drawing.
						_UID02603AV.setValue();
				}

				/// <summary>
				/// HTMLのレンダリング
				/// </summary>
				/// <param name="objTextWriter">HtmlTextWriter</param>
				public override void Render(HtmlTextWriter objTextWriter)
				{
						// Vcontentsからデータを取得する
						_UID02603AV.getValue();

						// 描示する
						_UID02603AV.Render(objTextWriter);
				}
		}
}
