using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Communications;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Checks a firmware package against the version in the instrument, or programs it into the
    /// instrument's flash, on the channel the tools panel opened. The flash loader runs on a
    /// background worker and reports each step here.
    /// </summary>
    public class FirmwareUpdateDialog : Form
    {
        private F6Dispatcher m_oDispatcher;
        private FChannel m_oChannel;
        private BackgroundWorker m_oWorker;
        private bool m_bVerifyOnly;

        public FirmwareUpdateDialog(F6Dispatcher oDispatcher, FChannel oChannel)
        {
            m_oDispatcher = oDispatcher;
            m_oChannel = oChannel;
            InitializeComponent();
            InitializeLiterals();

            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnVerify.Click += new EventHandler(btnVerify_Click);
            btnUpdate.Click += new EventHandler(btnUpdate_Click);
            txtFile.TextChanged += new EventHandler(txtFile_TextChanged);
            EnableButtons(true);
        }

        /// <summary>
        /// The last step reported: Done after a programmed package, Error after a failure.
        /// </summary>
        public EFlashProgress LastProgress { get; private set; }

        public bool IsBusy
        {
            get { return m_oWorker != null && m_oWorker.IsBusy; }
        }

        private void InitializeLiterals()
        {
            this.Text = SR.FirmwareUpdateDialog_Title;
            lblFile.Text = SR.FirmwareUpdateDialog_File;
            btnBrowse.Text = SR.FirmwareUpdateDialog_Browse;
            btnVerify.Text = SR.FirmwareUpdateDialog_Verify;
            btnUpdate.Text = SR.FirmwareUpdateDialog_Update;
            btnClose.Text = CysaRo.LocalizedStrings.SR.BtnClose;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog oFileDialog = new OpenFileDialog())
            {
                oFileDialog.Filter = SR.FirmwareUpdateDialog_FileFilter;
                oFileDialog.RestoreDirectory = true;
                if (oFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFile.Text = oFileDialog.FileName;
                }
            }
        }

        private void txtFile_TextChanged(object sender, EventArgs e)
        {
            EnableButtons(true);
        }

        private void btnVerify_Click(object sender, EventArgs e)
        {
            Run(true);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            Run(false);
        }

        private void Run(bool bVerifyOnly)
        {
            m_bVerifyOnly = bVerifyOnly;
            lstStatus.Items.Clear();
            progBar.Value = 0;
            EnableButtons(false);

            m_oWorker = new BackgroundWorker();
            m_oWorker.WorkerReportsProgress = true;
            m_oWorker.WorkerSupportsCancellation = true;
            m_oWorker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            m_oWorker.ProgressChanged += new ProgressChangedEventHandler(Worker_ProgressChanged);
            m_oWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            m_oWorker.RunWorkerAsync(new FlashLoaderProgram(m_oChannel, txtFile.Text, bVerifyOnly));
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            FlashLoaderProgram oProgram = (FlashLoaderProgram)e.Argument;
            e.Result = oProgram.UploadFirmware((BackgroundWorker)sender, e);
        }

        /// <summary>
        /// Each step's message is listed; the bar follows the step's place in EFlashProgress.
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            FlashStatus oStatus = e.UserState as FlashStatus;
            if (oStatus == null)
            {
                return;
            }
            LastProgress = oStatus.FlashProgress;
            if (lstStatus.Items.Count == 0 || (string)lstStatus.Items[lstStatus.Items.Count - 1] != oStatus.Message)
            {
                lstStatus.Items.Add(oStatus.Message);
                lstStatus.TopIndex = lstStatus.Items.Count - 1;
            }
            if (oStatus.FlashProgress != EFlashProgress.Error)
            {
                progBar.Value = Math.Min(progBar.Maximum, (int)oStatus.FlashProgress * progBar.Maximum / (int)EFlashProgress.Done);
            }
        }

        /// <summary>
        /// A programmed instrument restarts on its new firmware, so the connection verified
        /// before is dropped and the next use verifies it again.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                LastProgress = EFlashProgress.Error;
                lstStatus.Items.Add(e.Error.Message);
            }
            else if (!m_bVerifyOnly && (e.Result as bool? ?? false))
            {
                m_oDispatcher.HandleInstrumentFailure();
            }
            EnableButtons(true);
        }

        private void EnableButtons(bool bEnable)
        {
            bool bHasFile = !string.IsNullOrEmpty(txtFile.Text);
            btnBrowse.Enabled = bEnable;
            btnVerify.Enabled = btnUpdate.Enabled = bEnable && bHasFile;
            btnClose.Enabled = bEnable;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The flash is left half written if the worker is stopped midway.
            if (IsBusy)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private IContainer components = null;
        private Label lblFile;
        private TextBox txtFile;
        private Button btnBrowse;
        private Button btnVerify;
        private Button btnUpdate;
        private Button btnClose;
        private ProgressBar progBar;
        private ListBox lstStatus;

        private void InitializeComponent()
        {
            this.lblFile = new Label();
            this.txtFile = new TextBox();
            this.btnBrowse = new Button();
            this.btnVerify = new Button();
            this.btnUpdate = new Button();
            this.btnClose = new Button();
            this.progBar = new ProgressBar();
            this.lstStatus = new ListBox();
            this.SuspendLayout();
            //
            // lblFile
            //
            this.lblFile.Location = new Point(12, 15);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new Size(90, 20);
            this.lblFile.Text = "$Package";
            this.lblFile.TextAlign = ContentAlignment.MiddleRight;
            //
            // txtFile
            //
            this.txtFile.Location = new Point(108, 15);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new Size(330, 20);
            this.txtFile.TabIndex = 0;
            //
            // btnBrowse
            //
            this.btnBrowse.Location = new Point(444, 13);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(90, 24);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "$Browse...";
            //
            // lstStatus
            //
            this.lstStatus.Location = new Point(12, 48);
            this.lstStatus.Name = "lstStatus";
            this.lstStatus.Size = new Size(522, 134);
            this.lstStatus.TabIndex = 2;
            //
            // progBar
            //
            this.progBar.Location = new Point(12, 190);
            this.progBar.Name = "progBar";
            this.progBar.Size = new Size(522, 18);
            //
            // btnVerify
            //
            this.btnVerify.Location = new Point(12, 220);
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.Size = new Size(120, 26);
            this.btnVerify.TabIndex = 3;
            this.btnVerify.Text = "$Verify Version";
            //
            // btnUpdate
            //
            this.btnUpdate.Location = new Point(138, 220);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(120, 26);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "$Update";
            //
            // btnClose
            //
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(444, 220);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(90, 26);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "$Close";
            //
            // FirmwareUpdateDialog
            //
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(546, 258);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lstStatus);
            this.Controls.Add(this.progBar);
            this.Controls.Add(this.btnVerify);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareUpdateDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "$Firmware Update";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
