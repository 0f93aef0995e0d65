using System;
using System.Windows.Forms;

namespace Obsaro.Licensing
{
	/// <summary>
	/// Tells the user where the activation request file was saved and where to send it.
	/// </summary>
	public partial class ManualActivationDialog : System.Windows.Forms.Form
	{
		public ManualActivationDialog(string sFilePath)
		{
			InitializeComponent();

			this.txtFilePath.Text		= sFilePath;
			this.lblSendTo.Text			= string.Format(this.lblSendTo.Text,
											NewLicensing.ObsaroLicensingEmailAddress,
											string.Join(Environment.NewLine, new string[] {
												NewLicensing.ObsaroLicensingMailAddress1,
												NewLicensing.ObsaroLicensingMailAddress2,
												NewLicensing.ObsaroLicensingMailAddress3,
												NewLicensing.ObsaroLicensingMailAddress4 }));
		}
	}
}
