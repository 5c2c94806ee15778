/*
 * Builds, fills and renders one web screen, UID02603A, which edits a record with a role code and a
 * role name, lists records in a paged grid and filters that grid through a lookup. OnInit must run
 * first: it creates the StreamContext Trans, loads captions and settings, and builds the form, the
 * lookup, the custom fields, the captions shown only with the SECURITY_CODE access right, and the
 * grid, attaching each to one Window. setValue copies the form boxes into the UID02603AE entity,
 * and getValue copies the entity back into the controls. Render then builds the toolbar, applies
 * any lookup filter to the grid and writes the window's HTML. Trans, _STATUS_DATA and the entity
 * are the state that all these steps share.
 */
using System;
using System.Web;
using System.IO;
using System.Collections.Generic;
using System.Web.UI;

using Dot.StreamObject;

using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Owns every control of the screen and keeps a UID02603AE entity as the data that setValue and
    /// getValue exchange with the form.
    /// </summary>
    public class UID02603AV
    {
        /// <summary>
        /// Used only as the source tag in the ZZTrace calls.
        /// </summary>
        private const string ZFILE_NAME = "UID02603AV";
        /// <summary>
        /// Passed to the grid panel's ZZMUKI_EDITION in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Created in OnInit, so it stays null until OnInit has run.
        /// </summary>
        private XForm oXForm;

        /// <summary>
        /// Built in OnInit from DbName and handed to every helper. Render also passes it on, so
        /// calling Render before OnInit hands out null.
        /// </summary>
        private StreamContext Trans;

        /// <summary>
        /// OnInit replaces this instance with the panels that dbTab creates, and ZZPanels can swap
        /// it too. getValue writes into whichever instance is current at that moment.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();

        /// <summary>
        /// Its AccessRight answer in OnInit decides whether the security and audit captions are
        /// added to the form.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();

        /// <summary>
        /// Loaded from the HttpContext in OnInit and read through string keys. Render writes the
        /// view codes back into it.
        /// </summary>
        private XStatus _STATUS_DATA = new XStatus();

        /// <summary>
        /// Holds the search text. _WebOption holds the chosen field key, and Render filters the
        /// grid only when both are non-empty.
        /// </summary>
        private WebLookup _WebLookup = new WebLookup();
        private WebOption _WebOption = new WebOption();

        private Window oWindow = new Window();
        private WebBTNS objWebBTNS = new WebBTNS();

        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();

        /// <summary>
        /// These twelve captions reach the form only when the access check in OnInit succeeds.
        /// getValue sets their Text in every case.
        /// </summary>
        private WebCaption objZNROLETM_USECURITY_CODE1 = new WebCaption();
        private WebCaption objZNROLETM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objZNROLETM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objZNROLETM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objZNROLETM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objZNROLETM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objZNROLETM_UZADD_DATE = new WebCaption();
        private WebCaption objZNROLETM_UZADD_USER = new WebCaption();
        private WebCaption objZNROLETM_UZCHG_DATE = new WebCaption();
        private WebCaption objZNROLETM_UZCHG_USER = new WebCaption();
        private WebCaption objZNROLETM_USECURITY_RIGHT = new WebCaption();
        private WebCaption objZNROLETM_USTAGE_CODE = new WebCaption();

        /// <summary>
        /// Its STATUS_CODE is set to "HIDDEN" in OnInit.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        private WebCaption objZNROLETM_XUID_CODE = new WebCaption();
        /// <summary>
        /// Gets one control for each custom field entry that ZZCDF returns in OnInit. Each control
        /// is also added to the form.
        /// </summary>
        private List<AComponent> _ZZCDFControls = new List<AComponent>();

        /// <summary>
        /// Handed to the window just before it renders.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        private string _ATVT_CODE = "";

        private string UID_CODE = "UID02603A";

        private string _DbName = "";
        /// <summary>
        /// Starts as "NONE". The toolbars in Render read the entity's DATA_STATUS_CODE, not this
        /// field.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";

        private string _LOGON_LANG = "";

        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";

        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";

        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";

        private string _ZZLOGON_ID = "";


        private XConvert _Convert = new XConvert();

        private ZZCaptions _Captions = new ZZCaptions();

        private UID02603AE _UID02603AEntity = new UID02603AE();

        private WebTextBox objZNROLETM_ROLE_CODE = new WebTextBox();
        private WebTextBox objZNROLETM_ROLE_NAME01 = new WebTextBox();

        /// <summary>
        /// Copies the form boxes into the entity. It reads _STATUS_DATA, which OnInit loads from
        /// the request, so it belongs after OnInit.
        /// </summary>
        public void setValue()
        {
            _UID02603AEntity.ROLE_CODE = _Convert.ToString(this.objZNROLETM_ROLE_CODE.Text);
			// An empty IsPostBack status marks the first request. Then a non-empty request value
			// lnk_ZNROLETM_ROLE_CODE replaces the typed code, so a link carrying "R01" preselects
			// that role.
			if (_STATUS_DATA["IsPostBack"] == "")
			{
				if (ZZGeneral.XRequest("lnk_ZNROLETM_ROLE_CODE") != "")
				{
					_UID02603AEntity.ROLE_CODE = ZZGeneral.XRequest("lnk_ZNROLETM_ROLE_CODE");
				}
			}
			_UID02603AEntity.ROLE_NAME01 = _Convert.ToString(this.objZNROLETM_ROLE_NAME01.Text);
		}

        /// <summary>
        /// Copies the entity into the controls. It also publishes the role code as the panel value
        /// XROLE_CODE under UID02603A, where other panels can read it.
        /// </summary>
        public void getValue()
        {
			objWebPanels["UID02603A", "XROLE_CODE"] = _Convert.ToString(_UID02603AEntity.ROLE_CODE);
			this.objZNROLETM_ROLE_CODE.Text = _Convert.ToString(_UID02603AEntity.ROLE_CODE);
            this.objZNROLETM_ROLE_NAME01.Text = _Convert.ToString(_UID02603AEntity.ROLE_NAME01);


            this.objZNROLETM_USECURITY_CODE1.Text = _UID02603AEntity.USECURITY_CODE1;
            this.objZNROLETM_USECURITY_CODE2.Text = _UID02603AEntity.USECURITY_CODE2;
            this.objZNROLETM_USECURITY_CODE3.Text = _UID02603AEntity.USECURITY_CODE3;
            this.objZNROLETM_USECURITY_CODE4.Text = _UID02603AEntity.USECURITY_CODE4;
            this.objZNROLETM_USECURITY_CODE5.Text = _UID02603AEntity.USECURITY_CODE5;
            this.objZNROLETM_USECURITY_CODE6.Text = _UID02603AEntity.USECURITY_CODE6;
            // This is the only value here that is converted with ToString. The others are assigned
            // as strings directly.
            this.objZNROLETM_USECURITY_RIGHT.Text = _UID02603AEntity.USECURITY_RIGHT.ToString();

            this.objZNROLETM_UZADD_DATE.Text = _UID02603AEntity.UZADD_DATE;
            this.objZNROLETM_UZADD_USER.Text = _UID02603AEntity.UZADD_USER;
            this.objZNROLETM_UZCHG_DATE.Text = _UID02603AEntity.UZCHG_DATE;
            this.objZNROLETM_UZCHG_USER.Text = _UID02603AEntity.UZCHG_USER;
        }

        /// <summary>
        /// Steps run in a fixed order: DbName first, then status, then Trans, then captions, then
        /// controls. The grid and finally the window are set up last, once everything is attached
        /// to them.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            // Resets the screen code so every lookup below uses "UID02603A".
            UID_CODE = "UID02603A";

            // Must be set before the StreamContext is created below, because that context is built
            // from it.
            DbName = ZZGeneral.DbName();

            // Initialises the status store before any key is read from it.
            this._STATUS_DATA.OnInit(objHttpContext);
            this._STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            this._STATUS_DATA["ZZUSQL_CODE"] = "QID02603A";

            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];

            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];

            ZZEventStatus = this._STATUS_DATA["ZZEventStatus"];
            ZZEventStage = this._STATUS_DATA["ZZEventStage"];
            ZZEventArgs = this._STATUS_DATA["ZZEventArgs"];

            ZZVIEW_STATUS_CODE = this._STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = this._STATUS_DATA["ZZVIEW_STAGEU_CODE"];

            // This one context is shared by the converter, permissions, tab, captions, lookup,
            // form helpers and window.
            Trans = new StreamContext(DbName);

            ZZTrace.Debug(ZFILE_NAME, "...123456..." + "---" + ZZLiveBlock);

            // Uses the ZZLiveBlock key from the status to pick this user's values from the shared
            // instance.
            XLiveManagement objLiveManagement = XLiveManagement.getInstance();

            objLiveManagement.DbName = DbName;
            ZZLOGON_ID = objLiveManagement[ZZLiveBlock].getValue("LOGON_ID");

            // A language passed in the status wins. The live block's LOGON_LANG is used only when
            // the status value is empty.
            if (LOGON_LANG == "")
            {
                LOGON_LANG = objLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
            }

            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;

            // Replaces the field's instance. LoadCaption at the settings step must run before any
            // Caption call below, or those calls would have no loaded captions to use.
            _Captions = new ZZCaptions();

            _Captions.DbName = DbName;

            this._DocsPermission.Trans = Trans;

            dbTab _dbTab = new dbTab();
            _dbTab.UID_CODE = UID_CODE;
            _dbTab.Trans = Trans;
            // Create builds the panels for UID_CODE, and they replace objWebPanels.
            _dbTab.Create();

            objWebPanels = _dbTab.Panels;

            oWindow.AddPanels(objWebPanels);

            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;

            ZZSetting objSetting = new ZZSetting();
            objSetting.Trans = Trans;
            _Captions.LoadCaption();
            //LookUp
            _WebOption.Name = "Txt_Quick_Field";
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";

            // Reads setting ZZLOOKUP_ANY_COLUMN with "YES" as the default. When true, the
            // any-column option is added ahead of the two column options.
            bool isTrue = objSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            if (isTrue)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
            // Option keys are table.column names, and Render passes them straight into the grid's
            // where clause.
            _WebOption.Add("ZNROLETM.ROLE_CODE", _Captions.Caption(UID_CODE, "lbl_ROLE_CODE"));
			_WebOption.Add("ZNROLETM.ROLE_NAME01", _Captions.Caption(UID_CODE, "lbl_ROLE_NAME01"));

			_WebLookup.UGET_CODE = "QDD02603A";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;

            oWindow.AddLookUp(_WebLookup);

            XOption objXOption = new XOption();
            objXOption.UID_CODE = UID_CODE;
            objXOption.Trans = Trans;

            XDepend objXDepend = new XDepend();
            objXDepend.UID_CODE = UID_CODE;
            objXDepend.Trans = Trans;

            // Configured here but processed only after the two fixed boxes have been added.
            ZZCDF objZZCDF = new ZZCDF();
            objZZCDF.UID_CODE = UID_CODE;
            objZZCDF.Trans = Trans;


            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;

            // The two boxes differ in status list: the code box lists only ADDNEW, while the name
            // box lists ADDNEW,UPDATE. Both are compulsory.
            objZNROLETM_ROLE_CODE.Name = "Txt_ZNROLETM_ROLE_CODE";		
			objZNROLETM_ROLE_CODE.OnBlurEvents = "";
			// Holds up to 8 characters, against 40 for the name box.
			objZNROLETM_ROLE_CODE.Length = 8 ;
			objZNROLETM_ROLE_CODE.Height = 0 ;
			objZNROLETM_ROLE_CODE.Decimal_Point = 0 ;
			objZNROLETM_ROLE_CODE.STATUS_CODE = "ADDNEW";
			objZNROLETM_ROLE_CODE.Compulsory = true;
			objZNROLETM_ROLE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ROLE_CODE");
			objZNROLETM_ROLE_CODE.COLSPAN = 1;
			objZNROLETM_ROLE_CODE.ROWSPAN = 1;
			// Index values 102000, 102002 (the hidden box) and 103000 set a numeric order. Custom
			// fields take theirs from ORDINAL.
			objZNROLETM_ROLE_CODE.Index = 102000;
			objZNROLETM_ROLE_CODE.NEW_LINE = true;
			objZNROLETM_ROLE_CODE.NEW_CELL = true;
			objZNROLETM_ROLE_CODE.LINE_REVEAL = false;

			oXForm.AddObject(objZNROLETM_ROLE_CODE);
			objZNROLETM_ROLE_NAME01.Name = "Txt_ZNROLETM_ROLE_NAME01";		
			objZNROLETM_ROLE_NAME01.OnBlurEvents = "";
			objZNROLETM_ROLE_NAME01.Length = 40 ;
			objZNROLETM_ROLE_NAME01.Height = 0 ;
			objZNROLETM_ROLE_NAME01.Decimal_Point = 0 ;
			objZNROLETM_ROLE_NAME01.STATUS_CODE = "ADDNEW,UPDATE";
			objZNROLETM_ROLE_NAME01.Compulsory = true;
			objZNROLETM_ROLE_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_ROLE_NAME01");
			objZNROLETM_ROLE_NAME01.COLSPAN = 1;
			objZNROLETM_ROLE_NAME01.ROWSPAN = 1;
			objZNROLETM_ROLE_NAME01.Index = 103000;
			objZNROLETM_ROLE_NAME01.NEW_LINE = true;
			objZNROLETM_ROLE_NAME01.NEW_CELL = true;
			objZNROLETM_ROLE_NAME01.LINE_REVEAL = false;

			oXForm.AddObject(objZNROLETM_ROLE_NAME01);

			// Fills ZZCDFS, which the loop turns into controls.
			objZZCDF.Process();
            AComponent objAComponent;
            foreach (VContexts objVContexts in objZZCDF.ZZCDFS)
            {

                // Maps CDF_TP_CODE to a control type: "D" gives a date box, "L" a check box and
                // "N" a float box. Any other value, empty included, gives a text box.
                if (objVContexts.getValue("CDF_TP_CODE") == "D")
                {
                    objAComponent = new WebDateBox();
                }
                else if (objVContexts.getValue("CDF_TP_CODE") == "L")
                {
                    objAComponent = new WebCheckBox();
                }
                else if (objVContexts.getValue("CDF_TP_CODE") == "N")
                {
                    objAComponent = new WebFloatBox();
                }
                else
                {
                    objAComponent = new WebTextBox();
                }

                // For example, CDF_CODE "C01" becomes the control name "Txt_CDF_C01".
                objAComponent.Name = "Txt_CDF_" + objVContexts.getValue("CDF_CODE");
                objAComponent.Length = objVContexts.getInteger("CDF_LENGTH");
                objAComponent.Height = 1;
                objAComponent.Decimal_Point = objVContexts.getInteger("DECIMAL_POINT");
                objAComponent.STATUS_CODE = objVContexts.getValue("STATUS_CODE");
                // The field is compulsory exactly when COLUMN_NULLABLE reads false.
                objAComponent.Compulsory = !objVContexts.getBoolean("COLUMN_NULLABLE");

                // A LABEL_ID is resolved through the loaded captions. Without one, the raw
                // CDF_NAME01 text is used.
                if (objVContexts.getValue("LABEL_ID") != "")
                {
                    objAComponent.Caption = _Captions.Caption(UID_CODE, objVContexts.getValue("LABEL_ID"));
                }
                else
                {
                    objAComponent.Caption = objVContexts.getValue("CDF_NAME01");
                }

                objAComponent.COLSPAN = 1;
                objAComponent.ROWSPAN = 1;
                objAComponent.Index = objVContexts.getInteger("ORDINAL");
                objAComponent.NEW_LINE = true;
                objAComponent.NEW_CELL = true;
                objAComponent.LINE_REVEAL = false;

                _ZZCDFControls.Add(objAComponent);

                oXForm.AddObject(objAComponent);
            }
			// Without the SECURITY_CODE right for this user, none of the twelve captions below is
			// added. They are added through AuthObject rather than AddObject.
			if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {

                // NEW_LINE is true only on the first caption of each pair: CODE1/2, CODE3/4,
                // CODE5/6, RIGHT/USTAGE, the two add fields and the two change fields.
                objZNROLETM_USECURITY_CODE1.NEW_LINE = true;
                objZNROLETM_USECURITY_CODE1.Name = "Txt_ZNROLETM_USECURITY_CODE1";
                objZNROLETM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");

                oXForm.AuthObject(objZNROLETM_USECURITY_CODE1);

                objZNROLETM_USECURITY_CODE2.Name = "Txt_ZNROLETM_USECURITY_CODE2";
                objZNROLETM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");

                oXForm.AuthObject(objZNROLETM_USECURITY_CODE2);

                objZNROLETM_USECURITY_CODE3.NEW_LINE = true;
                objZNROLETM_USECURITY_CODE3.Name = "Txt_ZNROLETM_USECURITY_CODE3";
                objZNROLETM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");

                oXForm.AuthObject(objZNROLETM_USECURITY_CODE3);

                objZNROLETM_USECURITY_CODE4.Name = "Txt_ZNROLETM_USECURITY_CODE4";
                objZNROLETM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");

                oXForm.AuthObject(objZNROLETM_USECURITY_CODE4);

                objZNROLETM_USECURITY_CODE5.NEW_LINE = true;
                objZNROLETM_USECURITY_CODE5.Name = "Txt_ZNROLETM_USECURITY_CODE5";
                objZNROLETM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");

                oXForm.AuthObject(objZNROLETM_USECURITY_CODE5);

                objZNROLETM_USECURITY_CODE6.Name = "Txt_ZNROLETM_USECURITY_CODE6";
                objZNROLETM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");

                oXForm.AuthObject(objZNROLETM_USECURITY_CODE6);

                objZNROLETM_USECURITY_RIGHT.NEW_LINE = true;
                objZNROLETM_USECURITY_RIGHT.Name = "Txt_ZNROLETM_USECURITY_RIGHT";
                objZNROLETM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");

                oXForm.AuthObject(objZNROLETM_USECURITY_RIGHT);

                objZNROLETM_USTAGE_CODE.NEW_LINE = false;
                objZNROLETM_USTAGE_CODE.Name = "Txt_ZNROLETM_USTAGE_CODE";
                objZNROLETM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");

                oXForm.AuthObject(objZNROLETM_USTAGE_CODE);

                objZNROLETM_UZADD_DATE.NEW_LINE = true;
                objZNROLETM_UZADD_DATE.Name = "Txt_ZNROLETM_UZADD_DATE";
                objZNROLETM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");

                oXForm.AuthObject(objZNROLETM_UZADD_DATE);

                objZNROLETM_UZADD_USER.Name = "Txt_ZNROLETM_UZADD_USER";
                objZNROLETM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");

                oXForm.AuthObject(objZNROLETM_UZADD_USER);

                objZNROLETM_UZCHG_DATE.NEW_LINE = true;
                objZNROLETM_UZCHG_DATE.Name = "Txt_ZNROLETM_UZCHG_DATE";
                objZNROLETM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");

                oXForm.AuthObject(objZNROLETM_UZCHG_DATE);

                objZNROLETM_UZCHG_USER.Name = "Txt_ZNROLETM_UZCHG_USER";
                objZNROLETM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");

                oXForm.AuthObject(objZNROLETM_UZCHG_USER);

            }

			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index  = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";

			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

			objZNROLETM_XUID_CODE.NEW_LINE = true;
			objZNROLETM_XUID_CODE.Name = "Txt_ZNROLETM_XUID_CODE";
			objZNROLETM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			// Shows the screen code itself. It is added through AuthObject whether or not the
			// access check passed.
			objZNROLETM_XUID_CODE.Text = UID_CODE;


			oXForm.AuthObject(objZNROLETM_XUID_CODE);
			_Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			// Dependencies are processed only after all controls exist and are attached before the
			// form goes into the window.
			objXDepend.Process();
			oXForm.AddXDepend(objXDepend.Depends);
			oWindow.AddWebForm(oXForm);
			// The grid pages 15 rows at a time and runs query QID02603A, the same code written
			// into the status earlier.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02603A";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			// The panel's own OnInit runs before WxfLook_Up is set.
			_WebCellsPanel.OnInit(objHttpContext);

			_WebCellsPanel.WxfLook_Up = true;
			// The grid is attached to the window only when its USQL_CODE is non-empty.
			if (_WebCellsPanel.USQL_CODE != "")
			{
			oWindow.AddWxfPanel(_WebCellsPanel);
			}
			oWindow.DbName = DbName;
			// Runs last, after the lookup, the form and the grid have all been attached.
			oWindow.OnInit(objHttpContext);
						
						
	    }

        /// <summary>
        /// Needs OnInit first, since it uses Trans, the grid, the lookup and the window that OnInit
        /// set up. It builds the toolbar, pushes the view codes, filters and processes the grid,
        /// then renders.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
        {
            // Copies the grid's view status and the current stage code into the panels.
            this.objWebPanels.setValue(UID_CODE, "view_status", _WebCellsPanel.VIEW_STATUS);

            objWebPanels[UID_CODE, "stage"] = ZZVIEW_STAGEU_CODE;

            // The BASIC buttons are chosen by the entity's data status, and their XWebBTNS becomes
            // the toolbar added to the window.
            dbToolbar _dbToolbar = new dbToolbar();
            _dbToolbar.BTNS_CODE = "BASIC;";
            _dbToolbar.UID_CODE = UID_CODE;
            _dbToolbar.Trans = Trans;
            _dbToolbar.DATA_STATUS_CODE = this._UID02603AEntity.DATA_STATUS_CODE;
            _dbToolbar.Process();
            this.objWebBTNS = _dbToolbar.XWebBTNS;

            ZZBTNS _ZZBTNS1 = new ZZBTNS();
			_ZZBTNS1.BTNS_CODE = "UID02603A_FUNS;Basic_VFS";
			_ZZBTNS1.UID_CODE = UID_CODE;
			_ZZBTNS1.BTN_CLASS_CODE = "FUNS";
			_ZZBTNS1.Trans = Trans;
            _ZZBTNS1.DATA_STATUS_CODE = this._UID02603AEntity.DATA_STATUS_CODE;
            _ZZBTNS1.Process();
			if (_ZZBTNS1.BTNS != null)
			{
			}

            ZZBTNS _ZZBTNS2 = new ZZBTNS();
			_ZZBTNS2.BTNS_CODE = "ADVANCE;UID02603A";
			_ZZBTNS2.UID_CODE = UID_CODE;
			_ZZBTNS2.BTN_CLASS_CODE = "PRINT";
            _ZZBTNS2.VIEW_STAGEU_CODE = this.ZZVIEW_STAGEU_CODE;
            _ZZBTNS2.Trans = Trans;
            _ZZBTNS2.DATA_STATUS_CODE = this._UID02603AEntity.DATA_STATUS_CODE;
            _ZZBTNS2.Process();
			if (_ZZBTNS2.BTNS != null)
			{
			}
			this.oWindow.AddToolBar(objWebBTNS);



			// The stage caption always shows the current view stage code.
			this.objZNROLETM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			
			// Written back into the status so the next request's OnInit reads the same view codes.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // The entity's PK_DATA tells the grid which record is current.
            _WebCellsPanel.Pointer_Value = _UID02603AEntity.PK_DATA;

			if (_WebCellsPanel.USQL_CODE != "")
			{
				// A filter applies only when both a field option and search text are set.
				if (_WebOption.Text != "" && _WebLookup.Text != "")
				{
						// For the any-column case, this builds
						// ";ZNROLETM.ROLE_CODE;ZNROLETM.ROLE_NAME01", one leading semicolon before
						// each column.
						String DbLookupField = "";
						DbLookupField += ";ZNROLETM.ROLE_CODE" ;
						DbLookupField += ";ZNROLETM.ROLE_NAME01" ;
						ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
										
						// An option text that already holds ";" is passed on as a column list. For
						// example, option "ZNROLETM.ROLE_NAME01" with text "Sales" reaches the
						// last branch as ("", "ZNROLETM.ROLE_NAME01", "Sales").
						if (_WebOption.Text.IndexOf(";") >= 0)
						{

							_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
						}
						else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
						{

							_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", DbLookupField , _WebLookup.Text);

						}
						else
						{

							_WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);

						}

				}
			}
			// Must run after the where clauses are added, so the query uses them.
			_WebCellsPanel.Process();
			// The window gets the same status object that was updated above.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = UID_CODE;
			oWindow.Template = "";

			oWindow.Trans = Trans;
			oWindow.Exceptions = this.Exceptions;
			oWindow.Render(objTextWriter);
		}

        /// <summary>
        /// setValue and getValue read and write whichever entity is set here.
        /// </summary>
        public UID02603AE Entity
        {
            get { return _UID02603AEntity; }
            set { _UID02603AEntity = value; }
        }

        /// <summary>
        /// Reads and writes the lookup's search text directly.
        /// </summary>
        public string ZZLookup
        {
            set { _WebLookup.Text = value; }
            get { return _WebLookup.Text; }
        }

        public string ZZWebOption
        {
            set { _WebOption.Text = value; }
            get { return _WebOption.Text; }
        }

        /// <summary>
        /// OnInit replaces this, so a value set before OnInit is lost.
        /// </summary>
        public WebPanels ZZPanels
        {
            set { objWebPanels = value; }
            get { return objWebPanels; }
        }

        public string DbName
        {
            get
            {
                return _DbName;
            }
            set
            {
                _DbName = value;
            }
        }

        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        /// <summary>
        /// OnInit overwrites this with the live block's LOGON_ID.
        /// </summary>
        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }

        public string ZZEventOpts
        {
            get { return _ZZEventOpts; }
            set { _ZZEventOpts = value; }
        }

        public string ZZVIEW_STATUS_CODE
        {
            set { _ZZVIEW_STATUS_CODE = value; }
            get { return _ZZVIEW_STATUS_CODE; }
        }

        public string ZZVIEW_STAGEU_CODE
        {
            get { return _ZZVIEW_STAGEU_CODE; }
            set { _ZZVIEW_STAGEU_CODE = value; }
        }

        public string ZZEventStatus
        {
            get { return _ZZEventStatus; }
            set { _ZZEventStatus = value; }
        }

        public string ZZEventStage
        {
            get { return _ZZEventStage; }
            set { _ZZEventStage = value; }
        }

        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }

        /// <summary>
        /// OnInit sets this from the status, falling back to the live block when the status value
        /// is empty.
        /// </summary>
        public string LOGON_LANG
        {
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }

        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }

        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
    }
}
