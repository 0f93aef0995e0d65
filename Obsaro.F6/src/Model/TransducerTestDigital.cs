/*
 * Runs a digital, pulse-output transducer test. Meter 1 reports pulse timestamps, which
 * PollInstrument extends from 32 to 64 bits and collects in m_cTimestamps, and ProcessResults
 * turns them into a counts-per-hour value for the point. The numbers of pulses to skip and to
 * capture come from the expected pulse rate of each test point, and they also set the default
 * point duration. AdditionalConfiguration must run first for each point, since it configures the
 * instrument and clears the timestamps. TransducerCharacteristicPoint is a serializable pair of
 * input and output formulas.
 */
namespace Obsaro.F6.Model {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Obsaro.F6.Protocol;
    using Obsaro.F6.Services;
    using Obsaro.FormulaEngine;
    using Obsaro.Infrastructure;
    using Obsaro.Units;

    public class TransducerTestDigital : TransducerTestBase {

        /// <summary>
        /// Optional cap on the default point duration, read in seconds; a value of zero or less
        /// applies no cap.
        /// </summary>
        private FormulaHolderTime m_oMaxDuration_ms = new FormulaHolderTime("MaxDuration", EDisplayUnitsTime.Seconds);
        /// <summary>
        /// Pulse timestamps for the current point, with each 32-bit meter value extended by the
        /// wrap count in the upper bits; differences between them are compared with seconds ×
        /// 1000000, so they are treated as microseconds.
        /// </summary>
        private List<UInt64> m_cTimestamps = new List<UInt64>();

        public DigitalMeteringInfo DigitalInfo {
            get {
                return this.MeteringInfo as DigitalMeteringInfo;
            }
        }

        /// <summary>
        /// As with the other OBS_ properties here, the getter returns null or the default so
        /// nothing is written back; each setter first calls MakeDigital, so whichever value is read
        /// first converts MeteringInfo.
        /// </summary>
        [XmlElement("skip-samples")]
        [DefaultValue((string)null)]
        public FormulaHolder<int> OBS_PulsesToSkip {
            get { return null; }
            set {
                this.MakeDigital();
                this.DigitalInfo.PulsesToSkip.CopyFrom(value);
            }
        }
        [XmlElement("minimum-digital-samples")]
        public FormulaHolder<int> OBS_PulsesToTest {
            get {
                return null;
            }
            set {
                this.MakeDigital();
                this.DigitalInfo.PulsesToTest.CopyFrom(value);
            }
        }
        /// <summary>
        /// Unlike the OBS_ properties, this value is kept in the test itself and is written on
        /// serialization; the setter copies into the existing holder.
        /// </summary>
        [XmlElement("max-duration")]
        public FormulaHolderTime MaxDuration_ms {
            get {
                return this.m_oMaxDuration_ms;
            }
            set {
                this.m_oMaxDuration_ms.CopyFrom(value);
            }
        }
        [XmlAttribute("digital-type")]
        [DefaultValue(EDigitalTransducerType.Unipolar)]
        public EDigitalTransducerType OBS_DigitalType {
            get {
                return EDigitalTransducerType.Unipolar;
            }
            set {
                this.MakeDigital();
                this.DigitalInfo.DigitalType = value;
            }
        }
        [XmlAttribute("digital-scale-units")]
        [DefaultValue(EDigitalTransducerScaleUnits.CountsPerHour)]
        public EDigitalTransducerScaleUnits OBS_DigitalScaleUnits {
            get {
                return EDigitalTransducerScaleUnits.CountsPerHour;
            }
            set {
                this.MakeDigital();
                this.DigitalInfo.DigitalScaleUnits = value;
            }
        }
        [XmlElement("digital-scale-factor")]
        [DefaultValue((string)null)]
        public FormulaHolder<double> OBS_DigitalScaleFactor {
            get { return null; }
            set {
                this.MakeDigital();
                this.DigitalInfo.DigitalScaleFactor.CopyFrom(value);
            }
        }
        [XmlElement("sense-input-channel-1")]
        [DefaultValue((string)null)]
        public SenseInput OBS_SenseInput1 {
            get {
                return null;
            }
            set {
                this.MakeDigital();
                this.DigitalInfo.SenseInput1 = value;
            }
        }
        [XmlElement("sense-input-channel-2")]
        [DefaultValue((string)null)]
        public SenseInput OBS_SenseInput2 {
            get {
                return null;
            }
            set {
                this.MakeDigital();
                this.DigitalInfo.SenseInput2 = value;
            }
        }

