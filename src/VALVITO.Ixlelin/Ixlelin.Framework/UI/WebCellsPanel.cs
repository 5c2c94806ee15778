/*
 * Runs a registered query, stores its rows in a Wxf and renders one page of them as an HTML table
 * with a pager. The caller sets Trans, UID_CODE, USQL_CODE and any clauses. OnInit then reads the
 * requested page from the request, Process fills the Wxf, and Render writes the current page. Each
 * row carries a PK_DATA key built from its primary-key columns. That key marks the row matching
 * Pointer_Value and, when look-up is on, is posted back with a RETRIEVE;PICKUP event.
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
	/// 一覧（登録済みの問合せの結果をページごとに表示し、行のクリックでその行を開く）
	/// </summary>
	public class WebCellsPanel
	{
		private String _ZZMUKI_EDITION = "";
		public String ZZMUKI_EDITION
		{
			get { return _ZZMUKI_EDITION; }
			set { _ZZMUKI_EDITION = value; }
		}
		private String _Name = "";
		public String Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private String _UID_CODE = "";
		public String UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}
		private String _USQL_CODE = "";
		public String USQL_CODE
		{
			get { return _USQL_CODE; }
			set { _USQL_CODE = value; }
		}
		private String _STATUS_CODE = "";
		public String STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
		}
		private Boolean _IsRender = false;
		public Boolean IsRender
		{
			get { return _IsRender; }
			set { _IsRender = value; }
		}
		private String _DbName = "";
		public String DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}
		private Int32 _PageSize = 15;
		public Int32 PageSize
		{
			get { return _PageSize; }
			set { _PageSize = value; }
		}
		private Boolean _WxfLook_Up = false;
		public Boolean WxfLook_Up
		{
			get { return _WxfLook_Up; }
			set { _WxfLook_Up = value; }
		}
		private VContexts _VIEW_STATUS = new VContexts();
		public VContexts VIEW_STATUS
		{
			get { return _VIEW_STATUS; }
			set { _VIEW_STATUS = value; }
		}
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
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
		private String _ZZEventArgs = "";
		public String ZZEventArgs
		{
			get { return _ZZEventArgs; }
			set { _ZZEventArgs = value; }
		}
		private String _Pointer_Value = "";
		public String Pointer_Value
		{
			get { return _Pointer_Value; }
			set { _Pointer_Value = value; }
		}
		private Wxf _Wxf = new Wxf();
		public Wxf Wxf
		{
			get { return _Wxf; }
			set { _Wxf = value; }
		}

		/// <summary>
		/// Extra where clauses as {kind, columns, value}, applied to the query builder by Process
		/// in the order they were added.
		/// </summary>
		private List<String[]> _Clauses = new List<String[]>();

		/// <summary>ページを読み込む（隠し項目、またはページ送りのイベント「一覧名;ページ」）</summary>
		public void OnInit(HttpContext objHttpContext)
		{
			// The hidden NAME_PAGE field gives the page by default. A pager click posts
			// ZZEventArgs as 'name;page' (for example 'List1;3' gives '3'), and that value
			// overrides the hidden one.
			String page = ZZGeneral.XRequest(_Name + "_PAGE");
			String args = ZZGeneral.XRequest("ZZEventArgs");
			if (args.StartsWith(_Name + ";"))
			{
				page = args.Substring(_Name.Length + 1);
			}
			// Replaces any earlier view state, so PAGE is the only key set here. An empty or
			// non-numeric page reads as 0 and is clamped to 1 in Render.
			_VIEW_STATUS = new VContexts();
			_VIEW_STATUS["PAGE"] = page;
		}

		/// <summary>値を含む条件を追加する</summary>
		public void AddXWhereClause(String kind, String columns, String value)
		{
			_Clauses.Add(new String[] { kind, columns, value });
		}

		/// <summary>問合せを実行し一覧データを作る（行のキーは PK_DATA）</summary>
		public void Process()
		{
			ZZSQLStatement objSQLStatement = new ZZSQLStatement();
			objSQLStatement.Trans = _Trans;
			objSQLStatement.UID_CODE = _UID_CODE;
			// Loads the registered statement for USQL_CODE. Its oZZQLite builder receives the
			// clauses before Make produces the final SQL text.
			objSQLStatement.Process(_USQL_CODE);
			ZZQLite objQLite = objSQLStatement.oZZQLite;
			foreach (String[] clause in _Clauses)
			{
				objQLite.AddXWhereClause(clause[0], clause[1], clause[2]);
			}
			objQLite.Make();
			QueryRows objResult = new QueryRows(_Trans);
			objResult.CommandText = objQLite.SQLStatement;
			objResult.Open();
			// A new Wxf is built on each call, and one column per attribute mapping is declared
			// before any row is added.
			_Wxf = new Wxf();
			_Wxf.XDeclareStart();
			foreach (AttributeMapping objAttributeMapping in objQLite.AttributeMappings)
			{
				_Wxf.XDeclare(objAttributeMapping);
			}
			_Wxf.XDeclareFinal();
			ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
			objZZCOLUMN.Trans = _Trans;
			while (objResult.EOF == false)
			{
				String s_PK = "";
				_Wxf.AddNew();
				Int32 i = 0;
				foreach (AttributeMapping objAttributeMapping in objQLite.AttributeMappings)
				{
					// Result values are read by position, so the i-th value is stored under the
					// i-th attribute mapping, in the order the query was built.
					Object res = objResult[i];
					_Wxf[objAttributeMapping.Name] = res;
					// Looks up each cell's column definition. For a primary-key column,
					// 'COLUMN=value' is Base64-encoded and joined to the others with '|', the same
					// form Spliter parses when DecodeBase64 is set.
					objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
					if (objZZCOLUMN.PK_COLUMN_BIT == true)
					{
						if (s_PK != "") s_PK += "|";
						s_PK += ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + res);
					}
					i++;
				}
				// A row without key columns gets an empty PK_DATA, which then matches an empty
				// Pointer_Value in Render.
				_Wxf.PK_DATA = s_PK;
				_Wxf.Update();
				objResult.MoveNext();
			}
			objResult.Close();
		}

		/// <summary>一覧の現在のページとページ送りを出力する（現在のデータの行に印を付ける）</summary>
		public void Render(HtmlTextWriter objTextWriter, ZZCaptions objCaptions)
		{
			if (_IsRender == false)
			{
				return;
			}
			// For example, 31 rows at PageSize 15 give pages = (31+14)/15 = 3, so a requested page
			// 0 becomes 1 and page 5 becomes 3. A zero or negative PageSize counts as 1, and an
			// empty list still has one page.
			Int32 size = Math.Max(1, _PageSize);
			Int32 pages = Math.Max(1, (_Wxf.Rows.Count + size - 1) / size);
			Int32 page = Math.Min(Math.Max(1, _VIEW_STATUS.getInteger("PAGE")), pages);
			// Writes the clamped page back so the hidden field below posts a valid page.
			_VIEW_STATUS["PAGE"] = page.ToString();
			// Rows are clickable only when look-up is enabled and the panel's STATUS_CODE is
			// accepted for the current view status.
			Boolean pickup = _WxfLook_Up && AComponent.InStatus(_STATUS_CODE, _VIEW_STATUS_CODE);
			objTextWriter.Write("<input type=\"hidden\" name=\"" + _Name + "_PAGE\" value=\"" + page + "\"><table class=\"ZZWxf\"><tr>");
			foreach (AttributeMapping objAttributeMapping in _Wxf.Columns)
			{
				// Header captions are looked up under the screen's UID_CODE with the key 'lbl_'
				// plus the column name.
				objTextWriter.Write("<th>" + HttpUtility.HtmlEncode(objCaptions.Caption(_UID_CODE, "lbl_" + objAttributeMapping.ColumnName)) + "</th>");
			}
			objTextWriter.Write("</tr>");
			// Page 3 of 31 rows at size 15 covers index 30 only, from (3-1)*15 up to min(45, 31),
			// so the last page may be short.
			for (Int32 r = (page - 1) * size; r < Math.Min(page * size, _Wxf.Rows.Count); r++)
			{
				VContexts row = _Wxf.Rows[r];
				objTextWriter.Write("<tr" + (row["PK_DATA"] == _Pointer_Value ? " class=\"ZZCurrent\"" : "")
					+ (pickup ? " onclick=\"ZZSubmit('RETRIEVE;PICKUP','" + row["PK_DATA"] + "','',false)\"" : "") + ">");
				foreach (AttributeMapping objAttributeMapping in _Wxf.Columns)
				{
					objTextWriter.Write("<td>" + HttpUtility.HtmlEncode(row[objAttributeMapping.Name]) + "</td>");
				}
				objTextWriter.Write("</tr>");
			}
			objTextWriter.Write("</table><div class=\"ZZPager\">");
			// Every page number is written, the current one in bold and the others as links that
			// post 'name;page' back to OnInit.
			for (Int32 p = 1; p <= pages; p++)
			{
				objTextWriter.Write(p == page ? "<b>" + p + "</b> " : "<a href=\"javascript:ZZSubmit('" + _Name + ";" + p + "','','',false)\">" + p + "</a> ");
			}
			objTextWriter.Write("</div>");
		}
	}
}
