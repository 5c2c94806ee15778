/*
 * Holds the tab panels for a screen. Create replaces Panels with a new, empty WebPanels tagged
 * with UID_CODE, so set UID_CODE before calling it.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 画面のタブ
	/// </summary>
	public class dbTab
	{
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
		private WebPanels _Panels = new WebPanels();
		public WebPanels Panels
		{
			get { return _Panels; }
			set { _Panels = value; }
		}

		/// <summary>画面自身のタブを作る</summary>
		public void Create()
		{
			_Panels = new WebPanels();
			_Panels.UID_CODE = _UID_CODE;
		}
	}
}
