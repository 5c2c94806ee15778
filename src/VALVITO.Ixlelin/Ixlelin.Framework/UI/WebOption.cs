/*
 * Drop-down component built from parallel value and caption lists, marking as selected each entry
 * whose value equals Text.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 選択項目
	/// </summary>
	public class WebOption : AComponent
	{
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

		/// <summary>
		/// Add keeps both lists the same length, so index i pairs a value with its caption.
		/// Duplicate values are allowed, and every matching one gets selected.
		/// </summary>
		private List<String> _Values = new List<String>();
		private List<String> _Captions = new List<String>();

		/// <summary>選択肢を追加する</summary>
		public void Add(String value, String caption)
		{
			_Values.Add(value);
			_Captions.Add(caption);
		}

		/// <summary>選択欄を出力する（HIDDEN なら非表示、値は送信する）</summary>
		public override void Render(HtmlTextWriter objTextWriter, String VIEW_STATUS_CODE)
		{
			// A STATUS_CODE of HIDDEN hides the select with CSS but keeps it in the form, so its
			// value still posts.
			objTextWriter.Write("<select name=\"" + HttpUtility.HtmlEncode(Name) + "\"" + (STATUS_CODE == "HIDDEN" ? " style=\"display:none\"" : "") + ">");
			for (Int32 i = 0; i < _Values.Count; i++)
			{
				objTextWriter.Write("<option value=\"" + HttpUtility.HtmlEncode(_Values[i]) + "\"" + (_Values[i] == Text ? " selected" : "") + ">" + HttpUtility.HtmlEncode(_Captions[i]) + "</option>");
			}
			objTextWriter.Write("</select> ");
		}
	}
}
