/*
 * Carries a business error as three strings (an item name, an error code and a reference value)
 * and joins them with single spaces into the exception message.
 */
using System;

namespace Dot.StreamObject
{
	/// <summary>
	/// 業務エラー（項目名、エラーコード、参照値）
	/// </summary>
	public class LogisticException : Exception
	{
		private String _Name = "";
		private String _Logistic = "";
		private String _Refx = "";

		/// <summary>コンストラクタ</summary>
		public LogisticException(String Name, String Logistic, String Refx) : base(Name + " " + Logistic + " " + Refx)
		{
			_Name = Name;
			_Logistic = Logistic;
			_Refx = Refx;
		}
		/// <summary>
		/// The setters change only the stored fields, so Message keeps the text built in the
		/// constructor.
		/// </summary>
		public String Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		public String Logistic
		{
			get { return _Logistic; }
			set { _Logistic = value; }
		}
		public String Refx
		{
			get { return _Refx; }
			set { _Refx = value; }
		}
	}
}
