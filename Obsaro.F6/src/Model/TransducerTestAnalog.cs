/*
 * Runs an analog transducer test in which each test point is played as an instrument state,
 * optionally preceded by a prefault state, while meter 1 is polled for sampled output readings.
 * PollInstrument keeps samples only while the sample-state counter is 0, and uses the step-change
 * reports from the meter to advance that counter. ProcessAnalogResults then averages the samples
 * taken after the response time, scales them, and stores the point result. AdditionalConfiguration
 * must run before polling, since it configures the metering on the instrument channel and resets
 * the counters through InitSamples. The OBS_ properties only pass deserialized settings on to
 * AnalogInfo.
 */
namespace Obsaro.F6.Model {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.Contracts;
    using System.Xml.Serialization;
    using Obsaro.F6;
    using Obsaro.F6.Services;
    using Obsaro.FormulaEngine;
    using Obsaro.Infrastructure;
    using Obsaro.Units;
    using Obsaro.Util;

    public class TransducerTestAnalog : TransducerTestBase {
        /// <summary>
        /// Sample-state counter: starts at -1, or -2 when a prefault is set, and rises by one at
        /// each step change the meter reports; samples are kept only while it is 0, because
        /// StatesCount is 1.
        /// </summary>
        private int m_iCurrentSampleState;
        /// <summary>
        /// Number of samples stored in m_aiSamples; zero means the next AppendSamples call
        /// allocates a fresh buffer.
        /// </summary>
        private int m_iCurrentSample;
        private int[] m_aiSamples;
        /// <summary>
        /// Holds the characteristic points read during deserialization until
        /// PostProcessDeserialization moves them into AnalogInfo; it is null afterwards and after
        /// the relay constructor.
        /// </summary>
        private List<TransducerCharacteristicPoint> m_cTempCharacteristicPoints = new List<TransducerCharacteristicPoint>();

        public AnalogMeteringInfo AnalogInfo {
            get {
                return this.MeteringInfo as AnalogMeteringInfo;
            }
        }
        /// <summary>
        /// The getter always returns the DefaultValue, so XmlSerializer omits the attribute on
        /// write and the property only carries the read value into AnalogInfo; the next two
        /// attribute properties work the same way, and OBS_OutputRange returns null, which is not
        /// written either.
        /// </summary>
        [XmlAttribute("sampling")]
        [DefaultValue(ETransducerSampling.Hz30)]
        public ETransducerSampling OBS_Sampling {
            get {
                return ETransducerSampling.Hz30;
            }
            set {
                this.AnalogInfo.Sampling = value;
            }
        }
        [XmlAttribute("output-range-type")]
        [DefaultValue(ETransducerOutputRange.Custom)]
        public ETransducerOutputRange OBS_TransducerRange {
            get {
                return ETransducerOutputRange.Custom;
            }
            set {
                this.AnalogInfo.TransducerRange = value;
            }
        }
        [XmlAttribute("output-units")]
        [DefaultValue(ETransducerOutputUnits.mA)]
        public ETransducerOutputUnits OBS_OutputUnits {
            get {
                return ETransducerOutputUnits.mA;
            }
            set {
                this.AnalogInfo.OutputUnits = value;
            }
        }
        [XmlElement("output-range")]
        [DefaultValue((string)null)]
        public Range OBS_OutputRange {
            get {
                return null;
            }
            set {
                this.AnalogInfo.OutputRange = value;
            }
        }
        [XmlAttribute("characteristic-type")]
        [DefaultValue(ETransducerCharacteristic.Linear)]
        public ETransducerCharacteristic OBS_CharacteristicType {
            get {
                return ETransducerCharacteristic.Linear;
            }
            set {
                this.AnalogInfo.CharacteristicType = value;
            }
        }
        [XmlArray("characterstic-points")]
        [XmlArrayItem("p")]
        public List<TransducerCharacteristicPoint> OBS_CharacteristicPoints {
            get {
                return this.m_cTempCharacteristicPoints;
            }
        }

        /// <summary>
        /// Base post-processing runs first; then the buffered points are appended to the AnalogInfo
        /// collection and the buffer is set to null, so a second call would pass null to AddRange.
        /// </summary>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent) {
            base.PostProcessDeserialization(oRoot, oParent);
            AnalogInfo.CharacteristicPoints.AddRange(this.OBS_CharacteristicPoints);
            this.m_cTempCharacteristicPoints = null;
        }
        [XmlIgnore]
        public FormulaOwnerCollection<TransducerCharacteristicPoint> CharacteristicPoints {
            get {
                return AnalogInfo.CharacteristicPoints;
            }
        }

        public override bool IsManualEntry {
            get {
                // Manual entry is selected by the output-range type; a missing AnalogInfo counts
                // as not manual.
                return this.AnalogInfo != null && this.AnalogInfo.TransducerRange == ETransducerOutputRange.ManualEntry;
            }
        }

