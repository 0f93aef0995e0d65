/*
 * Contacts the license server on the base dialog's background worker. It pings the service through
 * License, then activates ActivationKey with UserDataAsXml and records the outcome in
 * ActivationStatus. License, ActivationKey and UserDataAsXml must be set before ShowDialog starts
 * the worker.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LogicNP.CryptoLicensing;
using Obsaro.Licensing.LocalizedStrings;

namespace Obsaro.Licensing
{
	/******************************************
	 * ContactingLicenseServerDialog: Obsaro Shared Library
	 ******************************************/
	 public class ContactingLicenseServerDialog : BackgroundDialog
	{
		public NewLicensing.ActivateSerialCodeStatus ActivationStatus { get; private set; }
		public string UserDataAsXml { get; set; }
		public CryptoLicense License { get; set; }
        public string ActivationKey { get; set; }

		public ContactingLicenseServerDialog()
        {
			// ActivationStatus stays Failed unless DoWork runs and overwrites it.
			ActivationStatus = NewLicensing.ActivateSerialCodeStatus.Failed;
		}


		protected override void InitializeLiterals()
		{
			this.lblContentText.Text		= SR.Licensing_ContactingObsaroLicenseServer;
		}

        protected override void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
			// Ping the license server
			Exception oPingException		= License.PingLicenseService();

			// A null exception means the ping succeeded; any exception gives NotConnected.
			if (oPingException == null)
			{
				SerialValidationResult eActivateResult	= License.GetLicenseFromSerial(ActivationKey, UserDataAsXml);
				ActivationStatus						= 
					eActivateResult == SerialValidationResult.Success
						? NewLicensing.ActivateSerialCodeStatus.Successful
						: NewLicensing.ActivateSerialCodeStatus.Failed;
			}
			else
				ActivationStatus						= NewLicensing.ActivateSerialCodeStatus.NotConnected;

			// DialogResult is set on every path, so the base Pause loop stops polling and
			// ShowDialog returns OK.
			DialogResult							= DialogResult.OK;
        }
    }
}
