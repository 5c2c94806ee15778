/*
 * Collects toolbar buttons as string arrays and writes them into one toolbar div. A button is
 * written only when AComponent.InStatus accepts its status list for the current view status. Each
 * written button posts through the page's ZZSubmit script.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// ボタンの組
	/// </summary>
	public class WebBTNS
	{

		private List<String[]> _Buttons = new List<String[]>();

		/// <summary>ボタンを追加する（イベント、遷移先の画面ステータス、表示する画面ステータス、入力を空にするか）</summary>
		public void Add(String caption, String args, String status, String STATUS_CODE, Boolean clear)
		{
			// Slots are 0 caption, 1 event args, 2 status to switch to, 3 statuses that show the
			// button, and 4 the clear flag as the JavaScript literal true or false.
			_Buttons.Add(new String[] { caption, args, status, STATUS_CODE, clear ? "true" : "false" });
		}

		/// <summary>画面ステータスで表示するボタンを出力する</summary>
		public void Render(HtmlTextWriter objTextWriter, String VIEW_STATUS_CODE)
		{
			objTextWriter.Write("<div class=\"ZZToolbar\">");
			foreach (String[] button in _Buttons)
			{
				if (AComponent.InStatus(button[3], VIEW_STATUS_CODE))
				{
					objTextWriter.Write("<button type=\"button\" onclick=\"ZZSubmit('" + button[1] + "','','" + button[2] + "'," + button[4] + ")\">" + HttpUtility.HtmlEncode(button[0]) + "</button> ");
				}
			}
			objTextWriter.Write("</div>");
		}
	}
}