        public override bool IsAnalog {
            get { return true; }
        }

        public override int StatesCount {
            get { return 1; }
        }

        public override int ProtocolPointsCount {
            get { return m_cTestPoints.Count; }
        }

        public TransducerTestAnalog() {
        }

        public TransducerTestAnalog(Relay oRelay, ETransducerFunction eFunctionType) {
            MeteringInfo = new AnalogMeteringInfo(eFunctionType);
            MeteringInfo.Initialize(oRelay);
            MeteringInfo.ParentTest = this;
            this.m_cTempCharacteristicPoints = null;
        }

        /// <summary>
        /// Relies on the base returning a TestRunTransducer; the sample rate is stored divided by
        /// one million.
        /// </summary>
        protected override TestRun AllocateTestRun() {
            var oRes = (TestRunTransducer)base.AllocateTestRun();
            oRes.SampleRate = AnalogInfo.SampleRate / 1e+6;
            return oRes;
        }

        /// <summary>
        /// The default point duration is response time plus settle time, for example 0.2 s + 0.8 s
        /// = 1.0 s.
        /// </summary>
        public override Double GetDefaultDuration_s(int ixPoint) {
            return MeteringInfo.ResponseTime_ms.CurrentValueInSeconds + MeteringInfo.SettleTime_ms.CurrentValueInSeconds;
        }

