/*
 * Case-insensitive string map whose reads never fail: a missing name gives an empty string, and a
 * null write is stored as empty.
 */
using System;
using System.Collections.Generic;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 名前付きの値の集まり（名前は大文字小文字を区別しない）
	/// </summary>
	public class VContexts
	{

		private Dictionary<String, String> _Values = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);

		/// <summary>値（未設定は空文字）</summary>
		public String this[String name]
		{
			get { return getValue(name); }
			set { _Values[name] = (value == null ? "" : value); }
		}

		/// <summary>値（未設定は空文字）</summary>
		public String getValue(String name)
		{
			String value;
			return _Values.TryGetValue(name, out value) ? value : "";
		}

		/// <summary>整数値（数値でなければ 0）</summary>
		public Int32 getInteger(String name)
		{
			Int32 value;
			// TryParse leaves 0 on failure, so '12' gives 12, while empty, non-numeric or
			// out-of-range text gives 0.
			Int32.TryParse(getValue(name), out value);
			return value;
		}

		/// <summary>論理値（TRUE、YES、1 のとき true）</summary>
		public Boolean getBoolean(String name)
		{
			// Compares after upper-casing, so 'yes', 'True' and '1' are true, and anything else,
			// including empty, is false.
			String value = getValue(name).ToUpper();
			return value == "TRUE" || value == "YES" || value == "1";
		}

		/// <summary>値の数</summary>
		public Int32 Count
		{
			get { return _Values.Count; }
		}

		/// <summary>名前の一覧</summary>
		public ICollection<String> Keys
		{
			// Returns the dictionary's live key collection, so adding a new key while looping over
			// it throws.
			get { return _Values.Keys; }
		}
	}
}
