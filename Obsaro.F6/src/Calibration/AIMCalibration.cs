/*
 * Calibrates the eight-channel AIM board through register and EEPROM access over the F6150
 * channel, with reference voltages from the F6080 card and the front-panel source. AssembleTests
 * turns the selected ranges and channels into test groups. For each group the runner calls
 * PrepareCalibration, which prompts the operator to connect the channel, and then
 * ContinueCalibration. ContinueCalibration runs an As Found capture and, when needed, calibrates
 * the channel, reboots the instrument and runs an As Calibrated capture. CaptureAIMData turns
 * averaged raw ADC counts into volts using the EEPROM offset and ratio words, and writes the
 * result to the workbook, the result items and the log. CalibrateAIMChannel drives minus, zero and
 * plus levels, derives gain and offset, and writes them to EEPROM at 50 and 82 plus channel * 4
 * plus the range index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Obsaro.F6.Protocol;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Calibration
{
    /// <summary>
    /// One instance serves every test group it assembles, so the first-entry flags and the result
    /// items below are shared across all channels and ranges of a run.
    /// </summary>
    class AIMCalibration : CalibrationTest
    {
        /// <summary>
        /// Parameters for one test group: a 0-based channel and up to two ranges from the same low
        /// or high pair. A range that was not selected holds _invalidrange, and ContinueCalibration
        /// skips it.
        /// </summary>
        public class AIMTestParams : TestParams
        {
            public EAIMRange AIMRange1;
            public EAIMRange AIMRange2;
            public int Channel;

            public AIMTestParams(EAIMRange eRange1, EAIMRange eRange2, int iChannel)
            {
                AIMRange1 = eRange1;
                AIMRange2 = eRange2;
                Channel = iChannel;
            }
        }
        /// <summary>
        /// GetAimData adds this base to board offsets such as 0xC080 + channel * 4. That gives the
        /// same register that CalibrateAIMChannel reads as ciAIMBoardAddr + 0x80 + channel * 4.
        /// </summary>
        const int ciVme = 939524096; //0x38000000;
        const int ciAIMBoardAddr = 939573248; //0x3800C000;
        /// <summary>
        /// A 16-bit range word with a two-bit field per channel. SetAimRange and
        /// CalibrateAIMChannel each overwrite the whole word.
        /// </summary>
        const int ciAIMRangeReg = 939573252; //0x3800C004;
        const int ciAIMChannelCount = 8;
        /// <summary>
        /// WriteAIMEEProm writes this value to EEPROM word ciRevLocation after a range passes, and
        /// writes 0 there after a failure.
        /// </summary>
        const int ciCalRevision = 1;
        const ushort ciRevLocation = 31;

        /// <summary>
        /// This class only ever assigns false, so the strobe writes in CaptureAIMData run on every
        /// capture.
        /// </summary>
        private bool m_StrobeOn;

        /// <summary>
        /// The first capture in each mode clears that mode's worksheet and stamps the date. Later
        /// captures by the same instance only fill in their own rows.
        /// </summary>
        private bool m_bFirstAsCalibTest = true;
        private bool m_bFirstAsFoundTest = true;

        public AIMCalibration(Communications.FChannel oF6150Channel, F6080IO oF6080Channel, CalWorkbook oWorkbook, CalibrationOptions oCalOptions, CalibrationLog oCalLog)
            : base(oF6150Channel, oF6080Channel, oWorkbook, oCalOptions, oCalLog)
        {
        }

        /// <summary>
        /// Builds the low pair (.25 V / 2.5 V) groups for every selected channel first, then the
        /// high pair (25 V / 250 V) groups. For example, both pairs with channels 1 and 3 selected
        /// give four groups: low 1, low 3, high 1, high 3.
        /// </summary>
        public override List<TestGroup> AssembleTests()
        {
            List<TestGroup> oTestGroupList = new List<TestGroup>();

            // With AIM evaluation turned off, the list comes back empty.
            if (m_oCalOptions.bEvalAndCalAIM)
            {
                // A range that is not selected becomes _invalidrange, so a pair with only one
                // range still produces one group per channel.
                EAIMRange eRange1 = m_oCalOptions.bAIMp25Range ? EAIMRange._p25 : EAIMRange._invalidrange;
                EAIMRange eRange2 = m_oCalOptions.bAIM2p5Range ? EAIMRange._2p5 : EAIMRange._invalidrange;

                if (m_oCalOptions.bAIMp25Range || m_oCalOptions.bAIM2p5Range)
                {
                    AddRangeTests(eRange1, eRange2, oTestGroupList);
                }

                eRange1 = m_oCalOptions.bAIM25Range ? EAIMRange._25 : EAIMRange._invalidrange;
                eRange2 = m_oCalOptions.bAIM250Range ? EAIMRange._250 : EAIMRange._invalidrange;

                if (m_oCalOptions.bAIM25Range || m_oCalOptions.bAIM250Range)
                {
                    AddRangeTests(eRange1, eRange2, oTestGroupList);
                }
            }

            return oTestGroupList;
        }

        private void AddRangeTests(EAIMRange eRange1, EAIMRange eRange2, List<TestGroup> oTestGroupList)
        {
            // Channels are visited in ascending order, which is the order the groups run in.
            for (int iChannel = 0; iChannel < ciAIMChannelCount; ++iChannel)
            {
                if (TestingChannel(iChannel))
                {
                    AIMTestParams oParams = new AIMTestParams(eRange1, eRange2, iChannel);
                    oTestGroupList.Add(InitTestGroup(oParams));
                }
            }
        }

        /// <summary>
        /// Maps a 0-based index to the 1-based channel option. Any index outside 0..7 counts as not
        /// selected.
        /// </summary>
        private bool TestingChannel(int iChannel)
        {
            switch (iChannel)
            {
                case 0: return m_oCalOptions.bAIMChannel1;
                case 1: return m_oCalOptions.bAIMChannel2;
                case 2: return m_oCalOptions.bAIMChannel3;
                case 3: return m_oCalOptions.bAIMChannel4;
                case 4: return m_oCalOptions.bAIMChannel5;
                case 5: return m_oCalOptions.bAIMChannel6;
                case 6: return m_oCalOptions.bAIMChannel7;
                case 7: return m_oCalOptions.bAIMChannel8;
                default: return false;
            }
        }

        /// <summary>
        /// The group holds this test, so the runner calls back into this instance with the group's
        /// parameters.
        /// </summary>
        private TestGroup InitTestGroup(AIMTestParams oParams)
        {
            return new TestGroup()
                {
                    oCalibrationTest = this,
                    oTestParams = oParams
                };
        }

        protected override void SetupCalibrationResult()
        {
            // 32 entries are 8 channels times 4 ranges. CaptureAIMData indexes them as 0, 8, 16 or
            // 24 plus the channel.
            CalibrationResultsCount = 32;
            InitializeCalibrationResult();
        }

        public override void PrepareCalibration(BackgroundWorker oBackgroundWorker, TestGroup oTestGroup)
        {
            m_oCalibUtil.ConfigureAIM();

            m_oBackgroundWorker = oBackgroundWorker;
            AIMTestParams oParams = (AIMTestParams)oTestGroup.oTestParams;

            string sRange = string.Empty;
            string prompt = string.Empty;

            // When the first range of the pair was not selected, the prompt is chosen from the
            // second range.
            EAIMRange eRange = oParams.AIMRange1;
            if (eRange == EAIMRange._invalidrange)
            {
                eRange = oParams.AIMRange2;
            }

            // The prompt only distinguishes the low pair from the high pair. An unknown range
            // leaves sRange empty, so the image name has no Low or High part.
            switch (eRange)
            {
                case EAIMRange._p25:
                case EAIMRange._2p5:
                    sRange = "Low";
                    prompt = Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_LowPrompt;
                    break;

                case EAIMRange._25:
                case EAIMRange._250:
                    sRange = "High";
                    prompt = Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_HighPrompt;
                    break;

                default:
                    prompt = Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_InvalidRange;
                    break;
            }

            // For example, a low-range group on channel index 2 gives the resource
            // "Obsaro.F6.image.calibration.ConnectAIMLow3.png".
            string strImageName = string.Format("Obsaro.F6.image.calibration.ConnectAIM{0}{1}.png", sRange, oParams.Channel + 1);
            string strMessageTxt = Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_TestDescription;
            // The prompt text is formatted with the 1-based channel number.
            PromptUser(string.Format(prompt, oParams.Channel + 1), strImageName, strMessageTxt, true);
        }

        public override void FinalizeCalibration(TestGroup oTestGroup)
        {
        }

        /// <summary>
        /// Raises stored EEPROM words by 10% for the group's channel. The first write goes to the
        /// 50-based block at the first range's index, and the second write goes to the 82-based
        /// block at the second range's index. Any range other than _p25, _2p5 or _25, including
        /// _invalidrange, maps to index 3.
        /// </summary>
        public override void IntroduceError(TestGroup oTestGroup)
        {
            int iEEProm;
            int iRange = 0;
            AIMTestParams oParams = (AIMTestParams)oTestGroup.oTestParams;
            int iChannel = oParams.Channel;

            //first range
            iRange = (oParams.AIMRange1 == EAIMRange._p25) ? 0 : (oParams.AIMRange1 == EAIMRange._2p5) ? 1 : (oParams.AIMRange1 == EAIMRange._25) ? 2 : 3;
            // 0x80 + channel * 4 minus 0x80 below leaves channel * 4. For channel 2 with range
            // index 1, iEEProm = 50 + 8 + 1 = 59.
            int iStart = 0x80 + iChannel * 4;

            iEEProm = 50 + iStart - 0x80 + iRange;
            Int16 iOffset = (Int16)m_oEEPROMDev.ReadEEPROM((uint)ciAIMBoardAddr, (ushort)(iEEProm));

            // For example, an offset of 200 gives 20 and writes 220. The fraction is truncated by
            // the ushort cast.
            double dPercent = iOffset * .1;            //10%
            Int16 iWrite = (Int16)(iOffset + (ushort)dPercent);

            m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.AIM, (uint)ciAIMBoardAddr, (ushort)(iEEProm), iWrite);

            //second range
            iRange = (oParams.AIMRange2 == EAIMRange._p25) ? 0 : (oParams.AIMRange2 == EAIMRange._2p5) ? 1 : (oParams.AIMRange2 == EAIMRange._25) ? 2 : 3;
            // The same channel and range arithmetic as above, applied to the block at 82, which
            // CaptureAIMData reads as the ratio words.
            iEEProm = 82 + iStart - 0x80 + iRange;
            iOffset = (Int16)m_oEEPROMDev.ReadEEPROM((uint)ciAIMBoardAddr, (ushort)(iEEProm));

            dPercent = iOffset * .1;            //10%
            iWrite = (Int16)(iOffset + (ushort)dPercent);

            m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.AIM, (uint)ciAIMBoardAddr, (ushort)(iEEProm), iWrite);
        }

        /// <summary>
        /// Handles both ranges of the group in turn. Each range gets an As Found capture, then
        /// optionally calibration, reboot and an As Calibrated capture, then the EEPROM revision
        /// write. On a cancel it sets e.Cancel and returns false, leaving that range's revision
        /// word unwritten.
        /// </summary>
        public override bool ContinueCalibration(object sender, DoWorkEventArgs e, TestGroup oTestGroup)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            AIMTestParams oParams = (AIMTestParams)oTestGroup.oTestParams;
            m_oTestGroup = oTestGroup;
            int iChannel = oParams.Channel;
            bool bPassedTest = false;
            bool bOutOfSpec = false;
            EAIMRange eRange = oParams.AIMRange1;

            NotifyUser(Obsaro.F6.LocalizedStrings.SR.Cal_ConfiguringInstrument, false);
            m_oCalibUtil.ConfigureAIM();

            if (eRange != EAIMRange._invalidrange)
            {
                NotifyUser(string.Format(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_TestingChanRange, iChannel + 1, RangeString(eRange)), false);

                // True here means the measurement completed, not that it met spec. The spec result
                // comes back through bOutOfSpec.
                bPassedTest = CaptureAIMData(eRange, iChannel, ETestingMode.AsFound, ref bOutOfSpec);

                if (bPassedTest)
                {
                    // With bCalAIMOutOfSpec set, only out-of-spec channels are calibrated. Without
                    // it, every channel whose capture completed is calibrated.
                    if (bOutOfSpec || !m_oCalOptions.bCalAIMOutOfSpec)
                    {
                        // Cancellation is checked before any EEPROM constants change.
                        if (GetCancelState(worker) != ECancelState.Continue)
                        {
                            e.Cancel = true;
                            return false;                                   // cancel pending report cancel
                        }

                        m_oCalibUtil.ConfigureF6kLogicIn(false);

                        // The boolean result is not used here. Success is judged only by the
                        // retest below.
                        CalibrateAIMChannel(eRange, iChannel);

                        NotifyUser(Obsaro.F6.LocalizedStrings.SR.Cal_RebootingInstrument, false);
                        m_oCalibUtil.RebootInstrument();

                        // A second cancel check after the reboot skips the retest and the revision
                        // write.
                        if (GetCancelState(worker) != ECancelState.Continue)
                        {
                            e.Cancel = true;
                            return false;                                   // cancel pending report cancel
                        }

                        NotifyUser(string.Format(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_RetestingChanRange, iChannel + 1, RangeString(eRange)), false);
                        m_oCalibUtil.ConfigureAIM();

                        // The retest overwrites both bPassedTest and bOutOfSpec with the As
                        // Calibrated outcome.
                        bPassedTest = CaptureAIMData(eRange, iChannel, ETestingMode.AsCalibrated, ref bOutOfSpec);
                    }
                }

                // Marks the calibration revision on pass. On fail it zeroes the revision and
                // this channel's offsets.
                WriteAIMEEProm(bPassedTest, iChannel);
            }

            //do it again for the 2nd range it there is one
            eRange = oParams.AIMRange2;

            // The second range repeats the sequence and overwrites bPassedTest, so the method's
            // result reflects the last range that ran.
            if (eRange != EAIMRange._invalidrange)
            {
                NotifyUser(string.Format(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_TestingChanRange, iChannel + 1, RangeString(eRange)), false);

                // ConfigureAIM is repeated here because the first range may have ended with a
                // reboot.
                m_oCalibUtil.ConfigureAIM();

                bPassedTest = CaptureAIMData(eRange, iChannel, ETestingMode.AsFound, ref bOutOfSpec);

                if (bPassedTest)
                {
                    if (bOutOfSpec || !m_oCalOptions.bCalAIMOutOfSpec)
                    {
                        if (GetCancelState(worker) != ECancelState.Continue)
                        {
                            e.Cancel = true;
                            return false;                                   // cancel pending report cancel
                        }

                        m_oCalibUtil.ConfigureF6kLogicIn(false);

                        CalibrateAIMChannel(eRange, iChannel);

                        NotifyUser(Obsaro.F6.LocalizedStrings.SR.Cal_RebootingInstrument, false);
                        m_oCalibUtil.RebootInstrument();

                        if (GetCancelState(worker) != ECancelState.Continue)
                        {
                            e.Cancel = true;
                            return false;                                   // cancel pending report cancel
                        }

                        NotifyUser(string.Format(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_RetestingChanRange, iChannel + 1, RangeString(eRange)), false);
                        m_oCalibUtil.ConfigureAIM();

                        bPassedTest = CaptureAIMData(eRange, iChannel, ETestingMode.AsCalibrated, ref bOutOfSpec);
                    }
                }

                WriteAIMEEProm(bPassedTest, iChannel);
            }

            // The message uses the second range, so RangeString gives an empty string when that
            // range is _invalidrange.
            NotifyUser(string.Format(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_TestingComplete, iChannel + 1, RangeString(eRange)), false);

            // When both ranges are _invalidrange, this returns the initial false.
            return bPassedTest;
        }

        /// <summary>
        /// Returns false only when the measurement cannot complete: either the DAC voltage reads
        /// zero or the averaged raw count is below iMinAimCount. In both cases it skips the
        /// workbook, counters and log. Otherwise it records the result, sets bOutOfSpec from the
        /// worksheet pass cell and returns true, even when the data are out of spec.
        /// </summary>
        private bool CaptureAIMData(EAIMRange eRange, int iChannel, ETestingMode eMode, ref bool bOutOfSpec)
        {
            // Each array has one slot per channel. Only slot iChannel is used for voltages and raw
            // data, while the iThreeTest arrays receive all eight channels' EEPROM words.
            int[] iThreeTest1 = new int[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
            int[] iThreeTest2 = new int[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
            double[] dDCVolts = new double[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
            int[] iRawData = new int[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
            double[] dAdcData = new double[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
            double[] dAdcDiff = new double[8] { 0, 0, 0, 0, 0, 0, 0, 0 };

            SetCurrentTestProgressBar(4);

            int iStart, iRLLo3;
            int iStop, iSLLo3;
            double dRunLevelCfg;
            double dAdcBit0;
            double dDacScale;
            int iRevision;
            int iCount;
            bool bPassFail;
            string sFormat;
            int iResultIndex;
            int iMinAimCount = 1000;
            int iSampleCount = 20;
            int iInitScala = -1;

            // For channel 3 this gives 0xC08C, the board-relative offset that GetAimData adds to
            // ciVme.
            long lStartAdd = 0xC080 + (iChannel * 4);

            NotifyUser(string.Format(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_TestingChanRange, iChannel + 1, RangeString(eRange)), false);

            // Sets per range the reference level, the EEPROM word span, the worksheet row base and
            // the result-item base. The default case covers _250 and any other value.
            switch (eRange)
            {
                case EAIMRange._p25:
                    dAdcBit0 = 0.2; iRevision = 7; dDacScale = .625; iCount = 1;
                    iStart = 50; iStop = 78; iRLLo3 = 82; iSLLo3 = 110;
                    // 10e-10 equals 1e-9, the same power of ten as iExponent -9 in
                    // CalibrateAIMChannel. This scale undoes the division made when the ratio was
                    // stored. The other ranges follow the same pattern: 1e-8, 1e-7 and 1e-6.
                    dRunLevelCfg = 10e-10; iResultIndex = 10;
                    iInitScala = 0;
                    break;
                case EAIMRange._2p5:
                    dAdcBit0 = 2.0; iRevision = 3; dDacScale = 10; iCount = 2;
                    iStart = 51; iStop = 79; iRLLo3 = 83; iSLLo3 = 111;
                    dRunLevelCfg = 10e-9; iResultIndex = 21;
                    iInitScala = 8;
                    break;
                case EAIMRange._25:
                    dAdcBit0 = 22.5; iRevision = 6; dDacScale = 10; iCount = 2;
                    iStart = 52; iStop = 80; iRLLo3 = 84; iSLLo3 = 112;
                    dRunLevelCfg = 10e-8; iResultIndex = 32;
                    iInitScala = 16;
                    break;
                default:
                    dAdcBit0 = 225; iRevision = 2; dDacScale = 10; iCount = 2;
                    iStart = 53; iStop = 81; iRLLo3 = 85; iSLLo3 = 113;
                    dRunLevelCfg = 10e-7; iResultIndex = 43;
                    iInitScala = 24;
                    break;
            }


                    // With the flag clear, the capture writes 0x0120 to one register and ORs 0x0C
                    // into another before the range is set.
                    if (!m_StrobeOn)
                    {
                        m_StrobeOn = false;
                        RegWrite16(0xC00000C8L, (int)0x0120);
                        RegOr16(0xC00000C0L, (int)0x0C);
                    }

            // Only this channel's two-bit field is set; the other channels' fields are written as
            // zero.
            SetAimRange(eRange, iChannel);

            // measure reference voltages
            double dActualHVMeasure = 0;
            // Low ranges use the F6080 DC supply at a DAC code; high ranges use front-panel source
            // 0.
            if ((eRange == EAIMRange._p25) || (eRange == EAIMRange._2p5))
            {
                long lDAC;
                // For _p25: (0.2 / 0.625) * 32767 + 32768 = 43253.44, truncated to 43253. For
                // _2p5: 0.2 * 32767 + 32768 gives 39321.
                lDAC = (int)((dAdcBit0 / dDacScale) * 32767 + 32768);

                // A reading of exactly 0 is treated as the DAC voltage not being present.
                dActualHVMeasure = m_oF6080Channel.GetDCMeterLowVoltage(iRevision, (int)lDAC, iCount);
                if (dActualHVMeasure == 0)
                {
                    NotifyUser(LocalizedStrings.SR.Cal_AIMCalibration_ErrorDACVoltage, true);
                    return false;
                }
            }
            else if ((eRange == EAIMRange._25) || (eRange == EAIMRange._250))
            {
                // The amplitude is dAdcBit0 volts, followed by a 2 s settle. Unlike the low
                // ranges, there is no zero check.
                FpSourceNumericValue(0, dAdcBit0, 0);
                TurnSourcesOn(0);
                Delay(2000);
                dActualHVMeasure = m_oF6080Channel.GetHighVoltageMeasurement(iRevision);
            }
            dDCVolts[iChannel] = dActualHVMeasure;
            UpdateProgressBars();

            // get ADC RAW data
            long lLongTotal = 0;
            // Twenty samples 2 ms apart. The long total prevents overflow of the sum.
            for (int i = 0; i < iSampleCount; i++)
            {
               lLongTotal += GetAimData(lStartAdd);
               Delay(2);
            }

            // Integer division truncates. For example, a total of 420019 gives 21000.
            iRawData[iChannel] = (int)(lLongTotal / iSampleCount);


            //turn off the source if this is the second range
            if ((eRange == EAIMRange._25) || (eRange == EAIMRange._250))
            {
                // The source is switched off before the raw-count check, so it is also off when
                // that check fails.
                TurnSourcesOff(0);
                Delay(2000);
            }

            // Counts below 1000 stop the capture with a check-logic-input message, before any
            // counter or log entry.
            if (iRawData[iChannel] < iMinAimCount)
            {
                NotifyUser(string.Format(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_CheckLogicInput, iChannel + 1), false);
                return false;
            }

            UpdateProgressBars();


            // get EEPROM CONSTANTS. offset
            for (int i = iStart; i <= iStop; i += 4)
            {
                // Reads eight words at iStart, iStart + 4, up to iStop = iStart + 28, one per
                // channel. The Int16 cast keeps negative offsets. For _p25 these are words 50 to
                // 78, and channel 2 is word 58.
                int iReadOffset = (Int16)m_oEEPROMDev.ReadEEPROM((uint)ciAIMBoardAddr, (ushort)i);
                if (i == iStart + 0)
                {
                    iThreeTest1[0] = iReadOffset;
                }
                else if (i == iStart + 4)
                {
                    iThreeTest1[1] = iReadOffset;
                }
                else if (i == iStart + 8)
                {
                    iThreeTest1[2] = iReadOffset;
                }
                else if (i == iStart + 12)
                {
                    iThreeTest1[3] = iReadOffset;
                }
                else if (i == iStart + 16)
                {
                    iThreeTest1[4] = iReadOffset;
                }
                else if (i == iStart + 20)
                {
                    iThreeTest1[5] = iReadOffset;
                }
                else if (i == iStart + 24)
                {
                    iThreeTest1[6] = iReadOffset;
                }
                else if (i == iStop)
                {
                    iThreeTest1[7] = iReadOffset;
                }

            }

            UpdateProgressBars();


            // get EEPROM CONSTANTS. RATIO LOW3 RANGE CONFIGURATION
            for (int i = iRLLo3; i <= iSLLo3; i += 4)
            {
                // Ratio words are kept unsigned, without the Int16 cast used for offsets.
                int iTempValue = m_oEEPROMDev.ReadEEPROM((uint)ciAIMBoardAddr, (ushort)i);
                if (i == iRLLo3 + 0)
                {
                    iThreeTest2[0] = iTempValue;
                }
                else if (i == iRLLo3 + 4)
                {
                    iThreeTest2[1] = iTempValue;
                }
                else if (i == iRLLo3 + 8)
                {
                    iThreeTest2[2] = iTempValue;
                }
                else if (i == iRLLo3 + 12)
                {
                    iThreeTest2[3] = iTempValue;
                }
                else if (i == iRLLo3 + 16)
                {
                    iThreeTest2[4] = iTempValue;
                }
                else if (i == iRLLo3 + 20)
                {
                    iThreeTest2[5] = iTempValue;
                }
                else if (i == iRLLo3 + 24)
                {
                    iThreeTest2[6] = iTempValue;
                }
                else if (i == iSLLo3)
                {
                    iThreeTest2[7] = iTempValue;
                }
            }

            //then, compare RAW data to EEPROM offset
            dAdcData[iChannel] = (float)iRawData[iChannel] - iThreeTest1[iChannel];
            // volts = (raw - offset) * ratio * scale. For example, on _p25: (21000 - 100) * 11520
            // * 1e-9 = 0.240768.
            dAdcData[iChannel] *= iThreeTest2[iChannel];
            dAdcData[iChannel] *= dRunLevelCfg;

            // The difference is positive when the ADC reads higher than the reference.
            dAdcDiff[iChannel] = dAdcData[iChannel] - dDCVolts[iChannel];

            //setup the data logger worksheet
            int iWorksheet = (eMode == ETestingMode.AsFound) ? 12 : 13;

            //clear the cells for first new data
            bool bFirstEntry = false;
            // Only the first capture of each mode sets bFirstEntry, whichever range or channel
            // that happens to be.
            if (m_bFirstAsFoundTest && (eMode == ETestingMode.AsFound))
            {
                m_bFirstAsFoundTest = false;
                bFirstEntry = true;
            }

            if (m_bFirstAsCalibTest && (eMode == ETestingMode.AsCalibrated))
            {
                m_bFirstAsCalibTest = false;
                bFirstEntry = true;
            }

            if (bFirstEntry)
            {
                // clear test history and set date
                SaveWorksheetTestHistory(iWorksheet, 7, 3, 44, 6);
                // The date goes to row 7, column 3 after SaveWorksheetTestHistory has handled that
                // region.
                m_oWorkbook.WriteCell(System.DateTime.Now, iWorksheet, 7, 3, ECellOptions.Normal, m_sDateFormat);

                // Blanks all eight channel rows of the four range blocks, starting at rows 10, 21,
                // 32 and 43, matching the iResultIndex bases.
                for (int i = 0; i < ciAIMChannelCount; i++)
                {
                    m_oWorkbook.WriteCell("", iWorksheet, 10 + i, 3, ECellOptions.Normal);        // nominal voltage
                    m_oWorkbook.WriteCell("", iWorksheet, 10 + i, 5, ECellOptions.Normal);        // measured voltage
                    m_oWorkbook.WriteCell("", iWorksheet, 10 + i, 7, ECellOptions.Normal);        // % error

                    m_oWorkbook.WriteCell("", iWorksheet, 21 + i, 3, ECellOptions.Normal);        // nominal voltage
                    m_oWorkbook.WriteCell("", iWorksheet, 21 + i, 5, ECellOptions.Normal);        // measured voltage
                    m_oWorkbook.WriteCell("", iWorksheet, 21 + i, 7, ECellOptions.Normal);        // % error

                    m_oWorkbook.WriteCell("", iWorksheet, 32 + i, 3, ECellOptions.Normal);        // nominal voltage
                    m_oWorkbook.WriteCell("", iWorksheet, 32 + i, 5, ECellOptions.Normal);        // measured voltage
                    m_oWorkbook.WriteCell("", iWorksheet, 32 + i, 7, ECellOptions.Normal);        // % error

                    m_oWorkbook.WriteCell("", iWorksheet, 43 + i, 3, ECellOptions.Normal);        // nominal voltage
                    m_oWorkbook.WriteCell("", iWorksheet, 43 + i, 5, ECellOptions.Normal);        // measured voltage
                    m_oWorkbook.WriteCell("", iWorksheet, 43 + i, 7, ECellOptions.Normal);        // % error
                }
            }

            // now write new data

            sFormat = "0.000000";
            // Row is the range base plus the channel. Columns 3, 5 and 7 take reference, measured
            // and difference.
            m_oWorkbook.WriteCell(dDCVolts[iChannel], iWorksheet, iResultIndex + iChannel, 3, ECellOptions.Bold, sFormat);
            m_oWorkbook.WriteCell(dAdcData[iChannel], iWorksheet, iResultIndex + iChannel, 5, ECellOptions.Bold, sFormat);
            m_oWorkbook.WriteCell(dAdcDiff[iChannel], iWorksheet, iResultIndex + iChannel, 7, ECellOptions.Bold, sFormat);

            // Pass or fail comes from column 8 of the same row, read back from the workbook after
            // the writes above.
            bPassFail = IsDataPass(m_oWorkbook.ReadCell(iWorksheet, iResultIndex + iChannel, 8));
            if (bPassFail)
            {
                IncrementPassedTestCount();
                bOutOfSpec = false;
            }
            else
            {
                IncrementFailedTestCount();
                bOutOfSpec = true;
            }

            // iResultIndex is reused: from here it selects the result item, range base 0, 8, 16 or
            // 24 plus the channel.
            iResultIndex = iInitScala + iChannel;

            if (eMode == ETestingMode.AsFound)
            {
                m_oCalibrationResultItem[iResultIndex].AsFound = GetPassFail(bPassFail);
            }
            else
            {
                // IsCalibrated is set only by the As Calibrated capture.
                m_oCalibrationResultItem[iResultIndex].IsCalibrated = true;
                m_oCalibrationResultItem[iResultIndex].AsCalibrated = GetPassFail(bPassFail);
            }

            string sModeStr = (eMode == ETestingMode.AsFound) ? LocalizedStrings.SR.Cal_AsFound : LocalizedStrings.SR.Cal_AsCalibrated;

            // The log line uses the 0-based channel, unlike the 1-based channel in user messages.
            m_oCalLog.LogInfoTestResults(ECalibrationTestType.AIM,
                string.Format(LocalizedStrings.SR.Cal_AIMCalibration_LogChannel, iChannel, sModeStr),
                string.Format(LocalizedStrings.SR.Cal_AIMCalibration_LogResults, RangeString(eRange), dActualHVMeasure.ToString("0.00000"), dAdcData[iChannel].ToString("0.00000"), dAdcDiff[iChannel].ToString("0.00000")),
                bPassFail ? EPassFail.Pass : EPassFail.Fail);

            UpdateProgressBars();

            return true;
        }
        private static EPassFail GetPassFail(bool bPass)
        {
            return (bPass) ? EPassFail.Pass : EPassFail.Fail;
        }

        //
        // METHOD: CalibrateAIMChannel()
        //
        private bool CalibrateAIMChannel(EAIMRange eAIMRange, int iChannel)
        {
            // Drives three steps (0 minus, 1 zero, 2 plus), averaging eight raw reads at each.
            // Gain is the volt span divided by the raw span. Offset is the zero-step raw count
            // minus zero volts divided by gain. It returns false before any EEPROM write if a
            // voltage, raw count, gain or offset check fails, and writes the offset and the scaled
            // gain only when all pass.
            double[] dAdcVoltage = new double[3];
            double[] dPpmGainTemp = new double[4] { 0, 0, 0, 0 };
            int[] iOffsetTemp = new int[4] { 0, 0, 0, 0 };

            int iEEProm;
            int iTotalRangeCount;

            double dVoltLimitLo;
            double dExpGain = 0;
            double dPpmDiff;
            long lAdcRaw = 0;
            long lAdcRawMin = 0;
            long lAdcRawMax = 0;
            double dMinPpmGain;
            double dMaxRawTest = 0;
            double dOffset;
            double dGainPercent;
            double dDacScale = 0;
            int iResRevision = 0;
            int iCount = 0;
            int iTest = 0;
            int iOffset = 0;
            int iScaleFactor = 0;
            int iExponent = 0;


            // 128 is 0x80, so the raw register is ciAIMBoardAddr + 0x80 + channel * 4. After
            // subtracting 0x80 it also serves as the EEPROM channel offset.
            int iStart = 128 + (iChannel * 4);

            switch (eAIMRange)
            {
                case EAIMRange._p25:
                    // Each range writes one code to every channel field. 0x5555 repeats 01, 0xAAAA
                    // repeats 10 and 0xFFFF repeats 11.
                    RegWrite16((long)(ciAIMRangeReg), 0);

                    dVoltLimitLo = .25 * Math.Sqrt(2.0);
                    // A fixed 0.28 here, where the other ranges use 0.8 times the limit, which
                    // would be about 0.283.
                    dMaxRawTest = .28;      // max test voltage for .25 range

                    dExpGain = .151;

                    iResRevision = 7;
                    dDacScale = .625;       // max voltage for .25 range from F6013 (DC) one of two aux supplies out
                    iCount = 1;

                    iScaleFactor = 0;
                    iExponent = -9;
                    break;
                case EAIMRange._2p5:
                    RegWrite16((long)(ciAIMRangeReg), 0x5555);

                    dVoltLimitLo = 2.5 * Math.Sqrt(2.0);
                    dMaxRawTest = .8 * dVoltLimitLo;    // max test voltage for 2.5 range

                    dExpGain = 1.51;

                    iResRevision = 3;
                    dDacScale = 10;         // max voltage for 2.5 range from F6013 (DC)
                    iCount = 2;

                    iScaleFactor = 1;
                    iExponent = -8;
                    break;
                case EAIMRange._25:
                    RegWrite16((long)(ciAIMRangeReg), 0xAAAA);

                    // 25 * sqrt(2) is about 35.36, giving a test level of about 28.28. The high
                    // ranges leave dDacScale, iResRevision and iCount at 0, which only the
                    // low-range path reads.
                    dVoltLimitLo = 25.0 * Math.Sqrt(2.0);
                    dMaxRawTest = .8 * dVoltLimitLo;    // max test voltage for 25 range

                    dExpGain = 15.1;

                    iScaleFactor = 2;
                    iExponent = -7;
                    break;
                case EAIMRange._250:
                    RegWrite16((long)(ciAIMRangeReg), 0xFFFF);

                    dVoltLimitLo = 250.0 * Math.Sqrt(2.0);
                    dMaxRawTest = .8 * dVoltLimitLo;    // max test voltage for 250 range

                    dExpGain = 151;

                    iScaleFactor = 3;
                    iExponent = -6;
                    break;
            }

            SetCurrentTestProgressBar(3);

            // 65536 counts, so the divisor below is 65535.
            iTotalRangeCount = (1 << 16);               // from -2^15 to +2^15

            // For _p25: 0.151 * 5 / 65535 is about 1.152e-5 volts per count. The measured gain
            // must fall within ±1% of this.
            dMinPpmGain = dExpGain * 5 / (iTotalRangeCount - 1);

            // get Voltages to calibrate the AIM
            for (int i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0:
                        NotifyUser(string.Format(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_Calibrating, iChannel + 1, RangeString(eAIMRange), Obsaro.F6.LocalizedStrings.SR.Cal_Minus), false);
                        break;
                    case 1:
                        NotifyUser(string.Format(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_Calibrating, iChannel + 1, RangeString(eAIMRange), Obsaro.F6.LocalizedStrings.SR.Cal_Offset), false);
                        break;
                    case 2:
                        NotifyUser(string.Format(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_Calibrating, iChannel + 1, RangeString(eAIMRange), Obsaro.F6.LocalizedStrings.SR.Cal_Plus), false);
                        break;
                }

                // The front-panel amplitude is the full test level for steps 0 and 2, and zero for
                // step 1.
                iTest = (i == 1) ? 0 : 1;

                // here, need to set the F6013 to v1 (0.25g,2.5g) or g1 (25g,250g) and f1 (after setting range)
                // then change level to just below limit, and then confirm F6080 voltage
                if ((eAIMRange == EAIMRange._p25) || (eAIMRange == EAIMRange._2p5))
                {
                    //will be toggling between +/- range with the F6080 cards DC supply
                    double dVSource = ((i - 1) * dMaxRawTest);

                    // For _p25 with 0.28 V: step 0 gives 18088, step 1 gives 32768 and step 2
                    // gives 47447 after truncation.
                    int lDAC = (int)((dVSource / dDacScale) * 32767 + 32768);

                    // get the voltage, takes 10 readings and averages them
                    dAdcVoltage[i] = m_oF6080Channel.GetDCMeterLowVoltage(iResRevision, (int)lDAC, iCount);
                    // A zero reading aborts calibration with an error before any EEPROM write.
                    if (dAdcVoltage[i] == 0)
                    {
                        NotifyUser(LocalizedStrings.SR.Cal_AIMCalibration_ErrorNoDAC, true);
                        return false;
                    }
                }
                else
                {
                    // range changed and frequency adjustment needed
                    if (i == 0)     // minus
                    {
                        // The frequency is stepped down before the minus step and back up before
                        // the zero step. The plus step leaves it unchanged.
                        m_oCalibUtil.FrequencyUpDown(0, EFrequencyDirection.down);
                    }
                    else if (i == 1)     // limited minus range
                    {
                        m_oCalibUtil.FrequencyUpDown(0, EFrequencyDirection.up);
                    }

                    if (eAIMRange == EAIMRange._25)
                    {
                        // get the voltage, takes 10 readings and averages them
                        FpSourceNumericValue(0, iTest * dMaxRawTest, 0);
                        TurnSourcesOn(0);
                        Delay(2000);
                        // 25 V uses measurement revision 5 with a 2 s settle. 250 V below uses
                        // revision 1 with no settle before measuring.
                        dAdcVoltage[i] = m_oF6080Channel.GetHighVoltageMeasurement(5);
                    }
                    else if (eAIMRange == EAIMRange._250)
                    {
                        if (i == 0)     // minus
                        {
                            // Two range-up steps at the minus step. They are undone after the plus
                            // step, or by StepAim250RangeDown if a check fails first.
                            m_oCalibUtil.RangeUpDown(0, ERangeDirection.up);
                            Delay(1000);
                            m_oCalibUtil.RangeUpDown(0, ERangeDirection.up);
                            Delay(1000);
                        }

                        // get the voltage, takes 10 readings and averages them
                        FpSourceNumericValue(0, iTest * dMaxRawTest, 0);
                        TurnSourcesOn(0);
                        dAdcVoltage[i] = m_oF6080Channel.GetHighVoltageMeasurement(1);                 
                    }
                }
                

                // take data from the AIM, just write address, no value needed
                lAdcRaw = 0;
                // Eight reads 100 ms apart. The Int16 cast makes the register word signed, so
                // minus readings average as negative counts.
                for (int k = 0; k < 8; k++)
                {
                    Delay(100);

                    Int16 iWordData = (Int16)RegRead16(ciAIMBoardAddr + iStart);
                    lAdcRaw += iWordData;
                }

                // Integer division truncates toward zero, so -160003 / 8 gives -20000.
                lAdcRaw /= 8;

                // High ranges switch the source off after every step, with a 1 s settle.
                if ((eAIMRange != EAIMRange._p25) && (eAIMRange != EAIMRange._2p5))
                {
                    TurnSourcesOff(0);
                    Delay(1000);
                    if ((eAIMRange == EAIMRange._250) && (i == 2))     // plus
                    {
                        m_oCalibUtil.RangeUpDown(0, ERangeDirection.down);
                        Delay(1000);
                        m_oCalibUtil.RangeUpDown(0, ERangeDirection.down);
                        Delay(1000);
                    }
                }

                // make sure we got the right voltage (only for minus and plus cycle)
                if (i != 1)
                {
                    // Only the minus and plus voltages are checked. IsThisVoltageOk would return
                    // false for step 1.
                    if (IsThisVoltageOk(dMaxRawTest, dAdcVoltage[i], i) == false)
                    {
                        // Before step 2 the two 250 V range-up steps are still in effect, so they
                        // are undone before returning.
                        if ((eAIMRange == EAIMRange._250) && (i != 2))
                        {
                            StepAim250RangeDown();
                        }
                        NotifyUser(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_ErrorMeasurement, true);
                        return false;
                    }
                }

                // give it a little average after turning on the source.
                Delay(1000);
                // High ranges wait 4 s in total here; low ranges wait 1 s.
                if ((eAIMRange == EAIMRange._25) || (eAIMRange == EAIMRange._250))
                {
                    Delay(3000);
                }

                // make sure we got the right raw data only in plus and minus
                if ((i == 0) || (i == 2))
                {
                    // Minus and plus averages closer to zero than 20000 counts abort calibration.
                    if (IsThisRawDataOK(lAdcRaw) == false)
                    {
                        if ((eAIMRange == EAIMRange._250) && (i != 2))
                        {
                            StepAim250RangeDown();
                        }
                        NotifyUser(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_ErrorRawData, true);
                        return false;
                    }
                }

                if (i == 0)             // capture minus data only for offset
                {
                    lAdcRawMin = lAdcRaw;
                }

                if (i == 1)             // capture offset data
                {
                    iOffset = (int)lAdcRaw;
                }

                if (i == 2)             // capture plus data needed for Gain calulation
                {
                    lAdcRawMax = lAdcRaw;

                    // calculate gain ppm = (V_actual_max - V_actual_min)/(RAW_values_max - RAW_min)
                    if (lAdcRawMax != lAdcRawMin)
                    {
                        // For example, -0.2828 V at raw -24500 and 0.2828 V at raw 24600 give
                        // 0.5656 / 49100, about 1.152e-5, which is within 1% for _p25.
                        dPpmGainTemp[iScaleFactor] = (dAdcVoltage[2] - dAdcVoltage[0]) / (lAdcRawMax - lAdcRawMin);

                        dPpmDiff = dPpmGainTemp[iScaleFactor] - dMinPpmGain;
                        dGainPercent = (dPpmDiff / dMinPpmGain) * 100;
                    }
                    else
                    {
                        // Equal raw spans force dGainPercent to 100, so the check below rejects
                        // them.
                        dPpmGainTemp[iScaleFactor] = dMinPpmGain;
                        dGainPercent = 100;
                    }

                    // test that the ppm equals approached desired number
                    if ((dGainPercent > 1.0) || (dGainPercent < -1.0))
                    {
                        // This rejection returns without a user message.
                        return false;
                    }

                    // calculate offset = RAW_values_offset_Zero - voltage_actual_offset_Zero/CALCULATED_ppm
                    if ((iOffset - (dAdcVoltage[1] / dPpmGainTemp[iScaleFactor])) > 32767)
                    {
                        // Offsets above 32767 counts do not fit the 16-bit EEPROM word.
                        NotifyUser(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_ErrorInitialOffset, false);
                        return false;
                    }

                    // The cast truncates toward zero.
                    iOffsetTemp[iScaleFactor] = (int)(iOffset - (dAdcVoltage[1] / dPpmGainTemp[iScaleFactor]));

                    // As a percentage of 32768 counts, ±1% allows about ±327. An offset of 300
                    // gives 0.92% and passes; 330 gives 1.01% and fails.
                    dOffset = (iOffsetTemp[iScaleFactor] / 32768.0);
                    dOffset *= 100;
                    if ((dOffset > 1.0) || (dOffset < -1.0))
                    {
                        NotifyUser(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_ErrorOffsetOutofBounds, false);

                        return false;
                    }
                }

                UpdateProgressBars();
            }

            // For channel 2 on the 25 V range: 50 + 8 + 2 = 60, the word CaptureAIMData reads as
            // that channel's offset.
            iEEProm = 50 + iStart - 0x80 + iScaleFactor;
            if (m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.AIM, (uint)ciAIMBoardAddr, (ushort)(iEEProm), iOffsetTemp[iScaleFactor]) == false)
            {
                NotifyUser(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_ErrorWritingEEPROM, false);
                return false;
            }

            // computing and stroing the run level configuration on EEPROM
            double dDigitalValue;

            // Dividing by 10^iExponent scales the gain to an integer. For _p25, 1.15206e-5 / 1e-9
            // gives about 11520, and CaptureAIMData multiplies it back by 1e-9.
            dDigitalValue = dPpmGainTemp[iScaleFactor] / Math.Pow(10, iExponent);      // change to exponent

            // The ratio word sits 32 words above the offset word.
            iEEProm = 82 + iStart - 0x80 + iScaleFactor;
            if (m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.AIM, (uint)ciAIMBoardAddr, (ushort)(iEEProm), (int)dDigitalValue) == false)
            {
                NotifyUser(Obsaro.F6.LocalizedStrings.SR.Cal_AIMCalibration_ErrorWritingEEPROM, false);
                return false;
            }

            return true;
        }

        //
        // METHOD: WriteAIMEEProm()
        //
        private bool WriteAIMEEProm(bool bPassedTest, int iChannel)
        {
            // A pass writes only the revision word and leaves the stored offsets as they are. The
            // result is the EEPROM write's success.
            if (bPassedTest)
            {
                return m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.AIM, (uint)ciAIMBoardAddr, ciRevLocation, ciCalRevision);
            }

            // A fail first clears the revision word and stops at the first EEPROM write that
            // reports failure.
            if (m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.AIM, (uint)ciAIMBoardAddr, ciRevLocation, 0) == false)
            {
                return false;
            }

            // Only the failing channel's offsets are zeroed, at 50 + channel * 4 + range index,
            // where CalibrateAIMChannel writes them.
            for (ushort usLocation = (ushort)(50 + iChannel * 4); usLocation < 54 + iChannel * 4; usLocation++)
            {
                if (m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.AIM, (uint)ciAIMBoardAddr, usLocation, 0) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Two range-down steps 1 s apart, undoing the two range-up steps taken at the 250 V minus
        /// step.
        /// </summary>
        private void StepAim250RangeDown()
        {
            m_oCalibUtil.RangeUpDown(0, ERangeDirection.down);
            Delay(1000);
            m_oCalibUtil.RangeUpDown(0, ERangeDirection.down);
            Delay(1000);
        }

        //
        // MTHOD: IsThisVoltageOK()
        //
        private bool IsThisVoltageOk(double dLimit, double dSrcV, int iExpect)
        {
            // Accepts ±5% around the expected level. For a limit of 2.828, the minus step must
            // read between -2.969 and -2.687.
            double dTest = 0.05;
            bool bPass = false;

            // Any iExpect other than 0 or 2 leaves bPass false.
            switch (iExpect)
            {
                case 0:
                    if ((dSrcV > -dLimit * (1 + dTest)) && (dSrcV < -dLimit * (1 - dTest)))
                    {
                        bPass = true;
                    }
                    break;
                case 2:
                    if ((dSrcV < dLimit * (1 + dTest)) && (dSrcV > dLimit * (1 - dTest)))
                    {
                        bPass = true;
                    }
                    break;
            }

            return bPass;
        }

        //
        // MTHOD: IsThisRawDataOK()
        //
        private bool IsThisRawDataOK(long lData)
        {
            // Averages with magnitude below 20000 counts are rejected, so the test levels must
            // drive the ADC well away from zero.
            if (Math.Abs(lData) < 20000)    // if near zero crossing, data needs to be rechecked.
            {
                return false;
            }

            return true;
        }

        //F6163 logic card, four ranges for each channel of 8 
        //F6160 range logic for the backplane, four ranges for each channel or 16
        //(020)AIM range word(two bits per channel.
        //value = 0xC000 = 49152 << channel
        //value = 0x2000 = 8192 << channel
        //value = 0x5555
        //000b = 0.25V (Low1)
        //001b = 2.5V (Low 2)
        //010b = 25.0V(high 1)
        //011b = 250V (high 2)
        private void SetAimRange(EAIMRange eRange, int iChannel)
        {
            // Range code 0 to 3 is shifted by twice the channel index. For example, channel 3 on
            // 25 V gives 2 << 6 = 0x80. An unknown range leaves code 0.
            int iAimRange = 0;
            switch (eRange)
            {
                case EAIMRange._p25:
                    iAimRange = 0;
                    break;
                case EAIMRange._2p5:
                    iAimRange = 1;
                    break;
                case EAIMRange._25:
                    iAimRange = 2;
                    break;
                case EAIMRange._250:
                    iAimRange = 3;
                    break;
            }
            switch (iChannel)
            {
                case 0:
                    iAimRange = iAimRange;
                    break;
                case 1:
                    iAimRange = iAimRange << 2;
                    break;
                case 2:
                    iAimRange = iAimRange << 4;
                    break;
                case 3:
                    iAimRange = iAimRange << 6;
                    break;
                case 4:
                    iAimRange = iAimRange << 8;
                    break;
                case 5:
                    iAimRange = iAimRange << 10;
                    break;
                case 6:
                    iAimRange = iAimRange << 12;
                    break;
                case 7:
                    // These constants equal 3 << 14 and 2 << 14, the same values the shift in the
                    // else branch gives.
                    if (eRange == EAIMRange._250)
                    {
                        iAimRange = 0xC000;
                    }
                    else if (eRange == EAIMRange._25)
                    {
                        iAimRange = 0x8000;
                    }
                    else
                    {
                        iAimRange = iAimRange << 14;
                    }
                    break;
            }

            // The whole word is written, so every other channel's field becomes 0, the .25 V code.
            RegWrite16((long)(ciAIMRangeReg), iAimRange);
        }

        //
        // METHOD: RangeString()
        //
        private string RangeString(EAIMRange eRange)
        {
            // Used in messages and log lines; _invalidrange gives an empty string.
            switch (eRange)
            {
                case EAIMRange._p25: return ".25V";
                case EAIMRange._2p5: return "2.5V";
                case EAIMRange._25: return "25V";
                case EAIMRange._250: return "250V";
                default: return string.Empty;
            } 
        }


        //
        // METHOD: MeasureAimRawData()
        //
        private double MeasureAimRawData(long AccOffset)
        {
            // Scales a 16-bit read so that 32767 maps to 3.75. The read is not sign-converted
            // before the division.
            return (double)(RegRead16(ciAIMBoardAddr + AccOffset)) / 32767 * 2.5 * 1.5;
        }

        //
        // METHOD: GetAimData()
        //
        private int GetAimData(long lAccOffset)
        {
            // Adds the bus base to a board offset, so 0xC080 + channel * 4 reads the same register
            // as CalibrateAIMChannel.
            long lOffset = ciVme + lAccOffset;

            // The word is returned without a signed conversion, as CaptureAIMData's minimum-count
            // check expects.
            return (int)RegRead16(lOffset);
        }

        /// <summary>
        /// Each register access sends one 16-bit, non-continuous protocol command over the F6150
        /// channel.
        /// </summary>
        private uint RegRead16(long address)
        {
            MemoryRead oMemoryRead = new MemoryRead();
            oMemoryRead.Address = (uint)address;
            oMemoryRead.DataType = EDataType.shortInt;
            oMemoryRead.Continuous = false;

            oMemoryRead.Execute(m_oF6150Channel);
            return oMemoryRead.Data;
        }

        private void RegWrite16(long address, int iData)
        {
            MemoryWrite oMemoryWrite = new MemoryWrite();
            oMemoryWrite.Address = (uint)address;
            oMemoryWrite.DataType = EDataType.shortInt;
            oMemoryWrite.Continuous = false;
            oMemoryWrite.Data = (uint)iData;

            oMemoryWrite.Execute(m_oF6150Channel);
        }

        /// <summary>
        /// Sends an OR of iData into the 16-bit register as a single protocol command.
        /// </summary>
        private void RegOr16(long address, int iData)
        {
            MemoryLogicalOr oMemoryOr = new MemoryLogicalOr();
            oMemoryOr.Address = (uint)address;
            oMemoryOr.DataType = EDataType.shortInt;
            oMemoryOr.Continuous = false;
            oMemoryOr.Data = (uint)iData;

            oMemoryOr.Execute(m_oF6150Channel);
        }

        /// <summary>
        /// Sends an AND of iData into the 16-bit register as a single protocol command.
        /// </summary>
        private void RegAnd16(long address, int iData)
        {
            MemoryLogicalAnd oMemoryAnd = new MemoryLogicalAnd();
            oMemoryAnd.Address = (uint)address;
            oMemoryAnd.DataType = EDataType.shortInt;
            oMemoryAnd.Continuous = false;
            oMemoryAnd.Data = (uint)iData;

            oMemoryAnd.Execute(m_oF6150Channel);
        }

        /// <summary>
        /// Amplitude and phase are sent as integer millionths, truncated. For example, 28.2842712 V
        /// is sent as 28284271.
        /// </summary>
        private void FpSourceNumericValue(int iSrcIndex, double dAmplitude, double dPhase)
        {
            FrontPanelSourceNumericValue oSrcNValue = new FrontPanelSourceNumericValue();

            oSrcNValue.SourceIndex = (short)iSrcIndex;
            oSrcNValue.Amplitude = (int)(dAmplitude * 1e6);
            oSrcNValue.Phase = (int)(dPhase * 1e6);

            oSrcNValue.Execute(m_oF6150Channel);
        }

    }
}
