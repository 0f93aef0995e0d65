/*
 * Runs a relay test that raises harmonic content on the sources one step at a time until a sensed
 * input trips, then reports the harmonic percentages reached at that step. Settings live in
 * formula holders and in two collections: one info per source, kept at the same index as Sources,
 * and the harmonics to ramp, whose first entry drives the step arithmetic. PrepareWaveforms clears
 * the operation markers and gives each source a HarmonicWaveformProvider. While the waveform
 * streams, PlaybackPolling reads the hardware timer and, on trigger, records the step and the
 * stream sample, after which SampleCount shrinks so the stream stops after the posttest time.
 * ReadResults turns the recorded step into percentages, and GetResultPlot draws them as a bar
 * chart for reports.
 */
using Obsaro.F6.Protocol;
using System.Collections.Generic;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;
using Obsaro.Units;
using System.Drawing;
using Obsaro.Infrastructure;
using System.Linq;
using Obsaro.F6.LocalizedStrings;
using Iocomp.Instrumentation.Plotting;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Validations;
using Iocomp.Classes;
using Obsaro.Util;
using System.Drawing.Imaging;
using Iocomp.Types;
using System;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Test for ramping harmonics until the relay operates
    /// </summary>
    public class HarmonicsTest : PlaybackTestBase
    {
        /// <summary>
        /// Width of each bar in x-axis units; harmonic orders are whole numbers, so 0.2 leaves
        /// clear gaps between neighbouring bars.
        /// </summary>
        private const double BAR_WIDTH = 0.2;

        /// <summary>
        /// Shared by every instance and assigned to ExpectedValue by UpdateTolerance, so tolerances
        /// show as percent with one decimal; it is built in the static constructor.
        /// </summary>
        private static readonly PriSecConverter s_oPercentConverter;

        /// <summary>
        /// Percent at which the ramp ends; MaxSteps counts steps from the primary harmonic's
        /// starting Percent up to this value.
        /// </summary>
        private readonly FormulaHolder<double> m_oLimitValue = new FormulaHolder<double>();
        /// <summary>
        /// Length of each pulse; together with m_oBetweenPulsesTime it forms StepDuration and the
        /// divisor in TimeToStep.
        /// </summary>
        private readonly FormulaHolderTime m_oDeltaTime = new FormulaHolderTime(SR.Action_DeltaValue(SR.Time, string.Empty), EDisplayUnitsTime.Seconds);
        private readonly FormulaHolderTime m_oBetweenPulsesTime = new FormulaHolderTime(SR.Action_Wait, EDisplayUnitsTime.Seconds);
        /// <summary>
        /// Time added before the first step; TimeToStep subtracts it before turning a trip time
        /// into a step index.
        /// </summary>
        private readonly FormulaHolderTime m_oPretestDuration = new FormulaHolderTime(SR.HarmParm_PretestDuration, EDisplayUnitsTime.Milliseconds);
        /// <summary>
        /// Time kept after the trip (or after the last step when there is no trip), used by both
        /// branches of SampleCount.
        /// </summary>
        private readonly FormulaHolderTime m_oPosttestDuration = new FormulaHolderTime(SR.HarmParm_PosttestDuration, EDisplayUnitsTime.Milliseconds);

        private readonly FormulaHolder<bool> m_oZeroBetweenPulses = new FormulaHolder<bool>();
        /// <summary>
        /// One entry per source, at the same index as Sources; every source insert, remove, move,
        /// swap and rotate override below mirrors the change here so the pairing holds.
        /// </summary>
        private readonly FormulaOwnerCollection<HarmonicSourceStateInfo> m_cSourceInfos = new FormulaOwnerCollection<HarmonicSourceStateInfo>();
        /// <summary>
        /// Only the first entry (PrimaryHarmonic) sets the step count and the stop value; every
        /// entry gets a percentage in the result.
        /// </summary>
        private readonly FormulaOwnerCollection<HarmonicRampInfo> m_cHarmonics = new FormulaOwnerCollection<HarmonicRampInfo>();
        /// <summary>
        /// Kept so the ExpectedValue setter can bind a replacement object to the same context that
        /// SetContext gave the other holders.
        /// </summary>
        private FormulaContext m_oContext;
        private ExpectedValue m_oExpectedValue = new ExpectedValue(false);

        /// <summary>
        /// Step index in which the trip happened, or -1 when none; PrepareWaveforms sets -1 and
        /// PlaybackPolling fills it from the timer.
        /// </summary>
        private int m_ixOperationStep;
        /// <summary>
        /// Stream sample index at which the trip was seen, or -1; once set it changes SampleCount
        /// and stops further polling.
        /// </summary>
        private int m_ixOperationSample;

        /// <summary>
        /// Limit of last step
        /// </summary>
        [XmlElement("limit-value")]
        public FormulaHolder<double> LimitValue
        {
            get { return m_oLimitValue; }
            // Copies into the existing readonly holder instead of replacing it, so the instance
            // bound in SetContext stays the one in use.
            set { m_oLimitValue.CopyFrom(value); }
        }

        /// <summary>
        /// Time to pretest in seconds
        /// </summary>
        [XmlElement("pretest-duration")]
        public FormulaHolderTime PretestDuration
        {
            get { return m_oPretestDuration; }
            set
            {
                m_oPretestDuration.CopyFrom(value);
            }
        }

        /// <summary>
        /// Time to posttest in seconds
        /// </summary>
        [XmlElement("posttest-duration")]
        public FormulaHolderTime PosttestDuration
        {
            get { return m_oPosttestDuration; }
            set
            {
                m_oPosttestDuration.CopyFrom(value);
            }
        }

        /// <summary>
        /// Amount of time at each step in seconds
        /// </summary>
        [XmlElement("delta-time")]
        public FormulaHolderTime DeltaTime
        {
            get { return m_oDeltaTime; }
            set
            {
                m_oDeltaTime.CopyFrom(value);
            }
        }

        /// <summary>
        /// Amount of time between steps in seconds
        /// </summary>
        [XmlElement("between-pulses-time")]
        public FormulaHolderTime BetweenPulsesTime
        {
            get { return m_oBetweenPulsesTime; }
            set
            {
                m_oBetweenPulsesTime.CopyFrom(value);
            }
        }

        /// <summary>
        /// Indicates additional sources to be ramped with the harmonics. 
        /// </summary>
        [XmlArray("source-infos")]
        [XmlArrayItem("source-info")]
        public FormulaOwnerCollection<HarmonicSourceStateInfo> SourceInfos
        {
            get
            {
                return m_cSourceInfos;
            }
        }

        /// <summary>
        /// Harmonics to be ramped. Only the first one will be checked for pickup
        /// </summary>
        [XmlArray("harmonics")]
        [XmlArrayItem("harmonic")]
        public FormulaOwnerCollection<HarmonicRampInfo> Harmonics
        {
            get { return m_cHarmonics; }
        }

        /// <summary>
        /// The expected pickup value
        /// </summary>
        [XmlElement("expected-value")]
        public ExpectedValue ExpectedValue
        {
            get { return m_oExpectedValue; }
            set
            {
                // The incoming object replaces the field and is bound to the stored context; the
                // fixed symbol and the percent converter are then applied again because the new
                // object need not carry them.
                FormulaContextSupport.UpdateProperty(ref m_oExpectedValue, value, m_oContext);
                m_oExpectedValue.Value.SetFixedSymbol("CurrentExpectedValue");
                UpdateTolerance();
            }
        }

        /// <summary>
        /// Whether to set all sources to zero amplitude between pulses
        /// </summary>
        [XmlElement("zero-sources-between-pulses")]
        public FormulaHolder<bool> ZeroSourcesBetweenPulses
        {
            get { return m_oZeroBetweenPulses; }
            set { m_oZeroBetweenPulses.CopyFrom(value); }
        }

        /// <summary>
        /// Whether an operation has been detected
        /// </summary>
        internal bool Operated
        {
            // True from the moment PlaybackPolling records a trip sample, including a trip during
            // the pretest that gives no valid step.
            get { return m_ixOperationSample >= 0; }
        }

        /// <summary>
        /// Its Trigger is the wired input that AdditionalDetailedConfiguration puts under a timer;
        /// InitializeNewTest picks the first wired input or adds one.
        /// </summary>
        [XmlElement("sense-input-channel")]
        public SenseInput SenseInput { get; set; } = new SenseInput();

        /// <summary>
        /// Default Ctor
        /// </summary>
        public HarmonicsTest()
        {
            m_oExpectedValue.Value.SetFixedSymbol("CurrentExpectedValue");
        }

        /// <summary>
        /// Sets up a new test: trigger input, absolute tolerance, one harmonic of order 2, then
        /// default phases and frequencies. Each source then gets its harmonic enabled and an
        /// amplitude of nominal current for current sources or nominal line-neutral voltage
        /// otherwise. The loop indexes SourceInfos by the Sources index, so it relies on both lists
        /// having the same length.
        /// </summary>
        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            base.InitializeNewTest(oRelay, oCloneTest);

            SenseInput.Trigger = WiredInputs.Count == 0 ? AddNewWiredInput() : WiredInputs[0];

            ExpectedValue.ToleranceType = ETolerance.Absolute;
            UpdateTolerance();

            HarmonicRampInfo oInfo = new HarmonicRampInfo();
            oInfo.Harmonic.CurrentValue = 2;
            Harmonics.Add(oInfo);

            // The infos are handed over as a list of the base SourceStateInfo type, the type the
            // relay helper takes.
            oRelay.InitializeDefaultPhasesAndFrequencies(Sources, SourceInfos.Cast<SourceStateInfo>().ToList());

            for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
            {
                HarmonicSourceStateInfo oSourceInfo = SourceInfos[ixSource];
                oSourceInfo.HarmonicEnabled.CurrentValue = true;
                oSourceInfo.Amplitude.CurrentValue = Sources[ixSource].IsAnyCurrentSource
                    ? oRelay.NominalCurrent.CurrentValue
                    : oRelay.NominalLineNeutralVoltage;
            }
        }

        /// <summary>
        /// Whether the current waveform uses streaming.
        /// </summary>
        public override bool UseStreaming
        {
            get
            {
                // Always streams; PlaybackPolling uses m_ixNextStreamSample and SampleCount is
                // read again after a trip to end the stream.
                return true;
            }
        }

        [XmlIgnore]
        public override object[] Children
        {
            get
            {
                // Appends SenseInput to the children reported by the base class.
                return AddChildren(base.Children, SenseInput);
            }
        }

        /// <summary>
        /// The context is stored before any binding so a later ExpectedValue replacement can use
        /// it; then every formula holder and collection of this test is bound to it.
        /// </summary>
        protected override void SetContext(FormulaContext oContext)
        {
            m_oContext = oContext;
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, m_oLimitValue, m_oDeltaTime, m_oBetweenPulsesTime, m_oPretestDuration,
                m_oPosttestDuration, m_cSourceInfos, m_cHarmonics, m_oExpectedValue, m_oZeroBetweenPulses);
        }

        public override void SetDefaultRecordingTrigger()
        {
            // Recording starts at once rather than on an input event.
            RecordingModel.Trigger = new RecordingTriggerImmediate();
        }

        /// <summary>
        /// Test Type
        /// </summary>
        public override EPSTestStepType TestType { get { return EPSTestStepType.Harmonic; } }

        internal override PlotModel CreatePlotModel(SignalControl oSignalControl)
        {
            // Rebuilds the waveform providers from the current SourceInfos and clears the
            // operation markers before the plot model reads them.
            PrepareWaveforms();
            return SignalPlotModelHelper.CreateHarmonicRampPlotModel(this, oSignalControl);
        }

        /// <summary>
        /// A new info is inserted at the same index as the new source and linked to it, keeping the
        /// two lists paired.
        /// </summary>
        protected override void InsertNewSourceAt(Source oSource, int ixSource, string sChannelID)
        {
            base.InsertNewSourceAt(oSource, ixSource, sChannelID);

            HarmonicSourceStateInfo oInfo = new HarmonicSourceStateInfo();
            oInfo.Source = oSource;
            SourceInfos.Insert(ixSource, oInfo);
        }

        public override void RemoveSource(int ixSource)
        {
            // Removes the info at the same index the base class removes from Sources.
            SourceInfos.RemoveAt(ixSource);
            base.RemoveSource(ixSource);
        }

        public override void ClearSources()
        {
            SourceInfos.Clear();
            base.ClearSources();
        }

        /// <summary>
        /// The base moves the source first; the info is then moved the same way. For example,
        /// moving index 2 up takes the info at 2 out and inserts it at 1.
        /// </summary>
        public override void MoveSourceUpDn(bool bMoveUp, int ixSource)
        {
            base.MoveSourceUpDn(bMoveUp, ixSource);
            // Assumes sources and source infos are moved in lockstep
            int ixNewPosition = ixSource + (bMoveUp ? -1 : 1);
            HarmonicSourceStateInfo oSourceInfo = SourceInfos[ixSource];
            SourceInfos.Remove(oSourceInfo);
            SourceInfos.Insert(ixNewPosition, oSourceInfo);
        }

        public override void SwapSources(int ix1, int ix2, string sOldName)
        {
            // Swaps the infos at the same two indices as the swapped sources.
            base.SwapSources(ix1, ix2, sOldName);
            HarmonicSourceStateInfo oInfo = SourceInfos[ix1];
            SourceInfos[ix1] = SourceInfos[ix2];
            SourceInfos[ix2] = oInfo;
        }

        /// <summary>
        /// Finds where each of the group's three sources sits in m_cSources, then rotates their
        /// infos to match. With sources at indices 0, 1 and 2 holding infos A, B and C, the result
        /// is C, A, B: the info from phase 2 moves to phase 0, phase 0 to phase 1 and phase 1 to
        /// phase 2.
        /// </summary>
        protected override void RotatePhases(RotationGroup oRotationGroup)
        {
            int[] rgixSources = new int[3];
            for (int ixPhase = 0; ixPhase < 3; ixPhase++)
            {
                rgixSources[ixPhase] = m_cSources.IndexOf(oRotationGroup[ixPhase]);
            }

            HarmonicSourceStateInfo oInfo = SourceInfos[rgixSources[2]];
            SourceInfos[rgixSources[2]] = SourceInfos[rgixSources[1]];
            SourceInfos[rgixSources[1]] = SourceInfos[rgixSources[0]];
            SourceInfos[rgixSources[0]] = oInfo;
        }

        /// <summary>
        /// Attempts to make the selected source balanced in phase and magnitude with the previous (when bForward is <c>false</c>) or the next source.
        /// </summary>
        /// <param name="ixState">The ix state.</param>
        /// <param name="ixSource">The ix source.</param>
        /// <param name="bForward">When <c>true</c>, the changes are made from the selected source to the next such that they are balanced. When <c>false</c>, the changes are made from the previous source (if possible) to the selected one.</param>
        /// <returns>
        /// <c>true</c> if the phase and/or magnitude is changed, <c>false</c>, otherwise.
        /// </returns>
        public bool BalancePhases(int ixState, int ixSource, bool bForward)
        {
            // Forwards to the shared balancing helper, working on the single SourceInfos
            // collection.
            return this.BasicBalancePhases(m_cSourceInfos, ixSource, bForward);
        }

        /// <summary>
        /// Copies the amplitude of the specified source to all other sources that have the same source type.
        /// </summary>
        /// <param name="ixState">State index</param>
        /// <param name="ixSource">Index of the source whose information will be copied to all others of the same like.</param>
        /// <returns>True if at least one value was changed; otherwise, false.</returns>
        public bool CopyAmplitudeToAllLikeSources(int ixState, int ixSource)
        {
            // Forwards to the shared helper, which works on the single SourceInfos collection.
            return this.BasicCopyAmplitudeToAllLikeSources(m_cSourceInfos, ixSource);
        }

        /// <summary>
        /// Copies the frequency of the specified state and source to all states and sources.
        /// </summary>
        /// <param name="ixState">Index of the state.</param>
        /// <param name="ixSource">Index of the source.</param>
        /// <param name="bApplyToCommon">If <c>true</c>, applies the frequency to the common frequency.</param>
        /// <returns>True, if at least one change was made; otherwise, false.</returns>
        public bool CopyFrequencyToAllSources(int ixState, int ixSource, bool bApplyToCommon)
        {
            // Forwards to the shared helper with the single SourceInfos collection and the
            // common-frequency flag.
            return this.BasicCopyFrequencyToAllSources(m_cSourceInfos, ixSource, bApplyToCommon);
        }

        /// <summary>
        /// Clears both operation markers so a new run starts untripped, then gives each source a
        /// provider tied to this test and to the info at its index; it always returns 0.
        /// SourceInfos must be at least as long as Sources.
        /// </summary>
        public override int PrepareWaveforms()
        {
            m_ixOperationStep = -1;
            m_ixOperationSample = -1;
            for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
            {
                Sources[ixSource].WaveformProvider = new HarmonicWaveformProvider(this, SourceInfos[ixSource]);
            }

            return 0;
        }

        private HarmonicRampInfo PrimaryHarmonic
        {
            get
            {
                // Null when no harmonic is configured; MaxSteps, ReadResults and
                // ValidateParameters each check for that.
                return m_cHarmonics.Count == 0 ? null : m_cHarmonics[0];
            }
        }

        /// <summary>
        /// Number of steps from the primary harmonic's Percent to LimitValue, counting both ends.
        /// Start 10, limit 20, delta 3 gives ceil(10/3) = 4, so 5 steps at 10, 13, 16, 19 and 22;
        /// start equal to limit gives 1 step. A negative ceiling, such as a rising limit with a
        /// falling delta, gives 0.
        /// </summary>
        public int MaxSteps
        {
            get
            {
                HarmonicRampInfo oHarm = PrimaryHarmonic;
                if (oHarm == null) return 0;
                double dvStart = oHarm.Percent.CurrentValue, dvEnd = m_oLimitValue.CurrentValue, dDelta = oHarm.RampDelta.CurrentValue;
                int iMax = (int)Math.Ceiling((dvEnd - dvStart) / dDelta);
                return iMax < 0 ? 0 : iMax + 1;
            }
        }

        /// <summary>
        /// Duration of single step, including delay
        /// </summary>
        public double StepDuration
        {
            // Example: a 0.5 s pulse plus a 0.25 s wait gives 0.75 s per step.
            get { return m_oDeltaTime.CurrentValueInSeconds + m_oBetweenPulsesTime.CurrentValueInSeconds; }
        }

        /// <summary>
        /// Requested number of waveform samples
        /// </summary>
        public override int SampleCount
        {
            get
            {
                // With no harmonics there is nothing to stream, so no samples are asked for.
                if (m_cHarmonics.Count == 0) return 0;
                // After a trip the stream only needs to run for the posttest time past the trip
                // sample. With a trip at sample 8000, a 0.5 s posttest and 4000 samples per
                // second, this returns 8000 + 2000 = 10000.
                if (m_ixOperationSample >= 0)
                {
                    int iValue = (int)Math.Ceiling(m_oPosttestDuration.CurrentValueInSeconds * InstrumentSampleRate);
                    // A zero posttest still asks for one sample beyond the trip.
                    if (iValue == 0) iValue = 1;
                    return m_ixOperationSample + iValue;
                }
                // Before any trip, the whole ramp is asked for: pretest + posttest + steps times
                // step length, times the sample rate, rounded up. With 0.5 s pretest, 0.5 s
                // posttest, 5 steps of 0.75 s and 4000 samples per second that is 4.75 × 4000 =
                // 19000.
                return (int)Math.Ceiling((m_oPretestDuration.CurrentValueInSeconds + m_oPosttestDuration.CurrentValueInSeconds + MaxSteps * StepDuration)
                                        * InstrumentSampleRate);
            }
        }

        /// <summary>
        /// Only assigns the shared percent converter; the setter, InitializeNewTest and
        /// OnRelayHookup call it so every ExpectedValue instance carries it.
        /// </summary>
        internal void UpdateTolerance()
        {
            ExpectedValue.PSConverter = s_oPercentConverter;
        }

        /// <summary>
        /// Adds one timer on the sense input's trigger for the chosen event; PlaybackPolling reads
        /// the first timer result.
        /// </summary>
        protected override void AdditionalDetailedConfiguration(TransientDetailedConfiguration oDetailCmd)
        {
            base.AdditionalDetailedConfiguration(oDetailCmd);
            // Set up timers for detecting main contact operation
            AddTimerToDetailedConfig(oDetailCmd, SenseInput.Trigger, SenseInput.Event, 1);
        }

        protected override void PlaybackPolling()
        {
            // Once a trip is recorded the timer is not queried again, so the first trip is the one
            // kept.
            if (m_ixOperationSample >= 0) return;
            TransientGetTimers oTimersCmd = new TransientGetTimers();
            oTimersCmd.Execute(m_oInstrument.Channel);
            PtTimerResult oResult = oTimersCmd.TimerResults[0];
            if (oResult.TimerStatus == EPtTimerStatus.Triggered)
            {
                // The timer value is scaled by 1e-6 into seconds; 2,100,000 becomes 2.1 s.
                double dTimeSec = oResult.TimerValue * 1.0e-6;
                m_ixOperationStep = TimeToStep(dTimeSec);
                // Stores the current stream position, which SampleCount then uses as the base for
                // the posttest samples.
                m_ixOperationSample = m_ixNextStreamSample;
            }
        }

        /// <summary>
        /// Removes the pretest, then floor-divides by the step length, so a trip during a step's
        /// wait gap counts as that step. With a 0.5 s pretest, 0.75 s steps and a trip at 2.1 s:
        /// 1.6 / 0.75 = 2.13, giving step 2, the third step. A trip inside the pretest gives a
        /// negative step.
        /// </summary>
        private int TimeToStep(double dTime)
        {
            dTime -= PretestDuration.CurrentValueInSeconds;
            double dStepDuration = DeltaTime.CurrentValueInSeconds + BetweenPulsesTime.CurrentValueInSeconds;
            return (int)Math.Floor(dTime / dStepDuration);
        }

        /// <summary>
        /// Builds the primary result from the markers. A step of 0 or more is an operation: the
        /// stop value is the primary start plus step times delta, and each harmonic gets its own
        /// percentage at that step. With start 10, delta 3 and step 2 the stop value is 16. A trip
        /// with a negative step (during the pretest) is a sense check; no trip at all is no
        /// operation, with stop value 0 and no components.
        /// </summary>
        protected override void ReadResults()
        {
            base.ReadResults();
            TestPointResult oResult = CurrentTestRun.TestPointResults[0];
            ResultInfoHarmonic oHarmonicResult = new ResultInfoHarmonic();
            var eOperation = EResultOperation.NoOperation;
            double dStopValue = 0;
            if (m_ixOperationStep >= 0)
            {
                // This is just to prevent an NRE if there are no harmonics
                eOperation = EResultOperation.Operation;
                dStopValue = PrimaryHarmonic == null ? 0 : PrimaryHarmonic.Percent.CurrentValue + m_ixOperationStep * PrimaryHarmonic.RampDelta.CurrentValue;
                foreach (HarmonicRampInfo oSourceInfo in Harmonics)
                {
                    double dPercent = oSourceInfo.Percent.CurrentValue + m_ixOperationStep * oSourceInfo.RampDelta.CurrentValue;
                    oHarmonicResult.Components.Add(new HarmonicResultComponent { Order = oSourceInfo.Harmonic.CurrentValue, Percent = dPercent });
                }
            }
            else if (m_ixOperationSample >= 0)
            {
                eOperation = EResultOperation.SenseCheck;
            }
            // The tolerance type is copied onto the result so PostProcessDeserialization can
            // restore it on saved test runs.
            oHarmonicResult.Set(eOperation, dStopValue, ExpectedValue, 0, 0, false);
            oHarmonicResult.ToleranceType = ExpectedValue.ToleranceType;
            oResult.PrimaryResult = oHarmonicResult;
        }

        /// <summary>
        /// Checks the primary ramp's start, limit and delta, then reports an error when no harmonic
        /// or no source info has its harmonic enabled.
        /// </summary>
        public override void ValidateParameters(ValidationResult oResult)
        {
            base.ValidateParameters(oResult);

            HarmonicRampInfo oRamp = PrimaryHarmonic;
            if (PrimaryHarmonic != null)
            {
                ValidateTestParameters.ValidateRampParameters(oResult, oRamp.Percent.CurrentValue, LimitValue.CurrentValue, oRamp.RampDelta.CurrentValue, SR.ReferenceHarmonicDelta);
            }

            int ixHarmonic = Harmonics.Count(h => h.HarmonicEnabled.CurrentValue);
            int ixSource = SourceInfos.Count(s => s.HarmonicEnabled.CurrentValue);
            if (ixHarmonic == 0 || ixSource == 0)
            {
                oResult.AddError(Validation.Messages.EValidationMessages.NoHarmonicsSpecified);
            }
        }

        /// <summary>
        /// Post-process the entire graph after XML deserialization is complete.
        /// </summary>
        /// <param name="oRoot">The root of the object graph</param>
        /// <param name="oParent">The parent of the current object</param>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            // Each saved run takes its tolerance type from the harmonic result stored in its first
            // test point, and the cast expects that result to be a ResultInfoHarmonic.
            base.PostProcessDeserialization(oRoot, oParent);
            // Additional work here is only needed to initialize the already saved test runs
            foreach (TestRun oTestRun in TestRuns)
            {
                ResultInfoHarmonic oResult = (ResultInfoHarmonic)oTestRun.TestPointResults[0].PrimaryResult;
                oTestRun.ToleranceType = oResult.ToleranceType;
            }
        }

        /// <summary>
        /// After the base hookup, each info is linked to the source at the same index and the
        /// percent converter is assigned again.
        /// </summary>
        public override void OnRelayHookup(Relay oRelay)
        {
            base.OnRelayHookup(oRelay);
            // Need to hookup the sources of the state sources
            for (int ixSource = 0; ixSource < SourceInfos.Count; ixSource++)
            {
                SourceInfos[ixSource].Source = Sources[ixSource];
            }
            UpdateTolerance();
        }

        /// <summary>
        /// Returns null for a null run. Otherwise the stored components are copied, sorted with the
        /// largest percentage first, and drawn as one bar each at x = order and y = percent. The
        /// plot is returned as an EMF image and disposed after the image is made.
        /// </summary>
        public override Image GetResultPlot(TestRun oRun)
        {
            if (oRun == null) return null;

            ResultInfoHarmonic oHarmonicResult = (ResultInfoHarmonic)oRun.TestPointResults[0].PrimaryResult;
            int iChannel = 0;
            double dvMaxOrder = double.MinValue;
            using (Plot oPlot = InitializeHarmonicsPlot())
            {
                oPlot.BeginUpdate();
                // Removes the placeholder channels that InitializeHarmonicsPlot added; the loop
                // below adds one channel per component.
                oPlot.Channels.Clear();
                oPlot.XAxes[0].Title.Text = SR.HarmonicPlot_Xaxes;
                oPlot.YAxes[0].Title.Text = SR.HarmonicPlot_Yaxes;
                oPlot.XAxes[0].Title.Visible = oPlot.YAxes[0].Title.Visible = true;
                oPlot.XAxes[0].Title.Font = oPlot.YAxes[0].Title.Font = new Font("Tahoma", 8.0f);
                oPlot.XAxes[0].Title.MarginOuter = oPlot.YAxes[0].Title.MarginOuter = 0.5;
                oPlot.XAxes[0].Title.MarginSpacing = oPlot.YAxes[0].Title.MarginSpacing = 0;
                oPlot.XAxes[0].ScaleDisplay.Margin = oPlot.YAxes[0].ScaleDisplay.Margin = 0;

                // The title label is added only when the plot has no label yet.
                if (oPlot.Labels.Count < 1)
                {
                    oPlot.Labels.Add(new PlotLabelBasic { Text = SR.HarmonicResult_PlotTitle });
                }
                List<HarmonicResultComponent> rgComponents = new List<HarmonicResultComponent>();
                rgComponents.AddRange(oHarmonicResult.Components);
                rgComponents.Sort(new HarmonicInfoSorter());
                foreach (HarmonicResultComponent oComponent in rgComponents)
                {
                    PlotChannelBar oChannel = new PlotChannelBar();
                    // Colours are taken in sorted order and wrap round by modulo when there are
                    // more components than palette entries.
                    oChannel.Color = ColorHelper.DefaultCustomColors[iChannel % ColorHelper.DefaultCustomColors.Length];
                    oChannel.AddXY(oComponent.Order, oComponent.Percent);
                    oChannel.Width = BAR_WIDTH;
                    oPlot.Channels.Add(oChannel);
                    dvMaxOrder = Math.Max(dvMaxOrder, oComponent.Order);
                    iChannel++;
                }

                // The x span is at least 10, or the highest order plus 2. Orders 2, 3 and 5 give
                // max(10, 7) = 10; order 15 gives 17.
                oPlot.XAxes[0].Span = Math.Max(10, 2 + (int)dvMaxOrder);
                // Replaces the major tick count of 12 set in InitializeHarmonicsPlot.
                oPlot.XAxes[0].ScaleDisplay.GeneratorFixed.MajorCount = 11;
                oPlot.EndUpdate();

                return ImageHelper.GetPlotImageForReport(oPlot, ImageFormat.Emf);
            }
        }

        /// <summary>
        /// Builds an off-screen plot with all interaction turned off: ten disabled bar channels,
        /// one data cursor, one data view, an x-axis with fixed whole-number ticks and a y-axis
        /// showing percent. Settings go between LoadingBegin and LoadingEnd. The caller owns the
        /// returned plot and disposes it.
        /// </summary>
        private Plot InitializeHarmonicsPlot()
        {
            PlotChannelBar plotChannelBar1 = new PlotChannelBar();
            PlotChannelBar plotChannelBarred2 = new PlotChannelBar();
            PlotChannelBar plotChannelBarred3 = new PlotChannelBar();
            PlotChannelBar plotChannelBarred4 = new PlotChannelBar();
            PlotChannelBar plotChannelBarred5 = new PlotChannelBar();
            PlotChannelBar plotChannelBarred6 = new PlotChannelBar();
            PlotChannelBar plotChannelBarred7 = new PlotChannelBar();
            PlotChannelBar plotChannelBarred8 = new PlotChannelBar();
            PlotChannelBar plotChannelBarred9 = new PlotChannelBar();
            PlotChannelBar plotChannelBarred10 = new PlotChannelBar();
            PlotDataCursorXY plotDataCursorXY1 = new PlotDataCursorXY();
            PlotDataView plotDataView1 = new PlotDataView();
            PlotXAxis plotXAxis1 = new PlotXAxis();
            PlotYAxis plotYAxis1 = new PlotYAxis();
            Plot plotReport = new Plot();
            // Settings made between LoadingBegin and LoadingEnd are applied together when
            // LoadingEnd is called.
            plotReport.LoadingBegin();
            plotReport.BackColor = System.Drawing.Color.WhiteSmoke;
            plotChannelBar1.CanFocus = false;
            plotChannelBar1.ClippingStyle = PlotClippingStyle.Axis;
            plotChannelBar1.Color = System.Drawing.Color.YellowGreen;
            plotChannelBar1.ContextMenuEnabled = false;
            plotChannelBar1.Enabled = false;
            plotChannelBar1.Name = "Channel 1";
            plotChannelBar1.SendXAxisTrackingData = false;
            plotChannelBar1.SendYAxisTrackingData = false;
            plotChannelBar1.TitleText = "Channel 1";
            plotChannelBar1.UserCanEdit = false;
            plotChannelBar1.VisibleInLegend = false;
            plotChannelBarred2.CanFocus = false;
            plotChannelBarred2.ClippingStyle = PlotClippingStyle.Axis;
            plotChannelBarred2.Color = System.Drawing.Color.Red;
            plotChannelBarred2.ContextMenuEnabled = false;
            plotChannelBarred2.Enabled = false;
            plotChannelBarred2.Name = "Channel 2";
            plotChannelBarred2.SendXAxisTrackingData = false;
            plotChannelBarred2.SendYAxisTrackingData = false;
            plotChannelBarred2.TitleText = "Channel 2";
            plotChannelBarred2.UserCanEdit = false;
            plotChannelBarred2.VisibleInLegend = false;
            plotChannelBarred3.CanFocus = false;
            plotChannelBarred3.Color = System.Drawing.Color.Blue;
            plotChannelBarred3.ContextMenuEnabled = false;
            plotChannelBarred3.Enabled = false;
            plotChannelBarred3.Name = "Channel 3";
            plotChannelBarred3.SendXAxisTrackingData = false;
            plotChannelBarred3.SendYAxisTrackingData = false;
            plotChannelBarred3.TitleText = "Channel 3";
            plotChannelBarred3.UserCanEdit = false;
            plotChannelBarred3.VisibleInLegend = false;
            plotChannelBarred4.CanFocus = false;
            plotChannelBarred4.Color = System.Drawing.Color.Lime;
            plotChannelBarred4.ContextMenuEnabled = false;
            plotChannelBarred4.Enabled = false;
            plotChannelBarred4.Name = "Channel 4";
            plotChannelBarred4.SendXAxisTrackingData = false;
            plotChannelBarred4.SendYAxisTrackingData = false;
            plotChannelBarred4.TitleText = "Channel 4";
            plotChannelBarred4.UserCanEdit = false;
            plotChannelBarred4.VisibleInLegend = false;
            plotChannelBarred5.CanFocus = false;
            plotChannelBarred5.Color = System.Drawing.Color.Yellow;
            plotChannelBarred5.ContextMenuEnabled = false;
            plotChannelBarred5.Enabled = false;
            plotChannelBarred5.Name = "Channel 5";
            plotChannelBarred5.SendXAxisTrackingData = false;
            plotChannelBarred5.SendYAxisTrackingData = false;
            plotChannelBarred5.TitleText = "Channel 5";
            plotChannelBarred5.UserCanEdit = false;
            plotChannelBarred5.VisibleInLegend = false;
            plotChannelBarred6.CanFocus = false;
            plotChannelBarred6.Color = System.Drawing.Color.Aqua;
            plotChannelBarred6.ContextMenuEnabled = false;
            plotChannelBarred6.Enabled = false;
            plotChannelBarred6.Name = "Channel 6";
            plotChannelBarred6.SendXAxisTrackingData = false;
            plotChannelBarred6.SendYAxisTrackingData = false;
            plotChannelBarred6.TitleText = "Channel 6";
            plotChannelBarred6.UserCanEdit = false;
            plotChannelBarred6.VisibleInLegend = false;
            plotChannelBarred7.CanFocus = false;
            plotChannelBarred7.Color = System.Drawing.Color.White;
            plotChannelBarred7.ContextMenuEnabled = false;
            plotChannelBarred7.Enabled = false;
            plotChannelBarred7.Name = "Channel 7";
            plotChannelBarred7.SendXAxisTrackingData = false;
            plotChannelBarred7.SendYAxisTrackingData = false;
            plotChannelBarred7.TitleText = "Channel 7";
            plotChannelBarred7.UserCanEdit = false;
            plotChannelBarred7.VisibleInLegend = false;
            plotChannelBarred8.CanFocus = false;
            plotChannelBarred8.Color = System.Drawing.Color.Red;
            plotChannelBarred8.ContextMenuEnabled = false;
            plotChannelBarred8.Enabled = false;
            plotChannelBarred8.Name = "Channel 8";
            plotChannelBarred8.SendXAxisTrackingData = false;
            plotChannelBarred8.SendYAxisTrackingData = false;
            plotChannelBarred8.TitleText = "Channel 8";
            plotChannelBarred8.UserCanEdit = false;
            plotChannelBarred8.VisibleInLegend = false;
            plotChannelBarred9.CanFocus = false;
            plotChannelBarred9.Color = System.Drawing.Color.Blue;
            plotChannelBarred9.ContextMenuEnabled = false;
            plotChannelBarred9.Enabled = false;
            plotChannelBarred9.Name = "Channel 9";
            plotChannelBarred9.SendXAxisTrackingData = false;
            plotChannelBarred9.SendYAxisTrackingData = false;
            plotChannelBarred9.TitleText = "Channel 9";
            plotChannelBarred9.UserCanEdit = false;
            plotChannelBarred9.VisibleInLegend = false;
            plotChannelBarred10.CanFocus = false;
            plotChannelBarred10.Color = System.Drawing.Color.Lime;
            plotChannelBarred10.ContextMenuEnabled = false;
            plotChannelBarred10.Enabled = false;
            plotChannelBarred10.Name = "Channel 10";
            plotChannelBarred10.SendXAxisTrackingData = false;
            plotChannelBarred10.SendYAxisTrackingData = false;
            plotChannelBarred10.TitleText = "Channel 10";
            plotChannelBarred10.UserCanEdit = false;
            plotChannelBarred10.VisibleInLegend = false;
            plotReport.Channels.Add(plotChannelBar1);
            plotReport.Channels.Add(plotChannelBarred2);
            plotReport.Channels.Add(plotChannelBarred3);
            plotReport.Channels.Add(plotChannelBarred4);
            plotReport.Channels.Add(plotChannelBarred5);
            plotReport.Channels.Add(plotChannelBarred6);
            plotReport.Channels.Add(plotChannelBarred7);
            plotReport.Channels.Add(plotChannelBarred8);
            plotReport.Channels.Add(plotChannelBarred9);
            plotReport.Channels.Add(plotChannelBarred10);
            plotDataCursorXY1.Hint.Fill.Pen.Color = System.Drawing.SystemColors.InfoText;
            plotDataCursorXY1.Name = "Data-Cursor 1";
            plotDataCursorXY1.TitleText = "Data-Cursor 1";
            plotReport.DataCursors.Add(plotDataCursorXY1);
            plotDataView1.Name = "Data-View 1";
            plotDataView1.TitleText = "Data-View 1";
            plotReport.DataViews.Add(plotDataView1);
            plotReport.DefaultGridLineColor = System.Drawing.Color.Khaki;
            plotReport.Dock = System.Windows.Forms.DockStyle.Fill;
            plotReport.Enabled = false;
            plotReport.ForeColor = System.Drawing.Color.Black;
            plotReport.Location = new System.Drawing.Point(0, 0);
            plotReport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            plotReport.Name = "plot1";
            plotReport.Size = new System.Drawing.Size(404, 480);
            plotReport.TabIndex = 25;
            plotXAxis1.CanFocus = false;
            plotXAxis1.ContextMenuEnabled = false;
            plotXAxis1.ControlKeyToggleEnabled = false;
            plotXAxis1.DockOrder = 0;
            plotXAxis1.Enabled = false;
            plotXAxis1.Name = "X-Axis 1";
            plotXAxis1.ScaleDisplay.GeneratorAuto.DesiredIncrement = 1;
            plotXAxis1.ScaleDisplay.GeneratorAuto.MinorCount = 0;
            // Used because GeneratorStyle is set to Fixed below; GetResultPlot later changes this
            // count to 11.
            plotXAxis1.ScaleDisplay.GeneratorFixed.MajorCount = 12;
            plotXAxis1.ScaleDisplay.GeneratorFixed.MinorCount = 0;
            plotXAxis1.ScaleDisplay.GeneratorStyle = ScaleGeneratorStyle.Fixed;
            // Zero decimals, since the x values are harmonic orders.
            plotXAxis1.ScaleDisplay.TextFormatting.Precision = 0;
            plotXAxis1.ScaleRange.Span = 11;
            plotXAxis1.Title.Text = "X-Axis 1";
            plotXAxis1.Tracking.Enabled = false;
            plotXAxis1.UserCanEdit = false;
            plotReport.XAxes.Add(plotXAxis1);
            plotYAxis1.CanFocus = false;
            plotYAxis1.ContextMenuEnabled = false;
            plotYAxis1.ControlKeyToggleEnabled = false;
            plotYAxis1.DockOrder = 0;
            plotYAxis1.Enabled = false;
            plotYAxis1.Name = "Y-Axis 1";
            plotYAxis1.ScaleDisplay.TextFormatting.Precision = 0;
            // Y values are the percentages from HarmonicResultComponent, so the scale shows a
            // percent unit.
            plotYAxis1.ScaleDisplay.TextFormatting.UnitsText = "%";
            plotYAxis1.Title.Text = "Y-Axis 1";
            plotYAxis1.Tracking.Style = PlotTrackingStyle.Values;
            plotYAxis1.UserCanEdit = false;
            plotReport.YAxes.Add(plotYAxis1);
            plotReport.LoadingEnd();
            return plotReport;
        }

        /// <summary>
        /// Runs once before first use and builds the shared converter: no ratio, "%" units, one
        /// decimal.
        /// </summary>
        static HarmonicsTest()
        {
            PriSecConverter oPS = new PriSecConverter(new NoRatioProvider { Units = "%" });
            oPS.Decimals = 1;
            s_oPercentConverter = oPS;
        }

        /// <summary>
        /// Orders components by Percent from highest to lowest, because o2 is compared with o1; 30
        /// and 12 come out as 30 then 12.
        /// </summary>
        private class HarmonicInfoSorter : IComparer<HarmonicResultComponent>
        {
            public int Compare(HarmonicResultComponent o1, HarmonicResultComponent o2)
            {
                return o2.Percent.CompareTo(o1.Percent);
            }

        }
    }
}
