using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.F6.Calibration
{
    /// <summary>
    /// Shows the calibration log, one entry a line, in a read-only text box.
    /// </summary>
    public class CalibrationLogDialog : Form
    {
        private IContainer components;
        private TextBox txtLog;
        private Button btnClose;

        public CalibrationLogDialog()
        {
            InitializeComponent();
            btnClose.Click += btnClose_Click;
        }

        /// <summary>
        /// The entries come with their own line ends.
        /// </summary>
        public void AddTextLine(string sLine)
        {
            txtLog.AppendText(sLine);
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            txtLog = new TextBox();
            btnClose = new Button();
            this.SuspendLayout();
            txtLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtLog.Location = new Point(12, 12);
            txtLog.Multiline = true;
            txtLog.Name = "txtLog";
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Both;
            txtLog.WordWrap = false;
            txtLog.Font = new Font(FontFamily.GenericMonospace, 8.25F);
            txtLog.Size = new Size(600, 380);
            txtLog.TabIndex = 0;
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new Point(537, 402);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "Close";
            this.ClientSize = new Size(624, 437);
            this.Controls.Add(txtLog);
            this.Controls.Add(btnClose);
            this.MinimizeBox = false;
            this.Name = "CalibrationLogDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Calibration Log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
