using System;

namespace Dot.StreamObject
{
	/// <summary>
	/// 共通関数
	/// </summary>
	public class Util
	{
		/// <summary>null または空文字か</summary>
		public static Boolean IsNullOrEmpty(String value)
		{
			return String.IsNullOrEmpty(value);
		}
	}
}
