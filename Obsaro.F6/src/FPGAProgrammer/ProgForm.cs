using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.F6.FPGAProgrammer
{
    /// <summary>
    /// Progress dialog shown over the programmer while a background worker runs. Cancel asks the
    /// worker to stop; the caller's completion handler closes the dialog.
    /// </summary>
    public class ProgForm : Form
    {
        private Form parent;
        private BackgroundWorker worker;
        private IContainer components;
        private Label lblStatus;
        private ProgressBar progBar;
        private Button btnCancel;

        public ProgForm(Form Parent, BackgroundWorker bw, string Text)
        {
            InitializeComponent();
            parent = Parent;
            worker = bw;
            this.Text = Text;
            lblStatus.Text = Text;
            Load += ProgForm_Load;
            btnCancel.Click += btnCancel_Click;
        }

        /// <summary>
        /// Percent is clamped to the bar's 0..100.
        /// </summary>
        public void UpdateProgress(int Percent, string Status)
        {
            progBar.Value = Math.Max(progBar.Minimum, Math.Min(progBar.Maximum, Percent));
            lblStatus.Text = Status;
        }

        void ProgForm_Load(object sender, EventArgs e)
        {
            SetDesktopLocation(parent.DesktopLocation.X + parent.DesktopBounds.Width / 2 - this.DesktopBounds.Width / 2,
                parent.DesktopLocation.Y + parent.DesktopBounds.Height / 2 - this.DesktopBounds.Height / 2);
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            if (worker.WorkerSupportsCancellation)
                worker.CancelAsync();
            btnCancel.Enabled = false;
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
            lblStatus = new Label();
            progBar = new ProgressBar();
            btnCancel = new Button();
            this.SuspendLayout();
            lblStatus.Location = new Point(12, 9);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(296, 20);
            lblStatus.TabIndex = 0;
            progBar.Location = new Point(12, 32);
            progBar.Name = "progBar";
            progBar.Size = new Size(296, 23);
            progBar.TabIndex = 1;
            btnCancel.Location = new Point(233, 64);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(320, 96);
            this.ControlBox = false;
            this.Controls.Add(lblStatus);
            this.Controls.Add(progBar);
            this.Controls.Add(btnCancel);
            this.Name = "ProgForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
