/*
 * Lets the user choose when a state-simulation test runs: immediately, at a set go-at time, or
 * with preset-until. The constructor checks one radio button from the test's IsPresetUntil and
 * IsGoAt flags. OnClosed writes the chosen button back into those two flags when the dialog closes
 * through Run or Apply.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.F6.Model;
using F6SR = Obsaro.F6.LocalizedStrings.SR;
using CysaRo.LocalizedStrings;

namespace Obsaro.F6.UI
{
	public class SelectSSimRunModeDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblWhenToRun;
		private System.Windows.Forms.RadioButton rbRunModeImmediate;
		private System.Windows.Forms.RadioButton rbRunModePresetUntil;
		private RadioButton rbRunModeGoAt;
		/// <summary>
		/// The test whose flags seed the radio buttons and receive the choice on close; it has no
		/// immediate flag, so both flags false means immediate.
		/// </summary>
		private IStateSimulationTest m_oTest;

		public SelectSSimRunModeDialog( IStateSimulationTest oTest )
		{			
			InitializeComponent();
			InitializeLiterals();
			m_oTest = oTest;
			// Preset-until takes precedence: with IsPresetUntil and IsGoAt both true, preset-until
			// is checked, and closing with Run then stores IsGoAt as false.
			if ( oTest.IsPresetUntil ) rbRunModePresetUntil.Checked = true;
			else if ( oTest.IsGoAt ) rbRunModeGoAt.Checked = true;
			else rbRunModeImmediate.Checked = true;

			
		}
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
			this.btnApply = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblWhenToRun = new System.Windows.Forms.Label();
			this.rbRunModeImmediate = new System.Windows.Forms.RadioButton();
			this.rbRunModePresetUntil = new System.Windows.Forms.RadioButton();
			this.rbRunModeGoAt = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRun
			// 
			this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRun.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnRun.ForeColor = System.Drawing.Color.Black;
			this.btnRun.Location = new System.Drawing.Point(104, 169);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new System.Drawing.Size(84, 30);
			this.btnRun.TabIndex = 3;
			this.btnRun.Text = "$Run";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.Color.Black;
			this.btnCancel.Location = new System.Drawing.Point(194, 169);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 30);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "$Cancel";
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnApply.ForeColor = System.Drawing.Color.Black;
			this.btnApply.Location = new System.Drawing.Point(14, 169);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(84, 30);
			this.btnApply.TabIndex = 5;
			this.btnApply.Text = "$Apply";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(225)));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.lblWhenToRun);
			this.panel1.Controls.Add(this.rbRunModeImmediate);
			this.panel1.Controls.Add(this.rbRunModePresetUntil);
			this.panel1.Controls.Add(this.rbRunModeGoAt);
			this.panel1.Location = new System.Drawing.Point(18, 22);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(254, 120);
			this.panel1.TabIndex = 7;
			// 
			// lblWhenToRun
			// 
			this.lblWhenToRun.AutoSize = true;
			this.lblWhenToRun.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWhenToRun.Location = new System.Drawing.Point(9, 12);
			this.lblWhenToRun.Name = "lblWhenToRun";
			this.lblWhenToRun.Size = new System.Drawing.Size(101, 16);
			this.lblWhenToRun.TabIndex = 6;
			this.lblWhenToRun.Text = "$When To Run";
			// 
			// rbRunModeImmediate
			// 
			this.rbRunModeImmediate.Location = new System.Drawing.Point(27, 35);
			this.rbRunModeImmediate.Name = "rbRunModeImmediate";
			this.rbRunModeImmediate.Size = new System.Drawing.Size(178, 20);
			this.rbRunModeImmediate.TabIndex = 3;
			this.rbRunModeImmediate.Text = "$Immediately";
			// 
			// rbRunModePresetUntil
			// 
			this.rbRunModePresetUntil.Location = new System.Drawing.Point(27, 87);
			this.rbRunModePresetUntil.Name = "rbRunModePresetUntil";
			this.rbRunModePresetUntil.Size = new System.Drawing.Size(178, 20);
			this.rbRunModePresetUntil.TabIndex = 5;
			this.rbRunModePresetUntil.Text = "$Preset Until";
			// 
			// rbRunModeGoAt
			// 
			this.rbRunModeGoAt.Location = new System.Drawing.Point(27, 61);
			this.rbRunModeGoAt.Name = "rbRunModeGoAt";
			this.rbRunModeGoAt.Size = new System.Drawing.Size(178, 20);
			this.rbRunModeGoAt.TabIndex = 4;
			this.rbRunModeGoAt.Text = "$Go At";
			// 
			// SelectSSimRunModeDialog
			// 
			this.AcceptButton = this.btnRun;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(290, 211);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnRun);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.DarkRed;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectSSimRunModeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		protected override void OnClosed( EventArgs e )
		{
			// Yes comes from btnRun and No from btnApply; Cancel, or Escape through CancelButton,
			// leaves the test untouched.
			if ( DialogResult == DialogResult.Yes || DialogResult == DialogResult.No ) 
			{
				m_oTest.IsGoAt = rbRunModeGoAt.Checked;
				m_oTest.IsPresetUntil = rbRunModePresetUntil.Checked;
			}

			base.OnClosed (e);
		}


		/// <summary>
		/// Runs after InitializeComponent because the controls must already exist; it replaces the
		/// designer's "$" placeholder texts with localized strings.
		/// </summary>
		private void InitializeLiterals()
		{
			btnRun.Text		= SR.BtnRun;
			btnCancel.Text	= SR.BtnCancel;
			btnApply.Text	= SR.BtnApply;


			lblWhenToRun.Text		= F6SR.RunMode_When;
			rbRunModeImmediate.Text	= F6SR.RunMode_Immediate;
			rbRunModePresetUntil.Text	= F6SR.RunMode_PresetUntil;
			rbRunModeGoAt.Text		= F6SR.RunMode_GoAt;
		}

	}
}
