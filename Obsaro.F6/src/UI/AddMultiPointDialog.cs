/*
 * Collects a start value, an end value and either a point count or a step size for a sweep of test
 * points, pre-filled from a MultipleTestPointsRange and written back into that same object when
 * MultipleTestPointsInfo is read. The first constructor serves the differential, impedance-time
 * and protection cases. The second serves IVF characteristic tests and adds an X-set combo box
 * whose selection feeds the range-limit lookup. Validating handlers on the min, max, step and
 * count boxes keep count and step consistent with each other, and through ValidateMinMax check the
 * range against limits read from the Test object. The caller must set Test to the class matching
 * the test type before any of those checks run. Which controls are visible, the header hint and
 * the Z angle row all follow from the test type given at construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;

namespace Obsaro.F6.UI
{
	using Shared = CysaRo;

    /// <summary>Represents the form used to add multiple points to the sweep</summary>
    public class AddMultiPointDialog : Form
    {
        /// <summary>Initializes variables, localizes strings and hooks up events for the form</summary>
        /// <param name="oMultipleTestPointsRange">The object containing all the properties related to multiple point sweep</param>
        /// <param name="eMultipointAddRangeText">The enum that determines which message to use for the hint panel</param>
        /// <param name="eTestType">The enum for the Test Type</param>
        /// <param name="bGRTImpedance">Determines if the test type to be used is protest and impedance test for GRT</param>
        /// <param name="eDiffScale">The enum denoting the Differential Scale</param>
        public AddMultiPointDialog(MultipleTestPointsRange oMultipleTestPointsRange, EMultipointAddRangeText eMultipointAddRangeText = EMultipointAddRangeText.Default, EPSTestStepType eTestType = EPSTestStepType.None, bool bGRTImpedance = false, EScale eDiffScale = EScale.None)
        {
            //Init
            InitializeComponent();
            // The fields must be set before InitializeLiterals runs, because the header text it
            // builds reads the range-text kind, the test type and DifferentialScale.
            m_oMultipleTestPointsInfo = oMultipleTestPointsRange;
            m_eRangeText = eMultipointAddRangeText;
            m_eTestType = eTestType;
            m_bGRTImpedance = bGRTImpedance;
            DifferentialScale = eDiffScale;

            // Literals, then values, then handlers: because HookEvents comes after InitializeUI
            // here, setting the radio buttons' Checked state during InitializeUI does not run
            // rb_CheckedChanged, so the count and step boxes keep their created enabled state
            // until the user changes the selection.
            InitializeLiterals();
            InitializeUI();
            HookEvents();
            // Runs last so the Z angle row is shown and moved into the left column only for
            // ImpedanceTime tests.
            EnableZAngle();
        }

        /// <summary>Initializes variables, localizes strings and hooks up events for the form</summary>
        /// <param name="oMultipleTestPointsRange">The object containing all the properties related to multiple point sweep</param>
        /// <param name="eMultipointAddRangeText">The enum that determines which message to use for the hint panel</param>
        /// <param name="eTestType">The enum for the Test Type</param>
        /// <param name="bIsMultiple">Boolean to check if its multiple or not</param>
        /// <param name="eTestPointFaultType">Enum for the TestPoint fault type</param>
        /// <param name="cXSets">StringCollection having the xsets</param>
        public AddMultiPointDialog(MultipleTestPointsRange oMultipleTestPointsRange, EMultipointAddRangeText eMultipointAddRangeText, EPSTestStepType eTestType, bool bIsMultiple, EFaultType eTestPointFaultType, System.Collections.Specialized.StringCollection cXSets)
        {
            //Init
            InitializeComponent();
            // Handlers are hooked first in this constructor, so any SelectedIndexChanged raised by
            // the DataSource assignment below, and the Checked changes in InitializeUI, already
            // reach cmbXSet_SelectedIndexChanged and rb_CheckedChanged.
            HookEvents();

            m_oMultipleTestPointsInfo = oMultipleTestPointsRange;
            m_eRangeText = eMultipointAddRangeText;
            m_eTestType = eTestType;
            // Only this constructor marks the dialog as an IVF test; it takes no GRT-impedance
            // flag or differential scale, so those keep their default values.
            m_bIsIVFTest = true;
            m_bIsMultiple = bIsMultiple;
            m_eTestPointFaultTye = eTestPointFaultType;
            // The X-set names become the combo items; the selected index, not the text, is what
            // the IVF limit lookup uses.
            this.cmbXSet.DataSource = cXSets;

            InitializeLiterals();
            InitializeUI();
            // Shows the X-set row and moves its label into the left column; EnableZAngle then
            // hides the Z angle row, which shares the same spot, unless the test type is
            // ImpedanceTime.
            RearrangeXSet();
            EnableZAngle();
        }

        /// <summary>Handles event raised when min text box loses focus</summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Parameters for the event that was raised</param>
        private void txtMinValidating(object sender, CancelEventArgs e)
        {
            // When focus has gone to the Cancel button the range check is skipped, so the user can
            // leave the dialog without first correcting an out-of-range value.
            if (btnCancel.Focused)
            {
                e.Cancel = false;
                return;
            }
            // ValidateMinMax returns true when the entered minimum falls outside the test's
            // limits; that becomes e.Cancel and keeps focus in this box.
            e.Cancel = ValidateMinMax(txtMin.DoubleValue, false);
        }

        /// <summary>Handles event raised when max text box loses focus</summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Parameters for the event that was raised</param>
        private void txtMaxValidating(object sender, CancelEventArgs e)
        {
            if (btnCancel.Focused)
            {
                e.Cancel = false;
                return;
            }
            // Same check as for the minimum, but with the max flag set, so only an out-of-range
            // maximum blocks leaving this box.
            e.Cancel = ValidateMinMax(txtMax.DoubleValue, true);
        }

        /// <summary>Handles event raised when delta text box loses focus</summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Parameters for the event that was raised</param>
        private void txtStepValidating(object sender, CancelEventArgs e)
        {
            if (btnCancel.Focused)
            {
                e.Cancel = false;
                return;
            }
            // Only a positive step is used, which also keeps the division from dividing by zero.
            // For example min 0, max 2, step 0.5 gives 2 / 0.5 = 4, so 5 points; Convert.ToInt64
            // rounds to the nearest integer with halves to even, so min 0, max 1, step 0.4 gives
            // 2.5, rounded to 2, then 3 points.
            if (txtStep.DoubleValue > 0)
            {
                // set num of points based on delta value
                txtCount.IntegerValue = Convert.ToInt64(((txtMax.DoubleValue - txtMin.DoubleValue) / txtStep.DoubleValue)) + 1;
            }
            else // Val is not positive
            {
                // A step of zero or less shows an OK/Cancel error: Cancel ends the dialog with a
                // Cancel result, while OK falls through and keeps focus in the step box.
                if (DialogResult.Cancel == MessageBox.Show(TopLevelControl, SR.MultiAddDlg_DeltaMust, Shared.LocalizedStrings.SR.Error, MessageBoxButtons.OKCancel, MessageBoxIcon.Error))
                {
                    DialogResult = DialogResult.Cancel;
                    Hide();
                    return;
                }
                e.Cancel = true; // stay here until they fix it.
            }
        }

        /// <summary>Handles event raised when num of points text box loses focus</summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Parameters for the event that was raised</param>
        private void txtCountValidating(object sender, CancelEventArgs e)
        {
            // Needs at least two points so the divisor, count minus one, is non-zero; with one
            // point the step is left as it was. For example min 0, max 2 and 5 points give a step
            // of 2 / 4 = 0.5.
            if (txtCount.IntegerValue > 1)
            {
                // set delta based on num of points
                txtStep.DoubleValue = (txtMax.DoubleValue - txtMin.DoubleValue) / (txtCount.IntegerValue - 1);
            }
        }

        /// <summary>Handles event raised when Num Points or Delta radio button checked change</summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Parameters for the event that was raised</param>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler; it reads which one is checked rather than
            // using sender.
            EnableNumOfPointsOrDelta();
        }

        /// <summary>Handles the event raised when index of Selected item in XSet combo box changed</summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Parameters for the event that was raised</param>
        private void cmbXSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox oComboBox = (ComboBox)sender;
            // The index is read later by ValidateIVFTestMinMax to fetch the limits for the chosen
            // X set.
            SelectedElementIndex = oComboBox.SelectedIndex;
        }

        /// <summary>Dispose components in form</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            // The container holds the two hint panel buttons, which were created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Returns the string that is to be used for the hint panel</summary>
        /// <returns>Returns the string that is to be used for the hint panel</returns>
        private string GetMultiPointRangeText()
        {
            string strRangeText = string.Empty;

            // The header depends on the range-text kind; for the three differential plot kinds it
            // also depends on the test type and the scale.
            switch (m_eRangeText)
            {

                case EMultipointAddRangeText.Tap:
                    strRangeText = SR.MultiAddDlg_Tap;
                    break;

                case EMultipointAddRangeText.Angle:
                    strRangeText = SR.MultiAddDlg_Angle;
                    break;

                case EMultipointAddRangeText.Frequency:
                    strRangeText = SR.MultiAddDlg_Frequency;
                    break;

                case EMultipointAddRangeText.IbiasVsIdiff:
                    // Only differential characteristic and differential time tests get a header in
                    // this branch; any other test type leaves the text empty.
                    switch (m_eTestType)
                    {
                        case EPSTestStepType.DifferentialChar:
                            // The Ampere scale selects the ampere wording; every other scale
                            // selects the MultipleOfIref wording.
                            strRangeText = SR.MultiAddDlg_DiffChar_IbiasVsIdiff(this.DifferentialScale == EScale.Ampere ? SR.MultiAddDlg_DiffScale_Amp : SR.MultiAddDlg_DiffScale_MultipleOfIref);
                            break;
                        case EPSTestStepType.DifferentialTime:
                            strRangeText = SR.MultiAddDlg_DiffTime_IbiasVsIdiff(this.DifferentialScale == EScale.Ampere ? SR.MultiAddDlg_DiffScale_Amp : SR.MultiAddDlg_DiffScale_MultipleOfIref);
                            break;
                    }
                    break;

                case EMultipointAddRangeText.IpVsIs:
                    switch (m_eTestType)
                    {
                        case EPSTestStepType.DifferentialChar:
                            strRangeText = SR.MultiAddDlg_DiffChar_IpVsIs(this.DifferentialScale == EScale.Ampere ? SR.MultiAddDlg_DiffScale_Amp : SR.MultiAddDlg_DiffScale_MultipleOfIref);
                            break;
                        case EPSTestStepType.DifferentialTime:
                            strRangeText = SR.MultiAddDlg_DiffTime_IpVsIs(this.DifferentialScale == EScale.Ampere ? SR.MultiAddDlg_DiffScale_Amp : SR.MultiAddDlg_DiffScale_MultipleOfIref);
                            break;
                    }
                    break;

                case EMultipointAddRangeText.Ip1VsIs1:
                    switch (m_eTestType)
                    {
                        case EPSTestStepType.DifferentialChar:
                            strRangeText = SR.MultiAddDlg_DiffTime_Ip1VsIs1(this.DifferentialScale == EScale.Ampere ? SR.MultiAddDlg_DiffScale_Amp : SR.MultiAddDlg_DiffScale_MultipleOfIref);
                            break;
                        case EPSTestStepType.DifferentialTime:
                            strRangeText = SR.MultiAddDlg_DiffTime_Ip1VsIs1(this.DifferentialScale == EScale.Ampere ? SR.MultiAddDlg_DiffScale_Amp : SR.MultiAddDlg_DiffScale_MultipleOfIref);
                            break;
                    }
                    break;
                case EMultipointAddRangeText.Watt:
                    strRangeText = SR.MultiAddDlg_Watt;
                    break;

                case EMultipointAddRangeText.Var:
                    strRangeText = SR.MultiAddDlg_Var;
                    break;

                case EMultipointAddRangeText.VoltAmp:
                    strRangeText = SR.MultiAddDlg_VoltAmp;
                    break;

                case EMultipointAddRangeText.Current:
                    strRangeText = SR.MultiAddDlg_Current;
                    break;

                case EMultipointAddRangeText.Voltage:
                    strRangeText = SR.MultiAddDlg_Voltage;
                    break;

                case EMultipointAddRangeText.VpHz:
                    strRangeText = SR.MultiAddDlg_VpHz;
                    break;

                case EMultipointAddRangeText.Multiples:
                    strRangeText = SR.MultiAddDlg_Multiples;
                    break;

                case EMultipointAddRangeText.Ohms:
                    strRangeText = SR.MultiAddDlg_Ohms;
                    break;

                // Default and any kind not listed give an empty header.
                default:
                    strRangeText = string.Empty;
                    break;
            }
            return strRangeText;
        }

        /// <summary>Create the form components</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblXSet = new System.Windows.Forms.Label();
            this.grpIncrement = new System.Windows.Forms.GroupBox();
            this.rbDeltaValue = new System.Windows.Forms.RadioButton();
            this.rbNumberOfPoints = new System.Windows.Forms.RadioButton();
            this.txtStep = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.txtCount = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.txtZAngle = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblZAngle = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.chkReplace = new System.Windows.Forms.CheckBox();
            this.txtMax = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblEnd = new System.Windows.Forms.Label();
            this.txtMin = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.cmbXSet = new System.Windows.Forms.ComboBox();
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.panel1.SuspendLayout();
            this.grpIncrement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMin)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblXSet);
            this.panel1.Controls.Add(this.grpIncrement);
            this.panel1.Controls.Add(this.txtZAngle);
            this.panel1.Controls.Add(this.lblZAngle);
            this.panel1.Controls.Add(this.lblHeader);
            this.panel1.Controls.Add(this.chkReplace);
            this.panel1.Controls.Add(this.txtMax);
            this.panel1.Controls.Add(this.lblEnd);
            this.panel1.Controls.Add(this.txtMin);
            this.panel1.Controls.Add(this.lblStart);
            this.panel1.Controls.Add(this.cmbXSet);
            this.panel1.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.panel1.ForeColor = System.Drawing.Color.DarkRed;
            this.panel1.Location = new System.Drawing.Point(29, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(468, 304);
            this.panel1.TabIndex = 1;
            // 
            // lblXSet
            // 
            this.lblXSet.Location = new System.Drawing.Point(72, 121);
            this.lblXSet.Name = "lblXSet";
            this.lblXSet.Size = new System.Drawing.Size(112, 23);
            this.lblXSet.TabIndex = 81;
            this.lblXSet.Text = "$XSet";
            this.lblXSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblXSet.Visible = false;
            // 
            // grpIncrement
            // 
            this.grpIncrement.Controls.Add(this.rbDeltaValue);
            this.grpIncrement.Controls.Add(this.rbNumberOfPoints);
            this.grpIncrement.Controls.Add(this.txtStep);
            this.grpIncrement.Controls.Add(this.txtCount);
            this.grpIncrement.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpIncrement.Location = new System.Drawing.Point(12, 154);
            this.grpIncrement.Name = "grpIncrement";
            this.grpIncrement.Size = new System.Drawing.Size(440, 99);
            this.grpIncrement.TabIndex = 80;
            this.grpIncrement.TabStop = false;
            this.grpIncrement.Text = "$Increment";
            // 
            // rbDeltaValue
            // 
            this.rbDeltaValue.AutoSize = true;
            this.rbDeltaValue.Location = new System.Drawing.Point(107, 63);
            this.rbDeltaValue.Name = "rbDeltaValue";
            this.rbDeltaValue.Size = new System.Drawing.Size(103, 22);
            this.rbDeltaValue.TabIndex = 79;
            this.rbDeltaValue.TabStop = true;
            this.rbDeltaValue.Text = "$Step Value";
            this.rbDeltaValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbDeltaValue.UseVisualStyleBackColor = true;
            // 
            // rbNumberOfPoints
            // 
            this.rbNumberOfPoints.AutoSize = true;
            this.rbNumberOfPoints.Location = new System.Drawing.Point(107, 29);
            this.rbNumberOfPoints.Name = "rbNumberOfPoints";
            this.rbNumberOfPoints.Size = new System.Drawing.Size(147, 22);
            this.rbNumberOfPoints.TabIndex = 78;
            this.rbNumberOfPoints.TabStop = true;
            this.rbNumberOfPoints.Text = "$Number of Points";
            this.rbNumberOfPoints.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbNumberOfPoints.UseVisualStyleBackColor = true;
            // 
            // txtStep
            // 
            this.txtStep.BackGroundColor = System.Drawing.Color.White;
            this.txtStep.BeforeTouchSize = new System.Drawing.Size(125, 26);
            this.txtStep.BorderColor = System.Drawing.Color.Empty;
            this.txtStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStep.CornerRadius = 5;
            this.txtStep.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtStep.DoubleValue = 0.001D;
            this.txtStep.Location = new System.Drawing.Point(299, 63);
            this.txtStep.MaxValue = 10D;
            this.txtStep.Metrocolor = System.Drawing.Color.Empty;
            this.txtStep.MinimumSize = new System.Drawing.Size(14, 10);
            this.txtStep.MinMaxValidation = Syncfusion.Windows.Forms.Tools.MinMaxValidation.Validate;
            this.txtStep.MinValue = 0.001D;
            this.txtStep.Name = "txtStep";
            this.txtStep.NullString = "";
            this.txtStep.NumberDecimalDigits = 3;
            this.txtStep.OnValidationFailed = Syncfusion.Windows.Forms.Tools.OnValidationFailed.TextBoxValidate;
            this.txtStep.Size = new System.Drawing.Size(125, 26);
            this.txtStep.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Metro;
            this.txtStep.TabIndex = 77;
            this.txtStep.Text = "0.001";
            this.txtStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtStep.ThemesEnabled = false;
            // 
            // txtCount
            // 
            this.txtCount.BackGroundColor = System.Drawing.SystemColors.Window;
            this.txtCount.BeforeTouchSize = new System.Drawing.Size(125, 26);
            this.txtCount.BorderColor = System.Drawing.Color.Empty;
            this.txtCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCount.CornerRadius = 5;
            this.txtCount.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCount.IntegerValue = ((long)(1));
            this.txtCount.Location = new System.Drawing.Point(299, 29);
            this.txtCount.MaxValue = ((long)(64));
            this.txtCount.Metrocolor = System.Drawing.Color.Empty;
            this.txtCount.MinimumSize = new System.Drawing.Size(14, 10);
            this.txtCount.MinValue = ((long)(1));
            this.txtCount.Name = "txtCount";
            this.txtCount.NullString = "";
            this.txtCount.Size = new System.Drawing.Size(65, 26);
            this.txtCount.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Metro;
            this.txtCount.TabIndex = 74;
            this.txtCount.Text = "1";
            this.txtCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtZAngle
            // 
            this.txtZAngle.BackGroundColor = System.Drawing.Color.White;
            this.txtZAngle.BeforeTouchSize = new System.Drawing.Size(125, 26);
            this.txtZAngle.BorderColor = System.Drawing.Color.Empty;
            this.txtZAngle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtZAngle.CornerRadius = 5;
            this.txtZAngle.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtZAngle.DoubleValue = 2D;
            this.txtZAngle.Location = new System.Drawing.Point(311, 118);
            this.txtZAngle.MaxValue = 360D;
            this.txtZAngle.Metrocolor = System.Drawing.Color.Empty;
            this.txtZAngle.MinimumSize = new System.Drawing.Size(14, 10);
            this.txtZAngle.MinValue = -360D;
            this.txtZAngle.Name = "txtZAngle";
            this.txtZAngle.NullString = "";
            this.txtZAngle.Size = new System.Drawing.Size(73, 26);
            this.txtZAngle.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Metro;
            this.txtZAngle.TabIndex = 79;
            this.txtZAngle.Text = "2.00";
            this.txtZAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblZAngle
            // 
            this.lblZAngle.Location = new System.Drawing.Point(190, 118);
            this.lblZAngle.Name = "lblZAngle";
            this.lblZAngle.Size = new System.Drawing.Size(115, 23);
            this.lblZAngle.TabIndex = 78;
            this.lblZAngle.Text = "$Z Angle";
            this.lblZAngle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(9, 15);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(427, 23);
            this.lblHeader.TabIndex = 76;
            this.lblHeader.Text = "$Ibias vs Idiff";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkReplace
            // 
            this.chkReplace.AutoSize = true;
            this.chkReplace.Location = new System.Drawing.Point(12, 268);
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.Size = new System.Drawing.Size(211, 22);
            this.chkReplace.TabIndex = 75;
            this.chkReplace.Text = "$Replace existing test points";
            this.chkReplace.UseVisualStyleBackColor = true;
            // 
            // txtMax
            // 
            this.txtMax.BackGroundColor = System.Drawing.Color.White;
            this.txtMax.BeforeTouchSize = new System.Drawing.Size(125, 26);
            this.txtMax.BorderColor = System.Drawing.Color.Empty;
            this.txtMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMax.CornerRadius = 5;
            this.txtMax.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtMax.DoubleValue = 2D;
            this.txtMax.Location = new System.Drawing.Point(311, 86);
            this.txtMax.Metrocolor = System.Drawing.Color.Empty;
            this.txtMax.MinimumSize = new System.Drawing.Size(14, 10);
            this.txtMax.MinMaxValidation = Syncfusion.Windows.Forms.Tools.MinMaxValidation.Validate;
            this.txtMax.Name = "txtMax";
            this.txtMax.NullString = "";
            this.txtMax.NumberDecimalDigits = 4;
            this.txtMax.OnValidationFailed = Syncfusion.Windows.Forms.Tools.OnValidationFailed.TextBoxValidate;
            this.txtMax.Size = new System.Drawing.Size(125, 26);
            this.txtMax.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Metro;
            this.txtMax.TabIndex = 73;
            this.txtMax.Text = "2.0000";
            this.txtMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMax.ThemesEnabled = false;
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(9, 86);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(296, 23);
            this.lblEnd.TabIndex = 72;
            this.lblEnd.Text = "$Ending (Max) Value";
            this.lblEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMin
            // 
            this.txtMin.BackGroundColor = System.Drawing.Color.White;
            this.txtMin.BeforeTouchSize = new System.Drawing.Size(125, 26);
            this.txtMin.BorderColor = System.Drawing.Color.Empty;
            this.txtMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMin.CornerRadius = 5;
            this.txtMin.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtMin.DoubleValue = 0D;
            this.txtMin.Location = new System.Drawing.Point(311, 54);
            this.txtMin.Metrocolor = System.Drawing.Color.Empty;
            this.txtMin.MinimumSize = new System.Drawing.Size(14, 10);
            this.txtMin.MinMaxValidation = Syncfusion.Windows.Forms.Tools.MinMaxValidation.Validate;
            this.txtMin.Name = "txtMin";
            this.txtMin.NullString = "";
            this.txtMin.NumberDecimalDigits = 4;
            this.txtMin.OnValidationFailed = Syncfusion.Windows.Forms.Tools.OnValidationFailed.TextBoxValidate;
            this.txtMin.Size = new System.Drawing.Size(125, 26);
            this.txtMin.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Metro;
            this.txtMin.TabIndex = 70;
            this.txtMin.Text = "0.0000";
            this.txtMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMin.ThemesEnabled = false;
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(9, 54);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(296, 23);
            this.lblStart.TabIndex = 69;
            this.lblStart.Text = "$Starting (Min) Value";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbXSet
            // 
            this.cmbXSet.FormattingEnabled = true;
            this.cmbXSet.Location = new System.Drawing.Point(311, 118);
            this.cmbXSet.Name = "cmbXSet";
            this.cmbXSet.Size = new System.Drawing.Size(121, 26);
            this.cmbXSet.TabIndex = 82;
            this.cmbXSet.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(249, 351);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(117, 35);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(380, 351);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 35);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // AddMultiPointDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(530, 430);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMultiPointDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpIncrement.ResumeLayout(false);
            this.grpIncrement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMin)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>Localize the form labels</summary>
        private void InitializeLiterals()
        {
            // Replaces the designer's placeholder texts; the header comes from
            // GetMultiPointRangeText, so the range-text kind, test type and scale must already be
            // set.
            Text = SR.MultiAddDlg_Xset;
            this.btnOK.Text = Shared.LocalizedStrings.SR.BtnOK;
            this.btnCancel.Text = Shared.LocalizedStrings.SR.BtnCancel;
            this.lblHeader.Text = GetMultiPointRangeText();
            this.lblStart.Text = SR.MultiAddDlg_Start;
            this.lblEnd.Text = SR.MultiAddDlg_Stop;
            rbNumberOfPoints.Text = SR.MultiAddDlg_Count;
            rbDeltaValue.Text = SR.MultiAddDlg_Step;
            this.chkReplace.Text = SR.MultiAddDlg_Replace;
            this.lblZAngle.Text = SR.MultiAddDlg_Zangle;
            this.grpIncrement.Text = SR.MultiAddDlg_Increment;
        }

        /// <summary>Initialize form components</summary>
        private void InitializeUI()
        {
            // The step option is offered only for protection tests with GRT impedance, impedance
            // time tests and the two differential test types; all other types work by point count
            // alone.
            bool bIsDeltaValid = ((m_eTestType == EPSTestStepType.Protest && m_bGRTImpedance) ||
                                    m_eTestType == EPSTestStepType.ImpedanceTime ||
                                    m_eTestType == EPSTestStepType.DifferentialChar ||
                                    m_eTestType == EPSTestStepType.DifferentialTime);

            // Boxes are pre-filled from the range object passed to the constructor.
            this.txtMin.DoubleValue = m_oMultipleTestPointsInfo.MinimumValue;
            this.txtMax.DoubleValue = m_oMultipleTestPointsInfo.MaximumValue;
            this.txtZAngle.DoubleValue = m_oMultipleTestPointsInfo.ZAngle;
            this.txtStep.DoubleValue = m_oMultipleTestPointsInfo.DeltaValue;

            // IsDelta picks which radio button starts checked; the count is loaded in both
            // branches, so switching mode later shows the stored value.
            if (!m_oMultipleTestPointsInfo.IsDelta)
            {
                this.rbNumberOfPoints.Checked = rbNumberOfPoints.Visible = true;
                this.txtCount.IntegerValue = m_oMultipleTestPointsInfo.NumOfTestPoints;
            }
            else
            {
                rbDeltaValue.Checked = rbDeltaValue.Visible = true;
                this.txtStep.DoubleValue = m_oMultipleTestPointsInfo.DeltaValue;
                this.txtCount.IntegerValue = m_oMultipleTestPointsInfo.NumOfTestPoints;
            }
            // Runs after the radio buttons are set, so its visibility decision overrides the
            // Visible = true set in either branch for test types without a step option.
            EnableDeltaTime(bIsDeltaValid);
        }

        /// <summary>Shows or Hides the Z angle based on test type</summary>
        private void EnableZAngle()
        {
            // Only impedance time tests use a Z angle; it also feeds the impedance limit in
            // ValidateMinMax.
            if (m_eTestType == EPSTestStepType.ImpedanceTime)
            {
                ShowHideZAngle(true);
                RearrangeZAngle();
            }
            else
            {
                ShowHideZAngle(false);
            }

        }

        /// <summary>Arranges the Z angle text box etc</summary>
        /// <param name="bShow">bool to determine if to show or hide the z angle textbox and label</param>
        private void ShowHideZAngle(bool bShow)
        {
            lblZAngle.Visible = txtZAngle.Visible = bShow;
        }

        /// <summary>Shows or Hides the Delta value/num of points text boxes based on whether the display should be delta value or num of points</summary>
        private void EnableNumOfPointsOrDelta()
        {
            // Point-count mode disables the step box and enables the count box; step mode does the
            // reverse, since each value is derived from the other.
            if (rbNumberOfPoints.Checked)
            {
                ShowHideDeltaValue(false);
            }
            else
            {
                ShowHideDeltaValue(true);
            }
        }

        /// <summary>Shows or Hides the Delta value text box</summary>
        /// <param name="bShow">bool to determine if to show or hide the delta value textbox and label</param>
        private void ShowHideDeltaValue(bool bShow)
        {
            // While the step radio button is shown, the step box stays visible and is only enabled
            // or disabled; otherwise its visibility itself is toggled. The count box is always set
            // to the opposite of bShow.
            if (rbDeltaValue.Visible)
            {
                txtStep.Enabled = bShow;
            }
            else
            {
                txtStep.Visible = bShow;
            }
            txtCount.Enabled = !bShow;
        }

        /// <summary>Shows hides the step radio button and the step textbox</summary>
        /// <param name="bIsDeltaValid">Denotes whether to show or hide the step values</param>
        private void EnableDeltaTime(bool bIsDeltaValid)
        {
            // Button and box share one visibility flag, so both appear or disappear together.
            rbDeltaValue.Visible = txtStep.Visible = bIsDeltaValid;
        }

        /// <summary>Arranges the components of the form when the form is used to create multiple points related to IVF Volts etc</summary>
        private void RearrangeXSet()
        {
            // Shown whenever the dialog was built by the IVF constructor, the only place
            // m_bIsIVFTest is set.
            this.cmbXSet.Visible = this.lblXSet.Visible = m_bIsIVFTest ? true : false;

            // Moves the label into the same left column and width as the start and end labels.
            this.lblXSet.Location = new System.Drawing.Point(9, 118);
            this.lblXSet.Width = 296;

            // The combo box and the Z angle box share one position on the panel, so bringing the
            // combo box to the front keeps it on top.
            this.cmbXSet.BringToFront();
        }

        /// <summary>Rearranges controls for Z Angle based on the text to fit the display in some languages</summary>
        private void RearrangeZAngle()
        {
            // Same left column and width as the start and end labels, giving longer translated
            // text room.
            this.lblZAngle.Location = new System.Drawing.Point(9, 118);
            this.lblZAngle.Width = 296;

            // Puts the Z angle box above the combo box that occupies the same position.
            this.txtZAngle.BringToFront();
        }

        /// <summary>Handles validations for text box values</summary>
        /// <param name="dMinOrMax">The value to use for min if flag is true; else use for max value</param>
        /// <param name="bIsMax">Flag to determine how to use this param.</param>
        private bool ValidateMinMax(double dMinOrMax, bool bIsMax)
        {
            // Returns true to block leaving the box being validated; test types not listed in the
            // switch always return false.
            bool bRetValue = false;
            double dMin = 0, dMax = 0;
            string sShortUnit = string.Empty;
            // Test is cast to the class matching the test type, so it must be set to that class
            // before any min or max box validates, or the cast throws.
            switch (m_eTestType)
            {
                case EPSTestStepType.DifferentialChar:
                case EPSTestStepType.DifferentialTime:

                    // The limits come from the differential test itself for whichever plot is
                    // active.
                    dMin = ((F6tDifferentialTest)Test).GetMinIbiasIpIs();
                    dMax = ((F6tDifferentialTest)Test).GetMaxIbiasIpIs();
                    EDiffPlot iDiffPlot = ((F6tDifferentialTest)Test).PlotType;

                    // Element name for the error message: Ip' for Ip1VsIs1, Ip for IpVsIs, Ibias
                    // for any other plot.
                    string sElementText = iDiffPlot == EDiffPlot.Ip1VsIs1 ? "Ip'" : iDiffPlot == EDiffPlot.IpVsIs ? "Ip" : "Ibias";
                    // The unit A is shown only on the ampere scale; other scales show no unit.
                    sShortUnit = ((F6tDifferentialTest)Test).Scale == EScale.Ampere ? "A" : string.Empty;

                    // With the max flag set only txtMax is checked against [dMin, dMax]; without
                    // it the else branch checks only txtMin. For example, with limits 0 to 10, a
                    // txtMax of 12 blocks leaving the max box but not leaving the min box.
                    if ((dMax < txtMax.DoubleValue || txtMax.DoubleValue < dMin) & bIsMax)
                    {
                        bRetValue = true;
                    }
                    else if (dMin > txtMin.DoubleValue || txtMin.DoubleValue > dMax)
                    {
                        if (!bIsMax)
                        {
                            bRetValue = true;
                        }
                    }

                    if (bRetValue)
                    {
                        MessageBox.Show(Shared.LocalizedStrings.SR.MinMaxErrorMessage(sElementText, dMin, dMax, sShortUnit), Shared.LocalizedStrings.SR.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Whether or not the range passed, the point count is recomputed from the
                    // current step with the same rounding as txtStepValidating.
                    if (txtStep.DoubleValue > 0)
                    {
                        // set num of points based on delta value
                        txtCount.IntegerValue = Convert.ToInt64(((txtMax.DoubleValue - txtMin.DoubleValue) / txtStep.DoubleValue)) + 1;
                    }
                    break;

                case EPSTestStepType.CurrentChar:
                    // The IVF characteristic tests share one check; only the message text and unit
                    // differ per type.
                    bRetValue = ValidateIVFTestMinMax("$ Current must be between", "A", bIsMax);
                    break;

                case EPSTestStepType.VoltageChar:
                    bRetValue = ValidateIVFTestMinMax("$ Voltage must be between", "V", bIsMax);
                    break;

                case EPSTestStepType.FrequencyChar:
                    bRetValue = ValidateIVFTestMinMax("$ Frequency must be between", "Hz", bIsMax);
                    break;

                case EPSTestStepType.VoltsPerHzChar:
                    bRetValue = ValidateIVFTestMinMax("$ V/f must be between", "V/Hz", bIsMax);
                    break;

                case EPSTestStepType.ImpedanceTime:
                    dMin = 0;
                    // The upper limit is the magnitude of the plot boundary at the current Z
                    // angle, rounded to one decimal place, so changing the angle changes the
                    // allowed maximum; for example a magnitude of 12.34 allows up to 12.3.
                    dMax = Math.Round(((F6tImpedanceTimeTest)Test).GetPlotBoundaryPoint(txtZAngle.DoubleValue).Magnitude, 1);
                    sShortUnit = "ohms";
                    if ((dMax < txtMax.DoubleValue || txtMax.DoubleValue < dMin) & bIsMax)
                    {
                        bRetValue = true;
                    }
                    else if (dMin > txtMin.DoubleValue || txtMin.DoubleValue > dMax)
                    {
                        if (!bIsMax)
                        {
                            bRetValue = true;
                        }
                    }

                    if (bRetValue)
                    {
                        MessageBox.Show(Shared.LocalizedStrings.SR.MinMaxErrorMessage(SR.MultiAddDlg_Imped, dMin, dMax, sShortUnit), Shared.LocalizedStrings.SR.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (txtStep.DoubleValue > 0)
                    {
                        // set num of points based on delta value
                        txtCount.IntegerValue = Convert.ToInt64(((txtMax.DoubleValue - txtMin.DoubleValue) / txtStep.DoubleValue)) + 1;
                    }
                    break;
            }
            return bRetValue;
        }

        /// <summary>Handles generic validation for IVF Volts test</summary>
        /// <param name="sMsg">The string to localize in the message box</param>
        /// <param name="sUnit">The String representing the scale of the test type</param>
        /// <param name="bIsMax">Flag to determine whether the value entered is for max text box or min text box</param>
        /// <returns>Flag to determine whether to change the focus</returns>
        private bool ValidateIVFTestMinMax(string sMsg, string sUnit, bool bIsMax)
        {
            bool bRetValue = false;

            // The limits depend on whether multiples or test values are used, the test point's
            // fault type and the X set chosen in the combo box; Test must be an F6tIVFTest here.
            double dMin = ((F6tIVFTest)Test).GetMinMutltipleOrTestValue(m_bIsMultiple, m_eTestPointFaultTye, SelectedElementIndex);
            double dMax = ((F6tIVFTest)Test).GetMaxMutltipleOrTestValue(m_bIsMultiple, m_eTestPointFaultTye, SelectedElementIndex);
            // Same rule as in ValidateMinMax: only the box named by bIsMax can fail, and a failing
            // value shows the limits before returning true.
            if ((dMax < txtMax.DoubleValue || txtMax.DoubleValue < dMin) & bIsMax)
            {
                bRetValue = true;
            }
            else if (dMin > txtMin.DoubleValue || txtMin.DoubleValue > dMax)
            {
                if (!bIsMax)
                {
                    bRetValue = true;
                }
            }
            if (bRetValue)
            {
                MessageBox.Show(Shared.LocalizedStrings.SR.MinMaxErrorMessage(sMsg, dMin, dMax, sUnit), Shared.LocalizedStrings.SR.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return bRetValue;
        }

        /// <summary>Add event handlers</summary>
        private void HookEvents()
        {
            // The min and max handlers cancel focus changes on bad ranges, while the step and
            // count handlers recompute each other.
            txtMin.Validating += new CancelEventHandler(txtMinValidating);
            txtMax.Validating += new CancelEventHandler(txtMaxValidating);
            txtStep.Validating += new CancelEventHandler(txtStepValidating);
            txtCount.Validating += new CancelEventHandler(txtCountValidating);
            rbNumberOfPoints.CheckedChanged += new EventHandler(rb_CheckedChanged);
            rbDeltaValue.CheckedChanged += new EventHandler(rb_CheckedChanged);
            this.cmbXSet.SelectedIndexChanged += new EventHandler(cmbXSet_SelectedIndexChanged);
        }

        /// <summary>Returns the text box value of Min text box; If Replace check box is to be checked it will return so; and returns the multi point info</summary>
        public MultipleTestPointsRange MultipleTestPointsInfo
        {
            get
            {
                // Reading this property writes the current box values into the object passed to
                // the constructor and returns that same object, so the caller's instance changes
                // too.
                m_oMultipleTestPointsInfo.MinimumValue = this.txtMin.DoubleValue;
                m_oMultipleTestPointsInfo.MaximumValue = this.txtMax.DoubleValue;
                m_oMultipleTestPointsInfo.NumOfTestPoints = this.txtCount.IntegerValue;
                m_oMultipleTestPointsInfo.ZAngle = this.txtZAngle.DoubleValue;
                if (rbNumberOfPoints.Checked)
                {
                    m_oMultipleTestPointsInfo.IsDelta = false;
                }
                else
                {
                    m_oMultipleTestPointsInfo.IsDelta = true;
                }
                // The step is written only in step mode; in point-count mode the earlier
                // DeltaValue is kept.
                if (m_oMultipleTestPointsInfo.IsDelta)
                {
                    m_oMultipleTestPointsInfo.DeltaValue = this.txtStep.DoubleValue;
                }
                return m_oMultipleTestPointsInfo;
            }
        }

        /// <summary>Returns whether the user has choosen to remove existing points</summary>
        public bool Replace
        {
            // True when the user chose to replace the existing test points rather than add to
            // them.
            get { return chkReplace.Checked; }
        }
        #region Properties

        /// <summary>Gets or sets the enum that indicates which text to show in the hint panel</summary>
        public EMultipointAddRangeText m_eRangeText { get; set; }

        /// <summary>Gets or sets the active test</summary>
        public object Test { get; set; }

        /// <summary>Gets or sets Differential Test's Scale</summary>
        public EScale DifferentialScale { get; set; }

        /// <summary>Gets or sets SelectedElementIndex</summary>
        public int SelectedElementIndex { get; set; }

        #endregion

        #region Controls
        private System.Windows.Forms.Panel panel1;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private System.Windows.Forms.CheckBox chkReplace;
        /// <summary>
        /// Designer limits allow 1 to 64 points, starting at 1.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox txtCount;
        private Syncfusion.Windows.Forms.Tools.DoubleTextBox txtMax;
        private Syncfusion.Windows.Forms.Tools.DoubleTextBox txtMin;
        /// <summary>
        /// Designer limits allow a step between 0.001 and 10 with three decimals, with min/max
        /// validation enabled.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.DoubleTextBox txtStep;
        /// <summary>
        /// Designer limits allow an angle between -360 and 360.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.DoubleTextBox txtZAngle;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblZAngle;
        private System.Windows.Forms.Label lblXSet;
        private System.Windows.Forms.GroupBox grpIncrement;
        private System.Windows.Forms.RadioButton rbDeltaValue;
        private System.Windows.Forms.RadioButton rbNumberOfPoints;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hidden unless the IVF constructor shows it; it sits on the same spot as txtZAngle.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbXSet;
        #endregion

        #region Member Variables
        /// <summary>Contains test type</summary>
        EPSTestStepType m_eTestType;

        /// <summary>Contains TestPoint fault Type</summary>
        EFaultType m_eTestPointFaultTye;

        /// <summary>Flag to indicate if it's grt impedance test</summary>
        bool m_bGRTImpedance;

        /// <summary>Flag to indicate if it's an IVF test</summary>
        bool m_bIsIVFTest;

        /// <summary>Flag to indicate if it's a multiple testpoint</summary>
        private bool m_bIsMultiple;

        /// <summary>Stores the number of points/delta/min/max values</summary>
        MultipleTestPointsRange m_oMultipleTestPointsInfo;

        #endregion
    }
}
