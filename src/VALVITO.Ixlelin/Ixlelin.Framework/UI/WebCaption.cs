using System;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 表示のみの項目
	/// </summary>
	public class WebCaption : AComponent
	{
	}
}
