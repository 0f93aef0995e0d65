using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Protocol;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Voltage frequency characterization test step. 
    /// This test models the following behavior of the relay in this order:
    /// -applies prefualt-voltages at nominal frequency and then applies fault future.
    /// Fault Freqeuncy is computed based on one of the Voltage Freqeuncy test method:
    /// Vary Frequency: In this case in Fault state fault voltages configured applied with static frequency
    /// Vary Voltage : In this case frequency remains static and over-voltage/under-voltage on fault voltage source.
    /// Vary Voltage and Frequency: In this case test point configured in POH for such a way that voltage per frequency remains static.
    /// </summary>
    public class F6tVoltageFreqCharTest : F6tIVFTest
    {

        #region Execution fields

        /// <summary>
        /// Pairs a test point with the specific fault it is run against, so a single
        /// phase-to-neutral point runs once for each of AN, BN and CN.
        /// </summary>
        private class TestPointEntry
        {
            public EFaultType TestedFaultType { get; set; }
            public F6tTestPointIVF TestPoint { get; set; }
        }

        /// <summary>
        /// Built lazily by ProtocolPointsCount and indexed by ixPoint everywhere else, so
        /// ProtocolPointsCount must be read before any per-point method runs. It is never rebuilt,
        /// so later changes to TestedFaults or TestPoint are not picked up.
        /// </summary>
        private List<TestPointEntry> m_testPointSequence;

        #endregion

        #region Fields

        /// <summary>
        /// Decides in SetValuesForTestPoint whether phase-to-phase and three-phase amplitudes are
        /// applied as they are or divided by sqrt(3).
        /// </summary>
        protected EVFCharTestMethod m_eTestMethod;

        /// <summary>
        /// stores the prefault frequency. 
        /// </summary>
        protected FormulaHolder<double> m_oPrefaultFrequency = new FormulaHolder<double>();

        /// <summary>
        /// stores the fault frequency
        /// </summary>
        protected FormulaHolder<double> m_oFaultFrequency = new FormulaHolder<double>();

        /// <summary>
        /// stores the prefault voltage per frequency phase to neutral voltage
        /// </summary>
        protected FormulaHolder<double> m_oPrefaultVpfPhN = new FormulaHolder<double>();

        /// <summary>
        /// stores the prefault voltage per frequency phase to phase voltage
        /// </summary>
        protected FormulaHolder<double> m_oPrefaultVpfPhPh = new FormulaHolder<double>();

        /// <summary>
        /// The maximum allowable change in the magnitude of the voltage used in test, 
        /// expressed as a fraction of nominal voltage
        /// </summary>
        protected FormulaHolder<double> m_oMaxMultiples = new FormulaHolder<double>();

        protected EVpfLimitType m_eTestLimitType;

        #endregion

        #region Angle Constants

        /// <summary>
        /// Represents the phase 1 voltage angle
        /// </summary>
        public const double Phase1Angle = 0.0;

        /// <summary>
        /// Represents the phase 2 voltage angle
        /// </summary>
        public const double Phase2Angle = 240.0;

        /// <summary>
        /// Represents the phase 3 voltage angle
        /// </summary>
        public const double Phase3Angle = 120.0;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public F6tVoltageFreqCharTest()
            : base()
        {
            
        }

        #endregion

        #region Properties

        /// <summary>
        /// Identifies this step as a voltage/frequency characterization test.
        /// </summary>
        public override EPSTestStepType TestType
        {
            get { return EPSTestStepType.VoltageFrequencyChar; }
        }

        [XmlAttribute("test-method")]
        public EVFCharTestMethod TestMethod
        {
            get { return m_eTestMethod; }
            set
            {
                // The value is only stored, so changing the method does not rebuild the point
                // sequence.
                if (value != m_eTestMethod)
                {
                    m_eTestMethod = value;
                }
            }
        }

        [XmlElement("prefault-frequency")]
        public FormulaHolder<double> PrefaultFrequency
        {
            get { return m_oPrefaultFrequency; }
            // The holder is copied into the existing instance rather than replaced, so the formula
            // context set in SetContext stays attached.
            set { m_oPrefaultFrequency.CopyFrom(value); }
        }

        [XmlElement("fault-frequency")]
        public FormulaHolder<double> FaultFrequency
        {
            get { return m_oFaultFrequency; }
            set { m_oFaultFrequency.CopyFrom(value); }
        }

        [XmlAttribute("test-limit-type")]
        public EVpfLimitType TestLimitType
        {
            get { return m_eTestLimitType; }
            set { m_eTestLimitType = value; }
        }

        [XmlElement("prefault-voltage-per-frequency-phn")]
        public FormulaHolder<double> PrefaultVpfPhN
        {
            get { return m_oPrefaultVpfPhN; }
            set { m_oPrefaultVpfPhN.CopyFrom(value); }
        }

        [XmlElement("prefault-voltage-per-frequency-phph")]
        public FormulaHolder<double> PrefaultVpfPhPh
        {
            get { return m_oPrefaultVpfPhPh; }
            set { m_oPrefaultVpfPhPh.CopyFrom(value); }
        }

        [XmlElement("maximum-multiples")]
        public FormulaHolder<double> MaxMultiples
        {
            get { return m_oMaxMultiples; }
            set { m_oMaxMultiples.CopyFrom(value); }
        }

        #endregion

        #region IFormulaOwner Members

        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);            
            // Each holder listed here gets the context; a new formula field has to be added here
            // or it will not evaluate.
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oPrefaultFrequency, m_oFaultFrequency, m_oPrefaultVpfPhN, m_oPrefaultVpfPhPh, m_oMaxMultiples });
        }

        #endregion

        #region Execution methods

        /// <summary>
        /// Returns the number of protocol points to execute.  This is one point for each test point
        /// compatible with each of the TestedFaults
        /// </summary>
        public override int ProtocolPointsCount
        {
            get
            {
                // The sequence is built once; order is fault-major, e.g. TestedFaults {AN, BN}
                // with two phase-to-neutral points gives four entries: AN/p1, AN/p2, BN/p1, BN/p2.
                if (m_testPointSequence == null)
                {
                    m_testPointSequence = new List<TestPointEntry>();
                    foreach (EFaultType testedFault in base.TestedFaults)
                    {
                        foreach (F6tTestPointIVF testPoint in base.TestPoint
                                .Where(x => IsTestPointCompatible(x, testedFault))
                                .ToList())
                        {
                            m_testPointSequence.Add(new TestPointEntry()
                            {
                                TestedFaultType = testedFault,
                                TestPoint = testPoint
                            });
                        }
                    }
                }

                return m_testPointSequence.Count;
            }
        }

        /// <summary>
        /// Maps a specific fault onto the test-point category. Any fault not listed matches no
        /// point, so it contributes nothing to the sequence.
        /// </summary>
        private static bool IsTestPointCompatible(F6tTestPoint testPoint, EFaultType testedFaultType)
        {
            switch (testedFaultType)
            {
                case EFaultType.AN:
                case EFaultType.BN:
                case EFaultType.CN:
                    return testPoint.FaultType == EFaultType.PhaseToNeutral;

                case EFaultType.AB:
                case EFaultType.BC:
                case EFaultType.CA:
                    return testPoint.FaultType == EFaultType.PhaseToPhase;

                case EFaultType.ABC:
                    return testPoint.FaultType == EFaultType.ThreePhase;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Makes additional configuration calls before the test is executed
        /// </summary>
        protected override void AdditionalConfiguration(int ixPoint)
        {
            Protocol.ProtestSetSourceStayOnMask oSetStayOnMsg;

            //Reset the source mask
            oSetStayOnMsg = new Protocol.ProtestSetSourceStayOnMask();
            // Sets the stay-on mask back to 1 before each point; SetDetailedConfiguration clears
            // it to 0 for the test itself.
            oSetStayOnMsg.SourceStayOnMask = 1;
            oSetStayOnMsg.Execute(m_oInstrument.Channel);
        }

        /// <summary>
        /// Sets up the test detailed configuration
        /// </summary>
        protected override void SetDetailedConfiguration(Protocol.ProtestDetailedConfiguration oConfig, int ixPoint)
        {
            Protocol.ProtestSetSourceStayOnMask oSetStayOnMsg;
            //Turn of the stay on for this test.  If there is an electronic phase fauilt in the test, then turning this on
            //will cause troubles as it latches the io contacts.
            oSetStayOnMsg = new Protocol.ProtestSetSourceStayOnMask();
            oSetStayOnMsg.SourceStayOnMask = 0;
            oSetStayOnMsg.Execute(m_oInstrument.Channel);
                        
            var entry = m_testPointSequence[ixPoint];
            // The original configurations are copied out before Clear so the first Sources.Count
            // of them can be re-added. This throws if there are fewer configurations than sources.
            Protocol.PtDetailedSrcCfg[] oOrigSrcCfgs = oConfig.SourceConfigurations.ToArray();
            oConfig.SourceConfigurations.Clear();            
            
            
            for (int i = 0; i < Sources.Count; ++i)
            {
                //Copy over default configuration
                oConfig.SourceConfigurations.Add(oOrigSrcCfgs[i]);
            }

            // Only the first trigger for the tested fault is used. With no trigger or no wired
            // input, no timer is added and the configuration keeps its defaults.
            Trigger trigger = this.Triggers.FirstOrDefault(x => x.FaultType == entry.TestedFaultType);
            if (trigger != null)
            {
                WiredInput input = trigger.SenseInput.Trigger;
                if (input != null)
                {
                    EPtSenseContact senseContact = input.DetermineSenseContact(trigger.SenseInput.Event);
                    Protocol.PtTimerCfg oTimerCfg = new Protocol.PtTimerCfg();
                    oTimerCfg.SenseContact = senseContact;
                    oTimerCfg.EnableState = 1;
                    oTimerCfg.SenseSource = input.F6LogicIOChannelID;
                    oConfig.Timers.Add(oTimerCfg);
                    oConfig.SenseContact = oTimerCfg.SenseContact;
                    oConfig.SenseSource = oTimerCfg.SenseSource;
                    // The timer defined above is used directly instead of the timer macro.
                    oConfig.IsTimerMacro = false;
                }
            }
        }

        /// <summary>
        /// Configures the state and trigger the state configuration to set the state data.
        /// </summary>
        protected override void ConfigureState(Protocol.ProtestInputReportState oStateMsg, int ixState, int ixPoint, bool bLastPoint, 
                                                List<Source> cAltSources)
        {            
            oStateMsg.Duration = 0;
            // These defaults are overwritten for the four known states; only an unlisted state
            // keeps them, with zero duration.
            oStateMsg.NextState = (ixState == StatesCount - 1) ? (short)-4 : (short)-8;
            oStateMsg.TransitionState = -1;
            oStateMsg.NotTransitionState = -1;
            oStateMsg.SenseCheckState = -1;
            oStateMsg.NotSenseCheckState = -1;
            // Frequencies are sent in millionths of a hertz, e.g. 50 Hz becomes 50000000. The
            // vary-frequency method runs the states after prefault at the fault frequency; the
            // alternate frequency, and every other state and method, stay nominal.
            oStateMsg.BaseFrequency.Set((int)(1.0e6 * (TestMethod == EVFCharTestMethod.VaryFrequency && ixState != ixPreFaultState ?
                FaultFrequency.CurrentValue : RelayNominalFrequency)));
            oStateMsg.AlternateFrequency.Set((int)(1.0e6 * RelayNominalFrequency));
            oStateMsg.ActionDefinitions.Clear();
            oStateMsg.OutputSettings.Clear();
            oStateMsg.SenseSourceName = string.Empty;
            oStateMsg.SenseContact = EPtSenseContact.None;

            switch (ixState)
            {
                case ixPreFaultState:
                    // Durations are sent in microseconds, e.g. 0.5 s becomes 500000.
                    oStateMsg.Duration = (ulong)Math.Round(1.0e6 * PrefaultDuration.CurrentValueInSeconds);
                    oStateMsg.NextState = -8;
                    break;
                case ixFaultState:
                    oStateMsg.Duration = (ulong)Math.Round(1.0e6 * MaxFaultDuration.CurrentValueInSeconds);
                    oStateMsg.NextState = -8;
                    oStateMsg.TransitionState = -8;
                    oStateMsg.NotTransitionState = -1;
                    // The fault state is the only one given a sense-check target.
                    oStateMsg.SenseCheckState = -6;
                    break;
                case ixTripState:
                    oStateMsg.Duration = (ulong)Math.Round(1.0e6 * CBTripTime.CurrentValueInSeconds);
                    oStateMsg.NextState = -8;
                    oStateMsg.TransitionState = -1;
                    break;
                case ixPostFaultState:
                    // The post-fault time is not configurable.
                    double dPostFaultTime = 200 / 1000.0;  //NOTE: This is fixed at 200ms
                    oStateMsg.Duration = (ulong)Math.Round(1.0e6 * (dPostFaultTime));
                    oStateMsg.NextState = -4;
                    oStateMsg.TransitionState = -4;
                    break;
                default:
                    break;
            }
           
            SetupState(oStateMsg, ixState, ixPoint, bLastPoint);
        }

        private void SetupState(Protocol.ProtestInputReportState oStateMsg, int ixState, int ixPoint, bool bLastPoint)
        {
            oStateMsg.SourceStates.Clear();

            double dEnablePercent = 1;
            double dOutRangePercent = 1;

            //Set the source state messages
            if (ixState == ixPreFaultState)
            {
                // The voltage buckets are recomputed only when the prefault state is set up, so
                // the prefault state must be configured before the later states of the same point.
                var entry = m_testPointSequence[ixPoint];
                EFaultType testedFaultType = entry.TestedFaultType;
                SetValuesForTestPoint(testedFaultType, entry.TestPoint);
            }    

            //Add msg for current source (which in our case is dummy)
            foreach (var source in Sources.Where(x => x.IsVoltageSource == false).ToList())
            {
                SourceStateInfo info = GetSourceStateInfo(Sources.IndexOf(source), ixPoint, ixState);
                string channelID = GetEffectiveChannelID(Sources.IndexOf(source), 0);
                // Amplitudes are scaled by 1e6 to the instrument's micro-unit.
                AddSource(oStateMsg, channelID, (info.Amplitude.CurrentValue * 1.0e6),
                    info.Phase.CurrentValue, dEnablePercent, dOutRangePercent);
            }

            foreach (var source in Sources.Where(x => x.IsVoltageSource == true).ToList())
            {
                SourceStateInfo info = GetSourceStateInfo(Sources.IndexOf(source), ixPoint, ixState);
                string channelID = GetEffectiveChannelID(Sources.IndexOf(source), 0);
                AddSource(oStateMsg, channelID, (info.Amplitude.CurrentValue * 1.0e6),
                    info.Phase.CurrentValue, dEnablePercent, dOutRangePercent);
            }
        }

        /// <summary>
        /// Extracts the state information for a given source for a given state during the test.
        /// </summary>
        /// <param name="ixSource">The zero-based source index</param>
        /// <param name="ixPoint">The zero-based test point</param>
        /// <param name="ixState">The zero-based state</param>
        /// <returns>The StateStateInfo for the test point/state/source</returns>
        private SourceStateInfo GetSourceStateInfo(int ixSource, int ixPoint, int ixState)
        {
            SourceStateInfo StateInfo = new SourceStateInfo();

            // Every source starts at zero amplitude and phase, and nothing shown here changes
            // that, so all sources return zero.
            StateInfo.Amplitude.SetCurrentValueAndClearFormula(0.0);
            StateInfo.Phase.SetCurrentValueAndClearFormula(0.0);

            Source source = Sources[ixSource];
            // Position among sources of the same kind; only the first three of each kind are
            // relevant.
            int listIndex = Sources.Where(x => x.IsVoltageSource == source.IsVoltageSource).ToList().IndexOf(source);

            if (listIndex > 2)
            {
                //Additional current sources don't matter.
                return StateInfo;
            }

            return StateInfo;
        }

        /// <summary>
        /// Gets the maximum effective channel for a specified source at a particular test point.
        /// </summary>
        /// <param name="ixSource">The 0-based source index</param>
        /// <returns>The maximum amplitude in actual units</returns>
        public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
        {
            // Side effects: transient mode is forced on the plan and the source range is reset to
            // 0 on every call.
            ParentPlan.Test.ForceTransient = true;

            var source = Sources[ixSource];
            source.Config.SelectedRange = 0;

            var testPoint = m_testPointSequence[ixPoint].TestPoint;

            if (source.IsVoltageSource)
            {
                return source.EffectiveMaxRange(ixPoint, testPoint.Value.CurrentValue);
            }

            // Current sources always report zero maximum amplitude here.
            return 0.0;
        }

        /// <summary>
        /// Gets the test result
        /// </summary>
        /// <param name="ixPoint">The 0-based point to process</param>
        /// <param name="oTimers">The timers message</param>
        /// <param name="oMeas">The measurehment message</param>
        /// <param name="iFinalState">The final state</param>
        /// <param name="bHasSourceError"></param>
        /// <returns>True to continue processing, false to stop</returns>
        protected override bool ProcessResults(int ixPoint, Protocol.ProtestGetTimers oTimers, Protocol.ProtestGetMeasurements oMeas, short iFinalState, bool bHasSourceError)
        {
            TestPointResult oPtResult = GetCurrentResultForPoint(ixPoint);

            F6tResultInfoIVF oTestIVFResult = new F6tResultInfoIVF();

            var entry = m_testPointSequence[ixPoint];

            oTestIVFResult.FaultType = entry.TestedFaultType;
            oTestIVFResult.Multiples = entry.TestPoint.Multiples.CurrentValue;
            oTestIVFResult.FunctionType = entry.TestPoint.FunctionType;
            oTestIVFResult.Value = entry.TestPoint.Value.CurrentValue;

            //The first timer result is used
            var oTimer = oTimers.TimerResults[0];

            // A source error overrides the timer outcome.
            EResultOperation eTestResult = bHasSourceError ? EResultOperation.SourceError : (TimerOperation(oTimer.TimerStatus, iFinalState));

            EF6tResultOperation eOperate = EF6tResultOperation.Undefined;
            switch (eTestResult)
            {
                case EResultOperation.Operation:
                    eOperate = EF6tResultOperation.Operation;
                    break;
                case EResultOperation.NoOperation:
                    eOperate = EF6tResultOperation.NoOperation;
                    break;
                case EResultOperation.DidNotStart:
                    eOperate = EF6tResultOperation.DidNotStart;
                    break;
                case EResultOperation.SenseCheck:
                    eOperate = EF6tResultOperation.SenseCheck;
                    break;
                case EResultOperation.SourceError:
                    eOperate = EF6tResultOperation.SourceError;
                    break;
            }


            // The timer is reported in microseconds, e.g. 25000 becomes 0.025 s.
            double operatingTime = oTimer.TimerValue / 1e6;

            // Evaluate pass/fail
            oTestIVFResult.Set(eOperate, operatingTime, entry.TestPoint.Expected, ToleranceType);

            oPtResult.PrimaryResult = oTestIVFResult;
            // Returning false tells the caller to stop processing for this point.
            return false;
        }

        #endregion

        /// <summary>
        /// Depending on the fault type and the fault voltage, determines the voltage
        /// values to use in the test and populates the appropriate buckets
        /// </summary>
        /// <param name="faultType">EFaultType</param>
        /// <param name="testPoint">The test point</param>
        private void SetValuesForTestPoint(EFaultType faultType, F6tTestPointIVF testPoint)
        {
            // Phase-to-phase and three-phase points both use the phase-to-phase prefault voltage.
            double dPrefaultVoltage = testPoint.FaultType == EFaultType.PhaseToNeutral ? 
                                        PrefaultVoltagePhN.CurrentValue : 
                                        PrefaultVoltagePhPh.CurrentValue;

            double dAmplValue = testPoint.Value.CurrentValue;

            VoltageSourcePrefaultAmplitude[0] = dPrefaultVoltage;

            VoltageSourcePrefaultAmplitude[1] = dPrefaultVoltage;
            VoltageSourcePrefaultAmplitude[2] = dPrefaultVoltage;
            VoltageSourcePrefaultPhase[0] = Phase1Angle;
            VoltageSourcePrefaultPhase[1] = Phase2Angle;
            VoltageSourcePrefaultPhase[2] = Phase3Angle;

            // This clears VoltageSourceAmplitude and VoltageSourcePhase before they are
            // filled below, so healthy phases keep the prefault voltage and their angles.
            // The prefault arrays are not touched.
            ClearBuckets();

            VoltageSourceAmplitude[0] = dPrefaultVoltage;
            VoltageSourceAmplitude[1] = dPrefaultVoltage;
            VoltageSourceAmplitude[2] = dPrefaultVoltage;
            VoltageSourcePhase[0] = Phase1Angle;
            VoltageSourcePhase[1] = Phase2Angle;
            VoltageSourcePhase[2] = Phase3Angle;

            switch (faultType)
            {
                case EFaultType.AN:
                    VoltageSourceAmplitude[0] = dAmplValue;
                    break;
                case EFaultType.BN:
                    VoltageSourceAmplitude[1] = dAmplValue;
                    break;
                case EFaultType.CN:
                    VoltageSourceAmplitude[2] = dAmplValue;
                    break;
                case EFaultType.AB:
                    // Except with VaryVoltage, the point value is divided by sqrt(3), e.g. 110
                    // becomes about 63.5 per phase.
                    VoltageSourceAmplitude[0] = TestMethod == EVFCharTestMethod.VaryVoltage ? dAmplValue : dAmplValue / (Math.Sqrt(3));
                    VoltageSourceAmplitude[1] = TestMethod == EVFCharTestMethod.VaryVoltage ? dAmplValue : dAmplValue / (Math.Sqrt(3));
                    break;                    
                case EFaultType.BC:
                    VoltageSourceAmplitude[1] = TestMethod == EVFCharTestMethod.VaryVoltage ? dAmplValue : dAmplValue / (Math.Sqrt(3));
                    VoltageSourceAmplitude[2] = TestMethod == EVFCharTestMethod.VaryVoltage ? dAmplValue : dAmplValue / (Math.Sqrt(3));
                    break;
                case EFaultType.CA:
                    VoltageSourceAmplitude[2] = TestMethod == EVFCharTestMethod.VaryVoltage ? dAmplValue : dAmplValue / (Math.Sqrt(3));
                    VoltageSourceAmplitude[0] = TestMethod == EVFCharTestMethod.VaryVoltage ? dAmplValue : dAmplValue / (Math.Sqrt(3));
                    break;
                case EFaultType.ABC:
                    VoltageSourceAmplitude[0] = TestMethod == EVFCharTestMethod.VaryVoltage ? dAmplValue : dAmplValue / (Math.Sqrt(3));
                    VoltageSourceAmplitude[1] = TestMethod == EVFCharTestMethod.VaryVoltage ? dAmplValue : dAmplValue / (Math.Sqrt(3));
                    VoltageSourceAmplitude[2] = TestMethod == EVFCharTestMethod.VaryVoltage ? dAmplValue : dAmplValue / (Math.Sqrt(3));
                    break;
                default:
                    break;
            }            
        }

        /// <summary>
        /// The sign is kept: -370 gives -10 and 370 gives 10.
        /// </summary>
        private static double NormalizeAngle(double angle)
        {
            if (angle < 0) return angle % (-360);

            return angle % (360);
        }

        private void ClearBuckets()
        {

            for(int i = 0; i< VoltageSourceAmplitude.Length; i++)
            {
                VoltageSourceAmplitude[i] = 0;
            }

            for (int i = 0; i < VoltageSourcePhase.Length; i++)
            {
                VoltageSourcePhase[i] = 0;
            }

            for (int i = 0; i < CurrentSourceAmplitude.Length; i++)
            {
                CurrentSourceAmplitude[i] = 0;
            }

            for (int i = 0; i < CurrentSourcePhase.Length; i++)
            {
                CurrentSourcePhase[i] = 0;
            }
        }
        private readonly double[] VoltageSourceAmplitude = new double[6];
        private readonly double[] VoltageSourcePhase = new double[6];
        private readonly double[] CurrentSourceAmplitude = new double[6];
        private readonly double[] CurrentSourcePhase = new double[6];
        /// <summary>
        /// The prefault arrays hold 12 entries and the others 6; only indices 0 to 2 are written.
        /// </summary>
        private readonly double[] VoltageSourcePrefaultAmplitude = new double[12];
        private readonly double[] VoltageSourcePrefaultPhase = new double[12];
    }
}
