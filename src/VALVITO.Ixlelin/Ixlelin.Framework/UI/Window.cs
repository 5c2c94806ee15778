/*
 * Assembles one screen from optional parts and writes it as a single posted HTML form. Callers
 * attach the panels, lookup, form, list and toolbar through the Add methods. OnInit then restores
 * held values and copies request values into the input components. Render writes the status
 * fields, tab, toolbar, lookup, errors, form and list in that order, skipping any part left unset,
 * and every control posts through the ZZSubmit script in the page head.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 画面（状態、タブ、ツールバー、検索欄、エラー、フォーム、一覧を一つのフォームに出力する）
	/// </summary>
	public class Window
	{
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}
		private String _ZZLiveBlock = "";
		public String ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}
		private String _LOGON_LANG = "";
		public String LOGON_LANG
		{
			get { return _LOGON_LANG; }
			set { _LOGON_LANG = value; }
		}
		private String _DbName = "";
		public String DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}
		private String _VIEW_STATUS_CODE = "";
		public String VIEW_STATUS_CODE
		{
			get { return _VIEW_STATUS_CODE; }
			set { _VIEW_STATUS_CODE = value; }
		}
		private String _VIEW_STAGEU_CODE = "";
		public String VIEW_STAGEU_CODE
		{
			get { return _VIEW_STAGEU_CODE; }
			set { _VIEW_STAGEU_CODE = value; }
		}
		private XStatus _WindowsStatus = new XStatus();
		public XStatus WindowsStatus
		{
			get { return _WindowsStatus; }
			set { _WindowsStatus = value; }
		}
		private String _UID_CODE = "";
		public String UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}
		private String _Template = "";
		public String Template
		{
			get { return _Template; }
			set { _Template = value; }
		}
		private List<LogisticException> _Exceptions = new List<LogisticException>();
		public List<LogisticException> Exceptions
		{
			get { return _Exceptions; }
			set { _Exceptions = value; }
		}

		/// <summary>
		/// ZZSubmit(a,o,s,c) fills the ZZEventArgs, ZZEventOpts and ZZEventStatus fields of the
		/// first form and submits it. When c is true it first clears every ZZInput element,
		/// unchecking checkboxes and blanking the others; the New button passes true.
		/// </summary>
		private const String SCRIPT = "<script>function ZZSubmit(a,o,s,c){var f=document.forms[0];if(c){for(var i=0;i<f.elements.length;i++){var e=f.elements[i];"
			+ "if(e.className=='ZZInput'){if(e.type=='checkbox'){e.checked=false;}else{e.value='';}}}}"
			+ "f.ZZEventArgs.value=a;f.ZZEventOpts.value=o;f.ZZEventStatus.value=s;f.submit();}</script>";
		/// <summary>
		/// AddPanels replaces this wholesale, and OnInit then overwrites its values from the posted
		/// ZZWebPanels field while keeping its UID_CODE.
		/// </summary>
		private WebPanels _Panels = new WebPanels();
		private WebLookup _Lookup;
		private XForm _Form;
		private WebBTNS _ToolBar;
		private WebCellsPanel _WxfPanel;

		/// <summary>保持する値を追加する</summary>
		public void AddPanels(WebPanels objWebPanels)
		{
			_Panels = objWebPanels;
		}

		/// <summary>検索欄を追加する</summary>
		public void AddLookUp(WebLookup objWebLookup)
		{
			_Lookup = objWebLookup;
		}

		/// <summary>フォームを追加する</summary>
		public void AddWebForm(XForm objXForm)
		{
			_Form = objXForm;
		}

		/// <summary>一覧を追加する</summary>
		public void AddWxfPanel(WebCellsPanel objWebCellsPanel)
		{
			_WxfPanel = objWebCellsPanel;
		}

		/// <summary>ツールバーを追加する</summary>
		public void AddToolBar(WebBTNS objWebBTNS)
		{
			_ToolBar = objWebBTNS;
		}

		/// <summary>送信された値を各項目に設定し、保持する値を戻す</summary>
		public void OnInit(HttpContext objHttpContext)
		{
			_Panels.Load(ZZGeneral.XRequest("ZZWebPanels"));
			// The lookup, its option list, and every form and security component receive posted
			// values. The list panel reads its page in its own OnInit.
			List<AComponent> objects = new List<AComponent>();
			if (_Lookup != null)
			{
				objects.Add(_Lookup);
				objects.Add(_Lookup.XWebOption);
			}
			if (_Form != null)
			{
				objects.AddRange(_Form.Objects);
				objects.AddRange(_Form.AuthObjects);
			}
			foreach (AComponent objAComponent in objects)
			{
				String value = ZZGeneral.XRequest(objAComponent.Name);
				// An empty or absent posted value leaves Text unchanged. This covers a blanked
				// field and an unchecked checkbox, which posts nothing.
				if (value != "")
				{
					objAComponent.Text = value;
				}
			}
		}

		/// <summary>画面を出力する</summary>
		public void Render(HtmlTextWriter objTextWriter)
		{
			// Captions are loaded once per render and shared by the title, tab, lookup, error list
			// and list panel.
			ZZCaptions objCaptions = new ZZCaptions();
			objCaptions.DbName = _DbName;
			objCaptions.LoadCaption();
			objTextWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode(objCaptions.Caption(_UID_CODE, "lbl_" + _UID_CODE)) + "</title>" + SCRIPT + "</head><body>");
			// The form posts back to the page named after UID_CODE, so 'ABC' posts to 'ABC.aspx'.
			objTextWriter.Write("<form method=\"post\" action=\"" + _UID_CODE + ".aspx\">");
			_WindowsStatus.Render(objTextWriter);
			// Writes the held values as WebPanels.ToString, the text that OnInit loads on the next
			// post.
			objTextWriter.Write("<input type=\"hidden\" name=\"ZZWebPanels\" value=\"" + _Panels + "\">");
			// The tab caption uses the panels' UID_CODE, which dbTab.Create sets to the screen's
			// own ID.
			objTextWriter.Write("<div class=\"ZZTab\"><button type=\"button\" onclick=\"ZZSubmit('RETRIEVE;ACTIVETAB','','',false)\">" + HttpUtility.HtmlEncode(objCaptions.Caption(_UID_CODE, "lbl_" + _Panels.UID_CODE)) + "</button></div>");
			if (_ToolBar != null)
			{
				_ToolBar.Render(objTextWriter, _VIEW_STATUS_CODE);
			}
			if (_Lookup != null)
			{
				// Caption is set just before rendering, so any caption the caller gave the lookup
				// is replaced.
				_Lookup.Caption = objCaptions.Caption(_UID_CODE, "btn_LOOKUP");
				_Lookup.Render(objTextWriter, _VIEW_STATUS_CODE);
			}
			objTextWriter.Write("<ul class=\"ZZErrors\">");
			foreach (LogisticException objException in _Exceptions)
			{
				// Each error line joins, with spaces, the field caption, the caption for the
				// Logistic code and Refx, and encodes them together.
				objTextWriter.Write("<li>" + HttpUtility.HtmlEncode(objCaptions.Caption(_UID_CODE, "lbl_" + objException.Name) + " " + objCaptions.Caption(_UID_CODE, objException.Logistic) + " " + objException.Refx) + "</li>");
			}
			objTextWriter.Write("</ul>");
			if (_Form != null)
			{
				_Form.Render(objTextWriter, _VIEW_STATUS_CODE);
			}
			if (_WxfPanel != null)
			{
				// The list is written last, inside the same form, so its hidden page field and
				// ZZSubmit calls post with everything else.
				_WxfPanel.Render(objTextWriter, objCaptions);
			}
			objTextWriter.Write("</form></body></html>");
		}
	}
}
