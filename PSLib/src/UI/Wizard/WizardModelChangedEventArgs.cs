using System;
using Obsaro.F6.Model.Wizard;

namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Tells the wizard's panels that the model changed, and whether the panel on show should
	/// resync at once.
	/// </summary>
	public class WizardModelChangedEventArgs : EventArgs
	{
		public WizardModelChangedEventArgs(WizardModel oModel, bool bRefreshVisiblePanel)
		{
			Model = oModel;
			RefreshVisiblePanel = bRefreshVisiblePanel;
		}

		public WizardModel Model { get; private set; }

		public bool RefreshVisiblePanel { get; private set; }
	}
}
