/*
 * Gathers the inputs that describe an extra button set, together with a stream context and a slot
 * for the resulting WebBTNS. The inputs are the set's code, the screen UID code, a button class, a
 * data status and a view stage. All of them are plain properties that callers set and read.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
	/// <summary>
	/// 追加ボタンの組
	/// </summary>
	public class ZZBTNS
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
		private String _BTN_CLASS_CODE = "";
		public String BTN_CLASS_CODE
		{
			get { return _BTN_CLASS_CODE; }
			set { _BTN_CLASS_CODE = value; }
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
		private String _VIEW_STAGEU_CODE = "";
		public String VIEW_STAGEU_CODE
		{
			get { return _VIEW_STAGEU_CODE; }
			set { _VIEW_STAGEU_CODE = value; }
		}
		/// <summary>
		/// Stays null until a caller assigns it, so readers must handle a missing button set.
		/// </summary>
		private WebBTNS _BTNS = null;
		public WebBTNS BTNS
		{
			get { return _BTNS; }
			set { _BTNS = value; }
		}

		/// <summary>ボタンの組を読み込む</summary>
		public void Process()
		{
		}
	}
}
