/*
 * Text input component that adds one settable string, OnBlurEvents, empty by default, to
 * AComponent.
 */
using System;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// テキスト入力項目
	/// </summary>
	public class WebTextBox : AComponent
	{
		private String _OnBlurEvents = "";
		public String OnBlurEvents
		{
			get { return _OnBlurEvents; }
			set { _OnBlurEvents = value; }
		}
	}
}
