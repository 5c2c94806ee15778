/*
 * Caches display names from ZNCAPTNM, keyed by screen UID code and label ID. Call LoadCaption
 * after setting DbName, then use Caption for lookups.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// ラベル、ボタン、メッセージの表示名（ZNCAPTNM）
	/// </summary>
	public class ZZCaptions
	{
		private String _DbName = "";
		public String DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		private VContexts _Captions = new VContexts();

		/// <summary>表示名を読み込む</summary>
		public void LoadCaption()
		{
			foreach (VContexts row in ZZGeneral.Select(new StreamContext(_DbName), "SELECT * FROM ZNCAPTNM"))
			{
				// For example, UID "A01" and label "BTN_OK" give the key "A01|BTN_OK". A later row
				// with the same key overwrites an earlier one, and the cache is not cleared
				// between loads.
				_Captions[row["UID_CODE"] + "|" + row["LABEL_ID"]] = row["CAPTION"];
			}
		}

		/// <summary>表示名（なければラベルID）</summary>
		public String Caption(String UID_CODE, String LABEL_ID)
		{
			String caption = _Captions[UID_CODE + "|" + LABEL_ID];
			// An empty caption falls back to the label ID itself.
			return caption == "" ? LABEL_ID : caption;
		}
	}
}
