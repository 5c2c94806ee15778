using System;
using Ixlelin.Framework;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// イベントの引数
	/// </summary>
	public class XEventArgs
	{
		private String _UDEF_CODE = "";
		/// <summary>イベントコード</summary>
		public String UDEF_CODE
		{
			get { return _UDEF_CODE; }
			set { _UDEF_CODE = value; }
		}
		private String _Events = "";
		/// <summary>アクション</summary>
		public String Events
		{
			get { return _Events; }
			set { _Events = value; }
		}
		private String _STATUS_CODE = "";
		/// <summary>画面ステータス</summary>
		public String STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
		}
		private String _Sender = "";
		/// <summary>呼び出し元の画面ID</summary>
		public String Sender
		{
			get { return _Sender; }
			set { _Sender = value; }
		}
		private Int32 _Top = 0;
		/// <summary>最大件数（0:全件）</summary>
		public Int32 Top
		{
			get { return _Top; }
			set { _Top = value; }
		}
		private VContexts _Data = new VContexts();
		/// <summary>条件などの値</summary>
		public VContexts Data
		{
			get { return _Data; }
			set { _Data = value; }
		}
	}
}
