/*
 * Lays out form components in two HTML tables, one for the main items and one for the security and
 * audit items. Main items are sorted by Index, while auth items keep insertion order. Each visible
 * component gets a cell whose colspan is its COLSPAN (at least 1), and NEW_LINE starts a new row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 入力フォーム（項目を Index 順に NEW_LINE、COLSPAN で配置し、セキュリティ項目は別枠）
	/// </summary>
	public class XForm
	{
		private String _UID_CODE = "";
		public String UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}
		private String _DbName = "";
		public String DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}
		private List<AComponent> _Objects = new List<AComponent>();
		public List<AComponent> Objects
		{
			get { return _Objects; }
			set { _Objects = value; }
		}
		private List<AComponent> _AuthObjects = new List<AComponent>();
		public List<AComponent> AuthObjects
		{
			get { return _AuthObjects; }
			set { _AuthObjects = value; }
		}

		/// <summary>項目を追加する</summary>
		public void AddObject(AComponent objAComponent)
		{
			_Objects.Add(objAComponent);
		}

		/// <summary>セキュリティと監査の項目を追加する</summary>
		public void AuthObject(AComponent objAComponent)
		{
			_AuthObjects.Add(objAComponent);
		}

		/// <summary>項目の連動を追加する</summary>
		public void AddXDepend(List<VContexts> Depends)
		{
		}

		/// <summary>フォームを出力する</summary>
		public void Render(HtmlTextWriter objTextWriter, String VIEW_STATUS_CODE)
		{
			// Sorts a copy so that _Objects keeps insertion order. Ties on Index fall back to that
			// order because List.Sort is not stable: items A, B, C with Index 2, 1, 2 become B, A,
			// C.
			List<AComponent> objects = new List<AComponent>(_Objects);
			objects.Sort(delegate(AComponent a, AComponent b)
			{
				return a.Index != b.Index ? a.Index.CompareTo(b.Index) : _Objects.IndexOf(a).CompareTo(_Objects.IndexOf(b));
			});
			Render(objTextWriter, VIEW_STATUS_CODE, objects, "ZZForm");
			Render(objTextWriter, VIEW_STATUS_CODE, _AuthObjects, "ZZAuth");
		}

		private static void Render(HtmlTextWriter objTextWriter, String VIEW_STATUS_CODE, List<AComponent> objects, String cssClass)
		{
			String cells = "";
			foreach (AComponent objAComponent in objects)
			{
				// HIDDEN components are written straight to the output, before the table markup,
				// and never start a row.
				if (objAComponent.STATUS_CODE == "HIDDEN")
				{
					objAComponent.Render(objTextWriter, VIEW_STATUS_CODE);
					continue;
				}
				// NEW_LINE on the first visible item is ignored, which avoids an empty leading
				// row.
				if (objAComponent.NEW_LINE && cells != "")
				{
					cells += "</tr><tr>";
				}
				// Each component renders into its own buffer so that its markup can be wrapped in
				// a td.
				StringWriter writer = new StringWriter();
				objAComponent.Render(new HtmlTextWriter(writer), VIEW_STATUS_CODE);
				cells += "<td colspan=\"" + Math.Max(1, objAComponent.COLSPAN) + "\">" + writer + "</td>";
			}
			objTextWriter.Write("<table class=\"" + cssClass + "\"><tr>" + cells + "</tr></table>");
		}
	}
}
