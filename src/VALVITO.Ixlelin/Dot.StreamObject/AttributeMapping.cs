/*
 * Marks entity properties with a table and column, and turns those marks into an upper-cased
 * column-to-property map. The query builders use the map to check column names, and the data
 * context uses it to read and write property values.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Dot.StreamObject
{
	/// <summary>
	/// プロパティとテーブル列の対応付け
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		private String _TableName = "";
		public String TableName
		{
			get { return _TableName; }
			set { _TableName = value; }
		}
		private String _ColumnName = "";
		public String ColumnName
		{
			get { return _ColumnName; }
			set { _ColumnName = value; }
		}
		private String _Name = "";
		public String Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		/// <summary>
		/// エンティティの列とプロパティの一覧（列名は大文字）
		/// </summary>
		internal static Dictionary<String, PropertyInfo> Columns(Type entityType, out String tableName)
		{
			// Each mapped property adds one entry keyed by its upper-cased ColumnName, and if two
			// properties share a column the later one wins. The table name comes from whichever
			// attribute is read last, so every attribute on a type must name the same table. A
			// type with no marks yields an empty map and an empty table name.
			Dictionary<String, PropertyInfo> columns = new Dictionary<String, PropertyInfo>();
			tableName = "";
			foreach (PropertyInfo property in entityType.GetProperties())
			{
				foreach (AttributeMapping mapping in property.GetCustomAttributes(typeof(AttributeMapping), true))
				{
					tableName = mapping.TableName.ToUpper();
					columns[mapping.ColumnName.ToUpper()] = property;
				}
			}
			return columns;
		}

		/// <summary>
		/// 列名（TABLE.COLUMN も可）をエンティティの列に解決する。該当しない場合は null
		/// </summary>
		internal static String Resolve(Type entityType, String column)
		{
			String tableName;
			Dictionary<String, PropertyInfo> columns = Columns(entityType, out tableName);
			String name = (column == null ? "" : column.Trim().ToUpper());
			// A prefix is removed only when it matches the entity's own table. For example, "
			// zncfgtbm.role_code" trims to ZNCFGTBM.ROLE_CODE, loses its prefix and resolves back
			// to ZNCFGTBM.ROLE_CODE. An unknown column returns null, and callers then drop it.
			if (name.StartsWith(tableName + "."))
			{
				name = name.Substring(tableName.Length + 1);
			}
			if (columns.ContainsKey(name) == false)
			{
				return null;
			}
			return tableName + "." + name;
		}
	}
}
