/*
 * Display formatting helpers that turn null into an empty string and DateTime.MinValue, used as
 * the unset date, into an empty string.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// 表示用の変換
	/// </summary>
	public class XConvert
	{
		private String _ZZLiveBlock = "";
		public String ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}

		/// <summary>文字列に変換する（null は空文字）</summary>
		public String ToString(Object value)
		{
			return value == null ? "" : Convert.ToString(value);
		}

		/// <summary>日時を文字列に変換する（未設定は空文字）</summary>
		public String ToDateTimeString(DateTime value)
		{
			// Other dates use a zero-padded year/month/day and 24-hour time pattern. In that
			// pattern, '/' and ':' are replaced by the current culture's separators.
			return value == DateTime.MinValue ? "" : value.ToString("yyyy/MM/dd HH:mm:ss");
		}
	}
}
