/*
 * Writes timestamped log lines to standard error. Error lines are always written, and Debug lines
 * only while the static flag IXLELIN_DEBUG_LOG is true.
 */
using System;

namespace Dot.StreamObject
{
	/// <summary>
	/// ログ出力（標準エラー出力へ）
	/// </summary>
	public class ZZTrace
	{
		/// <summary>デバッグログを出力するか</summary>
		public static Boolean IXLELIN_DEBUG_LOG = false;

		/// <summary>デバッグログ（IXLELIN_DEBUG_LOG の間のみ）</summary>
		public static void Debug(String fileName, String message)
		{
			if (IXLELIN_DEBUG_LOG)
			{
				Write("DEBUG", fileName, message);
			}
		}

		/// <summary>エラーログ</summary>
		public static void Error(String fileName, Object message)
		{
			Write("ERROR", fileName, message);
		}

		private static void Write(String level, String fileName, Object message)
		{
			// Each line holds local time as yyyy-MM-dd HH:mm:ss, then the level, the file name and
			// the message, separated by spaces; a null message prints as empty.
			Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " " + fileName + " " + message);
		}
	}
}
