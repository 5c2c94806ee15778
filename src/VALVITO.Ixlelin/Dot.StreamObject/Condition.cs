/*
 * Collects filter terms for one entity type and renders them as a parenthesised SQL predicate
 * whose values go into a shared parameter list. Column names are checked through the attribute map
 * as terms are added. Nested conditions built with NewCondition are rendered recursively after the
 * node's own terms, so placeholder numbers follow the order of rendering.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
	/// <summary>
	/// 抽出条件（自身の条件は AND、サブ条件同士は OR で結合する）
	/// </summary>
	public class Condition
	{
		private Type _EntityType;
		/// <summary>
		/// These three lists are parallel: index i of each holds one term's qualified column,
		/// operator and value.
		/// </summary>
		private List<String> _Columns = new List<String>();
		private List<String> _Operators = new List<String>();
		private List<Object> _Values = new List<Object>();
		private List<Condition> _Conditions = new List<Condition>();

		internal Condition(Type entityType)
		{
			_EntityType = entityType;
		}

		/// <summary>サブ条件を追加する</summary>
		public Condition NewCondition()
		{
			Condition objCondition = new Condition(_EntityType);
			_Conditions.Add(objCondition);
			return objCondition;
		}

		/// <summary>列 = 値</summary>
		public void Equals(String column, Object value)
		{
			Add(column, "=", value);
		}

		/// <summary>列 &gt; 値</summary>
		public void GreaterThan(String column, Object value)
		{
			Add(column, ">", value);
		}

		/// <summary>列 &lt; 値</summary>
		public void LessThan(String column, Object value)
		{
			Add(column, "<", value);
		}

		/// <summary>列が値を含む</summary>
		public void Expression(String column, Object value)
		{
			Add(column, "LIKE", value);
		}

		/// <summary>列が値（SQL の式）を含む条件式（大文字小文字を区別しない）</summary>
		internal static String Contains(String column, String value)
		{
			// This is a case-insensitive substring test built from PostgreSQL STRPOS, so
			// characters such as % or _ in the value are matched literally, not as wildcards.
			return "STRPOS(UPPER(CAST(" + column + " AS TEXT)), UPPER(CAST(" + value + " AS TEXT))) > 0";
		}

		/// <summary>
		/// Unknown columns are dropped without notice. A null value is stored as an empty string,
		/// so Equals(col, null) compares with '' rather than testing for NULL.
		/// </summary>
		private void Add(String column, String op, Object value)
		{
			String name = AttributeMapping.Resolve(_EntityType, column);
			if (name != null)
			{
				_Columns.Add(name);
				_Operators.Add(op);
				_Values.Add(value == null ? "" : value);
			}
		}

		/// <summary>
		/// SQL の条件式を作る（値はパラメータ @p0, @p1... に追加）。条件がなければ空文字
		/// </summary>
		internal String ToSql(List<Object> parameters)
		{
			List<String> terms = new List<String>();
			for (Int32 i = 0; i < _Columns.Count; i++)
			{
				// Placeholders are numbered by the shared list's length, so each value's index in
				// the list matches its @pN name, even across nested conditions.
				String name = "@p" + parameters.Count;
				parameters.Add(_Values[i]);
				if (_Operators[i] == "LIKE")
				{
					terms.Add(Contains(_Columns[i], name));
				}
				else
				{
					terms.Add(_Columns[i] + " " + _Operators[i] + " " + name);
				}
			}
			List<String> subs = new List<String>();
			foreach (Condition objCondition in _Conditions)
			{
				String sub = objCondition.ToSql(parameters);
				if (sub != "")
				{
					subs.Add(sub);
				}
			}
			// Example: A = 1 plus two sub-conditions each holding one Expression gives (T.A = @p0
			// AND ((STRPOS(...@p1...) > 0) OR (STRPOS(...@p2...) > 0))). A node with no terms and
			// only empty sub-conditions returns "", which callers skip.
			if (subs.Count > 0)
			{
				terms.Add("(" + String.Join(" OR ", subs.ToArray()) + ")");
			}
			return terms.Count == 0 ? "" : "(" + String.Join(" AND ", terms.ToArray()) + ")";
		}
	}
}