        /// <summary>
        /// Replaces a non-digital MeteringInfo with a DigitalMeteringInfo built from it; an info
        /// that is already digital is kept.
        /// </summary>
        private void MakeDigital() {
            if (!this.MeteringInfo.IsDigital) {
                this.MeteringInfo = new DigitalMeteringInfo(this.MeteringInfo);
            }
        }
        public override bool IsDigital {
            get { return true; }
        }

        public override int ProtocolPointsCount {
            get { return m_cTestPoints.Count; }
        }

        public TransducerTestDigital() {
        }

        public TransducerTestDigital(Relay oRelay, ETransducerFunction eFunctionType) {
            MeteringInfo = new DigitalMeteringInfo(eFunctionType);
            MeteringInfo.Initialize(oRelay);
            MeteringInfo.ParentTest = this;
            // Each of the two sense inputs gets its own new wired input as its trigger.
            this.DigitalInfo.SenseInput1.Trigger = this.AddNewWiredInput();
            this.DigitalInfo.SenseInput2.Trigger = this.AddNewWiredInput();
        }

        protected override void SetContext(FormulaContext oContext) {
            base.SetContext(oContext);
            // The max-duration formula belongs to this test rather than to MeteringInfo, so it is
            // given the context here as well.
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { this.m_oMaxDuration_ms });
        }
        /// <summary>
        /// Each sense-input trigger that matches adds one, so an input used by both adds two.
        /// </summary>
        public override int UsageCountGeneral(WiredInput oInput) {
            int iRes = base.UsageCountGeneral(oInput);
            if (this.DigitalInfo.SenseInput1.Trigger == oInput)
                iRes++;
            if (this.DigitalInfo.SenseInput2.Trigger == oInput)
                iRes++;
            return iRes;
        }

        public override void RemoveWhereUsed(WiredInput oInput) {
            base.RemoveWhereUsed(oInput);
            if (this.DigitalInfo.SenseInput1.Trigger == oInput)
                this.DigitalInfo.SenseInput1.Trigger = null;
            if (this.DigitalInfo.SenseInput2.Trigger == oInput)
                this.DigitalInfo.SenseInput2.Trigger = null;
        }

        public override void ReplaceWhereUsed(WiredInput oInput, WiredInput oNew) {
            base.ReplaceWhereUsed(oInput, oNew);
            if (this.DigitalInfo.SenseInput1.Trigger == oInput)
                this.DigitalInfo.SenseInput1.Trigger = oNew;
            if (this.DigitalInfo.SenseInput2.Trigger == oInput)
                this.DigitalInfo.SenseInput2.Trigger = oNew;
        }

        /// <summary>
        /// Appends a numbered sense-input label for each trigger that matches.
        /// </summary>
        public override string Usage(WiredInput oInput, bool bMultiLine) {
            string sRes = base.Usage(oInput, bMultiLine);
            if (this.DigitalInfo.SenseInput1.Trigger == oInput)
                sRes = AddUsage(sRes, LocalizedStrings.SR.SenseInput(1), bMultiLine);
            if (this.DigitalInfo.SenseInput2.Trigger == oInput)
                sRes = AddUsage(sRes, LocalizedStrings.SR.SenseInput(2), bMultiLine);
            return sRes;
        }




        /// <summary>
        /// Expected pulses per second: the point value translated to output counts per hour,
        /// divided by 3600, so 7200 per hour gives 2.
        /// </summary>
        private double CPS(int ixPoint) {
            return MeteringInfo.TranslateInputToOutput(TestPoints[ixPoint].Value.CurrentValue) / 3600;
        }

        /// <summary>
        /// The pulses to skip cover the response time plus the prefault at the expected rate,
        /// rounded up, but never fewer than the configured PulsesToSkip; 0.5 s + 1.0 s at 2 per
        /// second gives 3, which is raised to 5 if 5 is configured.
        /// </summary>
        private int GetPulsesToSkip(int ixPoint) {
            int iPulsesFromTestPoint = (int)Math.Ceiling((MeteringInfo.ResponseTime_ms.CurrentValueInSeconds + this.PrefaultDuration.CurrentValueInSeconds) * this.CPS(ixPoint));
            return Math.Max(DigitalInfo.PulsesToSkip.CurrentValue, iPulsesFromTestPoint);
        }

