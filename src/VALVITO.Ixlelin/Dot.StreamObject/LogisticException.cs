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
		/// <summary>項目名</summary>
		public String Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		/// <summary>エラーコード</summary>
		public String Logistic
		{
			get { return _Logistic; }
			set { _Logistic = value; }
		}
		/// <summary>参照値</summary>
		public String Refx
		{
			get { return _Refx; }
			set { _Refx = value; }
		}
	}
}
