/*
 * Handles the editing events of a power-system-model parameter control and exposes its settings as
 * properties. The fields covered are system frequency, CT/PT ratios, source voltage, tap position,
 * the source-impedance combos, two impedance spreadsheets and the fault settings. Enter handlers
 * save each box's value into oldValueInt, oldValueFloat or oldValueDouble, and the Validating
 * handlers compare against it, so Enter must fire before Validating for the same box; each Enter
 * overwrites the shared field. KeyPress handlers filter keys through validator and hand the next
 * control to EnterKeyEvent, forming a keyboard chain. Most change handlers run only while
 * fireEvent is true, set valueChanged, and finish with Calculate.
 */
namespace Obsaro.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Obsaro.FControl.PowerSystemModelControls;
    using Obsaro.Data.PowerSystemModelData;
    using Obsaro.Services;


    public partial class PsmParameters : System.Windows.Forms.UserControl
    {
    /// <summary>
    /// The setter clears the tab pages before storing the new value and only then calls
    /// SystemConfigurationChanged, so that call sees the new configuration with no pages left from
    /// before; assigning the same object again still clears and reruns.
    /// </summary>
    public Configuration SystemConfiguration
        {
            get
            {
                return systemConfiguration;
            }
            set
            {
                ClearTabPages();

                systemConfiguration = value;
                SystemConfigurationChanged();
            }
        }

        /// <summary>
        /// Only the getter is overridden, so reading Text always returns headerText, whatever is
        /// assigned through the inherited setter.
        /// </summary>
        public override string Text
        {
            get
            {
                return headerText;
            }
        }

        /// <summary>
        /// This is the edit flag: handlers in this class set it on user changes, and the Load
        /// handler resets it after its own setup.
        /// </summary>
        public bool ValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        /// <summary>
        /// There is no backing field here; the value is the export button's Visible state itself.
        /// </summary>
        public bool ShowExport
        {
            get
            {
                return cmdExport.Visible;
            }
            set
            {
                cmdExport.Visible = value;
            }
        }

        /// <summary>
        /// This path is handed to InsertSSValues when the export button is clicked.
        /// </summary>
        public string DBpath
        {
            get
            {
                return dbPath;
            }
            set
            {
                dbPath = value;
            }
        }

        /// <summary>
        /// The value is stored as commonAppDataPath, which the Load handler uses to look up the
        /// F6CP path and which every SS1Analysis file call receives.
        /// </summary>
        public string XMLDbPath
        {
            get
            {
                return commonAppDataPath;
            }
            set
            {
                commonAppDataPath = value;
            }
        }

        /// <summary>
        /// This id is passed with RelayFuncId and DBpath to InsertSSValues during export.
        /// </summary>
        public int TestPlanId
        {
            get
            {
                return testPlanId;
            }
            set
            {
                testPlanId = value;
            }
        }

        public int RelayFuncId
        {
            get
            {
                return relayFuncId;
            }
            set
            {
                relayFuncId = value;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public bool IsDefault
        {
            get
            {
                return isDefault;
            }
            set
            {
                isDefault = value;
            }
        }

        public bool AllowSave
        {
            get
            {
                return allowSave;
            }
            set
            {
                allowSave = value;
            }
        }

        public int SelectedSourceIndex
        {
            get
            {
                return selectedSourceIndex;
            }
            set
            {
                selectedSourceIndex = value;
            }
        }

        #region Event Handlers for General_Config

        #region Load Event
        private void PsmParameters_Load(object sender, System.EventArgs e)
        {
            // fireEvent is cleared only while the three source-impedance combos are assigned.
            // Their SelectedIndexChanged handlers do not test it and still set valueChanged, which
            // is why valueChanged is reset at the end of this method.
            fireEvent = false;
            //for stretched layout
            cboSIRS1.SelectedIndex = 3;
            cboSIRS2.SelectedIndex = 3;
            cboSIRS3.SelectedIndex = 3;
            fireEvent = true;

            // Only a non-empty result replaces f6cpPath; an empty string leaves whatever value
            // f6cpPath already had.
            string reqPath = Obsaro.Services.F6CpAnalysis.GetF6CPPath(commonAppDataPath);
            if (reqPath.Length > 0)
                f6cpPath = reqPath;

            picStretch.Visible = false;
            // This undoes the valueChanged set by the combo assignments above, so a freshly loaded
            // control starts unmodified.
            valueChanged = false;
        }
        #endregion

        #region Key Press Event
        //Enter key event of the system parameters
        private void cboSystemFrequency_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter in the frequency box hands focus handling to cmdAF6CP, the last stop of the
            // system-parameter key chain.
            EnterKeyEvent(e, cmdAF6CP);
        }

        //Enter key event of the transformer parameters
        private void txtTtapPostion_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // CheckForMinus runs only if CheckForOnlyNumber left the key unhandled, so a key
            // already rejected is not checked again; EnterKeyEvent runs in either case.
            validator.CheckForOnlyNumber(e);

            if (!e.Handled)
                validator.CheckForMinus(e);

            EnterKeyEvent(e, cboSIRS1);

        }

        //Enter key event of the CT/PT parameters
        private void txtPT1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            // The PT/CT boxes use CheckForInteger rather than CheckForOnlyNumber. The Enter chain
            // runs PT1, PT2, CT1, CT2, then the source R and X boxes, then the frequency combo.
            validator.CheckForInteger(e);

            if (!e.Handled)
                validator.CheckForMinus(e);

            EnterKeyEvent(e, txtPT2);

        }

        private void txtPT2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            validator.CheckForInteger(e);

            if (!e.Handled)
                validator.CheckForMinus(e);

            EnterKeyEvent(e, txtCT1);

        }

        private void txtCT1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            validator.CheckForInteger(e);

            if (!e.Handled)
                validator.CheckForMinus(e);

            EnterKeyEvent(e, txtCT2);

        }

        private void txtCT2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            validator.CheckForInteger(e);

            if (!e.Handled)
                validator.CheckForMinus(e);

            EnterKeyEvent(e, txtSystemVoltageR);

        }

        //Enter key event of the impedance parameters for system element
        private void txtSystemVoltageR_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            // The voltage R and X boxes get only CheckForOnlyNumber, with no CheckForMinus step.
            validator.CheckForOnlyNumber(e);
            EnterKeyEvent(e, txtSystemVoltageX);

        }

        private void txtSystemVoltageX_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            validator.CheckForOnlyNumber(e);
            EnterKeyEvent(e, cboSystemFrequency);

        }
        #endregion

        // Validating Event
        #region Validating Event

        //Validating event of the diagram parameters
        private void txtTtapPostion_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // The tap end is chosen before the input is checked, so it is updated even when the
            // entry is rejected. Transformer picks HV, Generator picks LV, and any other
            // configuration keeps the previous tapAt.
            if (_psmDataObject.selectedConfiguration == (int)SPSDiagram.Transformer)
                drawPsm.tapAt = DrawPowerSystemModel.TapElement.HV;
            else if (_psmDataObject.selectedConfiguration == (int)SPSDiagram.Generator)
                drawPsm.tapAt = DrawPowerSystemModel.TapElement.LV;

            // The catch handles a FormatException from any Convert.ToSingle below and restores the
            // stored tap position, the same recovery as a failed range check.
            try
            {
                //If text entered in not within max and min
                if (!CheckForValidations(txtTtapPostion.Text, _LOCATION_MAX, 1, false))
                {
                    txtTtapPostion.Text = _psmDataObject.tapPosition.ToString();
                    txtTtapPostion.Focus();
                }
                else
                {
                    // oldValueFloat holds the text captured in txtTtapPostion_Enter. For example,
                    // entering a box showing 3 and leaving it at 3 skips the redraw, the fault
                    // re-placement and Calculate.
                    if (System.Convert.ToSingle(txtTtapPostion.Text) != oldValueFloat)
                    {
                        SetTapPosition(_psmDataObject.selectedConfiguration);

                        // Tap and fault positions are related only when faultAt is one of these
                        // two tap-related modes; for other modes only SetTapPosition and Calculate
                        // run.
                        if (drawPsm.faultAt == DrawPowerSystemModel.FaultOn.BetweenHVtoTapAndTapToLV ||
                            drawPsm.faultAt == DrawPowerSystemModel.FaultOn.TapOnHV_LVorBranch)
                        {
                            //If tap position and fault location is same
                            //then execute this method, since color of the tap
                            //will be changed and no top line will be drawn
                            if (System.Convert.ToSingle(txtTtapPostion.Text) == System.Convert.ToSingle(txtFaultLocation.Text))
                            {
                                SetFaultOn(FaultElement.FaultOnTap);
                            }
                            //if fault is on HVtoTap and tap is increased then
                            //then we must show that fault moved from Tap to LV
                            if (txtFaultLocation.Enabled)
                            {
                                if (System.Convert.ToSingle(txtTtapPostion.Text) < System.Convert.ToSingle(txtFaultLocation.Text))
                                {
                                    SetFaultOn(FaultElement.TapToLV);
                                }
                                //if fault is on TaptoLV and tap is deacreased
                                //then we must show that fault moved to HVtoTap
                                if (System.Convert.ToSingle(txtTtapPostion.Text) > System.Convert.ToSingle(txtFaultLocation.Text))
                                {
                                    SetFaultOn(FaultElement.HVToTap);
                                }
                            }
                        }

                        // Calculate runs only for a valid, changed tap value; rejected or
                        // unchanged entries leave the results as they were.
                        Calculate();
                    }
                }
            }
            catch (System.FormatException)
            {
                txtTtapPostion.Text = _psmDataObject.tapPosition.ToString();
                txtTtapPostion.Focus();
            }
        }

        //Validating event of the CT/PT parameters
        private void txtCT1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The CT/PT boxes are limited to the range 1 to 10000, with the flags passed as false,
            // true, the opposite of the impedance boxes. Alongside these goes the data object's
            // current value as text and the integer captured at Enter.
            PSMTextBoxValidation(txtCT1, _psmDataObject.CTNumerator.ToString(), 10000,
                            1, false, true, oldValueInt);
        }

        private void txtCT2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PSMTextBoxValidation(txtCT2, _psmDataObject.CTDenominator.ToString(), 10000,
                1, false, true, oldValueInt);
        }

        private void txtPT1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PSMTextBoxValidation(txtPT1, _psmDataObject.PTNumerator.ToString(), 10000,
                1, false, true, oldValueInt);
        }

        private void txtPT2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PSMTextBoxValidation(txtPT2, _psmDataObject.PTDenominator.ToString(), 10000,
                1, false, true, oldValueInt);
        }
        //Validating event of the impedance parameters for system element
        private void txtSystemVoltageR_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The voltage components use _MINVALUE as the lower bound and the float captured at
            // Enter; the flags are the reverse of the CT/PT calls.
            PSMTextBoxValidation(txtSystemVoltageR, _psmDataObject.systemVoltageRealPart.ToString(), 10000,
                _MINVALUE, true, false, oldValueFloat);
        }

        private void txtSystemVoltageX_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PSMTextBoxValidation(txtSystemVoltageX, _psmDataObject.systemVoltageImaginaryPart.ToString(), 10000,
                _MINVALUE, true, false, oldValueFloat);
        }
        #endregion

        //Enter Event
        #region Enter Event

        private void txtPT1_Enter(object sender, System.EventArgs e)
        {
            // Convert.ToInt32 throws FormatException on empty or non-integer text, and this
            // handler has no catch. oldValueInt is shared by all four PT/CT boxes, so it always
            // holds the value of the one entered last.
            oldValueInt = System.Convert.ToInt32(txtPT1.Text);
        }

        private void txtPT2_Enter(object sender, System.EventArgs e)
        {
            oldValueInt = System.Convert.ToInt32(txtPT2.Text);
        }

        private void txtCT1_Enter(object sender, System.EventArgs e)
        {
            oldValueInt = System.Convert.ToInt32(txtCT1.Text);
        }

        private void txtCT2_Enter(object sender, System.EventArgs e)
        {
            oldValueInt = System.Convert.ToInt32(txtCT2.Text);
        }

        //Enter Event of the impedance parameters for system element
        private void txtSystemVoltageR_Enter(object sender, System.EventArgs e)
        {
            // oldValueFloat is shared with the voltage X, tap position and fault location boxes;
            // it is only meaningful for the box that was entered most recently.
            oldValueFloat = System.Convert.ToSingle(txtSystemVoltageR.Text);
        }

        private void txtSystemVoltageX_Enter(object sender, System.EventArgs e)
        {
            oldValueFloat = System.Convert.ToSingle(txtSystemVoltageX.Text);
        }


        //Enter Event of the diagram parameters
        private void txtTtapPostion_Enter(object sender, System.EventArgs e)
        {
            oldValueFloat = System.Convert.ToSingle(txtTtapPostion.Text);
        }
        #endregion

        //Selected Index Changed
        #region Selected Index Changed Event

        //selected index changed for system paramaters
        private void cboSystemFrequency_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // fireEvent keeps programmatic index changes from writing to the data object. Index 0
            // selects 60 and any other index, including -1, selects 50; valueChanged is set even
            // when the frequency does not actually change.
            if (fireEvent)
            {
                int selectedIndex = cboSystemFrequency.SelectedIndex;

                if (selectedIndex == 0)
                {
                    _psmDataObject.systemFrequency = 60;
                }
                else
                {
                    _psmDataObject.systemFrequency = 50;
                }
                valueChanged = true;
            }
        }
        //selected index changed for mutual impedence, mum of rows
        private void cboMutualImpedence_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (fireEvent)
            {
                //condition is checked only if
                //there are 3 or more rows, to see if the third row
                //is present or noy, i.e. 3CT transformer
                if (fpsPrimary_Sheet1.RowCount > 2)
                {
                    if (cboMutualImpedence.SelectedIndex == 0)
                    {
                        fpsPrimary_Sheet1.Rows[2].Visible = true;
                        fpsSecondary_Sheet1.Rows[2].Visible = true;
                    }
                    else
                    {
                        fpsPrimary_Sheet1.Rows[2].Visible = false;
                        fpsSecondary_Sheet1.Rows[2].Visible = false;
                    }
                }
                // Calculate runs whatever the row count, so the results are refreshed even when no
                // row was toggled.
                Calculate();
            }
        }

        //selected index changed for Source Impedance Rating Structure
        private void cboSIRS1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The combo's name, new index and the suffix "1" identify the source for
            // SetSourceIndex; these three handlers differ only in the combo and suffix passed.
            SetSourceIndex(cboSIRS1.Name, cboSIRS1.SelectedIndex, "1");
            valueChanged = true;

        }

        private void cboSIRS2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetSourceIndex(cboSIRS2.Name, cboSIRS2.SelectedIndex, "2");
            valueChanged = true;
        }

        private void cboSIRS3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetSourceIndex(cboSIRS3.Name, cboSIRS3.SelectedIndex, "3");
            valueChanged = true;
        }
        #endregion

        //Click Event
        #region Click Event of Buttons Make State and SS Settings, Export
        private void cmdMakeState_Click(object sender, System.EventArgs e)
        {
            // The selected breaker tab index chooses what MakeState works on; the data object and
            // the application-data path are passed as they are.
            Obsaro.Services.SS1Analysis.MakeState(tabBreaker.SelectedIndex, _psmDataObject, commonAppDataPath);
        }

        private void cmdSS1File_Click(object sender, System.EventArgs e)
        {
            Obsaro.Services.SS1Analysis.CreateSS1File(tabBreaker.SelectedIndex, _psmDataObject, commonAppDataPath);
        }

        /// <summary>
        /// The button is disabled for the whole sequence so it cannot be clicked again while the
        /// values are built and inserted, and it is re-enabled after the confirmation box closes.
        /// </summary>
        private void cmdExport_Click(object sender, System.EventArgs e)
        {
            cmdExport.Enabled = false;
            F6TestExport f6Export = new F6TestExport();
            // The simulation info is built from the selected breaker tab and the current data
            // object, then written with the database path and the test-plan and relay-function
            // ids.
            SSimulInfo ssimulInfo = Obsaro.Services.SS1Analysis.FillSSimulInfo(tabBreaker.SelectedIndex, _psmDataObject);
            f6Export.InsertSSValues(ssimulInfo, DBpath, TestPlanId, RelayFuncId);
            System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("ToF6TesT"),
                resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            cmdExport.Enabled = true;
        }

        #endregion

        //Leave Cell event
        #region Fps Leave and Enter Event

        //Leave cell event of both spread
        private void fpsSecondary_LeaveCell(object sender, FarPoint.Win.Spread.LeaveCellEventArgs e)
        {
            // The edited sheet and its polar flag come first, the other sheet second; the final
            // true marks the secondary sheet as the source, while the primary handler passes
            // false.
            ImpedanceSpreadLeaveEvent(fpsSecondary_Sheet1, optSecondaryPolar.Checked, fpsPrimary_Sheet1, optPrimaryPolar.Checked, true, e);
        }

        private void fpsPrimary_LeaveCell(object sender, FarPoint.Win.Spread.LeaveCellEventArgs e)
        {

            ImpedanceSpreadLeaveEvent(fpsPrimary_Sheet1, optPrimaryPolar.Checked, fpsSecondary_Sheet1, optSecondaryPolar.Checked, false, e);
        }

        //Key Down Event
        private void fpsPrimary_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //For Copying Data from fps
            if (e.Control)
            {
                // Only Ctrl combinations reach this switch; plain keys keep their default spread
                // handling.
                switch (e.KeyCode)
                {
                    case Keys.C:
                    case Keys.X:
                        // Column 0 and row 2 columns 1 and 2 are protected from copying. For
                        // example, Ctrl+C on cell (2,1) puts an empty string on the clipboard and
                        // marks the key handled, while cell (1,1) is passed on for a normal copy.
                        if (fpsPrimary_Sheet1.ActiveColumnIndex == 0 ||
                            (fpsPrimary_Sheet1.ActiveRowIndex == 2 && fpsPrimary_Sheet1.ActiveColumnIndex == 1) ||
                            (fpsPrimary_Sheet1.ActiveRowIndex == 2 && fpsPrimary_Sheet1.ActiveColumnIndex == 2))
                        {
                            System.Windows.Forms.Clipboard.SetDataObject("");
                            e.Handled = true;
                        }
                        else
                        {
                            // Before an allowed copy or cut, the active cell's text and column are
                            // given to FpsEnterCellEvent, the same call edit mode makes, and
                            // Handled stays false so the spread performs the copy.
                            FpsEnterCellEvent(fpsPrimary_Sheet1.Cells[fpsPrimary_Sheet1.ActiveRowIndex, fpsPrimary_Sheet1.ActiveColumnIndex].Text,
                                    fpsPrimary_Sheet1.ActiveColumnIndex);
                            e.Handled = false;
                        }
                        break;

                    // Ctrl+V is marked handled here so the spread's own paste does not run. The
                    // paste is done instead in fpsPrimary_KeyPress, which still receives the
                    // Ctrl+V character because Handled in KeyDown does not suppress KeyPress.
                    case Keys.V:
                        e.Handled = true;
                        break;
                    default:
                        e.Handled = false;
                        break;
                }
            }
        }

        private void fpsSecondary_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //For Copying Data from fps
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    // This switch mirrors the primary sheet's handler, with the same protected
                    // cells and the same blocked default paste.
                    case Keys.V:
                        e.Handled = true;
                        break;

                    case Keys.C:
                    case Keys.X:
                        if (fpsSecondary_Sheet1.ActiveColumnIndex == 0 ||
                            (fpsSecondary_Sheet1.ActiveRowIndex == 2 && fpsSecondary_Sheet1.ActiveColumnIndex == 1) ||
                            (fpsSecondary_Sheet1.ActiveRowIndex == 2 && fpsSecondary_Sheet1.ActiveColumnIndex == 2))
                        {
                            System.Windows.Forms.Clipboard.SetDataObject("");
                            e.Handled = true;
                        }
                        else
                        {
                            FpsEnterCellEvent(fpsSecondary_Sheet1.Cells[fpsSecondary_Sheet1.ActiveRowIndex, fpsSecondary_Sheet1.ActiveColumnIndex].Text,
                                fpsSecondary_Sheet1.ActiveColumnIndex);
                            e.Handled = false;
                        }
                        break;
                    default:
                        e.Handled = false;
                        break;
                }
            }
        }

        //Key Press Event
        private void fpsPrimary_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            const char ctrlv = (char)0x16;  // ctrl-v

            //For Pasting Data to fps
            if (e.KeyChar == ctrlv)
            {
                // Pasting with the Values option brings in cell values only, in place of the
                // spread's default Ctrl+V paste that KeyDown blocked.
                fpsPrimary_Sheet1.ClipboardPaste(FarPoint.Win.Spread.ClipboardPasteOptions.Values);
            }
        }

        private void fpsSecondary_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            const char ctrlv = (char)0x16;  // ctrl-v

            //For Pasting Data to fps
            if (e.KeyChar == ctrlv)
            {
                fpsSecondary_Sheet1.ClipboardPaste(FarPoint.Win.Spread.ClipboardPasteOptions.Values);
            }
        }

        //Edit Mode On Event
        private void fpsPrimary_EditModeOn(object sender, System.EventArgs e)
        {
            // Starting an edit passes the active cell's text and column to FpsEnterCellEvent, the
            // same call the allowed copy path makes.
            FpsEnterCellEvent(fpsPrimary_Sheet1.Cells[fpsPrimary_Sheet1.ActiveRowIndex, fpsPrimary_Sheet1.ActiveColumnIndex].Text,
                fpsPrimary_Sheet1.ActiveColumnIndex);
        }

        private void fpsSecondary_EditModeOn(object sender, System.EventArgs e)
        {
            FpsEnterCellEvent(fpsSecondary_Sheet1.Cells[fpsSecondary_Sheet1.ActiveRowIndex, fpsSecondary_Sheet1.ActiveColumnIndex].Text,
                fpsSecondary_Sheet1.ActiveColumnIndex);
        }
        #endregion

        //Checked Changed Event
        #region Radio button checked changed
        private void optPrimaryCartesian_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires for both the button being cleared and the one being set.
            // Testing Checked means only the newly selected form runs, once; the labels change
            // before the sheet values are converted.
            if (optPrimaryCartesian.Checked && (fireEvent))
            {
                SetSpreadLabelForCartesian(fpsPrimary_Sheet1);
                ImpedenceChangedToCartesian(fpsPrimary_Sheet1);
                valueChanged = true;
            }
        }

        private void optPrimaryPolar_CheckedChanged(object sender, System.EventArgs e)
        {
            if (optPrimaryPolar.Checked && (fireEvent))
            {
                SetSpreadLabelForPolar(fpsPrimary_Sheet1);
                ImpedenceChangedToPolar(fpsPrimary_Sheet1);
                valueChanged = true;
            }
        }

        private void optSecondaryCartesian_CheckedChanged(object sender, System.EventArgs e)
        {
            if (optSecondaryCartesian.Checked && (fireEvent))
            {
                SetSpreadLabelForCartesian(fpsSecondary_Sheet1);
                ImpedenceChangedToCartesian(fpsSecondary_Sheet1);
                valueChanged = true;
            }
        }

        private void optSecondaryPolar_CheckedChanged(object sender, System.EventArgs e)
        {
            if (optSecondaryPolar.Checked && (fireEvent))
            {
                SetSpreadLabelForPolar(fpsSecondary_Sheet1);
                ImpedenceChangedToPolar(fpsSecondary_Sheet1);
                valueChanged = true;
            }
        }
        #endregion
        #endregion

        #region Event Handlers For Fault Settings

        #region Keypress Event

        #region Focus on FaultType Panel
        /// <summary>
        /// Enter on the load-flow check box moves the chain back to the fault-type combo.
        /// </summary>
        private void chkFaultLoadFlow_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            EnterKeyEvent(e, cboFaultType);
        }
        #endregion

        #region Shift Focus to Primary or Secondary
        private void optFaultCartesian_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // (char)13 is the Enter key; focus goes to whichever of the primary or secondary
            // buttons is checked, and the polar handler below does the same.
            if (e.KeyChar == (char)13)
            {
                if (optFaultPrimary.Checked)
                    optFaultPrimary.Focus();
                else
                    optFaultSecondary.Focus();
            }
        }

        private void optFaultPolar_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (optFaultPrimary.Checked)
                    optFaultPrimary.Focus();
                else
                    optFaultSecondary.Focus();
            }
        }

        #endregion

        #region Shift Focus to FaultLocation Panel or Back to FaultType Panel
        private void optFaultPrimary_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Both primary and secondary buttons continue the chain at txtPT1, so Enter moves from
            // the fault settings into the CT/PT boxes.
            EnterKeyEvent(e, txtPT1);
        }

        private void optFaultSecondary_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            EnterKeyEvent(e, txtPT1);
        }

        #endregion

        #region Focus till FaultSetting
        private void cboFaultType_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The fault chain runs from the type combo to ground impedance, then its angle or
            // reactance, then the phase impedance boxes when enabled, and ends on the checked form
            // button.
            EnterKeyEvent(e, txtZfg);
        }

        private void cboFaultElement_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            EnterKeyEvent(e, txtFaultLocation);
        }

        private void txtZfg_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            validator.CheckForOnlyNumber(e);
            EnterKeyEvent(e, txtDegree);

        }

        private void txtDegree_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The key is filtered before the Enter test. When txtZFOhm is disabled by the fault
            // type, the phase impedance pair is skipped and focus goes to the checked form button.
            validator.CheckForOnlyNumber(e);
            //If Z3P is disabled then quit on return else goto Z3P
            if (e.KeyChar == (char)13)
            {
                if (txtZFOhm.Enabled)
                    txtZFOhm.Focus();
                else
                    if (optFaultCartesian.Checked)
                        optFaultCartesian.Focus();
                    else
                        optFaultPolar.Focus();
            }

        }

        private void txtZFOhm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            validator.CheckForOnlyNumber(e);
            EnterKeyEvent(e, txtZFDeg);
        }

        private void txtZFDeg_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            validator.CheckForOnlyNumber(e);

            // This is the last box of the impedance chain, so Enter goes to whichever form button
            // is checked.
            if (e.KeyChar == (char)13)
            {
                if (optFaultCartesian.Checked)
                    optFaultCartesian.Focus();
                else
                    optFaultPolar.Focus();
            }

        }

        //focus to faultloadflow
        private void txtFaultLocation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            validator.CheckForOnlyNumber(e);
            // CheckForMinus runs here even if CheckForOnlyNumber already handled the key, unlike
            // the tap and PT/CT handlers.
            validator.CheckForMinus(e);
            EnterKeyEvent(e, chkFaultLoadFlow);
        }
        #endregion
        #endregion

        #region Validationg Event
        private void txtZfg_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (optFaultPolar.Checked && txtZfg.Text.Length > 0 && System.Convert.ToDouble(txtZfg.Text) < 0)
                {
                    System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("IDS_PSM_POLAR_NEGATIVE"),
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtZfg.Text = _psmDataObject.faultPS.gFaultImpOrR.ToString();
                    txtZfg.Focus();
                    return;
                }
            }
            catch (System.FormatException)
            {
                // Unparsable text shows the sign message and restores the stored value. The return
                // keeps PSMTextBoxValidation from running on text that was just replaced.
                System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("IDS_PSM_SIGN_POS"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtZfg.Text = _psmDataObject.faultPS.gFaultImpOrR.ToString();
                txtZfg.Focus();
                return;
            }

            // oldValueDouble is the value captured in txtZfg_Enter and is shared with the other
            // three fault impedance boxes.
            PSMTextBoxValidation(txtZfg, _psmDataObject.faultPS.gFaultImpOrR.ToString(), 10000,
                _MINVALUE, true, false, oldValueDouble);


        }

        private void txtDegree_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The range depends on the form: in cartesian the box holds a reactance limited to
                // _MINVALUE..10000, and in polar it holds an angle limited to
                // _MINANGLE.._MAXANGLE.
                if (optFaultCartesian.Checked)
                {
                    PSMTextBoxValidation(txtDegree, _psmDataObject.faultPS.gFaultAngOrX.ToString(),
                        10000, _MINVALUE, true, false, oldValueDouble);
                }
                else
                {
                    PSMTextBoxValidation(txtDegree, _psmDataObject.faultPS.gFaultAngOrX.ToString(),
                        _MAXANGLE, _MINANGLE, true, false, oldValueDouble);
                }
            }
            catch (System.FormatException)
            {
                // A FormatException raised inside the validation call restores the stored
                // gFaultAngOrX and returns focus to the box.
                System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("IDS_PSM_SIGN_POS"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtDegree.Text = _psmDataObject.faultPS.gFaultAngOrX.ToString();
                txtDegree.Focus();
            }

        }

        private void txtZFOhm_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // This is the same negative-magnitude rule as the ground box, applied to the phase
                // fault impedance and its faultImpOrR field.
                if (optFaultPolar.Checked && txtZFOhm.Text.Length > 0 && System.Convert.ToDouble(txtZFOhm.Text) < 0)
                {
                    System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("IDS_PSM_POLAR_NEGATIVE"),
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtZFOhm.Text = _psmDataObject.faultPS.faultImpOrR.ToString();
                    txtZFOhm.Focus();
                    return;
                }
            }
            catch (System.FormatException)
            {
                System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("IDS_PSM_SIGN_POS"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtZFOhm.Text = _psmDataObject.faultPS.faultImpOrR.ToString();
                txtZFOhm.Focus();
                return;
            }

            PSMTextBoxValidation(txtZFOhm, _psmDataObject.faultPS.faultImpOrR.ToString(), 10000,
                _MINVALUE, true, false, oldValueDouble);
        }

        private void txtZFDeg_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Like txtDegree, the box is a reactance in cartesian form and an angle in polar
                // form, so the limits switch with the form.
                if (optFaultCartesian.Checked)
                {
                    PSMTextBoxValidation(txtZFDeg, _psmDataObject.faultPS.faultAngOrX.ToString(), 10000,
                        _MINVALUE, true, false, oldValueDouble);
                }
                else
                {
                    PSMTextBoxValidation(txtZFDeg, _psmDataObject.faultPS.faultAngOrX.ToString(), _MAXANGLE,
                                    _MINANGLE, true, false, oldValueDouble);
                }
            }
            catch (System.FormatException)
            {
                System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("IDS_PSM_SIGN_POS"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtZFDeg.Text = _psmDataObject.faultPS.faultAngOrX.ToString();
                txtZFDeg.Focus();
            }
        }

        private void txtFaultLocation_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // This is the same range check as the tap position, but with the last flag true. A
                // failed check restores the stored faultLocation and refocuses the box.
                if (!CheckForValidations(txtFaultLocation.Text, _LOCATION_MAX, 1, true))
                {
                    txtFaultLocation.Text = _psmDataObject.faultPS.faultLocation.ToString();
                    txtFaultLocation.Focus();
                }
                else
                {
                    if (System.Convert.ToSingle(txtFaultLocation.Text) != oldValueFloat)
                    {
                        // The data object is updated first because the next two calls read
                        // faultPS.faultLocation; the picture is refreshed after both have
                        // repositioned the fault.
                        _psmDataObject.faultPS.faultLocation = Convert.ToSingle(txtFaultLocation.Text);
                        drawPsm.SetFaultPosition(_psmDataObject.selectedConfiguration, drawPsm.faultAt, _psmDataObject.faultPS.faultLocation);
                        SetFaultLocation(_psmDataObject.selectedConfiguration);
                        picFigure.Refresh();
                        valueChanged = true;
                    }
                }
                // Calculate runs after both branches, including when an invalid entry was just
                // restored or the value did not change.
                Calculate();
            }
            catch (System.IndexOutOfRangeException ioor)
            {
                // An IndexOutOfRangeException from the positioning calls restores the stored
                // location and shows the sign message, then the exception's own message.
                System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("IDS_PSM_SIGN_POS"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtFaultLocation.Text = _psmDataObject.faultPS.faultLocation.ToString();
                txtFaultLocation.Focus();
                System.Windows.Forms.MessageBox.Show(ioor.Message);

            }
        }
        #endregion

        #region Enter Event
        private void txtDegree_Enter(object sender, System.EventArgs e)
        {
            oldValueDouble = System.Convert.ToDouble(txtDegree.Text);
        }

        private void txtZFOhm_Enter(object sender, System.EventArgs e)
        {
            oldValueDouble = System.Convert.ToDouble(txtZFOhm.Text);
        }

        private void txtZFDeg_Enter(object sender, System.EventArgs e)
        {
            oldValueDouble = System.Convert.ToDouble(txtZFDeg.Text);
        }

        private void txtFaultLocation_Enter(object sender, System.EventArgs e)
        {
            // The fault location is kept as a float in oldValueFloat, the same field the tap and
            // voltage boxes use, not in oldValueDouble.
            oldValueFloat = System.Convert.ToSingle(txtFaultLocation.Text);
        }

        private void txtZfg_Enter(object sender, System.EventArgs e)
        {
            oldValueDouble = System.Convert.ToDouble(txtZfg.Text);
        }
        #endregion

        #region Selected Index Changed Event
        private void cboFaultElement_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (fireEvent)
            {

                // Order matters here: the location settings and the fault position are set before
                // SetDiagramParameters reads the configuration, tap, location and selected element
                // from the data object, and Calculate comes last.
                SetFaultLocationSettings();

                SetFaultInPosition(_psmDataObject.selectedConfiguration);

                SetDiagramParameters(_psmDataObject.selectedConfiguration, _psmDataObject.tapPosition,
                    _psmDataObject.faultPS.faultLocation, _psmDataObject.faultPS.SelectedFaultElement);

                Calculate();
                valueChanged = true;
            }
        }

        private void cboFaultType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (fireEvent)
            {

                // All four type panels are reset first so that only the chosen type ends up black.
                // The four impedance boxes are then reloaded from the data object before the
                // chosen type enables or disables them.
                panelPh_G.BackColor = System.Drawing.SystemColors.Control;
                panelPh_Ph.BackColor = System.Drawing.SystemColors.Control;
                panelPh_Ph_G.BackColor = System.Drawing.SystemColors.Control;
                panel3Ph.BackColor = System.Drawing.SystemColors.Control;

                txtZfg.Text = _psmDataObject.faultPS.gFaultImpOrR.ToString();
                txtDegree.Text = _psmDataObject.faultPS.gFaultAngOrX.ToString();
                txtZFOhm.Text = _psmDataObject.faultPS.faultImpOrR.ToString();
                txtZFDeg.Text = _psmDataObject.faultPS.faultAngOrX.ToString();


                // The first EnableDisableFaultType flag is true for the two types involving
                // ground; the second is true for the three involving two or more phases. An
                // unmatched index highlights no panel and changes no enabling, but Calculate still
                // runs.
                switch (cboFaultType.SelectedIndex)
                {
                    case (int)PowerSystemModelForm.FaultType.Ph_G:
                        panelPh_G.BackColor = System.Drawing.Color.Black;
                        EnableDisableFaultType(true, false);
                        break;
                    case (int)PowerSystemModelForm.FaultType.Ph_Ph:
                        panelPh_Ph.BackColor = Color.Black;
                        EnableDisableFaultType(false, true);
                        break;
                    case (int)PowerSystemModelForm.FaultType.Ph_Ph_Ph:
                        panel3Ph.BackColor = Color.Black;
                        EnableDisableFaultType(false, true);
                        break;
                    case (int)PowerSystemModelForm.FaultType.Ph_Ph_G:
                        panelPh_Ph_G.BackColor = Color.Black;
                        EnableDisableFaultType(true, true);
                        break;
                    default:
                        break;
                }
                Calculate();
                valueChanged = true;
            }
        }
        #endregion

        #region Checked Changed Event
        private void optFaultCartesian_CheckedChanged(object sender, System.EventArgs e)
        {
            // Conversion reads the polar values from the data object, not from the boxes; the box
            // text is only checked for being non-empty.
            if (optFaultCartesian.Checked && (fireEvent))
            {
                lblOhm.Text = resClass.m_ResourceManager.GetString("Resistance");
                lblDegree.Text = resClass.m_ResourceManager.GetString("Reactance");

                //Z3P and Zg are converted from polar to cartesian form
                //so that Ohm shows Resistance and Degree shows Reactance.

                //If textbox is empty, its not converted
                if (txtZfg.Text.Trim().Length != 0 && txtDegree.Text.Trim().Length != 0)
                {
                    conversion.PolarToCartesian(_psmDataObject.faultPS.gFaultImpOrR, _psmDataObject.faultPS.gFaultAngOrX, ref resistance, ref reactance);
                    txtZfg.Text = resistance.ToString();
                    txtDegree.Text = reactance.ToString();
                }
                // resistance and reactance are shared fields passed by ref; zeroing them keeps the
                // ground pair's result from carrying into the phase pair's conversion.
                resistance = 0;
                reactance = 0;
                //If textbox is empty, its not converted
                if (txtZFOhm.Text.Trim().Length != 0 && txtZFDeg.Text.Trim().Length != 0)
                {
                    conversion.PolarToCartesian(_psmDataObject.faultPS.faultImpOrR, _psmDataObject.faultPS.faultAngOrX, ref resistance, ref reactance);
                    txtZFOhm.Text = resistance.ToString();
                    txtZFDeg.Text = reactance.ToString();
                }
                // The data object is updated from the converted boxes before they are formatted.
                // Formatting parses the box text again, so empty boxes are left as they are.
                WritePSMDataObject();
                //now format the text for cartesian
                if (txtZfg.Text.Trim().Length != 0)
                    txtZfg.Text = Convert.ToDouble(txtZfg.Text).ToString("N", numFormatImpedance);
                if (txtDegree.Text.Trim().Length != 0)
                    txtDegree.Text = Convert.ToDouble(txtDegree.Text).ToString("N", numFormatImpedance);
                if (txtZFOhm.Text.Trim().Length != 0)
                    txtZFOhm.Text = Convert.ToDouble(txtZFOhm.Text).ToString("N", numFormatImpedance);
                if (txtZFDeg.Text.Trim().Length != 0)
                    txtZFDeg.Text = Convert.ToDouble(txtZFDeg.Text).ToString("N", numFormatImpedance);
                // valueChanged is set even when both pairs were empty and nothing was converted.
                valueChanged = true;
            }
        }
        #endregion

        #endregion
    }
}
