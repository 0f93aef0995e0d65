using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.F6.Calibration
{
    /// <summary>
    /// Asks for the instrument serial number to write to the unit.
    /// </summary>
    public class SetSerialNumberDialog : Form
    {
        private TextBox m_txtSerialNumber = new TextBox();

        public SetSerialNumberDialog()
        {
            Text = "Set Serial Number";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 110);

            Label lblSerialNumber = new Label();
            lblSerialNumber.Text = "Serial number";
            lblSerialNumber.SetBounds(12, 17, 100, 20);
            m_txtSerialNumber.SetBounds(116, 14, 170, 24);

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(130, 72, 75, 26);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(211, 72, 75, 26);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblSerialNumber, m_txtSerialNumber, btnOK, btnCancel });
        }

        public string SerialNumber
        {
            get { return m_txtSerialNumber.Text.Trim(); }
            set { m_txtSerialNumber.Text = value ?? string.Empty; }
        }
    }
}
