/*
 * Builds tabular data in two phases. XDeclareStart clears both lists and XDeclare appends column
 * mappings. Each row is then filled through a current-row buffer and committed with Update. Row
 * values are written by name and are not checked against the declared columns.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 一覧データ（宣言された列と、行ごとの値と PK_DATA）
	/// </summary>
	public class Wxf
	{
		private List<AttributeMapping> _Columns = new List<AttributeMapping>();
		public List<AttributeMapping> Columns
		{
			get { return _Columns; }
			set { _Columns = value; }
		}
		private List<VContexts> _Rows = new List<VContexts>();
		public List<VContexts> Rows
		{
			get { return _Rows; }
			set { _Rows = value; }
		}

		/// <summary>
		/// Buffer for the current row. It starts as an empty row, so the indexer works before the
		/// first AddNew.
		/// </summary>
		private VContexts _Row = new VContexts();

		/// <summary>列の宣言を開始する</summary>
		public void XDeclareStart()
		{
			_Columns = new List<AttributeMapping>();
			_Rows = new List<VContexts>();
		}

		/// <summary>列を宣言する</summary>
		public void XDeclare(AttributeMapping objAttributeMapping)
		{
			_Columns.Add(objAttributeMapping);
		}

		/// <summary>列の宣言を終了する</summary>
		public void XDeclareFinal()
		{
		}

		/// <summary>新しい行を開始する</summary>
		public void AddNew()
		{
			_Row = new VContexts();
		}

		/// <summary>現在行の値</summary>
		public Object this[String name]
		{
			get { return _Row[name]; }
			// Values are stored as strings, and Convert.ToString turns a null object into an empty
			// string.
			set { _Row[name] = Convert.ToString(value); }
		}

		/// <summary>現在行のキー</summary>
		public String PK_DATA
		{
			get { return _Row["PK_DATA"]; }
			set { _Row["PK_DATA"] = value; }
		}

		/// <summary>現在行を追加する</summary>
		public void Update()
		{
			// Adds the buffer itself, not a copy. AddNew must therefore run before the next row,
			// or later writes also change the row already added.
			_Rows.Add(_Row);
		}
	}
}
