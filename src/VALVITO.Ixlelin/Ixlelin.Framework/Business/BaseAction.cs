/*
 * Handles one HTTP request per instance. ProcessRequest sets an HTML response and calls OnInit,
 * then Process dispatches to one of the virtual On handlers chosen from ZZEventArgs and
 * ZZVIEW_STATUS_CODE, and finally Render runs with a writer over the response. Subclasses override
 * the handlers they need, and the base handlers do nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// 画面コントローラの基底クラス（ProcessRequest で OnInit、Process、Render を行う）
	/// </summary>
	public class BaseAction : IHttpHandler
	{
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
		private String _ZZEventArgs = "";
		public String ZZEventArgs
		{
			get { return _ZZEventArgs; }
			set { _ZZEventArgs = value; }
		}
		private String _ZZVIEW_STATUS_CODE = "";
		public String ZZVIEW_STATUS_CODE
		{
			get { return _ZZVIEW_STATUS_CODE; }
			set { _ZZVIEW_STATUS_CODE = value; }
		}

		/// <summary>データの取得</summary>
		public virtual void OnRetrieve(String cDefined_Code)
		{
		}

		/// <summary>初期化</summary>
		public virtual void OnDefault()
		{
		}

		/// <summary>UPDATE処理</summary>
		public virtual void OnUpdate()
		{
		}

		/// <summary>ADDNEW処理</summary>
		public virtual void OnAddNew()
		{
		}

		/// <summary>DELETE処理</summary>
		public virtual void OnDelete()
		{
		}

		/// <summary>ユーザ定義の関数実行</summary>
		public virtual void OnUserDef(String cAction_Code, String cDefined_Code)
		{
		}

		/// <summary>画面表示の初期化</summary>
		public virtual void OnInit(HttpContext objHttpContext)
		{
		}

		/// <summary>HTMLのレンダリング</summary>
		public virtual void Render(HtmlTextWriter objTextWriter)
		{
		}

		/// <summary>イベント（ZZEventArgs）に応じた処理を呼び出す</summary>
		public virtual void Process()
		{
			String cAction_Code = _ZZEventArgs;
			String cDefined_Code = "";
			// Only the first ';' splits, so "RETRIEVE;A;B" gives action RETRIEVE and defined code
			// "A;B", and with no ';' the whole string is the action. ZZEventArgs must not be null.
			Int32 i = _ZZEventArgs.IndexOf(';');
			if (i >= 0)
			{
				cAction_Code = _ZZEventArgs.Substring(0, i);
				cDefined_Code = _ZZEventArgs.Substring(i + 1);
			}
			// Matching is case-sensitive, and an empty action retrieves. SAVE calls OnAddNew only
			// when the view status is exactly ADDNEW. Any other action, such as "PRINT;R1", goes
			// to OnUserDef("PRINT", "R1").
			switch (cAction_Code)
			{
				case "":
				case "RETRIEVE":
					OnRetrieve(cDefined_Code);
					break;
				case "DEFAULT":
					OnDefault();
					break;
				case "SAVE":
					if (_ZZVIEW_STATUS_CODE == "ADDNEW")
					{
						OnAddNew();
					}
					else
					{
						OnUpdate();
					}
					break;
				case "DELETE":
					OnDelete();
					break;
				default:
					OnUserDef(cAction_Code, cDefined_Code);
					break;
			}
		}

		/// <summary>リクエストを処理する</summary>
		public void ProcessRequest(HttpContext context)
		{
			context.Response.ContentType = "text/html";
			context.Response.Charset = "utf-8";
			// OnInit runs before Process, so an override can fill ZZEventArgs and
			// ZZVIEW_STATUS_CODE from the request before they are read.
			OnInit(context);
			Process();
			HtmlTextWriter objTextWriter = new HtmlTextWriter(context.Response.Output);
			Render(objTextWriter);
			// Flush pushes the writer's buffered output into the response output.
			objTextWriter.Flush();
		}

		/// <summary>インスタンスを再利用しない</summary>
		public Boolean IsReusable
		{
			get { return false; }
		}
	}
}
