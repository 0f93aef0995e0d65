using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Util;
using Obsaro.Licensing;
using Obsaro.Licensing.LocalizedStrings;
using Obsaro.PSLib.Util;
using Obsaro.UI.LeafPanels;
using Obsaro.UI;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Panel for Protection Suite license
	/// </summary>
	public class PsLicensePanel : LicensePanel
	{
		///<summary>Constructor</summary>
		public PsLicensePanel()
		{
			//When we don't have a network license, we have a local license that we can activate/deactivate
			CanDeactivate = true;
		}

		/// <summary>
		/// deactivate license, return true if successful
		/// </summary>
		/// <returns>true if successful</returns>
		protected override bool OnDeactivateLicense()
		{
			return new ProtectionSuiteLicense().DeactivateLicense();
		}

		/// <summary>
		/// validate and apply what is in the NewLicenseText box as a license
		/// </summary>
		protected override void OnApplyLicense()
		{
			OnApplyNewLicense();
		}

		private void OnApplyNewLicense()
		{
            // Read the entered text before applying, because FillForm clears NewLicenseText once
            // the apply succeeds.
            string sNewLicenseText = NewLicenseText;
			bool bWasEval = NewLicensing.IsEval;
			// Only indices 0 to 2039 are snapshotted and compared below; the last slot of the
			// 2041-element array is never written or read.
			bool[] bWasEnabled = new bool[ 2041 ];

            for (int i = 0; i < 2040; i++)
            {
                bWasEnabled[ i ] = NewLicensing.IsFeatureEnabled( i );
			}

			var license = new ProtectionSuiteLicense();
			bool bAppliedChange = false;

			// Eval status and feature flags were captured above, so after the apply they can be
			// compared against the new state.
			if ( license.ApplyLicense(sNewLicenseText) )
			{
				FillForm();

				// Any successful apply that leaves an eval license counts as a change, even if no
				// feature flag moved.
				if (NewLicensing.IsEval)
				{
					bAppliedChange = true;
				}
                else if ( bWasEval && !NewLicensing.IsEval )
				{ // Switching from Eval to Valid License
                    bAppliedChange = true;
				}
				else
				{
	                // Stop at the first differing feature; one change is enough to trigger the
	                // refresh and notification.
	                for (int i = 0; i < 2040; i++)
					{
	                    if (bWasEnabled[ i ] != NewLicensing.IsFeatureEnabled( i ) )
						{ // A feature has changed.
							bAppliedChange = true;
							break;
						}
					}
				}

				if(bAppliedChange)
				{
                    // Refresh the shared feature flags before notifying listeners, so handlers of
                    // LicenseUpdated see the new set.
                    F6LicenseHelper.Features = ProtectionSuiteLicense.LicenseFeatures1to32();
					Dispatcher.LicenseUpdated();
                    MessageBox.Show( SR.License_LicenseUpdated, SR.License_MessageBanner, MessageBoxButtons.OK, MessageBoxIcon.Information );
				}
			}
			else if (!NewLicensing.ManualActivationRequired)
			{
				MessageBox.Show( SR.License_InvalidLicense, SR.License_MessageBanner, MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}

		/// <summary>
		/// Fill out form based on current licensing params
		/// </summary>
		protected override void FillFormParams()
		{
			if (!NewLicensing.IsTemporaryLicense)
            {
			    if (!string.IsNullOrWhiteSpace(NewLicensing.ActivationKey) && NewLicensing.ActivationKey.Length > 0)
                {
                    CurrentLicenseText = NewLicensing.ActivationKey;
			    }
                else
                {
			        CurrentLicenseText = NewLicensing.LicenseCode;
			    }
			}

			// Clearing the entry box is why the new text is copied before FillForm runs.
			NewLicenseText = string.Empty;
			if (NewLicensing.IsTemporaryLicense)
			{
				ExpirationText = SR.Evaluation( NewLicensing.DaysLeft );
			}
			else
			{
				ExpirationText = NewLicensing.ExpirationText;
			}

            // This overrides the constructor's default of true with what the current license
            // allows.
            CanDeactivate = NewLicensing.CanDeactivateLicense;
		}
	}
}
