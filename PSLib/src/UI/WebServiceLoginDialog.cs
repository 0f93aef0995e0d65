using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.IO;
using Obsaro.Preferences;
using SRShared = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Logs in to the web service through the helper: the server's address, the user name and
	/// password (or the Windows login), and the company where the service asks one. A login that
	/// succeeds keeps the values in the session preferences and closes with OK; a refused one
	/// shows the reason and stays open.
	/// </summary>
	public class WebServiceLoginDialog : Form
	{
		private readonly WebServicesHelper m_oHelper;
		private readonly SessionPreferences m_oPrefs;

		private Label lblCue;
		private TextBox txtURL;
		private TextBox txtUsername;
		private TextBox txtPassword;
		private TextBox txtCompany;
		private CheckBox chkWindowsLogin;
		private Label lblError;
		private Button btnLogin;
		private Button btnCancel;

		public WebServiceLoginDialog(WebServicesHelper oHelper, SessionPreferences oPrefs, bool bShowCompany, bool bShowWindowsLogin)
		{
			m_oHelper = oHelper;
			m_oPrefs = oPrefs;

			Text = SRShared.EvroviaWebConnect_Login;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 250);

			lblCue = new Label { Location = new Point(10, 8), Size = new Size(400, 18), ForeColor = Color.DarkRed, Visible = false };
			Label lblURL = new Label { Text = SRShared.EvroviaWebConnect_URL, Location = new Point(10, 36), AutoSize = true };
			txtURL = new TextBox { Location = new Point(120, 32), Width = 290, Text = oPrefs.WebServiceURL ?? string.Empty };
			Label lblUsername = new Label { Text = SRShared.EvroviaWebConnect_Username, Location = new Point(10, 66), AutoSize = true };
			txtUsername = new TextBox { Location = new Point(120, 62), Width = 290, Text = oPrefs.WebServiceUsername ?? string.Empty };
			Label lblPassword = new Label { Text = SRShared.EvroviaWebConnect_Password, Location = new Point(10, 96), AutoSize = true };
			txtPassword = new TextBox { Location = new Point(120, 92), Width = 290, UseSystemPasswordChar = true };
			Label lblCompany = new Label { Text = SRShared.EvroviaWebConnect_Company, Location = new Point(10, 126), AutoSize = true, Visible = bShowCompany };
			txtCompany = new TextBox { Location = new Point(120, 122), Width = 290, Text = oPrefs.WebAuthentCompany ?? string.Empty, Visible = bShowCompany };
			chkWindowsLogin = new CheckBox { Text = SRShared.EvroviaWeb_WindowsLogin, Location = new Point(120, 150), AutoSize = true, Visible = bShowWindowsLogin, Checked = bShowWindowsLogin && oPrefs.WebWindowsLogin };
			lblError = new Label { Location = new Point(10, 178), Size = new Size(400, 32), ForeColor = Color.DarkRed };
			btnLogin = new Button { Text = SRShared.EvroviaWebConnect_Login, Location = new Point(250, 215), Width = 75 };
			btnCancel = new Button { Text = "Cancel", Location = new Point(335, 215), Width = 75, DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { lblCue, lblURL, txtURL, lblUsername, txtUsername, lblPassword, txtPassword,
				lblCompany, txtCompany, chkWindowsLogin, lblError, btnLogin, btnCancel });
			AcceptButton = btnLogin;
			CancelButton = btnCancel;

			chkWindowsLogin.CheckedChanged += new EventHandler(chkWindowsLogin_CheckedChanged);
			btnLogin.Click += new EventHandler(btnLogin_Click);
			chkWindowsLogin_CheckedChanged(null, null);
		}

		/// <summary>
		/// Tells the user that the session ran out, which is why the login is asked again.
		/// </summary>
		public void ShowExpiredCue()
		{
			lblCue.Text = SRShared.EvroviaWebConnect_Expired;
			lblCue.Visible = true;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (txtUsername.Enabled && txtUsername.Text.Length > 0)
				txtPassword.Focus();
		}

		private void chkWindowsLogin_CheckedChanged(object sender, EventArgs e)
		{
			// The Windows login sends the identity of the user logged on, not a name and password.
			txtUsername.Enabled = txtPassword.Enabled = !chkWindowsLogin.Checked;
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			bool bWindowsLogin = chkWindowsLogin.Visible && chkWindowsLogin.Checked;
			if (!bWindowsLogin && txtUsername.Text.Trim().Length == 0)
			{
				lblError.Text = SRShared.EvroviaWebConnect_userrequired;
				txtUsername.Focus();
				return;
			}
			if (!bWindowsLogin && txtPassword.Text.Length == 0)
			{
				lblError.Text = SRShared.EvroviaWebConnect_pwrequired;
				txtPassword.Focus();
				return;
			}

			lblError.Text = string.Empty;
			byte[] abEncryptedPW = new byte[0];
			string sError;
			bool bConnected;
			Cursor = Cursors.WaitCursor;
			try
			{
				bConnected = m_oHelper.Connect(txtURL.Text.Trim(), m_oPrefs.WebAuthenticationURL, txtUsername.Text.Trim(), txtPassword.Text,
					txtCompany.Text.Trim(), bWindowsLogin, ref abEncryptedPW, out sError);
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			if (!bConnected)
			{
				lblError.Text = SRShared.EvroviaWebConnect_Failed(sError);
				return;
			}

			m_oPrefs.WebServiceURL = txtURL.Text.Trim();
			m_oPrefs.WebServiceUsername = txtUsername.Text.Trim();
			m_oPrefs.WebAuthentCompany = txtCompany.Text.Trim();
			m_oPrefs.WebWindowsLogin = bWindowsLogin;
			m_oPrefs.WebEncryptedPW = abEncryptedPW;
			m_oPrefs.SaveEvroviaWebPreferences();
			DialogResult = DialogResult.OK;
		}
	}
}
