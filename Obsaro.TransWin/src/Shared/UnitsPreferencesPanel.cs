/*
 * Edits session unit and power-system preferences. The combos, spin box and check box each write
 * straight into SessionPreferences as they change. The three phase-name boxes are checked and
 * stored only when the panel is deactivated. ResyncToModel and HandlePreferencesChanged set
 * control values with m_bIgnoreChangeEvents raised, so those changes are not treated as user
 * edits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Obsaro.F6.Model;
using Obsaro.IO;
using Obsaro.UI.Shared;
using CysaRo;
using Obsaro.Preferences;
using Obsaro.Infrastructure;

using Obsaro.TransWin.LocalizedStrings;
using Syncfusion.Windows.Forms.Tools;


namespace Obsaro.TransWin.Shared
{
	public class UnitsPreferencesPanel : TransWinLeafPanelBase
	{
		private ComboBox cmbTime;
		/// <summary>
		/// While this flag is true, every change handler returns at once, so changes made by code
		/// are not written back or announced again.
		/// </summary>
		private bool m_bIgnoreChangeEvents = false;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label lblPhaseRotation;
		private System.Windows.Forms.Label lblPhaseNaming;
		private System.Windows.Forms.Label lblRefFrequency;
		private System.Windows.Forms.GroupBox grpUnitsOfMeasure;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox cmbPhaseRotation;
		private System.Windows.Forms.CheckBox chkUseNumericForCurrents;
		private Syncfusion.Windows.Forms.Tools.NumericUpDownExt spinCustomFrequency;
		private TextBox txtPhaseC;
		private TextBox txtPhaseB;
		private TextBox txtPhaseA;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public UnitsPreferencesPanel()
		{
			InitializeComponent();
			InitializeLiterals();
			
			// Populate Combos
			CysaRo.CysaRo.Localizer.FillFromEnum(cmbTime, typeof(EDisplayUnitsTime));
			CysaRo.CysaRo.Localizer.FillFromEnum(cmbPhaseRotation, typeof(ERotation));
			
			// Observe
			cmbTime.SelectedValueChanged += new System.EventHandler(cmbTime_SelectedValueChanged);
			cmbPhaseRotation.SelectedIndexChanged += new System.EventHandler(this.cmbPhaseRotation_SelectedIndexChanged);
			spinCustomFrequency.ValueChanged += new System.EventHandler(spinCustomFrequency_ValueChanged);
		}




		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}


		#region Component Designer generated code

		private void InitializeComponent()
		{
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtPhaseC = new System.Windows.Forms.TextBox();
            this.txtPhaseB = new System.Windows.Forms.TextBox();
            this.txtPhaseA = new System.Windows.Forms.TextBox();
            this.chkUseNumericForCurrents = new System.Windows.Forms.CheckBox();
            this.lblPhaseRotation = new System.Windows.Forms.Label();
            this.cmbPhaseRotation = new System.Windows.Forms.ComboBox();
            this.spinCustomFrequency = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
            this.lblPhaseNaming = new System.Windows.Forms.Label();
            this.lblRefFrequency = new System.Windows.Forms.Label();
            this.grpUnitsOfMeasure = new System.Windows.Forms.GroupBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.cmbTime = new System.Windows.Forms.ComboBox();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinCustomFrequency)).BeginInit();
            this.grpUnitsOfMeasure.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtPhaseC);
            this.groupBox3.Controls.Add(this.txtPhaseB);
            this.groupBox3.Controls.Add(this.txtPhaseA);
            this.groupBox3.Controls.Add(this.chkUseNumericForCurrents);
            this.groupBox3.Controls.Add(this.lblPhaseRotation);
            this.groupBox3.Controls.Add(this.cmbPhaseRotation);
            this.groupBox3.Controls.Add(this.spinCustomFrequency);
            this.groupBox3.Controls.Add(this.lblPhaseNaming);
            this.groupBox3.Controls.Add(this.lblRefFrequency);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = System.Drawing.Color.DarkCyan;
            this.groupBox3.Location = new System.Drawing.Point(16, 112);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(576, 236);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "$Power System Defaults";
            // 
            // txtPhaseC
            // 
            this.txtPhaseC.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPhaseC.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPhaseC.Location = new System.Drawing.Point(454, 85);
            this.txtPhaseC.MaxLength = 1;
            this.txtPhaseC.Name = "txtPhaseC";
            this.txtPhaseC.Size = new System.Drawing.Size(31, 29);
            this.txtPhaseC.TabIndex = 33;
            this.txtPhaseC.Text = "C";
            this.txtPhaseC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtPhaseB
            // 
            this.txtPhaseB.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPhaseB.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPhaseB.Location = new System.Drawing.Point(407, 85);
            this.txtPhaseB.MaxLength = 1;
            this.txtPhaseB.Name = "txtPhaseB";
            this.txtPhaseB.Size = new System.Drawing.Size(31, 29);
            this.txtPhaseB.TabIndex = 32;
            this.txtPhaseB.Text = "B";
            this.txtPhaseB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtPhaseA
            // 
            this.txtPhaseA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPhaseA.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPhaseA.Location = new System.Drawing.Point(359, 86);
            this.txtPhaseA.MaxLength = 1;
            this.txtPhaseA.Name = "txtPhaseA";
            this.txtPhaseA.Size = new System.Drawing.Size(31, 29);
            this.txtPhaseA.TabIndex = 31;
            this.txtPhaseA.Text = "A";
            this.txtPhaseA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chkUseNumericForCurrents
            // 
            this.chkUseNumericForCurrents.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseNumericForCurrents.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkUseNumericForCurrents.Location = new System.Drawing.Point(173, 126);
            this.chkUseNumericForCurrents.Name = "chkUseNumericForCurrents";
            this.chkUseNumericForCurrents.Size = new System.Drawing.Size(388, 40);
            this.chkUseNumericForCurrents.TabIndex = 30;
            this.chkUseNumericForCurrents.Text = "$ Number Current Sources (I1, I2...)";
            this.chkUseNumericForCurrents.CheckedChanged += new System.EventHandler(this.chkUseNumericForCurrents_CheckedChanged);
            // 
            // lblPhaseRotation
            // 
            this.lblPhaseRotation.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhaseRotation.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblPhaseRotation.Location = new System.Drawing.Point(35, 174);
            this.lblPhaseRotation.Name = "lblPhaseRotation";
            this.lblPhaseRotation.Size = new System.Drawing.Size(248, 32);
            this.lblPhaseRotation.TabIndex = 29;
            this.lblPhaseRotation.Text = "$Phase Rotation";
            this.lblPhaseRotation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbPhaseRotation
            // 
            this.cmbPhaseRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPhaseRotation.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPhaseRotation.Location = new System.Drawing.Point(288, 174);
            this.cmbPhaseRotation.Name = "cmbPhaseRotation";
            this.cmbPhaseRotation.Size = new System.Drawing.Size(200, 31);
            this.cmbPhaseRotation.TabIndex = 28;
            // 
            // spinCustomFrequency
            // 
            this.spinCustomFrequency.DecimalPlaces = 3;
            this.spinCustomFrequency.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spinCustomFrequency.Location = new System.Drawing.Point(376, 34);
            this.spinCustomFrequency.Maximum = new decimal(new int[] {
            2200,
            0,
            0,
            0});
            this.spinCustomFrequency.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.spinCustomFrequency.Name = "spinCustomFrequency";
            this.spinCustomFrequency.Size = new System.Drawing.Size(112, 30);
            this.spinCustomFrequency.TabIndex = 27;
            this.spinCustomFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinCustomFrequency.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            // 
            // lblPhaseNaming
            // 
            this.lblPhaseNaming.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhaseNaming.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblPhaseNaming.Location = new System.Drawing.Point(35, 85);
            this.lblPhaseNaming.Name = "lblPhaseNaming";
            this.lblPhaseNaming.Size = new System.Drawing.Size(248, 32);
            this.lblPhaseNaming.TabIndex = 23;
            this.lblPhaseNaming.Text = "$Phase Naming";
            this.lblPhaseNaming.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRefFrequency
            // 
            this.lblRefFrequency.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRefFrequency.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblRefFrequency.Location = new System.Drawing.Point(68, 33);
            this.lblRefFrequency.Name = "lblRefFrequency";
            this.lblRefFrequency.Size = new System.Drawing.Size(296, 32);
            this.lblRefFrequency.TabIndex = 21;
            this.lblRefFrequency.Text = "$System Reference Frequency";
            this.lblRefFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpUnitsOfMeasure
            // 
            this.grpUnitsOfMeasure.Controls.Add(this.lblTime);
            this.grpUnitsOfMeasure.Controls.Add(this.cmbTime);
            this.grpUnitsOfMeasure.Font = new System.Drawing.Font("Arial", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpUnitsOfMeasure.ForeColor = System.Drawing.Color.DarkCyan;
            this.grpUnitsOfMeasure.Location = new System.Drawing.Point(16, 16);
            this.grpUnitsOfMeasure.Name = "grpUnitsOfMeasure";
            this.grpUnitsOfMeasure.Size = new System.Drawing.Size(576, 80);
            this.grpUnitsOfMeasure.TabIndex = 14;
            this.grpUnitsOfMeasure.TabStop = false;
            this.grpUnitsOfMeasure.Text = "$Units of Measure";
            // 
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblTime.Location = new System.Drawing.Point(24, 32);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(200, 32);
            this.lblTime.TabIndex = 14;
            this.lblTime.Text = "$Time";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTime
            // 
            this.cmbTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTime.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTime.Location = new System.Drawing.Point(232, 32);
            this.cmbTime.Name = "cmbTime";
            this.cmbTime.Size = new System.Drawing.Size(256, 31);
            this.cmbTime.TabIndex = 10;
            // 
            // UnitsPreferencesPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grpUnitsOfMeasure);
            this.ForeColor = System.Drawing.Color.DarkBlue;
            this.Name = "UnitsPreferencesPanel";
            this.Size = new System.Drawing.Size(802, 590);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinCustomFrequency)).EndInit();
            this.grpUnitsOfMeasure.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		private void cmbTime_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if (m_bIgnoreChangeEvents) return;
			// SelectedValue is null when no item is selected, and nothing is written in that case.
			if (cmbTime.SelectedValue != null)
			{
				SessionPreferences.UnitsTime = (EDisplayUnitsTime)cmbTime.SelectedValue;
				NotifyPreferencesChanged(EPreferenceHint.Undefined, 
					EPreferenceItem.Display_TimeUnits, cmbTime.SelectedValue);
			}
		}



		private void cmbPhaseRotation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_bIgnoreChangeEvents) return;
			if (cmbPhaseRotation.SelectedValue != null)
			{
				SessionPreferences.PhaseRotation = (ERotation)cmbPhaseRotation.SelectedValue;
				// A rotation change is reported as a model change, not as a preference
				// notification.
				NotifyModelChanged(false);
			}
		}


		private void spinCustomFrequency_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_bIgnoreChangeEvents) return;
			SessionPreferences.CustomLineFrequency = spinCustomFrequency.Value;
			// The notification carries SessionPreferences.LineFrequency, not the spin box value
			// itself.
			NotifyPreferencesChanged(EPreferenceHint.Undefined, 
				EPreferenceItem.Test_Frequency, SessionPreferences.LineFrequency);
		}

		private void chkUseNumericForCurrents_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bIgnoreChangeEvents) return;
			// This only stores the flag; no notification is raised.
			SessionPreferences.UseNumbersForISources = chkUseNumericForCurrents.Checked;
		}
		#endregion


		#region ITabPanel Members
		public override void OnDeactivated()
		{
			// If a phase name is blank or repeated, the Units preferences tab is selected again so
			// the entry can be corrected.
			if (!ValidatePhaseNaming())
				Dispatcher.MainForm.FindInnerTabPanelBySelectors
					(ESharedMainTabs.Preferences, ESharedPrefTab.Units, true);
		}


		/// <summary>
		/// Reloads every control from SessionPreferences. The flag stays raised for all the
		/// assignments, so none of the handlers sends the values back.
		/// </summary>
		protected override void ResyncToModel()
		{
			m_oTest = TWDispatcher.Test;
			m_bIgnoreChangeEvents = true;

			cmbTime.SelectedValue = SessionPreferences.UnitsTime;
			cmbPhaseRotation.SelectedValue = SessionPreferences.PhaseRotation;
			
			txtPhaseA.Text = SessionPreferences.PhaseSymbol_A;
			txtPhaseB.Text = SessionPreferences.PhaseSymbol_B;
			txtPhaseC.Text = SessionPreferences.PhaseSymbol_C;
			spinCustomFrequency.Value = SessionPreferences.CustomLineFrequency;
			chkUseNumericForCurrents.Checked = SessionPreferences.UseNumbersForISources;
			m_bIgnoreChangeEvents = false;
		}
		#endregion

		protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
		{
			// Only a time-unit change with the Undefined hint is copied here, which is the same
			// pair cmbTime's own handler sends. The flag stops this update from sending it again.
			if (e.Hint == EPreferenceHint.Undefined &&
				e.IsItemEqual(EPreferenceItem.Display_TimeUnits))
			{
				// React to external change of preferences.
				m_bIgnoreChangeEvents = true;
				cmbTime.SelectedValue = e.Value;
				m_bIgnoreChangeEvents = false;
			}
		}

	
		private void InitializeLiterals()
		{
			groupBox3.Text = SR.PrefUnit_PowerSystemDefaults;
			// Replaces the design-time texts; the check box text gets a leading space before the
			// localized string.
			chkUseNumericForCurrents.Text = " " + SR.PrefUnit_NumberCurrentSources;
			lblPhaseRotation.Text = SR.PrefUnit_PhaseRotation;
			lblPhaseNaming.Text = SR.PrefUnit_PhaseNaming;
			lblRefFrequency.Text = SR.PrefUnit_SystemRefFrequency;
			grpUnitsOfMeasure.Text = SR.PrefUnit_UnitsOfMeasure;
			lblTime.Text = SR.PrefUnit_Time;
		}

		#region Phase Naming

		/// <summary>
		/// Stops at the first problem, shows an error and puts focus on that box. The preferences
		/// are written only when all three names pass, so a failed check never stores a partial
		/// set.
		/// </summary>
		private bool ValidatePhaseNaming()
		{
			//Check for blank entries
			TextBox[] aTxt = {txtPhaseA, txtPhaseB, txtPhaseC};
			foreach (TextBox oTextBox in aTxt)
				if (oTextBox.Text.Length < 1) 
				{	// Blank entry alert
					MessageBox.Show(TopLevelControl, CysaRo.LocalizedStrings.SR.PhaseNamingError_Blank,
						CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop); 
					oTextBox.Focus();
					return false;
				}

			// Check for duplicates
			if (txtPhaseA.Text == txtPhaseB.Text) { NotifyDuplicate(txtPhaseB); return false; }
			// With the check above, the pairs are tested A-B, A-C, then B-C, and the later box
			// gets focus: names X, Y, X put focus on C.
			if (txtPhaseA.Text == txtPhaseC.Text) { NotifyDuplicate(txtPhaseC); return false; }
			if (txtPhaseB.Text == txtPhaseC.Text) { NotifyDuplicate(txtPhaseC); return false; }
			
			// Apply naming
			SessionPreferences.PhaseSymbol_A = txtPhaseA.Text;
			SessionPreferences.PhaseSymbol_B = txtPhaseB.Text;
			SessionPreferences.PhaseSymbol_C = txtPhaseC.Text;
			return true;
		}

		/// <summary>
		/// Shows the duplicate-name error and moves focus to the given box so that entry can be
		/// edited.
		/// </summary>
		private void NotifyDuplicate(TextBox oTxtB)
		{
			MessageBox.Show(TopLevelControl, CysaRo.LocalizedStrings.SR.PhaseNamingError_Duplicate, 
				CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			oTxtB.Focus();
		}
		#endregion

	}
}
