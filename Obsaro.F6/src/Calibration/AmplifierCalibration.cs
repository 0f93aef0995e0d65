using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Protocol;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Calibration
{
    /// <summary>
    /// Source index, range and gain buffers are instance fields shared by all groups, so a group of
    /// one amplifier builds on the source state left by the group before it, and a group for
    /// another amplifier overwrites that state.
    /// </summary>
    class AmplifierCalibration : CalibrationTest
    {
        #region Class definitions

        /// <summary>
        /// Carries one group's amplifier, inclusive step range, instrument model and option flags
        /// from InitTestGroup to PrepareCalibration, ContinueCalibration and IntroduceError.
        /// </summary>
        public class AmpTestParams : TestParams
        {
            public EF6SeriesAssembly oAmpID;
            /// <summary>
            /// Both bounds are 1-based step numbers and both are included in the loops of
            /// ContinueCalibration; buffers and result items store step N at index N - 1.
            /// </summary>
            public int               iStartStep,
                                     iEndStep;
            /// <summary>
            /// Read from the EEPROM when the group is built; PrepareMeasurement compares it with
            /// F6150 to pick the smaller source tables and with F6300 to pick the paired-source
            /// offset.
            /// </summary>
            public EModelId          eInstrumentModel;
            /// <summary>
            /// bCalibrateAmpOutOfSpec set to true limits EEPROM writes and rechecks to failing
            /// steps. bFirstAmpTestGroup lets only one group per amplifier shift the workbook
            /// history. bTestAmp is filled from bEvalAndCalAmps, which is true for every group
            /// built, because InitTestGroup is only called inside that check.
            /// </summary>
            public bool              bTestAmp,
                                     bCalibrateAmpOutOfSpec,
                                     bFirstAmpTestGroup;

            public AmpTestParams(   EF6SeriesAssembly AmpID, int StartStep, int EndStep, EModelId InstrumentModel, 
                                    bool TestAmp, bool CalibrateAmpOutOfSpec, bool FirstAmpTestGroup)
            {
                oAmpID = AmpID;
                iStartStep = StartStep;
                iEndStep = EndStep;
                eInstrumentModel = InstrumentModel;
                bTestAmp = TestAmp;
                bCalibrateAmpOutOfSpec = CalibrateAmpOutOfSpec;
                bFirstAmpTestGroup = FirstAmpTestGroup;
            }
        }


        #endregion

        #region Class data

        /// <summary>
        /// Column letters that SaveMeasurement picks by testing mode: as-found gains go to E and
        /// as-calibrated gains to H, on the same rows.
        /// </summary>
        const string sAsFoundColumn = "E";
        const string sAsCalibratedColumn = "H";

        const int    icGainScale = 62500;
        /// <summary>
        /// Stored in the offset buffers and passed to WriteAmpCalibration as the measured offset;
        /// NewOffset treats this value, like 0, as a request to keep the stored offset.
        /// </summary>
        const int    icInvalid = 999999;
        /// <summary>
        /// Sized for steps 1-63 stored at step - 1. It is also the result item count set in
        /// SetupCalibrationResult, and it leaves room for index 63, which InitRanges clears for
        /// VIAmp3.
        /// </summary>
        const int    icCalibBufsize = 64;
        bool         m_bEnhancedAmplifiersPresent,
                     m_bLowCurrentConvHardwarePresent;
        int          m_iStart,
                     m_iEnd;

        /// <summary>
        /// Used by every source on/off, range, polarity and amplitude call. It is set at sub-range
        /// setup steps and moved to the paired source at switch steps such as 6 or 34, so it is
        /// only right when steps are prepared in order.
        /// </summary>
        short        m_iSrcIndex;
        /// <summary>
        /// m_dAmplitude is set again after the second reading in GetMeasurements. m_dRange takes
        /// the value returned by each RangeUpDown call and is shown in the status text by
        /// UpdateUserInfo.
        /// </summary>
        double       m_dAmplitude;
        double       m_dRange;

        /// <summary>
        /// Source names used only for the status text. m_sSource2 is set only at setup steps that
        /// load a pair of sources, and it is shown for the steps after the switch to the paired
        /// source.
        /// </summary>
        string       m_sSource1,
                     m_sSource2;

        /// <summary>
        /// Written by ConfigureAmplifier on each full source configuration; range changes through
        /// RangeUpDown do not update them.
        /// </summary>
        string[]     m_sLastSrcNames;
        double       m_dLastAmplitude;
        double       m_dLastRange;
        short        m_iLastSrcCount;
        string[]     m_sLastSrcCfg;

        /// <summary>
        /// Offsets hold icInvalid for every measured step, because only gains are measured and
        /// corrected.
        /// </summary>
        uint[]       m_uiAsFoundOffsets = new uint[icCalibBufsize],
                     m_uiAsCalibratedOffsets = new uint[icCalibBufsize];

        double[]     m_dAsFoundGains = new double[icCalibBufsize],
                     m_dAsCalibratedGains = new double[icCalibBufsize];

        /// <summary>
        /// Label such as "I Amp #1", set in PrepareCalibration and used in the status text and in
        /// the title of connection prompts.
        /// </summary>
        string       m_sCurrentAmp = string.Empty;
        /// <summary>
        /// Passed inverted as the beep argument of base.PromptUser, so while it is true the
        /// connection prompt is shown silently.
        /// </summary>
        bool         m_bSuppressBeepAfterReboot;

        /// <summary>
        /// Twelve name slots per source layout, used in pairs: the even-numbered table is for the
        /// F6150 and the odd-numbered one for other models. Each is sent to Configure6150Amps
        /// together with the sFpCfg table of the same number.
        /// </summary>
        private string[]    sFpNames0 = new string[] { "", "", "", "I1", "I2", "", "", "", "", "", "", "" },
                            sFpNames1 = new string[] { "", "", "", "I1", "I2", "I3", "", "", "", "", "", "" },
                            sFpNames2 = new string[] { "", "", "", "I1", "I2", "", "", "", "", "I4", "i5", "" },
                            sFpNames3 = new string[] { "", "", "", "I1", "I2", "I3", "", "", "", "I4", "I5", "I6" },
                            sFpNames4 = new string[] { "VA", "VB", "", "", "", "", "VR", "VS", "", "", "", "" },
                            sFpNames5 = new string[] { "VA", "VB", "VC", "", "", "", "VR", "VS", "VT", "", "", "" },
                            sFpNames6 = new string[] { "IA", "IB", "", "", "", "", "IR", "IS", "", "", "", "" },
                            sFpNames7 = new string[] { "IA", "IB", "IC", "", "", "", "IR", "IS", "IT", "", "", "" },
                            sFpNames8 = new string[] { "VA", "VB", "", "", "", "", "", "", "", "", "", "" },
                            sFpNames9 = new string[] { "VA", "VB", "VC", "", "", "", "", "", "", "", "", "" },
                            sFpNames10 = new string[] { "IA", "IB", "", "", "", "", "", "", "", "", "", "" },
                            sFpNames11 = new string[] { "IA", "IB", "IC", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Each table lists the active source names packed to the front, with "  " in unused
        /// places. The iSrcCount passed with it equals the number of non-blank entries, for example
        /// 4 for sFpCfg2 and 6 for sFpCfg3.
        /// </summary>
        private string[]    sFpCfg0 = new string[] { "I1", "I2", "  ", "  ", "  ", "  " },
                            sFpCfg1 = new string[] { "I1", "I2", "I3", "  ", "  ", "  " },
                            sFpCfg2 = new string[] { "I1", "I2", "I4", "I5", "  ", "  " },
                            sFpCfg3 = new string[] { "I1", "I2", "I3", "I4", "I5", "I6" },
                            sFpCfg4 = new string[] { "VA", "VB", "VR", "VS", "  ", "  " },
                            sFpCfg5 = new string[] { "VA", "VB", "VC", "VR", "VS", "VT" },
                            sFpCfg6 = new string[] { "IA", "IB", "IR", "IS", "  ", "  " },
                            sFpCfg7 = new string[] { "IA", "IB", "IC", "IR", "IS", "IT" },
                            sFpCfg8 = new string[] { "VA", "VB", "  ", "  ", "  ", "  " },
                            sFpCfg9 = new string[] { "VA", "VB", "VC", "  ", "  ", "  " },
                            sFpCfg10 = new string[] { "IA", "IB", "  ", "  ", "  ", "  " },
                            sFpCfg11 = new string[] { "IA", "IB", "IC", "  ", "  ", "  " };
        #endregion

        #region Constructor

        /// <summary>
        /// Reads the hardware options and writes the VI voltage nominal into the workbook when the
        /// object is built, before any group is assembled or run.
        /// </summary>
        public AmplifierCalibration(Obsaro.Communications.FChannel oF6150Channel, F6080IO oF6080Channel, CalWorkbook oWorkbook,
                                    CalibrationOptions oCalOptions, CalibrationLog oCalLog)
            : base(oF6150Channel, oF6080Channel, oWorkbook,oCalOptions,oCalLog)
        {
            m_bLowCurrentConvHardwarePresent = m_oEEPROMDev.IsInstalled(EHardwareOptions.LowCurrentConverter);
            m_bEnhancedAmplifiersPresent = m_oEEPROMDev.IsInstalled(EHardwareOptions.EnhancedAmplifiers);

            UpdateSpreadsheet();
        }

        #endregion

        #region Base class overrides
        
        /// <summary>
        /// Builds the test groups for each selected amplifier. Every amplifier is split so that the
        /// steps after the source index moves (for example 6-7 or 34-35) form their own group; only
        /// the first group of each amplifier has bFirstAmpTestGroup set.
        /// </summary>
        public override List<TestGroup> AssembleTests()
        {
            List<TestGroup> oGroupList = new List<TestGroup>();
            // When amplifier evaluation is off, the list stays empty and no amplifier step is
            // measured.
            if (m_oCalOptions.bEvalAndCalAmps)
            {
                if (m_oCalOptions.bVIAmp1)
                {
                    // With the low-current converter, each VI amp gets two extra groups ahead of
                    // its voltage groups: for VIAmp1 these are 22-26 (the setup steps) and 27-28
                    // (after the switch to the paired current source).
                    if (m_bLowCurrentConvHardwarePresent)
                    {
                        oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp1, 22, 26, true));
                        oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp1, 27, 28, false));
                    }
                    // Without the low-current converter the 29-33 group is the first group of the
                    // amplifier, which controls whether the workbook history is shifted in
                    // SaveIAmpResults/SaveVIAmpResults.
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp1, 29, 33, !m_bLowCurrentConvHardwarePresent));
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp1, 34, 35, false));
                }
                if (m_oCalOptions.bVIAmp2)
                {
                    if (m_bLowCurrentConvHardwarePresent)
                    {
                        oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp2, 36, 40, true));
                        oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp2, 41, 42, false));
                    }
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp2, 43, 47, !m_bLowCurrentConvHardwarePresent));
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp2, 48, 49, false));
                }
                if (m_oCalOptions.bVIAmp3)
                {
                    if (m_bLowCurrentConvHardwarePresent)
                    {
                        oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp3, 50, 54, true));
                        oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp3, 55, 56, false));
                    }
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp3, 57, 61, !m_bLowCurrentConvHardwarePresent));
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.VIAmp3, 62, 63, false));
                }
                if (m_oCalOptions.bIAmp1)
                {
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.IAmp1, 1, 5, true));
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.IAmp1, 6, 7, false));
                }
                if (m_oCalOptions.bIAmp2)
                {
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.IAmp2, 8, 12, true));
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.IAmp2, 13, 14, false));
                }
                if (m_oCalOptions.bIAmp3)
                {
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.IAmp3, 15, 19, true));
                    oGroupList.Add(InitTestGroup(EF6SeriesAssembly.IAmp3, 20, 21, false));
                }
            }
            return oGroupList;
        }

        /// <summary>
        /// Each call resets the gain buffers for the whole step range of the amplifier, so groups
        /// should be assembled before any measurement of that amplifier starts.
        /// </summary>
        private TestGroup InitTestGroup(EF6SeriesAssembly oAssembly, int iStartStep, int iEndStep, bool bFirstAmpTestGroup)
        {
            // Read again for each group, so every AmpTestParams carries the model as the EEPROM
            // reports it at assembly time.
            EModelId eModel = m_oEEPROMDev.InstrumentModel();

            TestGroup oTestGroup = new TestGroup();
            oTestGroup.oCalibrationTest = this;
            oTestGroup.oTestParams = new AmpTestParams(oAssembly, iStartStep, iEndStep,
                                                        eModel, m_oCalOptions.bEvalAndCalAmps, m_oCalOptions.bCalAmpsOutOfSpec,bFirstAmpTestGroup);
            // Sets m_iStart and m_iEnd and clears the gain buffers for the whole amplifier, not
            // only this group's steps.
            InitRanges(oAssembly);
            return oTestGroup;
        }

        protected override void SetupCalibrationResult()
        {
            // 64 items let m_oCalibrationResultItem be indexed by step - 1 for every step up to
            // 63.
            CalibrationResultsCount = icCalibBufsize;

            InitializeCalibrationResult();
        }
        
        public override void PrepareCalibration(BackgroundWorker oBackgroundWorker, TestGroup oTestGroup)
        {
            m_oBackgroundWorker = oBackgroundWorker;
            AmpTestParams oAmp = (AmpTestParams)oTestGroup.oTestParams;
            m_sCurrentAmp = AmpString(oAmp.oAmpID);
            // Only the group's start step is prepared. A group that begins at a switch step such
            // as 6, 27 or 34 therefore shifts the source index and range from the state the
            // previous group of the same amplifier left.
            PrepareMeasurement( oAmp, oAmp.iStartStep );
        }

        public override bool ContinueCalibration(object sender, DoWorkEventArgs e, TestGroup oTestGroup)
        {
            BackgroundWorker oWorker = sender as BackgroundWorker;
            AmpTestParams oAmp = (AmpTestParams)oTestGroup.oTestParams;
            // Kept in a field so GetMeasurements can read the cancel state of this group between
            // the two polarity readings.
            m_oTestGroup = oTestGroup;

            // When set, IntroduceError overwrites the stored gains and reboots before any step of
            // this group is measured.
            if( m_bIntroduceAmpErrors )
            {
                IntroduceError( oTestGroup );
            }

            double dMeas1 = 0.0;
            double dMeas2 = 0.0;
            bool bErrorCancel = false;
            // Set by any EEPROM write in the first pass; only then does the reboot and recheck
            // pass run.
            bool bUpdateEEPROM = false;
            // The bar length is the number of steps in the group, counting both ends; retries make
            // it longer through ExtendAndUpdateProgressBars.
            SetCurrentTestProgressBar(oAmp.iEndStep - oAmp.iStartStep + 1);
            for (int iStep = oAmp.iStartStep; iStep <= oAmp.iEndStep; iStep++)
            {
                // Cancel is checked before each step, so the loop can stop between steps without
                // writing anything for the step that was not reached.
                NotifyUser(SR.Cal_Testing + " " + m_sCurrentAmp, false);
                ECancelState iResult = GetCancelState(oWorker);
                if (iResult != ECancelState.Continue)
                {
                    e.Cancel = true;
                    return false;
                }

                // On a failed measurement the cancel state is checked first, then the connection
                // picture is shown again and the user picks Retry or Cancel, with Cancel as the
                // default button.
                if (!GetMeasurements(iStep, ref dMeas1, ref dMeas2))
                {
                    iResult = GetCancelState(oWorker);
                    if (iResult != ECancelState.Continue)
                    {
                        e.Cancel = true;
                        return false;
                    }

                    // Shows a dialog only when iStep is a step where leads are moved, for example
                    // 1 or 6; on other steps this call returns at once.
                    PromptUser(iStep);

                    if (MessageBox.Show(SR.Cal_CalibrationErrorCheckCables, SR.Cal_CalibrationError,
                                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                    {
                        bErrorCancel = true;
                        break;
                    }
                    else
                    {
                        // Decrementing before continue makes the for loop repeat the same step;
                        // the source setup from the previous PrepareMeasurement is still in place.
                        iStep--;
                        ExtendAndUpdateProgressBars();
                        continue;
                    }
                }

                // Arrays are indexed from 0 while steps start at 1, so step N is stored at N - 1.
                m_uiAsFoundOffsets[iStep - 1] = icInvalid;
                // Gain is half the difference of the readings taken with the source in both
                // polarities, so an offset common to both readings cancels. Example: +5.003 and
                // -5.001 give (5.003 - (-5.001)) / 2 = 5.002.
                m_dAsFoundGains[iStep - 1] = (dMeas1 - dMeas2) / 2;
                UpdateProgressBars();

                // The result item keeps only the latest outcome for the step, while the pass and
                // fail counters add up every attempt.
                bool bFailure = !(PassTest( iStep, m_dAsFoundGains[iStep-1] ));
                m_oCalibrationResultItem[iStep-1].AsFound = bFailure ? EPassFail.Fail : EPassFail.Pass;

                if (bFailure)
                    IncrementFailedTestCount();
                else
                    IncrementPassedTestCount();

                // Example for IAmp1 step 1 without enhanced amplifiers: the text is "Amp I Amp #1,
                // Amp Range, 150VA As Found", the nominal is logged as "5.00200" and the gain with
                // five decimals.
                m_oCalLog.LogTestResults(ECalibrationTestType.Amplifier, string.Format("Amp {0}, {1} {2}", AmpString( oAmp.oAmpID ), TestName(iStep), "As Found"),
                                            GetNominal(iStep, m_oEEPROMDev.IsHighSpeedCPU()).ToString("0.00000"), 
                                            m_dAsFoundGains[iStep - 1].ToString("0.00000"), (bFailure ? EPassFail.Fail : EPassFail.Pass) );

                // A corrected gain is written when the step failed, or on every step when
                // bCalibrateAmpOutOfSpec is false; the same test picks which steps are measured
                // again after the reboot.
                if ( bFailure || !oAmp.bCalibrateAmpOutOfSpec )
                {
                    bUpdateEEPROM = true;
                    // Write a new calibration into the instrument
                    NotifyUser(SR.Cal_WritingCalibration, false);

                    // The measured as-found gain goes to WriteAmpCalibration, which scales the
                    // stored gain by nominal over measured. The offset argument is icInvalid, so
                    // the stored offset stays as it was.
                    if (!WriteAmpCalibration(oAmp.oAmpID, iStep, icInvalid, m_dAsFoundGains[iStep - 1], m_oEEPROMDev.IsHighSpeedCPU()))
                    {
                        PromptUser(iStep);
                        if( MessageBox.Show( "Error writing new calibration values to instrument", "Calibration Error",
                                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                        {
                            bErrorCancel = true;
                            break;
                        }
                        else
                        {
                            // Retrying a failed EEPROM write repeats the whole step, including the
                            // measurement and the pass/fail count, so one step can be counted more
                            // than once.
                            iStep--;
                            ExtendAndUpdateProgressBars();
                            continue;
                        }
                    }

                    // Called after each successful write, so the stored time is that of the last
                    // step written in this group.
                    SaveCalibrationDateTime(oAmp.oAmpID, DateTime.Now);
                }

                // Sets up the next step only after this one is done, because many steps only step
                // the range up or down from the state the previous step left.
                if (iStep < oAmp.iEndStep)
                    PrepareMeasurement(oAmp, iStep + 1);
            }

            // Reboot the instrument and recheck all test entries in this run of tests
            if (bUpdateEEPROM && !e.Cancel && !bErrorCancel)
            {
                NotifyUser(SR.Cal_RebootingInstrument, false);
                // The reboot happens once per group, after all writes of the first pass, so every
                // new gain is in effect before the recheck.
                m_oCalibUtil.RebootInstrument();

                NotifyUser(SR.Cal_ConfiguringInstrument, false);
                // The first connection prompt after the reboot is shown without a beep; PromptUser
                // clears this flag once it has been used.
                m_bSuppressBeepAfterReboot = true;
                // After a reboot the source setup is lost, so the run is rebuilt from the setup
                // step of the group up to the start step.
                RePrepAmp(oAmp.iStartStep, oAmp);
                // The bar is reset to the full step count even though skipped steps only advance
                // it.
                SetCurrentTestProgressBar(oAmp.iEndStep - oAmp.iStartStep + 1);
                for (int iStep = oAmp.iStartStep; iStep <= oAmp.iEndStep; iStep++)
                {
                    // The same condition as the write decision, applied to the as-found gain, so
                    // exactly the steps that were rewritten are measured again.
                    if (!PassTest(iStep, m_dAsFoundGains[iStep - 1]) || !oAmp.bCalibrateAmpOutOfSpec)
                    {
                        ECancelState iResult = GetCancelState(oWorker);
                        if (iResult != ECancelState.Continue)
                        {
                            e.Cancel = true;
                            return false;
                        }

                        if (!GetMeasurements(iStep, ref dMeas1, ref dMeas2))
                        {
                            iResult = GetCancelState(oWorker);
                            if (iResult != ECancelState.Continue)
                            {
                                e.Cancel = true;
                                return false;
                            }

                            PromptUser(iStep);

                            if (MessageBox.Show("Calibration Error - Validate Cable Connections", "Calibration Error",
                                            MessageBoxButtons.RetryCancel, MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                            {
                                bErrorCancel = true;
                                break;
                            }
                            else
                            {
                                ExtendAndUpdateProgressBars();
                                iStep--;
                                continue;
                            }
                        }

                        m_uiAsCalibratedOffsets[iStep - 1] = icInvalid;
                        m_dAsCalibratedGains[iStep - 1] = (dMeas1 - dMeas2) / 2;
                        bool bFailure = !(PassTest(iStep, m_dAsCalibratedGains[iStep - 1]));
                        // IsCalibrated is set only for steps that were measured again; steps that
                        // passed while bCalibrateAmpOutOfSpec is true keep only their as-found
                        // result.
                        m_oCalibrationResultItem[iStep-1].IsCalibrated = true;
                        m_oCalibrationResultItem[iStep-1].AsCalibrated = bFailure ? EPassFail.Fail : EPassFail.Pass;

                        if (bFailure)
                            IncrementFailedTestCount();
                        else
                            IncrementPassedTestCount();

                        m_oCalLog.LogTestResults(ECalibrationTestType.Amplifier, string.Format("Amp {0}, {1} {2}", AmpString(oAmp.oAmpID), TestName(iStep), "As Calibrated"),
                                                GetNominal(iStep, m_oEEPROMDev.IsHighSpeedCPU()).ToString("0.00000"),
                                                m_dAsCalibratedGains[iStep - 1].ToString("0.00000"), (bFailure ? EPassFail.Fail : EPassFail.Pass) );
                    }

                    // The next step is set up even when this one was skipped, because range
                    // changes build on each other from step to step.
                    UpdateProgressBars();
                    if (iStep < oAmp.iEndStep)
                        PrepareMeasurement(oAmp, iStep + 1);
                }
            }

            // Runs for every group, including when the recheck pass was skipped. As-calibrated
            // gains that were never measured stay 0 from InitRanges, and SaveMeasurement leaves
            // those cells alone.
            SaveAmplifierTestResults(oAmp);

            NotifyUser(SR.Cal_AmplifierTestingComplete, false);

            // Returns false if the user cancelled after an error; results measured up to that
            // point are still saved above.
            return bErrorCancel ? false : true;
        }

        /// <summary>
        /// Nothing to do here: results are saved and the instrument is left set up at the end of
        /// ContinueCalibration.
        /// </summary>
        public override void FinalizeCalibration(TestGroup oTestGroup)
        {            
        }

        public override void IntroduceError(TestGroup oTestGroup)
        {
            // Cast to int before writing, so the fraction is cut toward zero: -4415.25 becomes
            // -4415.
            const double ierror = -4415.25;
            NotifyUser("Introducing Error and rebooting", false);

            AmpTestParams oAmp = (AmpTestParams)oTestGroup.oTestParams;
            EF6SeriesAssembly oAmpID = oAmp.oAmpID;
            for (int iStep = oAmp.iStartStep; iStep < oAmp.iEndStep; iStep++)
            {
                int iOffset = 0, iGain = 0;
                // The stored offset is read back and written unchanged, so only the gain of each
                // step is altered.
                m_oEEPROMDev.ReadOffsetGain(oAmpID, iStep, ref iOffset, ref iGain);
                iGain = (int)ierror;
                m_oEEPROMDev.WriteOffsetGain(oAmpID, iStep, iOffset, iGain, m_oWorkbook);
            }

            m_oEEPROMDev.FixEEProm(oAmpID);

            // A reboot here clears the source setup, which is why RePrepAmp then replays the setup
            // steps up to the group's start step.
            m_oCalibUtil.RebootInstrument();

            NotifyUser(SR.Cal_ConfiguringInstrument, false);

            RePrepAmp(oAmp.iStartStep, oAmp) ;
        }

        #endregion Base class overrides

        #region Private Methods

        /// <summary>
        /// Puts the sources in the state for one step. Steps that start a sub-range load a full
        /// source configuration; the other steps change the range of the current source up or down.
        /// They depend on the previous step having run, which is why RePrepAmp replays them.
        /// </summary>
        private void PrepareMeasurement(AmpTestParams oAmp, int iStep)
        {
            // Example for IAmp1 on a non-F6300 model. Step 1 loads source I1 at range 5.0, and
            // steps 2 and 3 step the range up. Step 4 loads the I1/I4 pair at 5.0, and step 5
            // steps up. Step 6 moves the index from 0 to 2 and steps down, and step 7 steps up
            // again.
            switch (iStep)
            { /* I Amp Setup */
                case 1:
                case 8:
                case 15:
                    string[] sSrcNames = new string[12];
                    string[] sSrcCfg = new string[6];
                    short iSrcCount = 0;
                    // The F6150 uses the tables with two active sources; every other model uses
                    // the three-source tables.
                    if (oAmp.eInstrumentModel == EModelId.F6150)
                    {
                        sSrcNames = sFpNames0;
                        sSrcCfg = sFpCfg0;
                        iSrcCount = 2;
                    }
                    else
                    {
                        sSrcNames = sFpNames1;
                        sSrcCfg = sFpCfg1;
                        iSrcCount = 3;
                    }
                    // An assembly not listed here leaves m_sSource1 and m_iSrcIndex as an earlier
                    // step set them.
                    switch (oAmp.oAmpID)
                    {
                        case EF6SeriesAssembly.IAmp1:
                            m_sSource1 = "I1";
                            m_iSrcIndex = 0;
                            break;
                        case EF6SeriesAssembly.IAmp2:
                            m_sSource1 = "I2";
                            m_iSrcIndex = 1;
                            break;
                        case EF6SeriesAssembly.IAmp3:
                            m_sSource1 = "I3";
                            m_iSrcIndex = 2;
                            break;
                    }
                    m_dAmplitude = 5;
                    // With the enhanced amplifiers the starting range is 5.83 instead of 5.0; the
                    // same pair of values is used for the worksheet labels.
                    m_dRange = m_bEnhancedAmplifiersPresent ? 5.83 : 5.0;
                    ConfigureAmplifier(sSrcNames, m_dAmplitude, m_dRange,
                                            iSrcCount, sSrcCfg);
                    break;
                // These steps only raise the range of the source already set up; RangeUpDown
                // returns the new range, which is kept for the status text.
                case 2:
                case 3:
                case 5:
                case 9:
                case 10:
                case 12:
                case 16:
                case 17:
                case 19:
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.up);
                    break;
                // Setup steps that load a pair of sources per amplifier (for example I1 and I4),
                // so the later switch step can move to the second source without a new
                // configuration.
                case 4:
                case 11:
                case 18:
                    sSrcNames = new string[12];
                    sSrcCfg = new string[6];
                    iSrcCount = 0;
                    if (oAmp.eInstrumentModel == EModelId.F6150)
                    {
                        sSrcNames = sFpNames2;
                        sSrcCfg = sFpCfg2;
                        iSrcCount = 4;
                    }
                    else
                    {
                        sSrcNames = sFpNames3;
                        sSrcCfg = sFpCfg3;
                        iSrcCount = 6;
                    }
                    switch (oAmp.oAmpID)
                    {
                        case EF6SeriesAssembly.IAmp1:
                            m_sSource1 = "I1";
                            m_sSource2 = "I4";
                            m_iSrcIndex = 0;
                            break;
                        case EF6SeriesAssembly.IAmp2:
                            m_sSource1 = "I2";
                            m_sSource2 = "I5";
                            m_iSrcIndex = 1;
                            break;
                        case EF6SeriesAssembly.IAmp3:
                            m_sSource1 = "I3";
                            m_sSource2 = "I6";
                            m_iSrcIndex = 2;
                            break;
                    }
                    m_dAmplitude = 5;
                    m_dRange = m_bEnhancedAmplifiersPresent ? 5.83 : 5.0;
                    ConfigureAmplifier(sSrcNames, m_dAmplitude, m_dRange,
                                            iSrcCount, sSrcCfg);
                    break;
                case 6:
                case 13:
                case 20:
                    // Moves to the paired source of the same amplifier, for example I1 to I4. The
                    // offset is 3 on the F6300 and 2 on the other models, matching the number of
                    // sources in each bank.
                    m_iSrcIndex += (short)((oAmp.eInstrumentModel == EModelId.F6300) ? 3 : 2);
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.down);
                    break;
                case 7:
                case 14:
                case 21:
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.up);
                    break;

                /* VI Amp Setup */
                case 32:
                case 46:
                case 60:
                    // VI voltage setup with both banks active (VA with VR for VIAmp1) at amplitude
                    // 100 and range 106.0; step 34 then switches to the paired source.
                    sSrcNames = new string[12];
                    sSrcCfg = new string[6];
                    iSrcCount = 0;
                    if (oAmp.eInstrumentModel == EModelId.F6150)
                    {
                        sSrcNames = sFpNames4;
                        sSrcCfg = sFpCfg4;
                        iSrcCount = 4;
                    }
                    else
                    {
                        sSrcNames = sFpNames5;
                        sSrcCfg = sFpCfg5;
                        iSrcCount = 6;
                    }
                    switch (oAmp.oAmpID)
                    {
                        case EF6SeriesAssembly.VIAmp1:
                            m_sSource1 = "VA";
                            m_sSource2 = "VR";
                            m_iSrcIndex = 0;
                            break;
                        case EF6SeriesAssembly.VIAmp2:
                            m_sSource1 = "VB";
                            m_sSource2 = "VS";
                            m_iSrcIndex = 1;
                            break;
                        case EF6SeriesAssembly.VIAmp3:
                            m_sSource1 = "VC";
                            m_sSource2 = "VT";
                            m_iSrcIndex = 2;
                            break;
                    }
                    m_dAmplitude = 100;
                    m_dRange = 106.0;
                    ConfigureAmplifier(sSrcNames, m_dAmplitude, m_dRange,
                                            iSrcCount, sSrcCfg);
                    break;
                case 33:
                case 47:
                case 61:
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.up);
                    break;
                case 34:
                case 48:
                case 62:
                    m_iSrcIndex += (short)(oAmp.eInstrumentModel == EModelId.F6300 ? 3 : 2);
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.down);
                    break;
                case 35:
                case 49:
                case 63:
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.up);
                    break;
                case 25:
                case 39:
                case 53:
                    // VI current setup with both banks active (IA with IR for VIAmp1) at 0.35
                    // amplitude and 0.354 range; steps 27, 41 and 55 later switch to the paired
                    // source.
                    sSrcNames = new string[12];
                    sSrcCfg = new string[6];
                    iSrcCount = 0;
                    if (oAmp.eInstrumentModel == EModelId.F6150)
                    {
                        sSrcNames = sFpNames6;
                        sSrcCfg = sFpCfg6;
                        iSrcCount = 4;
                    }
                    else
                    {
                        sSrcNames = sFpNames7;
                        sSrcCfg = sFpCfg7;
                        iSrcCount = 6;
                    }
                    switch (oAmp.oAmpID)
                    {
                        case EF6SeriesAssembly.VIAmp1:
                            m_sSource1 = "IA";
                            m_sSource2 = "IR";
                            m_iSrcIndex = 0;
                            break;
                        case EF6SeriesAssembly.VIAmp2:
                            m_sSource1 = "IB";
                            m_sSource2 = "IS";
                            m_iSrcIndex = 1;
                            break;
                        case EF6SeriesAssembly.VIAmp3:
                            m_sSource1 = "IC";
                            m_sSource2 = "IT";
                            m_iSrcIndex = 2;
                            break;
                    }
                    m_dAmplitude = .35;
                    m_dRange = .354;
                    ConfigureAmplifier(sSrcNames, m_dAmplitude, m_dRange,
                                            iSrcCount, sSrcCfg);
                    break;
                case 26:
                case 40:
                case 54:
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.up);
                    break;
                case 27:
                case 41:
                case 55:
                    m_iSrcIndex += (short)(oAmp.eInstrumentModel == EModelId.F6300 ? 3 : 2);
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.down);
                    break;
                case 28:
                case 42:
                case 56:
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.up);
                    break;
                case 29:
                case 43:
                case 57:
                    // VI voltage setup with one bank only (VA for VIAmp1), used by steps 29-31,
                    // which raise the range twice without a source switch.
                    sSrcNames = new string[12];
                    sSrcCfg = new string[6];
                    iSrcCount = 0;
                    if (oAmp.eInstrumentModel == EModelId.F6150)
                    {
                        sSrcNames = sFpNames8;
                        sSrcCfg = sFpCfg8;
                        iSrcCount = 2;
                    }
                    else
                    {
                        sSrcNames = sFpNames9;
                        sSrcCfg = sFpCfg9;
                        iSrcCount = 3;
                    }

                    switch (oAmp.oAmpID)
                    {
                        case EF6SeriesAssembly.VIAmp1:
                            m_sSource1 = "VA";
                            m_iSrcIndex = 0;
                            break;
                        case EF6SeriesAssembly.VIAmp2:
                            m_sSource1 = "VB";
                            m_iSrcIndex = 1;
                            break;
                        case EF6SeriesAssembly.VIAmp3:
                            m_sSource1 = "VC";
                            m_iSrcIndex = 2;
                            break;
                    }
                    m_dAmplitude = 100;
                    m_dRange = 106.0;
                    ConfigureAmplifier(sSrcNames, m_dAmplitude, m_dRange,
                                            iSrcCount, sSrcCfg);
                    break;
                case 30:
                case 44:
                case 58:
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.up);
                    break;
                case 31:
                case 45:
                case 59:
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.up);
                    break;
                case 22:
                case 36:
                case 50:
                    // VI current setup with one bank only (IA for VIAmp1), used by the low-current
                    // steps 22-24, which raise the range twice from 0.354.
                    sSrcNames = new string[12];
                    sSrcCfg = new string[6];
                    iSrcCount = 0;
                    if (oAmp.eInstrumentModel == EModelId.F6150)
                    {
                        sSrcNames = sFpNames10;
                        sSrcCfg = sFpCfg10;
                        iSrcCount = 2;
                    }
                    else
                    {
                        sSrcNames = sFpNames11;
                        sSrcCfg = sFpCfg11;
                        iSrcCount = 3;
                    }

                    switch (oAmp.oAmpID)
                    {
                        case EF6SeriesAssembly.VIAmp1:
                            m_sSource1 = "IA";
                            m_iSrcIndex = 0;
                            break;
                        case EF6SeriesAssembly.VIAmp2:
                            m_sSource1 = "IB";
                            m_iSrcIndex = 1;
                            break;
                        case EF6SeriesAssembly.VIAmp3:
                            m_sSource1 = "IC";
                            m_iSrcIndex = 2;
                            break;
                    }
                    m_dAmplitude = .350;
                    m_dRange = .354;
                    ConfigureAmplifier(sSrcNames, m_dAmplitude, m_dRange,
                                            iSrcCount, sSrcCfg);
                    break;
                case 23:
                case 37:
                case 51:
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.up);
                    break;
                case 24:
                case 38:
                case 52:
                    m_dRange = m_oCalibUtil.RangeUpDown(m_iSrcIndex, ERangeDirection.up);
                    break;
            }
            // PromptUser only shows a dialog on steps where the meter leads have to be moved;
            // other steps return from it at once.
            PromptUser(iStep);
        }

        /// <summary>
        /// Finds the setup step of the sub-range that holds iCurrentStep and replays every step
        /// from there up to iCurrentStep, so range changes are applied again in the same order. A
        /// step outside 1-63 does nothing.
        /// </summary>
        private void RePrepAmp(int iCurrentStep, AmpTestParams oAmp)
        {
            // Stays 0 only on the default branch, which returns before the replay loop.
            int iStep = 0;
            switch (iCurrentStep)
            {
                case 1:
                case 2:
                case 3:
                    iStep = 1;
                    break;
                case 4:
                case 5:
                case 6:
                case 7:
                    iStep = 4;
                    break;
                case 8:
                case 9:
                case 10:
                    iStep = 8;
                    break;
                case 11:
                case 12:
                case 13:
                case 14:
                    iStep = 11;
                    break;
                case 15:
                case 16:
                case 17:
                    iStep = 15;
                    break;
                case 18:
                case 19:
                case 20:
                case 21:
                    iStep = 18;
                    break;
                case 22:
                case 23:
                case 24:
                    iStep = 22;
                    break;
                case 25:
                case 26:
                case 27:
                case 28:
                    iStep = 25;
                    break;
                case 29:
                case 30:
                case 31:
                    iStep = 29;
                    break;
                case 32:
                case 33:
                case 34:
                case 35:
                    iStep = 32;
                    break;
                case 36:
                case 37:
                case 38:
                    iStep = 36;
                    break;
                case 39:
                case 40:
                case 41:
                case 42:
                    iStep = 39;
                    break;
                case 43:
                case 44:
                case 45:
                    iStep = 43;
                    break;
                case 46:
                case 47:
                case 48:
                case 49:
                    iStep = 46;
                    break;
                case 50:
                case 51:
                case 52:
                    iStep = 50;
                    break;
                case 53:
                case 54:
                case 55:
                case 56:
                    iStep = 53;
                    break;
                case 57:
                case 58:
                case 59:
                    iStep = 57;
                    break;
                case 60:
                case 61:
                case 62:
                case 63:
                    iStep = 60;
                    break;
                default:
                    return;
            }
            // Example: iCurrentStep 34 replays 32, 33 and 34, so the source index is reset at 32
            // and shifted exactly once at 34. Because PrepareMeasurement calls PromptUser, the
            // replay shows the VR connection prompt again.
            for (int i = iStep; i <= iCurrentStep; i++)
            {
                PrepareMeasurement(oAmp, i);
            }
        }

        /// <summary>
        /// Measures one step in both polarities. The source is run once, turned off, the polarity
        /// is flipped with FrequencyUpDown(down), the source is run again, then amplitude and
        /// polarity are restored. The delays of 1000 let the output and the meter settle before
        /// reading.
        /// </summary>
        private bool GetMeasurements(int iStep, ref double dMeasurePlus, ref double dMeasureMinus)
        {
            // Shows the status line before the outputs are switched, using the range left by the
            // last PrepareMeasurement.
            UpdateUserInfo(iStep, ECalibrationMode.Testing, m_sSource1, m_sSource2, m_dRange);

            int iRange;
            EMeasureOption eMeasurement;
            if (iStep > 0 && iStep <= 21)
            {
                iRange = 5;
                eMeasurement = EMeasureOption.Current;
            }
            else if ((iStep >= 29 && iStep <= 35) || (iStep >= 43 && iStep <= 49) || (iStep >= 57 && iStep <= 63))
            {
                iRange = 3;
                eMeasurement = EMeasureOption.Voltage;
            }
            else
            {
                iRange = 7;
                eMeasurement = EMeasureOption.Current;
            }
            if (!TurnSourcesOn(m_iSrcIndex))
            {
                // If turning the source on fails, it is turned off again so the output is not left
                // in a partly enabled state.
                TurnSourcesOff(m_iSrcIndex);
                return false;
            }

            Delay(1000);

            // The first reading is taken with the source in its normal state and is later
            // subtracted from by the second reading in the gain formula.
            dMeasurePlus = m_oF6080Channel.GetMeasurement(eMeasurement,iRange);

            if (!TurnSourcesOff(m_iSrcIndex))
            {
                return false;
            }

            Delay(1000);

            // The source is switched off before the polarity change and on again only after a
            // further delay, so the change never happens while the output is live.
            m_oCalibUtil.FrequencyUpDown(m_iSrcIndex, EFrequencyDirection.down);


            Delay(1000);

            // An abort between the two readings stops all sources instead of leaving the second
            // polarity set.
            if (m_oTestGroup.oCancelState == ECancelState.Abort || !TurnSourcesOn(m_iSrcIndex))
            {
                m_oCalibUtil.StopSources();
                m_oCalibUtil.FrequencyUpDown(m_iSrcIndex, EFrequencyDirection.up);
                return false;
            }

            Delay(1000);

            // A failure to switch off after the second reading returns false with the polarity
            // still flipped; the caller's retry then measures the step again from that state.
            dMeasureMinus = m_oF6080Channel.GetMeasurement(eMeasurement, iRange);

            if (!TurnSourcesOff(m_iSrcIndex))
            {
                return false;
            }

            Delay(1000);

            // The amplitude is set again after the second reading; if that fails, the source may
            // still be in the second polarity, because FrequencyUpDown(up) is not reached.
            if (!SetAmplitude(m_iSrcIndex, m_dAmplitude))
            {
                NotifyUser(SR.Cal_CannotSetBackAmplitude, true);
                return false;
            }

            // Restoring the polarity last leaves the source in the same state it had before the
            // call, so the next PrepareMeasurement range change starts from the normal polarity.
            m_oCalibUtil.FrequencyUpDown(m_iSrcIndex, EFrequencyDirection.up);
            Delay(1000);

            return true;
        }

        /// <summary>
        /// A step passes when the absolute percent error from nominal is within the limit. Example:
        /// nominal 5.001998, measured 5.006, error is about 0.080% against a limit of 0.09, so it
        /// passes.
        /// </summary>
        private bool PassTest(int iStep, double dMeasurement)
        {
            double dNominal = GetNominal(iStep, m_oEEPROMDev.IsHighSpeedCPU());
            double dError = (((dMeasurement - dNominal) / dNominal) * 100);
            double dErrLimit = GetErrorLimit(iStep);
            // The limit is inclusive: an error exactly equal to the limit passes.
            return (Math.Abs(dError) <= dErrLimit ? true : false);
        }

        private void InitRanges(EF6SeriesAssembly eAmpID)
        {
            // An assembly not listed here keeps the previous m_iStart and m_iEnd, so the loop
            // clears that earlier range again.
            switch (eAmpID)
            {
                case EF6SeriesAssembly.IAmp1:
                    m_iStart = 1;
                    m_iEnd = 7;
                    break;
                case EF6SeriesAssembly.IAmp2:
                    m_iStart = 8;
                    m_iEnd = 14;
                    break;
                case EF6SeriesAssembly.IAmp3:
                    m_iStart = 15;
                    m_iEnd = 21;
                    break;
                case EF6SeriesAssembly.VIAmp1:
                    m_iStart = 22;
                    m_iEnd = 35;
                    break;
                case EF6SeriesAssembly.VIAmp2:
                    m_iStart = 36;
                    m_iEnd = 49;
                    break;
                case EF6SeriesAssembly.VIAmp3:
                    m_iStart = 50;
                    m_iEnd = 63;
                    break;
            }

            // The loop uses step numbers as indices with no -1, unlike the rest of the class, so
            // it clears entries m_iStart to m_iEnd. With VIAmp3 it reaches index 63, which is
            // still inside the 64-entry buffer.
            for (int i = m_iStart; i <= m_iEnd; i++)
            {
                m_dAsFoundGains[i] =
                m_dAsCalibratedGains[i] = 0;
            }
        }

        private bool SetAmplitude(short iSrcIndex, double dAmplitude)
        {
            FrontPanelSourceNumericValue oSourceRequest = new FrontPanelSourceNumericValue();
            oSourceRequest.SourceIndex = iSrcIndex;
            // Amplitude is sent in millionths and cut to an integer. Example: 0.35 becomes 350000.
            oSourceRequest.Amplitude = (int)(dAmplitude * 1000000);
            // Phase is sent as 0 with every amplitude request, so this call also resets any phase
            // on the source.
            oSourceRequest.Phase = 0;
            oSourceRequest.Execute(m_oF6150Channel);
            return true;
        }

        private void SaveAmplifierTestResults(AmpTestParams oParams)
        {
            SetAmpWorksheetLabels();

            SaveIAmpResults(oParams, ETestingMode.AsFound);
            SaveIAmpResults(oParams, ETestingMode.AsCalibrated);

            SaveVIAmpResults(oParams, ETestingMode.AsFound);
            SaveVIAmpResults(oParams, ETestingMode.AsCalibrated);

            SetAmplifierHeaderLabels();
        }

        private void SaveIAmpResults(AmpTestParams oParams, ETestingMode oMode)
        {
            // Each call to SaveMeasurement takes the mode, the first row, the first and last step,
            // and the worksheet. For IAmp1, steps 1-3 go to sheet 3 at rows 14, 16 and 18, and
            // steps 4-5 go to sheet 2 at rows 14 and 16. Steps 6-7 go to sheet 2 at rows 19 and
            // 21.
            switch (oParams.oAmpID)
            {
                case EF6SeriesAssembly.IAmp1:
                    // History is shifted once per amplifier and only in the as-found call. Its
                    // start row is one above the first gain row, so the rows it clears, 14-19 on
                    // sheet 3 and 14-22 on sheet 2, are the rows the new gains fill.
                    if (oMode == ETestingMode.AsFound && oParams.bFirstAmpTestGroup)
                    {
                        SaveAmpHistory(3, 13, 4, 6, 6);
                        SaveAmpHistory(2, 13, 4, 9, 6);
                    }
                    SaveMeasurement(oMode, 14, 1, 3, 3);
                    SaveMeasurement(oMode, 14, 4, 5, 2);
                    SaveMeasurement(oMode, 19, 6, 7, 2);
                    break;
                case EF6SeriesAssembly.IAmp2:
                    if (oMode == ETestingMode.AsFound && oParams.bFirstAmpTestGroup)
                    {
                        SaveAmpHistory(3, 20, 4, 6, 6);
                        SaveAmpHistory(2, 23, 4, 9, 6);
                    }
                    SaveMeasurement(oMode, 21, 8, 10, 3);
                    SaveMeasurement(oMode, 24, 11, 12, 2);
                    SaveMeasurement(oMode, 29, 13, 14, 2);
                    break;
                case EF6SeriesAssembly.IAmp3:
                    // Uses the non-short-circuit & instead of &&; with two bools the result is the
                    // same as the other cases.
                    if (oMode == ETestingMode.AsFound & oParams.bFirstAmpTestGroup)
                    {
                        SaveAmpHistory(3, 27, 4, 6, 6);
                        SaveAmpHistory(2, 33, 4, 9, 6);
                    }
                    SaveMeasurement(oMode, 28, 15, 17, 3);
                    SaveMeasurement(oMode, 34, 18, 19, 2);
                    SaveMeasurement(oMode, 39, 20, 21, 2);
                    break;
            }
        }

        private void SaveVIAmpResults(AmpTestParams oParams, ETestingMode oMode)
        {
            switch (oParams.oAmpID)
            {
                case EF6SeriesAssembly.VIAmp1:
                    if (oMode == ETestingMode.AsFound && oParams.bFirstAmpTestGroup)
                    {
                        SaveAmpHistory(5, 13, 4, 6, 6);
                        SaveAmpHistory(4, 13, 4, 9, 6);
                    }
                    SaveMeasurement(oMode, 14, 29, 31, 5);
                    SaveMeasurement(oMode, 14, 32, 33, 4);
                    SaveMeasurement(oMode, 19, 34, 35, 4);
                    if (m_bLowCurrentConvHardwarePresent)
                    {
                        if (oMode == ETestingMode.AsFound && oParams.bFirstAmpTestGroup)
                        {
                            SaveAmpHistory(7, 13, 4, 6, 6);
                            SaveAmpHistory(6, 13, 4, 9, 6);
                        }
                        SaveMeasurement(oMode, 14, 22, 24, 7);
                        SaveMeasurement(oMode, 14, 25, 26, 6);
                        SaveMeasurement(oMode, 19, 27, 28, 6);
                    }
                    break;
                case EF6SeriesAssembly.VIAmp2:
                    if (oMode == ETestingMode.AsFound && oParams.bFirstAmpTestGroup)
                    {
                        SaveAmpHistory(5, 20, 4, 6, 6);
                        SaveAmpHistory(4, 23, 4, 9, 6);
                    }
                    SaveMeasurement(oMode, 21, 43, 45, 5);
                    SaveMeasurement(oMode, 24, 46, 47, 4);
                    SaveMeasurement(oMode, 29, 48, 49, 4);
                    if (m_bLowCurrentConvHardwarePresent)
                    {
                        if (oMode == ETestingMode.AsFound && oParams.bFirstAmpTestGroup)
                        {
                            SaveAmpHistory(7, 20, 4, 6, 6);
                            SaveAmpHistory(6, 23, 4, 9, 6);
                        }
                        SaveMeasurement(oMode, 21, 36, 38, 7);
                        SaveMeasurement(oMode, 24, 39, 40, 6);
                        SaveMeasurement(oMode, 29, 41, 42, 6);
                    }
                    break;
                case EF6SeriesAssembly.VIAmp3:
                    if (oMode == ETestingMode.AsFound && oParams.bFirstAmpTestGroup)
                    {
                        SaveAmpHistory(5, 27, 4, 6, 6);
                        SaveAmpHistory(4, 33, 4, 9, 6);
                    }
                    SaveMeasurement(oMode, 28, 57, 59, 5);
                    SaveMeasurement(oMode, 34, 60, 61, 4);
                    SaveMeasurement(oMode, 39, 62, 63, 4);
                    if (m_bLowCurrentConvHardwarePresent)
                    {
                        if (oMode == ETestingMode.AsFound && oParams.bFirstAmpTestGroup)
                        {
                            SaveAmpHistory(7, 27, 4, 6, 6);
                            SaveAmpHistory(6, 33, 4, 9, 6);
                        }
                        SaveMeasurement(oMode, 28, 50, 52, 7);
                        SaveMeasurement(oMode, 34, 53, 54, 6);
                        SaveMeasurement(oMode, 39, 55, 56, 6);
                    }
                    break;
            }
        }

        /// <summary>
        /// Shifts the earlier history in the given block, then writes today's date in the first
        /// cell and clears the first and fourth column cell of each following row ready for new
        /// results.
        /// </summary>
        private void SaveAmpHistory(int iWorksheet, int iStartRow, int iStartCol, int iRowCount, int iColCount)
        {
            SaveWorksheetTestHistory(iWorksheet, iStartRow, iStartCol, iRowCount, iColCount);

            // Example for IAmp1 on sheet 3 with arguments 13, 4, 6: the date goes to row 13,
            // column 4, and rows 14-19 are cleared in columns 4 and 7.
            m_oWorkbook.WriteCell(DateTime.Now, iWorksheet, iStartRow, iStartCol, ECellOptions.Normal, m_sDateFormat);

            for (int i = 0; i < iRowCount; i++)
            {
                m_oWorkbook.WriteCell("", iWorksheet, iStartRow + i + 1, iStartCol, ECellOptions.Normal);
                m_oWorkbook.WriteCell("", iWorksheet, iStartRow + i + 1, iStartCol + 3, ECellOptions.Normal);
            }
        }

        private void SetAmpWorksheetLabels()
        {
            string strVA;
            m_oWorkbook.RenameWorksheet(2, strVA = (m_bEnhancedAmplifiersPresent ? "Iamp87.5va" : "Iamp75va"));
            m_oWorkbook.RenameWorksheet(3, strVA = (m_bEnhancedAmplifiersPresent ? "Iamp175va" : "Iamp150va"));
            strVA = string.Format("6 High Current Sources {0}VA", (m_bEnhancedAmplifiersPresent ? "87.5" : "75"));
            double dLowStrVA = m_bEnhancedAmplifiersPresent ? 5.83 : 5.0;
            double dHiStrVA = m_bEnhancedAmplifiersPresent ? 11.7 : 10.0;
            double dVAEvenVA = m_bEnhancedAmplifiersPresent ? 23.3 : 20.0;
            string sNumFormat = "##.##";
            // Sheet 2 gets low and high labels in pairs of rows five apart (14/16, 19/21 ...
            // 39/41); sheet 3 gets low, high and the third value in triples (14/16/18, 21/23/25,
            // 28/30/32).
            m_oWorkbook.WriteCell(strVA, 2, 3, 0, ECellOptions.Bold);
            m_oWorkbook.WriteCell(dLowStrVA, 2, 14, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dHiStrVA, 2, 16, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dLowStrVA, 2, 19, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dHiStrVA, 2, 21, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dLowStrVA, 2, 24, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dHiStrVA, 2, 26, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dLowStrVA, 2, 29, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dHiStrVA, 2, 31, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dLowStrVA, 2, 34, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dHiStrVA, 2, 36, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dLowStrVA, 2, 39, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dHiStrVA, 2, 41, 1, ECellOptions.Normal, sNumFormat);
            strVA = string.Format("3 High Current Sources {0}VA", (m_bEnhancedAmplifiersPresent ? "175" : "150"));
            m_oWorkbook.WriteCell(strVA, 3, 2, 0, ECellOptions.Bold);
            m_oWorkbook.WriteCell(dLowStrVA, 3, 14, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dHiStrVA, 3, 16, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dVAEvenVA, 3, 18, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dLowStrVA, 3, 21, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dHiStrVA, 3, 23, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dVAEvenVA, 3, 25, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dLowStrVA, 3, 28, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dHiStrVA, 3, 30, 1, ECellOptions.Normal, sNumFormat);
            m_oWorkbook.WriteCell(dVAEvenVA, 3, 32, 1, ECellOptions.Normal, sNumFormat);
        }

        private void SetAmplifierHeaderLabels()
        {
            // Runs for all six amplifier sheets on every save, including sheets 6 and 7 when no
            // low-current converter is present.
            SaveAmpHeaderLabel(3);
            SaveAmpHeaderLabel(2);
            SaveAmpHeaderLabel(5);
            SaveAmpHeaderLabel(4);
            SaveAmpHeaderLabel(7);
            SaveAmpHeaderLabel(6);
        }
        /// <summary>
        /// Copies the header block of columns 5-10 on row 10 into every later six-column group
        /// whose header cell is still empty, so history columns added by SaveWorksheetTestHistory
        /// get a header.
        /// </summary>
        private void SaveAmpHeaderLabel(int iWorksheet)
        {
            int iColsInSheet = m_oWorkbook.NumberOfColumns(iWorksheet);
            int iStart = 4, iColGroup = 6, iHeaderRow = 10;
            // Example with 21 columns: iCol 9 checks column 10 and pastes at column 11, and iCol
            // 15 checks column 16 and pastes at column 17. iCol 21 fails the 21 > 21 test and
            // stops the loop.
            for (int iCol = iStart + iColGroup - 1; iColsInSheet > iCol && iCol + iColGroup <= iColsInSheet; iCol += iColGroup)
            {
                if (!IsCellPopulated(iWorksheet, iHeaderRow, iCol + 1))
                {
                    m_oWorkbook.CopyPasteCells(iWorksheet, iHeaderRow, iStart + 1, iHeaderRow, iStart + iColGroup, iHeaderRow, iCol + 2);
                }
            }
        }
        private bool IsCellPopulated(int iWorksheet, int iRow, int iCol)
        {
            // Null and empty both count as empty; a cell holding only spaces counts as populated.
            if (string.IsNullOrEmpty(m_oWorkbook.ReadCell(iWorksheet, iRow, iCol))) return false;
            return true;
        }

        /// <summary>
        /// Writes the gains for steps iStartIdx to iEndIdx, one every second row starting at iRow.
        /// Gains of 0 (never measured) are skipped, so those cells keep whatever they held.
        /// </summary>
        private void SaveMeasurement(ETestingMode oMode, int iRow, int iStartIdx, int iEndIdx, int iWorksheet)
        {
            string sColumn = (oMode == ETestingMode.AsFound) ? sAsFoundColumn : sAsCalibratedColumn;
            double[] dGains = (oMode == ETestingMode.AsFound) ? m_dAsFoundGains : m_dAsCalibratedGains;
            // Example: mode AsCalibrated with row 14, steps 1-3 and sheet 3 writes indices 0-2 to
            // column H at rows 14, 16 and 18. The row still advances past a skipped zero, so later
            // gains keep their rows.
            for (int i = iStartIdx - 1; i < iEndIdx; i++)
            {
                if (dGains[i] != 0) m_oWorkbook.WriteCell(dGains[i], iWorksheet, iRow, sColumn, ECellOptions.Bold, "###.######");
                iRow += 2;
            }
        }

        private bool WriteAmpCalibration(EF6SeriesAssembly oAmpId, int iStep, uint iOffset, double dGain, bool bCpu)
        {
            int iOldOffset = 0, iOldGain = 0;
            // A failed read returns before anything is written, so the EEPROM stays untouched and
            // the caller offers a retry.
            if (!m_oEEPROMDev.ReadOffsetGain(oAmpId, iStep, ref iOldOffset, ref iOldGain)) return false;

            double dNominal = GetNominal(iStep, bCpu);
            // icInvalid is passed as the measured offset, so NewOffset always keeps the old
            // offset; only the gain is ever corrected here.
            int iNewOffset = NewOffset(iOldOffset, icInvalid, 12345);
            int iNewGain = NewGain(iOldGain, dNominal, dGain);

            // Perform the new calibration update
            int iOldChecksum = 0;
            if (!m_oEEPROMDev.ReadChecksum(oAmpId, ref iOldChecksum)) return false;
            // The checksum is adjusted by the negative of the change in offset and gain, so the
            // sum over the stored words stays the same as before the write. Example: old checksum
            // 0x1000, gain from 61331 to 60748 (change -583) with offset unchanged gives 0x1000 +
            // 583 = 0x1247.
            int iNewChecksum = -(iNewOffset - iOldOffset + (iNewGain - iOldGain)) + iOldChecksum;
            // Keeps the checksum to 16 bits; a negative intermediate wraps into the 0x0000-0xFFFF
            // range.
            iNewChecksum &= 0xFFFF;
            // Offset and gain are written before the checksum; if the checksum write then fails,
            // the stored words and checksum disagree until a later write or FixEEProm.
            if (!m_oEEPROMDev.WriteOffsetGain(oAmpId, iStep, iNewOffset, iNewGain, m_oWorkbook)) return false;
            return m_oEEPROMDev.WriteChecksum(oAmpId, iNewChecksum);
        }

        private int NewOffset(int iOldValue, double dMeasuredOffset, long lOffsetScale)
        {
            int iNewValue;
            // If this value is one for which we are intentionally NOT overwriting the EEPROM, return the original
            // value.  If we are overwriting, calculate the new value.  No matter what, return the new value.
            if (dMeasuredOffset == icInvalid || dMeasuredOffset == 0)
            {
                iNewValue = iOldValue;
            }
            else
            {
                // Subtracts the scaled measured offset from the stored value; the product is cast
                // to int, so fractional counts are truncated toward zero.
                iNewValue = (iOldValue - (int)(dMeasuredOffset * lOffsetScale));
            }

            return iNewValue;
        }

        /// <summary>
        /// New EEPROM gain scales the old gain by nominal over measured, so a measured gain above
        /// nominal lowers the stored value. Example: old 0xEF93 (61331), nominal 5.001998, measured
        /// 5.05 gives round(61331 * 5.001998 / 5.05) = 60748.
        /// </summary>
        private int NewGain(int iOldValue, double dNominal, double dAvgMeasure)
        {
            // Only the low 16 bits of the stored gain are used; anything read with higher bits set
            // is cut to its 16-bit pattern before the range check.
            iOldValue &= 0xFFFF;

            // After masking the value can never exceed 0xFFFF, so only the lower bound 0xC000
            // matters here; a stored gain below 0xC000 is replaced by 0xEF93 before scaling, so a
            // blank or corrupt gain cannot carry into the new value.
            if (iOldValue > 0xFFFF || iOldValue < 0xC000) iOldValue = 0xEF93;
            
            // Math.Round without a mode rounds a .5 result to the even integer, so 60748.5 becomes
            // 60748. The result is not masked or range-checked again before it is written.
            return (int)Math.Round( iOldValue * dNominal / dAvgMeasure );
        }

        /// <summary>
        /// The VI current steps get a 0.5% limit; all other steps get 0.09%.
        /// </summary>
        private double GetErrorLimit(int iStep)
        {
            // Example for step 25 (nominal 0.3499999): a reading of 0.3515 is about 0.43% off, so
            // it passes the 0.5 limit but would fail 0.09.
            int[] iLowEndSteps = { 22, 23, 24, 25, 26, 27, 28, 36, 37, 38, 39, 40, 41, 42, 50, 51, 52, 53, 54, 55, 56 };
            if (Array.IndexOf(iLowEndSteps, iStep) != -1)
                return 0.5;
            return 0.09;
        }

        /// <summary>
        /// Returns the expected gain for a step. VI voltage steps depend on the CPU type, and a
        /// step outside every list returns 0, which would make the percent error in PassTest divide
        /// by zero.
        /// </summary>
        private double GetNominal(int iStep, bool bCpu)
        {
            int[] iP1NominalSteps = { 32, 33, 34, 35, 29, 30, 31, 46, 47, 48, 49, 43, 44, 45, 60, 61, 62, 63, 57, 58, 59 };
            int[] iP2NominalSteps = { 22, 23, 24, 36, 37, 38, 50, 51, 52 };
            int[] iP3NominalSteps = { 25, 26, 27, 28, 39, 40, 41, 42, 53, 54, 55, 56 };
            // The three lists do not overlap, so the order of the checks does not change the
            // result. For example, step 22 gives 0.350105, step 25 gives 0.3499999, and step 29
            // gives 99.95 on a high-speed CPU or 100.14 otherwise.
            double dNominal = 0;
            if (iStep > 0 && iStep <= 21)
                dNominal = 5.001998;
            else if (Array.IndexOf(iP1NominalSteps, iStep) != -1)
                dNominal = bCpu ? 99.95 : 100.14;
            else if (Array.IndexOf(iP3NominalSteps, iStep) != -1)
                dNominal = .3499999;
            else if (Array.IndexOf(iP2NominalSteps, iStep) != -1)
                dNominal = .350105;
            return dNominal;
        }

        /// <summary>
        /// Keeps the last configuration passed to the instrument before sending it.
        /// </summary>
        private void ConfigureAmplifier(string[] sSrcNames, double dAmplitude, double dRange, short iSrcCount, string[] sSrcCfg)
        {
            m_sLastSrcNames = sSrcNames;
            m_dLastAmplitude = dAmplitude;
            m_dLastRange = dRange;
            m_iLastSrcCount = iSrcCount;
            m_sLastSrcCfg = sSrcCfg;

            // Every full source configuration in PrepareMeasurement goes through here, while range
            // steps between them call RangeUpDown directly.
            m_oCalibUtil.Configure6150Amps(sSrcNames, dAmplitude, dRange, iSrcCount, sSrcCfg);
        }

        private string AmpString(EF6SeriesAssembly oAssy)
        {
            switch (oAssy)
            {
                case EF6SeriesAssembly.IAmp1:
                    return "I Amp #1";
                case EF6SeriesAssembly.IAmp2:
                    return "I Amp #2";
                case EF6SeriesAssembly.IAmp3:
                    return "I Amp #3";
                case EF6SeriesAssembly.VIAmp1:
                    return "VI Amp #1";
                case EF6SeriesAssembly.VIAmp2:
                    return "VI Amp #2";
                case EF6SeriesAssembly.VIAmp3:
                    return "VI Amp #3";
                // Any other assembly is labelled like IAmp1 in the status text, prompts and log
                // lines.
                default:
                    return "I Amp #1";
            }
        }

        /// <summary>
        /// Only steps where the meter has to be moved to a new output show the connection prompt
        /// with its picture; the resource name is built from the type and output, for example
        /// ConnectI-I1.png.
        /// </summary>
        private void PromptUser(int iStep)
        {
            string sPromptType = "";
            string sPromptStep = "";
            switch (iStep)
            {
                case 1:
                    sPromptType = "I";
                    sPromptStep = "I1";
                    break;
                case 6:
                    sPromptType = "I";
                    sPromptStep = "I4";
                    break;
                case 8:
                    sPromptType = "I";
                    sPromptStep = "I2";
                    break;
                case 13:
                    sPromptType = "I";
                    sPromptStep = "I5";
                    break;
                case 15:
                    sPromptType = "I";
                    sPromptStep = "I3";
                    break;
                case 20:
                    sPromptType = "I";
                    sPromptStep = "I6";
                    break;
                case 22:
                    sPromptType = "I";
                    sPromptStep = "IA";
                    break;
                case 27:
                    sPromptType = "I";
                    sPromptStep = "IR";
                    break;
                case 29:
                    sPromptType = "V";
                    sPromptStep = "VA";
                    break;
                case 34:
                    sPromptType = "V";
                    sPromptStep = "VR";
                    break;
                case 36:
                    sPromptType = "I";
                    sPromptStep = "IB";
                    break;
                case 41:
                    sPromptType = "I";
                    sPromptStep = "IS";
                    break;
                case 43:
                    sPromptType = "V";
                    sPromptStep = "VB";
                    break;
                case 48:
                    sPromptType = "V";
                    sPromptStep = "VS";
                    break;
                case 50:
                    sPromptType = "I";
                    sPromptStep = "IC";
                    break;
                case 55:
                    sPromptType = "I";
                    sPromptStep = "IT";
                    break;
                case 57:
                    sPromptType = "V";
                    sPromptStep = "VC";
                    break;
                case 62:
                    sPromptType = "V";
                    sPromptStep = "VT";
                    break;
                default:
                    return;
            }
            // Only the connection steps reach this point: the first step of each sub-range and
            // each switch to a paired source, for example 1 and 6 for IAmp1 or 29 and 34 for
            // VIAmp1.
            string sFile = string.Format("Obsaro.F6.image.calibration.Connect{0}-{1}.png", sPromptType, sPromptStep);
            string sTestName = string.Format("Testing Amplifier {0}", m_sCurrentAmp);
            base.PromptUser(string.Format("Connect the F6080 {0} Input to {1} then press 'Continue'", sPromptType, sPromptStep), sFile, sTestName,!m_bSuppressBeepAfterReboot);
            // Steps without a prompt return at the default case, so the flag stays set until the
            // first step after the reboot that actually shows a prompt.
            if(m_bSuppressBeepAfterReboot)
                m_bSuppressBeepAfterReboot = false;
        }
        
        private string TestName(int iStep)
        {
            // Example without enhanced amplifiers: step 4 gives "Amp Range, 75VA" and step 30
            // gives "Volt Range, 150VA". A step outside 1-63 gives an empty name in the log line.
            switch (iStep)
            {
                /* I Amp Test Names */
                case 1:
                case 2:
                case 3:
                case 8:
                case 9:
                case 10:
                case 15:
                case 16:
                case 17:
                    return GetRangeString(EMeasureOption.Current, ELevelOption.Hi, EAmpType.I);
                case 4:
                case 5:
                case 6:
                case 7:
                case 11:
                case 12:
                case 13:
                case 14:
                case 18:
                case 19:
                case 20:
                case 21:
                    return GetRangeString(EMeasureOption.Current, ELevelOption.Low, EAmpType.I);

                /* VI Amp Test Names */
                case 22:
                case 23:
                case 24:
                case 36:
                case 37:
                case 38:
                case 50:
                case 51:
                case 52:
                    return GetRangeString(EMeasureOption.Current, ELevelOption.Hi, EAmpType.IV);
                case 25:
                case 26:
                case 27:
                case 28:
                case 39:
                case 40:
                case 41:
                case 42:
                case 53:
                case 54:
                case 55:
                case 56:
                    return GetRangeString(EMeasureOption.Current, ELevelOption.Low, EAmpType.IV);
                case 29:
                case 30:
                case 31:
                case 43:
                case 44:
                case 45:
                case 57:
                case 58:
                case 59:
                    return GetRangeString(EMeasureOption.Voltage, ELevelOption.Hi, EAmpType.IV);
                case 32:
                case 33:
                case 34:
                case 35:
                case 46:
                case 47:
                case 48:
                case 49:
                case 60:
                case 61:
                case 62:
                case 63:
                    return GetRangeString(EMeasureOption.Voltage, ELevelOption.Low, EAmpType.IV);
            }
            return String.Empty;
        }

        private void UpdateUserInfo(int iStep, ECalibrationMode oMode, string sSource1, string sSource2, double dRange)
        {
            string sSource = "";
            string sRange = "";
            // Steps after a switch to the paired source (6-7, 27-28, 34-35 and their counterparts)
            // show sSource2; every other listed step shows sSource1.
            switch (iStep)
            {
                case 1:
                case 2:
                case 3:
                case 8:
                case 9:
                case 10:
                case 15:
                case 16:
                case 17:
                    sSource = sSource1;
                    sRange = GetRangeString(EMeasureOption.Current, ELevelOption.Hi, EAmpType.I);
                    break;
                case 4:
                case 5:
                case 11:
                case 12:
                case 18:
                case 19:
                    sSource = sSource1;
                    sRange = GetRangeString(EMeasureOption.Current, ELevelOption.Low, EAmpType.I);
                    break;
                case 6:
                case 7:
                case 13:
                case 14:
                case 20:
                case 21:
                    sSource = sSource2;
                    sRange = GetRangeString(EMeasureOption.Current, ELevelOption.Low, EAmpType.I);
                    break;
                case 22:
                case 23:
                case 24:
                case 36:
                case 37:
                case 38:
                case 50:
                case 51:
                case 52:
                    sSource = sSource1;
                    sRange = GetRangeString(EMeasureOption.Current, ELevelOption.Hi, EAmpType.IV);
                    break;
                case 25:
                case 26:
                case 39:
                case 40:
                case 53:
                case 54:
                    sSource = sSource1;
                    sRange = GetRangeString(EMeasureOption.Current, ELevelOption.Low, EAmpType.IV);
                    break;
                case 27:
                case 28:
                case 41:
                case 42:
                case 55:
                case 56:
                    sSource = sSource2;
                    sRange = GetRangeString(EMeasureOption.Current, ELevelOption.Low, EAmpType.IV);
                    break;
                case 29:
                case 30:
                case 31:
                case 43:
                case 44:
                case 45:
                case 57:
                case 58:
                case 59:
                    sSource = sSource1;
                    sRange = GetRangeString(EMeasureOption.Voltage, ELevelOption.Hi, EAmpType.IV);
                    break;
                case 32:
                case 33:
                case 46:
                case 47:
                case 60:
                case 61:
                    sSource = sSource1;
                    sRange = GetRangeString(EMeasureOption.Voltage, ELevelOption.Low, EAmpType.IV);
                    break;
                case 34:
                case 35:
                case 48:
                case 49:
                case 62:
                case 63:
                    sSource = sSource2;
                    sRange = GetRangeString(EMeasureOption.Voltage, ELevelOption.Low, EAmpType.IV);
                    break;
            }
            // Example for step 1 without enhanced amplifiers: "Testing I1, 5 Amp Range, 150VA".
            // The range uses the default number format, so 5.0 prints as 5 and 5.83 as 5.83. A
            // step not listed leaves the source and range text empty.
            string sMsg = string.Format("{0} {1}, {2} {3}", Enum.GetName(oMode.GetType(), oMode), sSource, dRange, sRange);
            NotifyUser(sMsg, false);
        }

        /// <summary>
        /// Writes the VI voltage nominal for the CPU type into worksheets 4 and 5, the same values
        /// GetNominal uses.
        /// </summary>
        private void UpdateSpreadsheet()
        {
            // Writes row 7, column 8 of sheets 4 and 5, the VI voltage sheets, with the same
            // CPU-based value that GetNominal returns for voltage steps.
            if (m_oEEPROMDev.IsHighSpeedCPU())
            {
                for (int i = 4; i <= 5; i++)
                {
                    m_oWorkbook.WriteCell(99.95, i, 7, 8, ECellOptions.Normal, "##0.0000");
                }
            }
            else
            {
                for (int i = 4; i <= 5; i++)
                {
                    m_oWorkbook.WriteCell(100.14, i, 7, 8, ECellOptions.Normal, "##0.0000");
                }
            }
        }
        private string GetRangeString(EMeasureOption oOption, ELevelOption oLevel, EAmpType oAT)
        {
            string sRange;
            if (oOption == EMeasureOption.Current)
            {
                
                string sSetting;
                if (oLevel == ELevelOption.Low)
                    sSetting = m_bEnhancedAmplifiersPresent && oAT != EAmpType.IV ? "87.5" : "75";
                else sSetting = m_bEnhancedAmplifiersPresent && oAT != EAmpType.IV ? "175" : "150";
                sRange = string.Format("Amp Range, {0}VA", sSetting);
            }
            else
            {
                sRange = string.Format("Volt Range, {0}VA", oLevel == ELevelOption.Low ? "75" : "150");
            }
            return sRange;
        }
        #endregion

    }
}
