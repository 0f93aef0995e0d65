using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.PSLib.ProtectionWeb.Device;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Asks which instrument a firmware package is for and its version before it is uploaded;
    /// both are taken from the package's file name when it has the server's form "type_version".
    /// </summary>
    public class FirmwareVersionDialog : Form
    {
        private ComboBox cmbType;
        private TextBox txtVersion;
        private Button btnOK;
        private Button btnCancel;

        public EFirmwareType FwType
        {
            get { return (EFirmwareType)cmbType.SelectedItem; }
        }

        public Version FwVersion
        {
            get
            {
                Version oVersion;
                return Version.TryParse(txtVersion.Text.Trim(), out oVersion) ? oVersion : null;
            }
        }

        public FirmwareVersionDialog(string sFilename)
        {
            InitializeComponent();
            Text = "Firmware: " + Path.GetFileName(sFilename);
            foreach (EFirmwareType eType in Enum.GetValues(typeof(EFirmwareType)))
                cmbType.Items.Add(eType);

            FirmwareInfo oGuess = FirmwareInfo.FromServerFilename(sFilename);
            cmbType.SelectedItem = oGuess.Type;
            if (oGuess.Version != null)
                txtVersion.Text = oGuess.Version.ToString();
            ValidateInput(null, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            cmbType = new ComboBox();
            txtVersion = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();

            Label lblType = new Label();
            lblType.Text = "Type:";
            lblType.SetBounds(12, 15, 80, 20);
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.SetBounds(100, 12, 200, 24);
            cmbType.SelectedIndexChanged += new EventHandler(ValidateInput);
            Label lblVersion = new Label();
            lblVersion.Text = "Version:";
            lblVersion.SetBounds(12, 47, 80, 20);
            txtVersion.SetBounds(100, 44, 200, 24);
            txtVersion.TextChanged += new EventHandler(ValidateInput);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(144, 84, 75, 26);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(225, 84, 75, 26);

            Controls.AddRange(new Control[] { lblType, cmbType, lblVersion, txtVersion, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(314, 122);
        }

        private void ValidateInput(object oSender, EventArgs e)
        {
            btnOK.Enabled = cmbType.SelectedItem != null && FwVersion != null;
        }
    }
}
