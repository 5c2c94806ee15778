/*
 * Holds the data context and two string values for business-logic classes. Trans starts null, so a
 * caller must assign a StreamContext before any database work goes through it.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// 業務ロジックの基底クラス
	/// </summary>
	public class BLogic
	{
		private StreamContext _Trans = null;
		public StreamContext Trans
		{
			get { return _Trans; }
			set { _Trans = value; }
		}
		private String _ZZLiveBlock = "";
		public String ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}
		private String _ZZLOGON_ID = "";
		public String ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}
	}
}
