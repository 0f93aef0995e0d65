/*
 * A fixed-size dialog that shows three run settings as radio-button groups. The constructor checks
 * one button per group from its three arguments, and the RunMode, PlaybackRunMode and
 * IncludeStates properties read the choice back from whichever buttons are checked. Each group box
 * holds its own buttons, so the buttons exclude each other only within their group. Run closes the
 * dialog with DialogResult.Yes, Apply with No and Cancel with Cancel, and Enter and Escape act as
 * Run and Cancel. With a Manual start position, the dialog opens at whatever Location it is given.
 */
using System.Windows.Forms;
using System.Drawing;

using Obsaro.F6.Model;


namespace Obsaro.TransWin.Playback
{
	public class SelectRunModeDialog : Form
	{
		#region Private Members

        private Button btnRun;
        private Button btnCancel;
        private GroupBox grpWhenToRun;
        private GroupBox grpRunMode;
        private RadioButton rbRunOnce;
        private RadioButton rbRunContinuous;
        private RadioButton rbRunModeImmediate;
        private RadioButton rbRunModePresetUntil;
        private RadioButton rbRunModeGoAt;
        private GroupBox grpStateTransitions;
        private RadioButton rbRunNormal;
        private RadioButton rbRunNoStates;
        private Button btnApply;
        private System.ComponentModel.Container components = null;

		#endregion Private Members

        #region Constructors

        /// <summary>
        /// The controls must exist before any Checked is set, so InitializeComponent runs first;
        /// the literals are applied last and replace the $-prefixed designer texts.
        /// </summary>
        public SelectRunModeDialog(ERunMode eRunMode, EPlaybackRunMode ePlaybackRunMode, bool bIncludeStates)
        {
            InitializeComponent();

            // An ERunMode value other than these three leaves the group with nothing checked, and
            // RunMode then reports PresetUntil.
            switch(eRunMode)
            {
                case ERunMode.Immediate :
                    rbRunModeImmediate.Checked = true;
                    break;

                case ERunMode.GoAt :
                    rbRunModeGoAt.Checked = true;
                    break;

                case ERunMode.PresetUntil :
                    rbRunModePresetUntil.Checked = true;
                    break;
            }

            // In the same way, any other value checks neither button, and PlaybackRunMode then
            // reports RunContinuously.
            switch(ePlaybackRunMode)
            {
                case EPlaybackRunMode.RunOnce :
                    rbRunOnce.Checked = true;
                    break;

                case EPlaybackRunMode.RunContinuously :
                    rbRunContinuous.Checked = true;
                    break;
            }

            // True checks Run State Transitions and false checks Run Entire Waveform, so
            // IncludeStates returns the same flag if the user changes nothing.
            if( bIncludeStates )
            {
                rbRunNormal.Checked = true;
            }
            else
            {
                rbRunNoStates.Checked = true;
            }

            InitializeLiterals();
        }

        #endregion Constructors

        #region Protected Methods

