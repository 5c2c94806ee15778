/*
 * Carries screen state between posts as hidden fields. OnInit reads each name in NAMES from the
 * request. Render writes every stored key back, blanking the ZZEvent fields so an event is handled
 * once and setting IsPostBack to YES.
 */
using System;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 送信の間に保持する画面の状態（隠し項目）
	/// </summary>
	public class XStatus
	{

		/// <summary>
		/// The ZZEvent names include the fields ZZSubmit fills. Render writes only keys set through
		/// OnInit or the indexer.
		/// </summary>
		private static readonly String[] NAMES = { "ZZLiveBlock", "LOGON_LANG", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack", "ZZEventArgs", "ZZEventOpts", "ZZEventStatus", "ZZEventStage" };
		private VContexts _Values = new VContexts();

		/// <summary>リクエストから状態を読み込む</summary>
		public void OnInit(HttpContext objHttpContext)
		{
			foreach (String name in NAMES)
			{
				_Values[name] = ZZGeneral.XRequest(name);
			}
		}

		/// <summary>状態の値</summary>
		public String this[String name]
		{
			get { return _Values[name]; }
			set { _Values[name] = value; }
		}

		/// <summary>隠し項目を出力する（イベントの項目は空、IsPostBack は YES）</summary>
		public void Render(HtmlTextWriter objTextWriter)
		{
			foreach (String name in _Values.Keys)
			{
				String value = (name.StartsWith("ZZEvent") ? "" : name == "IsPostBack" ? "YES" : _Values[name]);
				objTextWriter.Write("<input type=\"hidden\" name=\"" + name + "\" value=\"" + HttpUtility.HtmlEncode(value) + "\">");
			}
		}
	}
}
