using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Navigation;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Asks the details of a ProtectionWeb user: the login name, the first, middle and last names
	/// and the password. A new user needs all but the middle initials; an existing one keeps
	/// their password when none is typed.
	/// </summary>
	public class UserInfoDialog : Form
	{
		private readonly UserInfo m_oOldInfo;
		private TextBox txtLogin;
		private TextBox txtFirst;
		private TextBox txtMiddle;
		private TextBox txtLast;
		private TextBox txtPassword;
		private Label lblError;
		private Button btnOK;
		private Button btnCancel;

		public UserInfoDialog(UserInfo oInfo)
		{
			m_oOldInfo = oInfo;

			Text = oInfo == null ? SR.PWebUser_NewTitle : SR.PWebUser_ModTitle;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(380, 245);

			txtLogin = AddField(SR.PWebUser_UserN + " *", 10);
			txtFirst = AddField(SR.PWebUser_FirstN + " *", 40);
			txtMiddle = AddField(SR.PWebUser_MI, 70);
			txtLast = AddField(SR.PWebUser_LastN + " *", 100);
			txtPassword = AddField(oInfo == null ? SR.PWebUser_PW + " *" : SR.PWebUser_PW, 130);
			txtPassword.UseSystemPasswordChar = true;
			Label lblReq = new Label { Text = "* " + SR.PWebUser_Req, Location = new Point(10, 162), AutoSize = true };
			lblError = new Label { Location = new Point(10, 182), Size = new Size(360, 20), ForeColor = Color.DarkRed };
			btnOK = new Button { Text = "OK", Location = new Point(210, 210), Width = 75 };
			btnCancel = new Button { Text = "Cancel", Location = new Point(295, 210), Width = 75, DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { lblReq, lblError, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			if (oInfo != null)
			{
				txtLogin.Text = oInfo.EmailAddress;
				txtFirst.Text = oInfo.FirstName;
				txtMiddle.Text = oInfo.MiddleInitials;
				txtLast.Text = oInfo.LastName;
			}
			btnOK.Click += new EventHandler(btnOK_Click);
		}

		/// <summary>
		/// Whether every field the user needs is filled in.
		/// </summary>
		public bool IsDataValid
		{
			get
			{
				return txtLogin.Text.Trim().Length > 0 && txtFirst.Text.Trim().Length > 0 && txtLast.Text.Trim().Length > 0
					&& (m_oOldInfo != null || txtPassword.Text.Length > 0);
			}
		}

		/// <summary>
		/// The password typed; empty when an existing user keeps theirs.
		/// </summary>
		public string Password
		{
			get { return txtPassword.Text; }
		}

		/// <summary>
		/// The user as entered, with the id, type and security id of the user edited.
		/// </summary>
		public UserInfo UserInfo
		{
			get
			{
				UserInfo oInfo = new UserInfo();
				if (m_oOldInfo != null)
				{
					oInfo.UserId = m_oOldInfo.UserId;
					oInfo.UserType = m_oOldInfo.UserType;
					oInfo.UserSid = m_oOldInfo.UserSid;
				}
				oInfo.EmailAddress = txtLogin.Text.Trim();
				oInfo.FirstName = txtFirst.Text.Trim();
				oInfo.MiddleInitials = txtMiddle.Text.Trim();
				oInfo.LastName = txtLast.Text.Trim();
				return oInfo;
			}
		}

		private TextBox AddField(string sLabel, int iTop)
		{
			Label oLabel = new Label { Text = sLabel, Location = new Point(10, iTop + 4), AutoSize = true };
			TextBox oText = new TextBox { Location = new Point(150, iTop), Width = 220 };
			Controls.Add(oLabel);
			Controls.Add(oText);
			return oText;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!IsDataValid)
			{
				lblError.Text = SR.PWebUser_ReqMissing;
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