        /// <summary>
        /// Disposes the designer container only on an explicit dispose; components is never
        /// assigned in this class, so the null check skips it.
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

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnRun = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpWhenToRun = new System.Windows.Forms.GroupBox();
            this.rbRunModeImmediate = new System.Windows.Forms.RadioButton();
            this.rbRunModePresetUntil = new System.Windows.Forms.RadioButton();
            this.rbRunModeGoAt = new System.Windows.Forms.RadioButton();
            this.grpRunMode = new System.Windows.Forms.GroupBox();
            this.rbRunOnce = new System.Windows.Forms.RadioButton();
            this.rbRunContinuous = new System.Windows.Forms.RadioButton();
            this.grpStateTransitions = new System.Windows.Forms.GroupBox();
            this.rbRunNoStates = new System.Windows.Forms.RadioButton();
            this.rbRunNormal = new System.Windows.Forms.RadioButton();
            this.btnApply = new System.Windows.Forms.Button();
            this.grpWhenToRun.SuspendLayout();
            this.grpRunMode.SuspendLayout();
            this.grpStateTransitions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRun.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnRun.Location = new System.Drawing.Point(104, 373);
            this.btnRun.Name = "btnOK";
            this.btnRun.Size = new System.Drawing.Size(84, 30);
            this.btnRun.TabIndex = 3;
            this.btnRun.Text = "$Run";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(194, 373);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "$Cancel";
            // 
            // grpWhenToRun
            // 
            this.grpWhenToRun.Controls.Add(this.rbRunModeImmediate);
            this.grpWhenToRun.Controls.Add(this.rbRunModePresetUntil);
            this.grpWhenToRun.Controls.Add(this.rbRunModeGoAt);
            this.grpWhenToRun.Location = new System.Drawing.Point(14, 12);
            this.grpWhenToRun.Name = "grpWhenToRun";
            this.grpWhenToRun.Size = new System.Drawing.Size(264, 106);
            this.grpWhenToRun.TabIndex = 0;
            this.grpWhenToRun.TabStop = false;
            this.grpWhenToRun.Text = "$When to Run";
            // 
            // rbRunModeImmediate
            // 
            this.rbRunModeImmediate.Location = new System.Drawing.Point(21, 20);
            this.rbRunModeImmediate.Name = "rbRunModeImmediate";
            this.rbRunModeImmediate.Size = new System.Drawing.Size(178, 20);
            this.rbRunModeImmediate.TabIndex = 0;
            this.rbRunModeImmediate.Text = "$Immediately";
            // 
            // rbRunModePresetUntil
            // 
            this.rbRunModePresetUntil.Location = new System.Drawing.Point(21, 72);
            this.rbRunModePresetUntil.Name = "rbRunModePresetUntil";
            this.rbRunModePresetUntil.Size = new System.Drawing.Size(178, 20);
            this.rbRunModePresetUntil.TabIndex = 2;
            this.rbRunModePresetUntil.Text = "$Preset Until";
            // 
            // rbRunModeGoAt
            // 
            this.rbRunModeGoAt.Location = new System.Drawing.Point(21, 46);
            this.rbRunModeGoAt.Name = "rbRunModeGoAt";
            this.rbRunModeGoAt.Size = new System.Drawing.Size(178, 20);
            this.rbRunModeGoAt.TabIndex = 1;
            this.rbRunModeGoAt.Text = "$Go At";
            // 
            // grpRunMode
            // 
            this.grpRunMode.Controls.Add(this.rbRunOnce);
            this.grpRunMode.Controls.Add(this.rbRunContinuous);
            this.grpRunMode.Location = new System.Drawing.Point(14, 140);
            this.grpRunMode.Name = "grpRunMode";
            this.grpRunMode.Size = new System.Drawing.Size(264, 87);
            this.grpRunMode.TabIndex = 1;
            this.grpRunMode.TabStop = false;
            this.grpRunMode.Text = "$How To Run";
            // 
            // rbRunOnce
            // 
            this.rbRunOnce.Location = new System.Drawing.Point(21, 27);
            this.rbRunOnce.Name = "rbRunOnce";
            this.rbRunOnce.Size = new System.Drawing.Size(178, 20);
            this.rbRunOnce.TabIndex = 1;
            this.rbRunOnce.Text = "$Run Once";
            // 
            // rbRunContinuous
            // 
            this.rbRunContinuous.Location = new System.Drawing.Point(21, 53);
            this.rbRunContinuous.Name = "rbRunContinuous";
            this.rbRunContinuous.Size = new System.Drawing.Size(178, 20);
            this.rbRunContinuous.TabIndex = 2;
            this.rbRunContinuous.Text = "$Run Continuously";
            // 
            // grpStateTransitions
            // 
            this.grpStateTransitions.Controls.Add(this.rbRunNoStates);
            this.grpStateTransitions.Controls.Add(this.rbRunNormal);
            this.grpStateTransitions.Location = new System.Drawing.Point(14, 249);
            this.grpStateTransitions.Name = "grpStateTransitions";
            this.grpStateTransitions.Size = new System.Drawing.Size(264, 108);
            this.grpStateTransitions.TabIndex = 2;
            this.grpStateTransitions.TabStop = false;
            this.grpStateTransitions.Text = "$State Transitions";
            // 
            // rbRunNoStates
            // 
            this.rbRunNoStates.Location = new System.Drawing.Point(21, 53);
            this.rbRunNoStates.Name = "rbRunNoStates";
            this.rbRunNoStates.Size = new System.Drawing.Size(189, 49);
            this.rbRunNoStates.TabIndex = 2;
            this.rbRunNoStates.Text = "$Run Entire Waveform";
            // 
            // rbRunNormal
            // 
            this.rbRunNormal.Location = new System.Drawing.Point(21, 27);
            this.rbRunNormal.Name = "rbRunNormal";
            this.rbRunNormal.Size = new System.Drawing.Size(189, 20);
            this.rbRunNormal.TabIndex = 1;
            this.rbRunNormal.Text = "$Run State Transitions";
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnApply.Location = new System.Drawing.Point(14, 373);
            this.btnApply.Name = "button1";
            this.btnApply.Size = new System.Drawing.Size(84, 30);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "$Apply";
            // 
            // SelectRunModeDialog
            // 
            this.AcceptButton = this.btnRun;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(290, 415);
            this.ControlBox = false;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.grpStateTransitions);
            this.Controls.Add(this.grpRunMode);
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
            this.grpRunMode.ResumeLayout(false);
            this.grpStateTransitions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#endregion Protected Methods

