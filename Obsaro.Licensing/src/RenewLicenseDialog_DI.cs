/*
 * Warns that a license expires in a given number of days and offers two choices: renew, or keep
 * the current license. The constructor stores its arguments before building the controls, because
 * InitializeLiterals formats the header and reminder texts from those fields. The close result
 * tells the caller what to do next, and LicenseKey and RemindUser can be read afterwards.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LogicNP.CryptoLicensing;
using Obsaro.Licensing.LocalizedStrings;

namespace Obsaro.Licensing
{
	/// <summary>
	/// Summary description for RenewLicenseDialog.
	/// </summary>
	public partial class RenewLicenseDialog: System.Windows.Forms.Form
	{
		/// <summary>
		/// ApplyLicenseKey is the Apply button's designer result. ActivateSerial is set when the
		/// text is a serial, and ContinueLicense is set by the cancel handler.
		/// </summary>
		public const DialogResult ApplyLicenseKey = DialogResult.Yes;
		public const DialogResult ActivateSerial = DialogResult.Retry;
		public const DialogResult ContinueLicense = DialogResult.OK;

		LogicNP.CryptoLicensing.CryptoLicense m_oCryptoLicense;
		public string LicenseKey
        {
            get { return this.txtNewLicense.Text.Trim(); }
        }
		public bool RemindUser { get { return chkRemind.Checked; } }

		string m_sProductName		= string.Empty;
		int m_iDaysRemaining		= -1;
		int m_iNextReminderDays		= 7;
		string m_sActivationKey		= string.Empty;
		public RenewLicenseDialog(
			string sProductName, 
			LogicNP.CryptoLicensing.CryptoLicense oCryptoLicense,
            string sActivationKey,
			int iNumDaysRemaining,
			int iNextReminderDays)
        {
			// These fields must be assigned before InitializeLiterals, which reads them.
			m_sProductName				= sProductName;
			m_iDaysRemaining			= iNumDaysRemaining;
			m_iNextReminderDays			= iNextReminderDays;
			m_oCryptoLicense			= oCryptoLicense;
			m_sActivationKey			= sActivationKey;

			InitializeComponent();
			InitializeLiterals();

			btnApply.Click += new EventHandler(btnApply_Click);
			btnCancel.Click += new EventHandler(btnCancel_Click);
			this.txtNewLicense.Text			= m_sActivationKey;

			this.SetButtonState(btnApply, true);
		}

		private void InitializeLiterals()
		{
			this.Text							= " ";
			this.lblHeader1.Text				= 
				SR.Licensing_ExpirationWarning(m_sProductName, m_iDaysRemaining);
			this.lblHeader2.Text				= SR.Licensing_ContinueOrRenewLeaseLicense;
			this.btnApply.Text					= SR.Licensing_RenewLicense;
			this.btnCancel.Text					= SR.Licensing_ExpiringContinueWithExistingLicense;
			// For one day or fewer, a generic remind-me text replaces the day count.
			if (m_iNextReminderDays > 1)
				this.chkRemind.Text				= SR.Licensing_ExpiringLicenseReminder(m_iNextReminderDays);
			else
				this.chkRemind.Text				= SR.Licensing_ExpiringLicenseRemindMe;
			this.chkRemind.Checked				= true;

			this.SetButtonState(btnCancel, true);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
            // Clicking sets the button's Cancel result first, and this handler then replaces it
            // with OK, so the dialog reports ContinueLicense.
            this.DialogResult = DialogResult.OK;
		}

		private void ConfigureApplyButton(string sButtonLabel)
		{
			btnApply.Text			= sButtonLabel;
			this.SetButtonState(btnApply, true);
		}

		private void SetButtonState(Button oBtn, bool bEnabled)
		{
			// Bold marks an enabled button and regular marks a disabled one.
			oBtn.Font				= new Font(oBtn.Font, (bEnabled ? FontStyle.Bold : FontStyle.Regular));
			oBtn.Enabled			= bEnabled;
			// Only the cancel button is also hidden when it is disabled.
			if (oBtn == btnCancel)
				oBtn.Visible		= bEnabled;
		}

		private void btnApply_Click(object sender, EventArgs e)
        {
			// The check runs on trimmed, upper-cased text. If the text is not a serial, the
			// button's Yes result stands.
			if(LogicNP.CryptoLicensing.CryptoLicense.IsSerial(this.txtNewLicense.Text.Trim().ToUpper()))
				DialogResult		= DialogResult.Retry;
        }
    }
}
