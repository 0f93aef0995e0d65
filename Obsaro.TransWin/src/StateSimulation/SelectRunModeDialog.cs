/*
 * Modal picker for when a test runs: immediately, Go At or Preset Until. The constructor ticks the
 * radio button for the given mode and RunMode reads the choice back. Run closes with
 * DialogResult.Yes, Apply with No and Cancel with Cancel, so the caller tells run, apply and
 * cancel apart by the result.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.F6.Model;
using CysaRo.LocalizedStrings;

namespace Obsaro.TransWin.StateSimulation
{
    public class SelectRunModeDialog : System.Windows.Forms.Form
    {
        #region Control members

        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpWhenToRun;
        private System.Windows.Forms.RadioButton rbRunModeImmediate;
        private System.Windows.Forms.RadioButton rbRunModePresetUntil;
        private System.Windows.Forms.RadioButton rbRunModeGoAt;
        private System.Windows.Forms.Button btnApply;
        private System.ComponentModel.Container components = null;

        #endregion
		/// <summary>
		/// A mode outside the three cases leaves every radio button unchecked, and RunMode then
		/// reports PresetUntil.
		/// </summary>
		public SelectRunModeDialog(
            ERunMode eRunMode)
		{
			InitializeComponent();

			// Must follow InitializeComponent, which sets the "$" placeholder texts that these
			// localized strings replace.
			InitializeLiterals();
            switch (eRunMode)
            {
                case ERunMode.Immediate:
                    rbRunModeImmediate.Checked = true;
                    break;
                case ERunMode.GoAt:
                    rbRunModeGoAt.Checked = true;
                    break;
                case ERunMode.PresetUntil:
                    rbRunModePresetUntil.Checked = true;
                    break;
            }
		}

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
            this.btnApply = new System.Windows.Forms.Button();
            this.grpWhenToRun.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRun
            // 
            this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRun.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnRun.Location = new System.Drawing.Point(104, 130);
            this.btnRun.Name = "btnOK";
            this.btnRun.Size = new System.Drawing.Size(84, 30);
            this.btnRun.TabIndex = 3;
            this.btnRun.Text = "$Run";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(194, 130);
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
            this.grpWhenToRun.Text = "$When To Run";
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
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnApply.Location = new System.Drawing.Point(14, 130);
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
            this.ClientSize = new System.Drawing.Size(290, 172);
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
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Checks Immediate, then GoAt; any other state, including none checked, reads as
        /// PresetUntil.
        /// </summary>
        public ERunMode RunMode
        {
            get
            {
                if (rbRunModeImmediate.Checked)
                    return ERunMode.Immediate;
                else if (rbRunModeGoAt.Checked)
                    return ERunMode.GoAt;
                else
                    return ERunMode.PresetUntil;
            }
        }

		/// <summary>
		/// Initializes the literals in the control.
		/// </summary>
		private void InitializeLiterals()
		{
			// Just so they show up under the Literals dialog.
			btnRun.Text = SR.BtnRun;
			btnCancel.Text = SR.BtnCancel;
            btnApply.Text = SR.BtnApply;

            // The group and radio texts come from a different SR class than the button texts
            // above.
            grpWhenToRun.Text = LocalizedStrings.SR.RunMode_When;
            rbRunModeImmediate.Text = LocalizedStrings.SR.RunMode_Immediate;
            rbRunModePresetUntil.Text = LocalizedStrings.SR.RunMode_PresetUntil;
            rbRunModeGoAt.Text = LocalizedStrings.SR.RunMode_GoAt;
		}
		
	}
}
