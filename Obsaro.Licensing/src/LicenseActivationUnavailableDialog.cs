using System;
using System.Windows.Forms;

namespace Obsaro.Licensing
{
	/// <summary>
	/// Shown when the licence server cannot be reached: try again, activate manually, or quit.
	/// Closing the window counts as Quit.
	/// </summary>
	public partial class LicenseActivationUnavailableDialog : System.Windows.Forms.Form
	{
		public enum EButtonChoice
		{
			TryAgain,
			Manual,
			Quit
		}

		public EButtonChoice ButtonChoice { get; private set; }

		public LicenseActivationUnavailableDialog()
		{
			ButtonChoice				= EButtonChoice.Quit;

			InitializeComponent();

			btnTryAgain.Click += new EventHandler(btnTryAgain_Click);
			btnManual.Click += new EventHandler(btnManual_Click);
		}

		private void btnTryAgain_Click(object sender, EventArgs e)
		{
			ButtonChoice				= EButtonChoice.TryAgain;
			DialogResult				= DialogResult.Retry;
		}

		private void btnManual_Click(object sender, EventArgs e)
		{
			ButtonChoice				= EButtonChoice.Manual;
			DialogResult				= DialogResult.OK;
		}
	}
}