        #region Public Properties

        /// <summary>
        /// Tests Immediate, then GoAt, and treats every other case, including no checked button, as
        /// PresetUntil.
        /// </summary>
        public ERunMode RunMode
        {
            get
            {
                if(rbRunModeImmediate.Checked)
                {
                    return ERunMode.Immediate;
                }
                else if(rbRunModeGoAt.Checked)
                {
                    return ERunMode.GoAt;
                }
                else
                {
                    return ERunMode.PresetUntil;
                }
            }
        }

        /// <summary>
        /// Anything other than Run Once being checked, including neither button, reads as
        /// RunContinuously.
        /// </summary>
        public EPlaybackRunMode PlaybackRunMode
        {
            get
            {
                if(rbRunOnce.Checked)
                {
                    return EPlaybackRunMode.RunOnce;
                }
                else
                {
                    return EPlaybackRunMode.RunContinuously;
                }
            }
        }

        /// <summary>
        /// False whenever Run State Transitions is unchecked, whether or not Run Entire Waveform is
        /// checked.
        /// </summary>
        public bool IncludeStates
        {
            get
            {
                return rbRunNormal.Checked;
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// The three button captions come from the CysaRo string table, and the group and option
        /// captions from the unqualified LocalizedStrings table; each line overwrites text set in
        /// InitializeComponent.
        /// </summary>
        private void InitializeLiterals()
        {
            btnRun.Text                   = CysaRo.LocalizedStrings.SR.BtnRun;
            btnCancel.Text                = CysaRo.LocalizedStrings.SR.BtnCancel;
            btnApply.Text                 = CysaRo.LocalizedStrings.SR.BtnApply;
            grpWhenToRun.Text             = LocalizedStrings.SR.RunMode_When;
            rbRunModeImmediate.Text       = LocalizedStrings.SR.RunMode_Immediate;
            rbRunModePresetUntil.Text     = LocalizedStrings.SR.RunMode_PresetUntil;
            rbRunModeGoAt.Text            = LocalizedStrings.SR.RunMode_GoAt;
            grpRunMode.Text               = LocalizedStrings.SR.RunMode_HowToRun;
            rbRunOnce.Text                = LocalizedStrings.SR.RunMode_RunOnce;
            rbRunContinuous.Text          = LocalizedStrings.SR.RunMode_RunContinuously;
            grpStateTransitions.Text      = LocalizedStrings.SR.RunMode_StateTransitions;
            rbRunNoStates.Text            = LocalizedStrings.SR.RunMode_RunEntireWaveform;
            rbRunNormal.Text              = LocalizedStrings.SR.RunMode_RunStateTransitions;
        }

        #endregion Private Methods
	} // class SelectRunModeDialog
} // namespace Obsaro.TransWin.Playback
