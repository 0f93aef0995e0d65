using System;
using System.ComponentModel;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// A hint panel button that several panels share (New, Save, Run...); the tag tells the
	/// handler which action was asked for. It has a pulldown arrow (its menu of the other actions)
	/// unless made without one.
	/// </summary>
	public class HintPanelMultiButton : HintPanelButton
	{
		public HintPanelMultiButton(string sText, EventHandler oClickHandler, object oTag)
			: base(sText, oClickHandler, oTag, true)
		{
		}

		public HintPanelMultiButton(string sText, EventHandler oClickHandler, object oTag, bool bIsPulldown)
			: base(sText, oClickHandler, oTag, bIsPulldown)
		{
		}

		/// <summary>
		/// The width of the button's main part, left of the pulldown arrow when it has one.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MainButtonWidth
		{
			get { return Width - (IsPulldown ? PULLDOWN_WIDTH : 0); }
			set { Width = value + (IsPulldown ? PULLDOWN_WIDTH : 0); }
		}
	}
}
