/*
 * Lets the user set a playback test's start timing, its run mode (once or continuous) and its
 * state-transition handling, plus a session-wide forced waveform download option. Each group of
 * radio buttons sits in its own panel, so WinForms makes the buttons exclusive only within each
 * panel. The constructor seeds the controls from the test, the instrument type and the session
 * preferences. OnClosed writes them back through the PlaybackRunMode and PlaybackStatesMode
 * getters when Run or Apply closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using F6SR = Obsaro.F6.LocalizedStrings.SR;
using CysaRo.LocalizedStrings;

using Obsaro.F6.Model;
using Obsaro.F6.Services;


namespace Obsaro.F6.UI
{
	public class SelectTransRunModeDialog : System.Windows.Forms.Form
	{
		#region Members
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Panel pnlWhenToRun;
		private System.Windows.Forms.Panel pnlRunMode;
		private System.Windows.Forms.Panel pnlStateTransitions;
		private System.Windows.Forms.Label lblStateTransitions;
		private System.Windows.Forms.Label lblRunMode;
		private System.Windows.Forms.Label lblWhenToRun;
		private System.Windows.Forms.RadioButton rbRunModeImmediate;
		private System.Windows.Forms.RadioButton rbRunModePresetUntil;
		private System.Windows.Forms.RadioButton rbRunModeGoAt;
		private System.Windows.Forms.RadioButton rbRunOnce;
		private System.Windows.Forms.RadioButton rbRunContinuous;
		private System.Windows.Forms.RadioButton rbRunNoStates;
		private System.Windows.Forms.RadioButton rbRunNormal;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private CheckBox chkAlwaysDownload;
		private RadioButton rbRunStreaming;

		private IPlaybackTest m_oTest;
		#endregion

		public SelectTransRunModeDialog( IPlaybackTest oTest, FInstrument oInstrument )
		{
			InitializeComponent();

			// Preset-until is disabled for this instrument type and is never pre-selected for it.
			bool bIs2253 = oInstrument is FInstrument2253;

			this.rbRunModePresetUntil.Enabled = !bIs2253;

			m_oTest = oTest;
			// With a 2253 instrument and IsPresetUntil true, the choice falls to go-at if IsGoAt
			// is set, and otherwise to immediate; closing with Run or Apply then clears
			// IsPresetUntil.
			if ( oTest.IsPresetUntil && !bIs2253 ) rbRunModePresetUntil.Checked = true;
			else if ( oTest.IsGoAt ) rbRunModeGoAt.Checked = true;
			else rbRunModeImmediate.Checked = true;

			// Initialize the playback settings
			switch( oTest.PlaybackRunMode )
			{
				// Any other run-mode value leaves both buttons unchecked, and PlaybackRunMode then
				// reports Continuous.
				case EPlaybackRunMode.Once:
					rbRunOnce.Checked = true;
					break;
				case EPlaybackRunMode.Continuous:
					rbRunContinuous.Checked = true;
					break;
			}

			// If no case matches, no button is checked, and PlaybackStatesMode then falls through
			// to Streaming.
			switch( oTest.PlaybackStatesMode )
			{
				case EPlaybackStatesMode.IncludeStates:
					rbRunNormal.Checked = true;
					break;
				case EPlaybackStatesMode.NoStates:
					rbRunNoStates.Checked = true;
					break;
				case EPlaybackStatesMode.Streaming:
					rbRunStreaming.Checked = true;
					break;
			}

			// This setting belongs to the session preferences, not to the test, so a change here
			// affects later runs of every test.
			chkAlwaysDownload.Checked = TestPlanBase.SessionF6Preferences.ForceWaveformDownload;
			
			InitializeLiterals();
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
			this.pnlWhenToRun = new System.Windows.Forms.Panel();
			this.lblWhenToRun = new System.Windows.Forms.Label();
			this.rbRunModeImmediate = new System.Windows.Forms.RadioButton();
			this.rbRunModePresetUntil = new System.Windows.Forms.RadioButton();
			this.rbRunModeGoAt = new System.Windows.Forms.RadioButton();
			this.pnlRunMode = new System.Windows.Forms.Panel();
			this.lblRunMode = new System.Windows.Forms.Label();
			this.rbRunOnce = new System.Windows.Forms.RadioButton();
			this.rbRunContinuous = new System.Windows.Forms.RadioButton();
			this.pnlStateTransitions = new System.Windows.Forms.Panel();
			this.chkAlwaysDownload = new System.Windows.Forms.CheckBox();
			this.lblStateTransitions = new System.Windows.Forms.Label();
			this.rbRunNoStates = new System.Windows.Forms.RadioButton();
			this.rbRunNormal = new System.Windows.Forms.RadioButton();
			this.rbRunStreaming = new System.Windows.Forms.RadioButton();
			this.pnlWhenToRun.SuspendLayout();
			this.pnlRunMode.SuspendLayout();
			this.pnlStateTransitions.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRun
			// 
			this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRun.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnRun.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnRun.Location = new System.Drawing.Point(112, 474);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new System.Drawing.Size(84, 30);
			this.btnRun.TabIndex = 3;
			this.btnRun.Text = "$Run";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCancel.Location = new System.Drawing.Point(202, 474);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 30);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "$Cancel";
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnApply.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnApply.Location = new System.Drawing.Point(22, 474);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(84, 30);
			this.btnApply.TabIndex = 5;
			this.btnApply.Text = "$Apply";
			// 
			// pnlWhenToRun
			// 
			this.pnlWhenToRun.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(225)));
			this.pnlWhenToRun.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlWhenToRun.Controls.Add(this.lblWhenToRun);
			this.pnlWhenToRun.Controls.Add(this.rbRunModeImmediate);
			this.pnlWhenToRun.Controls.Add(this.rbRunModePresetUntil);
			this.pnlWhenToRun.Controls.Add(this.rbRunModeGoAt);
			this.pnlWhenToRun.Location = new System.Drawing.Point(18, 12);
			this.pnlWhenToRun.Name = "pnlWhenToRun";
			this.pnlWhenToRun.Size = new System.Drawing.Size(262, 120);
			this.pnlWhenToRun.TabIndex = 6;
			// 
			// lblWhenToRun
			// 
			this.lblWhenToRun.AutoSize = true;
			this.lblWhenToRun.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWhenToRun.Location = new System.Drawing.Point(6, 12);
			this.lblWhenToRun.Name = "lblWhenToRun";
			this.lblWhenToRun.Size = new System.Drawing.Size(101, 16);
			this.lblWhenToRun.TabIndex = 6;
			this.lblWhenToRun.Text = "$When To Run";
			// 
			// rbRunModeImmediate
			// 
			this.rbRunModeImmediate.Location = new System.Drawing.Point(22, 35);
			this.rbRunModeImmediate.Name = "rbRunModeImmediate";
			this.rbRunModeImmediate.Size = new System.Drawing.Size(178, 20);
			this.rbRunModeImmediate.TabIndex = 3;
			this.rbRunModeImmediate.Text = "$Immediately";
			// 
			// rbRunModePresetUntil
			// 
			this.rbRunModePresetUntil.Location = new System.Drawing.Point(22, 87);
			this.rbRunModePresetUntil.Name = "rbRunModePresetUntil";
			this.rbRunModePresetUntil.Size = new System.Drawing.Size(178, 20);
			this.rbRunModePresetUntil.TabIndex = 5;
			this.rbRunModePresetUntil.Text = "$Preset Until";
			// 
			// rbRunModeGoAt
			// 
			this.rbRunModeGoAt.Location = new System.Drawing.Point(22, 61);
			this.rbRunModeGoAt.Name = "rbRunModeGoAt";
			this.rbRunModeGoAt.Size = new System.Drawing.Size(178, 20);
			this.rbRunModeGoAt.TabIndex = 4;
			this.rbRunModeGoAt.Text = "$Go At";
			// 
			// pnlRunMode
			// 
			this.pnlRunMode.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(225)));
			this.pnlRunMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlRunMode.Controls.Add(this.lblRunMode);
			this.pnlRunMode.Controls.Add(this.rbRunOnce);
			this.pnlRunMode.Controls.Add(this.rbRunContinuous);
			this.pnlRunMode.Location = new System.Drawing.Point(18, 151);
			this.pnlRunMode.Name = "pnlRunMode";
			this.pnlRunMode.Size = new System.Drawing.Size(262, 103);
			this.pnlRunMode.TabIndex = 7;
			// 
			// lblRunMode
			// 
			this.lblRunMode.AutoSize = true;
			this.lblRunMode.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRunMode.Location = new System.Drawing.Point(7, 12);
			this.lblRunMode.Name = "lblRunMode";
			this.lblRunMode.Size = new System.Drawing.Size(92, 16);
			this.lblRunMode.TabIndex = 5;
			this.lblRunMode.Text = "$How To Run";
			// 
			// rbRunOnce
			// 
			this.rbRunOnce.Location = new System.Drawing.Point(23, 40);
			this.rbRunOnce.Name = "rbRunOnce";
			this.rbRunOnce.Size = new System.Drawing.Size(178, 20);
			this.rbRunOnce.TabIndex = 3;
			this.rbRunOnce.Text = "$Run Once";
			// 
			// rbRunContinuous
			// 
			this.rbRunContinuous.Location = new System.Drawing.Point(23, 66);
			this.rbRunContinuous.Name = "rbRunContinuous";
			this.rbRunContinuous.Size = new System.Drawing.Size(178, 20);
			this.rbRunContinuous.TabIndex = 4;
			this.rbRunContinuous.Text = "$Run Continuously";
			// 
			// pnlStateTransitions
			// 
			this.pnlStateTransitions.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(225)));
			this.pnlStateTransitions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlStateTransitions.Controls.Add(this.rbRunStreaming);
			this.pnlStateTransitions.Controls.Add(this.chkAlwaysDownload);
			this.pnlStateTransitions.Controls.Add(this.lblStateTransitions);
			this.pnlStateTransitions.Controls.Add(this.rbRunNoStates);
			this.pnlStateTransitions.Controls.Add(this.rbRunNormal);
			this.pnlStateTransitions.Location = new System.Drawing.Point(18, 272);
			this.pnlStateTransitions.Name = "pnlStateTransitions";
			this.pnlStateTransitions.Size = new System.Drawing.Size(262, 180);
			this.pnlStateTransitions.TabIndex = 8;
			// 
			// chkAlwaysDownload
			// 
			this.chkAlwaysDownload.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkAlwaysDownload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.chkAlwaysDownload.Location = new System.Drawing.Point(23, 126);
			this.chkAlwaysDownload.Name = "chkAlwaysDownload";
			this.chkAlwaysDownload.Size = new System.Drawing.Size(234, 40);
			this.chkAlwaysDownload.TabIndex = 14;
			this.chkAlwaysDownload.Text = " $Always force waveform download";
			// 
			// lblStateTransitions
			// 
			this.lblStateTransitions.AutoSize = true;
			this.lblStateTransitions.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStateTransitions.Location = new System.Drawing.Point(7, 11);
			this.lblStateTransitions.Name = "lblStateTransitions";
			this.lblStateTransitions.Size = new System.Drawing.Size(127, 16);
			this.lblStateTransitions.TabIndex = 5;
			this.lblStateTransitions.Text = "$State Transitions";
			// 
			// rbRunNoStates
			// 
			this.rbRunNoStates.Location = new System.Drawing.Point(23, 63);
			this.rbRunNoStates.Name = "rbRunNoStates";
			this.rbRunNoStates.Size = new System.Drawing.Size(213, 25);
			this.rbRunNoStates.TabIndex = 4;
			this.rbRunNoStates.Text = "$Run Entire Waveform";
			// 
			// rbRunNormal
			// 
			this.rbRunNormal.Location = new System.Drawing.Point(23, 38);
			this.rbRunNormal.Name = "rbRunNormal";
			this.rbRunNormal.Size = new System.Drawing.Size(189, 20);
			this.rbRunNormal.TabIndex = 3;
			this.rbRunNormal.Text = "$Run State Transitions";
			// 
			// rbRunStreaming
			// 
			this.rbRunStreaming.Location = new System.Drawing.Point(23, 94);
			this.rbRunStreaming.Name = "rbRunStreaming";
			this.rbRunStreaming.Size = new System.Drawing.Size(226, 20);
			this.rbRunStreaming.TabIndex = 15;
			this.rbRunStreaming.Text = "$Use Streaming (no transitions)";
			// 
			// SelectTransRunModeDialog
			// 
			this.AcceptButton = this.btnRun;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(298, 522);
			this.ControlBox = false;
			this.Controls.Add(this.pnlStateTransitions);
			this.Controls.Add(this.pnlRunMode);
			this.Controls.Add(this.pnlWhenToRun);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnRun);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.DarkRed;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTransRunModeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.pnlWhenToRun.ResumeLayout(false);
			this.pnlWhenToRun.PerformLayout();
			this.pnlRunMode.ResumeLayout(false);
			this.pnlRunMode.PerformLayout();
			this.pnlStateTransitions.ResumeLayout(false);
			this.pnlStateTransitions.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		protected override void OnClosed( EventArgs e )
		{
			// Yes comes from btnRun and No from btnApply; Cancel writes nothing, neither to the
			// test nor to the preferences.
			if ( DialogResult == DialogResult.Yes || DialogResult == DialogResult.No )
			{
				m_oTest.PlaybackRunMode = PlaybackRunMode;
				m_oTest.PlaybackStatesMode = PlaybackStatesMode;
				m_oTest.IsGoAt = rbRunModeGoAt.Checked;
				m_oTest.IsPresetUntil = rbRunModePresetUntil.Checked;
				TestPlanBase.SessionF6Preferences.ForceWaveformDownload = chkAlwaysDownload.Checked;
			}

			base.OnClosed (e);
		}


		/// <summary>
		/// Returns Continuous whenever rbRunOnce is unchecked, including when neither button is
		/// checked.
		/// </summary>
		public EPlaybackRunMode PlaybackRunMode
		{
			get
			{
				if ( rbRunOnce.Checked ) return EPlaybackRunMode.Once;
				else return EPlaybackRunMode.Continuous;
			}
		}

		/// <summary>
		/// Checks the buttons in order, and Streaming is the fallback when neither of the first two
		/// is checked.
		/// </summary>
		public EPlaybackStatesMode PlaybackStatesMode
		{
			get
			{
				if ( rbRunNormal.Checked ) return EPlaybackStatesMode.IncludeStates;
				else if ( rbRunNoStates.Checked ) return EPlaybackStatesMode.NoStates;
				else return EPlaybackStatesMode.Streaming;
			}
		}


		/// <summary>
		/// True only for the state-transition choice, so both no-states and streaming give false.
		/// </summary>
		public bool IncludeStates
		{
			get
			{
				return rbRunNormal.Checked;
			}
		}

		public bool UseStreaming
		{
			get
			{
				return rbRunStreaming.Checked;
			}
		}

		/// <summary>
		/// Only sets Text, so it can run after the check states are set; it replaces the designer's
		/// "$" placeholders.
		/// </summary>
		private void InitializeLiterals()
		{
			// Literal Updates			
			btnRun.Text = SR.BtnRun;
			btnCancel.Text = SR.BtnCancel;
			btnApply.Text = SR.BtnApply;

			lblWhenToRun.Text = F6SR.RunMode_When;
			rbRunModeImmediate.Text = F6SR.RunMode_Immediate;
			rbRunModePresetUntil.Text = F6SR.RunMode_PresetUntil;
			rbRunModeGoAt.Text = F6SR.RunMode_GoAt;

			lblRunMode.Text = F6SR.RunMode_HowToRun;
			rbRunOnce.Text = F6SR.RunMode_RunOnce;
			rbRunContinuous.Text = F6SR.RunMode_RunContinuously;

			lblStateTransitions.Text = F6SR.RunMode_StateTransitions;
			rbRunNoStates.Text = F6SR.RunMode_RunEntireWaveform;
			rbRunNormal.Text = F6SR.RunMode_RunStateTransitions;
			rbRunStreaming.Text = F6SR.RunMode_RunStreaming;
			chkAlwaysDownload.Text = F6SR.RunMode_ForceDownload;
		}

	}
}
