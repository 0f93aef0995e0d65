/*
 * Runs the DC meter part of calibration. For each selected voltage range (12.5, 5 and 0.5) and
 * current range (25 mA, 10 mA and 1 mA) it drives a known level from the F6080 channel, reads the
 * F6150 DC board ADC, and grades the pair against a 0.05% limit. AssembleTests builds at most two
 * groups, one of voltage ranges and one of current ranges. PrepareCalibration prompts for the
 * matching connection, and ContinueCalibration takes each range through an as-found reading, an
 * optional two-point calibration, a reboot and an as-calibrated reading. Calibration derives an
 * ADC offset and gain and checks them twice. It then stores them as four 16-bit EEPROM words per
 * range, which the reading methods load back into the ADC before every conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Obsaro.Infrastructure;
using Obsaro.F6.Protocol;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Communications;

namespace Obsaro.F6.Calibration
{
    /// <summary>
    /// Holds no state beyond constants; every method works through the base-class members
    /// (channels, workbook, EEPROM device, result items, log) and the board address below.
    /// </summary>
    class DCMeterCalibration : CalibrationTest
    {
        /// <summary>
        /// Carries the ranges one test group covers. AssembleTests fills each instance with only
        /// voltage types or only current types, which PrepareCalibration relies on when it inspects
        /// just the first entry.
        /// </summary>
        public class DCTestParams : TestParams
        {
            public List<EDCTestType> eTestTypes { get; set; }

            public DCTestParams(List<EDCTestType> oTestTypes) : base()
            {
                eTestTypes = oTestTypes;
            }
        }
        /// <summary>
        /// Number of conversions averaged on the 0.5 range; the 12.5 and 5 ranges take a single
        /// reading.
        /// </summary>
        private const int ciLowVoltageTestIterations = 10;
        /// <summary>
        /// Number of conversions averaged on the 1 mA range; the 25 mA and 10 mA ranges take a
        /// single reading.
        /// </summary>
        private const int ciLowAmpTestIterations = 10;
        /// <summary>
        /// Tolerance in percent, not a fraction: NumOutOfSpec multiplies the relative error by 100
        /// before comparing, so 0.05 means 0.05%, the same limit VoltageOutOfRange writes as
        /// 0.0005.
        /// </summary>
        private const double cdVoltageError = 0.05;
        private const double cdAmperageError = 0.05;
        /// <summary>
        /// Board address passed both to the EEPROM reads and writes of the stored corrections and
        /// to every ADC command.
        /// </summary>
        private const int iDCBoardAddr = 0x3800840C;
        /// <summary>
        /// Seven places matches the seven decimals of sDCMeterFormat, so the value that is graded
        /// is the same value written to the workbook and the log.
        /// </summary>
        private const int iDecimalPlacesToRound = 7;
        private const string sDCMeterFormat = "0.0000000";
        #region Constructor
        public DCMeterCalibration(FChannel oF6150Channel, F6080IO oF6080Channel, CalWorkbook oWorkbook, CalibrationOptions oCalOptions, CalibrationLog oCalLog)
            : base(oF6150Channel, oF6080Channel, oWorkbook, oCalOptions, oCalLog)
        {
        }
        #endregion
        #region Overridden Base-Class Methods
        /// <summary>
        /// Returns zero, one or two groups: none when DC meter evaluation is off, otherwise a
        /// voltage group and a current group, each added only if at least one of its ranges is
        /// selected. Ranges keep the fixed order from highest to lowest, e.g. selecting 0.5 V and
        /// 25 mA yields one group holding _p5V and one holding _25ma.
        /// </summary>
        public override List<TestGroup> AssembleTests()
        {
            List<TestGroup> oToReturn = new List<TestGroup>();
            if (m_oCalOptions.EvalAndCalDCMeter)
            {
                //we separate the voltage tests/amp tests in case the user selects half-out-of-range selections in AIM creation. It's easier from a bookkeeping/table point-of-view
                //to do it this way
                List<EDCTestType> voltageTypes = new List<EDCTestType>();
                if (m_oCalOptions.bDC12p5Volts)
                {
                    voltageTypes.Add(EDCTestType._12p5V);
                }
                if (m_oCalOptions.bDC5Volts)
                {
                    voltageTypes.Add(EDCTestType._5V);
                }
                if (m_oCalOptions.bDCp5Volts)
                {
                    voltageTypes.Add(EDCTestType._p5V);
                }
                // An empty list is never added, which matters because PrepareCalibration indexes
                // eTestTypes[0].
                if (voltageTypes.Count > 0)
                {
                    oToReturn.Add(InitTestGroup(voltageTypes));
                }

                List<EDCTestType> ampTypes = new List<EDCTestType>();
                if (m_oCalOptions.bDC25ma)
                {
                    ampTypes.Add(EDCTestType._25ma);
                }
                if (m_oCalOptions.bDC10ma)
                {
                    ampTypes.Add(EDCTestType._10ma);
                }
                if (m_oCalOptions.bDC1ma)
                {
                    ampTypes.Add(EDCTestType._1ma);
                }
                if (ampTypes.Count > 0)
                {
                    oToReturn.Add(InitTestGroup(ampTypes));
                }
            }
            return oToReturn;
        }

        /// <summary>
        /// Each group points back to this object as its test and owns its own parameter list.
        /// </summary>
        private TestGroup InitTestGroup(List<EDCTestType> eTestTypes)
        {
            return new TestGroup
            {
                oCalibrationTest = this,
                oTestParams = new DCTestParams(eTestTypes)
            };
        }

        protected override void SetupCalibrationResult()
        {
            // Six result slots, one per range, addressed by the EDCResultIndex values chosen in
            // the two capture methods; the count is set before InitializeCalibrationResult runs.
            CalibrationResultsCount = 6;
            InitializeCalibrationResult();
        }

        /// <summary>
        /// Stores the worker and returns without prompting when there is no group or no parameters.
        /// Otherwise it configures the AIM and asks the user to connect either the voltage or the
        /// current leads.
        /// </summary>
        public override void PrepareCalibration(BackgroundWorker oBackgroundWorker, TestGroup oTestGroup)
        {
            m_oBackgroundWorker = oBackgroundWorker;
            if (oTestGroup == null || oTestGroup.oTestParams == null)
            {
                return;
            }
            m_oCalibUtil.ConfigureAIM();

            DCTestParams oParams = (DCTestParams)oTestGroup.oTestParams;
            // Only the first range is checked because every group from AssembleTests is all
            // voltage or all current.
            if (IsVoltageCalibration(oParams.eTestTypes[0]))
            {
                InitVoltageCalibration();
            }
            else
            {
                InitAmpCalibration();
            }
        }

        /// <summary>
        /// Handles the ranges in list order. The as-found grade decides whether to calibrate: with
        /// bCalDCMeterOutOfSpec set, only failing ranges are calibrated; with it clear, every range
        /// is. A calibrated range is followed by a reboot and ConfigureAIM before the as-calibrated
        /// reading. bSuccess is overwritten on each pass, so the return value reflects the last
        /// range's as-found capture.
        /// </summary>
        public override bool ContinueCalibration(Object sender, DoWorkEventArgs e, TestGroup oTestGroup)
        {
            BackgroundWorker oBackgroundWorker = sender as BackgroundWorker;
            DCTestParams oParams = (DCTestParams)oTestGroup.oTestParams;
            m_oTestGroup = oTestGroup;
            bool bSuccess = false, bOutOfSpec = false;
            foreach (EDCTestType eTestType in oParams.eTestTypes)
            {
                if (IsVoltageCalibration(eTestType))
                {
                    bSuccess = CaptureAverageVoltageReading(eTestType, ETestingMode.AsFound, ref bOutOfSpec);
                    if (bSuccess && (bOutOfSpec || !m_oCalOptions.bCalDCMeterOutOfSpec))
                    {
                        // For voltage ranges, cancellation is checked only when calibration of
                        // that range is about to start.
                        if (GetCancelState(oBackgroundWorker) != ECancelState.Continue)
                        {
                            e.Cancel = true;
                            return false;
                        }
                        CalibrateVoltageRange(eTestType);
                        NotifyUser(SR.Cal_RebootingInstrument, false);
                        m_oCalibUtil.RebootInstrument();
                        m_oCalibUtil.ConfigureAIM();
                        CaptureAverageVoltageReading(eTestType, ETestingMode.AsCalibrated, ref bOutOfSpec);
                    }
                }
                else
                {
                    bSuccess = CaptureAverageAmpsReading(eTestType, ETestingMode.AsFound, ref bOutOfSpec);
                    // Current ranges check cancellation after every as-found reading, before
                    // deciding whether to calibrate.
                    if (GetCancelState(oBackgroundWorker) != ECancelState.Continue)
                    {
                        e.Cancel = true;
                        return false;
                    }
                    if (bSuccess)
                    {
                        if (bOutOfSpec || !m_oCalOptions.bCalDCMeterOutOfSpec)
                        {
                            CalibrateAmpRange(eTestType);
                            SaveCalibrationDateTime(EF6SeriesAssembly.DC, DateTime.Now);
                            NotifyUser(SR.Cal_RebootingInstrument, false);
                            m_oCalibUtil.RebootInstrument();
                            m_oCalibUtil.ConfigureAIM();
                            CaptureAverageAmpsReading(eTestType, ETestingMode.AsCalibrated, ref bOutOfSpec);
                        }
                    }
                }
            }
            NotifyUser(SR.Cal_MeterCalibration_TestingComplete, false);
            return bSuccess;
        }

        public override void FinalizeCalibration(TestGroup oTestGroup)
        {
        }

        /// <summary>
        /// Scales the stored gain of each range in the group by 0.1 and leaves the offsets
        /// untouched. Each range owns four consecutive EEPROM words from its base (offset low,
        /// offset high, gain low, gain high), so the gain pair sits at +2 and +3. Example: a unity
        /// gain 0x00800000 becomes 838860 (0x000CCCCC), written back as low word 0xCCCC and high
        /// word 0x000C.
        /// </summary>
        public override void IntroduceError(TestGroup oTestGroup)
        {
            DCTestParams oParams = (DCTestParams)oTestGroup.oTestParams;
            int iLocation = 0;
            foreach(EDCTestType eTestType in oParams.eTestTypes)
            {
                // Base word offsets are spaced four apart from 0x40; a type that matches no case
                // keeps the previous value, which is 0 on the first pass.
                switch (eTestType)
                {
                    case EDCTestType._12p5V:
                        iLocation = 0x40;
                        break;
                    case EDCTestType._5V:
                        iLocation = 0x44;
                        break;
                    case EDCTestType._p5V:
                        iLocation = 0x48;
                        break;
                    case EDCTestType._25ma:
                        iLocation = 0x4C;
                        break;
                    case EDCTestType._10ma:
                        iLocation = 0x50;
                        break;
                    case EDCTestType._1ma:
                        iLocation = 0x54;
                        break;
                }
                int iGainLow = m_oEEPROMDev.ReadEEPROM(iDCBoardAddr, (UInt16)(iLocation + 2));
                int iGainHigh = m_oEEPROMDev.ReadEEPROM(iDCBoardAddr, (UInt16)(iLocation + 3));
                double dGain = ((iGainHigh << 16) + iGainLow) * 0.1;
                iGainHigh = (int)dGain >> 16;
                iGainLow = (int)dGain & 0xFFFF;
                m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.DC, iDCBoardAddr, (UInt16)(iLocation + 2), iGainLow);
                m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.DC, iDCBoardAddr, (UInt16)(iLocation + 3), iGainHigh);
            }
        }
        #endregion
        #region Private Methods
        #region Voltage Functions
        /// <summary>
        /// Asks the user to make the voltage connection shown in the embedded image before any
        /// voltage range is read.
        /// </summary>
        private void InitVoltageCalibration()
        {
            string sWaveform = "Obsaro.F6.image.calibration.ConnectDC-DCV.png";
            string sMeterMessage = SR.Cal_MeterCalibration_TestingVoltmeter;
            PromptUser(SR.Cal_MeterCalibration_PromptVoltmeter, sWaveform, sMeterMessage, true);
        }

        /// <summary>
        /// Drives the reference for one voltage range, averages the F6150 readings, writes both
        /// values to the workbook, grades them and records the result. Returns false only when the
        /// rounded reference reads exactly 0. A failing grade still returns true and is reported
        /// through bOutOfSpec.
        /// </summary>
        private bool CaptureAverageVoltageReading(EDCTestType eTestType, ETestingMode eMode, ref bool bOutOfSpec)
        {
            double dLowVoltageToTest = 0;
            int iRange = 0;
            int iDACGain = 2;
            double dDACMaxVoltage = 10;
            int iIterations = 1;
            string sRange;
            int iInstrumentIndex = 0;
            string sTestTypeString = string.Empty;
            int iResultIndex = -1;
            switch(eTestType)
            {
                case EDCTestType._12p5V:
                // The default label shares the 12.5 settings, so any type outside the three
                // voltage cases is treated here as the 12.5 range.
                default:
                    dLowVoltageToTest = 10;
                    iRange = 1;
                    sRange = SR.Cal_High;
                    iInstrumentIndex = 23;
                    sTestTypeString = "12.5";
                    iResultIndex = (int)EDCResultIndex.V12P5_AsFound;
                    break;
                case EDCTestType._5V:
                    dLowVoltageToTest = 4.5;
                    iRange = 2;
                    sRange = SR.Cal_Mid;
                    iInstrumentIndex = 24;
                    sTestTypeString = "5";
                    iResultIndex = (int)EDCResultIndex.V5_AsFound;
                    break;
                case EDCTestType._p5V:
                    dLowVoltageToTest = 0.45;
                    iRange = 6;
                    sRange = SR.Cal_Low;
                    // The 0.5 range uses DAC gain 1 with a 0.625 full scale instead of gain 2 with
                    // 10, and averages ten readings.
                    iDACGain = 1;
                    dDACMaxVoltage = 0.625;
                    iIterations = ciLowVoltageTestIterations;
                    iInstrumentIndex = 25;
                    sTestTypeString = ".5";
                    iResultIndex = (int)EDCResultIndex.VPt5_AsFound;
                    break;
            }
            NotifyUser(string.Format(SR.Cal_MeterCalibration_GetInfoVoltmeter, sRange), false);
            // Maps the target onto a 16-bit DAC code with 32768 as zero and 32767 counts per full
            // scale. Examples: 10 of 10 gives 65535, 4.5 of 10 gives 47513, and 0.45 of 0.625
            // gives 56360.
            int iDACVoltage = (int)((dLowVoltageToTest / dDACMaxVoltage) * 32767 + 32768);
            // The value returned by the F6080 channel, not the requested target, is the reference
            // the F6150 reading is graded against.
            double dF6080Voltage = GetDACV(iRange, iDACVoltage, iDACGain);
            dF6080Voltage = Math.Round(dF6080Voltage, iDecimalPlacesToRound);
            if (dF6080Voltage == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorDAC, true);
                return false;
            }

            // Workbook rows: as-found uses row 20 for the date and rows 23 to 25 for the ranges;
            // as-calibrated shifts both by 18, to row 38 and rows 41 to 43.
            int iExcelRow = 20;
            if (eMode == ETestingMode.AsCalibrated)
            {
                iInstrumentIndex += 18;
                iExcelRow += 18;
            }

            double dTestVoltageTotal = 0;
            // Each pass of GetTestVoltage resets the ADC, reloads the stored corrections and waits
            // with Delay(1000), so the ten-reading 0.5 range takes about ten times as long as the
            // others.
            for (int i = 0; i < iIterations; ++i)
            {
                dTestVoltageTotal += GetTestVoltage(eTestType);
            }
            double dF6150Voltage = (dTestVoltageTotal / iIterations);
            dF6150Voltage = Math.Round(dF6150Voltage, iDecimalPlacesToRound);
            // Only the 12.5 range saves the worksheet history and writes the date cell, so this
            // happens once per pass, and only when that range is selected.
            if (eTestType == EDCTestType._12p5V)
            {
                SaveWorksheetTestHistory(10, iExcelRow, 2, 6, 6);    //10 == sheet for dc meter calibration
                m_oWorkbook.WriteCell(DateTime.Now, 10, iExcelRow, 2, ECellOptions.Normal, m_sDateFormat);
            }
            // Column 2 holds the F6080 reference and column 4 the F6150 reading, both bold with
            // seven decimals.
            m_oWorkbook.WriteCell(dF6080Voltage, 10, iInstrumentIndex, 2, ECellOptions.Bold, sDCMeterFormat);
            m_oWorkbook.WriteCell(dF6150Voltage, 10, iInstrumentIndex, 4, ECellOptions.Bold, sDCMeterFormat);

            bOutOfSpec = VoltageOutOfRange(dF6080Voltage, dF6150Voltage);
            if (bOutOfSpec)
            {
                IncrementFailedTestCount();
            }
            else
            {
                IncrementPassedTestCount();
            }
            SetResultPassFail(eMode, bOutOfSpec, iResultIndex);
            string sModeMessage = eMode == ETestingMode.AsCalibrated ? SR.Cal_AsCalibrated : SR.Cal_AsFound;
            m_oCalLog.LogInfoTestResults(ECalibrationTestType.DCMeter, string.Format("{0} {1}, {2}", sTestTypeString, SR.Cal_VoltageRange, sModeMessage), string.Format("F6080: {0}, F6150: {1}", dF6080Voltage.ToString(sDCMeterFormat), dF6150Voltage.ToString(sDCMeterFormat)), bOutOfSpec ? EPassFail.Fail : EPassFail.Pass);
            return true;
        }
        
        /// <summary>
        /// Takes one reading with the corrections currently stored in EEPROM. It resets the ADC,
        /// checks the reset defaults, loads the range's offset and gain words, writes them to the
        /// ADC, selects the range's configuration word, waits, then converts. The signed 16-bit
        /// result is scaled by the range's full scale, e.g. 16384 on the 12.5 range gives 16384 /
        /// 32768 × 12.5 = 6.25.
        /// </summary>
        private double GetTestVoltage(EDCTestType eTestType)
        {
            Int32 dwRegValue;
            Int16 wConversionValue;
            int iLocation = 0;
            long lMode = 0;
            double dRange = 0;
            // There is no default case: an unrecognised type leaves dRange at 0, so the returned
            // reading is 0.
            switch(eTestType)
            {
                case EDCTestType._12p5V:
                    iLocation = (int)EDCTest.DC12p5V;
                    lMode = 0x140B00;
                    dRange = 12.5;
                    break;
                case EDCTestType._5V:
                    iLocation = (int)EDCTest.DC5V;
                    lMode = 0x140700;
                    dRange = 5;
                    break;
                case EDCTestType._p5V:
                    iLocation = (int)EDCTest.DCp5V;
                    lMode = 0x140100;
                    dRange = 0.5;
                    break;
            }

            ResetAD();
            dwRegValue = ADCRead(ERegisterSelect.OffsetRegister);
            if (dwRegValue != 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorResetCheck, false);
            }
            dwRegValue = ADCRead(ERegisterSelect.GainRegister);
            // After a reset, the low 24 bits of the gain register must hold 1 << 23 (0x800000),
            // the unity value that calibration scales. These checks only warn; the reading goes on
            // either way.
            if ((dwRegValue & 0x00FFFFFF) != 1 << 23)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorResetCheck, false);
            }
            int C0Low = m_oEEPROMDev.ReadEEPROM(iDCBoardAddr, (UInt16)iLocation);
            int C0High = m_oEEPROMDev.ReadEEPROM(iDCBoardAddr, (UInt16)(iLocation + 1));
            UInt16 CGLow = m_oEEPROMDev.ReadEEPROM(iDCBoardAddr, (UInt16)(iLocation + 2));
            int CGHigh = m_oEEPROMDev.ReadEEPROM(iDCBoardAddr, (UInt16)(iLocation + 3));
            // Builds 32-bit register values from word pairs: the low word masked to 16 bits, the
            // high word shifted up 16. Example: low 0x0000 and high 0x0080 give 0x00800000.
            Int32 ActualRegOffset = ((int)C0Low & 0xFFFF) | ((int)C0High << 16);
            Int32 ActualRegGain = ((int)CGLow & 0xFFFF) | ((int)CGHigh << 16); 

            ADCWrite(ERegisterSelect.OffsetRegister, ActualRegOffset);
            dwRegValue = ADCRead(ERegisterSelect.OffsetRegister);
            if (dwRegValue == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorOffsetWrite, false);
            }
            ADCWrite(ERegisterSelect.GainRegister, ActualRegGain);
            dwRegValue = ADCRead(ERegisterSelect.GainRegister);
            if (dwRegValue == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorGainWrite, false);
            }
            // Same configuration word that CalibrateVoltageRange uses for this range, so the
            // reading runs in the mode the corrections were computed in.
            dwRegValue = (int)lMode;
            ADCWrite(ERegisterSelect.ConfigRegister, dwRegValue);
            Delay(1000);
            dwRegValue = ADCRead(ERegisterSelect.ConfigRegister);
            wConversionValue = 0;
            if(!ADCConvertAndRead(ref wConversionValue))
            {
                string sError = GetLastSystemError();
                if (sError != string.Empty)
                {
                    MessageBox.Show(sError);
                    ClearLastSystemError();
                }
            }
            double dF6150Voltage = (wConversionValue / 32768.0 * dRange);
            return dF6150Voltage;
        }

        /// <summary>
        /// Two-point calibration of one voltage range. It reads the freshly reset ADC, with offset
        /// 0 and unity gain, with the reference at 0 and at the low test point, then derives a gain
        /// correction and a corrected zero offset. The pair is checked twice against the 0.05%
        /// limit: first by predicting the corrected reading, then by writing the registers and
        /// converting again. Only then is it stored. Failures before WriteCalEEProm return false
        /// without touching the EEPROM.
        /// </summary>
        private bool CalibrateVoltageRange(EDCTestType eTestType)
        {
            SetCurrentTestProgressBar((int)EProgBarSections.eVoltageCal);
            int iLocation;
            long iGain0, iGain10;
            int iMode;
            double dRange;
            double dDACLowVoltage;
            int iRange, iDACGain;
            double dDACMaxVoltage = 10;
            int iLowDACGain = 2;
            double dDACVoltage;
            double dVoltageError = cdVoltageError;
            int iDCVoltageMultiplier = 16;
            switch(eTestType)
            {
                case EDCTestType._12p5V:
                default:
                    iLocation = (int)EDCTest.DC12p5V;
                    iMode = 0x140B00;
                    dRange = 12.5;
                    dDACLowVoltage = 10.0;
                    iRange = 1;
                    iDACGain = iLowDACGain;
                    break;
                case EDCTestType._5V:
                    iLocation = (int)EDCTest.DC5V;
                    iMode = 0x140700;
                    dRange = 5;
                    dDACLowVoltage = 4.5;
                    iRange = 2;
                    iDACGain = iLowDACGain;
                    break;
                case EDCTestType._p5V:
                    iLocation = (int)EDCTest.DCp5V;
                    iMode = 0x140100;
                    dRange = 0.5;
                    dDACLowVoltage = 0.45;
                    iRange = 6;
                    dDACMaxVoltage = 0.625;
                    iDACGain = 1;
                    break;
            }
            // Resetting first means the two raw readings below are uncorrected, which the gain and
            // offset solution assumes.
            ResetAD();
            Int32 dwRegValue = iMode;
            ADCWrite(ERegisterSelect.ConfigRegister, dwRegValue);
            Delay(1000);
            dwRegValue = ADCRead(ERegisterSelect.ConfigRegister);
            UpdateProgressBars();

            // Zero volts maps to DAC code 32768.
            int iDACVoltage = (int)((0.0 / dDACMaxVoltage) * 32767 + 32768);
            dDACVoltage = GetDACV(iRange, iDACVoltage, iDACGain);
            if (dDACVoltage == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorBadDACVoltage, true);
                return false;
            }
            Delay(1000);
            UpdateProgressBars();
            Int16 wReg = 0; //needs to be int16, pass as reference
            if (!ADCConvertAndRead(ref wReg))
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorADOverrange, false);
                return false;
            }
            // Raw counts and expected counts are both scaled by 16 to keep extra resolution in the
            // integer math. At 0 V the expected count is near 0.
            iGain0 = wReg;
            iGain0 *= 16;
            long iMeasured0 = (long)(dDACVoltage * 32767 / dRange);
            iMeasured0 *= 16;

            UpdateProgressBars();

            // Calibrate at the low test point
            iDACVoltage = (int)((dDACLowVoltage / dDACMaxVoltage) * 32767 + 32768);
            dDACVoltage = GetDACV(iRange, iDACVoltage, iDACGain);
            if (dDACVoltage == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorBadDACVoltage, true);
                return false;
            }
            Delay(500);
            UpdateProgressBars();
            if (!ADCConvertAndRead(ref wReg))
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorADOverrange, false);
                return false;
            }
            iGain10 = wReg;
            iGain10 *= 16;
            double dADReading10;
            // Expected counts use 32767 per full scale, e.g. a 10.0 reference on the 12.5 range
            // gives 10 × 32767 / 12.5 = 26213 after truncation, then ×16 = 419408.
            long iMeasured10 = (long)(dDACVoltage * 32767 / dRange);
            iMeasured10 *= 16;

            // Equal raw readings at both points would make the span divisor below zero.
            if (iGain10 == iGain0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorDivideBy0, false);
                return false;
            }
            // Calculate GainCorr
            double dGainCorr = (double)(iMeasured10 - iMeasured0) / (iGain10 - iGain0);
            // The gain correction is the expected span over the measured span. The zero point is
            // the raw offset that maps the 0 V reading onto its expected value after correction,
            // scaled by iDCVoltageMultiplier. Example: expected 0 and 419408 against raw -32 and
            // 418968 give a correction of 419408 / 419000 ≈ 1.000974 and a zero point of (0 + 32)
            // × 16 = 512.
            long iCorrectedZeroPoint = (long)(iMeasured0 / dGainCorr - iGain0) * iDCVoltageMultiplier;	// Solve and scale
            Int32 iMax20bitValue = 0x800000;
            // 0x800000 is the unity value the reset check expects, so the gain register is unity
            // times the correction, e.g. 8388608 × 1.000974 gives 8396778 (0x801FEA).
            long iGainVal = (long)(iMax20bitValue * dGainCorr);

            // Predicts the corrected reading at the low test point from the raw count, the zero
            // point and the gain, converted back to range units, so a bad correction is rejected
            // before anything is written to the ADC.
            dADReading10 = (iGain10 + iCorrectedZeroPoint / 16) * iGainVal / 0x800000 / 16 / (double)(Int16.MaxValue) * dRange;

            // See if its within 0.05% accept GainCorr and ZeroPoints, else EXIT
            if (!ADreadingCompareAndPrint(dDACVoltage, dADReading10, dVoltageError))
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorOutsideLimits, false);
                return false;
            }
            ADCWrite(ERegisterSelect.OffsetRegister, (int)iCorrectedZeroPoint);
            dwRegValue = ADCRead(ERegisterSelect.OffsetRegister);
            if (dwRegValue == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorOffsetWrite, false);
            }
            // With bit 23 set the upper byte is filled too, so the high gain word WriteCalEEProm
            // stores for 0x801FEA is 0xFF80 rather than 0x0080. ADCWrite's left shift by 8 drops
            // that byte, so the register receives the same 24 bits either way.
            if ((iGainVal & 0x800000) != 0)	// GainCorr > 8388608
            {
                iGainVal |= 0xFF000000;
            }
            ADCWrite(ERegisterSelect.GainRegister, (int)iGainVal);
            dwRegValue = ADCRead(ERegisterSelect.GainRegister);
            if (dwRegValue == 0x8000)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorGainWrite, false);
            }
            Delay(500);

            // Verify at the low test point
            iDACVoltage = (int)((dDACLowVoltage / dDACMaxVoltage) * 32767 + 32768);
            dDACVoltage = GetDACV(iRange, iDACVoltage, iDACGain);
            if (dDACVoltage == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorBadDACVoltage, true);
                return false;
            }
            Delay(1000);
            if (!ADCConvertAndRead(ref wReg))
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorADOverrange, false);
                return false;
            }
            // This check uses a real conversion with the new registers in place, scaled the same
            // way as in GetTestVoltage.
            dADReading10 = (double)(wReg / 32768.0) * dRange;
            Delay(1500);
            UpdateProgressBars();

            // See if its within 0.05% accept GainCorr and ZeroPoints, else EXIT
            if (!ADreadingCompareAndPrint(dDACVoltage, dADReading10, dVoltageError))		// Error accepted is 0.05% 
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorOutsideLimits, false);
                return false;
            }
            // The EEPROM is written only after both the predicted check and the measured check
            // pass.
            if (!WriteCalEEProm(iCorrectedZeroPoint, iGainVal, iLocation))
            {
                NotifyUser(SR.Cal_MeterCalibration_CalibNotWritten, false);
                return false;
            }
            UpdateProgressBars();
            return true;
        }

        /// <summary>
        /// Fails when the relative difference exceeds 0.05% of the F6080 reference. Example: with a
        /// 10.0 reference, 10.004 passes (0.04%) and 10.006 fails (0.06%). The reference is nonzero
        /// here because the capture method rejects a 0 reading first.
        /// </summary>
        bool VoltageOutOfRange(double dF6080Reading, double dF6150Reading)
        {
            double dVoltageAccuracy = 0.0005; //0.05%
            return Math.Abs((dF6150Reading - dF6080Reading) / dF6080Reading) > dVoltageAccuracy;
        }
        #endregion
        #region Ammeter Functions
        /// <summary>
        /// Asks the user to make the current connection shown in the embedded image before any
        /// current range is read.
        /// </summary>
        private void InitAmpCalibration()
        {
            string sWaveform = "Obsaro.F6.image.calibration.ConnectDC-DCA.png";
            string sMeterMessage = SR.Cal_MeterCalibration_TestingAmmeter;
            PromptUser(SR.Cal_MeterCalibration_PromptAmmeter, sWaveform, sMeterMessage, true);
        }

        /// <summary>
        /// Current counterpart of CaptureAverageVoltageReading, with the same return and grading
        /// rules. The DAC full scale is 12.5 for 25 mA and 10 mA, and 1.25 with DAC gain 1 for 1
        /// mA, which averages ten readings. For example, 12.0 of 12.5 gives code 64224, while 9.0
        /// of 12.5 and 0.9 of 1.25 both give 56360. Rows are 27 and 30 to 32 as found, and 45 and
        /// 48 to 50 as calibrated.
        /// </summary>
        private bool CaptureAverageAmpsReading(EDCTestType eTestType, ETestingMode eMode, ref bool bOutOfSpec)
        {
            double dLowCurrentToTest = 0;
            int iRange = 0;
            int iDACGain = 2;
            double dDACMaxCurrent = 12.5;
            int iIterations = 1;
            string sRange = string.Empty;
            int iInstrumentIndex = 0;
            int iResultIndex = -1;
            switch(eTestType)
            {
                case EDCTestType._25ma:
                    dLowCurrentToTest = 12.0;
                    iRange = 1;
                    sRange = SR.Cal_High;
                    iInstrumentIndex = 30;
                    iResultIndex = (int)EDCResultIndex._25mA_AsFound;
                    break;
                case EDCTestType._10ma:
                    dLowCurrentToTest = 9.0;
                    iRange = 2;
                    sRange = SR.Cal_Mid;
                    iInstrumentIndex = 31;
                    iResultIndex = (int)EDCResultIndex._10mA_AsFound;
                    break;
                case EDCTestType._1ma:
                    dLowCurrentToTest = 0.9;
                    iRange = 6;
                    iDACGain = 1;
                    dDACMaxCurrent = 1.25;
                    iIterations = ciLowAmpTestIterations;
                    sRange = SR.Cal_Low;
                    iInstrumentIndex = 32;
                    iResultIndex = (int)EDCResultIndex._1mA_AsFound;
                    break;
            }
            NotifyUser(string.Format(SR.Cal_MeterCalibration_GetInfoAmmeter, sRange), false);
            int iDACVoltage = (int)(((dLowCurrentToTest / dDACMaxCurrent) * 32767) + 32768);
            double dF6080Current = GetDACA(iRange, iDACVoltage, iDACGain);
            dF6080Current = Math.Round(dF6080Current, iDecimalPlacesToRound);
            if (dF6080Current == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorBadDACCurrent, true);
                return false;
            }
            int iExcelRow = 27;
            if (eMode == ETestingMode.AsCalibrated)
            {
                iInstrumentIndex += 18;
                iExcelRow += 18;
            }

            double dTestAmpTotal = 0;
            for (int i = 0; i < iIterations; ++i)
            {
                dTestAmpTotal += GetTestAmps(eTestType);
            }
            double dF6150Current = (dTestAmpTotal / iIterations);
            dF6150Current = Math.Round(dF6150Current, iDecimalPlacesToRound);

            // Only the 25 mA range saves the worksheet history and the date cell for the current
            // block.
            if(eTestType == EDCTestType._25ma)
            {
                SaveWorksheetTestHistory(10, iExcelRow, 2, 6, 6);    //10 == sheet for dc meter calibration
                m_oWorkbook.WriteCell(DateTime.Now, 10, iExcelRow, 2, ECellOptions.Normal, m_sDateFormat);
            }
            m_oWorkbook.WriteCell(dF6080Current, 10, iInstrumentIndex, 2, ECellOptions.Bold, sDCMeterFormat);
            m_oWorkbook.WriteCell(dF6150Current, 10, iInstrumentIndex, 4, ECellOptions.Bold, sDCMeterFormat);

            bOutOfSpec = AmpsOutOfRange(dF6080Current, dF6150Current);
            if (bOutOfSpec)
            {
                IncrementFailedTestCount();
            }
            else
            {
                IncrementPassedTestCount();
            }
            SetResultPassFail(eMode, bOutOfSpec, iResultIndex);
            string sModeMessage = eMode == ETestingMode.AsCalibrated ? SR.Cal_AsCalibrated : SR.Cal_AsFound;
            // The log label uses the localized range name (high, mid or low), while the voltage
            // path uses a numeric range string.
            m_oCalLog.LogInfoTestResults(ECalibrationTestType.DCMeter, string.Format("{0} {1}, {2}", sRange, SR.Cal_AmpRange, sModeMessage), string.Format("F6080: {0}, F6150: {1}", dF6080Current.ToString(sDCMeterFormat), dF6150Current.ToString(sDCMeterFormat)), bOutOfSpec ? EPassFail.Fail : EPassFail.Pass);
            return true;
        }

        /// <summary>
        /// Writes the grade into the as-found slot. For an as-calibrated reading it also flags the
        /// slot as calibrated, so IsCalibrated is set only for ranges that were calibrated and read
        /// a second time.
        /// </summary>
        private void SetResultPassFail(ETestingMode eMode, bool bOutOfSpec, int iResultIndex)
        {
            EPassFail eResult = bOutOfSpec ? EPassFail.Fail : EPassFail.Pass;
            if (eMode == ETestingMode.AsFound)
            {
                m_oCalibrationResultItem[iResultIndex].AsFound = eResult;
            }
            else
            {
                m_oCalibrationResultItem[iResultIndex].IsCalibrated = true;
                m_oCalibrationResultItem[iResultIndex].AsCalibrated = eResult;
            }
        }

        /// <summary>
        /// Same sequence as GetTestVoltage, using the current ranges' EEPROM slots and
        /// configuration words, with an extra Delay(500) after the conversion. Example: 16384 on
        /// the 25 mA range gives 16384 / 32768 × 0.025 = 0.0125.
        /// </summary>
        double GetTestAmps(EDCTestType eTestType)
        {
            Int32 dwRegValue;
            Int16 wReg;
            int iLocation = 0;
            double dRange = 0;
            long lMode = 0;
            switch(eTestType)
            {
                case EDCTestType._25ma:
                    iLocation = (int)EDCTest.DC25ma;
                    dRange = .025;
                    lMode = 0x040B00;
                    break;
                case EDCTestType._10ma:
                    iLocation = (int)EDCTest.DC10ma;
                    dRange = .01;
                    lMode = 0x040700;
                    break;
                case EDCTestType._1ma:
                    iLocation = (int)EDCTest.DC1ma;
                    dRange = 0.001;
                    lMode = 0x040100;
                    break;
            }

            ResetAD();
            dwRegValue = ADCRead(ERegisterSelect.OffsetRegister);
            if (dwRegValue != 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorResetCheck, false);
            }
            dwRegValue = ADCRead(ERegisterSelect.GainRegister);
            if ((dwRegValue & 0x00FFFFFF) != (1 << 23))
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorResetCheck, false);
            }
            int C0Low = m_oEEPROMDev.ReadEEPROM(iDCBoardAddr, (UInt16)iLocation);
            int C0High = m_oEEPROMDev.ReadEEPROM(iDCBoardAddr, (UInt16)(iLocation + 1));
            UInt16 CGLow = m_oEEPROMDev.ReadEEPROM(iDCBoardAddr, (UInt16)(iLocation + 2));
            int CGHigh = m_oEEPROMDev.ReadEEPROM(iDCBoardAddr, (UInt16)(iLocation + 3));
            Int32 ActualRegOffset = ((int)C0Low & 0xFFFF) | ((int)C0High << 16);
            Int32 ActualRegGain = ((int)CGLow & 0xFFFF) | ((int)CGHigh << 16);

            // Load corrections
            ADCWrite(ERegisterSelect.OffsetRegister, ActualRegOffset);
            dwRegValue = ADCRead(ERegisterSelect.OffsetRegister);
            if (dwRegValue == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorOffsetWrite, false);
            }
            ADCWrite(ERegisterSelect.GainRegister, ActualRegGain);
            dwRegValue = ADCRead(ERegisterSelect.GainRegister);
            if (dwRegValue == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorOffsetWrite, false);
            }

            dwRegValue = (int)lMode;
            ADCWrite(ERegisterSelect.ConfigRegister, dwRegValue);
            Delay(1000);
            dwRegValue = ADCRead(ERegisterSelect.ConfigRegister);
            wReg = 0; //needs to be int16, pass as reference
            if (!ADCConvertAndRead(ref wReg))
            {
                string sError = GetLastSystemError();
                if (sError != string.Empty)
                {
                    MessageBox.Show(sError);
                    ClearLastSystemError();
                }
            }
            double dF6150Current = (wReg / 32768.0 * dRange);
            Delay(500);
            return dF6150Current;
        }

        /// <summary>
        /// Two-point calibration of one current range, following the same steps, formulas and 0.05%
        /// checks as CalibrateVoltageRange, with GetDACA supplying the reference, a fixed factor of
        /// 16 for the zero point and a Delay(1500) at the low point.
        /// </summary>
        bool CalibrateAmpRange(EDCTestType eTestType)
        {
            SetCurrentTestProgressBar((int)EProgBarSections.eVoltageCal);

            int iLocation = 0;
            long iGain0, iGain10;
            int iMode;
            double dRange;
            double dDACLowCurrent;
            int iRange, iDACGain;
            double dDACMaxCurrent = 12.5;
            int iLowDACGain = 2;
            double dDACVoltage;
            switch(eTestType)
            {
                case EDCTestType._25ma:
                default:
                    iLocation = (int)EDCTest.DC25ma;
                    iMode = 0x040B00;
                    dRange = .025;
                    dDACLowCurrent = 12.0;
                    iRange = 1;
                    iDACGain = iLowDACGain;
                    break;
                case EDCTestType._10ma:
                    iLocation = (int)EDCTest.DC10ma;
                    iMode = 0x040700;
                    dRange = .01;
                    dDACLowCurrent = 9.0;
                    iRange = 2;
                    iDACGain = iLowDACGain;
                    break;
                case EDCTestType._1ma:
                    iLocation = (int)EDCTest.DC1ma;
                    iMode = 0x040100;
                    dRange = 0.001;
                    dDACLowCurrent = 0.9;
                    iRange = 6;
                    iDACGain = 1;
                    dDACMaxCurrent = 1.25;
                    break;
            }
            ResetAD();
            Int32 dwRegValue = iMode;
            ADCWrite(ERegisterSelect.ConfigRegister, dwRegValue);
            Delay(1000);
            dwRegValue = ADCRead(ERegisterSelect.ConfigRegister);
            UpdateProgressBars();

            // Zero current maps to DAC code 32768.
            int iDACVoltage = (int)((.0000 / dDACMaxCurrent) * 32767 + 32768);
            dDACVoltage = GetDACA(iRange, iDACVoltage, iDACGain);
            if (dDACVoltage == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorBadDACVoltage, true);
                return false;
            }
            Delay(1000);
            UpdateProgressBars();
            Int16 wReg = 0; //needs to be int16, pass as reference
            if (!ADCConvertAndRead(ref wReg))
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorADOverrange, false);
                return false;
            }
            iGain0 = wReg;
            iGain0 *= 16;
            long iMeasured0 = (long)(dDACVoltage * 32767 / dRange);
            iMeasured0 *= 16;

            UpdateProgressBars();

            // Calibrate at the low test point
            iDACVoltage = (int)((dDACLowCurrent / dDACMaxCurrent) * 32767 + 32768);
            dDACVoltage = GetDACA(iRange, iDACVoltage, iDACGain);
            if (dDACVoltage == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorBadDACVoltage, true);
                return false;
            }
            Delay(1500);
            UpdateProgressBars();
            if (!ADCConvertAndRead(ref wReg))
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorADOverrange, false);
                return false;
            }
            iGain10 = wReg;
            iGain10 *= 16;
            double dADReading10;
            long iMeasured10 = (long)(dDACVoltage * 32767 / dRange);
            iMeasured10 *= 16;

            if (iGain10 == iGain0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorDivideBy0, false);
                return false;
            }
            // Calculate GainCorr
            double dGainCorr = (double)(iMeasured10 - iMeasured0) / (iGain10 - iGain0);
            long iCorrectedZeroPoint = (long)(iMeasured0 / dGainCorr - iGain0) * (16);	// Solve and scale
            Int32 iMax20bitValue = 0x800000;
            long iGainVal = (long)(iMax20bitValue * dGainCorr);

            dADReading10 = (iGain10 + iCorrectedZeroPoint / 16) * iGainVal / 0x800000 / 16 / (double)(Int16.MaxValue) * dRange;

            double dCurrentError = cdAmperageError;
            // See if its within 0.05% accept GainCorr and ZeroPoints, else EXIT
            if (!ADreadingCompareAndPrint(dDACVoltage, dADReading10, dCurrentError))
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorOutsideLimits, false);
                return false;
            }
            ADCWrite(ERegisterSelect.OffsetRegister, (int)iCorrectedZeroPoint);
            dwRegValue = ADCRead(ERegisterSelect.OffsetRegister);
            if (dwRegValue == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorOffsetWrite, false);
            }
            if ((iGainVal & 0x800000) != 0)	// GainCorr > 8388608
            {
                iGainVal |= 0xFF000000;
            }
            ADCWrite(ERegisterSelect.GainRegister, (int)iGainVal);
            dwRegValue = ADCRead(ERegisterSelect.GainRegister);
            if (dwRegValue == 0x8000)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorGainWrite, false);
            }
            Delay(500);

            // Verify at the low test point
            iDACVoltage = (int)((dDACLowCurrent / dDACMaxCurrent) * 32767 + 32768);
            dDACVoltage = GetDACA(iRange, iDACVoltage, iDACGain);
            if (dDACVoltage == 0)
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorBadDACVoltage, true);
                return false;
            }
            Delay(1000);
            if (!ADCConvertAndRead(ref wReg))
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorADOverrange, false);
                return false;
            }
            // iRange is not needed after the last DAC call, so it is reused as the 32768
            // full-scale divisor.
            iRange = 32768;
            dADReading10 = ((double)wReg / (double)iRange) * dRange;
            Delay(1500);
            UpdateProgressBars();

            // See if its within 0.05% accept GainCorr and ZeroPoints, else EXIT
            if (!ADreadingCompareAndPrint(dDACVoltage, dADReading10, dCurrentError))
            {
                NotifyUser(SR.Cal_MeterCalibration_ErrorOutsideLimits, false);
                return false;
            }
            if (!WriteCalEEProm(iCorrectedZeroPoint, iGainVal, iLocation))
            {
                NotifyUser(SR.Cal_MeterCalibration_CalibNotWritten, false);
                return false;
            }
            UpdateProgressBars();
            return true;
        }

        /// <summary>
        /// Same 0.05% relative test as VoltageOutOfRange; e.g. a reference of 0.0120000 passes
        /// readings up to 0.0120060.
        /// </summary>
        private bool AmpsOutOfRange(double dF6080Reading, double dF6150Reading)
        {
            double dVoltageAccuracy = 0.0005; //0.05%
            return Math.Abs((dF6150Reading - dF6080Reading) / dF6080Reading) > dVoltageAccuracy;
        }



        /// <summary>
        /// Signed percent error of the reading against the reference; e.g. a reference of 10.0 and
        /// a reading of 10.02 give +0.2.
        /// </summary>
        double FindPercentError(double dMeasured, double dADReading)
        {
            return (((dADReading - dMeasured) / dMeasured) * 100);
        }
        
        /// <summary>
        /// Absolute percent error compared with dSpec, which is itself in percent. With dSpec 0.05,
        /// a reference of 4.5 allows readings within ±0.00225.
        /// </summary>
        bool NumOutOfSpec(double dMeasured, double dReading, double dSpec)
        { 
            return Math.Abs((dReading - dMeasured) / dMeasured) * 100 > dSpec;
        }
        
        #endregion

        #region Multi-Use Cal Boards Functions
        /// <summary>
        /// Reference voltage from the F6080 channel for the given range, DAC code and DAC gain.
        /// Every caller treats a return of 0 as a DAC failure.
        /// </summary>
        private double GetDACV(int iRange, int iDACVoltage, int iDACGain)
        {
            return m_oF6080Channel.GetDCMeterLowVoltage(iRange, iDACVoltage, iDACGain);
        }

        /// <summary>
        /// Reference current from the F6080 channel. Every caller treats a return of 0 as a DAC
        /// failure.
        /// </summary>
        private double GetDACA(int iRange, int iDACVoltage, int iDACGain)
        {
            return m_oF6080Channel.GetDCMeterLowCurrent(iRange, iDACVoltage, iDACGain);
        }
        
        /// <summary>
        /// Splits the 32-bit offset and gain into 16-bit words and writes them to the range's four
        /// words: offset low at location, offset high at +1, gain low at +2 and gain high at +3,
        /// the layout the reading methods load back. It stops at the first failed write and returns
        /// false, leaving any words already written in place. Example: offset 512 stores 0x0200 and
        /// 0x0000.
        /// </summary>
        private bool WriteCalEEProm(Int64 C0, Int64 CG, int location)
        {
            int bOffsetLow;
            int bOffsetHigh;
            bOffsetLow = (int)((C0 >> 16) & 0xFFFF);
            bOffsetHigh = (int)C0 & 0xFFFF;
            int Cgain;
            int Cghigh;
            Cghigh = (int)((CG >> 16) & 0xFFFF);
            // For a gain that fits in 32 non-negative bits, this leaves its low 16 bits: the
            // difference between CG with its low word cleared and CG itself, made positive.
            // Example: 0x801FEA gives 0x1FEA.
            CG = Math.Abs((CG & 0xFFFF0000) - CG);
            Cgain = LwordToInteger(CG);
            if (!m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.DC, iDCBoardAddr, (UInt16)location, bOffsetHigh))
            {
                NotifyUser(SR.Cal_MeterCalibration_OffsetLowNotWritten, false);
                return false;
            }
            if (!m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.DC, iDCBoardAddr, (UInt16)(location + 1), bOffsetLow))
            {
                NotifyUser(SR.Cal_MeterCalibration_OffsetHighNotWritten, false);
                return false;
            }
            if (!m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.DC, iDCBoardAddr, (UInt16)(location + 2), Cgain))
            {
                NotifyUser(SR.Cal_MeterCalibration_GainLowNotWritten, false);
                return false;
            }
            if (!m_oEEPROMDev.WriteEEProm(EF6SeriesAssembly.DC, iDCBoardAddr, (UInt16)(location + 3), Cghigh))
            {
                NotifyUser(SR.Cal_MeterCalibration_GainHighNotWritten, false);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Treats the value as a 16-bit word and sign-extends it to int when any of bits 15 to 31
        /// is set. For example, 0x9000 becomes 0xFFFF9000, which is -28672, while 0x1FEA is
        /// returned unchanged.
        /// </summary>
        private int LwordToInteger(Int64 lWord)
        {
            Int64 lTemp;
            if ((lWord & 0xFFFF8000) != 0)
            {
                lTemp = lWord | 0xFFFF0000;
            }
            else
            {
                lTemp = lWord;
            }
            return (int)lTemp;
        }

        /// <summary>
        /// True only for the three voltage types; every other value, including the current types,
        /// is handled as a current test.
        /// </summary>
        private bool IsVoltageCalibration(EDCTestType eTestType)
        {
            switch(eTestType)
            {
                case EDCTestType._12p5V:
                case EDCTestType._5V:
                case EDCTestType._p5V:
                    return true;
            }
            return false;
        }

        private string GetLastSystemError()
        {
            GetSystemErrors oCmd = new GetSystemErrors();
            oCmd.Execute(m_oF6150Channel);
            return string.Empty;
        }

        private void ClearLastSystemError()
        {
            ClearSystemErrors oCmd = new ClearSystemErrors();
            oCmd.Execute(m_oF6150Channel);
        }

        /// <summary>
        /// Resets the ADC and checks the reset state: the config register reads 0x4000 (checked
        /// inside ADCReset), the offset is 0, and the low 24 bits of the gain are 0x800000. Each
        /// failed check shows a message box and execution continues, so callers still go on with
        /// their readings.
        /// </summary>
        private void ResetAD()
        {
            if (!ADCReset())
            {
                MessageBox.Show(SR.Cal_MeterCalibration_ErrorADReset);
            }
            if (ADCRead(ERegisterSelect.OffsetRegister) != 0)
            {
                MessageBox.Show(SR.Cal_MeterCalibration_ErrorADResetOffsetNot0);
            }
            if ((ADCRead(ERegisterSelect.GainRegister) & 0xFFFFFF) != 1 << 23)
            {
                MessageBox.Show(SR.Cal_MeterCalibration_ErrorInvalidGain);
            }
        }

        /// <summary>
        /// Returns whether the reading is within dErrPerCent percent of the reference. The separate
        /// warning uses the signed error, so only a reading more than 1% above the reference raises
        /// it.
        /// </summary>
        private bool ADreadingCompareAndPrint(double dMeasured, double dADReading, double dErrPerCent)
        {
            double dPercentError = FindPercentError(dMeasured, dADReading);
            bool bSpec = !NumOutOfSpec(dMeasured, dADReading, dErrPerCent);

            // Now to check if filter is blocking sig!
            if (dPercentError > 1)
            {
                MessageBox.Show(SR.Cal_MeterCalibration_ErrorMeasuredVsAD);
            }
            return bSpec;
        }
        #endregion

        #region DC Engine Functions
        /// <summary>
        /// Starts a conversion on the DC board and returns the signed 16-bit result through the ref
        /// parameter. Returns true only when both the over-range flag and the oscillation flag are
        /// zero. The result is stored even when a flag is set.
        /// </summary>
        bool ADCConvertAndRead(ref Int16 iConVersionReg)
        {
            AdcConvert oCmd = new AdcConvert();
            oCmd.Address = (UInt32)iDCBoardAddr;
            oCmd.Execute(m_oF6150Channel);
            iConVersionReg = oCmd.ConversionRegister;
            Int16 wOverRangeFlag = oCmd.OverRangeFlag;
            Int16 wOscillationDetect = oCmd.OscillationDetect;
            return (wOverRangeFlag | wOscillationDetect) == 0;
        }

        /// <summary>
        /// Register values are 24-bit and travel in the upper three bytes of the 32-bit field, so
        /// the value is shifted left by 8; e.g. 0x800000 is sent as 0x80000000. Bits 24 and above
        /// of the input are shifted out.
        /// </summary>
        void ADCWrite(ERegisterSelect eRegSelect, Int32 iRegValue)
        {
			AdcWrite oCmd = new AdcWrite();
			oCmd.Address = (UInt32)iDCBoardAddr;
			oCmd.Register = eRegSelect;
			oCmd.RegisterValue = iRegValue << 8;
			oCmd.Execute(m_oF6150Channel);
        }

        /// <summary>
        /// Inverse of ADCWrite: shifts the 32-bit field right by 8 to return the 24-bit register.
        /// Gain checks mask with 0xFFFFFF, which ignores any bits above 24.
        /// </summary>
        int ADCRead(ERegisterSelect eRegSelect)
        {
            AdcRead oCmd = new AdcRead();
            oCmd.Address = (UInt32)iDCBoardAddr;
            oCmd.Register = eRegSelect;
            oCmd.Execute(m_oF6150Channel);
            return oCmd.RegisterValue >> 8;
        }

        /// <summary>
        /// Reports success only when the configuration register reads 0x4000 after the reset
        /// command.
        /// </summary>
        bool ADCReset()
        {
            AdcReset oCmd = new AdcReset();
            oCmd.Address = (UInt32)iDCBoardAddr;
            oCmd.Execute(m_oF6150Channel);
            if (oCmd.ConfigRegister != 0x4000)
            { 
                return false; 
            } 
            return true;
        }
        #endregion
        #endregion
    }
}
