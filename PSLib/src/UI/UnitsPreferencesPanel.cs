/*
 * Shows and edits unit and power-system preferences: time units, line frequency, a custom
 * frequency, phase rotation, phase symbols, numbered current sources and the report batch size.
 * The constructor fills the three combos from enums and then wires the change handlers. Each
 * handler writes its value straight into the session preferences, and some also broadcast the
 * change. ResyncToModel copies the stored preferences back into the controls while
 * m_bIgnoreChangeEvents is set, so those writes are not echoed back. Phase symbols are stored only
 * when the panel is deactivated and ValidatePhaseNaming accepts all three; if it rejects them, the
 * Units tab is shown again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.Preferences;
using Obsaro.Infrastructure;
using Obsaro.Licensing;
using Obsaro.UI.Shared;
using CysaRo;

using Obsaro.UI;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.PSLib.UI
{
   /// <summary>
   /// Panel where user edits Units of Measure preferences.
   /// </summary>
   public class UnitsPreferencesPanel : PSLeafPanelBase
   {
      #region Member Variables
      /// <summary>
      /// Set to true only for the length of ResyncToModel. While it is set, the guarded handlers
      /// return early, so assigning a control from the model does not write the value back or
      /// broadcast it.
      /// </summary>
      bool m_bIgnoreChangeEvents = false;

      private System.Windows.Forms.GroupBox grpRelayDefaults;
      private System.Windows.Forms.Label lblPhaseNaming;
      private System.Windows.Forms.Label llblSysRefFeq;
      private System.Windows.Forms.ComboBox cmbLineFrequency;
      private System.Windows.Forms.GroupBox grpUoM;
      private System.Windows.Forms.Label lblUomTime;
      private System.Windows.Forms.ComboBox cmbTime;
      private System.Windows.Forms.Label lblCustomFreq;
      /// <summary>
      /// Editor for the custom line frequency, enabled only while LineFrequency is Custom. The
      /// designer sets 3 decimal places, a step of 10 and a maximum of 2200. Its minimum and
      /// initial value use a decimal scale of 3 (196608 is 3 shifted left 16), so both equal 0.001.
      /// </summary>
      private Syncfusion.Windows.Forms.Tools.NumericUpDownExt numericUpDownExt1;
      private System.Windows.Forms.Label lblPhaseRotation;
      private System.Windows.Forms.ComboBox cmbPhaseRotation;
      private System.Windows.Forms.CheckBox chkUseNumericForCurrents;
      private System.Windows.Forms.TextBox txtPhaseC;
      private System.Windows.Forms.TextBox txtPhaseB;
      private System.Windows.Forms.TextBox txtPhaseA;
      private System.Windows.Forms.GroupBox grpAdvanced;
      private System.Windows.Forms.Label lblDetailBatchSize;
      /// <summary>
      /// Batch-size editor. The designer limits it to 1 through 350 and starts it at 50.
      /// </summary>
      private IntegerTextBox txtBatchSize;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      #endregion//Member Variables

      #region Constructor

      /// <summary>
      /// CTor
      /// </summary>
      public UnitsPreferencesPanel()
      {
         // InitializeComponent has to run first, because InitializeLiterals and the combo filling
         // both use controls it creates.
         InitializeComponent();
         InitializeLiterals();

         // Dereference and fill combo's
         CysaRo.CysaRo.Localizer.FillFromEnum(cmbTime, typeof(EDisplayUnitsTime) );
         // The combos are filled before any handler is attached, so selection changes caused by
         // filling reach no preference code.
         CysaRo.CysaRo.Localizer.FillFromEnum(cmbLineFrequency, typeof(ELineFrequency));
         CysaRo.CysaRo.Localizer.FillFromEnum(cmbPhaseRotation, typeof(ERotation)   );

         //Selection changes on combo's
         cmbTime.SelectedValueChanged += new EventHandler(cmbTime_SelectedValueChanged);
         // Line frequency is wired through SelectedValueChanged, even though its handler is named
         // for SelectedIndexChanged. Phase rotation uses SelectedIndexChanged.
         cmbLineFrequency.SelectedValueChanged += new EventHandler(cmbLineFrequency_SelectedIndexChanged);
         cmbPhaseRotation.SelectedIndexChanged += new EventHandler(cmbPhaseRotation_SelectedIndexChanged);

         numericUpDownExt1.ValueChanged += new EventHandler(numericUpDownExt1_ValueChanged);
         txtBatchSize.IntegerValueChanged += new EventHandler(txtBatchSize_IntegerValueChanged);

         // Each phase box holds one character (MaxLength 1). Selecting the whole text on focus and
         // on click makes a typed character replace the current symbol.
         txtPhaseA.GotFocus += new EventHandler(txtPhase_GotFocus);
         txtPhaseB.GotFocus += new EventHandler(txtPhase_GotFocus);
         txtPhaseC.GotFocus += new EventHandler(txtPhase_GotFocus);

         txtPhaseA.MouseClick += new MouseEventHandler(txtPhase_MouseClick);
         txtPhaseB.MouseClick += new MouseEventHandler(txtPhase_MouseClick);
         txtPhaseC.MouseClick += new MouseEventHandler(txtPhase_MouseClick);
      }

      #endregion//Constructor

      #region Component Designer generated code

      #region Private Routines

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.grpRelayDefaults = new System.Windows.Forms.GroupBox();
         this.txtPhaseC = new System.Windows.Forms.TextBox();
         this.txtPhaseB = new System.Windows.Forms.TextBox();
         this.txtPhaseA = new System.Windows.Forms.TextBox();
         this.chkUseNumericForCurrents = new System.Windows.Forms.CheckBox();
         this.lblPhaseRotation = new System.Windows.Forms.Label();
         this.cmbPhaseRotation = new System.Windows.Forms.ComboBox();
         this.numericUpDownExt1 = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
         this.lblCustomFreq = new System.Windows.Forms.Label();
         this.lblPhaseNaming = new System.Windows.Forms.Label();
         this.llblSysRefFeq = new System.Windows.Forms.Label();
         this.cmbLineFrequency = new System.Windows.Forms.ComboBox();
         this.grpUoM = new System.Windows.Forms.GroupBox();
         this.lblUomTime = new System.Windows.Forms.Label();
         this.cmbTime = new System.Windows.Forms.ComboBox();
         this.grpAdvanced = new System.Windows.Forms.GroupBox();
         this.txtBatchSize = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
         this.lblDetailBatchSize = new System.Windows.Forms.Label();
         this.grpRelayDefaults.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExt1)).BeginInit();
         this.grpUoM.SuspendLayout();
         this.grpAdvanced.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtBatchSize)).BeginInit();
         this.SuspendLayout();
         // 
         // grpRelayDefaults
         // 
         this.grpRelayDefaults.Controls.Add(this.txtPhaseC);
         this.grpRelayDefaults.Controls.Add(this.txtPhaseB);
         this.grpRelayDefaults.Controls.Add(this.txtPhaseA);
         this.grpRelayDefaults.Controls.Add(this.chkUseNumericForCurrents);
         this.grpRelayDefaults.Controls.Add(this.lblPhaseRotation);
         this.grpRelayDefaults.Controls.Add(this.cmbPhaseRotation);
         this.grpRelayDefaults.Controls.Add(this.numericUpDownExt1);
         this.grpRelayDefaults.Controls.Add(this.lblCustomFreq);
         this.grpRelayDefaults.Controls.Add(this.lblPhaseNaming);
         this.grpRelayDefaults.Controls.Add(this.llblSysRefFeq);
         this.grpRelayDefaults.Controls.Add(this.cmbLineFrequency);
         this.grpRelayDefaults.ForeColor = System.Drawing.Color.DarkBlue;
         this.grpRelayDefaults.Location = new System.Drawing.Point(16, 112);
         this.grpRelayDefaults.Name = "grpRelayDefaults";
         this.grpRelayDefaults.Size = new System.Drawing.Size(576, 288);
         this.grpRelayDefaults.TabIndex = 15;
         this.grpRelayDefaults.TabStop = false;
         this.grpRelayDefaults.Text = "$Power System Defaults";
         // 
         // txtPhaseC
         // 
         this.txtPhaseC.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
         this.txtPhaseC.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtPhaseC.Location = new System.Drawing.Point(457, 132);
         this.txtPhaseC.MaxLength = 1;
         this.txtPhaseC.Name = "txtPhaseC";
         this.txtPhaseC.Size = new System.Drawing.Size(31, 26);
         this.txtPhaseC.TabIndex = 36;
         this.txtPhaseC.Text = "C";
         this.txtPhaseC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // txtPhaseB
         // 
         this.txtPhaseB.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
         this.txtPhaseB.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtPhaseB.Location = new System.Drawing.Point(416, 132);
         this.txtPhaseB.MaxLength = 1;
         this.txtPhaseB.Name = "txtPhaseB";
         this.txtPhaseB.Size = new System.Drawing.Size(31, 26);
         this.txtPhaseB.TabIndex = 35;
         this.txtPhaseB.Text = "B";
         this.txtPhaseB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // txtPhaseA
         // 
         this.txtPhaseA.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
         this.txtPhaseA.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtPhaseA.Location = new System.Drawing.Point(376, 132);
         this.txtPhaseA.MaxLength = 1;
         this.txtPhaseA.Name = "txtPhaseA";
         this.txtPhaseA.Size = new System.Drawing.Size(31, 26);
         this.txtPhaseA.TabIndex = 34;
         this.txtPhaseA.Text = "A";
         this.txtPhaseA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // chkUseNumericForCurrents
         // 
         this.chkUseNumericForCurrents.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.chkUseNumericForCurrents.ForeColor = System.Drawing.Color.DarkBlue;
         this.chkUseNumericForCurrents.Location = new System.Drawing.Point(152, 172);
         this.chkUseNumericForCurrents.Name = "chkUseNumericForCurrents";
         this.chkUseNumericForCurrents.Size = new System.Drawing.Size(408, 40);
         this.chkUseNumericForCurrents.TabIndex = 30;
         this.chkUseNumericForCurrents.Text = " $Number Current Sources (I1, I2...)";
         this.chkUseNumericForCurrents.CheckedChanged += new System.EventHandler(this.chkUseNumericForCurrents_CheckedChanged);
         // 
         // lblPhaseRotation
         // 
         this.lblPhaseRotation.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblPhaseRotation.ForeColor = System.Drawing.Color.DarkBlue;
         this.lblPhaseRotation.Location = new System.Drawing.Point(64, 218);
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
         this.cmbPhaseRotation.Location = new System.Drawing.Point(320, 218);
         this.cmbPhaseRotation.Name = "cmbPhaseRotation";
         this.cmbPhaseRotation.Size = new System.Drawing.Size(200, 27);
         this.cmbPhaseRotation.TabIndex = 28;
         // 
         // numericUpDownExt1
         // 
         this.numericUpDownExt1.DecimalPlaces = 3;
         this.numericUpDownExt1.Enabled = false;
         this.numericUpDownExt1.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.numericUpDownExt1.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
         this.numericUpDownExt1.Location = new System.Drawing.Point(376, 81);
         this.numericUpDownExt1.Maximum = new decimal(new int[] {
            2200,
            0,
            0,
            0});
         this.numericUpDownExt1.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
         this.numericUpDownExt1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
         this.numericUpDownExt1.Name = "numericUpDownExt1";
         this.numericUpDownExt1.Size = new System.Drawing.Size(112, 26);
         this.numericUpDownExt1.TabIndex = 27;
         this.numericUpDownExt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.numericUpDownExt1.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
         // 
         // lblCustomFreq
         // 
         this.lblCustomFreq.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCustomFreq.ForeColor = System.Drawing.Color.DarkBlue;
         this.lblCustomFreq.Location = new System.Drawing.Point(16, 81);
         this.lblCustomFreq.Name = "lblCustomFreq";
         this.lblCustomFreq.Size = new System.Drawing.Size(296, 32);
         this.lblCustomFreq.TabIndex = 26;
         this.lblCustomFreq.Text = "$Custom Frequency";
         this.lblCustomFreq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // lblPhaseNaming
         // 
         this.lblPhaseNaming.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblPhaseNaming.ForeColor = System.Drawing.Color.DarkBlue;
         this.lblPhaseNaming.Location = new System.Drawing.Point(64, 128);
         this.lblPhaseNaming.Name = "lblPhaseNaming";
         this.lblPhaseNaming.Size = new System.Drawing.Size(248, 32);
         this.lblPhaseNaming.TabIndex = 23;
         this.lblPhaseNaming.Text = "$Phase Naming";
         this.lblPhaseNaming.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // llblSysRefFeq
         // 
         this.llblSysRefFeq.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.llblSysRefFeq.ForeColor = System.Drawing.Color.DarkBlue;
         this.llblSysRefFeq.Location = new System.Drawing.Point(16, 33);
         this.llblSysRefFeq.Name = "llblSysRefFeq";
         this.llblSysRefFeq.Size = new System.Drawing.Size(296, 32);
         this.llblSysRefFeq.TabIndex = 21;
         this.llblSysRefFeq.Text = "$System Reference Frequency";
         this.llblSysRefFeq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // cmbLineFrequency
         // 
         this.cmbLineFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbLineFrequency.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.cmbLineFrequency.Location = new System.Drawing.Point(320, 33);
         this.cmbLineFrequency.Name = "cmbLineFrequency";
         this.cmbLineFrequency.Size = new System.Drawing.Size(168, 27);
         this.cmbLineFrequency.TabIndex = 20;
         // 
         // grpUoM
         // 
         this.grpUoM.Controls.Add(this.lblUomTime);
         this.grpUoM.Controls.Add(this.cmbTime);
         this.grpUoM.ForeColor = System.Drawing.Color.DarkBlue;
         this.grpUoM.Location = new System.Drawing.Point(16, 16);
         this.grpUoM.Name = "grpUoM";
         this.grpUoM.Size = new System.Drawing.Size(576, 80);
         this.grpUoM.TabIndex = 14;
         this.grpUoM.TabStop = false;
         this.grpUoM.Text = "$Units of Measure";
         // 
         // lblUomTime
         // 
         this.lblUomTime.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblUomTime.ForeColor = System.Drawing.Color.DarkBlue;
         this.lblUomTime.Location = new System.Drawing.Point(24, 32);
         this.lblUomTime.Name = "lblUomTime";
         this.lblUomTime.Size = new System.Drawing.Size(200, 32);
         this.lblUomTime.TabIndex = 14;
         this.lblUomTime.Text = "$Time";
         this.lblUomTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // cmbTime
         // 
         this.cmbTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbTime.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.cmbTime.Location = new System.Drawing.Point(232, 32);
         this.cmbTime.Name = "cmbTime";
         this.cmbTime.Size = new System.Drawing.Size(256, 27);
         this.cmbTime.TabIndex = 10;
         // 
         // grpAdvanced
         // 
         this.grpAdvanced.Controls.Add(this.txtBatchSize);
         this.grpAdvanced.Controls.Add(this.lblDetailBatchSize);
         this.grpAdvanced.ForeColor = System.Drawing.Color.DarkBlue;
         this.grpAdvanced.Location = new System.Drawing.Point(16, 409);
         this.grpAdvanced.Name = "grpAdvanced";
         this.grpAdvanced.Size = new System.Drawing.Size(576, 80);
         this.grpAdvanced.TabIndex = 16;
         this.grpAdvanced.TabStop = false;
         this.grpAdvanced.Text = "$Advanced";
         // 
         // txtBatchSize
         // 
         this.txtBatchSize.BackGroundColor = System.Drawing.SystemColors.Window;
         this.txtBatchSize.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.txtBatchSize.IntegerValue = ((long)(50));
         this.txtBatchSize.Location = new System.Drawing.Point(427, 27);
         this.txtBatchSize.MaxValue = ((long)(350));
         this.txtBatchSize.Metrocolor = System.Drawing.Color.Empty;
         this.txtBatchSize.MinValue = ((long)(1));
         this.txtBatchSize.Name = "txtBatchSize";
         this.txtBatchSize.NullString = "";
         this.txtBatchSize.Size = new System.Drawing.Size(61, 26);
         this.txtBatchSize.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
         this.txtBatchSize.TabIndex = 15;
         this.txtBatchSize.Text = "50";
         this.txtBatchSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // lblDetailBatchSize
         // 
         this.lblDetailBatchSize.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblDetailBatchSize.ForeColor = System.Drawing.Color.DarkBlue;
         this.lblDetailBatchSize.Location = new System.Drawing.Point(25, 24);
         this.lblDetailBatchSize.Name = "lblDetailBatchSize";
         this.lblDetailBatchSize.Size = new System.Drawing.Size(389, 32);
         this.lblDetailBatchSize.TabIndex = 14;
         this.lblDetailBatchSize.Text = "$Process relay detail reports in batches of";
         this.lblDetailBatchSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // UnitsPreferencesPanel
         // 
         this.BackColor = System.Drawing.Color.AliceBlue;
         this.Controls.Add(this.grpAdvanced);
         this.Controls.Add(this.grpRelayDefaults);
         this.Controls.Add(this.grpUoM);
         this.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ForeColor = System.Drawing.Color.DarkBlue;
         this.Name = "UnitsPreferencesPanel";
         this.Size = new System.Drawing.Size(1016, 728);
         this.grpRelayDefaults.ResumeLayout(false);
         this.grpRelayDefaults.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExt1)).EndInit();
         this.grpUoM.ResumeLayout(false);
         this.grpAdvanced.ResumeLayout(false);
         this.grpAdvanced.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtBatchSize)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

      #endregion//Private Routines

      #endregion//Component Designer generated code

      #region EventHandlers

      /// <summary>
      /// User selected different time units.
      /// </summary>
      void cmbTime_SelectedValueChanged(object sender, System.EventArgs e)
      {
         // Ignore if we're synchronizing the UI
         if(m_bIgnoreChangeEvents)
            return;

         // SelectedValue is null when no item is selected, and then nothing is written. Otherwise
         // the boxed value is unboxed to the enum.
         if(cmbTime.SelectedValue != null)
         {
            SessionPreferences.UnitsTime = (EDisplayUnitsTime)cmbTime.SelectedValue;

            // The preference is assigned first and then RWUnitsTime is called, before the change
            // is broadcast with the new value.
            SessionPreferences.RWUnitsTime();

            // Broadcast change to all objects
            NotifyPreferencesChanged(EPreferenceHint.NotifyAll,
                                     EPreferenceItem.UnitsTime,
                                     cmbTime.SelectedValue);
         }
      }

      /// <summary>
      /// User selected different line frequency.
      /// </summary>
      void cmbLineFrequency_SelectedIndexChanged( object sender, EventArgs e )
      {
         // Ignore if we're synchronizing the UI
         if(m_bIgnoreChangeEvents)
            return;

         if(cmbLineFrequency.SelectedValue != null)
         {
            // Stores the choice and raises NotifyModelChanged(false) with no RW call. The
            // custom-frequency editor is then enabled for Custom and disabled for every other
            // value.
            SessionPreferences.LineFrequency = (ELineFrequency)cmbLineFrequency.SelectedValue;

            // Broadcast change to all objects
            NotifyModelChanged(false);

            // Ensure the control is disabled unless we're using 'Custom'
            if(SessionPreferences.LineFrequency != ELineFrequency.Custom)
               numericUpDownExt1.Enabled = false;
            else
               numericUpDownExt1.Enabled = true;
         }
      }

      /// <summary>
      /// User selected different phase rotation.
      /// </summary>
      private void cmbPhaseRotation_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         // Ignore if we're synchronizing the UI
         if(m_bIgnoreChangeEvents)
            return;

         if(cmbPhaseRotation.SelectedValue != null)
         {
            SessionPreferences.PhaseRotation = (ERotation)cmbPhaseRotation.SelectedValue;

            // Broadcast change to all objects
            NotifyModelChanged(false);
         }
      }

      /// <summary>
      /// User selected different custom line frequency.
      /// </summary>
      void numericUpDownExt1_ValueChanged(object sender, EventArgs e)
      {
         if(m_bIgnoreChangeEvents)
            return;

         // Assigned without any broadcast. The editor's own limits keep the value between 0.001
         // and 2200.
         SessionPreferences.CustomLineFrequency = numericUpDownExt1.Value;
      }

      /// <summary>
      /// User selected to use numeric currents.
      /// </summary>
      void chkUseNumericForCurrents_CheckedChanged(object sender, EventArgs e)
      {
         if(m_bIgnoreChangeEvents)
            return;

         // This handler is wired inside InitializeComponent, unlike the others, which are attached
         // in the constructor.
         SessionPreferences.UseNumbersForISources = chkUseNumericForCurrents.Checked;
      }

      /// <summary>
      /// User selected new batch size
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void txtBatchSize_IntegerValueChanged(object sender, System.EventArgs e)
      {
         // Has no m_bIgnoreChangeEvents check, so this also runs when ResyncToModel assigns
         // IntegerValue. The long value fits in an int because of the 1–350 limits.
         ProtSuite.SessionF6Preferences.ReportDetailBatchSize = (int)txtBatchSize.IntegerValue;
         ProtSuite.SessionF6Preferences.RWReportDetailBatchSize();
      }

      private void txtPhase_GotFocus(object sender, System.EventArgs e)
      {
         ((TextBox)sender).SelectAll();
      }

      private void txtPhase_MouseClick(object sender, MouseEventArgs e)
      {
         ((TextBox)sender).SelectAll();
      }

      /// <summary>
      /// Phase symbols are validated and stored only here. When validation fails, the
      /// Settings/Units inner tab is selected again so the user returns to the rejected box.
      /// </summary>
      public override void OnDeactivated()
      {
         if (!ValidatePhaseNaming())
             // Reload the Units and Calculations tab
             base.Dispatcher.MainForm.FindInnerTabPanelBySelectors(ECysaRoMainTabs.Settings, EPreferenceTabs.Units, true);
      }
      #endregion //EventHandlers

      #region Synchronizations
      /// <summary>
      /// Sets UI controls to reflect the current model.
      /// </summary>
      protected override void ResyncToModel()
      {
         // Raised before any control is assigned, and cleared only at the end of the method.
         m_bIgnoreChangeEvents = true;

         cmbTime.SelectedValue         = SessionPreferences.UnitsTime;
         cmbLineFrequency.SelectedValue   = SessionPreferences.LineFrequency;
         cmbPhaseRotation.SelectedValue   = SessionPreferences.PhaseRotation;

         // Phase boxes are loaded straight from the stored symbols. Edits to them are not stored
         // until validation on deactivation.
         txtPhaseA.Text = SessionPreferences.PhaseSymbol_A;
         txtPhaseB.Text = SessionPreferences.PhaseSymbol_B;
         txtPhaseC.Text = SessionPreferences.PhaseSymbol_C;

         // Handle potential problems with the Custom Frequency
         if(SessionPreferences.CustomLineFrequency < .001M)
            SessionPreferences.CustomLineFrequency = new decimal(60);

         // The step just above replaces a stored custom frequency below 0.001 with 60 and writes
         // it back to the preferences. This keeps the value at or above the editor's minimum
         // before it is assigned.
         numericUpDownExt1.Value = SessionPreferences.CustomLineFrequency;

         // Enable the control if Custom is set, else disable it
         if(SessionPreferences.LineFrequency != ELineFrequency.Custom)
            numericUpDownExt1.Enabled = false;
         else
            numericUpDownExt1.Enabled = true;

         // Sync current label control
         chkUseNumericForCurrents.Checked = SessionPreferences.UseNumbersForISources;

         // Sync batch size
         txtBatchSize.IntegerValue = ProtSuite.SessionF6Preferences.ReportDetailBatchSize;

         // Clear flag
         m_bIgnoreChangeEvents = false;
      }

      /// <summary>
      /// Respond to Preference changes
      /// </summary>
      protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
      {
         // Forward to base class implementation
         base.HandlePreferencesChanged(e);

         // Ignore if we're not shown
         if(IsShowing == false)
            return;

         // Only a NotifyAll broadcast of UnitsTime is mirrored into the time combo, and only while
         // the panel is showing. Every other item is left to the base class.
         if( (e.Hint == EPreferenceHint.NotifyAll)
         && (e.IsItemEqual(EPreferenceItem.UnitsTime) ) )
         {
            cmbTime.SelectedValue = e.Value;
         }
      }//HandlePreferencesChanged(e)

      #endregion//Synchronizations

      #region Private Methods
      /// <summary>
      /// Initialize string literals
      /// </summary>
      private void InitializeLiterals()
      {
         // Replaces the designer's "$"-prefixed placeholder texts with localized strings.
         lblUomTime.Text               = LocalizedStrings.SR.UnitPrefs_Time;
         lblCustomFreq.Text            = LocalizedStrings.SR.UnitPrefs_CustomFreq;
         lblPhaseRotation.Text         = LocalizedStrings.SR.UnitPrefs_PhaseRotation;
         lblPhaseNaming.Text           = LocalizedStrings.SR.UnitPrefs_PhaseNaming;
         llblSysRefFeq.Text            = LocalizedStrings.SR.UnitPrefs_SysRefFreq;
         chkUseNumericForCurrents.Text = LocalizedStrings.SR.UnitPrefs_NumCurrSources;

         grpUoM.Text         = LocalizedStrings.SR.UnitPrefs_UnitsOfMeasure;
         grpRelayDefaults.Text  = LocalizedStrings.SR.UnitPrefs_PowerSystemDflts;

         grpAdvanced.Text        = LocalizedStrings.SR.AdvPref_grp;
         lblDetailBatchSize.Text = LocalizedStrings.SR.AdvPref_batch;
      }

      #endregion//Private Methods
      
      /// <summary>
      /// Validate the phase naming
      /// </summary>
      private bool ValidatePhaseNaming()
      {
         // Check for null values
         TextBox[] oaPhaseTextBoxes = new TextBox[] { txtPhaseA, txtPhaseB, txtPhaseC };

         // Boxes are checked in A, B, C order. The first empty one gets an error and focus, and
         // the method returns false before any duplicate check.
         foreach (TextBox oTxtBox in oaPhaseTextBoxes)
         {
             if (oTxtBox.Text.Length < 1)
             {
                 MessageBox.Show(this.TopLevelControl,
                                 CysaRo.LocalizedStrings.SR.PhaseNamingError_Blank,
                                 CysaRo.LocalizedStrings.SR.Error,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Hand);

                 oTxtBox.Focus();
                 return false;
             }
         }

         // Check for duplicates
        if(txtPhaseA.Text == txtPhaseB.Text)
            NotifyDuplicate(txtPhaseB);
        else if (txtPhaseA.Text == txtPhaseC.Text)
            NotifyDuplicate(txtPhaseC);
        else if (txtPhaseB.Text == txtPhaseC.Text)
            NotifyDuplicate(txtPhaseC);
        else
        {
            // Reached only when no pair matches. Pairs are tested in the order A=B (focus B), A=C
            // (focus C), B=C (focus C), and only the first match is reported. For example, A, A, C
            // reports B. All three symbols are stored together only when they are distinct and
            // non-empty.
            SessionPreferences.PhaseSymbol_A = txtPhaseA.Text;
            SessionPreferences.PhaseSymbol_B = txtPhaseB.Text;
            SessionPreferences.PhaseSymbol_C = txtPhaseC.Text;
            return true;
        }
        // Reached after NotifyDuplicate; nothing is written to the preferences.
        return false;
      }

     /// <summary>
     /// Display error message that duplicate names have been entered
     /// </summary>
     /// <param name="oTxtB"></param>
      private void NotifyDuplicate(TextBox oTxtB)
      {
         // The error box is owned by the top-level control. After it is closed, the given box gets
         // focus so the user can correct that symbol.
         MessageBox.Show(this.TopLevelControl,
                                     CysaRo.LocalizedStrings.SR.PhaseNamingError_Duplicate,
                                     CysaRo.LocalizedStrings.SR.Error,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Hand);
         oTxtB.Focus();
      }

   }
}
