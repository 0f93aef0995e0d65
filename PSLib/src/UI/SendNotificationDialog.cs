using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.PSLib.ProtectionWeb.Notification;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Sends a ProtectionWeb notification to users of a database: the users of the database the
	/// dialog starts on, checked to receive it, the message, and an optional date by which the
	/// task is to be done.
	/// </summary>
	public class SendNotificationDialog : Form
	{
		private readonly ProtectionWebServicesHelper m_oHelper;
		private TreeNodeAdv m_oStartingDbNode;

		private Label lblDb;
		private CheckedListBox lstUsers;
		private TextBox txtMessage;
		private CheckBox chkDue;
		private DateTimePicker dtpDue;
		private Button btnSend;
		private Button btnCancel;

		public SendNotificationDialog(ProtectionWebServicesHelper oHelper)
		{
			m_oHelper = oHelper;

			Text = SR.PWSendNotification_Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(460, 420);

			lblDb = new Label { Location = new Point(10, 10), Size = new Size(440, 18) };
			Label lblUsers = new Label { Text = SR.PWSendNotification_Users, Location = new Point(10, 34), AutoSize = true };
			lstUsers = new CheckedListBox { Location = new Point(10, 54), Size = new Size(440, 140), CheckOnClick = true };
			Label lblMsg = new Label { Text = SR.PWSendNotification_Msg, Location = new Point(10, 202), AutoSize = true };
			txtMessage = new TextBox { Location = new Point(10, 222), Size = new Size(440, 120), Multiline = true, ScrollBars = ScrollBars.Vertical };
			chkDue = new CheckBox { Text = SR.PWSendNotification_Due, Location = new Point(10, 352), AutoSize = true };
			dtpDue = new DateTimePicker { Location = new Point(150, 350), Width = 200, Enabled = false };
			btnSend = new Button { Text = SR.PWSendNotification_Send, Location = new Point(290, 385), Width = 75 };
			btnCancel = new Button { Text = "Cancel", Location = new Point(375, 385), Width = 75, DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { lblDb, lblUsers, lstUsers, lblMsg, txtMessage, chkDue, dtpDue, btnSend, btnCancel });
			CancelButton = btnCancel;

			chkDue.CheckedChanged += delegate { dtpDue.Enabled = chkDue.Checked; };
			btnSend.Click += new EventHandler(btnSend_Click);
		}

		/// <summary>
		/// The tree node of the database whose users are offered.
		/// </summary>
		public TreeNodeAdv StartingDbNode
		{
			get { return m_oStartingDbNode; }
			set
			{
				m_oStartingDbNode = value;
				FillUsers();
			}
		}

		private void FillUsers()
		{
			lstUsers.Items.Clear();
			DatabaseInfo oDbInfo = m_oStartingDbNode == null ? null : m_oStartingDbNode.Tag as DatabaseInfo;
			lblDb.Text = oDbInfo == null ? string.Empty : SR.PWSendNotification_Db + " " + oDbInfo.Name;
			if (oDbInfo == null)
				return;
			GetUsersInDbResponse oResponse = m_oHelper.GetUsersInDatabase(oDbInfo.Id);
			if (oResponse == null || !oResponse.Success || oResponse.Users == null)
				return;
			foreach (UserInDatabaseInfo oUser in oResponse.Users)
			{
				if (oUser.UserInfo != null && !string.IsNullOrEmpty(oUser.UserInfo.EmailAddress))
					lstUsers.Items.Add(oUser.UserInfo.EmailAddress);
			}
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			List<Recipient> cRecipients = new List<Recipient>();
			foreach (string sName in lstUsers.CheckedItems)
				cRecipients.Add(new Recipient { UserName = sName });
			if (cRecipients.Count == 0)
			{
				lstUsers.Focus();
				return;
			}

			SendNotificationResponse oResponse = m_oHelper.SendNotification(cRecipients, txtMessage.Text, chkDue.Checked, dtpDue.Value);
			if (oResponse == null || !oResponse.Success)
			{
				MessageBox.Show(this, SR.PWSendNotification_Failed(oResponse == null ? string.Empty : oResponse.ExceptionMessage), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
