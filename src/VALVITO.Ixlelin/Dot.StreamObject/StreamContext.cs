/*
 * Runs PostgreSQL statements for mapped entities, building SELECT, INSERT, UPDATE and DELETE text
 * from the attribute map and from the table's primary key read from the catalog. Values are
 * numbered @p0, @p1 and so on, and Command binds them. The connection opens on the first
 * statement; when Writeable is false each statement closes it again, and when true the connection
 * and one transaction stay open until Commit, RollBack or Close. Entities read from the database
 * are marked Verified, which later decides between UPDATE and INSERT.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;
using Npgsql;

namespace Dot.StreamObject
{
	/// <summary>
	/// データベースとの接続（Writeable の間は Commit / RollBack までトランザクション内で処理する）
	/// </summary>
	public class StreamContext
	{
		/// <summary>appSettings（プロセスで最初に読んだ値）</summary>
		internal static readonly NameValueCollection Settings = new NameValueCollection(ConfigurationManager.AppSettings);
		/// <summary>
		/// Primary key columns per upper-cased table name. The cache is shared by every instance
		/// and filled once per table for the life of the process.
		/// </summary>
		private static Dictionary<String, List<String>> _Keys = new Dictionary<String, List<String>>();
		private String _ConnectionString;
		private NpgsqlConnection _Connection;
		private NpgsqlTransaction _Transaction;
		private Boolean _Writeable = false;

		/// <summary>コンストラクタ（接続文字列は appSettings[DbName]）</summary>
		public StreamContext(String DbName)
		{
			// A name missing from appSettings leaves the connection string null.
			_ConnectionString = Settings[DbName];
		}

		/// <summary>
		/// Set this before the first write. While it is true, Command starts a transaction on first
		/// use and Release keeps the connection open. Turning it off before Commit lets the next
		/// statement's Release close the connection and dispose the open transaction.
		/// </summary>
		public Boolean Writeable
		{
			get { return _Writeable; }
			set { _Writeable = value; }
		}

		/// <summary>コミット</summary>
		public void Commit()
		{
			if (_Transaction != null)
			{
				_Transaction.Commit();
				// After Commit the connection stays open, and the next statement in writeable mode
				// starts a new transaction.
				_Transaction = null;
			}
		}

		/// <summary>ロールバック</summary>
		public void RollBack()
		{
			if (_Transaction != null)
			{
				_Transaction.Rollback();
				_Transaction = null;
			}
		}

		/// <summary>接続を閉じる（未コミットの処理は破棄）</summary>
		public void Close()
		{
			if (_Transaction != null)
			{
				_Transaction.Dispose();
				_Transaction = null;
			}
			if (_Connection != null)
			{
				_Connection.Close();
				_Connection = null;
			}
		}

		/// <summary>条件に合うエンティティの一覧</summary>
		public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject, new()
		{
			List<T> entitys = new List<T>();
			foreach (EntityObject entity in Retrieve(criteria))
			{
				// The cast throws if criteria.EntityType is neither T nor a type derived from it.
				entitys.Add((T)entity);
			}
			return entitys;
		}

		/// <summary>条件に合う最初のエンティティ（なければ null）</summary>
		public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
		{
			// This changes the caller's criteria, whose Top stays 1 afterwards.
			criteria.Top = 1;
			List<EntityObject> entitys = Retrieve(criteria);
			return entitys.Count == 0 ? null : entitys[0];
		}

		/// <summary>主キーでエンティティを読み込む（Verified を設定）</summary>
		public void RetrieveEntity(EntityObject entity)
		{
			List<Object> values = new List<Object>();
			String tableName;
			Dictionary<String, PropertyInfo> columns = AttributeMapping.Columns(entity.GetType(), out tableName);
			// The key values are added to values as @p0 onward before the query runs.
			String where = KeyWhere(entity, columns, tableName, values);
			List<String> names = new List<String>();
			List<Object[]> rows = Query("SELECT * FROM " + tableName + " WHERE " + where, 1, names, values);
			entity.Verified = rows.Count > 0;
			if (entity.Verified)
			{
				Fill(entity, columns, names, rows[0]);
			}
		}

		/// <summary>エンティティを保存する（Verified なら更新、以外は追加）</summary>
		public void SaveChanges(EntityObject entity)
		{
			List<Object> values = new List<Object>();
			String tableName;
			Dictionary<String, PropertyInfo> columns = AttributeMapping.Columns(entity.GetType(), out tableName);
			// In update mode, key columns are left out of SET and go only into WHERE.
			List<String> keys = Keys(tableName);
			List<String> names = new List<String>();
			List<String> items = new List<String>();
			foreach (String column in columns.Keys)
			{
				if (entity.Verified && keys.Contains(column))
				{
					continue;
				}
				Object value = columns[column].GetValue(entity, null);
				// DateTime.MinValue, the default of the entity date fields, is written as NULL,
				// and Fill turns NULL back into that default on load.
				if (value is DateTime && (DateTime)value == DateTime.MinValue)
				{
					value = DBNull.Value;
				}
				names.Add(column);
				// Example: in an update where the map yields non-key columns A and B and key K,
				// items become A = @p0 and B = @p1, and KeyWhere then adds K = @p2, so the value
				// list order matches the placeholders.
				items.Add((entity.Verified ? column + " = " : "") + "@p" + values.Count);
				values.Add(value);
			}
			if (entity.Verified)
			{
				NonQuery("UPDATE " + tableName + " SET " + String.Join(", ", items.ToArray()) + " WHERE " + KeyWhere(entity, columns, tableName, values), values);
			}
			else
			{
				// An insert writes every mapped column, keys included, then marks the entity
				// Verified so the next save becomes an update.
				NonQuery("INSERT INTO " + tableName + " (" + String.Join(", ", names.ToArray()) + ") VALUES (" + String.Join(", ", items.ToArray()) + ")", values);
				entity.Verified = true;
			}
		}

		/// <summary>エンティティを削除する</summary>
		public void DeleteEntity(EntityObject entity)
		{
			List<Object> values = new List<Object>();
			String tableName;
			Dictionary<String, PropertyInfo> columns = AttributeMapping.Columns(entity.GetType(), out tableName);
			NonQuery("DELETE FROM " + tableName + " WHERE " + KeyWhere(entity, columns, tableName, values), values);
			// The entity is marked unverified, so saving it again inserts it anew.
			entity.Verified = false;
		}

		/// <summary>SQL を実行する</summary>
		public Int32 Execute(String sql)
		{
			// The text is run as given, with no parameters.
			return NonQuery(sql, new List<Object>());
		}

		/// <summary>テーブルの主キー列（データベースのカタログから、大文字）</summary>
		internal List<String> Keys(String tableName)
		{
			String name = tableName.ToUpper();
			// The lock guards only the dictionary. Two callers that miss the cache at the same
			// time both query the catalog and store the same list.
			lock (_Keys)
			{
				if (_Keys.ContainsKey(name))
				{
					return _Keys[name];
				}
			}
			List<Object> values = new List<Object>();
			values.Add(name.ToLower());
			List<String> keys = new List<String>();
			// Reads the columns of the table's primary key index from pg_index and pg_attribute;
			// the table name is cast to regclass, so it must name an existing table. A table with
			// no primary key gives an empty list, and KeyWhere then produces no terms.
			foreach (Object[] row in Query("SELECT UPPER(A.ATTNAME) FROM PG_INDEX I JOIN PG_ATTRIBUTE A ON A.ATTRELID = I.INDRELID AND A.ATTNUM = ANY(I.INDKEY) WHERE I.INDRELID = CAST(@p0 AS REGCLASS) AND I.INDISPRIMARY", 0, new List<String>(), values))
			{
				keys.Add((String)row[0]);
			}
			lock (_Keys)
			{
				_Keys[name] = keys;
			}
			return keys;
		}

		/// <summary>SQL を実行し全行を読み込む（値はパラメータ @p0, @p1...）</summary>
		internal List<Object[]> Query(String sql, Int32 top, List<String> names, List<Object> values)
		{
			List<Object[]> rows = new List<Object[]>();
			try
			{
				using (NpgsqlDataReader reader = Command(sql, values).ExecuteReader())
				{
					// Column names are recorded even when no rows come back.
					for (Int32 i = 0; i < reader.FieldCount; i++)
					{
						names.Add(reader.GetName(i));
					}
					// A top of zero or less reads every row; otherwise reading stops after top
					// rows, so top 1 keeps only the first.
					while ((top <= 0 || rows.Count < top) && reader.Read())
					{
						Object[] row = new Object[reader.FieldCount];
						reader.GetValues(row);
						rows.Add(row);
					}
				}
			}
			finally
			{
				// Release runs even when the statement fails, so a non-writeable context does not
				// keep its connection open.
				Release();
			}
			return rows;
		}

		private Int32 NonQuery(String sql, List<Object> values)
		{
			try
			{
				return Command(sql, values).ExecuteNonQuery();
			}
			finally
			{
				Release();
			}
		}

		private NpgsqlCommand Command(String sql, List<Object> values)
		{
			if (_Connection == null)
			{
				_Connection = new NpgsqlConnection(_ConnectionString);
				_Connection.Open();
			}
			// The transaction begins on the first statement after Writeable is set, or after a
			// Commit or RollBack.
			if (_Writeable && _Transaction == null)
			{
				_Transaction = _Connection.BeginTransaction();
			}
			NpgsqlCommand command = new NpgsqlCommand(sql, _Connection, _Transaction);
			for (Int32 i = 0; i < values.Count; i++)
			{
				// Parameters are named p0, p1 and so on by list position, which is why callers
				// build each @pN from values.Count just before adding the value.
				command.Parameters.AddWithValue("p" + i, values[i]);
			}
			return command;
		}

		private void Release()
		{
			if (_Writeable == false)
			{
				Close();
			}
		}

		private List<EntityObject> Retrieve(CriteriaRetrieve criteria)
		{
			List<Object> values = new List<Object>();
			List<String> names = new List<String>();
			String tableName;
			Dictionary<String, PropertyInfo> columns = AttributeMapping.Columns(criteria.EntityType, out tableName);
			List<EntityObject> entitys = new List<EntityObject>();
			// Each row becomes a new instance of the criteria's type, which needs a parameterless
			// constructor. The criteria's own LIMIT caps the rows, so top is 0 here.
			foreach (Object[] row in Query(criteria.ToSql(values), 0, names, values))
			{
				EntityObject entity = (EntityObject)Activator.CreateInstance(criteria.EntityType);
				Fill(entity, columns, names, row);
				// Rows from the database are marked Verified, so a later SaveChanges updates them.
				entity.Verified = true;
				entitys.Add(entity);
			}
			return entitys;
		}

		private String KeyWhere(EntityObject entity, Dictionary<String, PropertyInfo> columns, String tableName, List<Object> values)
		{
			List<String> terms = new List<String>();
			foreach (String key in Keys(tableName))
			{
				terms.Add(key + " = @p" + values.Count);
				// Every primary key column must have a mapped property, or this lookup throws
				// KeyNotFoundException.
				values.Add(columns[key].GetValue(entity, null));
			}
			return String.Join(" AND ", terms.ToArray());
		}

		private static void Fill(EntityObject entity, Dictionary<String, PropertyInfo> columns, List<String> names, Object[] row)
		{
			for (Int32 i = 0; i < names.Count; i++)
			{
				PropertyInfo property;
				// Result column names are upper-cased to match the map, and columns with no mapped
				// property are skipped.
				if (columns.TryGetValue(names[i].ToUpper(), out property))
				{
					Object value = row[i];
					if (value is DBNull)
					{
						// NULL becomes "" for strings and the type's default otherwise, such as
						// false, 0 or DateTime.MinValue.
						value = property.PropertyType == typeof(String) ? "" : Activator.CreateInstance(property.PropertyType);
					}
					property.SetValue(entity, Convert.ChangeType(value, property.PropertyType), null);
				}
			}
		}
	}
}
