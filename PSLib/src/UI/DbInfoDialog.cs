using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.ProtectionWeb.Navigation;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Shows a ProtectionWeb database's name, description and device count; an administrator of
    /// the database may change the name and description, which OK writes back to the info.
    /// </summary>
    public class DbInfoDialog : Form
    {
        private DatabaseInfo m_oInfo;

        private TextBox txtName;
        private TextBox txtDescription;
        private Label lblDevices;
        private Button btnOK;
        private Button btnCancel;

        public DbInfoDialog(DatabaseInfo oInfo)
        {
            m_oInfo = oInfo;
            InitializeComponent();

            bool bCanEdit = oInfo.Permissions != null && oInfo.Permissions.UserIsAdmin;
            Text = oInfo.Name;
            txtName.Text = oInfo.Name;
            txtDescription.Text = oInfo.Description;
            txtName.ReadOnly = !bCanEdit;
            txtDescription.ReadOnly = !bCanEdit;
            lblDevices.Text = "Devices: " + oInfo.NumberOfDevicesInDatabase;
        }

        private void InitializeComponent()
        {
            txtName = new TextBox();
            txtDescription = new TextBox();
            lblDevices = new Label();
            btnOK = new Button();
            btnCancel = new Button();

            Label lblName = new Label();
            lblName.Text = "Name:";
            lblName.SetBounds(12, 15, 90, 20);
            txtName.SetBounds(108, 12, 260, 24);
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            Label lblDescription = new Label();
            lblDescription.Text = "Description:";
            lblDescription.SetBounds(12, 47, 90, 20);
            txtDescription.Multiline = true;
            txtDescription.SetBounds(108, 44, 260, 70);
            lblDevices.SetBounds(12, 124, 356, 20);
            btnOK.Text = "OK";
            btnOK.SetBounds(212, 152, 75, 26);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(293, 152, 75, 26);

            Controls.AddRange(new Control[] { lblName, txtName, lblDescription, txtDescription, lblDevices, btnOK, btnCancel });
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(382, 190);
        }

        private void txtName_TextChanged(object oSender, EventArgs e)
        {
            btnOK.Enabled = txtName.Text.Trim().Length > 0;
        }

        private void btnOK_Click(object oSender, EventArgs e)
        {
            if (!txtName.ReadOnly)
            {
                m_oInfo.Name = txtName.Text.Trim();
                m_oInfo.Description = txtDescription.Text;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
