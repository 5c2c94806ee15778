/*
 * Input component that sets the HTML input type to date.
 */
using System;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// 日付入力項目
	/// </summary>
	public class WebDateBox : AComponent
	{

		/// <summary>入力欄の種類</summary>
		protected override String InputType
		{
			get { return "date"; }
		}
	}
}
