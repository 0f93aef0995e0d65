/*
 * Record-only test steps and the PTCT checks built on them. RecordOnlyStep.RunTest sends source
 * configuration only when DriveSources is true. It then checks that every recording-enabled source
 * exists on the instrument, records, and reads the results back. CreatePrimaryResult turns the
 * recording into a result, which is rated either from ManualTestStatus or by an operator prompt.
 * The PTCT subclasses create their wired inputs through ConfigureSourcesAndInputs, and PTCTBase
 * analyses each analog recording as a single tone. PTCTLoadTest adds power results on top of that
 * analysis. PTCTWiringTest is the only one that drives sources, giving them nominal amplitudes at
 * 120-degree steps. TestPointsComparer orders test points by value, optionally as angles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Obsaro.F6.Protocol;
using Obsaro.Infrastructure;
using Obsaro.F6.Services;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Orders test points by their current value. In angle mode, negative values are shifted by 360
    /// first.
    /// </summary>
    public class TestPointsComparer<T> : IComparer<T> where T : TestPoint
    {
        private readonly bool m_bIsAngle;
        public TestPointsComparer(bool bIsAngle)
        {
            m_bIsAngle = bIsAngle;
        }

        public int Compare(T oPoint1, T oPoint2)
        {
            if (oPoint1 != null && oPoint2 != null)
            {
                double value1 = oPoint1.Value.CurrentValue;
                double value2 = oPoint2.Value.CurrentValue;
                // The shift makes angles compare on a 0..360 scale. For example, -90 becomes 270
                // and so sorts after 10, where a plain comparison would put it before.
                if (m_bIsAngle)
                {
                    if (value1 < 0)
                        value1 += 360;
                    if (value2 < 0)
                        value2 += 360;
                }
                return value1.CompareTo(value2);
            }
            return -1;
        }
    }

    public class RecordOnlyStep  : RunnableTestBase
    {
        private EPassFail m_eManualTestStatus;

        private ECompletion m_eCompletion;

        #region TestStepBase overrides

        public override EPSTestStepType TestType
        {
            get
            {
                return EPSTestStepType.RecordOnly;
            }
        }

        /// <summary>
        /// Decides how RunTest rates the result: AutoPassFail uses ManualTestStatus, and Prompt
        /// asks the operator. Any other value leaves the rating as CreatePrimaryResult produced it.
        /// </summary>
        [XmlAttribute("completion-type")]
        public ECompletion OnCompletion
        {
            get { return m_eCompletion; }
            set { m_eCompletion = value; }
        }

        [XmlAttribute("manual-test-status")]
        public EPassFail ManualTestStatus
        {
            get { return m_eManualTestStatus; }
            set { m_eManualTestStatus = value; }
        }

        public virtual ResultInfoBase CreatePrimaryResult()
        {
            return new ResultInfoRecordOnlyStep();
        }

        /// <summary>
        /// When false, RunTest records only. It sends no source configuration, configures no states
        /// and skips BasicRunTest.
        /// </summary>
        [XmlIgnore]
        public virtual bool DriveSources
        {
            get { return false; }
        }

        /// <summary>
        /// Record-only steps start awaiting a manual rating, with recording on and an immediate
        /// trigger. Subclasses may replace the trigger.
        /// </summary>
        public RecordOnlyStep() : base()
        {
            TestStatus = EPassFail.ManualPrompt;
            RecordingModel.RecordingEnabled = true;
            RecordingModel.Trigger = new RecordingTriggerImmediate();
        }

        /// <summary>
        /// The order matters. Configuration, when driving, comes first and its alternate sources
        /// feed ConfigureStates. The instrument's source list is then checked before any result is
        /// added. Cancellation is checked after each long phase, and the result entry is added
        /// before acquisition so the primary result can be attached after reading back.
        /// </summary>
        protected override bool RunTest()
        {
            // Runs of this step type on an FInstrument2253 always return false.
            if (m_oInstrument is FInstrument2253)
                return false;

            if (!ValidateF6Test())
                return false;

            List<Source> cAltSources;
            if (DriveSources)
            {
                SendBasicConfiguration(0);
                cAltSources = SendDetailedConfiguration(0);
            }
            else
            {
                cAltSources = new List<Source>();
            }

            AIMGetSourceInfo oSourcesInfo = new AIMGetSourceInfo();
            oSourcesInfo.Execute(m_oInstrument.Channel);
            // A non-null value lists the missing channel IDs, and the run stops with an exception
            // before anything is recorded.
            string sMissingSources = MissingSources(oSourcesInfo);
            if (sMissingSources != null)
                throw new Exception(SR.MissingSources(sMissingSources));

            if (m_oRunner.CancellationPending)
                return false;

            m_iCurrentPoint = 0;
            m_oRunner.NotifyStatus(this, ETestProgress.Running, String.Empty, 0, m_oRunner.CurrentState, false);

            TestPointResult oResult = new TestPointResult();
            oResult.NoPrimaryResult(false);
            CurrentTestRun.TestPointResults.Add(oResult);

            AIMSetup(0, true);
            if (DriveSources)
                ConfigureStates(0, true, cAltSources);
            if (DriveSources)
                BasicRunTest();
            if (m_oRunner.CancellationPending)
                return false;
            
            AIMReadResults(0);
            if (m_oRunner.CancellationPending)
                return false;

            // Both the runner's state index and the step's own state index are set to -1 once
            // acquisition is over.
            m_oRunner.CurrentState = -1;
            m_iCurrentState = -1;

            // Virtual: PTCT steps override this to compute signal results from the recorded data
            // just read back.
            oResult.PrimaryResult = CreatePrimaryResult();

            switch (m_eCompletion)
            {
                case ECompletion.AutoPassFail:
                    oResult.PrimaryResult.PassFail = m_eManualTestStatus;
                    break;
                // Pass is set before the prompt as the default rating. The wait is skipped if
                // cancellation is already pending, but notes are saved either way.
                case ECompletion.Prompt:
                    oResult.PrimaryResult.PassFail = EPassFail.Pass;
                    m_oRunner.PromptForPassFail = true;
                    m_oRunner.Progress = ETestProgress.WaitConfirmProceed;
                    if (!m_oRunner.CancellationPending)
                        m_oRunner.WaitHandle.WaitOne();
                    SaveNotesInResult(oResult.PrimaryResult);
                    break;
            }

            // Reached only when the step completes without cancellation, so the plan's next due
            // date is reset only after a completed run.
            ParentPSPlan.ResetNextTestDueDate();

            return true;
        }

        /// <summary>
        /// A plain record-only step has no protocol states. PTCTWiringTest overrides this to use
        /// one.
        /// </summary>
        protected override int ProtocolStatesCount { get { return 0; } }

        public override int StatesCount { get { return 0; } }

        public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
        {
            return 0;
        }

        public override string GetStateLabel(int ixState)
        {
            return string.Format("{0}", ixState + 1);
        }

        public override void SetStateWiredOutputValue(int ixState, int ixOutput, ELogicOut eOutVal, EFaultType eFaultType)
        {
        }

        public override ELogicOut GetStateWiredOutputValue(int ixState, int ixOutput, EFaultType eFaultType)
        {
            return ELogicOut.Undefined;
        }

        protected override void SetDetailedConfiguration(ProtestDetailedConfiguration oConfig, int ixPoint)
        {
        }

        protected override void ConfigureState(ProtestInputReportState oStateMsg,
            int ixState, int ixPoint, bool bLastPoint, List<Source> cAltSources)
        {
        }

        #endregion TestStepBase overrides


        #region Protection Suite Test Plan definitions

        /// <summary>
        /// Returns the recording-enabled sources whose ChannelID the instrument did not report, as
        /// a comma-separated string, or null when none are missing. Instrument entries with empty
        /// names are ignored.
        /// </summary>
        private string MissingSources(AIMGetSourceInfo oInstrumentConfig)
        {
            string sMissingSources = String.Empty;
            Hashtable cInstrumentConfigHash = new Hashtable();
            foreach (var s in oInstrumentConfig.SourceInformation)
                if (s.Name.Length > 0)
                    cInstrumentConfigHash[s.Name] = true;
            foreach (Source v in Sources)
                if (v.RecordingEnabled && !cInstrumentConfigHash.ContainsKey(v.ChannelID))
                    sMissingSources += ", " + v.ChannelID;
            // Each missing ID was appended with a leading ", ", and Substring(2) removes the first
            // one. For example, missing VA and IB give ", VA, IB", which becomes "VA, IB".
            return sMissingSources.Length == 0 ? null : sMissingSources.Substring(2);
        }

        /// <summary>
        /// Factory for preconfigured PTCT steps. All of them prompt on completion and share the
        /// same recording duration. The three phasing variants differ only in their reference and
        /// test voltage and current counts, and any other enum value returns null.
        /// </summary>
        public static ProtectionSuiteTestBase CreatePTCTTest(EPTCTTest ePTCTTest)
        {
            switch (ePTCTTest)
            {
                case EPTCTTest.Phasing_V:
                    return new PTCTPhasingTest()
                    {
                        OnCompletion = ECompletion.Prompt,
                        RecordingModel = { Duration = 5000000 },
                        PhasingTestType = ePTCTTest,
                        ReferenceVoltages = 3,
                        ReferenceCurrents = 0,
                        TestVoltages = 3,
                        TestCurrents = 0
                    };
                case EPTCTTest.Phasing_I:
                    return new PTCTPhasingTest()
                    {
                        OnCompletion = ECompletion.Prompt,
                        RecordingModel = { Duration = 5000000 },
                        PhasingTestType = ePTCTTest,
                        ReferenceVoltages = 0,
                        ReferenceCurrents = 3,
                        TestVoltages = 0,
                        TestCurrents = 3
                    };
                case EPTCTTest.Phasing_VI:
                    return new PTCTPhasingTest()
                    {
                        OnCompletion = ECompletion.Prompt,
                        RecordingModel = { Duration = 5000000 },
                        PhasingTestType = ePTCTTest,
                        ReferenceVoltages = 1,
                        ReferenceCurrents = 1,
                        TestVoltages = 3,
                        TestCurrents = 3
                    };
                case EPTCTTest.Load:
                    return new PTCTLoadTest()
                    {
                        OnCompletion = ECompletion.Prompt,
                        RecordingModel = { Duration = 5000000 }
                    };
                case EPTCTTest.Wiring:
                    return new PTCTWiringTest()
                    {
                        OnCompletion = ECompletion.Prompt,
                        RecordingModel = { Duration = 5000000 }
                    };
            }
            return null;
        }

        #endregion Protection Suite Test Plan definitions
    }

    #region PTCT

    /// <summary>
    /// Base for PTCT steps. It reports its type through PTCTTestType, takes its default name from
    /// the localized enum text, and builds results by single-tone analysis of each wired input's
    /// analog recording.
    /// </summary>
    public abstract class PTCTBase : RecordOnlyStep
    {
        [XmlIgnore]
        public abstract EPTCTTest PTCTTestType { get; }

        public override EPSTestStepType TestType
        {
            get
            {
                return EPSTestStepType.PTCTTest;
            }
        }

        [XmlIgnore]
        public override string DefaultName
        {
            get
            {
                return F6Shared.Localizer.EnumString(typeof(EPTCTTest), PTCTTestType);
            }
        }

        /// <summary>
        /// Produces one SignalVector per wired input, in wired-input order. Inputs without analog
        /// recording data still add a vector holding only their label, so list positions keep
        /// matching input positions.
        /// </summary>
        public override ResultInfoBase CreatePrimaryResult()
        {
            var ret = new ResultInfoPTCT();
            var first = true;
            var baseAngle = 0.0;
            foreach (WiredInput wiredInput in CurrentTestRun.TestConditions.Test.WiredInputs)
            {
                var signalResult = new SignalVector();
                signalResult.Label = wiredInput.Label;
                if (wiredInput.HasAnalogRecordingData)
                {
                    double scale, offset;
                    // Raw samples are converted to measured values as raw * scale + offset before
                    // analysis.
                    wiredInput.GetProbeScaleAndOffset(out scale, out offset);

                    int len = wiredInput.AnalogResults.Length;
                    double[] data = new double[len];
                    for (int i = 0; i < len; i++)
                        data[i] = (double)wiredInput.AnalogResults[i] * scale + offset;

                    // Single-tone analysis at the recording's sample rate gives each signal's
                    // amplitude, phase and frequency.
                    var info = new NationalInstruments.Analysis.SpectralMeasurements.SingleToneInformation(data, RecordingModel.GetSampleRate(InstrumentSampleRate));
                    // The first input that has analog data becomes the phase reference. Every
                    // phase, its own included, is reported relative to it, so that input reads 0.
                    if (first)
                    {
                        baseAngle = info.Phase;
                        first = false;
                    }
                    // Divides the peak amplitude by √2, giving the RMS value of a sinusoid.
                    signalResult.Amplitude = info.Amplitude / Math.Sqrt(2);
                    // A unit prefix of 'k' multiplies by 1e3 and 'm' by 1e-3. Any other first
                    // character leaves the amplitude unchanged.
                    switch (wiredInput.Units[0])
                    {
                        case 'k': signalResult.Amplitude = signalResult.Amplitude * 1e3; break;
                        case 'm': signalResult.Amplitude = signalResult.Amplitude * 1e-3; break;
                    }
                    signalResult.Phase_deg = NormalizeAngleAroundZero(info.Phase - baseAngle);
                    signalResult.Frequency = info.Frequency;
                }
                ret.SignalResults.Add(signalResult);
            }
            return ret;
        }

        /// <summary>
        /// Resets the step to defaults, turns recording off on every source, and then adds wired
        /// inputs in a fixed order. The order is voltage group 1, voltage group 2, current group 1,
        /// current group 2. Each label is "V" or "I", then a phase name taken by position within
        /// its group, then the group's suffix. The icVoltageSources and icCurrentSources values are
        /// not used here.
        /// </summary>
        protected void ConfigureSourcesAndInputs(Relay oRelay, 
            int icVoltageSources, int icCurrentSources,
            string sSuffix1, string sSuffix2,
            int icVoltageInputs1, int icVoltageInputs2,
            int icCurrentInputs1, int icCurrentInputs2)
        {
            SetupDefaults(oRelay);

            InitializeSources(InstrumentConfiguration.Default6150Configuration);
            foreach (Source v in Sources)
                v.RecordingEnabled = false;

            string cDefSourceNames = InstrumentConfiguration.GetDefaultSourceNames(3, Relay);
            // Current labels use the digits "123" when the relay calls for numbered current
            // sources, and otherwise the same names as voltages.
            string cDefISourceNames = InstrumentConfiguration.UseNumbersForISources(Relay) ? "123" : cDefSourceNames;

            int icInputsTotal = icVoltageInputs1 + icVoltageInputs2;
            int icCurrentTotal = icCurrentInputs1 + icCurrentInputs2;

            for (int iInput = 0; iInput < icInputsTotal + icCurrentTotal; iInput++)
            {
                // Maps the flat index to a kind, a group and a position within the group. With the
                // wiring counts (1,3,0,3), indices 0-3 are voltages: index 0 is group 1 position 0
                // (suffix _Ref), and 1-3 are group 2 positions 0-2. Index 4 is current group 2
                // position 0, because current group 1 is empty.
                bool bVoltageInput = iInput < icInputsTotal;
                int iSourceInput = bVoltageInput ? iInput : iInput - icInputsTotal;
                int icFirstOfKind = bVoltageInput ? icVoltageInputs1 : icCurrentInputs1;
                bool bIsFirstSource = iSourceInput < icFirstOfKind;
                if (!bIsFirstSource)
                    iSourceInput -= icFirstOfKind;
                WiredInput oInput = AddNewWiredInput();
                oInput.InputType = EWiredInput.Potential15;
                // The position indexes the name string directly, so each group's count must not
                // exceed that string's length.
                string sLabel = bVoltageInput ? "V" + cDefSourceNames[iSourceInput] : "I" + cDefISourceNames[iSourceInput];
                sLabel += bIsFirstSource ? sSuffix1 : sSuffix2;
                oInput.Label = sLabel;
                oInput.AnalogRecordingEnabled = true;
                oInput.DigitalRecordingEnabled = false;
                // The channel ratio comes from the relay's default VT ratio for voltage inputs and
                // its default CT ratio for current inputs.
                oInput.ChannelRatio.Primary = bVoltageInput ? oRelay.DefaultVTRatio.Primary.CurrentValue : oRelay.DefaultCTRatio.Primary.CurrentValue;
                oInput.ChannelRatio.Secondary = bVoltageInput ? oRelay.DefaultVTRatio.Secondary.CurrentValue : oRelay.DefaultCTRatio.Secondary.CurrentValue;
                oInput.Units = bVoltageInput ? "V" : "A";
            }
        }

        /// <summary>
        /// Built fresh on each access from the current wired inputs, in the same order.
        /// </summary>
        [XmlIgnore]
        public List<Color> Colors
        {
            get
            {
                List<Color> listColors = new List<Color>();
                foreach (var o in WiredInputs)
                    listColors.Add(o.CustomColor);
                return listColors;
            }
        }
    }

    /// <summary>
    /// The phasing variant used depends on PhasingTestType. Reference inputs get the _Ref suffix
    /// and test inputs get no suffix.
    /// </summary>
    public class PTCTPhasingTest : PTCTBase
    {
        [XmlAttribute("reference-voltages")]
        public int ReferenceVoltages { get; set; }

        [XmlAttribute("reference-currents")]
        public int ReferenceCurrents { get; set; }

        [XmlAttribute("test-voltages")]
        public int TestVoltages { get; set; }

        [XmlAttribute("test-currents")]
        public int TestCurrents { get; set; }

        [XmlAttribute("test-type")]
        public EPTCTTest PhasingTestType { get; set; }

        public override EPTCTTest PTCTTestType { get { return PhasingTestType; } }

        public PTCTPhasingTest()
            : base()
        {
        }

        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            ConfigureSourcesAndInputs(oRelay, 0, 0, "_Ref", "",
                ReferenceVoltages, TestVoltages, ReferenceCurrents, TestCurrents);
        }
    }

    /// <summary>
    /// Two sets of voltages and currents, labelled _1 and _2, paired into power results.
    /// </summary>
    public class PTCTLoadTest : PTCTBase
    {
        public override EPTCTTest PTCTTestType { get { return EPTCTTest.Load; } }

        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            ConfigureSourcesAndInputs(oRelay, 0, 0, "_1", "_2", 2, 2, 2, 2);
        }

        /// <summary>
        /// Only when exactly eight signal results exist is each voltage paired with the current at
        /// the same position and suffix: 0 with 4, 1 with 5, 2 with 6 and 3 with 7.
        /// </summary>
        public override ResultInfoBase CreatePrimaryResult()
        {
            var ret = (ResultInfoPTCT) base.CreatePrimaryResult();
            if (ret.SignalResults.Count == 8)
            {
                ret.PowerResults.Add(PowerResult.Create("A1", ret.SignalResults[0], ret.SignalResults[4]));
                ret.PowerResults.Add(PowerResult.Create("B1", ret.SignalResults[1], ret.SignalResults[5]));
                ret.PowerResults.Add(PowerResult.Create("A2", ret.SignalResults[2], ret.SignalResults[6]));
                ret.PowerResults.Add(PowerResult.Create("B2", ret.SignalResults[3], ret.SignalResults[7]));
            }
            return ret;
        }
    }

    /// <summary>
    /// The only PTCT step that drives sources. It uses one protocol state and records on an
    /// external test trigger.
    /// </summary>
    public class PTCTWiringTest : PTCTBase
    {
        public override EPTCTTest PTCTTestType { get { return EPTCTTest.Wiring; } }

        public override bool DriveSources { get { return true; } }

        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            ConfigureSourcesAndInputs(oRelay, 3, 3, "_Ref", "", 1, 3, 0, 3);
            RecordingModel.Trigger = new RecordingTriggerExternalTest();
        }

        protected override int ProtocolStatesCount { get { return 1; } }

        public override int StatesCount { get { return 1; } }

        public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
        {
            return GetSourceAmplitude(ixSource);
        }

        protected override void SetDetailedConfiguration(ProtestDetailedConfiguration oConfig, int ixPoint)
        {
        }

        /// <summary>
        /// Builds the single state. It runs for the recording duration and then ends, at nominal
        /// frequency with no sense contact. Every source is set to its nominal amplitude.
        /// </summary>
        protected override void ConfigureState(ProtestInputReportState oStateMsg,
            int ixState, int ixPoint, bool bLastPoint, List<Source>cAltSources)
        {
            oStateMsg.SenseSourceName = String.Empty;
            oStateMsg.SenseContact = EPtSenseContact.None;
            oStateMsg.Duration = (ulong)RecordingModel.Duration;
            oStateMsg.NextState = (int)EState.End;
            oStateMsg.TransitionState = -1;
            int icSources = Sources.Count;
            // The nominal frequency in Hz is converted with CONV_HZ_TO_UHZ and rounded. The same
            // value is used as the base and the alternate frequency.
            int frequency = (int)(Math.Round(ParentPSPlan.Relay.NominalFrequency.CurrentValue * HardwareConstants.CONV_HZ_TO_UHZ));
            oStateMsg.BaseFrequency.Set(frequency);
            oStateMsg.AlternateFrequency.Set(frequency);
            double deltaPhase = 0;
            for (int i = 0; i < icSources; i++)
            {
                double amplitude = GetSourceAmplitude(i);
                double phase = deltaPhase;
                double frequencyRatio = 1;
                AddSource(oStateMsg, GetEffectiveChannelID(i, 0), amplitude, phase,
                    frequencyRatio, GetAmplitudeFactor(i));
                // One phase counter runs across all sources in list order, whatever their kind.
                // The first source gets 0, and each following one lags the previous by 120 degrees
                // after NormalizeAngleAroundZero.
                deltaPhase = NormalizeAngleAroundZero(deltaPhase - 120);
            }
        }

        /// <summary>
        /// Current sources get the relay's nominal current, and every other source gets its nominal
        /// line-to-neutral voltage.
        /// </summary>
        private double GetSourceAmplitude(int ixSource)
        {
            Relay oRelay = ParentPSPlan.Relay;
            if (!Sources[ixSource].IsVoltageSource)
                return oRelay.NominalCurrent.CurrentValue;
            return oRelay.NominalLineNeutralVoltage;
        }
    }

    #endregion
}
