using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.ProtectionWeb.Device;
using SR = Obsaro.PSLib.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Lists the firmware packages kept on the ProtectionWeb server. To pick one (OK gives
    /// SelectedFirmware) or, when managing, to delete packages.
    /// </summary>
    public class FirmwareSelectionDialog : Form
    {
        private ProtectionWebServicesHelper m_oHelper;
        private bool m_bManage;

        private ListView lvFirmware;
        private Button btnOK;
        private Button btnCancel;
        private Button btnDelete;

        /// <summary>
        /// The package chosen in the list; null when none is.
        /// </summary>
        public FirmwareInfo SelectedFirmware
        {
            get { return lvFirmware.SelectedItems.Count == 1 ? (FirmwareInfo)lvFirmware.SelectedItems[0].Tag : null; }
        }

        public FirmwareSelectionDialog(Control oOwner, ProtectionWebServicesHelper oHelper, bool bManage)
        {
            m_oHelper = oHelper;
            m_bManage = bManage;
            InitializeComponent();
            if (oOwner != null)
                Font = oOwner.Font;
            Text = bManage ? "Manage Firmware Versions" : "Select Firmware";
            btnDelete.Visible = bManage;
            btnOK.Visible = !bManage;
            btnCancel.Text = bManage ? "Close" : "Cancel";
            LoadList();
        }

        private void InitializeComponent()
        {
            lvFirmware = new ListView();
            btnOK = new Button();
            btnCancel = new Button();
            btnDelete = new Button();

            lvFirmware.Dock = DockStyle.Fill;
            lvFirmware.View = View.Details;
            lvFirmware.FullRowSelect = true;
            lvFirmware.HideSelection = false;
            lvFirmware.Columns.Add("Type", 160);
            lvFirmware.Columns.Add("Version", 120);
            lvFirmware.Columns.Add("File", 200);
            lvFirmware.SelectedIndexChanged += new EventHandler(lvFirmware_SelectedIndexChanged);
            lvFirmware.DoubleClick += new EventHandler(lvFirmware_DoubleClick);

            FlowLayoutPanel oButtons = new FlowLayoutPanel();
            oButtons.FlowDirection = FlowDirection.RightToLeft;
            oButtons.Dock = DockStyle.Bottom;
            oButtons.Height = 36;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Text = "OK";
            btnOK.Enabled = false;
            btnOK.DialogResult = DialogResult.OK;
            btnDelete.Text = "Delete";
            btnDelete.Enabled = false;
            btnDelete.Click += new EventHandler(btnDelete_Click);
            oButtons.Controls.Add(btnCancel);
            oButtons.Controls.Add(btnOK);
            oButtons.Controls.Add(btnDelete);

            Controls.Add(lvFirmware);
            Controls.Add(oButtons);
            CancelButton = btnCancel;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 320);
        }

        private void LoadList()
        {
            lvFirmware.Items.Clear();
            List<FirmwareInfo> cFiles;
            GetClientFileListResponse oResponse = m_oHelper.GetFirmwareList(out cFiles);
            if (cFiles == null)
            {
                string sError = (null == oResponse ? SR.FWAdmin_UnknownError : SR.FWAdmin_ListError(oResponse.ExceptionMessage));
                MessageBox.Show(this, sError, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            foreach (FirmwareInfo oInfo in cFiles)
            {
                if (oInfo == null)
                    continue;
                ListViewItem oItem = new ListViewItem(oInfo.Type.ToString());
                oItem.SubItems.Add(oInfo.Version == null ? string.Empty : oInfo.Version.ToString());
                oItem.SubItems.Add(oInfo.MakeServerFilename());
                oItem.Tag = oInfo;
                lvFirmware.Items.Add(oItem);
            }
        }

        private void lvFirmware_SelectedIndexChanged(object oSender, EventArgs e)
        {
            btnOK.Enabled = SelectedFirmware != null;
            btnDelete.Enabled = SelectedFirmware != null;
        }

        private void lvFirmware_DoubleClick(object oSender, EventArgs e)
        {
            if (!m_bManage && SelectedFirmware != null)
                DialogResult = DialogResult.OK;
        }

        private void btnDelete_Click(object oSender, EventArgs e)
        {
            FirmwareInfo oInfo = SelectedFirmware;
            if (oInfo == null)
                return;
            if (DialogResult.Yes != MessageBox.Show(this, "Delete " + oInfo.MakeServerFilename() + "?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;
            DeleteFileResponse oResponse = m_oHelper.DeleteFirmwareFile(oInfo);
            if (null == oResponse || !oResponse.Success)
            {
                string sError = (null == oResponse ? SR.FWAdmin_UnknownError : SR.FWAdmin_DeleteError(oResponse.ExceptionMessage));
                MessageBox.Show(this, sError, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            LoadList();
        }
    }
}