        /// <summary>
        /// Same rule for the capture count, using the settle time and taking the configured
        /// PulsesToTest as the minimum.
        /// </summary>
        private int GetPulsesToCapture(int ixPoint) {
            int iPulsesFromTestPoint = (int)Math.Ceiling(MeteringInfo.SettleTime_ms.CurrentValueInSeconds * this.CPS(ixPoint));
            return Math.Max(DigitalInfo.PulsesToTest.CurrentValue, iPulsesFromTestPoint);
        }

        /// <summary>
        /// A zero rate gives 1 s, which avoids dividing by zero. Otherwise the result is the time
        /// for all skipped and captured pulses plus 10 percent: 5 skipped and 10 captured at 2 per
        /// second give 1.1 × 15 / 2 = 8.25 s, cut to MaxDuration when that is positive and shorter.
        /// </summary>
        public override Double GetDefaultDuration_s(int ixPoint) {
            double dCPS = this.CPS(ixPoint);
            if (dCPS == 0)
                return 1.0;
            double dPulsesToSkip = this.GetPulsesToSkip(ixPoint);
            double dPulsesToCapture = this.GetPulsesToCapture(ixPoint);
            double dDuration = 1.1 * (dPulsesToSkip + dPulsesToCapture) / dCPS;
            double dMaxDuration = this.MaxDuration_ms.CurrentValueInSeconds;
            if (dMaxDuration > 0 && dDuration > dMaxDuration)
                dDuration = dMaxDuration;
            return dDuration;
        }

