/*
 * Runs the performance-verification stage of calibration by building test groups and then
 * measuring logic inputs, logic outputs, logic timers and battery voltages. AssembleTests creates
 * one group per enabled logic-input channel, one per enabled logic-output channel, an optional
 * timing group and an optional battery group. For each group the caller runs PrepareCalibration,
 * which sets up the hardware and prompts for wiring, and then ContinueCalibration, which measures,
 * counts passes and failures, and writes to the workbook and log. The limits depend on the board
 * style and the advanced-IO flag, both read once in the constructor. Battery and timer verdicts
 * are read back from workbook cells beside the value just written, so each write must come before
 * its read.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

using Obsaro.F6.Protocol;
using Obsaro.Communications;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Calibration
{
    /// <summary>
    /// Implements the CalibrationTest hooks for performance checks: group assembly, result setup,
    /// prepare and continue, plus FinalizeCalibration and IntroduceError, which are empty here.
    /// </summary>
    class PerformanceCalibration : CalibrationTest
    {
        #region Public Classes

        /// <summary>
        /// Parameters for one group. Channel is 1-based and is set only for logic-in and logic-out
        /// groups. Timer is set only for the timing group, and any field left unset stays 0.
        /// </summary>
        public class FrequencyTestParams : TestParams
        {
            public EPerformanceTest PerformanceTest;
            public int Channel;
            public int Timer;
            public FrequencyTestParams(EPerformanceTest eTest)
            {
                PerformanceTest = eTest;
            }
        }

        #endregion

        #region Private Enum

        /// <summary>
        /// Board generation picked in GetLogicBoardPartProperties. _new switches on per-channel
        /// limits and offset-current correction in the validators.
        /// </summary>
        private enum ELogicBoardStyle
        {
            _old = 0,
            _new,
        };

        #endregion

        #region Private Attributes

        /// <summary>
        /// Number format for battery and timer readings written to the workbook.
        /// </summary>
        private const string m_sDoubleValFormat = "##0.0000";
        /// <summary>
        /// Number of logic channels. It also sizes m_dOffsetCurrent and the result array in
        /// SetupCalibrationResult, and bounds the channel loop in InitLogicGroups.
        /// </summary>
        private const int m_iLogicChannelCount = 8;
        private List<TestGroup> m_oTestGroupList;
        private string m_sLogicBoardPartnum;
        /// <summary>
        /// Fixed for the life of the instance and read by each validator to choose its limits.
        /// </summary>
        private ELogicBoardStyle m_eBoardStyle;
        private bool m_bFirstStrike;
        /// <summary>
        /// Once-only flags kept on the instance, so across all channel groups each history block is
        /// saved only for the first channel that reaches it.
        /// </summary>
        private bool m_bFirstLogicInTest = true;
        private bool m_bFirstLogicInVoltage = true;
        private bool m_bFirstLogicOutTest = true;

        /// <summary>
        /// Changes only the voltage limit for logic inputs 3 and up on new-style boards.
        /// </summary>
        private bool m_bAIMPresent;
        /// <summary>
        /// Offset current per channel, indexed by channel minus one. It is subtracted from every
        /// logic-input current reading.
        /// </summary>
        private double[] m_dOffsetCurrent;

        /// <summary>
        /// Polling timer created anew by each StartLogicTimer call and disabled by StopLogicTimer.
        /// It is null until the first timing test starts.
        /// </summary>
        public System.Timers.Timer m_oTimer;

        /// <summary>
        /// These nominal values are assigned inside the Is*Valid checks and read afterwards by the
        /// log call, so each check must run before its log line.
        /// </summary>
        private double m_dNominalVoltage;
        private double m_dNominalResistance;
        private double m_dNominalCurrent;

        #endregion

        #region Public Methods

        /// <summary>
        /// Board style and the advanced-IO flag are read right after the base constructor returns,
        /// which fixes the limits for this instance; every offset current starts at zero.
        /// </summary>
        public PerformanceCalibration(FChannel oF6150Channel, F6080IO oF6080Channel, CalWorkbook oWorkbook, CalibrationOptions oCalOptions,
                                                           CalibrationLog oCalLog) :
            base(oF6150Channel, oF6080Channel, oWorkbook, oCalOptions, oCalLog)
        {
            GetLogicBoardPartProperties();
            m_dOffsetCurrent = new double[m_iLogicChannelCount];
            for (int i = 0; i < m_iLogicChannelCount; i++)
                m_dOffsetCurrent[i] = 0.0;
        }

        /// <summary>
        /// Builds a new list on each call, in a fixed order: logic inputs by channel, logic outputs
        /// by channel, timing, then battery. If performance verification is off, the list comes
        /// back empty.
        /// </summary>
        public override List<TestGroup> AssembleTests()
        {
            m_oTestGroupList = new List<TestGroup>();

            if (m_oCalOptions.bVerifyPerformance)
            {
                if (m_oCalOptions.bLogicInputVI)
                    m_oTestGroupList.AddRange(InitLogicGroups(EPerformanceTest.LogicIn));
                if (m_oCalOptions.bLogicOutputResistance)
                    m_oTestGroupList.AddRange(InitLogicGroups(EPerformanceTest.LogicOut));
                // The timing group carries the configured timer value, which is later sent to the
                // hardware and used to size the wait.
                if (m_oCalOptions.bLogicTiming)
                    m_oTestGroupList.Add(InitLogicTimerGroup(m_oCalOptions.iLogicTimer));
                if (m_oCalOptions.bBatteryVoltage)
                    m_oTestGroupList.Add(InitTestGroup(EPerformanceTest.BatteryVoltage));
            }
            return m_oTestGroupList;
        }
        
        #endregion

        #region Protected Methods

        /// <summary>
        /// Reserves eight result items. Logic in uses items 0–1, logic out item 0, battery items
        /// 0–3 and timers items 0–7, all within that count.
        /// </summary>
        protected override void SetupCalibrationResult()
        {
            CalibrationResultsCount = m_iLogicChannelCount;
            InitializeCalibrationResult();

        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Loops over channels 1 through 8 and stamps each enabled channel into the group's
        /// parameters. For example, with only inputs 2 and 5 enabled, two groups come back, with
        /// Channel 2 and Channel 5.
        /// </summary>
        private List<TestGroup> InitLogicGroups(EPerformanceTest eTest)
        {
            List<TestGroup> oTestGroupList = new List<TestGroup>();

            for (int i = 1; i <= m_iLogicChannelCount; i++)
            {
                if (LogicTestEnabled(i, eTest))
                {
                    TestGroup oTestGroup = InitTestGroup(eTest);
                    ((FrequencyTestParams)oTestGroup.oTestParams).Channel = i;
                    oTestGroupList.Add(oTestGroup);
                }
            }
            return oTestGroupList;
        }

        private TestGroup InitLogicTimerGroup(int iTimer)
        {
            TestGroup oTestGroup = new TestGroup
            {
                oCalibrationTest = this
            };
            FrequencyTestParams oTestParams = new FrequencyTestParams(EPerformanceTest.LogicTiming);
            oTestParams.Timer = iTimer;
            oTestGroup.oTestParams = oTestParams;
            return oTestGroup;
        }

        private TestGroup InitTestGroup(EPerformanceTest eTest)
        {
            TestGroup oTestGroup = new TestGroup
            {
                oCalibrationTest = this,
                oTestParams = new FrequencyTestParams(eTest)
            };
            return oTestGroup;
        }

        /// <summary>
        /// Keeps the worker and sends the group to the prepare step for its test kind. A kind not
        /// listed falls through without any setup or prompt.
        /// </summary>
        public override void PrepareCalibration(BackgroundWorker oBackgroundWorker, TestGroup oTestGroup)
        {
            m_oBackgroundWorker = oBackgroundWorker;
            switch (((FrequencyTestParams) oTestGroup.oTestParams).PerformanceTest)
            {
                case EPerformanceTest.LogicIn:
                    this.PrepareLogicIn(oTestGroup);
                    break;
                case EPerformanceTest.LogicOut:
                    this.PrepareLogicOut(oTestGroup);
                    break;
                case EPerformanceTest.LogicTiming:
                    this.PrepareLogicTiming(oTestGroup);
                    break;
                case EPerformanceTest.BatteryVoltage:
                    this.PrepareBatteryVoltage(oTestGroup);
                    break;
            }
        }

        /// <summary>
        /// Stores the group, runs the measurement for its kind, and then checks for cancellation. A
        /// cancel overrides the measured outcome: it sets e.Cancel and returns false. A kind not
        /// listed returns false.
        /// </summary>
        public override bool ContinueCalibration(object sender, DoWorkEventArgs e, TestGroup oTestGroup)
        {
            BackgroundWorker oWorker = sender as BackgroundWorker;
            m_oTestGroup = oTestGroup;
            bool bTestPassed = false;
            switch (((FrequencyTestParams)oTestGroup.oTestParams).PerformanceTest)
            {
                case EPerformanceTest.LogicIn:
                    bTestPassed = ContinueLogicInTest(oTestGroup, oWorker);
                    break;
                case EPerformanceTest.LogicOut:
                    bTestPassed = ContinueLogicOutTest(oTestGroup, oWorker);
                    break;
                case EPerformanceTest.LogicTiming:
                    bTestPassed = ContinueLogicTimingTest(oTestGroup, oWorker);
                    break;
                case EPerformanceTest.BatteryVoltage:
                    bTestPassed = ContinueBatteryVoltageTest(oTestGroup, oWorker);
                    break;
            }
            
            // The completion notice is sent whether the test passed, failed or is about to be
            // cancelled.
            NotifyUser(LocalizedStrings.SR.Cal_TestComplete, false);
            if (GetCancelState(oWorker) != ECancelState.Continue)
            {
                e.Cancel = true;
                return false;
            }
            return bTestPassed;
        }

        public override void FinalizeCalibration(TestGroup oTestGroup)
        {
        }

        public override void IntroduceError(TestGroup oTestGroup)
        {
        }

        /// <summary>
        /// Drives the logic inputs on before the prompt, and picks a wiring image per channel. For
        /// example, channel 3 loads the ConnectLogicInA3 image.
        /// </summary>
        private void PrepareLogicIn(TestGroup oTestGroup)
        {
            m_oCalibUtil.Configure6150LogicIO(true);
            FrequencyTestParams oTestParams = (FrequencyTestParams)oTestGroup.oTestParams;

            string sBmpResourcePath = string.Format("Obsaro.F6.image.calibration.ConnectLogicInA{0}.png", oTestParams.Channel);
            string sDescription = "";
            sDescription = LocalizedStrings.SR.Cal_Performance_LogicInTestDescription;

            PromptUser(string.Format(LocalizedStrings.SR.Cal_Performance_LogicInTestPrompt, oTestParams.Channel),
                sBmpResourcePath, sDescription, true);
        }
        
        /// <summary>
        /// Configures only the selected output channel and shows that channel's wiring image before
        /// the resistance reading is taken.
        /// </summary>
        private void PrepareLogicOut(TestGroup oTestGroup)
        {
            int iChannel = ((FrequencyTestParams)oTestGroup.oTestParams).Channel;
            m_oCalibUtil.Configure6150LogicOut(true, iChannel);
            string sBmpResourcePath = string.Format("Obsaro.F6.image.calibration.ConnectLogicOut{0}.png", iChannel);
            string sDescription = LocalizedStrings.SR.Cal_Performance_LogicOutTestDescription;
            PromptUser(string.Format(LocalizedStrings.SR.Cal_Performance_LogicOutTestPrompt, iChannel),
                sBmpResourcePath, sDescription, true);
        }

        /// <summary>
        /// Resets both the logic-input timer on the 6080 channel and the front-panel timer before
        /// the prompt, so the run in ContinueLogicTimingTest starts from reset timers. One image
        /// covers all eight inputs.
        /// </summary>
        private void PrepareLogicTiming(TestGroup oTestGroup)
        {
            m_oCalibUtil.Configure6150LogicIO(true);
            m_oF6080Channel.LogicInputTimerReset();
            FrontPanelTimerReset oPanelReset = new FrontPanelTimerReset();
            oPanelReset.SetMode = true;
            oPanelReset.Execute(m_oF6150Channel);
            string sBmpResourcePath = "Obsaro.F6.image.calibration.ConnectLogicIn1-8.png";
            string sDescription = LocalizedStrings.SR.Cal_Performance_LogicTimingDescription;
            string sPromptString = LocalizedStrings.SR.Cal_Performance_LogicTimingPrompt;
            PromptUser(sPromptString, sBmpResourcePath, sDescription, true);
        }

        /// <summary>
        /// Calls ConfigureAIM before asking for the battery connection. No channel number is
        /// involved.
        /// </summary>
        private void PrepareBatteryVoltage(TestGroup oTestGroup)
        {
            m_oCalibUtil.ConfigureAIM();
            string sBmpResourcePath = "Obsaro.F6.image.calibration.ConnectBattery.png";
            string sDescription = LocalizedStrings.SR.Cal_Performance_BatteryVoltageDescription;
            string sPromptString = LocalizedStrings.SR.Cal_Performance_BatteryVoltagePrompt;
            PromptUser(sPromptString, sBmpResourcePath, sDescription, true);
        }

        private bool ContinueLogicInTest(TestGroup oTestGroup, BackgroundWorker oWorker)
        {
            // Row bases are added to the channel number. For channel 3, the voltage status goes to
            // row 27 and the current status to row 41, the same rows where MeasureLogicInV and
            // MeasureLogicInI write the readings. The value 8 is passed in the sheet position of
            // WriteCell.
            const int m_iLogicRow = 24;
            const int m_iLogicCurrentRow = 38;
            const int m_iHistoryVoltageGoodRow = 23;
            const int m_iHistoryCurrentGoodRow = 37;
            const int m_iHistoryStatusRow = 8;

            const int iStatusColumn = 6;
            
            int iInputChannel = ((FrequencyTestParams)oTestGroup.oTestParams).Channel;

            // The first logic-input test saves the voltage history block once. The current block
            // is saved once, after the first voltage result that goes on to the current check.
            if (m_bFirstLogicInVoltage)
            {
                m_bFirstLogicInVoltage = false;
                SaveLogicInHistory(m_iHistoryVoltageGoodRow);
            }
            
            NotifyUser(string.Format(LocalizedStrings.SR.Cal_Performance_MeasuringLogicInVolts, iInputChannel), false);

            // A failed voltage check is counted and the user is asked whether to go on. Answering
            // No returns false before the current is measured; answering Yes goes on to the
            // current check anyway.
            bool iResult = MeasureLogicInV(iInputChannel);
            m_oCalibrationResultItem[0].AsFound = iResult ? EPassFail.Pass : EPassFail.Fail;
            if (!iResult)
            {
                m_oWorkbook.WriteCell(m_csFail, m_iHistoryStatusRow, m_iLogicRow + iInputChannel, iStatusColumn, ECellOptions.Bold);
                IncrementFailedTestCount();
                DialogResult oResult = MessageBox.Show(string.Format(LocalizedStrings.SR.Cal_Performance_ErrorVoltagePrompt, iInputChannel),
                                                        LocalizedStrings.SR.Cal_Performance_ErrorVoltageTitle, MessageBoxButtons.YesNo);
                if (oResult == DialogResult.No)
                    return false;
            }
            else
            {
                m_oWorkbook.WriteCell(m_csPass, m_iHistoryStatusRow, m_iLogicRow + iInputChannel, iStatusColumn, ECellOptions.Bold);
                IncrementPassedTestCount();
            }
            
            if (m_bFirstLogicInTest)
            {
                m_bFirstLogicInTest = false;
                SaveLogicInHistory(m_iHistoryCurrentGoodRow);
            }

            NotifyUser(string.Format(LocalizedStrings.SR.Cal_Performance_MeasuringLogicInCurrent, iInputChannel), false);

            // The current result goes into result item 1, the voltage result into item 0. A
            // failure is handled the same way as for voltage.
            iResult = MeasureLogicInI(iInputChannel);
            m_oCalibrationResultItem[1].AsFound = iResult ? EPassFail.Pass : EPassFail.Fail;
            if (!iResult)
            {
                m_oWorkbook.WriteCell(m_csFail, m_iHistoryStatusRow, m_iLogicCurrentRow + iInputChannel, iStatusColumn, ECellOptions.Bold);
                IncrementFailedTestCount();
                DialogResult oResult = MessageBox.Show(string.Format(LocalizedStrings.SR.Cal_Performance_ErrorCurrentPrompt, iInputChannel),
                                                        LocalizedStrings.SR.Cal_Performance_ErrorCurrentTitle, MessageBoxButtons.YesNo);
                if (oResult == DialogResult.No)
                    return false;
            }
            else
            {
                m_oWorkbook.WriteCell(m_csPass, m_iHistoryStatusRow, m_iLogicCurrentRow + iInputChannel, iStatusColumn, ECellOptions.Bold);
                IncrementPassedTestCount();
            }
            // Returns true whenever the user chose to continue, even after a failed check. The
            // real outcome is held in the pass and fail counts, the result items and the workbook
            // status cells.
            return true;
        }

        private bool ContinueLogicOutTest(TestGroup oTestGroup, BackgroundWorker oWorker)
        {
            // Output channel n writes its status on sheet 10 at row 6 + n. For example, output 5
            // goes to row 11, the row MeasureLogicOutR uses for the reading and
            // SaveLogicOutHistory clears.
            const int m_iStatusColumn = 6;
            const int m_iLogicOutRow = 6;
            const int m_iLogicOutSheet = 10;

            int iOutputChannel = ((FrequencyTestParams)oTestGroup.oTestParams).Channel;
            if (m_bFirstLogicOutTest)
            {
                m_bFirstLogicOutTest = false;
                this.SaveLogicOutHistory();
            }
            // The history block is saved before the first output is measured, so earlier results
            // are kept before any cell is overwritten.
            NotifyUser(LocalizedStrings.SR.Cal_Performance_MeasuringLogicOutput + " " + iOutputChannel.ToString(), false);
            bool iResult = MeasureLogicOutR(iOutputChannel);

            m_oCalibrationResultItem[0].AsFound = iResult ? EPassFail.Pass : EPassFail.Fail;
            if (!iResult)
            {
                m_oWorkbook.WriteCell(m_csFail, m_iLogicOutSheet, m_iLogicOutRow + iOutputChannel, m_iStatusColumn, ECellOptions.Bold);
                IncrementFailedTestCount();
                DialogResult oResult = MessageBox.Show(string.Format(LocalizedStrings.SR.Cal_Performance_ErrorLogicOutputPrompt, iOutputChannel),
                                                LocalizedStrings.SR.Cal_Performance_ErrorLogicOutputTitle, MessageBoxButtons.YesNo);
                if (oResult == DialogResult.No)
                    return false;
            }
            else
            {
                m_oWorkbook.WriteCell(m_csPass, m_iLogicOutSheet, m_iLogicOutRow + iOutputChannel, m_iStatusColumn, ECellOptions.Bold);
                IncrementPassedTestCount();
            }
            return true;
        }

        /// <summary>
        /// The order of steps matters. Polling starts, the history is saved, the timers run and are
        /// reset, and only then are the start and stop states checked and the readings captured.
        /// The four UpdateProgressBars calls match the four steps set here.
        /// </summary>
        private bool ContinueLogicTimingTest(TestGroup oTestGroup, BackgroundWorker oWorker)
        {
            bool bResult = false;

            this.StartLogicTimer();
            FrequencyTestParams oParams = (FrequencyTestParams)oTestGroup.oTestParams;
            SetCurrentTestProgressBar(4);
            SaveTimerHistory();

            int iRunTime = oParams.Timer;
            NotifyUser(string.Format(LocalizedStrings.SR.Cal_Performance_MeasuringLogicTimer, iRunTime), false);
            UpdateProgressBars();
            // Integer division drops the last digit. For example, a run time of 2505 is sent as
            // 250.
            m_oF6080Channel.LogicInputTimer(iRunTime / 10, 0, 0);//Run specified timer on all channels.
            UpdateProgressBars();
            m_oF6080Channel.LogicInputTimerReset();
            UpdateProgressBars();
            
            // If no start pulse was seen, the result stays false and no readings are captured or
            // counted.
            if (!TimersStarted())
            {
                NotifyUser(LocalizedStrings.SR.Cal_Performance_Error_MissingStartPulse, true);
            }
            else
            {
                // CheckRunTime only warns the user. Results are captured and the test returns true
                // whether or not the timers stopped.
                CheckRunTime(iRunTime);
                CaptureResults();
                bResult = true;
                NotifyUser(string.Format(LocalizedStrings.SR.Cal_Performance_FrequencyTestDone, iRunTime), false);
            }

            UpdateProgressBars();
            // Polling stops on both the failure path and the success path.
            this.StopLogicTimer();
            return bResult;
        }

        /// <summary>
        /// Each fixed range is turned on, measured and turned off, then written to column 2 of its
        /// row on sheet 11. Its verdict is taken from the cell two columns to the right.
        /// Cancellation is checked between ranges, and a cancel returns false without running the
        /// later ranges.
        /// </summary>
        private bool ContinueBatteryVoltageTest(TestGroup oTestGroup, BackgroundWorker oWorker)
        {
            const int m_iBatterySheet = 11;
            const int m_i48vMeasuredRow = 9;
            const int m_i125vMeasuredRow = 10;
            const int m_i250vMeasuredRow = 11;
            const int m_i300vMeasuredRow = 12;

            int iBatteryMeasuredColumn = 2;

            // Three steps cover the fixed ranges. The optional 300 V step extends the bar rather
            // than being counted up front.
            SetCurrentTestProgressBar(3);
            SaveBatteryHistory();
            
            NotifyUser(LocalizedStrings.SR.Cal_Performance_Running48VTest, false);
            bool bResult;
            double dUut;
            EBatteryAmplitude eRange = EBatteryAmplitude.Amp48;
            dUut = FixedBattTurnOnOff(eRange);
            m_oWorkbook.WriteCell(dUut, m_iBatterySheet, m_i48vMeasuredRow, iBatteryMeasuredColumn, ECellOptions.Bold, m_sDoubleValFormat);
            
            // The verdict cell is read only after the reading has been written to its row, so the
            // write must stay first.
            bResult = IsDataPass(m_oWorkbook.ReadCell(m_iBatterySheet, m_i48vMeasuredRow, iBatteryMeasuredColumn + 2));
            if (bResult)
                IncrementPassedTestCount();
            else
                IncrementFailedTestCount();

            m_oCalibrationResultItem[0].AsFound = bResult ? EPassFail.Pass : EPassFail.Fail;
            m_oCalLog.LogTestResults(ECalibrationTestType.Battery, LocalizedStrings.SR.Cal_Performance_LogBattery48VResults,
                "48", dUut.ToString("0.0000"), bResult ? EPassFail.Pass : EPassFail.Fail);
            UpdateProgressBars();

            if (GetCancelState(oWorker) != ECancelState.Continue)
                return false;

            NotifyUser(LocalizedStrings.SR.Cal_Performance_Running125VTest, false);
            eRange = EBatteryAmplitude.Amp125;
            dUut = FixedBattTurnOnOff(eRange);

            m_oWorkbook.WriteCell(dUut, m_iBatterySheet, m_i125vMeasuredRow, iBatteryMeasuredColumn, ECellOptions.Bold, m_sDoubleValFormat);
            bResult = IsDataPass(m_oWorkbook.ReadCell(m_iBatterySheet, m_i125vMeasuredRow, iBatteryMeasuredColumn + 2));
            if (bResult)
                IncrementPassedTestCount();
            else
                IncrementFailedTestCount();

            m_oCalibrationResultItem[1].AsFound = bResult ? EPassFail.Pass : EPassFail.Fail;
            m_oCalLog.LogTestResults(ECalibrationTestType.Battery, LocalizedStrings.SR.Cal_Performance_LogBattery125VResults,
                "125", dUut.ToString("0.0000"), bResult ? EPassFail.Pass : EPassFail.Fail);
            UpdateProgressBars();
            
            if (GetCancelState(oWorker) != ECancelState.Continue)
                return false;

            NotifyUser(LocalizedStrings.SR.Cal_Performance_Running250VTest, false);
            eRange = EBatteryAmplitude.Amp250;
            dUut = FixedBattTurnOnOff(eRange);

            m_oWorkbook.WriteCell(dUut, m_iBatterySheet, m_i250vMeasuredRow, iBatteryMeasuredColumn, ECellOptions.Bold, m_sDoubleValFormat);
            bResult = IsDataPass(m_oWorkbook.ReadCell(m_iBatterySheet, m_i250vMeasuredRow, iBatteryMeasuredColumn + 2));
            if (bResult)
                IncrementPassedTestCount();
            else
                IncrementFailedTestCount();

            m_oCalibrationResultItem[2].AsFound = bResult ? EPassFail.Pass : EPassFail.Fail;
            m_oCalLog.LogTestResults(ECalibrationTestType.Battery, LocalizedStrings.SR.Cal_Performance_LogBattery250VResults,
                "250", dUut.ToString("0.0000"), bResult ? EPassFail.Pass : EPassFail.Fail);
            UpdateProgressBars();
            // The 300 V check runs only when the EEPROM reports that option. It uses the variable
            // battery instead of a fixed range, and it checks for cancellation only in that case.
            if (m_oEEPROMDev.IsInstalled(EHardwareOptions._300VTest))
            {
                if (GetCancelState(oWorker) != ECancelState.Continue)
                    return false;
                NotifyUser(LocalizedStrings.SR.Cal_Performance_Running300VTest, false);
                VarBattTurnOnOff(300, true);

                // Uses a longer Delay than the Delay(4000) in FixedBattTurnOnOff before reading
                // the variable supply.
                Delay(7000);
                // Range index 0 is used here, the 300 V range.
                dUut = m_oF6080Channel.GetHighVoltageMeasurement(0);
                m_oWorkbook.WriteCell(dUut, m_iBatterySheet, m_i300vMeasuredRow, iBatteryMeasuredColumn, ECellOptions.Bold, m_sDoubleValFormat);

                // The supply is switched off before the verdict cell is read, so a failed check
                // still leaves the battery off.
                VarBattTurnOnOff(300, false);
                bResult = IsDataPass(m_oWorkbook.ReadCell(m_iBatterySheet, m_i300vMeasuredRow, iBatteryMeasuredColumn + 2));
                
                if (bResult)
                    IncrementPassedTestCount();
                else
                    IncrementFailedTestCount();
                m_oCalibrationResultItem[3].AsFound = bResult ? EPassFail.Pass : EPassFail.Fail;
                m_oCalLog.LogTestResults(ECalibrationTestType.Battery, LocalizedStrings.SR.Cal_Performance_LogBattery300VResults,
                    "300", dUut.ToString("0.0000"), bResult ? EPassFail.Pass : EPassFail.Fail);
            
                ExtendAndUpdateProgressBars();
            }
            NotifyUser(LocalizedStrings.SR.Cal_Performance_BatteryTestComplete, false);
            return true;
        }

        /// <summary>
        /// The amplitude is scaled by 100 into a ushort; for example, 300 becomes 30000. If
        /// BatteryOn differs from the requested state after Execute, an error is shown and the
        /// E-stop button is left unchanged; otherwise the button follows the new state.
        /// </summary>
        private void VarBattTurnOnOff(double dAmplitude, bool bOn)
        {
            ProtestSetBatteryVoltage oProtest = new ProtestSetBatteryVoltage
            {
                VariableBatteryAvailable = true,
                VariableBatteryAmplitude = (ushort)(dAmplitude * 100),
                BatteryOn = bOn
            };
            oProtest.Execute(m_oF6150Channel);

            if (oProtest.BatteryOn != bOn)
                NotifyUser(bOn ? LocalizedStrings.SR.Cal_Performance_ErrorBatteryTurnOn : 
                    LocalizedStrings.SR.Cal_Performance_ErrorBatteryTurnOff, false);
            else
                this.ShowEStopButton(bOn);
        }
        
        /// <summary>
        /// Maps the fixed range to a measurement range index: 48 gives 3, 125 gives 2, 250 gives 1,
        /// and anything else stays 0. It takes one reading between turn-on and turn-off. When
        /// BatteryOnOff reports a failure, 0.0 is returned in place of a reading.
        /// </summary>
        private double FixedBattTurnOnOff(EBatteryAmplitude eRange)
        {
            if (!BatteryOnOff(true, eRange))
            {
                NotifyUser(LocalizedStrings.SR.Cal_Performance_ErrorBatteryTurnOn, false);
                return 0.0;
            }
            else
                Delay(4000);//Give it time to stabilize

            int iRange = 0;//300V range is default
            if (eRange == EBatteryAmplitude.Amp48)
                iRange = 3;
            else if (eRange == EBatteryAmplitude.Amp125)
                iRange = 2;
            else if (eRange == EBatteryAmplitude.Amp250)
                iRange = 1;
            double dUut  = m_oF6080Channel.GetHighVoltageMeasurement(iRange);
            if (!BatteryOnOff(false, eRange))
            {
                NotifyUser(LocalizedStrings.SR.Cal_Performance_ErrorBatteryTurnOff, false);
                return 0;
            }

            return dUut;
        }

        /// <summary>
        /// The E-stop button is shown or hidden before the front-panel command is sent. The method
        /// returns true once Execute has been called.
        /// </summary>
        private bool BatteryOnOff(bool bOn, EBatteryAmplitude eRange)
        {
            this.ShowEStopButton(bOn);

            FrontPanelBatteryOnOff oProtest = new FrontPanelBatteryOnOff
            {
                TurnOn = bOn,
                SetBatteryAmplitude = eRange
            };
            oProtest.Execute(m_oF6150Channel);
            return true;
        }

        /// <summary>
        /// Waits 1.2 times the run time before asking for status, truncated to int; for example,
        /// 5000 becomes Delay(6000). A Running state at that point is reported to the user as a
        /// missing stop pulse.
        /// </summary>
        private void CheckRunTime(int iRunTime)
        {
            double dByKeyMultiplier = 1.2;
            double dRunTime = iRunTime * dByKeyMultiplier;

            Delay((int)dRunTime);

            FrontPanelStatusRequest oTimersDone = new FrontPanelStatusRequest(false);
            oTimersDone.Execute(m_oF6150Channel);

            if (oTimersDone.TimingState == EPtTimerStatus.Running)
            {
                NotifyUser(LocalizedStrings.SR.Cal_Performance_ErrorTimersMissingStop, true);
            }
        }

        /// <summary>
        /// A single status request supplies all eight timer values. Each value is divided by 1000;
        /// for example, 5123 becomes 5.1230. It is written to rows 10–17 of sheet 8, and its
        /// verdict is read from column 6 of the same row. The configured timer value goes to row 8,
        /// column 2.
        /// </summary>
        private void CaptureResults()
        {
            const int m_iTimerSheet = 8;
            const int m_iTimerRow = 8;
            const int m_iTimerColumn = 2;
            const int iTimerMeasuredRow = 10;
            const int iFirstMeasuredColumn = 2;

            FrontPanelStatusRequest oTimerRequest = new FrontPanelStatusRequest(false);
            oTimerRequest.Execute(m_oF6150Channel);
            m_oWorkbook.WriteCell(m_oCalOptions.iLogicTimer.ToString(), m_iTimerSheet, m_iTimerRow, m_iTimerColumn, ECellOptions.Bold);
            for (int i = 0; i < 8; i++)
            {
                double dTimerReading = ((double)(oTimerRequest.TimerValues[i]) / 1000.0);
                m_oWorkbook.WriteCell(dTimerReading, m_iTimerSheet, iTimerMeasuredRow + i, iFirstMeasuredColumn, ECellOptions.Bold, m_sDoubleValFormat);
                string sResult = m_oWorkbook.ReadCell(m_iTimerSheet, iTimerMeasuredRow + i, iFirstMeasuredColumn + 4);
                bool bResult = IsDataPass(sResult);
                if (bResult)
                    IncrementPassedTestCount();
                else
                    IncrementFailedTestCount();
                m_oCalibrationResultItem[i].AsFound = bResult ? EPassFail.Pass : EPassFail.Fail;
                // IsDataPass is called again on the same string, so the logged verdict matches the
                // counted one.
                m_oCalLog.LogTestResults(ECalibrationTestType.LogicTiming, string.Format(LocalizedStrings.SR.Cal_Performance_LogTimer, i + 1),
                    m_oCalOptions.iLogicTimer.ToString(), dTimerReading.ToString("0.0000"), IsDataPass(sResult) ? EPassFail.Pass : EPassFail.Fail);
            }
        }

        /// <summary>
        /// Any state other than NotRunning counts as started, RunningFinished included.
        /// </summary>
        private bool TimersStarted()
        {
            FrontPanelStatusRequest oTimersStarted = new FrontPanelStatusRequest(false);
            oTimersStarted.Execute(m_oF6150Channel);
            if (oTimersStarted.TimingState != EPtTimerStatus.NotRunning)
                return true;
            return false;
        }

        /// <summary>
        /// Each call creates a new timer that polls front-panel status every 500 ms.
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so these polls run alongside
        /// the test's own status requests on the same channel.
        /// </summary>
        private void StartLogicTimer()
        {
            m_oTimer = new System.Timers.Timer();

            m_oTimer.Elapsed += (sender, e) =>
                {
                    OnTimedEvent(sender, e, m_oF6150Channel);
                };
            m_oTimer.Interval = 500;
            m_oTimer.Enabled = true;
        }

        private void StopLogicTimer()
        {
            m_oTimer.Enabled = false;
        }

        /// <summary>
        /// The handler is static, so the channel arrives through the lambda as an object and is
        /// cast back. Any exception thrown by the request is caught here and goes no further than
        /// the timer callback.
        /// </summary>
        private static void OnTimedEvent(Object source, ElapsedEventArgs e, Object oChannel)
        {
            try
            {
                FrontPanelStatusRequest oMessage = new FrontPanelStatusRequest(false);

                oMessage.Execute((FChannel)oChannel);

                switch (oMessage.TimingState)
                {
                    case EPtTimerStatus.NotRunning:
                        break;
                    case EPtTimerStatus.Running:
                        break;
                    case EPtTimerStatus.RunningFinished:
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Any test kind other than LogicIn reads the logic-output flags. A channel outside 1–8 is
        /// reported as disabled.
        /// </summary>
        private bool LogicTestEnabled(int iChannel, EPerformanceTest eTest)
        {
            switch (iChannel)
            {
                case 1:
                    return eTest == EPerformanceTest.LogicIn ? m_oCalOptions.bLogicIn1 : m_oCalOptions.bLogicOut1;
                case 2:
                    return eTest == EPerformanceTest.LogicIn ? m_oCalOptions.bLogicIn2 : m_oCalOptions.bLogicOut2;
                case 3:
                    return eTest == EPerformanceTest.LogicIn ? m_oCalOptions.bLogicIn3 : m_oCalOptions.bLogicOut3;
                case 4:
                    return eTest == EPerformanceTest.LogicIn ? m_oCalOptions.bLogicIn4 : m_oCalOptions.bLogicOut4;
                case 5:
                    return eTest == EPerformanceTest.LogicIn ? m_oCalOptions.bLogicIn5 : m_oCalOptions.bLogicOut5;
                case 6:
                    return eTest == EPerformanceTest.LogicIn ? m_oCalOptions.bLogicIn6 : m_oCalOptions.bLogicOut6;
                case 7:
                    return eTest == EPerformanceTest.LogicIn ? m_oCalOptions.bLogicIn7 : m_oCalOptions.bLogicOut7;
                case 8:
                    return eTest == EPerformanceTest.LogicIn ? m_oCalOptions.bLogicIn8 : m_oCalOptions.bLogicOut8;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads the input voltage and writes it on sheet 8 at row 24 + channel, column 2, with six
        /// decimals. It then validates the reading, and that check sets the nominal value the log
        /// call reads.
        /// </summary>
        private bool MeasureLogicInV(int iInputChannel)
        {
            const int m_iInputVoltageRow = 24;
            const int m_iInputChannelColumn = 8;

            const int iMeasuredColumn = 2;
            const string sFormat = "0.000000";

            double dAmplitude = m_oF6080Channel.GetLogicInputMeasurementAVoltage();
            m_oWorkbook.WriteCell(dAmplitude, m_iInputChannelColumn, m_iInputVoltageRow + iInputChannel, iMeasuredColumn, ECellOptions.Bold, sFormat);

            bool bValid = IsVoltageValid(dAmplitude, iInputChannel);
            m_oCalLog.LogTestResults(ECalibrationTestType.LogicInput, string.Format(LocalizedStrings.SR.Cal_Performance_LogLogicInputVoltage, iInputChannel), 
                m_dNominalVoltage.ToString("0.0000"), dAmplitude.ToString(sFormat), bValid ? EPassFail.Pass : EPassFail.Fail);
            return bValid;
        }

        private bool MeasureLogicInI(int iInputChannel)
        {
            const int m_iInputCurrentRow = 38;
            const int m_iChannelInputColumn = 8;

            const int iMeasuredColumn = 2;
            const string sFormat = "0.000000";
            double dAmplitude;
            bool bValid;

            // On new boards, inputs 3 and up get a fresh offset measured before each reading.
            // Inputs 1 and 2 keep entries 0 and 1 at zero, since only MeasureOffsetCurrent writes
            // those entries and it runs only for 3 and up. Old boards clear all offsets.
            if (m_eBoardStyle == ELogicBoardStyle._new)
            {
                if (iInputChannel >= 3)
                    MeasureOffsetCurrent(iInputChannel);
            }
            else
            {
                for (int i = 0; i < m_iLogicChannelCount; i++)
                    m_dOffsetCurrent[i] = 0.0;
            }
            
            // For example, a reading of 65 µA minus a 4 µA offset gives 61 µA, which falls inside
            // the 39–81 µA window for new-board inputs 3 and up.
            dAmplitude = m_oF6080Channel.GetLogicInputMeasurementACurrent() - m_dOffsetCurrent[iInputChannel - 1];
            m_oWorkbook.WriteCell(dAmplitude, m_iChannelInputColumn, m_iInputCurrentRow + iInputChannel, iMeasuredColumn, ECellOptions.Bold, sFormat);

            bValid = IsCurrentValid(dAmplitude, iInputChannel);
            m_oCalLog.LogTestResults(ECalibrationTestType.LogicInput, string.Format(LocalizedStrings.SR.Cal_Performance_LogLogicInputCurrent, iInputChannel),
                m_dNominalCurrent.ToString("0.0000"), dAmplitude.ToString(sFormat), bValid ? EPassFail.Pass : EPassFail.Fail);
            return bValid;
        }
        
        /// <summary>
        /// Writes the output resistance on sheet 10 at row 6 + channel with three decimals, then
        /// logs it against the nominal set by IsResistanceValid.
        /// </summary>
        private bool MeasureLogicOutR(int iOutputChannel)
        {
            const int m_iOutChRow = 6;
            const int m_iChannelColumn = 10;

            const int iMeasuredColumn = 2;
            const string sFormat = "0.000";

            double dAmplitude = m_oF6080Channel.GetLogicOutputMeasurement();
            m_oWorkbook.WriteCell(dAmplitude, m_iChannelColumn, m_iOutChRow + iOutputChannel, iMeasuredColumn, ECellOptions.Bold, sFormat);
            bool bValid = IsResistanceValid(dAmplitude, iOutputChannel);
            m_oCalLog.LogTestResults(ECalibrationTestType.LogicOutput, string.Format(LocalizedStrings.SR.Cal_Performance_LogLogicOutput, iOutputChannel),
                m_dNominalResistance.ToString(sFormat), dAmplitude.ToString(sFormat), bValid ? EPassFail.Pass : EPassFail.Fail);
            return bValid;
        }

        /// <summary>
        /// Old boards and new-board outputs 5–8 pass between 4 and 10, with nominal 7. New-board
        /// outputs 1–4 pass at 0.5 or below with no lower bound, and log a nominal of 0.
        /// </summary>
        private bool IsResistanceValid(double dAmplitude, int iOutputChannel)
        {
            m_dNominalResistance = 7;
            if (m_eBoardStyle == ELogicBoardStyle._old)
            {
                if (dAmplitude < 4 || dAmplitude > 10)
                    return false;
            }
            else
            {
                if (iOutputChannel <= 4)
                {
                    m_dNominalResistance = 0;
                    if (dAmplitude > .5)
                        return false;
                }
                else
                {
                    if (dAmplitude < 4 || dAmplitude > 10)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each branch allows ±15% around its nominal and sets that nominal for logging. 12 gives
        /// 10.2–13.8, which applies to old boards and to new-board inputs 1–2. 4 gives 3.4–4.6,
        /// used when the advanced-IO option is present. 7 gives 5.95–8.05, used when it is absent.
        /// </summary>
        private bool IsVoltageValid(double dAmplitude, int iLogicInput)
        {
            if (m_eBoardStyle == ELogicBoardStyle._old)
            {
                m_dNominalVoltage = 12.0;
                if ((dAmplitude < 12 * .85) || (dAmplitude > 12 * 1.15))
                    return false;
            }
            else
            {
                if (iLogicInput <= 2)//No Aim here
                {
                    m_dNominalVoltage = 12.0;
                    if ((dAmplitude < 12 * .85) || (dAmplitude > 12 * 1.15))
                        return false;
                }
                else
                {
                    if (m_bAIMPresent)//4v
                    {
                        m_dNominalVoltage = 4.0;
                        if ((dAmplitude < 4 * .85) || (dAmplitude > 4 * 1.15))
                            return false;
                    }
                    else
                    {
                        m_dNominalVoltage = 7.0;
                        if ((dAmplitude < 7 * .85) || (dAmplitude > 7 * 1.15))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The window is 15–25 mA around 20 mA for old boards and new-board inputs 1–2. New-board
        /// inputs 3 and up use 39–81 µA around 60 µA, applied after the offset has been subtracted.
        /// </summary>
        private bool IsCurrentValid(double dAmplitude, int iLogicInput)
        {
            m_dNominalCurrent = 20.0 / 1000.0;
            if (m_eBoardStyle == ELogicBoardStyle._old)
            {
                if ((dAmplitude < 15.0 / 1000.0) || (dAmplitude > 25.0 / 1000.0))
                    return false;
            }
            else
            {
                if (iLogicInput <= 2)//No Aim here
                {
                    if ((dAmplitude < 15.0 / 1000.0) || (dAmplitude > 25.0 / 1000.0))
                        return false;
                }
                else
                {
                    m_dNominalCurrent = 60.0 / 1000000.0;
                    
                    if ((dAmplitude < 39 / 1000000.0) || (dAmplitude > 81.0 / 1000000.0))
                        return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Turns the inputs off, reads the residual current for this channel, and turns them back
        /// on. The inputs must be on again before MeasureLogicInI takes its real reading.
        /// </summary>
        private void MeasureOffsetCurrent(int iInputCh)
        {
            m_oCalibUtil.Configure6150LogicIO(false);//set all channels to 0V
            m_dOffsetCurrent[iInputCh - 1] = m_oF6080Channel.GetLogicInputMeasurementACurrent();
            m_oCalibUtil.Configure6150LogicIO(true);
        }

        /// <summary>
        /// Takes the four characters starting at index 4 of the logic board part number, so PartNo
        /// must be at least eight characters long or Substring throws. Two specific values select
        /// the new style and all others the old. The advanced-IO flag also comes from the EEPROM.
        /// </summary>
        private void GetLogicBoardPartProperties()
        {
            EEPROMDev.AssemblyInfo oLogicBoardInfo = m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.Logic);
            
            m_sLogicBoardPartnum = oLogicBoardInfo.PartNo.Substring(4, 4);
            m_bFirstStrike = m_sLogicBoardPartnum.Equals("0837") || m_sLogicBoardPartnum.Equals("0820");

            m_eBoardStyle = m_sLogicBoardPartnum.Equals("0820") || m_sLogicBoardPartnum.Equals("0742") ? ELogicBoardStyle._new : ELogicBoardStyle._old;
            
            m_bAIMPresent = m_oEEPROMDev.IsInstalled(EHardwareOptions.AdvancedIO);
        }

        /// <summary>
        /// Archives the block, stamps the current time at its first row, and clears columns 2 and 6
        /// of the eight channel rows starting two rows below. With start row 23 this clears rows
        /// 25–32, the rows written at 24 + channel for channels 1–8. With 37 it clears rows 39–46.
        /// </summary>
        private void SaveLogicInHistory(int iStartRow)
        {
            this.SaveWorksheetTestHistory(8, iStartRow, 2, 10, 5);
            m_oWorkbook.WriteCell(DateTime.Now, 8, iStartRow, 2, ECellOptions.Normal, m_sDateFormat);
            for (int i = 0; i < 8; i++)
            {
                m_oWorkbook.WriteCell("", 8, iStartRow + 2 + i, 2, ECellOptions.Normal);
                m_oWorkbook.WriteCell("", 8, iStartRow + 2 + i, 6, ECellOptions.Normal);
            }
        }

        /// <summary>
        /// Stamps the time at row 7 of sheet 8 and clears no cells. CaptureResults overwrites all
        /// eight timer rows on every successful run.
        /// </summary>
        private void SaveTimerHistory()
        {
            this.SaveWorksheetTestHistory(8, 7, 2, 11, 5);
            m_oWorkbook.WriteCell(DateTime.Now, 8, 7, 2, ECellOptions.Normal, m_sDateFormat);
        }

        /// <summary>
        /// Clears column 2 of rows 9–12 on sheet 11, the four battery reading rows, including the
        /// 300 V row when that option is absent.
        /// </summary>
        private void SaveBatteryHistory()
        {
            this.SaveWorksheetTestHistory(11, 6, 2, 7, 3);
            m_oWorkbook.WriteCell(DateTime.Now, 11, 6, 2, ECellOptions.Normal, m_sDateFormat);
            for (int i = 0; i < 4; i++)
            {
                m_oWorkbook.WriteCell("", 11, i + 9, 2, ECellOptions.Normal);
            }
        }

        /// <summary>
        /// Clears columns 2 and 6 of rows 7–14 on sheet 10, the reading and status cells that
        /// outputs 1–8 write at 6 + channel.
        /// </summary>
        private void SaveLogicOutHistory()
        { 
            this.SaveWorksheetTestHistory(10, 4, 2, 11, 6);
            m_oWorkbook.WriteCell(DateTime.Now, 10, 4, 2, ECellOptions.Normal, m_sDateFormat);
            for (int i = 0; i < 8; i++)
            {
                m_oWorkbook.WriteCell("", 10, i + 7, 2, ECellOptions.Normal);
                m_oWorkbook.WriteCell("", 10, i + 7, 6, ECellOptions.Normal);
            }
        }
        #endregion
    }
}
