/*
 * Holds values across screens under 'UID_CODE.key' and round-trips them through one hidden field.
 * ToString encodes every entry as Base64 of 'name=value' joined by '|', and Load parses that text
 * back with Spliter. setValue and getVContexts nest a whole VContexts inside one value in the same
 * way.
 */
using System;
using System.Collections.Generic;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 画面をまたいで保持する値（画面ID とキーごと、送信の間は隠し項目で保持）
	/// </summary>
	public class WebPanels
	{
		private String _UID_CODE = "";
		public String UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}

		private VContexts _Values = new VContexts();

		/// <summary>値</summary>
		public String this[String UID_CODE, String key]
		{
			// Screen 'A' with key 'list' maps to entry 'A.list'. The match ignores case because
			// VContexts does.
			get { return _Values[UID_CODE + "." + key]; }
			set { _Values[UID_CODE + "." + key] = value; }
		}

		/// <summary>値の集まりを保存する</summary>
		public void setValue(String UID_CODE, String key, VContexts value)
		{
			this[UID_CODE, key] = Encode(value);
		}

		/// <summary>値の集まりを取り出す</summary>
		public VContexts getVContexts(String UID_CODE, String key)
		{
			return Decode(this[UID_CODE, key]);
		}

		/// <summary>隠し項目の値にする</summary>
		public override String ToString()
		{
			return Encode(_Values);
		}

		/// <summary>隠し項目の値から戻す</summary>
		internal void Load(String text)
		{
			_Values = Decode(text);
		}

		private static String Encode(VContexts value)
		{
			List<String> items = new List<String>();
			foreach (String name in value.Keys)
			{
				items.Add(ZZGeneral.Base64Encoder(name + "=" + value[name]));
			}
			return String.Join("|", items.ToArray());
		}

		/// <summary>
		/// An empty or null text yields an empty set, because its single empty piece decodes to
		/// text without '='.
		/// </summary>
		private static VContexts Decode(String text)
		{
			Spliter objSpliter = new Spliter(text);
			objSpliter.Separator = '|';
			objSpliter.Separatorb = '=';
			objSpliter.DecodeBase64 = true;
			objSpliter.Split();
			return objSpliter.Contexts;
		}
	}
}
