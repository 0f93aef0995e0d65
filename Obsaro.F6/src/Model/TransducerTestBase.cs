/*
 * Defines the abstract base for transducer worksheet tests. It builds a digital test for energy
 * functions or an analog test for instantaneous ones, chooses how many voltage and current sources
 * the test drives, and gives each source its prefault amplitude, phase and frequency. Test point
 * values are turned into source action values and expected outputs, while power factor, phase
 * angle and lead/lag are kept consistent. RunTest calls UpdateTest before the base run, and after
 * XML loading PostProcessDeserialization reconnects point tolerances and recalculates stored
 * results. The phase angle, power factor, lead/lag and previous power factor fields are shared by
 * the synchronization methods.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Util;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.F6.Protocol;
using System.ComponentModel;
using Obsaro.F6.UI;
using LocalizedStrings = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.F6.Model
{
    public abstract class TransducerTestBase : WorksheetTestBase, TolerancesPercentOfValue.IValueProvider
    {
        /// <summary>
        /// Number of wired outputs CreateTest adds to every new test. It is a mutable static, so a
        /// change affects only tests created afterwards.
        /// </summary>
        public static int MAX_LPs = 8;

        /// <summary>
        /// Energy functions (WattHour, VarHour, VoltAmpHour) get a digital test, and the
        /// instantaneous functions get an analog test. Any other value, such as Undefined, makes
        /// the method return null without building anything.
        /// </summary>
        static public TransducerTestBase CreateTest(Relay oRelay, ETransducerFunction eType)
        {
            TransducerTestBase oTest = null;
            TransducerInfo oTransducerInfo = oRelay.Transducer;

            switch (eType)
            {
                case ETransducerFunction.WattHour:
                case ETransducerFunction.VarHour:
                case ETransducerFunction.VoltAmpHour:
                    {
                        TransducerTestDigital oDigitalTest = new TransducerTestDigital(oRelay, eType);
                        DigitalMeteringInfo oInfo = oDigitalTest.DigitalInfo;
                        // Digital defaults: skip one pulse, count two pulses, and scale by the
                        // metering maximum input.
                        oInfo.PulsesToSkip.CurrentValue = 1;
                        oInfo.PulsesToTest.CurrentValue = 2;
                        oInfo.DigitalScaleFactor.CurrentValue = oInfo.MaximumInput;

                        oInfo.DigitalType = oRelay.Transducer.DigitalType;

                        oTest = oDigitalTest;
                    }
                    break;
                case ETransducerFunction.Watt:
                case ETransducerFunction.Var:
                case ETransducerFunction.VoltAmp:
                case ETransducerFunction.Current:
                case ETransducerFunction.Voltage:
                case ETransducerFunction.Frequency:
                case ETransducerFunction.Phase:
                case ETransducerFunction.PowerFactor:
                    {
                        TransducerTestAnalog oAnalogTest = new TransducerTestAnalog(oRelay, eType);
                        // Recomputes the expected value of every point through the analog
                        // characteristic so expected outputs match the metering setup.
                        oAnalogTest.AdjustCharacteristic();

                        oTest = oAnalogTest;
                    }
                    break;
                default:
                    return null;
            }

            // ResetTestParams reads MeteringInfo.TransducerFunction, so it must run only after the
            // concrete test has been constructed for eType.
            ResetTestParams(oTest);
            // Only power functions scale their point values when the power factor changes (see
            // SynchronizePowerValues).
            oTest.HoldActionConstantOnPFChange = oTest.IsPowerFunction;

            // Only the current timing values are copied from the relay's transducer settings;
            // formulas are not carried over.
            oTest.MeteringInfo.ResponseTime_ms.CurrentValue = oTransducerInfo.ResponseTime_ms.CurrentValue;
            oTest.MeteringInfo.SettleTime_ms.CurrentValue = oTransducerInfo.SettleTime_ms.CurrentValue;

            oTest.EnsureElementFaultInfo(EFaultType.AllFaults);

            // Each test starts with MAX_LPs wired outputs, which SetOutputMask later turns into
            // bits.
            for ( int i=0; i<MAX_LPs; i++ )
                oTest.AddNewWiredOutput();

            return oTest;
        }

        /// <summary>
        /// Var and VarHour start at -90 degrees lagging with power factor 0. Every other function
        /// starts at 0 degrees with power factor 1, and its lead/lag is Lead for the PowerFactor
        /// function and Unity otherwise. Formulas on the angle and factor are cleared.
        /// </summary>
        public static void ResetTestParams(TransducerTestBase oTest)
        {
            if (oTest.IsVarFunction)
            {
                oTest.PhaseAngle.SetCurrentValueAndClearFormula(-90);
                oTest.LeadLag = ELeadLag.Lag;
                oTest.PowerFactor.SetCurrentValueAndClearFormula(0);
            }
            else
            {
                oTest.PhaseAngle.SetCurrentValueAndClearFormula(0);
                oTest.LeadLag = oTest.MeteringInfo.TransducerFunction == ETransducerFunction.PowerFactor ? ELeadLag.Lead : ELeadLag.Unity;
                oTest.PowerFactor.SetCurrentValueAndClearFormula(1);
            }

            // Power functions cannot act on voltage and current together, so VoltageCurrent falls
            // back to Voltage. Other action choices are kept.
            if (oTest.IsPowerFunction)
            {
                if (oTest.ActionSource == ETransducerActionType.VoltageCurrent)
                    oTest.ActionSource = ETransducerActionType.Voltage;
            }
            else
            {
                // Frequency keeps its action source. Phase turns VoltageCurrent into Current,
                // PowerFactor always acts on current, and Voltage and Current always act on both
                // kinds of source.
                switch (oTest.MeteringInfo.TransducerFunction)
                {
                    case ETransducerFunction.Frequency:
                        break;
                    case ETransducerFunction.Phase:
                        if (oTest.ActionSource == ETransducerActionType.VoltageCurrent)
                            oTest.ActionSource = ETransducerActionType.Current;
                        break;
                    case ETransducerFunction.PowerFactor:
                        oTest.ActionSource = ETransducerActionType.Current;
                        break;
                    case ETransducerFunction.Voltage:
                    case ETransducerFunction.Current:
                        oTest.ActionSource = ETransducerActionType.VoltageCurrent;
                        break;
                }
            }
        }

        /// <summary>
        /// State labels are one-based, so index 0 shows as "1".
        /// </summary>
        public override string GetStateLabel(int ixState)
        {
            return string.Format("{0}", ixState + 1);
        }

        /// <summary>
        /// Wired output values per state are not stored for this test; the setter ignores its input
        /// and the getter below always reports Undefined.
        /// </summary>
        public override void SetStateWiredOutputValue(int ixState, int ixOutput, ELogicOut eOutVal, EFaultType eFaultType)
        {
        }

        public override ELogicOut GetStateWiredOutputValue(int ixState, int ixOutput, EFaultType eFaultType)
        {
            return ELogicOut.Undefined;
        }
        
        [XmlArray("test-points")]
        [XmlArrayItem("test-point")]
        public FormulaOwnerCollection<TransducerTestPoint> TestPoints { get { return m_cTestPoints; } }
        [XmlIgnore] public bool HasPoints { get { return TestPoints != null && TestPoints.Count > 0; } }

        /// <summary>
        /// The setter copies into the existing holder instead of replacing it, so the instance
        /// passed to FormulaContextSupport.SetContexts stays the one in use. PowerFactor and
        /// PrefaultDuration behave the same way.
        /// </summary>
        [XmlElement("power-test-phase-angle")] public FormulaHolder<double> PhaseAngle { get { return m_oPhaseAngle; } set { m_oPhaseAngle.CopyFrom( value ); } }
        [XmlElement("power-factor")] public FormulaHolder<double> PowerFactor { get { return m_oPowerFactor; } set { m_oPowerFactor.CopyFrom(value); } }
        [XmlArray("prefault-sources-infos")]
        [XmlArrayItem("prefault-sources-info")]
        public FormulaOwnerCollection<SourceStateInfo> PrefaultInfo { get { return m_cPrefaultInfo; } }
        [XmlElement("lead-lag-unity")] public ELeadLag LeadLag { get { return m_eLeadLag; } set { m_eLeadLag = value; } }
        [XmlElement("prefault-duration")] public FormulaHolderTime PrefaultDuration { get { return m_oPrefaultDuration; } set { m_oPrefaultDuration.CopyFrom(value); } }

        [XmlAttribute("fixed-source")]
        public ETransducerActionType FixedSource
        {
            get { return m_eFixedSource; }
            set { m_eFixedSource = value; }
        }

        [XmlAttribute("action-source")]
        public ETransducerActionType ActionSource
        {
            get { return m_eActionSource; }
            set
            {
                m_eActionSource = value;
            }
        }
        /// <summary>
        /// These properties only take part in XML reading. Their getters return Undefined or null,
        /// so nothing is written for them, and their setters forward the read values into
        /// MeteringInfo. Because the MeteringInfo setter replaces the object, the values land on
        /// whichever metering object is current when each element is read.
        /// </summary>
        [DefaultValue(ETransducerFunction.Undefined)]
        [XmlAttribute("function-type")]
        public ETransducerFunction OBS_FunctionType { get { return ETransducerFunction.Undefined; } set { MeteringInfo.TransducerFunction = value; } }
        [DefaultValue(null)]
        [XmlElement("response-time-ms")] public FormulaHolderTime OBS_ResponseTime_ms { get { return null; } set { MeteringInfo.ResponseTime_ms.CopyFrom(value); } }
        [DefaultValue(null)]
        [XmlElement("settle-time-ms")] public FormulaHolderTime OBS_SettleTime_ms { get { return null; } set { MeteringInfo.SettleTime_ms.CopyFrom(value); } }
        [XmlElement("input-range")] public PriSecRange OBS_InputRange { get { return null; } set { m_oMeteringInfo.InputRange = value; } }

        /// <summary>
        /// When true, SynchronizePowerValues rescales every point value so that the driven action
        /// stays the same after a power factor change.
        /// </summary>
        [XmlAttribute("hold-action-constant-on-pf-change")]
        public bool HoldActionConstantOnPFChange { get; set; }

        [XmlAttribute("tolerance-type")]
        public ETransducerToleranceType ToleranceType { get { return m_eToleranceType; } set { m_eToleranceType = value; } }

        /// <summary>
        /// -1 means no point is selected. The value is not serialized.
        /// </summary>
        [XmlIgnore]
        public int SelectedPointIndex { get; set; } = -1;

        [XmlElement("local-plot-settings")]
        public LocalPlotSettings LocalPlotSettings { get { return m_oLocalPlotSettings; } set { m_oLocalPlotSettings = value; } }

        /// <summary>
        /// Test points and metering info are reported as children in addition to the base children.
        /// </summary>
        [XmlIgnore] public override object[] Children => AddChildren(base.Children, m_cTestPoints, m_oMeteringInfo);

        /// <summary>
        /// The XML element name selects the concrete metering class: metering-digital or
        /// metering-analog.
        /// </summary>
        [XmlElement("metering-digital",typeof(DigitalMeteringInfo))]
        [XmlElement("metering-analog",typeof(AnalogMeteringInfo))]
        public MeteringInfoBase MeteringInfo
        {
            get { return m_oMeteringInfo; }
            // Passes the context stored by SetContext along with the new object. Before SetContext
            // has run, m_oContext is null.
            set { FormulaContextSupport.UpdateProperty(ref m_oMeteringInfo, value, m_oContext); }
        }

        [XmlIgnore]
        public bool IsRunOptionSinglePoint
        {
            // Returns false whenever no runner is attached.
            get
            {
                if (m_oRunner == null
                    || m_oRunner.TestRunOptions != ETestRunOptions.SinglePoint)
                    return false;
                else
                    return true;
            }
        }

        public override EPSTestStepType TestType { get { return EPSTestStepType.Transducer; } }
        /// <summary>
        /// The localized name of the transducer function, looked up with the "TEST" key variant.
        /// </summary>
        public override string DefaultName { get { return F6Shared.Localizer.EnumString(typeof(ETransducerFunction), MeteringInfo.TransducerFunction, "TEST"); } }

        public override IEnumerable<TestPoint> TestPointsList { get { return TestPoints; } }

        /// <summary>
        /// Both flags are false here; concrete tests override the one that applies.
        /// </summary>
        public virtual bool IsAnalog => false;
        public virtual bool IsDigital => false;

        /// <summary>
        /// The unit strings are empty when there is no metering info.
        /// </summary>
        public string OutputRangeUnits => MeteringInfo != null ? MeteringInfo.OutputRangeUnits : string.Empty;
        public string InputRangeUnits => MeteringInfo != null ? MeteringInfo.InputRangeUnits : string.Empty;

        /// <summary>
        /// Records a hand-entered reading with scale factor 1 and no samples, then moves the runner
        /// to the following point. For example, reading point 1 of 3 moves the runner to point 2,
        /// while reading point 2 leaves the runner where it is because 3 is not below
        /// ProtocolPointsCount. The runner must be attached unless this is the last point.
        /// </summary>
        internal void ManualResultReceived(double dReading, int iCurrentTestPoint)
        {
            m_bManualDone = true;
            CreateResult(iCurrentTestPoint, dReading, 1.0, null);

            int iNextPoint = iCurrentTestPoint + 1;
            if (iNextPoint < ProtocolPointsCount) m_oRunner.CurrentPoint = iNextPoint;
        }

        protected abstract void CreateResult(int ixPoint, double dRaw, double dScaleFactor, int[] aiSamples);

        public override int FormulaErrorCount
        {
            get
            {
                // Adds the formula errors of every test point's own context to the base count.
                int iCount = base.FormulaErrorCount;
                if (m_cTestPoints != null) {
                    foreach (TestPoint oPoint in m_cTestPoints) {
                        iCount += oPoint.FormulaContext.CountFormulaErrors();
                    }
                }
                return iCount;
            }
        }

        public bool IsPowerFunction { get { return MeteringInfo.IsPowerFunction; } }
        /// <summary>
        /// Only Var and VarHour count as reactive. The VoltAmp functions do not.
        /// </summary>
        public bool IsVarFunction { get { return MeteringInfo.TransducerFunction == ETransducerFunction.Var || MeteringInfo.TransducerFunction == ETransducerFunction.VarHour; } }
        
        /// <summary>
        /// Primary/secondary display is suppressed for functions that are neither power nor
        /// amplitude functions.
        /// </summary>
        public bool SuppressPriSec { get { return !MeteringInfo.IsPowerFunction && !MeteringInfo.IsAmplitudeFunction; } }

        public double MaxVoltage
        {
            get
            {
                // Starts at double.MinValue, so the result stays at that value when there is no
                // voltage source or no test point.
                double dMax = double.MinValue;
                for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
                {
                    if (Sources[ixSource].IsVoltageSource)
                    {
                        for (int ixPoint = 0; ixPoint < TestPoints.Count; ixPoint++)
                        {
                            dMax = Math.Max(dMax, GetMaximumAmplitudeForSource(ixSource, ixPoint));
                        }
                    }
                }
                return dMax;
            }
        }
        public double MaxCurrent
        {
            get
            {
                // Same scan as MaxVoltage, but over every source reporting IsAnyCurrentSource;
                // with no such source or no point, the result stays double.MinValue.
                double dMax = double.MinValue;
                for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
                {
                    if (Sources[ixSource].IsAnyCurrentSource)
                    {
                        for (int ixPoint = 0; ixPoint < TestPoints.Count; ixPoint++)
                        {
                            dMax = Math.Max(dMax, GetMaximumAmplitudeForSource(ixSource, ixPoint));
                        }
                    }
                }
                return dMax;
            }
        }

        public TransducerTestBase()
        {
            // Gives the prefault duration the fixed symbol "PrefaultDuration".
            m_oPrefaultDuration.SetFixedSymbol("PrefaultDuration");
        }
        protected TransducerInfo Transducer
        {
            get { return Relay.Transducer; }
        }

        /// <summary>
        /// A nonzero prefault duration adds one protocol state in front of the test states. For
        /// example, StatesCount 1 with a 0.5 s prefault gives 2, and a zero prefault gives 1.
        /// </summary>
        protected override int ProtocolStatesCount
        {
            get { return StatesCount + (PrefaultDuration.CurrentValueInSeconds == 0 ? 0 : 1); }
        }

        public abstract double MaximumOutput { get; }

        /// <summary>
        /// Reactive factor equal to -sin(angle). For example, the Var default of -90 degrees gives
        /// -sin(-pi/2) = 1.
        /// </summary>
        private double ReactivePowerFactor
        {
            get {
                return -Math.Sin(m_oPhaseAngle.CurrentValue * Math.PI / 180.0); 
            }
        }

        protected double VIPhaseComp(int ixSource)
        {
            return Sources[ixSource].PhaseComp;
        }

        /// <summary>
        /// Frequency uses one or three voltages, depending on the transducer phases, only when the
        /// action involves voltage. Phase counts one voltage for the action source and one for the
        /// fixed source, giving 0 to 2; for example, both set to Voltage gives 2. The Current
        /// function drops voltages when it acts on current alone, and every other function uses one
        /// or three voltages.
        /// </summary>
        private int NumVoltages
        {
            get
            {
                int iCount = 0;
                switch (MeteringInfo.TransducerFunction)
                {
                    case ETransducerFunction.Frequency:
                        if (m_eActionSource == ETransducerActionType.Voltage || m_eActionSource == ETransducerActionType.VoltageCurrent)
                        {
                            iCount = Transducer.Phases == ETransducerPhases.Single ? 1 : 3;
                        }
                        break;
                    case ETransducerFunction.Phase:
                        // For this, the inactive sources will count for one source.
                        if (m_eActionSource == ETransducerActionType.Voltage) iCount++;
                        if (m_eFixedSource == ETransducerActionType.Voltage) iCount++;
                        break;
                    case ETransducerFunction.Current:
                        if (m_eActionSource != ETransducerActionType.Current)
                        {
                            iCount = Transducer.Phases == ETransducerPhases.Single ? 1 : 3;
                        }
                        break;
                    default:
                        iCount = Transducer.Phases == ETransducerPhases.Single ? 1 : 3;
                        break;
                }
                return iCount;
            }
        }

        /// <summary>
        /// Mirror of NumVoltages for currents. Frequency needs a current action, Phase counts
        /// action and fixed sources set to Current, and the Voltage function drops currents when
        /// acting on voltage alone.
        /// </summary>
        private int NumCurrents
        {
            get
            {
                int iCount = 0;
                switch (MeteringInfo.TransducerFunction)
                {
                    case ETransducerFunction.Frequency:
                        if (m_eActionSource == ETransducerActionType.Current || m_eActionSource == ETransducerActionType.VoltageCurrent)
                        {
                            iCount = Transducer.Phases == ETransducerPhases.Single ? 1 : 3;
                        }
                        break;
                    case ETransducerFunction.Phase:
                        // For this, the inactive sources will count for one source.                                                
                        if (m_eActionSource == ETransducerActionType.Current) iCount++;
                        if (m_eFixedSource == ETransducerActionType.Current) iCount++;
                        break;
                    case ETransducerFunction.Voltage:
                        if (m_eActionSource != ETransducerActionType.Voltage)
                        {
                            iCount = Transducer.Phases == ETransducerPhases.Single ? 1 : 3;
                        }
                        break;
                    default:
                        iCount = Transducer.Phases == ETransducerPhases.Single ? 1 : 3;
                        break;
                }
                return iCount;
            }
        }

        protected ETransducerActionType AmplitudeActionType
        {
            get {
                // Frequency, Phase and PowerFactor vary both kinds of source, and Voltage and
                // Current vary their own kind. Power functions vary voltage unless the action
                // source is exactly Current.
                switch (MeteringInfo.TransducerFunction)
                {
                    case ETransducerFunction.Frequency:
                    case ETransducerFunction.Phase:
                    case ETransducerFunction.PowerFactor:
                        return ETransducerActionType.VoltageCurrent;
                    case ETransducerFunction.Voltage:
                        return ETransducerActionType.Voltage;
                    case ETransducerFunction.Current:
                        return ETransducerActionType.Current;
                    default:
                        return m_eActionSource != ETransducerActionType.Current ? ETransducerActionType.Voltage : ETransducerActionType.Current;
                }
            }
        }
        private double TestPowerFactor
        {
            get
            {
                // Watt functions use the power factor, Var functions use the reactive factor, and
                // VoltAmp functions use 1. Any other function gives 0, which makes GetActionValue
                // return 0 if that function counts as a power function.
                switch (MeteringInfo.TransducerFunction)
                {
                    case ETransducerFunction.Watt:
                    case ETransducerFunction.WattHour:
                        return PowerFactor.CurrentValue;
                    case ETransducerFunction.Var:
                    case ETransducerFunction.VarHour:
                        return this.ReactivePowerFactor;
                    case ETransducerFunction.VoltAmp:
                    case ETransducerFunction.VoltAmpHour:
                        return 1.0;
                    default:
                        return 0.0;
                }
            }
        }
        
        /// <summary>
        /// Stores the context so the MeteringInfo setter can reuse it, and passes it to every
        /// formula-bearing member.
        /// </summary>
        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            m_oContext = oContext;
            FormulaContextSupport.SetContexts(oContext, m_cTestPoints, m_oPhaseAngle, m_cPrefaultInfo, m_oPowerFactor, m_oPrefaultDuration, m_oMeteringInfo);
        }

        /// <summary>
        /// Transducer tests add no detailed configuration per point.
        /// </summary>
        protected override void SetDetailedConfiguration(ProtestDetailedConfiguration oConfig, int ixPoint)
        {
        }

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            // The loaded power factor becomes the baseline from which SynchronizePowerValues
            // computes its scaling ratio.
            m_dOldPowerFactor = PowerFactor.CurrentValue;

            foreach (TransducerTestPoint oTestPoint in TestPoints)
            {
                // Deserialized points do not know their owner, so the percent-of-value provider
                // and input unit converter are reconnected here.
                oTestPoint.Expected.ValueProvider = this;
                oTestPoint.InputUnitsConverter = MeteringInfo.InputUnitsConverter;
            }

            foreach (TestRun oRun in TestRuns)
            {
                foreach (TestPointResult oResult in oRun.TestPointResults)
                {
                    Obsaro.F6.Model.ResultInfoTransducerPointValue oTransducerPoint = oResult.PrimaryResult as Obsaro.F6.Model.ResultInfoTransducerPointValue;
                    if (oTransducerPoint != null)
                    {
                        // Stored results are recalculated against ValueForPercentTolerance, which
                        // is the test's MaximumOutput.
                        oTransducerPoint.Recalc(0.0, ValueForPercentTolerance);
                    }
                }
            }
        }

        public override void OnRelayHookup(Relay oRelay)
        {
            base.OnRelayHookup(oRelay);

            // Pairs prefault entry i with source i by position, so there must be at least as many
            // sources as prefault entries.
            for (int i=0; i<PrefaultInfo.Count; i++)
                PrefaultInfo[i].Source = Sources[i];
        }

        /// <summary>
        /// Sets bit i of the logic output mask for each inverted default wired output i. For
        /// example, outputs 0 and 2 inverted give 0b101 = 5. Bits are only ORed in, and bits past
        /// 16 outputs are lost by the ushort cast.
        /// </summary>
        protected void SetOutputMask(SetMeterType oCommand)
        {
            int iMask = 1;
            for (int ixWiredOuput = 0; ixWiredOuput < DefaultWiredOutputs.Count; ixWiredOuput++)
            {
                if (DefaultWiredOutputs[ixWiredOuput].IsInvert)
                {
                    oCommand.LogicOutputMask |= (ushort)iMask;
                }
                iMask <<= 1;
            }
        }

        /// <summary>
        /// Set to true when a manual reading arrives through ManualResultReceived.
        /// </summary>
        protected bool m_bManualDone;

        private ELeadLag m_eLeadLag;
        protected ETransducerActionType m_eActionSource;
        protected FormulaContext m_oContext;

        /// <summary>
        /// The power factor value before the latest synchronization, used as the divisor when
        /// rescaling point values.
        /// </summary>
        private double m_dOldPowerFactor = 0;
        
        protected FormulaOwnerCollection<TransducerTestPoint> m_cTestPoints = new FormulaOwnerCollection<TransducerTestPoint>();
        /// <summary>
        /// Labeled with the localized prefault state name and shown in seconds.
        /// </summary>
        private FormulaHolderTime m_oPrefaultDuration = new FormulaHolderTime(F6Shared.Localizer.EnumString(typeof(EResponseTestState), EResponseTestState.Prefault), EDisplayUnitsTime.Seconds);
        private FormulaOwnerCollection<SourceStateInfo> m_cPrefaultInfo = new FormulaOwnerCollection<SourceStateInfo>();

        /// <summary>
        /// New tests measure tolerance as a percent of maximum output, which maps to
        /// ETolerance.PercentOfValue in SetPointTolerance.
        /// </summary>
        private ETransducerToleranceType m_eToleranceType = ETransducerToleranceType.PercentOfMaximum;

        private LocalPlotSettings m_oLocalPlotSettings = new LocalPlotSettings();

        protected FormulaHolder<double> m_oPhaseAngle = new FormulaHolder<double>( "PhaseAngle", F6Shared.Localizer.EnumString(typeof(EActionType), EActionType.Phase, "Units_SYMBOL") );
        protected FormulaHolder<double> m_oPowerFactor = new FormulaHolder<double>( "PowerFactor", string.Empty );

        protected ETransducerActionType m_eFixedSource = ETransducerActionType.Voltage;

        /// <summary>
        /// Analog metering info is the default until a constructor or deserialization replaces it.
        /// </summary>
        private MeteringInfoBase m_oMeteringInfo = new AnalogMeteringInfo();

        public override System.Drawing.Image GetResultPlot( TestRun oRun )
        {
            // The plot control is disposed when the using block ends, after its image has been
            // taken; a given run marks the plot as history.
            using ( TransducerPointsPlot oPlot = new TransducerPointsPlot() )
            {
                oPlot.IsHistory = (oRun != null);
                oPlot.PlotLabel.Visible = false;
                oPlot.BuildNewPlot(null, oRun, this, MeteringInfo, ETransducerPlot.ActualVsExpected );
                return oPlot.GetPlotImage();
            }
        }

        protected override TestRun AllocateTestRun()
        {
            return new TestRunTransducer();
        }

        protected override bool RunTest()
        {
            // Power factor formulas and expected values are brought up to date before the base
            // class runs the test.
            UpdateTest();
            return base.RunTest();
        }

        public override Type TestRunType { get { return typeof( TestRunTransducer ); } }

        /// <summary>
        /// Supplied to TolerancesPercentOfValue through IValueProvider, so percent tolerances are
        /// taken of the maximum output.
        /// </summary>
        public double ValueForPercentTolerance { get { return MaximumOutput; } }

        protected override void CleanupAfterRun()
        {
            // Ends metering on the instrument channel before the abort step.
            MeteringInfo.EndTest( m_oInstrument.Channel );
            AbortTest();
        }

        /// <summary>
        /// When the required voltage or current counts differ from the current sources, the old
        /// sources are indexed by ChannelID and the sources are rebuilt. Then label and HI/LO
        /// connections are copied to any new source with the same ChannelID; with duplicate IDs,
        /// the last old source wins. Prefault entries are rebuilt when forced or when their count
        /// no longer matches. The return value reports only whether the sources were rebuilt.
        /// </summary>
        public bool ConfigureSources( bool bForceInitializePrefault )
        {
            bool bSourceCountChanged = false;

            if ( NumVoltages != VoltageSourcesCount || NumCurrents != CurrentSourcesCount )
            {
                Dictionary<string, Source> oConnectionsMap = new Dictionary<string, Source>();
                foreach ( Source oSource in Sources )
                    oConnectionsMap[oSource.ChannelID] = oSource;

                ApplyCustomConfiguration( NumVoltages, NumCurrents );

                foreach ( Source oSource in Sources )
                {
                    if ( oConnectionsMap.ContainsKey( oSource.ChannelID ) )
                    {
                        Source oOldSource = oConnectionsMap[oSource.ChannelID];
                        oSource.Label = oOldSource.Label;
                        oSource.ConnectionsHI.CopyFrom( oOldSource.ConnectionsHI );
                        oSource.ConnectionsLO.CopyFrom( oOldSource.ConnectionsLO );
                    }
                }
                bSourceCountChanged = true;
            }

            if ( bForceInitializePrefault || m_cPrefaultInfo.Count != NumVoltages + NumCurrents )
            {
                m_cPrefaultInfo.Clear();

                // Indexes Sources directly, so the source list must hold at least NumVoltages +
                // NumCurrents entries.
                for ( int ixSource = 0; ixSource < NumVoltages + NumCurrents; ixSource++ )
                {
                    SourceStateInfo oInfo = new SourceStateInfo();
                    oInfo.Source = Sources[ixSource];
                    if ( Sources[ixSource].IsVoltageSource )
                    {
                        // Only voltage sources get a prefault amplitude: a rated-value formula, or
                        // 0 for inactive sources whose formula is null. Current amplitudes keep
                        // the SourceStateInfo default.
                        string sAmpFormula = GetPrefaultAmplitudeFormula( ixSource );
                        if ( sAmpFormula == null ) oInfo.Amplitude.SetCurrentValueAndClearFormula( 0 );
                        else oInfo.Amplitude.Formula = sAmpFormula;
                    }
                    oInfo.Phase.CurrentValue = GetSourcePhase( ixSource );
                    oInfo.Frequency.CurrentValue = RelayNominalFrequency;
                    m_cPrefaultInfo.Add( oInfo );
                }
            }

            return bSourceCountChanged;
        }

        /// <summary>
        /// Inactive sources never act. Voltage sources are the first VoltageSourcesCount indices,
        /// and bActionAppliesTo selects voltages for a Voltage action and currents for anything
        /// else. For Phase with matching action and fixed kinds, every active source but index 0
        /// varies, so index 0 is the reference. Frequency varies every active source, and power
        /// functions vary the amplitude of the action kind.
        /// </summary>
        public bool IsAction( EVaryType eVaryType, int ixSource )
        {
            bool bIsSourceActive = IsSourceActive( ixSource );

            if ( !bIsSourceActive )
                return false;

            bool bIsVoltageSource = ( ixSource < VoltageSourcesCount );
            bool bActionAppliesTo = ( m_eActionSource == ETransducerActionType.Voltage )
                                        ? bIsVoltageSource : !bIsVoltageSource;
            bool bIsBothFixed = ( m_eActionSource == m_eFixedSource );

            switch ( MeteringInfo.TransducerFunction )
            {
                case ETransducerFunction.Phase:
                    return ( eVaryType == EVaryType.Phase ) && ( ( bIsBothFixed && ixSource > 0 ) || ( !bIsBothFixed && bActionAppliesTo ) );
                case ETransducerFunction.PowerFactor:
                    return ( eVaryType == EVaryType.Phase ) && bActionAppliesTo;
                case ETransducerFunction.Voltage:
                    return ( eVaryType == EVaryType.Amplitude ) && bIsVoltageSource;
                case ETransducerFunction.Current:
                    return ( eVaryType == EVaryType.Amplitude ) && !bIsVoltageSource;
                case ETransducerFunction.Frequency:
                    return ( eVaryType == EVaryType.Freq );
                default:
                    return ( eVaryType == EVaryType.Amplitude ) && ( ( m_eActionSource == ETransducerActionType.Voltage ) ? bIsVoltageSource : !bIsVoltageSource );
            }
        }

        public bool IsSourceActive( int ixSource )
        {
            // The phase index restarts at 0 for currents. With three voltages, source 4 is current
            // phase 1.
            bool bIsVoltageSource = ( ixSource < VoltageSourcesCount );
            int ixPhase = bIsVoltageSource ? ixSource : ixSource - VoltageSourcesCount;

            // Sources are always active unless the transducer has two elements, or 2.5 elements
            // for voltage sources only; then the phase selection decides. For example, two
            // elements with AB selection make the phase index 2 voltage and current inactive.
            return ( Transducer.Elements != ETransducerElements.Two && !( Transducer.Elements == ETransducerElements.TwoPointFive && bIsVoltageSource ) )
                   || IsPhaseActiveForElements( ixPhase );
        }

        private bool IsPhaseActiveForElements( int ixPhase )
        {
            // Each pair selection excludes the one phase it does not name: AB excludes index 2, BC
            // excludes 0 and CA excludes 1.
            switch ( Transducer.PhaseSelections )
            {
                case ETransducerPhaseSelections.None:
                    return true;
                case ETransducerPhaseSelections.AB:
                    return ixPhase != 2;
                case ETransducerPhaseSelections.BC:
                    return ixPhase != 0;
                case ETransducerPhaseSelections.CA:
                    return ixPhase != 1;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Inactive sources get 0 and currents get the nominal current. Voltages get line-line
        /// voltage for two or 1.5 elements and line-neutral voltage otherwise.
        /// </summary>
        public double GetSourceAmplitude( int ixSource )
        {
            bool IsSourceActive = this.IsSourceActive( ixSource );

            if ( !IsSourceActive )
                return 0;

            bool bIsVoltageSource = ( ixSource < VoltageSourcesCount );

            if ( !bIsVoltageSource )
                return Relay.NominalCurrent.CurrentValue;

            if ( Transducer.Elements == ETransducerElements.Two || Transducer.Elements == ETransducerElements.OnePointFive )
                return Relay.NominalLineLineVoltage;
            else
                return Relay.NominalLineNeutralVoltage;
        }

        /// <summary>
        /// Formula-name counterpart of GetSourceAmplitude. Null for inactive sources, which
        /// ConfigureSources turns into amplitude 0.
        /// </summary>
        public string GetPrefaultAmplitudeFormula( int ixSource )
        {
            bool IsSourceActive = this.IsSourceActive( ixSource );

            if ( !IsSourceActive )
                return null;

            bool bIsVoltageSource = ( ixSource < VoltageSourcesCount );

            if ( !bIsVoltageSource )
                return "RatedCurrent";

            if ( Transducer.Elements == ETransducerElements.Two || Transducer.Elements == ETransducerElements.OnePointFive )
                return "RatedLLVoltage";
            else
                return "RatedLNVoltage";
        }

        public double GetSourcePhase( int ixSource )
        {
            bool bIsVoltageSource = ( ixSource < VoltageSourcesCount );
            int ixPhase = bIsVoltageSource ? ixSource : ixSource - VoltageSourcesCount;

            // The Phase function starts every source at 0 degrees, so only the varied phase sets
            // the measured angle.
            if ( MeteringInfo.TransducerFunction == ETransducerFunction.Phase )
                return 0.0;

            double dPhase = Relay.PhaseArray[ixPhase];

            // Currents are shifted by the test phase angle from their phase's base angle. For
            // example, base 0 with angle -90 gives -90.
            if ( !bIsVoltageSource )
                dPhase += m_oPhaseAngle.CurrentValue;

            double dDelta = 0;

            switch ( Transducer.Phases )
            {
                case ETransducerPhases.Three:
                    switch ( Transducer.Elements )
                    {
                        case ETransducerElements.Two:
                            if ( bIsVoltageSource ) // generate LL voltages instead of LN voltages, apply a phase shift to compensate.
                                switch ( ixPhase ) // alpha is leading, gamma is lagging; 
                                {
                                    case 0:
                                        dDelta = 30;
                                        break;
                                    case 2:
                                        dDelta = -30;
                                        break;
                                }
                            break;
                        // With 1.5 elements, only the first voltage is shifted, by -30 degrees.
                        case ETransducerElements.OnePointFive:
                            if ( bIsVoltageSource && ixPhase == 0 )
                                dDelta = -30;
                            break;
                    }
                    break;
                case ETransducerPhases.Single:
                    // In single-phase tests, the second current is reversed by 180 degrees.
                    if ( !bIsVoltageSource && ixPhase == 1 )
                        dDelta = 180;
                    break;
            }

            return NormalizeAngleAroundZero( dPhase + dDelta );
        }

        public double GetActionAmplitude( double dActionValue, ref double dPhase )
        {
            double dAmplitude = dActionValue; //amplitude

            // HandleNegativeAmplitude may change both values by reference, so callers must use the
            // returned amplitude and the updated phase together.
            ResultInfoTransducerPointValue.HandleNegativeAmplitude( ref dAmplitude, ref dPhase );

            return dAmplitude;
        }

        /// <summary>
        /// For the PowerFactor function, the action value is a power factor turned into degrees
        /// with acos, giving 0 to 180. Its sign is flipped when the lead/lag of that angle differs
        /// from the setting, and flipped again for voltages. For example, 0.5 gives 60 degrees,
        /// which is Lead; with Lag set it becomes -60, and for a voltage 60. Other functions return
        /// the value unchanged.
        /// </summary>
        public double GetActionPhaseDelta( double dActionValue, bool bIsVoltage )
        {
            if ( MeteringInfo.TransducerFunction == ETransducerFunction.PowerFactor )
            {
                dActionValue = Math.Acos( dActionValue ) * 180.0 / Math.PI;
                if(m_eLeadLag != CalcLeadLag( dActionValue )) dActionValue *= -1.0;
                if ( bIsVoltage ) dActionValue *= -1.0;
            }
            return dActionValue; // phase delta
        }

        public void AdjustTolerances()
        {
            foreach ( TransducerTestPoint oPoint in m_cTestPoints )
                SetPointTolerance( oPoint, m_eToleranceType );
        }

        /// <summary>
        /// PercentOfMaximum maps to ETolerance.PercentOfValue, measured against MaximumOutput
        /// through this value provider. Any other choice maps to plain Percent.
        /// </summary>
        public void SetPointTolerance( TransducerTestPoint oPoint, ETransducerToleranceType eTransducerToleranceType )
        {
            ETolerance eTolType = ( eTransducerToleranceType == ETransducerToleranceType.PercentOfMaximum )
                                     ? ETolerance.PercentOfValue : ETolerance.Percent;
            oPoint.Expected.ValueProvider = this;
            oPoint.Expected.ToleranceType = eTolType;
            oPoint.InputUnitsConverter = MeteringInfo.InputUnitsConverter;
        }

        public void ApplyAllToleranceValues( ToleranceSelectionInfo oTolInfo )
        {
            foreach ( TransducerTestPoint oPoint in m_cTestPoints )
            {
                // The type is applied before the value, because SetToleranceValue casts the
                // tolerance according to its type.
                if ( oTolInfo.ApplyToleranceType )
                    SetPointTolerance( oPoint, oTolInfo.TransducerToleranceType );
                if ( oTolInfo.ApplyMinValue )
                    SetToleranceValue( oPoint, oTolInfo.MinValue );
                oPoint.InputUnitsConverter = MeteringInfo.InputUnitsConverter;
            }
        }

        /// <summary>
        /// Order matters: expected value first, then tolerance type, then the tolerance width
        /// dValue, which needs the type already in place. dValue is the tolerance, not the point
        /// input.
        /// </summary>
        public void InitializeNewPoint( TransducerTestPoint oPoint, double dValue )
        {
            oPoint.Expected.Operation = EResultExpected.Value;
            AdjustExpectedValue( oPoint );
            SetPointTolerance( oPoint, m_eToleranceType );
            SetToleranceValue( oPoint, dValue );
            oPoint.InputUnitsConverter = MeteringInfo.InputUnitsConverter;
        }

        /// <summary>
        /// Sets a symmetric band with Plus and Minus both equal to dValue. The Tolerance object
        /// must be TolerancesAbsolute for PercentOfValue and TolerancesPercent otherwise, or the
        /// cast throws.
        /// </summary>
        private static void SetToleranceValue( TransducerTestPoint oPoint, double dValue )
        {
            Tolerances oTolerances = oPoint.Expected.Tolerance;
            if ( oTolerances.ToleranceType == ETolerance.PercentOfValue )
            {
                ( (TolerancesAbsolute)oTolerances ).Plus.CurrentValue = dValue;
                ( (TolerancesAbsolute)oTolerances ).Minus.CurrentValue = dValue;
            }
            else
            {
                ( (TolerancesPercent)oTolerances ).Plus.CurrentValue = dValue;
                ( (TolerancesPercent)oTolerances ).Minus.CurrentValue = dValue;
            }
        }

        public virtual void AdjustCharacteristic()
        {
            foreach ( TestPoint oPoint in TestPoints )
                AdjustExpectedValue( oPoint );
        }

        /// <summary>
        /// Manual-entry tests expect the input value itself. Other tests expect the metering
        /// translation of the input to output units.
        /// </summary>
        public void AdjustExpectedValue( TestPoint oPoint )
        {
            double dInputValue = oPoint.Value.CurrentValue;

            oPoint.Expected.Value.CurrentValue =
                IsManualEntry
                    ? dInputValue
                    : MeteringInfo.TranslateInputToOutput( dInputValue );
        }

        public void SortTestPoints()
        {
            base.SortTestPoints( m_cTestPoints, false );
        }

        /// <summary>
        /// For power functions, the point value (a power) becomes a source magnitude by dividing by
        /// phases × the other quantity's nominal × the test power factor. For example, a
        /// three-phase Watt test acting on voltage with 5 A nominal, PF 1 and point 1500 gives 1500
        /// / (3 × 5 × 1) = 100 V. A zero divisor gives 0.
        /// </summary>
        public double GetActionValue( int ixPoint )
        {
            double dActionValue = TestPoints[ixPoint].Value.CurrentValue;
            if ( IsPowerFunction )
            {
                double dNomMag = Transducer.Phases == ETransducerPhases.Three ? 3 : 1;
                dNomMag *= m_eActionSource == ETransducerActionType.Voltage ? Relay.NominalCurrent.CurrentValue : Relay.NominalLineNeutralVoltage;
                dNomMag *= TestPowerFactor;
                if ( dNomMag == 0.0 ) dActionValue = 0.0;
                else dActionValue /= dNomMag;
            }
            return dActionValue;
        }

        public double GetDuration_s( int ixPoint )
        {
            // A per-point duration override wins; otherwise the subclass default applies.
            return TestPoints[ixPoint].OverrideDefaultDuration
                    ? TestPoints[ixPoint].Duration.CurrentValueInSeconds
                    : GetDefaultDuration_s( ixPoint );
        }

        public abstract double GetDefaultDuration_s( int ixPoint );

        public void UpdateTest()
        {
            // The PF step rewrites the angle with SetCurrentValueAndClearFormula before the angle
            // check, so when both have formulas the power factor formula decides.
            if ( IsPowerFunction )
            {
                if(PowerFactor.HasFormula) SynchronizePowerValues( EPFChange.PF );
                if(PhaseAngle.HasFormula) SynchronizePowerValues( EPFChange.Angle );
            }
            AdjustCharacteristic();
        }

        /// <summary>
        /// Angle mode sets PF = cos(angle). PF mode sets angle = acos(PF), signed to keep the
        /// current lead/lag, and both modes then recompute lead/lag. LL mode keeps the PF and flips
        /// the angle sign to match a lead/lag already set by the caller. With
        /// HoldActionConstantOnPFChange, point values are scaled by new/old factor; for example,
        /// Watt points of 1000 become 500 when PF drops from 1 to 0.5.
        /// </summary>
        public void SynchronizePowerValues( EPFChange eChange )
        {
            double dPowerFactor = 0;
            double dOldPowerFactor = m_dOldPowerFactor;

            switch ( eChange )
            {
                case EPFChange.Angle:
                    dPowerFactor = Math.Cos( m_oPhaseAngle.CurrentValue * Math.PI / 180.0 );
                    m_oPowerFactor.SetCurrentValueAndClearFormula( dPowerFactor );
                    m_eLeadLag = CalcLeadLag();
                    break;
                case EPFChange.PF:
                    dPowerFactor = m_oPowerFactor.CurrentValue;
                    // acos gives 0 to 180 degrees. For example, 0.5 gives 60, which is Lead, and
                    // AdjustPhaseAngle turns it into -60 if Lag was selected.
                    m_oPhaseAngle.SetCurrentValueAndClearFormula( Math.Acos( dPowerFactor ) * 180.0 / Math.PI );
                    AdjustPhaseAngle();
                    m_eLeadLag = CalcLeadLag();
                    break;
                case EPFChange.LL:
                    dPowerFactor = m_oPowerFactor.CurrentValue;
                    AdjustPhaseAngle();
                    break;
            }

            // The baseline is updated before scaling, so the next change is measured from this
            // factor.
            m_dOldPowerFactor = dPowerFactor;

            if ( HoldActionConstantOnPFChange )
            {
                if ( IsVarFunction )
                {
                    // For Var functions the scaled quantity is sin(acos(PF)). For example, PF 0.8
                    // gives a factor of 0.6.
                    dPowerFactor = Math.Sin(Math.Acos(dPowerFactor));
                    dOldPowerFactor = Math.Sin(Math.Acos(dOldPowerFactor));
                }

                // An old factor of 0 has no usable ratio, so values stay unchanged.
                var dRatio = dOldPowerFactor == 0.0 ? 1.0 : dPowerFactor / dOldPowerFactor;
                if ( dRatio != 1.0 )
                {
                    foreach ( TransducerTestPoint oTestPoint in TestPoints )
                        oTestPoint.Value.SetCurrentValueAndClearFormula( oTestPoint.Value.CurrentValue * dRatio );
                }
            }
        }

        private ELeadLag CalcLeadLag()
        {
            return CalcLeadLag( m_oPhaseAngle.CurrentValue );
        }

        /// <summary>
        /// After normalizing around zero: 0 and ±180 are Unity, (-180, -90) is Lead, [-90, 0) is
        /// Lag, (0, 90] is Lead and (90, 180) is Lag. For example, -90 is Lag, 60 is Lead and 120
        /// is Lag.
        /// </summary>
        protected ELeadLag CalcLeadLag( double dAngle )
        {
            double dAngleNormal = base.NormalizeAngleAroundZero( dAngle );
            if( dAngleNormal == 0.0 || dAngleNormal == 180.0 || dAngleNormal == -180.0 ) 
                return ELeadLag.Unity;

            if( dAngleNormal < -90.0 ) 
                return ELeadLag.Lead;

            if( dAngleNormal < 0.0 )
                return ELeadLag.Lag;

            return dAngleNormal <= 90.0 ? ELeadLag.Lead : ELeadLag.Lag;
        }

        /// <summary>
        /// Flips the angle's sign when it implies the opposite of the selected lead/lag. Unity
        /// angles are left alone, and only the current value is set, so any formula is not cleared
        /// here.
        /// </summary>
        private void AdjustPhaseAngle()
        {
            ELeadLag eLeadLag = CalcLeadLag();
            if ( eLeadLag != ELeadLag.Unity && eLeadLag != m_eLeadLag )
                m_oPhaseAngle.CurrentValue = m_oPhaseAngle.CurrentValue * -1.0;
        }
    }
}
