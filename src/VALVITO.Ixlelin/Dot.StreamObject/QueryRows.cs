/*
 * Runs raw SQL text once through the data context and holds every returned row in memory. The rows
 * are then read through a forward cursor made of EOF, MoveNext and the indexer, and Open must be
 * called before reading.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
	/// <summary>
	/// SQL の結果行（Open で全行を読み込む）
	/// </summary>
	public class QueryRows
	{
		private StreamContext _Context;
		private String _CommandText = "";
		private Int32 _Top = 0;
		private List<String> _Names = new List<String>();
		private List<Object[]> _Rows = new List<Object[]>();
		private Int32 _Position = 0;

		/// <summary>コンストラクタ</summary>
		public QueryRows(StreamContext context)
		{
			_Context = context;
		}
		public String CommandText
		{
			get { return _CommandText; }
			set { _CommandText = value; }
		}
		/// <summary>
		/// Caps how many rows Open keeps; zero reads all rows.
		/// </summary>
		public Int32 Top
		{
			get { return _Top; }
			set { _Top = value; }
		}

		/// <summary>SQL を実行し全行を読み込む</summary>
		public void Open()
		{
			_Names = new List<String>();
			// The text runs with no parameters, and a non-writeable context closes its connection
			// right after reading.
			_Rows = _Context.Query(_CommandText, _Top, _Names, new List<Object>());
			_Position = 0;
		}

		/// <summary>最終行を過ぎたか</summary>
		public Boolean EOF
		{
			get { return _Position >= _Rows.Count; }
		}

		/// <summary>次の行へ</summary>
		public void MoveNext()
		{
			_Position++;
		}

		/// <summary>結果を閉じる</summary>
		public void Close()
		{
			// Clearing the rows makes EOF true, while the column names from the last Open remain.
			_Rows = new List<Object[]>();
		}

		/// <summary>現在行の列の値（null は空文字）</summary>
		public Object this[Int32 index]
		{
			get
			{
				// Reading past the last row throws, because the list index is out of range.
				Object value = _Rows[_Position][index];
				return value is DBNull ? "" : value;
			}
		}

		/// <summary>現在行の列の値（列名は大文字小文字を区別しない、null は空文字）</summary>
		public String getValue(String name)
		{
			// The lookup is linear and returns the first name that matches. An unknown column and
			// a NULL value both give "".
			for (Int32 i = 0; i < _Names.Count; i++)
			{
				if (String.Compare(_Names[i], name, true) == 0)
				{
					return Convert.ToString(this[i]);
				}
			}
			return "";
		}
	}
}
