/*
 * Renders a checkbox that posts YES. It is checked when Text is YES or TRUE in any case, and a
 * read-only box cancels clicks rather than being disabled.
 */
using System;
using System.Web;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// チェックボックス項目（チェック時の値は YES）
	/// </summary>
	public class WebCheckBox : AComponent
	{

		/// <summary>チェックボックス（入力不可ならクリックを無効にする）</summary>
		protected override String Input(Boolean editable)
		{
			String value = Text.ToUpper();
			return "<input type=\"checkbox\" class=\"ZZInput\" name=\"" + HttpUtility.HtmlEncode(Name) + "\" value=\"YES\""
				+ (value == "YES" || value == "TRUE" ? " checked" : "") + (editable ? "" : " onclick=\"return false\"") + ">";
		}
	}
}
