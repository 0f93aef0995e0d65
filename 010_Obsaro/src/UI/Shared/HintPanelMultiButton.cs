using System;
using System.ComponentModel;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// A hint panel button that several panels share (New, Save, Run...); the tag tells the
	/// handler which action was asked for.
	/// </summary>
	public class HintPanelMultiButton : HintPanelButton
	{
		public HintPanelMultiButton(string sText, EventHandler oClickHandler, object oTag)
			: base(sText, oClickHandler, oTag)
		{
		}

		public HintPanelMultiButton(string sText, EventHandler oClickHandler, object oTag, bool bIsPulldown)
			: base(sText, oClickHandler, oTag, bIsPulldown)
		{
		}
	}
}
