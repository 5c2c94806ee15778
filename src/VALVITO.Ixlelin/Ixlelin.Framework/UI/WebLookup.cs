/*
 * Quick search bar made of a select of WebOption choices, a text box, and a button that posts the
 * RETRIEVE;LOOKUP event. Window.OnInit fills Text for both this control and its XWebOption from
 * the request. Window.Render sets Caption to the btn_LOOKUP caption just before calling Render.
 */
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 検索欄（選択項目、検索文字、検索ボタン）
	/// </summary>
	public class WebLookup : AComponent
	{
		private String _UGET_CODE = "";
		public String UGET_CODE
		{
			get { return _UGET_CODE; }
			set { _UGET_CODE = value; }
		}
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}
		private String _DbName = "";
		public String DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}
		private WebOption _XWebOption = new WebOption();
		public WebOption XWebOption
		{
			get { return _XWebOption; }
			set { _XWebOption = value; }
		}

		/// <summary>コンストラクタ</summary>
		public WebLookup()
		{
			// Default field name, so the search text posts as Txt_Quick_Lookup unless the caller
			// renames it.
			Name = "Txt_Quick_Lookup";
		}

		/// <summary>検索欄を出力する（Caption はボタンの表示名）</summary>
		public override void Render(HtmlTextWriter objTextWriter, String VIEW_STATUS_CODE)
		{
			objTextWriter.Write("<div class=\"ZZLookup\">");
			// The option list is written first, inside the same div and with the same view status.
			_XWebOption.Render(objTextWriter, VIEW_STATUS_CODE);
			objTextWriter.Write("<input type=\"text\" name=\"" + HttpUtility.HtmlEncode(Name) + "\" value=\"" + HttpUtility.HtmlEncode(Text) + "\"> ");
			objTextWriter.Write("<button type=\"button\" onclick=\"ZZSubmit('RETRIEVE;LOOKUP','','',false)\">" + HttpUtility.HtmlEncode(Caption) + "</button></div>");
		}
	}
}
