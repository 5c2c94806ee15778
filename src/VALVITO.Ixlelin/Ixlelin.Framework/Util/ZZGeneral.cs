/*
 * Shared static helpers for the configured database name, request lookup, UTF-8 Base64 encoding,
 * and queries returned as lists of VContexts rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// 共通関数
	/// </summary>
	public class ZZGeneral
	{
		/// <summary>データベース名（appSettings の DbName）</summary>
		public static String DbName()
		{
			String value = StreamContext.Settings["DbName"];
			// A missing DbName setting gives an empty string.
			return value == null ? "" : value;
		}

		/// <summary>リクエストの値（フォーム、クエリの順、なければ空文字）</summary>
		public static String XRequest(String name)
		{
			// Outside an HTTP request, every lookup gives an empty string.
			if (HttpContext.Current == null)
			{
				return "";
			}
			HttpRequest request = HttpContext.Current.Request;
			// A form value wins over a query-string value with the same name.
			String value = request.Form[name];
			if (value == null)
			{
				value = request.QueryString[name];
			}
			return value == null ? "" : value;
		}

		/// <summary>Base64 エンコード（UTF-8）</summary>
		public static String Base64Encoder(String value)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
		}

		/// <summary>
		/// ユーザー（@p0）のロールの行（ユーザー自身の行が Everyone の行より先、条件は T. で列を指す）
		/// </summary>
		internal static List<VContexts> RoleRows(StreamContext Trans, String table, String where, params Object[] values)
		{
			// Returns rows of the table whose ROLE_CODE matches the user's role and whose LOGON_ID
			// is the user or Everyone, with @p0 being the first of values. The caller's where
			// refers to table columns through T., and any further values start at @p1.
			return Select(Trans, "SELECT T.* FROM " + table + " T JOIN ZNUSERTM U ON U.ROLE_CODE = T.ROLE_CODE WHERE U.LOGON_ID = @p0 AND T.LOGON_ID IN (@p0, 'Everyone') AND " + where + " ORDER BY T.LOGON_ID = 'Everyone'", values);
		}

		/// <summary>SQL の結果行（値はパラメータ @p0, @p1...）</summary>
		internal static List<VContexts> Select(StreamContext Trans, String sql, params Object[] values)
		{
			List<String> names = new List<String>();
			List<VContexts> rows = new List<VContexts>();
			// names starts empty and is read after the query as the column list. Each row becomes
			// a VContexts that maps those names to the values converted to strings.
			foreach (Object[] row in Trans.Query(sql, 0, names, new List<Object>(values)))
			{
				VContexts objVContexts = new VContexts();
				for (Int32 i = 0; i < names.Count; i++)
				{
					objVContexts[names[i]] = Convert.ToString(row[i]);
				}
				rows.Add(objVContexts);
			}
			return rows;
		}
	}
}
