/*
 * Builds the standard toolbar as a WebBTNS, using captions from the database named by
 * ZZGeneral.DbName. Process replaces XWebBTNS on each call, so read it afterwards.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 画面のツールバー（BASIC：移動、新規、修正、削除、保存、取消）
	/// </summary>
	public class dbToolbar
	{
		private String _BTNS_CODE = "";
		public String BTNS_CODE
		{
			get { return _BTNS_CODE; }
			set { _BTNS_CODE = value; }
		}
		private String _UID_CODE = "";
		public String UID_CODE
		{
			get { return _UID_CODE; }
			set { _UID_CODE = value; }
		}
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}
		private String _DATA_STATUS_CODE = "";
		public String DATA_STATUS_CODE
		{
			get { return _DATA_STATUS_CODE; }
			set { _DATA_STATUS_CODE = value; }
		}
		private WebBTNS _XWebBTNS = new WebBTNS();
		public WebBTNS XWebBTNS
		{
			get { return _XWebBTNS; }
			set { _XWebBTNS = value; }
		}

		/// <summary>ボタンを作る（修正と削除はデータが Verified のときのみ）</summary>
		public void Process()
		{
			ZZCaptions objCaptions = new ZZCaptions();
			objCaptions.DbName = ZZGeneral.DbName();
			objCaptions.LoadCaption();
			_XWebBTNS = new WebBTNS();
			// Arguments are caption, event args, status to switch to, statuses that show the
			// button, and the clear flag. The four move buttons show only in VIEW.
			_XWebBTNS.Add(objCaptions.Caption(_UID_CODE, "btn_FIRST"), "RETRIEVE;FIRST", "VIEW", "VIEW", false);
			_XWebBTNS.Add(objCaptions.Caption(_UID_CODE, "btn_PREV"), "RETRIEVE;PREV", "VIEW", "VIEW", false);
			_XWebBTNS.Add(objCaptions.Caption(_UID_CODE, "btn_NEXT"), "RETRIEVE;NEXT", "VIEW", "VIEW", false);
			_XWebBTNS.Add(objCaptions.Caption(_UID_CODE, "btn_LAST"), "RETRIEVE;LAST", "VIEW", "VIEW", false);
			// New posts DEFAULT, switches to ADDNEW, and clears all inputs through the ZZSubmit
			// clear flag.
			_XWebBTNS.Add(objCaptions.Caption(_UID_CODE, "btn_NEW"), "DEFAULT", "ADDNEW", "VIEW", true);
			// Edit and Delete are added only when DATA_STATUS_CODE is exactly 'Verified', compared
			// with case sensitivity.
			if (_DATA_STATUS_CODE == "Verified")
			{
				_XWebBTNS.Add(objCaptions.Caption(_UID_CODE, "btn_EDIT"), "RETRIEVE;", "UPDATE", "VIEW", false);
				_XWebBTNS.Add(objCaptions.Caption(_UID_CODE, "btn_DELETE"), "DELETE", "VIEW", "VIEW", false);
			}
			// Save and Cancel use the list 'ADDNEW,UPDATE', so they show while adding or editing,
			// and both return to VIEW.
			_XWebBTNS.Add(objCaptions.Caption(_UID_CODE, "btn_SAVE"), "SAVE", "VIEW", "ADDNEW,UPDATE", false);
			_XWebBTNS.Add(objCaptions.Caption(_UID_CODE, "btn_CANCEL"), "RETRIEVE;CANCEL", "VIEW", "ADDNEW,UPDATE", false);
		}
	}
}
