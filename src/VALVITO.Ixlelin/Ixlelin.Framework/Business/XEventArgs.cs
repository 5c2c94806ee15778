/*
 * Carries the values of one screen event: a user-defined code, event text, status, sender, row cap
 * and a data collection. All strings start empty, Top starts at 0 and Data starts as a new
 * VContexts instance.
 */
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
		public String UDEF_CODE
		{
			get { return _UDEF_CODE; }
			set { _UDEF_CODE = value; }
		}
		private String _Events = "";
		public String Events
		{
			get { return _Events; }
			set { _Events = value; }
		}
		private String _STATUS_CODE = "";
		public String STATUS_CODE
		{
			get { return _STATUS_CODE; }
			set { _STATUS_CODE = value; }
		}
		private String _Sender = "";
		public String Sender
		{
			get { return _Sender; }
			set { _Sender = value; }
		}
		private Int32 _Top = 0;
		public Int32 Top
		{
			get { return _Top; }
			set { _Top = value; }
		}
		private VContexts _Data = new VContexts();
		public VContexts Data
		{
			get { return _Data; }
			set { _Data = value; }
		}
	}
}
