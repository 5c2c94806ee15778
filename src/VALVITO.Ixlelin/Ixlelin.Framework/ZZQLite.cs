/*
 * Builds a SELECT statement from a column list and a FROM clause. The constructor parses the
 * columns into mappings, AddXWhereClause collects search terms, and Make joins everything into
 * SQLStatement. Terms from separate calls are ANDed together, so every AddXWhereClause call must
 * come before Make.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 問合せの SQL 文を組み立てる
	/// </summary>
	public class ZZQLite
	{
		private List<AttributeMapping> _AttributeMappings = new List<AttributeMapping>();
		public List<AttributeMapping> AttributeMappings
		{
			get { return _AttributeMappings; }
			set { _AttributeMappings = value; }
		}
		private String _SQLStatement = "";
		public String SQLStatement
		{
			get { return _SQLStatement; }
			set { _SQLStatement = value; }
		}

		private String _From = "";
		private Int32 _Restrict = 0;
		private List<String> _Where = new List<String>();

		/// <summary>コンストラクタ（列は TABLE.COLUMN を ; で区切る）</summary>
		public ZZQLite(String columns, String from, Int32 restrict)
		{
			// Blank pieces are skipped, so "T.CODE; NAME;" yields the mappings (T, CODE) and ("",
			// NAME). With more than one dot, the first part is the table and the last part is the
			// column.
			foreach (String column in columns.Split(';'))
			{
				if (column.Trim() != "")
				{
					String[] names = column.Trim().Split('.');
					AttributeMapping objAttributeMapping = new AttributeMapping();
					objAttributeMapping.TableName = (names.Length > 1 ? names[0] : "");
					objAttributeMapping.ColumnName = names[names.Length - 1];
					objAttributeMapping.Name = objAttributeMapping.ColumnName;
					_AttributeMappings.Add(objAttributeMapping);
				}
			}
			_From = from;
			_Restrict = restrict;
		}

		/// <summary>
		/// 値を含む条件を追加する（ZZLOOKUP_ANY_COLUMN は ; で区切った列のいずれか）。問合せの列のみ、列か値が空なら追加しない
		/// </summary>
		public void AddXWhereClause(String kind, String columns, String value)
		{
			if (Dot.StreamObject.Util.IsNullOrEmpty(columns) || Dot.StreamObject.Util.IsNullOrEmpty(value))
			{
				return;
			}
			// Only ZZLOOKUP_ANY_COLUMN splits the column text; any other kind treats the text as
			// one name.
			String[] names = (kind == "ZZLOOKUP_ANY_COLUMN" ? columns.Split(';') : new String[] { columns });
			List<String> terms = new List<String>();
			foreach (String name in names)
			{
				foreach (AttributeMapping objAttributeMapping in _AttributeMappings)
				{
					String column = Column(objAttributeMapping);
					// A name matches either the qualified form or the bare column, ignoring case,
					// so "code" and "t.code" both match (T, CODE). Only the first matching mapping
					// counts, and names that match no mapping are dropped.
					if (String.Compare(name.Trim(), column, true) == 0 || String.Compare(name.Trim(), objAttributeMapping.ColumnName, true) == 0)
					{
						// Single quotes in the value are doubled to form a SQL string literal, so
						// O'Neil becomes 'O''Neil'.
						terms.Add(Condition.Contains(column, "'" + value.Replace("'", "''") + "'"));
						break;
					}
				}
			}
			if (terms.Count > 0)
			{
				// The terms from one call are ORed inside parentheses, so a search over two
				// columns becomes one group that matches either column.
				_Where.Add("(" + String.Join(" OR ", terms.ToArray()) + ")");
			}
		}

		/// <summary>SQL 文を組み立てる（先頭列の順）</summary>
		public void Make()
		{
			List<String> columns = new List<String>();
			foreach (AttributeMapping objAttributeMapping in _AttributeMappings)
			{
				columns.Add(Column(objAttributeMapping));
			}
			// Assigning the statement restarts it, so calling Make again rebuilds the statement
			// instead of appending to the old one.
			_SQLStatement = "SELECT " + String.Join(", ", columns.ToArray()) + " FROM " + _From;
			if (_Where.Count > 0)
			{
				_SQLStatement += " WHERE " + String.Join(" AND ", _Where.ToArray());
			}
			// Rows are ordered by the first selected column.
			_SQLStatement += " ORDER BY 1";
			// A cap above 1 gives a LIMIT one lower, so 101 becomes LIMIT 100. A cap of 0 or 1
			// adds no LIMIT.
			if (_Restrict > 1)
			{
				_SQLStatement += " LIMIT " + (_Restrict - 1);
			}
		}

		private static String Column(AttributeMapping objAttributeMapping)
		{
			return (objAttributeMapping.TableName == "" ? "" : objAttributeMapping.TableName + ".") + objAttributeMapping.ColumnName;
		}
	}
}
