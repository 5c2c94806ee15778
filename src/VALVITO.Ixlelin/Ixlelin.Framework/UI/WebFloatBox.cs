/*
 * Input component that sets the HTML input type to number.
 */
using System;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 数値入力項目
	/// </summary>
	public class WebFloatBox : AComponent
	{

		/// <summary>入力欄の種類</summary>
		protected override String InputType
		{
			get { return "number"; }
		}
	}
}
