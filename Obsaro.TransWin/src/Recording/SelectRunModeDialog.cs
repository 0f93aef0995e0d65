/*
 * Lets the user choose whether data collection starts manually or after a delay in seconds, and
 * returns the choice through read-only properties. The constructor seeds the radio buttons and
 * delay box from the caller's values, and the caller reads RecordingRunMode and DelaySeconds after
 * the dialog closes. Run, Apply and Cancel close it with DialogResult Yes, No and Cancel, so the
 * caller tells them apart by that result. radRunMode_CheckedChanged keeps the delay box enabled
 * only while the delay option is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Obsaro.F6.Model;
using CysaRo.LocalizedStrings;
using Obsaro.TransWin.LocalizedStrings;

namespace Obsaro.TransWin.Recording
{
	/// <summary>
	/// Displays a dialog allowing the user to customize the start/stop times for recording.
	/// </summary>
    public class SelectRunModeDialog : Form
    {
        #region Private Member Variables

        private Button btnRun;
        private Button btnCancel;
        private System.Windows.Forms.GroupBox grpWhenToRun;
        private RadioButton rbRunModeManual;
        private RadioButton rbRunModeDelay;
        private Label lblSeconds;
        private Button btnApply;

        private System.ComponentModel.Container components = null;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox txtDelaySeconds;

        #endregion


		/// <summary>
		/// Initializes the dialog with the given run mode and delay in seconds.
		/// </summary>		
        public SelectRunModeDialog(ERecordingRunMode eRunMode, int iDelaySeconds)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it overwrites the designer's placeholder
            // texts on controls created there.
            InitializeLiterals();

            txtDelaySeconds.IntegerValue = iDelaySeconds;

            // Checking rbRunModeDelay raises its CheckedChanged, which enables the delay box that
            // the designer creates disabled. For Manual the box stays disabled. Any other mode
            // checks neither button, and RecordingRunMode then reports Delay.
            switch (eRunMode)
            {
                case ERecordingRunMode.Manual: rbRunModeManual.Checked = true; break;
                case ERecordingRunMode.Delay: rbRunModeDelay.Checked = true; break;
            }
        }

        #region Initialize Literals and Settings


        /// <summary>
        /// Assigns language phrases to the controls on this form.
        /// </summary>
        private void InitializeLiterals()
        {
            btnRun.Text = CysaRo.LocalizedStrings.SR.BtnRun;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
            btnApply.Text = CysaRo.LocalizedStrings.SR.BtnApply;
            grpWhenToRun.Text = Obsaro.TransWin.LocalizedStrings.SR.RunMode_WhenToCollectData;
            lblSeconds.Text = Obsaro.TransWin.LocalizedStrings.SR.RunMode_seconds;
            rbRunModeManual.Text = Obsaro.TransWin.LocalizedStrings.SR.RunMode_Manually;
            rbRunModeDelay.Text = Obsaro.TransWin.LocalizedStrings.SR.RunMode_Afterwaiting;
        }
        #endregion

        #region Accessors

        public ERecordingRunMode RecordingRunMode
        {
            get 
            {
                // Every state other than Manual being checked maps to Delay, including the case
                // where neither button is checked.
                if (rbRunModeManual.Checked)
                    return ERecordingRunMode.Manual;

                return ERecordingRunMode.Delay;
            }
        }

        public int DelaySeconds
        {
            // IntegerValue is a long and is narrowed to int here. The designer sets MinValue to 0.
            get { return (int)txtDelaySeconds.IntegerValue; }
        }

        #endregion

        #region protected

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRun = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpWhenToRun = new System.Windows.Forms.GroupBox();
            this.txtDelaySeconds = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.rbRunModeManual = new System.Windows.Forms.RadioButton();
            this.rbRunModeDelay = new System.Windows.Forms.RadioButton();
            this.btnApply = new System.Windows.Forms.Button();
            this.grpWhenToRun.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDelaySeconds)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRun
            // 
            this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRun.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnRun.Location = new System.Drawing.Point(105, 146);
            this.btnRun.Name = "btnOK";
            this.btnRun.Size = new System.Drawing.Size(84, 30);
            this.btnRun.TabIndex = 3;
            this.btnRun.Text = "$Run";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(195, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "$Cancel";
            // 
            // grpWhenToRun
            // 
            this.grpWhenToRun.Controls.Add(this.txtDelaySeconds);
            this.grpWhenToRun.Controls.Add(this.lblSeconds);
            this.grpWhenToRun.Controls.Add(this.rbRunModeManual);
            this.grpWhenToRun.Controls.Add(this.rbRunModeDelay);
            this.grpWhenToRun.Location = new System.Drawing.Point(15, 13);
            this.grpWhenToRun.Name = "grpWhenToRun";
            this.grpWhenToRun.Size = new System.Drawing.Size(264, 119);
            this.grpWhenToRun.TabIndex = 0;
            this.grpWhenToRun.TabStop = false;
            this.grpWhenToRun.Text = "$When To Collect Data";
            // 
            // txtDelaySeconds
            // 
            this.txtDelaySeconds.Enabled = false;
            this.txtDelaySeconds.IntegerValue = ((long)(60));
            this.txtDelaySeconds.Location = new System.Drawing.Point(21, 85);
            this.txtDelaySeconds.MinValue = ((long)(0));
            this.txtDelaySeconds.Name = "txtDelaySeconds";
            this.txtDelaySeconds.NegativeInputPendingOnSelectAll = false;
            this.txtDelaySeconds.NullString = "0";
            this.txtDelaySeconds.OverflowIndicatorToolTipText = null;
            this.txtDelaySeconds.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.txtDelaySeconds.Size = new System.Drawing.Size(100, 25);
            this.txtDelaySeconds.TabIndex = 4;
            // 
            // lblSeconds
            // 
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Location = new System.Drawing.Point(127, 92);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(69, 18);
            this.lblSeconds.TabIndex = 3;
            this.lblSeconds.Text = "$seconds";
            // 
            // rbRunModeManual
            // 
            this.rbRunModeManual.Location = new System.Drawing.Point(21, 20);
            this.rbRunModeManual.Name = "rbRunModeManual";
            this.rbRunModeManual.Size = new System.Drawing.Size(178, 27);
            this.rbRunModeManual.TabIndex = 0;
            this.rbRunModeManual.Text = "$Manually";
            // 
            // rbRunModeDelay
            // 
            this.rbRunModeDelay.Location = new System.Drawing.Point(21, 53);
            this.rbRunModeDelay.Name = "rbRunModeDelay";
            this.rbRunModeDelay.Size = new System.Drawing.Size(178, 29);
            this.rbRunModeDelay.TabIndex = 1;
            this.rbRunModeDelay.Text = "$After waiting";
            this.rbRunModeDelay.CheckedChanged += new System.EventHandler(this.radRunMode_CheckedChanged);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnApply.Location = new System.Drawing.Point(15, 146);
            this.btnApply.Name = "button1";
            this.btnApply.Size = new System.Drawing.Size(84, 30);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "$Apply";
            // 
            // SelectRunModeDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(295, 188);
            this.ControlBox = false;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.grpWhenToRun);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRun);
            this.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectRunModeDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.grpWhenToRun.ResumeLayout(false);
            this.grpWhenToRun.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDelaySeconds)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// This handler is wired only to rbRunModeDelay. Both radio buttons share grpWhenToRun, so
        /// selecting Manual unchecks Delay, which also raises this event and disables the box.
        /// </summary>
        private void radRunMode_CheckedChanged(object sender, EventArgs e)
        {
            txtDelaySeconds.Enabled = rbRunModeDelay.Checked;
        }
    }
}