        /// <summary>
        /// A source whose kind (voltage or current) does not match the action type keeps its fixed
        /// amplitude. Otherwise the result is the largest absolute action value over all test
        /// points, or over ixPoint alone in manual entry; for actions -5, 2 and 3 it is 5.
        /// </summary>
        public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint) {
            bool bIsVoltage = Sources[ixSource].IsVoltageSource;
            
            if (bIsVoltage && this.AmplitudeActionType != ETransducerActionType.Voltage ||
                !bIsVoltage && this.AmplitudeActionType != ETransducerActionType.Current)
                return GetSourceAmplitude(ixSource);
            double dRes = 0;
            for (int ix = 0, c = m_cTestPoints.Count; ix < c; ix++){
                if (!IsManualEntry || ixPoint == ix){
                    double d = Math.Abs(this.GetActionValue(ix));
                    if (d > dRes)
                        dRes = d;
                }
            }
            return dRes;
        }

        /// <summary>
        /// Fills one instrument state: state 0 with a nonzero prefault duration plays the prefault
        /// amplitudes and phases, and every other call plays the test point with its action
        /// applied. Durations are written in microseconds, so 1.5 s becomes 1500000.
        /// </summary>
        protected override void ConfigureState(Protocol.ProtestInputReportState oStateMsg, int ixState, int ixPoint,
            bool bLastPoint, List<Source> cAltSources) {
            var dPrefaultDuration = this.PrefaultDuration.CurrentValueInSeconds;
            var bIsPrefaultDefined = (dPrefaultDuration != 0 && ixState == 0);

            oStateMsg.SenseSourceName = string.Empty;
            oStateMsg.SenseContact = Protocol.EPtSenseContact.None;
            oStateMsg.Duration = (UInt64)Math.Round(1e6 * (bIsPrefaultDefined ? dPrefaultDuration : GetDuration_s(ixPoint)));
            // The next-state code differs between the prefault state and the test-point state.
            oStateMsg.NextState = (short)(bIsPrefaultDefined ? -8 : -4);
            oStateMsg.TransitionState = -1;

            var iSourceCount = this.Sources.Count;
            double dActionValue;

            if (ixState == 0) {
                // Frequencies are sent in millionths of a hertz, so 50 Hz becomes 50000000; states
                // after 0 inherit the value.
                int iFreqE6 = (int)Math.Round(this.RelayNominalFrequency * 1e+6);
                oStateMsg.BaseFrequency.Set(iFreqE6);
                oStateMsg.AlternateFrequency.Set(iFreqE6);
            } else {
                oStateMsg.BaseFrequency.SetInherit();
                oStateMsg.AlternateFrequency.SetInherit();
            }

            if (IsManualEntry && !bIsPrefaultDefined) {
                // A manual-entry point runs for 1.8e9 microseconds, which is 1800 s, while
                // PollInstrument reports completion from m_bManualDone instead of from meter data.
                oStateMsg.Duration = (UInt64)Math.Round(1.8e9);
            }
            dActionValue = GetActionValue(ixPoint);

            // Decides the amplitude and adds to source.
            for (int iSource = 0; iSource < iSourceCount; iSource++) {
                SourceStateInfo oPrefaultInfo = PrefaultInfo[iSource];
                double dAmplitude = bIsPrefaultDefined ?
                    oPrefaultInfo.Amplitude.CurrentValue :
                    this.GetSourceAmplitude(iSource);
                // Phase compensation from VIPhaseComp is added in both the prefault case and the
                // test case.
                double dPhaseAngleDeg = (bIsPrefaultDefined ?
                    oPrefaultInfo.Phase.CurrentValue :
                    this.GetSourcePhase(iSource)) + VIPhaseComp(iSource);
                double dHarmonic = 1.0;

                if (IsAction(EVaryType.Amplitude, iSource) && !bIsPrefaultDefined){ // Apply actions
                    // GetActionAmplitude may also change the phase through the ref argument;
                    // actions are never applied to the prefault state.
                    dAmplitude = GetActionAmplitude(dActionValue, ref dPhaseAngleDeg);
                }
                // State 0 adds a source entry. Later states overwrite the existing SourceStates
                // entry at the same index with the amplitude scaled by the amplitude factor, the
                // phase in millionths of a degree and an inherited harmonic, so one entry per
                // source must already be present.
                if (ixState == 0) {
                    AddSource(oStateMsg, GetEffectiveChannelID(iSource, 0), dAmplitude, dPhaseAngleDeg, dHarmonic, GetAmplitudeFactor(iSource)); // Add as needed for states 
                } else {
                    Protocol.PtSrcState oSrcState = oStateMsg.SourceStates[iSource];
                    oSrcState.Amplitude.Set((int)Math.Round(GetAmplitudeFactor(iSource) * dAmplitude));
                    oSrcState.Phase.Set((int)Math.Round(1.0e+6 * dPhaseAngleDeg));
                    oSrcState.Harmonic.SetInherit();
                }
            }

            if (IsAction(EVaryType.Freq, 0)) {
                // A frequency action overrides the nominal base frequency set above, again in
                // millionths of a hertz.
                oStateMsg.BaseFrequency.Set((Int32)Math.Round(1e+6 * dActionValue));
            }
        }

        protected override void AdditionalConfiguration(int ixPoint) {
            // Configures the analog metering on the instrument channel, then resets the sample
            // counters for the coming point.
            AnalogInfo.Configure(this.m_oInstrument.Channel, this.DefaultWiredOutputs);
            this.InitSamples();
        }

        /// <summary>
        /// Resets the counters. Without a prefault the first step change moves the state to 0; with
        /// a prefault the second one does, so prefault samples are never stored.
        /// </summary>
        private void InitSamples() {
            this.m_iCurrentSampleState = -1;
            this.m_iCurrentSample = 0;
            this.m_bManualDone = false;
            if (this.PrefaultDuration.CurrentValueInSeconds != 0)
                this.m_iCurrentSampleState--;
        }

        protected override void StateChangeAction() {
            if (IsManualEntry) {
                base.StateChangeAction();
                // Fires when the runner enters the first test-point state: state 0 without a
                // prefault, or state 1 after one.
                if (PrefaultDuration.CurrentValueInSeconds == 0 ? m_oRunner.CurrentState == 0 : m_oRunner.CurrentState == 1) {
                    m_oRunner.NotifyTestProgressModal(ETestProgress.ManualTransducerReadyInput);
                    m_oRunner.NotifyTestProgressModal(ETestProgress.Running);
                }
            }
        }

        /// <summary>
        /// In manual entry, completion comes only from m_bManualDone. Otherwise each call reads
        /// meter 1 and routes the samples by step change: samples before ChangeAtSample close the
        /// current state and samples after it open the next. Returns true when the meter has no
        /// more results pending.
        /// </summary>
        protected override bool PollInstrument() {
            if (IsManualEntry) {
                return m_bManualDone;
            }
            Protocol.GetMeterResult oResult = new Protocol.GetMeterResult();
            oResult.MeterID = 1;
            oResult.Execute(m_oInstrument.Channel);
            if (oResult.StepChange) {
                if (m_iCurrentSampleState == -1) {
                    // The step change that ends state -1 starts the test-point state, so the
                    // runner is moved to state 0 here.
                    m_oRunner.CurrentState = 0;
                }
                AppendSamples(oResult, 0, oResult.ChangeAtSample);
                // A step change that ends state 0 with samples stored finishes the point.
                if (m_iCurrentSample > 0) {
                    this.ProcessAnalogResults(m_oRunner.CurrentPoint);
                }
                m_iCurrentSampleState++;
                m_iCurrentSample = 0;
                // A single result of -1 carries no sample after the change, so nothing is appended
                // for it.
                if (oResult.NumberOfResults != 1 || oResult.ShortResults[0] != -1) {
                    AppendSamples(oResult, oResult.ChangeAtSample, oResult.NumberOfResults);
                }
            } else {
                AppendSamples(oResult, 0, oResult.NumberOfResults);
            }

            return oResult.MoreResultsPending == 0;
        }

        /// <summary>
        /// Stores results ixStart to ixEnd-1, but only while the sample state is 0. The buffer
        /// holds ceil(duration × ActualSampleRate) samples, for example 1.0 s at 30 samples per
        /// second gives 30, and results beyond that are dropped.
        /// </summary>
        private void AppendSamples(Protocol.GetMeterResult oCmd, int ixStart, int ixEnd) {
            if (this.m_iCurrentSampleState < 0 || this.m_iCurrentSampleState >= this.StatesCount)
                return;

            int iExpectedCount = (int)Math.Ceiling(GetDuration_s(m_oRunner.CurrentPoint) * AnalogInfo.ActualSampleRate);
            if (this.m_iCurrentSample == 0)
                m_aiSamples = new int[iExpectedCount];
            for (int ix = ixStart; ix < ixEnd; ix++) {
                if (this.m_iCurrentSample < iExpectedCount) {
                    m_aiSamples[m_iCurrentSample++] = oCmd.ShortResults[ix];
                }
            }
        }

        /// <summary>
        /// Skips the samples inside the response time, for example round(0.2 s × 30) = 6, and
        /// averages the rest after scaling each raw value so that 32768 maps to ActualRange times
        /// OutputUnitsFactor; with ActualRange 20 and factor 1, a raw 16384 gives 10.
        /// </summary>
        private void ProcessAnalogResults(int iTestPoint) {

            int iSamples = m_iCurrentSample;
            int iFirstSamples = (int)Math.Round(this.MeteringInfo.ResponseTime_ms.CurrentValueInSeconds * AnalogInfo.ActualSampleRate);
            double dSum = 0.0;
            double dScaleFactor = AnalogInfo.ActualRange / 32768.0;
            dScaleFactor *= AnalogInfo.OutputUnitsFactor;
            for (int ix = iFirstSamples; ix < iSamples; ix++) {
                dSum += dScaleFactor * m_aiSamples[ix];
            }
            // The divisor covers only the filled samples after the response time.
            // If iFirstSamples is at least iSamples, the divisor is zero or negative.
            dSum /= (iSamples - iFirstSamples);
            CreateResult(iTestPoint, dSum, dScaleFactor, this.m_aiSamples);
            // CreateResult reads m_aiSamples directly, so the buffer is cleared only after the
            // result is built.
            m_aiSamples = null;

            // Manual entry resets the counters for the next reading and leaves the runner state
            // alone.
            if (IsManualEntry) {
                this.InitSamples();
                return;
            }

            // Otherwise the runner is set to the index of the next test point, unless this was the
            // last point.
            if (iTestPoint < ProtocolPointsCount - 1)
                m_oRunner.CurrentState = iTestPoint + 1;
        }

        protected override void CreateResult(Int32 ixPoint, Double dRaw, Double dScaleFactor, int[] aiSamples) {
            var oRes = new ResultInfoTransducerPointValue();
            CurrentTestRun.TestPointResults[ixPoint].PrimaryResult = oRes;
            oRes.Samples = m_aiSamples;
            TransducerTestPoint oTestPoint = this.TestPoints[ixPoint];
            // Manual readings are already input values; meter readings are translated back to
            // input units using the nominal value of the point.
            var dInputValue = this.IsManualEntry ? dRaw : MeteringInfo.TranslateOutputToInput(dRaw, oTestPoint.Value.CurrentValue);
            var dActionValue = this.GetActionValue(ixPoint);
            oRes.Set(EResultOperation.Operation, dInputValue, dRaw, dScaleFactor, this.IsManualEntry, dActionValue, m_oPhaseAngle.CurrentValue, oTestPoint, GetDuration_s(ixPoint), this.MaximumOutput);
        }

        protected override bool ProcessResults(int ixPoint, Protocol.ProtestGetTimers oTimers, Protocol.ProtestGetMeasurements oMeas, Int16 iFinalState, bool bHasSourceError) {
            // Handles samples left over when the run ends while still in state 0 without a closing
            // step change; always returns false.
            if (m_iCurrentSampleState >= 0 && m_iCurrentSampleState < StatesCount && m_iCurrentSample > 0) {
                ProcessAnalogResults(ixPoint);
            }
            return false;
        }

        public override double MaximumOutput {
            get
            {
                // Returns the span of the input range in manual entry and of the output range
                // otherwise; a range of 4 to 20 gives 16.
                if (IsManualEntry)
                    return Math.Abs(AnalogInfo.InputRange.Maximum.CurrentValue - AnalogInfo.InputRange.Minimum.CurrentValue);
                return Math.Abs(AnalogInfo.OutputRange.Maximum.CurrentValue - AnalogInfo.OutputRange.Minimum.CurrentValue);
            }
        }

        public override void AdjustCharacteristic() {
            // The metering characteristic is adjusted before the base adjustment.
            AnalogInfo.AdjustCharacteristic();
            base.AdjustCharacteristic();
        }
    }
}
