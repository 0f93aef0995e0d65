/*
 * Shows a modal form for editing one quality record: validity and source drop-downs, eleven flag
 * checkboxes, and a checkbox to apply the same quality to every source in a set. The constructor
 * keeps the passed-in quality object, builds the controls, swaps the designer's placeholder texts
 * for localized ones, then loads the object's current values into the controls. When the form
 * closes, OnClosing copies every control back into that same object. The caller can read
 * ApplyAllSourcesInSet to learn whether the apply-to-all checkbox was ticked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.Model;
using CysaRo.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
  public class SVQualityDialog : System.Windows.Forms.Form
  {
    /// <summary>
    /// Quality object being edited, set once in the constructor; InitializeValues reads from it and
    /// OnClosing writes into it.
    /// </summary>
    private F6.Model.SVQuality m_oQuality;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlCenter;
    private System.Windows.Forms.Label lblSource;
    private System.Windows.Forms.Label lblValidity;
    private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cmbValidity;
    private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cmbSource;
    private Obsaro.UI.Shared.HintPanelButton btnCancel;
    private Obsaro.UI.Shared.HintPanelButton btnOK;
    private CheckBox chkBadReference;
    private CheckBox chkOscillatory;
    private CheckBox chkFailure;
    private CheckBox chkOldData;
    private CheckBox chkInconsistent;
    private CheckBox chkInnacurate;
    private CheckBox chkTest;
    private CheckBox chkOpBlocked;
    private CheckBox chkDerived;
    private CheckBox chkOverflow;
    private CheckBox chkOutOfRange;
    private CheckBox chkApplyAll;

    /// <summary>
    /// Read by the caller after the dialog closes; it only reports the checkbox state, and this
    /// class applies nothing to other sources itself.
    /// </summary>
    public Boolean ApplyAllSourcesInSet
    {
      get { return chkApplyAll.Checked; }
    }

    public SVQualityDialog(SVQuality oQuality, String sSrcName, Int32 iSet)
    {
      m_oQuality = oQuality;

      // Required for Windows Form Designer support
      InitializeComponent();

      // populate dialog
      IntializeLiterals(sSrcName, iSet);
      // Both calls must follow InitializeComponent, which creates the controls they fill; the
      // literals pass replaces the designer's $ placeholder texts before the values load.
      InitializeValues();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      // The write-back below runs on every close, including Cancel and the title-bar close box,
      // since it checks neither e.Cancel nor DialogResult.
      base.OnClosing(e);

      // update the sv quality
      m_oQuality.BadReference = chkBadReference.Checked;
      m_oQuality.Oscillatory = chkOscillatory.Checked;
      m_oQuality.Failure = chkFailure.Checked;
      m_oQuality.OldData = chkOldData.Checked;
      m_oQuality.Inconsistent = chkInconsistent.Checked;
      m_oQuality.Inaccurate = chkInnacurate.Checked;
      m_oQuality.Test = chkTest.Checked;
      m_oQuality.OperatorBlocked = chkOpBlocked.Checked;
      m_oQuality.Derived = chkDerived.Checked;
      m_oQuality.Overflow = chkOverflow.Checked;
      m_oQuality.OutOfRange = chkOutOfRange.Checked;
      // Unboxing SelectedValue needs each combo to hold a selected item of the matching enum type
      // when the form closes; a null selection would throw here.
      m_oQuality.Source = (E61850Source)cmbSource.SelectedValue;
      m_oQuality.Validity = (E61850Validity)cmbValidity.SelectedValue;
    }

    private void IntializeLiterals(String sSrc, Int32 iSet)
    {
      // buttons
      btnCancel.Text = SR.BtnCancel;
      btnOK.Text = SR.BtnOK;

      // dialog
      Text = PSLib.LocalizedStrings.SR.SVSetup_QualityVals(sSrc, iSet);

      // prompts
      lblValidity.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityValid;
      lblSource.Text = PSLib.LocalizedStrings.SR.SVSetup_QualitySrc;

      // checkboxes
      chkDerived.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityDerived;
      chkOpBlocked.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityBlock;
      chkTest.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityTest;
      chkInnacurate.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityAccuracy;
      chkInconsistent.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityInconsistenent;
      chkOldData.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityOld;
      chkFailure.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityFail;
      chkOscillatory.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityOscil;
      chkBadReference.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityBadRef;
      chkOutOfRange.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityOutOfRange;
      chkOverflow.Text = PSLib.LocalizedStrings.SR.SVSetup_QualityOvfl;
      chkApplyAll.Text = PSLib.LocalizedStrings.SR.SVSetup_ApplySame;
    }

    private void InitializeValues()
    {
      // fill combos with localized strings
      F6.F6Shared.Localizer.FillFromEnum(cmbValidity, typeof(E61850Validity));
      // Both combos are filled before their SelectedValue is set below, so the quality's current
      // values have items to select.
      F6.F6Shared.Localizer.FillFromEnum(cmbSource, typeof(E61850Source));

      // initialize dialog with valid data
      cmbSource.SelectedValue = m_oQuality.Source;
      cmbValidity.SelectedValue = m_oQuality.Validity;
      chkBadReference.Checked = m_oQuality.BadReference;
      chkOscillatory.Checked =  m_oQuality.Oscillatory;
      chkFailure.Checked =  m_oQuality.Failure;
      chkOldData.Checked =  m_oQuality.OldData;
      chkInconsistent.Checked =  m_oQuality.Inconsistent;
      chkInnacurate.Checked =  m_oQuality.Inaccurate;
      chkTest.Checked =  m_oQuality.Test;
      chkOpBlocked.Checked =  m_oQuality.OperatorBlocked;
      chkDerived.Checked = m_oQuality.Derived;
      chkOverflow.Checked = m_oQuality.Overflow;
      chkOutOfRange.Checked = m_oQuality.OutOfRange;
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The container is released only on explicit disposal, not from a finalizer; it is the one
      // created in InitializeComponent and passed to both buttons.
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.pnlCenter = new System.Windows.Forms.Panel();
      this.chkApplyAll = new System.Windows.Forms.CheckBox();
      this.chkOverflow = new System.Windows.Forms.CheckBox();
      this.chkOutOfRange = new System.Windows.Forms.CheckBox();
      this.chkBadReference = new System.Windows.Forms.CheckBox();
      this.chkOscillatory = new System.Windows.Forms.CheckBox();
      this.chkFailure = new System.Windows.Forms.CheckBox();
      this.chkOldData = new System.Windows.Forms.CheckBox();
      this.chkInconsistent = new System.Windows.Forms.CheckBox();
      this.chkInnacurate = new System.Windows.Forms.CheckBox();
      this.chkTest = new System.Windows.Forms.CheckBox();
      this.chkOpBlocked = new System.Windows.Forms.CheckBox();
      this.chkDerived = new System.Windows.Forms.CheckBox();
      this.cmbSource = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
      this.lblValidity = new System.Windows.Forms.Label();
      this.cmbValidity = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
      this.lblSource = new System.Windows.Forms.Label();
      this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.pnlCenter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbValidity)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlCenter
      // 
      this.pnlCenter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
      this.pnlCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlCenter.Controls.Add(this.chkApplyAll);
      this.pnlCenter.Controls.Add(this.chkOverflow);
      this.pnlCenter.Controls.Add(this.chkOutOfRange);
      this.pnlCenter.Controls.Add(this.chkBadReference);
      this.pnlCenter.Controls.Add(this.chkOscillatory);
      this.pnlCenter.Controls.Add(this.chkFailure);
      this.pnlCenter.Controls.Add(this.chkOldData);
      this.pnlCenter.Controls.Add(this.chkInconsistent);
      this.pnlCenter.Controls.Add(this.chkInnacurate);
      this.pnlCenter.Controls.Add(this.chkTest);
      this.pnlCenter.Controls.Add(this.chkOpBlocked);
      this.pnlCenter.Controls.Add(this.chkDerived);
      this.pnlCenter.Controls.Add(this.cmbSource);
      this.pnlCenter.Controls.Add(this.lblValidity);
      this.pnlCenter.Controls.Add(this.cmbValidity);
      this.pnlCenter.Controls.Add(this.lblSource);
      this.pnlCenter.ForeColor = System.Drawing.Color.DarkRed;
      this.pnlCenter.Location = new System.Drawing.Point(45, 16);
      this.pnlCenter.Name = "pnlCenter";
      this.pnlCenter.Size = new System.Drawing.Size(497, 277);
      this.pnlCenter.TabIndex = 0;
      // 
      // chkApplyAll
      // 
      this.chkApplyAll.AutoSize = true;
      this.chkApplyAll.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chkApplyAll.ForeColor = System.Drawing.Color.Navy;
      this.chkApplyAll.Location = new System.Drawing.Point(20, 234);
      this.chkApplyAll.Name = "chkApplyAll";
      this.chkApplyAll.Size = new System.Drawing.Size(362, 22);
      this.chkApplyAll.TabIndex = 28;
      this.chkApplyAll.Text = "$Apply same Quality to all sources in this set";
      this.chkApplyAll.UseVisualStyleBackColor = true;
      // 
      // chkOverflow
      // 
      this.chkOverflow.AutoSize = true;
      this.chkOverflow.Location = new System.Drawing.Point(344, 157);
      this.chkOverflow.Name = "chkOverflow";
      this.chkOverflow.Size = new System.Drawing.Size(101, 23);
      this.chkOverflow.TabIndex = 25;
      this.chkOverflow.Text = "$Overflow";
      this.chkOverflow.UseVisualStyleBackColor = true;
      // 
      // chkOutOfRange
      // 
      this.chkOutOfRange.AutoSize = true;
      this.chkOutOfRange.Location = new System.Drawing.Point(344, 130);
      this.chkOutOfRange.Name = "chkOutOfRange";
      this.chkOutOfRange.Size = new System.Drawing.Size(134, 23);
      this.chkOutOfRange.TabIndex = 24;
      this.chkOutOfRange.Text = "$Out Of Range";
      this.chkOutOfRange.UseVisualStyleBackColor = true;
      // 
      // chkBadReference
      // 
      this.chkBadReference.AutoSize = true;
      this.chkBadReference.Location = new System.Drawing.Point(344, 103);
      this.chkBadReference.Name = "chkBadReference";
      this.chkBadReference.Size = new System.Drawing.Size(137, 23);
      this.chkBadReference.TabIndex = 23;
      this.chkBadReference.Text = "$Bad Reference";
      this.chkBadReference.UseVisualStyleBackColor = true;
      // 
      // chkOscillatory
      // 
      this.chkOscillatory.AutoSize = true;
      this.chkOscillatory.Location = new System.Drawing.Point(201, 182);
      this.chkOscillatory.Name = "chkOscillatory";
      this.chkOscillatory.Size = new System.Drawing.Size(111, 23);
      this.chkOscillatory.TabIndex = 22;
      this.chkOscillatory.Text = "$Oscillatory";
      this.chkOscillatory.UseVisualStyleBackColor = true;
      // 
      // chkFailure
      // 
      this.chkFailure.AutoSize = true;
      this.chkFailure.Location = new System.Drawing.Point(201, 157);
      this.chkFailure.Name = "chkFailure";
      this.chkFailure.Size = new System.Drawing.Size(84, 23);
      this.chkFailure.TabIndex = 21;
      this.chkFailure.Text = "$Failure";
      this.chkFailure.UseVisualStyleBackColor = true;
      // 
      // chkOldData
      // 
      this.chkOldData.AutoSize = true;
      this.chkOldData.Location = new System.Drawing.Point(201, 130);
      this.chkOldData.Name = "chkOldData";
      this.chkOldData.Size = new System.Drawing.Size(94, 23);
      this.chkOldData.TabIndex = 20;
      this.chkOldData.Text = "$OldData";
      this.chkOldData.UseVisualStyleBackColor = true;
      // 
      // chkInconsistent
      // 
      this.chkInconsistent.AutoSize = true;
      this.chkInconsistent.Location = new System.Drawing.Point(201, 103);
      this.chkInconsistent.Name = "chkInconsistent";
      this.chkInconsistent.Size = new System.Drawing.Size(122, 23);
      this.chkInconsistent.TabIndex = 18;
      this.chkInconsistent.Text = "$Inconsistent";
      this.chkInconsistent.UseVisualStyleBackColor = true;
      // 
      // chkInnacurate
      // 
      this.chkInnacurate.AutoSize = true;
      this.chkInnacurate.Location = new System.Drawing.Point(20, 182);
      this.chkInnacurate.Name = "chkInnacurate";
      this.chkInnacurate.Size = new System.Drawing.Size(110, 23);
      this.chkInnacurate.TabIndex = 17;
      this.chkInnacurate.Text = "$Inaccurate";
      this.chkInnacurate.UseVisualStyleBackColor = true;
      // 
      // chkTest
      // 
      this.chkTest.AutoSize = true;
      this.chkTest.Location = new System.Drawing.Point(20, 157);
      this.chkTest.Name = "chkTest";
      this.chkTest.Size = new System.Drawing.Size(67, 23);
      this.chkTest.TabIndex = 16;
      this.chkTest.Text = "$Test";
      this.chkTest.UseVisualStyleBackColor = true;
      // 
      // chkOpBlocked
      // 
      this.chkOpBlocked.AutoSize = true;
      this.chkOpBlocked.Location = new System.Drawing.Point(20, 130);
      this.chkOpBlocked.Name = "chkOpBlocked";
      this.chkOpBlocked.Size = new System.Drawing.Size(159, 23);
      this.chkOpBlocked.TabIndex = 13;
      this.chkOpBlocked.Text = "$Operator Blocked";
      this.chkOpBlocked.UseVisualStyleBackColor = true;
      // 
      // chkDerived
      // 
      this.chkDerived.AutoSize = true;
      this.chkDerived.Location = new System.Drawing.Point(20, 103);
      this.chkDerived.Name = "chkDerived";
      this.chkDerived.Size = new System.Drawing.Size(91, 23);
      this.chkDerived.TabIndex = 12;
      this.chkDerived.Text = "$Derived";
      this.chkDerived.UseVisualStyleBackColor = true;
      // 
      // cmbSource
      // 
      this.cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbSource.DropDownWidth = 355;
      this.cmbSource.Location = new System.Drawing.Point(201, 62);
      this.cmbSource.Margin = new System.Windows.Forms.Padding(2);
      this.cmbSource.MaxDropDownItems = 35;
      this.cmbSource.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
      this.cmbSource.Name = "cmbSource";
      this.cmbSource.Office2007ColorTheme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
      this.cmbSource.Size = new System.Drawing.Size(152, 26);
      this.cmbSource.Style = Syncfusion.Windows.Forms.VisualStyle.Office2010;
      this.cmbSource.TabIndex = 11;
      this.cmbSource.UseBackColor = true;
      this.cmbSource.UseMetroColorsInActiveMode = true;
      this.cmbSource.UseOffice2007ColorsInActiveMode = true;
      // 
      // lblValidity
      // 
      this.lblValidity.BackColor = System.Drawing.Color.Transparent;
      this.lblValidity.Location = new System.Drawing.Point(54, 23);
      this.lblValidity.Name = "lblValidity";
      this.lblValidity.Size = new System.Drawing.Size(142, 21);
      this.lblValidity.TabIndex = 0;
      this.lblValidity.Text = "$Validity";
      this.lblValidity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // cmbValidity
      // 
      this.cmbValidity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbValidity.DropDownWidth = 355;
      this.cmbValidity.Location = new System.Drawing.Point(201, 20);
      this.cmbValidity.Margin = new System.Windows.Forms.Padding(2);
      this.cmbValidity.MaxDropDownItems = 35;
      this.cmbValidity.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
      this.cmbValidity.Name = "cmbValidity";
      this.cmbValidity.Office2007ColorTheme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
      this.cmbValidity.Size = new System.Drawing.Size(152, 26);
      this.cmbValidity.Style = Syncfusion.Windows.Forms.VisualStyle.Office2010;
      this.cmbValidity.TabIndex = 1;
      this.cmbValidity.UseBackColor = true;
      this.cmbValidity.UseMetroColorsInActiveMode = true;
      this.cmbValidity.UseOffice2007ColorsInActiveMode = true;
      // 
      // lblSource
      // 
      this.lblSource.BackColor = System.Drawing.Color.Transparent;
      this.lblSource.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSource.Location = new System.Drawing.Point(54, 66);
      this.lblSource.Name = "lblSource";
      this.lblSource.Size = new System.Drawing.Size(142, 18);
      this.lblSource.TabIndex = 2;
      this.lblSource.Text = "$Source";
      this.lblSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // btnCancel
      // 
      this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnCancel.Location = new System.Drawing.Point(442, 312);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(100, 32);
      this.btnCancel.TabIndex = 10;
      this.btnCancel.Text = "$Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnOK.Location = new System.Drawing.Point(326, 312);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(100, 32);
      this.btnOK.TabIndex = 9;
      this.btnOK.Text = "$OK";
      this.btnOK.UseVisualStyleBackColor = true;
      // 
      // SVQualityDialog
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(587, 356);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.pnlCenter);
      this.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SVQualityDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "$Quality Values";
      this.pnlCenter.ResumeLayout(false);
      this.pnlCenter.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cmbSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbValidity)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
