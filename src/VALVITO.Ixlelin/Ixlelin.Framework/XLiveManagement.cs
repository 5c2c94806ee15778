/*
 * Looks up a signed-in session row in ZNLIVETM by its live block, through one shared instance
 * whose DbName applies to every caller.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// サインイン中のセッション（ZNLIVETM）の管理
	/// </summary>
	public class XLiveManagement
	{
		private String _DbName = "";
		public String DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}

		/// <summary>
		/// Created once when the type loads, and getInstance always returns this object, so setting
		/// DbName affects every user of it.
		/// </summary>
		private static XLiveManagement _Instance = new XLiveManagement();

		/// <summary>インスタンスを取得する</summary>
		public static XLiveManagement getInstance()
		{
			return _Instance;
		}

		/// <summary>ライブブロックのセッション（なければ空）</summary>
		public VContexts this[String ZZLiveBlock]
		{
			get
			{
				// Each read opens a new StreamContext and queries again; nothing is cached.
				List<VContexts> rows = ZZGeneral.Select(new StreamContext(_DbName), "SELECT * FROM ZNLIVETM WHERE ZZLIVE_BLOCK = @p0", ZZLiveBlock);
				// An unknown live block yields an empty row instead of null, and with several
				// matches only the first is used.
				return rows.Count == 0 ? new VContexts() : rows[0];
			}
		}
	}
}
