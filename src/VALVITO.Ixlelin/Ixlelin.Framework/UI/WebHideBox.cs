/*
 * Input component that sets the HTML input type to hidden.
 */
using System;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 非表示の項目
	/// </summary>
	public class WebHideBox : AComponent
	{

		/// <summary>入力欄の種類</summary>
		protected override String InputType
		{
			get { return "hidden"; }
		}
	}
}
