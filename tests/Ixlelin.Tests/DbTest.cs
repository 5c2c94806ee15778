/*
 * Base class for the database tests. Each test instance reruns schema.sql from the output folder.
 * Static helpers run SQL, read one value, render the UID02603A page in memory and Base64-encode
 * text. Parallel runs are switched off for the assembly, so tests that rebuild the shared IXLELIN
 * data run one at a time.
 */
using System;
using System.IO;
using System.Web;
using Dot.StreamObject;
using Ixlelin.UserPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
	/// <summary>
	/// テストの基底クラス（テストごとにスキーマと初期データを読み込む）
	/// </summary>
	public class DbTest
	{
		public DbTest()
		{
			Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
		}

		public static void Exec(String sql)
		{
			new StreamContext("IXLELIN").Execute(sql);
		}

		public static String Value(String sql)
		{
			QueryRows rows = new QueryRows(new StreamContext("IXLELIN"));
			rows.CommandText = sql;
			rows.Open();
			// Gives null when the query returns no row, otherwise the first column of the first
			// row as text.
			return rows.EOF ? null : rows[0].ToString();
		}

		/// <summary>画面を要求する（項目名と値の組を送信する、ZZLiveBlock の既定は ADMIN01）</summary>
		public static String Page(params String[] pairs)
		{
			String query = "ZZLiveBlock=ADMIN01";
			// Pairs are read as name, value, so an odd count runs past the array end.
			for (Int32 i = 0; i < pairs.Length; i += 2)
			{
				// A ZZLiveBlock pair discards everything built so far, which replaces the ADMIN01
				// default but also any earlier pairs, so it must come first: Page("ZZLiveBlock",
				// "NOBODY") gives ZZLiveBlock=NOBODY.
				query = (pairs[i] == "ZZLiveBlock" ? "" : query + "&") + pairs[i] + "=" + HttpUtility.UrlEncode(pairs[i + 1]);
			}
			StringWriter writer = new StringWriter();
			HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/UID02603A.aspx", query), new HttpResponse(writer));
			// Set before ProcessRequest so the ambient context during the call is this fake
			// request writing into writer.
			HttpContext.Current = context;
			new UID02603AUI().ProcessRequest(context);
			return writer.ToString();
		}

		public static String B64(String value)
		{
			return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value));
		}
	}
}
