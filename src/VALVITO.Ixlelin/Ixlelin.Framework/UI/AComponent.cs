/*
 * Base for a screen field that renders itself as HTML. When STATUS_CODE is HIDDEN it writes a
 * hidden input; otherwise it writes an HTML-encoded label and an input that is editable only when
 * the current view status appears in STATUS_CODE. Subclasses change the input through InputType or
 * Input.
 */
using System;
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 画面項目の基底クラス（画面ステータスが STATUS_CODE に含まれれば入力可、HIDDEN なら非表示）
	/// </summary>
	public abstract class AComponent
	{
		private String _Name = "";
		public String Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private String _Text = "";
		public String Text
		{
			get { return _Text; }
			set { _Text = value; }
		}
		private Int32 _Length = 0;
		public Int32 Length
		{
			get { return _Length; }
			set { _Length = value; }
		}
		private Int32 _Height = 0;
		public Int32 Height
		{
			get { return _Height; }
			set { _Height = value; }
		}
		private Int32 _Decimal_Point = 0;
		public Int32 Decimal_Point
		{
			get { return _Decimal_Point; }
			set { _Decimal_Point = value; }
		}
		/// <summary>
		/// Holds the comma-separated view statuses in which the field is editable, or HIDDEN. The
		/// default "" matches no status, so the field is read-only.
		/// </summary>
		private String _STATUS_CODE = "";
		public String STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
		}
		private Boolean _Compulsory = false;
		public Boolean Compulsory
		{
			get { return _Compulsory; }
			set { _Compulsory = value; }
		}
		private String _Caption = "";
		public String Caption
		{
			get { return _Caption; }
			set { _Caption = value; }
		}
		private Int32 _COLSPAN = 1;
		public Int32 COLSPAN
		{
			get { return _COLSPAN; }
			set { _COLSPAN = value; }
		}
		private Int32 _ROWSPAN = 1;
		public Int32 ROWSPAN
		{
			get { return _ROWSPAN; }
			set { _ROWSPAN = value; }
		}
		private Int32 _Index = 0;
		public Int32 Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		private Boolean _NEW_LINE = false;
		public Boolean NEW_LINE
		{
			get { return _NEW_LINE; }
			set { _NEW_LINE = value; }
		}
		private Boolean _NEW_CELL = false;
		public Boolean NEW_CELL
		{
			get { return _NEW_CELL; }
			set { _NEW_CELL = value; }
		}
		private Boolean _LINE_REVEAL = false;
		public Boolean LINE_REVEAL
		{
			get { return _LINE_REVEAL; }
			set { _LINE_REVEAL = value; }
		}

		/// <summary>画面ステータスが一覧に含まれるか（空の画面ステータスは VIEW）</summary>
		internal static Boolean InStatus(String STATUS_CODE, String VIEW_STATUS_CODE)
		{
			// STATUS_CODE is split on commas with no trimming, so "ADDNEW, UPDATE" holds "
			// UPDATE", which does not match UPDATE. Example: "ADDNEW,VIEW" with view status ""
			// tests VIEW and returns true.
			return Array.IndexOf(STATUS_CODE.Split(','), VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE) >= 0;
		}

		/// <summary>入力欄の種類</summary>
		protected virtual String InputType
		{
			get { return "text"; }
		}

		/// <summary>表示名と入力欄を出力する</summary>
		public virtual void Render(HtmlTextWriter objTextWriter, String VIEW_STATUS_CODE)
		{
			// A hidden field writes only its name and value, with no label.
			if (_STATUS_CODE == "HIDDEN")
			{
				objTextWriter.Write("<input type=\"hidden\" name=\"" + HttpUtility.HtmlEncode(_Name) + "\" value=\"" + HttpUtility.HtmlEncode(_Text) + "\">");
				return;
			}
			objTextWriter.Write("<label>" + HttpUtility.HtmlEncode(_Caption) + (_Compulsory ? " *" : "") + "</label> ");
			objTextWriter.Write(Input(InStatus(_STATUS_CODE, VIEW_STATUS_CODE)));
		}

		/// <summary>入力欄（入力不可なら readonly）</summary>
		protected virtual String Input(Boolean editable)
		{
			// maxlength is added only when Length is above zero. Name and value are HTML-encoded,
			// and a read-only field still posts its value with the form.
			return "<input type=\"" + InputType + "\" class=\"ZZInput\" name=\"" + HttpUtility.HtmlEncode(_Name) + "\" value=\"" + HttpUtility.HtmlEncode(_Text) + "\""
				+ (_Length > 0 ? " maxlength=\"" + _Length + "\"" : "") + (editable ? "" : " readonly") + ">";
		}
	}
}
