using System;
using System.Windows.Forms;
using LogicNP.CryptoLicensing;
using Obsaro.Licensing.LocalizedStrings;

namespace Obsaro.Licensing
{
	/// <summary>
	/// Asks for a licence code, a serial or a temporary key when the product is not licensed.
	/// The result tells the caller which was given: Yes a licence code, Retry a serial, Ignore a
	/// temporary key, OK to go on with the temporary licence in force, Cancel to give up.
	/// </summary>
	public partial class LicenseDialog : System.Windows.Forms.Form
	{
		public string LicenseKey
		{
			get { return this.txtLicense.Text.Trim(); }
		}

		public LicenseDialog(string sProductName, CryptoLicense oCryptoLicense, string sActivationKey, int iNumDaysRemaining)
		{
			InitializeComponent();

			this.Text						= sProductName;
			this.lblHeader1.Text			= string.Format("{0} {1}.", sProductName, SR.Licensing_IsNotLicensed);
			this.lblContact.Text			= string.Format(this.lblContact.Text, NewLicensing.ObsaroLicensingEmailAddress);
			this.txtLicense.Text			= sActivationKey;
			this.btnTemporary.Text			= string.Format(this.btnTemporary.Text, iNumDaysRemaining);
			this.btnTemporary.Visible		= iNumDaysRemaining > 0;

			btnApply.Click += new EventHandler(btnApply_Click);
		}

		/// <summary>
		/// A temporary key is five letters or digits.
		/// </summary>
		public static bool IsTemporaryLicenseKey(string sKey)
		{
			TemporaryLicense oTempLicense	= new TemporaryLicense(TemporaryLicense.Product.Unknown, -1, -1);
			oTempLicense.TemporaryLicenseKey = sKey;
			return oTempLicense.IsValidTemporaryLicenseKeyFormat();
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			string sKey = this.LicenseKey.ToUpper();
			if (sKey.Length == 0)
				return;

			if (CryptoLicense.IsSerial(sKey))
				DialogResult = DialogResult.Retry;
			else if (IsTemporaryLicenseKey(sKey))
				DialogResult = DialogResult.Ignore;
			else
				DialogResult = DialogResult.Yes;
		}
	}
}
