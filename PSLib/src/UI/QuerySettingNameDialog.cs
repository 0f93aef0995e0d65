using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Asks the name of the setting the settings grid is to find.
	/// </summary>
	public class QuerySettingNameDialog : Form
	{
		private TextBox txtName;

		public QuerySettingNameDialog()
		{
			Text = SR.RelaySettings_Find;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new Size(340, 90);
			Label lblName = new Label { Text = SR.RelaySettings_Name, Location = new Point(10, 14), AutoSize = true };
			txtName = new TextBox { Location = new Point(100, 10), Width = 230 };
			Button btnOK = new Button { Text = "OK", Location = new Point(170, 55), DialogResult = DialogResult.OK };
			Button btnCancel = new Button { Text = "Cancel", Location = new Point(255, 55), DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { lblName, txtName, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		/// <summary>
		/// The name typed.
		/// </summary>
		public string SettingName
		{
			get { return txtName.Text; }
		}
	}
}
