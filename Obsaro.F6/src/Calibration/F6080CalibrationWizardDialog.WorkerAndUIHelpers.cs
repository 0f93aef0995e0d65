/*
 * Drives the calibration wizard's test run and keeps its form in step with a background worker.
 * Each run of worker_DoWork handles only the test group at the head of m_TestGroupList: it runs
 * that group, folds its result into the overall pass/fail, then removes it or keeps it for a retry
 * and prepares whatever group is next. The worker never touches most controls itself; it packs one
 * change into a TestState and reports it, and worker_ProgressChanged applies it on the form's
 * thread. When the list empties or a run is cancelled, worker_RunWorkerCompleted saves and closes
 * the workbook and shows the certificate buttons. The remaining helpers set control texts,
 * defaults, cached unit details and wizard button states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Windows.Forms;

using static Obsaro.F6.F6Shared;
using CysaRo;

using Obsaro.Infrastructure;
using Obsaro.F6.Calibration;
using Obsaro.F6.IO;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Protocol;
using Obsaro.F6;
using Obsaro.F6.UI;

using Microsoft.VisualBasic;

namespace Obsaro.F6.Calibration
{
    public partial class F6080CalibrationWizardDialog : Form
    {
        #region Event Handlers

        /// <summary>
        /// Runs one test group per call, so the user presses Continue once for each group. The
        /// list's head is always the group in progress: it is removed only after success, or after
        /// a failure the user declines to redo, so the next run picks up the right group.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            bool bContinue = false;
            // Set for the whole run and cleared as the last step, after any error report, so it
            // marks that a group is being worked on.
            m_bContinuing = true;

            bool bError = false;
            string sErrorMsg = "";

            try
            {
                // With no groups left there is nothing to run; the early return skips the button
                // changes, and the finally-less exit leaves m_bContinuing still true.
                if (m_TestGroupList.Count < 1) return;

                SetCancelButtonState(true);
                SetContinueButtonState(false);

                wpCalibrationDone.CancelVisible = false;

                // Kept so the group can be removed by reference later, after the head of the list
                // may be read again.
                TestGroup oCurrentTestGroup = m_TestGroupList[0];

                // INTRODUCT ERROR
                if (m_oCalOptions.bIntroduceError)
                {
                    m_TestGroupList[0].oCalibrationTest.IntroduceError(m_TestGroupList[0]);
                }

                // ContinueCalibration gets the worker's event args and can set e.Cancel, which is
                // checked below; a false return means the group did not finish.
                bContinue = m_TestGroupList[0].oCalibrationTest.ContinueCalibration(sender, e, m_TestGroupList[0]);

                // EVALUATE TEST
                bool bTestResultPass = m_TestGroupList[0].oCalibrationTest.EvaluateCalibrationResult();

                // The overall result only ever moves from Pass to Fail, so one failed group marks
                // the whole session failed. It is updated before the cancel check, so a cancelled
                // group's result still counts.
                if (m_eOverallPassFail == EPassFail.Pass)
                {
                    if (!bTestResultPass)
                    {
                        m_eOverallPassFail = EPassFail.Fail;
                    }
                }

                // Buttons are reset before the outcome is known; the branches below turn Continue
                // back on only if another group is ready.
                SetCancelButtonState(false);
                SetContinueButtonState(false);
                wpCalibrationDone.CancelVisible = true;

                // A cancelled group stays at the head of the list, and e.Cancel makes the
                // completed event see Cancelled, which saves the workbook.
                if (e.Cancel)
                {
                    // ABORT TEST //
                    string notifyString = btnEStop.Enabled ? SR.Cal_WizardDialog_TestCancelled : SR.Cal_WizardDialog_TestStopped;
                    // The message depends on whether the stop button was enabled when the run
                    // ended, telling a cancel apart from a stop.
                    NotifyUser(notifyString);
                }
                else
                {
                    if (bContinue)
                    {
                        // After a good run the newest calibration time is read back from the
                        // unit's EEPROM so the cached details and options show it.
                        if (m_oEEPROMDev != null) 
                        {
                            m_oF6150Info.CalibDateTime = m_oEEPROMDev.GetLatestCalibrationDateTime();
                            m_oCalOptions.sLastCalibrated = m_oF6150Info.CalibDateTime.ToString(m_sInternationalDateFmt);
                        }

                        // remove group so we get the next group
                        m_TestGroupList.Remove(oCurrentTestGroup);

                        // do we still have more tests (groups) to run
                        if (m_TestGroupList.Count > 0)
                        {
                            // The next group is set up now, while the worker still runs, so the
                            // user only needs to press Continue.
                            m_TestGroupList[0].oCalibrationTest.PrepareCalibration(m_oBackgroundWorker, m_TestGroupList[0]);
                            SetContinueButtonState(true);
                        }
                        else
                        {
                            // DONE
                            ClearTestDescription();
                            // Through worker_ProgressChanged, an enabled view-log state shows the
                            // results log on the form.
                            SetViewLogButtonState(true);
                        }
                    }
                    else
                    {
                        // prompt to redo test or give up

                        DialogResult dr = MessageBox.Show(SR.Cal_WizardDialog_ErrorRedoPrompt, SR.Cal_WizardDialog_ErrorRedoTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        // Yes keeps the failed group at the head, so it is prepared and run again;
                        // No, the default button, drops it. For a list [A, B] where A fails: Yes
                        // prepares A again, No prepares B.
                        if (dr == System.Windows.Forms.DialogResult.No)
                        {
                            m_TestGroupList.Remove(oCurrentTestGroup);
                        }

                        // do we still have more tests (groups) to run
                        if (m_TestGroupList.Count > 0) 
                        {
                            m_TestGroupList[0].oCalibrationTest.PrepareCalibration(m_oBackgroundWorker, m_TestGroupList[0]);
                            SetContinueButtonState(true);
                        }
                        else
                        {
                            // DONE
                            ClearTestDescription();
                            // When the last group ends in a failure, only the Back button is
                            // offered and no log view is requested.
                            SetWizardTestDoneButtons();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                bError = true;
                // Any exception from the steps above ends here, so the group is neither removed
                // nor followed by a next group.
                sErrorMsg = String.Format("Message: {0} \n\n Call Stack: {1}", ex.Message, ex.StackTrace.ToString());
            }

            if (bError) 
            {
                // This query uses the same channel as the test. If the channel is what failed, it
                // throws too: the mask then stays 0 and the group's error is still shown.
                GetSystemErrors oGetSysErrors = new GetSystemErrors();
                try
                {
                    // A failure of this query is swallowed, since the original error is what must
                    // be reported.
                    oGetSysErrors.Execute(m_oChannel);
                }
                catch (Exception)
                {
                }

                long lSysErrors = oGetSysErrors.SystemErrorMask;
                PtSrcError[] arSourceErrors = oGetSysErrors.SourceErrors;

                // The report combines the exception text and stack with the unit's system error
                // mask as a number.
                string sMsg = String.Format(SR.Cal_WizardDialog_ErrorSystemMessage, sErrorMsg, lSysErrors);
                MessageBox.Show(sMsg);
            }

            m_bContinuing = false;
        }

        /// <summary>
        /// Runs on the form's thread for each ReportProgress call. Every field of the TestState is
        /// checked independently, so one report can change several controls, and a field left empty
        /// or unset changes nothing.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            TestState state = (TestState)e.UserState;
            if (!String.IsNullOrEmpty(state.NotifyUser))
            {
                // A notice and a prompt never show together: setting one clears the other.
                txtUserInfo.Text = state.NotifyUser;
                txtPrompt.Text = ""; // force clear
            }

            if (!String.IsNullOrEmpty(state.TestDescription))
            {
                lblRunningTests.Text = state.TestDescription;
            }

            if (!String.IsNullOrEmpty(state.Prompt))
            {
                txtPrompt.Text = state.Prompt;

                if (state.SetBeep) SystemSounds.Beep.Play();
                
                // The prompt box is repainted at once so the text is visible before the beep and
                // any following work.
                txtPrompt.Refresh();
                txtUserInfo.Text = ""; // force clear
            }

            if (!String.IsNullOrEmpty(state.ImageFileName))
            {
                // search for the manifest resource name in the resource dictionary.
                // Get a reference to this DLL assembly object
                Assembly assem = typeof(F6080CalibrationWizardDialog).Assembly;

                try
                {
                    // The name is looked up as a manifest resource of this assembly. Any failure
                    // to load it is swallowed and the previous picture stays.
                    picConnections.Image = new Bitmap(assem.GetManifestResourceStream(state.ImageFileName));
                }
                catch
                {
                }
            }

            // Checked after the image load, so a report that sets both ends with no picture.
            if (state.ClearImage)
            {
                picConnections.Image = null;
            }

            // A positive maximum starts a fresh count: the bar is emptied, then sized to the
            // number of steps. For CurrentTestMax 5, five progress updates fill it.
            if (state.CurrentTestMax > 0)
            {
                pbCurrentTestProgress.Value = 0;
                pbCurrentTestProgress.Minimum = 0;
                pbCurrentTestProgress.Maximum = state.CurrentTestMax;
                pbCurrentTestProgress.Step = 1;
            }

            if (state.UpdateTestProgress)
            {
                pbCurrentTestProgress.Increment();
            }

            // For a bar at 5 of 5, the maximum becomes 6 and the value 6, so the bar keeps moving
            // when a test runs more steps than announced.
            if (state.ExtendTestProgress)
            {
                // focus is that we are almost done - incase we go over our estimate
                pbCurrentTestProgress.Maximum += 1;
                pbCurrentTestProgress.Increment();
            }

            if (state.ContinueButtonState == EButtonState.Enabled)
            {
                btnContinue.Enabled = true;
            }
            else if (state.ContinueButtonState == EButtonState.Disabled)
            {
                btnContinue.Enabled = false;
            }

            if (state.ViewLogButtonState == EButtonState.Enabled)
            {
                // An enabled view-log state shows the log rather than enabling a button; a
                // disabled state does nothing.
                ViewLog();
            }

            if (state.ViewStopButtonState == EButtonState.Enabled)
            {
                btnEStop.Enabled = btnEStop.Visible = true;
            }
            else if (state.ViewStopButtonState == EButtonState.Disabled)
            {
                // Stopping only hides the stop button and leaves its Enabled value as it was.
                btnEStop.Visible = false;
            }

            if (state.IncrementPassedCount)
            {
                // The counters live on the form and are changed only here, on the form's thread,
                // and the status bar is refreshed after each change.
                m_iPassedCount++;
                UpdateUITestCounts();
            }

            if (state.IncrementFailedCount)
            {
                m_iFailedCount++;
                UpdateUITestCounts();
            }
        }
        /// <summary>
        /// Fills the results list box from the calibration log, with a footer naming the results
        /// file and a line giving its full path. Nothing is shown when no log exists.
        /// </summary>
        private void ViewLog()
        {
            string footer = String.Format(SR.Cal_WizardDialog_TestCompleteFile, Path.GetFileName(m_sFilename));
            string fullFormat = String.Format(SR.Cal_WizardDialog_TestCompleteFolder, Path.GetFullPath(m_sFilename));
            if (m_oCalibrationLog != null)
            {
                m_oCalibrationLog.ShowLog(lbResultsLog, footer, fullFormat);
            }
        }

        /// <summary>
        /// After a run that leaves groups pending, nothing happens here and the workbook stays open
        /// for the next run.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // we are all done, save the excel workbook
            if (m_TestGroupList.Count == 0 || e.Cancelled)
            {
                // The workbook is saved, closed and cleared, so a later completion skips this
                // block.
                if (m_oCalWorkbook != null)
                {
                    m_oCalWorkbook.Save();

                    m_oCalWorkbook.Close();
                    m_oCalWorkbook = null; // release

                    // put back to the standard form title
                    this.Text = SR.Cal_WizardDialog_Title;
                }
             
                    // Certificate buttons are set whether or not a workbook was open.
                    SetWizardCertificateButtons();
            }
        }
        #endregion

        #region Private Helpers

        /// <summary>
        /// Builds the run order: amplifiers, DC meters, AIM, frequency, then performance. Each test
        /// shares the same channels, workbook, options and log, and AddTestGroup appends whatever
        /// groups that test assembles, so a test may add none.
        /// </summary>
        private List<TestGroup> GetTestGroupList(CalibrationOptions oCalOptions)
        {
            List<TestGroup> lGroup = new List<TestGroup>();

            // Test All Amplifiers
            AmplifierCalibration ampCalibrationTest = 
                new AmplifierCalibration(m_oChannel, m_oF6080Channel, m_oCalWorkbook, m_oCalOptions, m_oCalibrationLog);
            AddTestGroup(ampCalibrationTest, lGroup, oCalOptions);

            // Test All Calibrate DCMeters
            DCMeterCalibration dcmeterCalibrationTest =
                new DCMeterCalibration(m_oChannel, m_oF6080Channel, m_oCalWorkbook, m_oCalOptions, m_oCalibrationLog);
            AddTestGroup(dcmeterCalibrationTest, lGroup, oCalOptions);

            // Test All AIM3000
            AIMCalibration AIMCalibrationTest =
                new AIMCalibration(m_oChannel, m_oF6080Channel, m_oCalWorkbook, m_oCalOptions, m_oCalibrationLog);
            AddTestGroup(AIMCalibrationTest, lGroup, oCalOptions);

            // Test Main Board Freq. & Ext. Trigger
            FrequencyCalibration freqaCalibrationTest =
                new FrequencyCalibration(m_oChannel, m_oF6080Channel, m_oCalWorkbook, m_oCalOptions, m_oCalibrationLog);
            AddTestGroup(freqaCalibrationTest, lGroup, oCalOptions);

            // verify performance - supports checking ALL assemblies in the F6
            PerformanceCalibration performCalibrationTest =
                new PerformanceCalibration(m_oChannel, m_oF6080Channel, m_oCalWorkbook, m_oCalOptions, m_oCalibrationLog);
            AddTestGroup(performCalibrationTest, lGroup, oCalOptions);

            // The total counts groups, not individual tests, since each group is one worker run.
            m_iTotalTestCount = lGroup.Count;
            return lGroup;
        }

        /// <summary>
        /// Appends the test's groups in the order AssembleTests returns them.
        /// </summary>
        private void AddTestGroup(CalibrationTest oTest, List<TestGroup> oTestList, CalibrationOptions oCalOptions)
        {
            foreach (TestGroup group in oTest.AssembleTests())
            {
                oTestList.Add(group);   
            }
        }

        /// <summary>
        /// Sets every visible caption from the localized strings, so it must run after the controls
        /// exist and before the form is shown.
        /// </summary>
        private void InitializeLiterals()
        {
            this.Text = SR.Cal_WizardDialog_Title;

            // GENERAL - PAGE 1
            lblCalibration.Text = SR.Cal_WizardDialog_Calibration;
            lblCalibrationSession.Text = SR.Cal_WizardDialog_Session_CalSession;
            lblCustomer.Text = SR.Cal_WizardDialog_Session_CompanyName;
            lblTester.Text = SR.Cal_WizardDialog_Session_TestedBy;
            lblResultsFile.Text = SR.Cal_WizardDialog_Session_CalibrationFile;
            lblLogo.Text = SR.Cal_WizardDialog_Session_Logo;
            lblRequired.Text = SR.Cal_WizardDialog_Session_Required;
            lblAddrLine1.Text = SR.Cal_WizardDialog_Session_Addr1;
            lblAddrLine2.Text = SR.Cal_WizardDialog_Session_Addr2;
            lblAddrLine3.Text = SR.Cal_WizardDialog_Session_Addr3;
            lblTemperature.Text = SR.Cal_WizardDialog_Session_Temperature;
            lblHumidity.Text = SR.Cal_WizardDialog_Session_Humidity;

            // F6080 
            lblF6080Details.Text = SR.Cal_WizardDialog_F6080Details_Title;
            lblLineFrequency.Text = SR.Cal_WizardDialog_F6080Details_LineFreq;
            lblBatteryStatus.Text = SR.Cal_WizardDialog_F6080Details_BatteryStat;
            lblUnitDateTime.Text = SR.Cal_WizardDialog_F6080Details_UnitDateTime;
            btnCheckBattery.Text = SR.Cal_WizardDialog_F6080Details_CheckBatt;
            btnSetDateTime.Text = SR.Cal_WizardDialog_F6080Details_SetDateTime;
            lblF6080AssetNumber.Text = SR.Cal_WizardDialog_F6080Details_AssetNumber;
            lblF6080SerialNo.Text = SR.Cal_WizardDialog_F6080_Details_SerialNumber;

            // F6150
            lblF6150Details.Text = SR.Cal_WizardDialog_F6150Details_Title;
            lblSerialNumber.Text = SR.Cal_WizardDialog_F6150Details_SerialNum;
            lblLastCalibrationDate.Text = SR.Cal_WizardDialog_F6150Details_LastCalDate;
            btnSetSerialNumber.Text = SR.Cal_WizardDialog_F6150Details_SetSN;
            chkSerialNumberMatches.Text = SR.Cal_WizardDialog_F6150Details_SNMatch;
            lblF6150AssetNumber.Text = SR.Cal_WizardDialog_F6150Details_AssetNumber;

            lblSelectTests.Text = SR.Cal_WizardDialog_Tests_Title;

            // Emable and Calibrate AMPS
            chkEvalAndCalAmps.Text = SR.Cal_WizardDialog_Tests_TestAmps;
            chkVIAmp1.Text = SR.Cal_WizardDialog_Tests_VI1;
            chkVIAmp2.Text = SR.Cal_WizardDialog_Tests_VI2;
            chkVIAmp3.Text = SR.Cal_WizardDialog_Tests_VI3;
            chkIAmp1.Text = SR.Cal_WizardDialog_Tests_I1;
            chkIAmp2.Text = SR.Cal_WizardDialog_Tests_I2;
            chkIAmp3.Text = SR.Cal_WizardDialog_Tests_I3;
            chkCalibrateAmpsOutOfSpec.Text = SR.Cal_WizardDialog_Tests_CalOutOfSpec;

            // Enable and Calibrate AIM
            chkEvalAndCalAIM.Text = SR.Cal_WizardDialog_Tests_TestAIM;
            chkCalibrateAIMOutOfSpec.Text = SR.Cal_WizardDialog_Tests_CalOutOfSpec;

            // Enable and Calibrate Freq
            chkEvalAndCalFreq.Text = SR.Cal_WizardDialog_Tests_TestFrequency;
            chkCalibrateFreqOutOfSpec.Text = SR.Cal_WizardDialog_Tests_CalOutOfSpec;

            // Enable and Calibrate DCMeter
            chkEvalAndCalDCMeter.Text = SR.Cal_WizardDialog_Tests_TestDCMeters;
            chkCalibrateDCMeterOutOfSpec.Text = SR.Cal_WizardDialog_Tests_CalOutOfSpec;

            // Verify Performance
            chkVerifyPerformance.Text = SR.Cal_WizardDialog_Tests_TestPerformance;

            // Common elements
            linkSelectAllActions.Text = SR.Cal_Dialog_SelectAll;
            linkSelectNoActions.Text = SR.Cal_Dialog_SelectNone;
            btnAIMOptions.Text = SR.Cal_WizardDialog_Tests_Configure;
            btnPerformancOptions.Text = SR.Cal_WizardDialog_Tests_Configure;

            // Test Complete
            toolStripStatusCompleted.Text = SR.Cal_WizardDialog_Tests_OverallCompleted;
            toolStripStatusPassedCount.Text = SR.Cal_WizardDialog_Tests_Passed;
            toolStripStatusErrorCount.Text = SR.Cal_WizardDialog_Tests_ErrorsDetected;
            btnContinue.Text = SR.Cal_WizardDialog_Tests_Continue;
            btnEStop.Text = SR.Cal_WizardDialog_Tests_Stop;

            // ADMIN STUFF - Wizard Page 2
            lblSavePdf.Text = SR.Cal_Wizard_Cert_Save;
            lblRemarks.Text = SR.Cal_Wizard_Cert_Remarks;
            btnApplyChanges.Text = SR.Cal_Wizard_Cert_ApplyChanges;
            btnPrintPdf.Text = SR.Cal_Wizard_Cert_Print;
            btnOpenPdf.Text = SR.Cal_Wizard_Cert_Open;
            // The remarks label on both pages shares one string.
            lblPreRemarks.Text = SR.Cal_Wizard_Cert_Remarks;

            // LAST PAGE: Calibration Certificate
            lblCalibrationDueDate.Text = SR.Calib_CalibrationDueDate;
        }

        /// <summary>
        /// Fills the due-date and temperature-unit lists from their enums. InitializeUI reads their
        /// SelectedValue, so this must run first.
        /// </summary>
        private void InitializeComboBox()
        {
            // Only the remaining due-date choices are listed; one year is the default.
            object[] oExclude = { ECalibrationF6150DueDate.year2, ECalibrationF6150DueDate.year3 };
            Localizer.FillFromEnum(cmbCalibrationDue, typeof(ECalibrationF6150DueDate), oExclude);
            cmbCalibrationDue.SelectedValue = ECalibrationF6150DueDate.year1;

            // Auto is left out so the user must pick a fixed unit; Fahrenheit is the default.
            object[] oExcludeTemp = { EDisplayUnitsTemperature.auto };
            CysaRo.CysaRo.Localizer.FillFromEnum(cmbTemperatureUnits, typeof(EDisplayUnitsTemperature), oExcludeTemp);
            cmbTemperatureUnits.SelectedValue = EDisplayUnitsTemperature.Fahrenheit; // default
        }

        /// <summary>
        /// Sets default test choices and reads the unit's details into the form and the cached info
        /// objects. It uses m_oEEPROMDev and m_oF6080Channel without null checks, so both must be
        /// ready.
        /// </summary>
        private void InitializeUI()
        {
            // DEFAULT UI

            // TESTS
            chkEvalAndCalAmps.Checked = true;
            //"load amps"
            chkVIAmp1.Checked = chkVIAmp1.Enabled = this.m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.VIAmp1);
            // Each amplifier box is checked and enabled together from the EEPROM, so a missing
            // assembly is unchecked and cannot be selected.
            chkVIAmp2.Checked = chkVIAmp2.Enabled = this.m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.VIAmp2);
            chkVIAmp3.Checked = chkVIAmp3.Enabled = this.m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.VIAmp3);
            chkIAmp1.Checked = chkIAmp1.Enabled = this.m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.IAmp1);
            chkIAmp2.Checked = chkIAmp2.Enabled = this.m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.IAmp2);
            chkIAmp3.Checked = chkIAmp3.Enabled = this.m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.IAmp3);

            // AIM3000
            chkEvalAndCalAIM.Checked = chkEvalAndCalFreq.Checked = chkEvalAndCalDCMeter.Checked = chkVerifyPerformance.Checked = false;
            btnAIMOptions.Enabled = false;
            chkEvalAndCalAIM.Enabled = this.m_oEEPROMDev.IsInstalled(EHardwareOptions.AIM3000_F6); // if AIM has never been calibrated, this will also return false
            chkEvalAndCalDCMeter.Enabled = this.m_oEEPROMDev.IsInstalled(EHardwareOptions.DCMeter);

            // progress bar is hidden by default, set to visible during testing
            pbCurrentTestProgress.Visible = false;

            // General info
            txtTestedBy.Text = Environment.UserName;      
            // The unit's clock is read once and used for both the display and the cached details.
            DateTime dtUnitSysDateTime = m_oF6080Channel.GetDateTime(); // the SYSTEM time
            txtUnitDateTime.Text = dtUnitSysDateTime.ToString(m_sInternationalDateFmt);

            // the serialnumber is abbr forma - we want to see any "BBB-" prefx to make an easy visual check
            txtSerialNumber.Text = this.m_oEEPROMDev.GetFormattedInstrumentSerialNumber();  

            // Determine if the EEPROm has a valid calib date
            DateTime dtLastCalibrated = m_oEEPROMDev.GetLatestCalibrationDateTime();
            // MinValue means no calibration date was found, and the text box is left as it was.
            if (dtLastCalibrated != DateTime.MinValue)
            {
                txtLastCalibrated.Text = dtLastCalibrated.ToString(m_sInternationalDateFmt);
            }

            // CACHE LATEST INFO
            m_oF6080Info.SysDateTime = dtUnitSysDateTime;
            // will return the most recent calibration - self + all assemblies
            m_oF6080Info.CalibDateTime = m_oF6080Channel.GetCalibrationDateTime();
            // Copies whatever the F6080 serial box holds at this point into the options.
            m_oCalOptions.sF6080SerialNo = txtF6080SerialNumber.Text;

            // CACHE LATEST INFO
            m_oF6150Info.SerialNumber = txtSerialNumber.Text;
            m_oF6150Info.CalibDateTime = dtLastCalibrated;
            m_oF6150Info.InstrumentType = this.m_oEEPROMDev.InstrumentModel().ToString();

            // The casts read the combo defaults set by InitializeComboBox.
            m_oCalOptions.F6150CalibrationDueDate = (ECalibrationF6150DueDate)cmbCalibrationDue.SelectedValue;
            m_oCalOptions.TemperatureUnits = (EDisplayUnitsTemperature)cmbTemperatureUnits.SelectedValue;

            // INIT TOOLTIPS
            InitializeToolTip();
        }

        /// <summary>
        /// Shows the bar with a maximum of one as a placeholder until a report with CurrentTestMax
        /// sizes it.
        /// </summary>
        private void InitProgressBars()
        {
            pbCurrentTestProgress.Value = 0;
            pbCurrentTestProgress.Visible = true;
            pbCurrentTestProgress.Minimum = 0;
            pbCurrentTestProgress.Maximum = 1;
            pbCurrentTestProgress.Step = 1;
        }

        /// <summary>
        /// NotifyUser and the button setters below each send a TestState with one field set and a
        /// percentage of 0, so the progress handler changes only that control, on the form's
        /// thread.
        /// </summary>
        private void NotifyUser(string s)
        {
            TestState state = new TestState();
            state.NotifyUser = s;
            m_oBackgroundWorker.ReportProgress(0, state);
        }

        private void SetContinueButtonState(bool bState)
        {
            TestState state = new TestState();
            state.ContinueButtonState = bState ? EButtonState.Enabled : EButtonState.Disabled;
            m_oBackgroundWorker.ReportProgress(0, state);
        }
        private void SetCancelButtonState(bool bState)
        {
            TestState state = new TestState();
            state.CancelButtonState = bState ? EButtonState.Enabled : EButtonState.Disabled;
            m_oBackgroundWorker.ReportProgress(0, state);
        }

        private void SetViewLogButtonState(bool bState)
        {
            TestState state = new TestState();
            state.ViewLogButtonState = bState ? EButtonState.Enabled : EButtonState.Disabled;
            m_oBackgroundWorker.ReportProgress(0, state);
        }

        /// <summary>
        /// With no results file, the session fields are disabled and cleared; with one, they are
        /// enabled.
        /// </summary>
        private void ValidateFileAndShowButtons()
        {
            if (String.IsNullOrEmpty(m_sFilename))
            {
                ShowHideResultFileAttributes(false);
                return;
            }

            ShowHideResultFileAttributes(true);
        }

        /// <summary>
        /// Hiding also empties the fields, so text typed before the results file was cleared is
        /// lost. Showing restores the white background and fills the tester name with the login
        /// name if blank.
        /// </summary>
        private void ShowHideResultFileAttributes(bool bShow)
        {
            txtCustomer.Enabled = bShow;
            txtTestedBy.Enabled = bShow;
            txtAddrLine1.Enabled = bShow;
            txtAddrLine2.Enabled = bShow;
            txtAddrLine3.Enabled = bShow;
            txtTemp.Enabled = bShow;
            txtHumidity.Enabled = bShow;
            txtPreRemarks.Enabled = bShow;
            btnLogo.Enabled = bShow;
            txtLogoFile.Enabled = bShow;

            if (bShow)
            {
                txtCustomer.BackColor = 
                txtTestedBy.BackColor = 
                txtAddrLine1.BackColor = 
                txtAddrLine2.BackColor = 
                txtAddrLine3.BackColor = 
                txtTemp.BackColor = 
                txtHumidity.BackColor = 
                txtPreRemarks.BackColor = 
                Color.White;

                // default to the login username
                if (String.IsNullOrEmpty(txtTestedBy.Text)) txtTestedBy.Text = Environment.UserName;
            }
            else
            {
                txtCustomer.BackColor =
                txtTestedBy.BackColor =
                txtAddrLine1.BackColor =
                txtAddrLine2.BackColor =
                txtAddrLine3.BackColor =
                txtTemp.BackColor =
                txtHumidity.BackColor =
                txtPreRemarks.BackColor =
                SystemColors.Control;

                txtCustomer.Text =
                txtTestedBy.Text =
                txtAddrLine1.Text =
                txtAddrLine2.Text =
                txtAddrLine3.Text =
                txtTemp.Text =
                txtHumidity.Text =
                txtPreRemarks.Text =
                string.Empty;

            }
        }

        /// <summary>
        /// HideWizardButtons and ShowWizardButtons turn every Back, Next and Finish control on the
        /// results page off or on together.
        /// </summary>
        void HideWizardButtons()
        {
            SetWizardButtons(false);
        }

        void ShowWizardButtons()
        {
            SetWizardButtons(true);
        }

        /// <summary>
        /// The completion text and image clear go through the worker report, while the certificate
        /// data is filled directly afterwards.
        /// </summary>
        private void ClearTestDescription()
        {
            TestState state = new TestState();
            state.TestDescription = SR.Cal_WizardDialog_TestCompleted;
            state.ClearImage = true;
            m_oBackgroundWorker.ReportProgress(0, state);

            // FILL SUpporting DATa
            FillCertificate();
        }

        void SetWizardButtons(bool bState)
        {
            wpCalibrationDone.BackEnabled = 
            wpCalibrationDone.NextEnabled = 
            wpCalibrationDone.FinishEnabled = 
            wpCalibrationDone.BackVisible = 
            wpCalibrationDone.NextVisible = 
            wpCalibrationDone.FinishVisible = bState;
        }

        /// <summary>
        /// After the last group ends in a failure, only Back is offered and Next and Finish are
        /// hidden.
        /// </summary>
        void SetWizardTestDoneButtons()
        {
            wpCalibrationDone.NextVisible = false;
            wpCalibrationDone.NextEnabled = false;
            wpCalibrationDone.CancelOverFinish = false;
            wpCalibrationDone.FinishVisible = false;
            wpCalibrationDone.FinishEnabled = false;
            wpCalibrationDone.BackVisible = true;
            wpCalibrationDone.BackEnabled = true;
        }

        /// <summary>
        /// Next appears only once a temporary PDF name exists, which leads on to the certificate
        /// page. Cancel is hidden, since the run is over.
        /// </summary>
        void SetWizardCertificateButtons()
        {
            if (!String.IsNullOrEmpty(m_sTempPdfFilename))
            {
                wpCalibrationDone.NextVisible = true;
                wpCalibrationDone.NextEnabled = true;
            }

            wpCalibrationDone.BackVisible = true;
            wpCalibrationDone.BackEnabled = true;
            wpCalibrationDone.CancelVisible = false;
            wpCalibrationDone.CancelEnabled = false;
        }

        /// <summary>
        /// Completed is the sum of the two counters; for 3 passed and 1 failed it shows 4.
        /// </summary>
        private void UpdateUITestCounts()
        {
            // USING STATUS BAR FOR COUNTERS

            // COMPLETED TESTS COUNT
            toolStripStatusCompleted.Text = String.Format(SR.Cal_WizardDialog_OverallCompleted, (m_iPassedCount + m_iFailedCount));

            // PASS COUNT
            toolStripStatusPassedCount.Text = String.Format(SR.Cal_WizardDialog_Passed, m_iPassedCount);

            // FAILED COUNT
            toolStripStatusErrorCount.Text = String.Format(SR.Cal_WizardDialog_ErrorsDetected, m_iFailedCount);
        }


        #endregion

    }
}
