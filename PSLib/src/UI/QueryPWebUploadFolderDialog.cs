using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Navigation;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Asks the ProtectionWeb database that the selected devices are moved to: the tree of the
	/// databases the user may upload to. OK needs a database chosen.
	/// </summary>
	public class QueryPWebUploadFolderDialog : Form, IPWebTreeListener
	{
		private DbTreeControl m_oTreeControl;
		private Label lblCount;
		private Button btnOK;
		private Button btnCancel;

		public QueryPWebUploadFolderDialog(int icItems)
		{
			Text = SR.PWebTree_UploadFolder;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 420);

			lblCount = new Label { Text = icItems > 1 ? SR.PWebTree_MoveCount(icItems) : SR.PWebTree_MoveOne, Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
			m_oTreeControl = new DbTreeControl(ProtectionWebServicesHelper.SingletonInstance, ESyncDbSelection.None, this, ERequiredPrivilegeMask.Upload);
			m_oTreeControl.ComboVisible = false;
			m_oTreeControl.MenusEnabled = false;
			m_oTreeControl.Dock = DockStyle.Fill;
			Panel pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
			btnOK = new Button { Text = "OK", Location = new Point(190, 8), Width = 75, Anchor = AnchorStyles.Top | AnchorStyles.Right, Enabled = false };
			btnCancel = new Button { Text = "Cancel", Location = new Point(275, 8), Width = 75, Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
			pnlButtons.Controls.AddRange(new Control[] { btnOK, btnCancel });
			Controls.Add(m_oTreeControl);
			Controls.Add(lblCount);
			Controls.Add(pnlButtons);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			btnOK.Click += new EventHandler(btnOK_Click);
		}

		/// <summary>
		/// The database chosen; Guid.Empty while none is.
		/// </summary>
		public Guid DatabaseID
		{
			get
			{
				DatabaseInfo oInfo = m_oTreeControl.SelectedNode == null ? null : m_oTreeControl.SelectedNode.Tag as DatabaseInfo;
				return oInfo == null ? Guid.Empty : oInfo.Id;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			m_oTreeControl.Rebuild();
		}

		public void HandleFolderSelectionChange(object oDbInfo, EDbTreeControlAction eAction)
		{
			btnOK.Enabled = DatabaseID != Guid.Empty;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (DatabaseID == Guid.Empty)
			{
				MessageBox.Show(this, SR.PWebBulk_DBRequired, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
