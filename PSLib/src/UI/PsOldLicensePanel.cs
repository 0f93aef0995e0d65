using System.Windows.Forms;
using Obsaro.Licensing;
using Obsaro.Licensing.LocalizedStrings;
using Obsaro.UI.LeafPanels;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// UI for the old license asking for a the new license
	/// </summary>
	public class PsOldLicensePanel : LicensePanel
	{
		/// <summary>CTOR</summary>
		public PsOldLicensePanel()
		{
			CanDeactivate = false;
		}

		/// <summary>
		/// Apply license
		/// </summary>
		protected override void OnApplyLicense()
		{
			OnApplyOldLicense();
		}

		private void OnApplyOldLicense()
		{
			// Snapshot the feature bits so the app is notified only when they actually change.
			int iWasFeatures = OldLicensing.Features;
			string sNewLicenseText = NewLicenseText;

			// Re-entering the current license is rejected before validation, so nothing is
			// reassigned or refreshed.
			if (sNewLicenseText == CurrentLicenseText)
			{
				MessageBox.Show( SR.License_SameLicense, SR.License_MessageBanner, MessageBoxButtons.OK, MessageBoxIcon.Hand );
				return;
			}

			if (OldLicensing.LicenseValid(sNewLicenseText))
			{
				OldLicensing.License = sNewLicenseText;
				// The form is refreshed after the license is stored, so it shows the new license
				// and an empty entry box.
				FillForm();
				if (OldLicensing.Features != iWasFeatures)
				{
					Dispatcher.LicenseUpdated();
				}

				// Confirmation is shown even when the features are unchanged and no notification
				// was sent.
				MessageBox.Show( SR.License_LicenseUpdated, SR.License_MessageBanner, MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
			else
			{
				MessageBox.Show( SR.License_InvalidLicense, SR.License_MessageBanner, MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}

		/// <summary>
		/// Fill in params determined by having an invalid license
		/// </summary>
		protected override void FillFormParams()
		{
			CurrentLicenseText = OldLicensing.License;
			NewLicenseText = string.Empty;
			ExpirationText = OldLicensing.ExpirationText;
		}
	}
}
