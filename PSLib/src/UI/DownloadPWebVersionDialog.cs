using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Obsaro.IO;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Navigation;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Lists the archived versions of a ProtectionWeb device and saves the one chosen to a file.
	/// </summary>
	public class DownloadPWebVersionDialog : Form
	{
		private readonly ProtectionWebDeviceDescriptor m_oDevice;
		private ListView lvVersions;
		private Button btnDownload;
		private Button btnClose;

		public DownloadPWebVersionDialog(IFileDescriptor[] aoDescriptors)
		{
			m_oDevice = aoDescriptors.Length > 0 ? aoDescriptors[0] as ProtectionWebDeviceDescriptor : null;

			Text = m_oDevice == null ? SR.DownloadVersion_Title : SR.DownloadVersion_Title + " - " + m_oDevice.Name;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(460, 320);

			lvVersions = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Dock = DockStyle.Fill };
			lvVersions.Columns.Add(SR.DownloadVersion_Ver, 120);
			lvVersions.Columns.Add(Obsaro.F6.LocalizedStrings.SR.FileBrowserColumn_Uploaded, 180);
			lvVersions.Columns.Add(Obsaro.F6.LocalizedStrings.SR.FileBrowserColumn_CreatedBy, 140);
			Panel pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 40, Width = ClientSize.Width };
			btnDownload = new Button { Text = SR.BtnDownload, Location = new Point(290, 8), Width = 75, Anchor = AnchorStyles.Top | AnchorStyles.Right, Enabled = false };
			btnClose = new Button { Text = "Close", Location = new Point(375, 8), Width = 75, Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
			pnlButtons.Controls.AddRange(new Control[] { btnDownload, btnClose });
			Controls.Add(lvVersions);
			Controls.Add(pnlButtons);
			CancelButton = btnClose;

			lvVersions.SelectedIndexChanged += delegate { btnDownload.Enabled = lvVersions.SelectedItems.Count == 1; };
			lvVersions.DoubleClick += new EventHandler(btnDownload_Click);
			btnDownload.Click += new EventHandler(btnDownload_Click);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ArchiveDeviceInfo[] aoVersions = m_oDevice == null ? null : ProtectionWebServicesHelper.SingletonInstance.GetArchiveVersions(m_oDevice.DeviceID);
			if (aoVersions == null || aoVersions.Length == 0)
			{
				lvVersions.Items.Add(new ListViewItem(SR.DownloadVersion_None));
				lvVersions.Enabled = false;
				return;
			}
			foreach (ArchiveDeviceInfo oVersion in aoVersions)
			{
				ListViewItem oItem = new ListViewItem(new string[] { oVersion.Version ?? string.Empty,
					oVersion.Archived_utc.HasValue ? oVersion.Archived_utc.Value.ToLocalTime().ToString() : string.Empty,
					oVersion.ArchivedBy ?? string.Empty });
				oItem.Tag = oVersion;
				lvVersions.Items.Add(oItem);
			}
		}

		private void btnDownload_Click(object sender, EventArgs e)
		{
			if (lvVersions.SelectedItems.Count != 1)
				return;
			ArchiveDeviceInfo oVersion = lvVersions.SelectedItems[0].Tag as ArchiveDeviceInfo;
			if (oVersion == null)
				return;

			string sPath;
			using (SaveFileDialog oDialog = new SaveFileDialog())
			{
				oDialog.Filter = "ProtectionSuite files (*.psx)|*.psx";
				oDialog.DefaultExt = "psx";
				oDialog.FileName = Obsaro.Util.FileHelper.MakeValidFileName(m_oDevice.Name + " " + oVersion.Version);
				if (oDialog.ShowDialog(this) != DialogResult.OK)
					return;
				sPath = oDialog.FileName;
			}

			Cursor = Cursors.WaitCursor;
			try
			{
				using (MemoryStream oStream = ProtectionWebServicesHelper.SingletonInstance.DownloadArchivePackage(oVersion.DeviceVersionId, oVersion.DatabaseId))
				{
					if (oStream == null)
					{
						MessageBox.Show(this, SR.Dispatcher_RelayDownloadFailed(m_oDevice.Name), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					File.WriteAllBytes(sPath, oStream.ToArray());
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
