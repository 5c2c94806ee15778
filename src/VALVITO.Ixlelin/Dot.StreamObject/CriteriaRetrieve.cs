/*
 * Describes a SELECT over one mapped entity type, made of AND-joined conditions, ordering and a
 * row cap. ToSql renders it as PostgreSQL text for the data context to run, adding condition
 * values to the caller's parameter list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Dot.StreamObject
{
	/// <summary>
	/// エンティティの抽出条件（件数、条件、並び順）
	/// </summary>
	public class CriteriaRetrieve
	{
		private Type _EntityType;
		private Int32 _Top = 0;
		private List<Condition> _Conditions = new List<Condition>();
		private List<String> _OrderBy = new List<String>();

		/// <summary>コンストラクタ</summary>
		public CriteriaRetrieve(Type entityType)
		{
			_EntityType = entityType;
		}

		/// <summary>抽出するエンティティの型</summary>
		public Type EntityType
		{
			get { return _EntityType; }
		}

		/// <summary>
		/// Maximum rows to return: a value above zero adds a LIMIT clause, and zero or less reads
		/// all rows.
		/// </summary>
		public Int32 Top
		{
			get { return _Top; }
			set { _Top = value; }
		}

		/// <summary>条件を追加する</summary>
		public Condition NewCondition()
		{
			Condition objCondition = new Condition(_EntityType);
			_Conditions.Add(objCondition);
			return objCondition;
		}

		/// <summary>並び順を追加する</summary>
		public void OrderBy(String column, Boolean ascending)
		{
			// Unmapped columns are ignored, so an OrderBy on a misspelt name changes nothing.
			String name = AttributeMapping.Resolve(_EntityType, column);
			if (name != null)
			{
				_OrderBy.Add(name + (ascending ? " ASC" : " DESC"));
			}
		}

		/// <summary>SELECT 文を作る</summary>
		internal String ToSql(List<Object> parameters)
		{
			String tableName;
			AttributeMapping.Columns(_EntityType, out tableName);
			String sql = "SELECT * FROM " + tableName;
			List<String> terms = new List<String>();
			// Conditions render in the order they were created and number parameters as they go.
			// Empty ones are left out, so no bare AND appears.
			foreach (Condition objCondition in _Conditions)
			{
				String term = objCondition.ToSql(parameters);
				if (term != "")
				{
					terms.Add(term);
				}
			}
			if (terms.Count > 0)
			{
				sql += " WHERE " + String.Join(" AND ", terms.ToArray());
			}
			if (_OrderBy.Count > 0)
			{
				sql += " ORDER BY " + String.Join(", ", _OrderBy.ToArray());
			}
			if (_Top > 0)
			{
				sql += " LIMIT " + _Top;
			}
			return sql;
		}
	}
}
