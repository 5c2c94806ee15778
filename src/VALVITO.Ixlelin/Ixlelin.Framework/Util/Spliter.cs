/*
 * Parses text such as 'a=1|b=2' into a VContexts by splitting it into pieces on Separator and each
 * piece at the first Separatorb. When DecodeBase64 is set, each piece is first decoded from Base64
 * as UTF-8.
 */
using System;
using System.Text;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// 文字列を区切り文字で分割し、名前と値に分ける
	/// </summary>
	public class Spliter
	{
		private Char _Separator = '|';
		public Char Separator
		{
			get { return _Separator; }
			set { _Separator = value; }
		}
		private Char _Separatorb = '=';
		public Char Separatorb
		{
			get { return _Separatorb; }
			set { _Separatorb = value; }
		}
		private Boolean _DecodeBase64 = false;
		public Boolean DecodeBase64
		{
			get { return _DecodeBase64; }
			set { _DecodeBase64 = value; }
		}

		private String _Text = "";
		private VContexts _Contexts = new VContexts();

		/// <summary>コンストラクタ</summary>
		public Spliter(String text)
		{
			// Null text is treated as empty, which yields no entries.
			_Text = (text == null ? "" : text);
		}

		/// <summary>分割する</summary>
		public void Split()
		{
			foreach (String piece in _Text.Split(_Separator))
			{
				String item = piece;
				if (_DecodeBase64)
				{
					item = Encoding.UTF8.GetString(Convert.FromBase64String(piece));
				}
				// Only the first separator splits, so 'k=a=b' gives k as 'a=b'. Pieces without it
				// are dropped, and a repeated name keeps its last value.
				Int32 i = item.IndexOf(_Separatorb);
				if (i >= 0)
				{
					_Contexts[item.Substring(0, i)] = item.Substring(i + 1);
				}
			}
		}

		/// <summary>名前の値</summary>
		public String this[String name]
		{
			get { return _Contexts[name]; }
		}

		/// <summary>分割した名前と値</summary>
		public VContexts Contexts
		{
			get { return _Contexts; }
		}
	}
}