        /// <summary>
        /// A source whose kind does not match the action type keeps its fixed amplitude; otherwise
        /// the action value of the point is returned as it is, sign included.
        /// </summary>
        public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint) {
            bool bIsVoltage = Sources[ixSource].IsVoltageSource;
            if (bIsVoltage && this.AmplitudeActionType != ETransducerActionType.Voltage ||
                !bIsVoltage && this.AmplitudeActionType != ETransducerActionType.Current)
            {
                return GetSourceAmplitude(ixSource);
            }
            return this.GetActionValue(ixPoint);
        }

        /// <summary>
        /// Builds the instrument state: prefault amplitudes and phases in state 0 when a prefault
        /// is set, the test point with its actions otherwise, with durations in microseconds and
        /// frequencies in millionths of a hertz.
        /// </summary>
        protected override void ConfigureState(Protocol.ProtestInputReportState oStateMsg, int ixState, int ixPoint,
            bool bLastPoint, List<Source> cAltSources) {
            double dPrefaultDuration = this.PrefaultDuration.CurrentValueInSeconds;
            bool bIsPrefaultDefined = (ixState == 0 && dPrefaultDuration != 0);

            oStateMsg.SenseSourceName = string.Empty;
            oStateMsg.SenseContact = Protocol.EPtSenseContact.None;
            oStateMsg.Duration = (UInt64)Math.Round(1e6 * (bIsPrefaultDefined ? dPrefaultDuration : GetDuration_s(ixPoint)));
            oStateMsg.NextState = (short)(bIsPrefaultDefined ? -8 : -4);
            oStateMsg.TransitionState = -1;

            var iSourceCount = this.Sources.Count;
            double dActionValue;

            if (ixState == 0) {
                int iFreqE6 = (int)Math.Round(this.RelayNominalFrequency * 1e+6);
                oStateMsg.BaseFrequency.Set(iFreqE6);
                oStateMsg.AlternateFrequency.Set(iFreqE6);
            } else {
                oStateMsg.BaseFrequency.SetInherit();
                oStateMsg.AlternateFrequency.SetInherit();
            }

            dActionValue = this.GetActionValue(ixPoint);

            // Decides the amplitude and adds to source.
            for (int iSource = 0; iSource < iSourceCount; iSource++) {
                SourceStateInfo oPrefaultInfo = PrefaultInfo[iSource];
                double dAmplitude = bIsPrefaultDefined ?
                    oPrefaultInfo.Amplitude.CurrentValue :
                    this.GetSourceAmplitude(iSource);
                double dPhaseAngleDeg = (bIsPrefaultDefined ?
                    oPrefaultInfo.Phase.CurrentValue :
                    this.GetSourcePhase(iSource)) + VIPhaseComp(iSource);
                double dHarmonic = 1.0;

                if (IsAction(EVaryType.Amplitude, iSource) && !bIsPrefaultDefined) { // Apply actions
                    // The ref argument lets GetActionAmplitude change the phase as well.
                    dAmplitude = GetActionAmplitude(dActionValue, ref dPhaseAngleDeg);
                }
                // State 0 adds a source entry; later states overwrite the entry at the same index
                // with the scaled amplitude, the phase in millionths of a degree and an inherited
                // harmonic.
                if (ixState == 0) {
                    AddSource(oStateMsg, GetEffectiveChannelID(iSource, 0), dAmplitude, dPhaseAngleDeg, dHarmonic, GetAmplitudeFactor(iSource)); // Add as needed for states 
                } else {
                    Protocol.PtSrcState oSrcState = oStateMsg.SourceStates[iSource];
                    oSrcState.Amplitude.Set((int)Math.Round(GetAmplitudeFactor(iSource) * dAmplitude));
                    oSrcState.Phase.Set((int)Math.Round(1.0e+6 * dPhaseAngleDeg));
                    oSrcState.Harmonic.SetInherit();
                }
            }

            // A frequency action is not applied to the prefault state.
            if (IsAction(EVaryType.Freq, 0) && !bIsPrefaultDefined) {
                oStateMsg.BaseFrequency.Set((Int32)Math.Round(1e+6 * dActionValue));
            }
        }

        /// <summary>
        /// Manual entry skips instrument setup. Otherwise one pulse more than the capture count is
        /// requested, since intervals are taken between consecutive timestamps and N+1 timestamps
        /// give N intervals; the timestamps of the previous point are then cleared.
        /// </summary>
        protected override void AdditionalConfiguration(int ixPoint) {
            if (IsManualEntry) {
                return;
            }
            DigitalInfo.Configure(this.m_oInstrument.Channel, this.DefaultWiredOutputs, 
                GetPulsesToSkip(ixPoint), GetPulsesToCapture(ixPoint) + 1);
            m_cTimestamps.Clear();
        }

        /// <summary>
        /// Manual entry only reports m_bManualDone. Otherwise new meter timestamps are appended,
        /// the status line shows the 1-based point number, the timestamp count and the running
        /// rate, and true is returned once no more results are pending.
        /// </summary>
        protected override bool PollInstrument() {
            if (IsManualEntry) {
                return m_bManualDone;
            }
            Protocol.GetMeterResult oResult = new Protocol.GetMeterResult();
            oResult.MeterID = 1;
            oResult.Execute(m_oInstrument.Channel);

            int iTimestampCount = m_cTimestamps.Count;
            int iNewResultCount = oResult.NumberOfResults;

            UInt32 uiLastTimestamp = 0;
            UInt64 uiOverflow = 0;
            // The upper 32 bits of the last stored timestamp carry the wrap count into this batch,
            // so wrap handling continues across polls.
            if (iTimestampCount > 0) {
                var iLast = m_cTimestamps[iTimestampCount - 1];
                uiLastTimestamp = (UInt32)(iLast & 0xffffffff);
                uiOverflow = iLast & 0xffffffff00000000;
            }

            for (int ix = 0; ix < iNewResultCount; ix++) {
                UInt32 uiNewTimestamp = oResult.IntResults[ix];
                // A value smaller than the previous one means the 32-bit counter wrapped: after
                // 0xFFFFFF00, a new 0x00000100 is stored as 0x100000100. Only one wrap between two
                // pulses is detected.
                if (uiNewTimestamp < uiLastTimestamp)
                    uiOverflow += 0x100000000;
                m_cTimestamps.Add(uiNewTimestamp + uiOverflow);
                uiLastTimestamp = uiNewTimestamp;
            }

            m_oRunner.NotifyUpdateStatusMsg(LocalizedStrings.SR.DigitalTransducer_Progress(m_oRunner.CurrentPoint + 1, m_cTimestamps.Count, GetCPH(GetFirstSample())));

            return oResult.MoreResultsPending == 0;
        }

        /// <summary>
        /// Turns the timestamps after the skip window into intervals, each the difference from the
        /// previous timestamp, and stores the rate over them as the raw result with scale factor 1;
        /// with no timestamp past the first sample, the interval array stays null and the rate is
        /// 0. Always returns false.
        /// </summary>
        protected override bool ProcessResults(int ixPoint, Protocol.ProtestGetTimers oTimers, Protocol.ProtestGetMeasurements oMeas, Int16 iFinalState, bool bHasSourceError) {
            int iSamples = m_cTimestamps.Count;
            int iFirstSample = this.GetFirstSample();
            int[] aiSamples = null;
            if (iSamples > iFirstSample) {
                aiSamples = new int[iSamples - iFirstSample];
                for (int ix = iFirstSample; ix < iSamples; ix++) {
                    aiSamples[ix - iFirstSample] = (int)(m_cTimestamps[ix] - m_cTimestamps[ix - 1]);
                }
            }
            double dCPH = this.GetCPH(iFirstSample);
            // Timestamps give only a magnitude, so the rate takes the sign of the action value.
            if (this.GetActionValue(ixPoint) < 0)
                dCPH *= -1;
            this.CreateResult(ixPoint, dCPH, 1, aiSamples);
            m_cTimestamps.Clear();
            return false;
        }

        protected override void CreateResult(Int32 ixPoint, Double dRaw, Double dScaleFactor, int[] aiSamples) {
            var oRes = new ResultInfoTransducerPointValue();
            this.CurrentTestRun.TestPointResults[ixPoint].PrimaryResult = oRes;
            TransducerTestPoint oTestPoint = this.TestPoints[ixPoint];
            // The rate is translated to an input value using the nominal value of the point; the
            // manual-entry flag is always passed as false.
            oRes.Set(EResultOperation.Operation, MeteringInfo.TranslateOutputToInput(dRaw, oTestPoint.Value.CurrentValue), dRaw, dScaleFactor, false, this.GetActionValue(ixPoint), m_oPhaseAngle.CurrentValue, oTestPoint, GetDuration_s(ixPoint), this.MaximumOutput);
            oRes.Samples = aiSamples;
        }

        /// <summary>
        /// Returns the first index, at least 1, whose timestamp lies at least the response time
        /// plus the prefault, in microseconds, after the first timestamp; if none does, it returns
        /// the count, and with fewer than two timestamps it returns 1. For timestamps 0, 400000 and
        /// 900000 with a 0.5 s skip it returns 2. Starting at 1 keeps index-1 valid in the interval
        /// and rate code.
        /// </summary>
        private int GetFirstSample() {
            int iLastSample = m_cTimestamps.Count;
            int ix = 0;
            int iTimeToSkip = (int)Math.Round((MeteringInfo.ResponseTime_ms.CurrentValueInSeconds + this.PrefaultDuration.CurrentValueInSeconds) * 1000000);
            while (++ix < iLastSample) {
                if (m_cTimestamps[ix] - m_cTimestamps[0] >= (UInt64)iTimeToSkip)
                    break;
            }
            return ix;
        }

        /// <summary>
        /// Counts per hour over the intervals from iFirstSample on: their number divided by the
        /// microseconds between timestamp iFirstSample-1 and the last timestamp, times 3.6e9
        /// microseconds per hour, so ten intervals over 5000000 µs give 7200. Returns 0 when no
        /// interval lies past iFirstSample.
        /// </summary>
        private double GetCPH(int iFirstSample) {
            int iSamples = m_cTimestamps.Count;
            if (iSamples <= iFirstSample)
                return 0;
            return 3.6e9 * (iSamples - iFirstSample) / (m_cTimestamps[iSamples - 1] - m_cTimestamps[iFirstSample - 1]);
        }

        public override double MaximumOutput {
            get {
                // Uses the magnitude of DigitalInfo.CPH as the maximum output.
                return Math.Abs(this.DigitalInfo.CPH);
            }
        }
    }

    /// <summary>
    /// Pairs an input value with an output value, each held as a formula; the setters copy into the
    /// held objects, which are never replaced, and SetContext passes the context to both.
    /// </summary>
    public class TransducerCharacteristicPoint : IFormulaOwner {

        private FormulaHolder<double> m_oInput = new FormulaHolder<double>();
        private FormulaHolder<double> m_oOutput = new FormulaHolder<double>();

        [XmlElement("input-value")]
        public FormulaHolder<Double> Input {
            get {
                return m_oInput;
            }
            set {
                m_oInput.CopyFrom(value);
            }
        }
        [XmlElement("output-value")]
        public FormulaHolder<Double> Output {
            get {
                return m_oOutput;
            }
            set {
                m_oOutput.CopyFrom(value);
            }
        }

        public void SetContext(FormulaContext oContext) {
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oInput, m_oOutput });
        }
    }
}
