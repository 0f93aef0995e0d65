using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Notification;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Asks the ProtectionWeb users to be told about a relay file whose upload was shelved over a
	/// conflict: the users named (separated by ';'), a message naming the relay, and an optional
	/// date by which it is to be resolved. Sent through the helper's notification service.
	/// </summary>
	public class SendConflictNotificationDialog : Form
	{
		private ProtectionWebServicesHelper m_oHelper;
		private string m_sUserName;
		private RelayDescriptor m_oRelayDescriptor;

		private TextBox txtTo;
		private TextBox txtMessage;
		private CheckBox chkDue;
		private DateTimePicker dtpDue;
		private Button btnSend;
		private Button btnCancel;

		public SendConflictNotificationDialog(ProtectionWebServicesHelper oHelper, string sUserName)
		{
			m_oHelper = oHelper;
			m_sUserName = sUserName;
			Text = SR.PWSendNotification_DlgTitle;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new Size(460, 250);
			Label lblTo = new Label { Text = SR.PWSendNotification_To, Location = new Point(10, 14), AutoSize = true };
			txtTo = new TextBox { Location = new Point(90, 10), Width = 360 };
			txtMessage = new TextBox { Location = new Point(10, 40), Size = new Size(440, 130), Multiline = true, ScrollBars = ScrollBars.Vertical };
			chkDue = new CheckBox { Text = SR.PWSendNotification_Due, Location = new Point(10, 180), AutoSize = true };
			dtpDue = new DateTimePicker { Location = new Point(120, 178), Width = 200, Enabled = false };
			btnSend = new Button { Text = "OK", Location = new Point(290, 215), DialogResult = DialogResult.None };
			btnCancel = new Button { Text = "Cancel", Location = new Point(375, 215), DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { lblTo, txtTo, txtMessage, chkDue, dtpDue, btnSend, btnCancel });
			AcceptButton = btnSend;
			CancelButton = btnCancel;
			chkDue.CheckedChanged += delegate { dtpDue.Enabled = chkDue.Checked; };
			btnSend.Click += btnSend_Click;
		}

		/// <summary>
		/// The relay whose upload was shelved; setting it words the message anew.
		/// </summary>
		public RelayDescriptor RelayDescriptor
		{
			get { return m_oRelayDescriptor; }
			set
			{
				m_oRelayDescriptor = value;
				string sRelay = value == null ? string.Empty : Path.GetFileName(value.FullPath);
				txtMessage.Text = string.Format("{0}: the upload of {1} was shelved over a conflict with the server's copy.", m_sUserName, sRelay);
			}
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			List<Recipient> cRecipients = new List<Recipient>();
			foreach (string sName in txtTo.Text.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (sName.Trim().Length > 0)
					cRecipients.Add(new Recipient { UserName = sName.Trim() });
			}
			if (cRecipients.Count == 0)
			{
				txtTo.Focus();
				return;
			}
			SendNotificationResponse oResponse = m_oHelper.SendNotification(cRecipients, txtMessage.Text, chkDue.Checked, dtpDue.Value);
			if (oResponse == null || !oResponse.Success)
			{
				MessageBox.Show(this, oResponse == null ? string.Empty : oResponse.ExceptionMessage, SR.PWSendNotification_DlgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
