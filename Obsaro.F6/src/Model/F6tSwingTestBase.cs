/*
 * Base model for power-swing impedance tests that play back generated waveforms. Derived classes
 * fill m_oSamples per phase through GenerateAllSignals. PrepareWaveforms then gives each source a
 * waveform provider over those lists, and the test runs as a single state. CalculateLineImpedances
 * keeps the positive-sequence, zero-sequence and kN vectors consistent with one another. In
 * simulation mode, timer results are produced from the expected tolerances instead of from a real
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CysaRo;
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;
using System.Diagnostics;
using Obsaro.Infrastructure;
using Obsaro.Plotting.UI;
using Obsaro.Plotting.Model;

namespace Obsaro.F6.Model
{
    public abstract class F6tSwingTestBase : PlaybackTestBase
    {
        public enum EEditColumn
        {
            ZL1M,
            ZL1A,
            ZL0M,
            ZL0A,
            KLM,
            KLA
        }


        #region Members

        /// <summary>
        /// Multiplying degrees by RAD gives radians and multiplying radians by DEG gives degrees;
        /// the angle math below uses RAD both for cos/sin inputs and for converting the Atan2
        /// result back to degrees.
        /// </summary>
        protected const double RAD = 0.017453292519943295D;
        protected const double DEG = 57.295779513082323D;

        protected const int a = 120;    //3ph angle
        protected const int a2 = -120;  //3ph angle

        /// <summary>
        /// Number of samples a run holds at the given rate; both PrepareWaveforms and SampleCount
        /// rely on it.
        /// </summary>
        protected abstract int GetSampleCount(uint iSampleRate);
        /// <summary>
        /// Fills the sample lists for the given rate; PrepareWaveforms treats a null return as
        /// success and any non-null string as failure.
        /// </summary>
        protected abstract string GenerateAllSignals(uint iSampleRate);
        private VectorFormulaImpedance m_oPositiveSequenceImpedance = new VectorFormulaImpedance("PositiveSequence");
        private VectorFormulaImpedance m_oZeroSequenceImpedance = new VectorFormulaImpedance("ZeroSequence");
        private VectorFormulaImpedance m_oKNL = new VectorFormulaImpedance("KNL");
        private ECTDirection m_eCTDirection;
        private LocalPlotSettings m_oLocalPlotSettings = new LocalPlotSettings();

        /// <summary>
        /// Per-phase samples for the first three voltage sources and the first three current
        /// sources; InitializeObject creates the lists for phases 0 to 2 that the waveform
        /// providers index by phase.
        /// </summary>
        protected SourceSamples m_oSamples = new SourceSamples();

        protected List<DoubleVector> m_cSwingImepdances = new List<DoubleVector>();
        #endregion Members

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public F6tSwingTestBase()
            : base()
        {
            // The defaults created by the field initializers get their converters here; the
            // setters below do the same for instances assigned later, as the XML serializer does
            // when loading.
            PositiveSequenceImpedance.PSConverter = Converters.ImpedanceConverter;
            ZeroSequenceImpedance.PSConverter = Converters.ImpedanceConverter;
            KNL.PSConverter = Converters.UnitlessConverter;
        }
        #endregion Construction

        #region Properties
        [XmlElement("postive-sequence-impedance")]
        public VectorFormulaImpedance PositiveSequenceImpedance
        {
            get { return m_oPositiveSequenceImpedance; }
            set
            {
                // The converter is set on the incoming vector after it is stored, so a replaced
                // instance behaves like the constructor default.
                FormulaContextSupport.UpdateProperty(ref m_oPositiveSequenceImpedance, value, m_oFormulaContext);
                value.PSConverter = Converters.ImpedanceConverter;
            }
        }
        [XmlElement("zero-sequence-impedance")]
        public VectorFormulaImpedance ZeroSequenceImpedance
        {
            get { return m_oZeroSequenceImpedance; }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oZeroSequenceImpedance, value, m_oFormulaContext);
                value.PSConverter = Converters.ImpedanceConverter;
            }
        }
        [XmlElement("knl")]
        public VectorFormulaImpedance KNL
        {
            get { return m_oKNL; }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oKNL, value, m_oFormulaContext);
                value.PSConverter = Converters.UnitlessConverter;
            }
        }
        [XmlAttribute("ct-direction")]
        public ECTDirection CTDirection
        {
            get { return m_eCTDirection; }
            set { m_eCTDirection = value; }
        }
        [XmlAttribute("number-of-tests")]
        public int NumberOfTests { get; set; }

        [XmlElement("local-plot-settings")]
        public LocalPlotSettings LocalPlotSettings
        {
            get { return m_oLocalPlotSettings; }
            set { m_oLocalPlotSettings = value; }
        }
        [XmlIgnore()]
        public override bool CanSimulateResults
        {
            get { return true; }
        }

        [XmlIgnore()]
        public override int StatesCount
        {
            get { return 1; }
        }

        /// <summary>
        /// With impedance correction on, this is the reciprocal of the function's nominal current
        /// (5 A nominal gives 0.2); otherwise it is 1. RelayFunction must be a
        /// RelayFunctionImpedance.
        /// </summary>
        [XmlIgnore()]
        public double ZCorrectionFactor
        {
            get
            {
                var function = (RelayFunctionImpedance)RelayFunction;
                return function.ImpedanceCorrection ? 1D / function.NominalCurrent.CurrentValue : 1D;
            }
        }

        [XmlIgnore]
        public VectorFormulaImpedance LineImpedance
        {
            // Null when no relay function is set.
            get { return ((RelayFunctionImpedance)RelayFunction)?.Z1LineImpedance; }
        }

        [XmlIgnore]
        public bool HasFunction
        {
            get { return RelayFunction != null; }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// The three line vectors receive the same formula context as the rest of the test.
        /// </summary>
        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, m_oPositiveSequenceImpedance, m_oZeroSequenceImpedance, m_oKNL);
        }

        /// <summary>
        /// Fault info is created as ElementFaultInfoSwing, which GetFaultInfoSwing depends on when
        /// it casts with as.
        /// </summary>
        protected override ElementFaultInfoBase MakeNewElementFaultInfo(EFaultType eFaultType)
        {
            return new ElementFaultInfoSwing { FaultType = eFaultType };
        }

        protected override void CreateDefaultConfiguration()
        {
            base.CreateDefaultConfiguration();
            ForceTransient = true;
        }

        /// <summary>
        /// In simulation mode no instrument run happens; GetSimModeTimeValues fabricates timer
        /// results and the run is reported as successful.
        /// </summary>
        protected override bool RunTest()
        {
            if (IsSimulationMode)
            {
                GetSimModeTimeValues();
                return true;
            }
            return base.RunTest();
        }

        /// <summary>
        /// Creates empty voltage and current lists for phases 0, 1 and 2 in the shared samples.
        /// </summary>
        protected void InitializeObject()
        {
            for (int i = 0 ; i < 3 ; i++)
            {
                m_oSamples.Voltage[i] = new List<double>();
                m_oSamples.Current[i] = new List<double>();
            }
        }

        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            base.InitializeNewTest(oRelay, oCloneTest);
            m_oLocalPlotSettings.Initialize(EFunctionType.Impedance);
            CreateDefaultConfiguration();
        }

        public override int SampleCount
        {
            get { return GetSampleCount(InstrumentSampleRate); }
        }

        public override int PrepareWaveforms()
        {
            uint iSampleRate = InstrumentSampleRate;

            // Update All the signals
            int iSampleCount = GetSampleCount(iSampleRate);
            string sGenerateAllSignals = GenerateAllSignals(iSampleRate);
            // A non-null message from GenerateAllSignals stops preparation, returns zero samples
            // and leaves the sources' providers unchanged.
            if (sGenerateAllSignals != null) { return 0; }
            SourceSamples oSamples = null;

            int ixVoltageSource = 0;
            int ixCurrentSource = 0;
            // Voltage and current sources are counted separately, so the first three sources of
            // each kind map to phases 0, 1 and 2 of m_oSamples.
            foreach (Source oSource in Sources)
            {
                bool bIsCurrent = oSource.IsAnyCurrentSource;


                if (!bIsCurrent)
                {
                    // From the fourth source of a kind onward, an empty SourceSamples is used, so
                    // that provider has no data and outputs zeros; for example, the fourth voltage
                    // source gets index 3, which is phase 0, and stays silent.
                    oSamples = ixVoltageSource > 2 ? new SourceSamples() : m_oSamples;
                }
                else
                {
                    oSamples = ixCurrentSource > 2 ? new SourceSamples() : m_oSamples;
                }



                int ixSource;
                
                if (!bIsCurrent) { ixSource = ixVoltageSource++; } else { ixSource = ixCurrentSource++; }
                
                // The phase wraps every three sources of a kind, although only the first three
                // reach real data.
                int ixPhase = ixSource % 3;

                oSource.WaveformProvider = new F6tSwingWaveformProvider(oSamples, bIsCurrent, ixPhase);
            }

            return iSampleCount;
        }

        public override void ProcessNewWiredOutput(WiredOutput oOutput, EFaultType eFaultType)
        {
            // Each non-null wired output adds one OutputInfo holding one output state, matching
            // StatesCount of 1; a null output adds nothing.
            TestPointFaultInfoBase oInfo = GetTestPointFaultInfo(eFaultType);

            if (oOutput != null)
            {
                OutputInfo oOutputInfo = new OutputInfo();

                oOutputInfo.AddOutputState();
                oInfo.OutputInfo.Add(oOutputInfo);
            }

        }

        public override string GetStateLabel(int ixState)
        {
            // Every state index gets the same label because the test has one swing state.
            return SR.F6TSwingBase_Swing;
        }

        public override void SetStateWiredOutputValue(int ixState, int ixOutput, ELogicOut eOutVal, EFaultType eFaultType)
        {
            // ixOutput indexes the OutputInfo list that ProcessNewWiredOutput built for this fault
            // type.
            GetTestPointFaultInfo(eFaultType).OutputInfo[ixOutput].SetOutputState(ixState, eOutVal);
        }

        public override ELogicOut GetStateWiredOutputValue(int ixState, int ixOutput, EFaultType eFaultType)
        {
            return GetTestPointFaultInfo(eFaultType).OutputInfo[ixOutput].GetOutputState(ixState);
        }

        public override void SetDefaultRecordingTrigger()
        {
            RecordingModel.Trigger = new RecordingTriggerAnalog();
        }

        public override InstrumentConfiguration AutoConfiguration()
        {
            // Applies the custom configuration, marks it as automatic and transient, and returns
            // the resulting m_oConfig.
            ApplyCustomConfiguration(3, 3);
            IsAutoConfiguration = true;
            AutoUpgradeToTransient = true;
            ForceTransient = true;            
            return m_oConfig;
        }

        public virtual void SetDefaultValues(Relay oRelay, RelayFunctionImpedance oFunction)
        {
            // With a relay function, current values are copied from its line impedances and
            // formulas are bound by name, so the values follow the function; without one, fixed
            // defaults are used.
            if (oFunction != null)
            {
                PositiveSequenceImpedance.CurrentValue1 = oFunction.Z1LineImpedance.CurrentValue1;
                PositiveSequenceImpedance.Formula1 = "Z1Lmag";
                PositiveSequenceImpedance.CurrentValue2 = oFunction.Z1LineImpedance.CurrentValue2;
                PositiveSequenceImpedance.Formula2 = "Z1LAngle";

                ZeroSequenceImpedance.CurrentValue1 = oFunction.Z0LineImpedance.CurrentValue1;
                ZeroSequenceImpedance.Formula1 = "Z0Lmag";
                ZeroSequenceImpedance.CurrentValue2 = oFunction.Z0LineImpedance.CurrentValue2;
                ZeroSequenceImpedance.Formula2 = "Z0LAngle";

                KNL.CurrentValue1 = oFunction.KNLineImpedance.CurrentValue1;
                KNL.Formula1 = "kNLmag";
                KNL.CurrentValue2 = oFunction.KNLineImpedance.CurrentValue2;
                KNL.Formula2 = "kNLAngle";
            }
            else
            {
                // These defaults agree with each other: Z0/Z1 = 4/1 at equal angles gives kN = (4
                // − 1)/3 = 1 at 0°, the same result CalculateKNLAndTheta produces.
                PositiveSequenceImpedance.CurrentValue1 = 1;
                PositiveSequenceImpedance.CurrentValue2 = 75;

                ZeroSequenceImpedance.CurrentValue1 = 4;
                ZeroSequenceImpedance.CurrentValue2 = 75;

                KNL.CurrentValue1 = 1;
                KNL.CurrentValue2 = 0;
            }

            // Reset to one in both branches.
            NumberOfTests = 1;
        }

        public ElementFaultInfoSwing GetFaultInfoSwing(EFaultType eFaultType)
        {
            // Null when the element info is missing or is not the swing type.
            return GetElementFaultInfo(eFaultType) as ElementFaultInfoSwing;
        }

        public bool HasSelectedElement(EFaultType eElementFaultType)
        {
            ElementFaultInfoBase oElement = GetElementFaultInfo(eElementFaultType);

            if (oElement == null)
            {
                return false;
            }

            // True if any enabled flag on the element is set; false when the element does not
            // exist.
            return oElement.Enabled.Any(e => e.CurrentValue);
        }

        /// <summary>
        /// Returns the raw tolerances as (minus, plus) for the first zone that is enabled both in
        /// the element and in itself and whose label matches. Returns (0, 0) if no zone matches or
        /// the zone has no tolerances. The selected fault must be an ImpedanceFaultSpec.
        /// </summary>
        public Tuple<double, double> GetAmplitudeTolerancesPercent(string sZoneName, EFaultType eTestPointFaultType)
        {
            var oElem = GetFaultInfoSwing(eTestPointFaultType);
            ImpedanceFaultSpec oSpec = (ImpedanceFaultSpec)oElem.SelectedFault;
            ZoneElementBase oZone = null;

            // oElem.Enabled is indexed in step with oSpec.Zones, so the element's flag at position
            // i governs zone i.
            for (int i = 0 ; i < oSpec.Zones.Count ; i++)
            {
                oZone = oSpec.Zones[i];

                if (oElem.Enabled[i].CurrentValue && oZone.Enabled.CurrentValue && oZone.Label == sZoneName)
                {
                    break;
                }

                // Cleared on each miss, so a loop that finishes without a match leaves oZone null.
                oZone = null;
            }

            double dPlusTol = 0;
            double dMinusTol = 0;

            var oTols = oZone?.EffectiveAmplitudeTolerances;

            if (oTols == null || oZone == null)
                return Tuple.Create(dMinusTol, dPlusTol);

            dPlusTol = oTols.TolerancePlus;
            dMinusTol = oTols.ToleranceMinus;

            return Tuple.Create(dMinusTol, dPlusTol);

        }

        /// <summary>
        /// Turns a zone's percent tolerances into multiplying bounds (lower, upper): minus 5 and
        /// plus 10 give (0.95, 1.10). With no zone or no tolerances the result is (0, 0).
        /// </summary>
        public Tuple<double, double> AmplitudeToleranceValue(ZoneElementBase oZone)
        {
            double dPlusTol = 0;
            double dMinusTol = 0;
            var oTols = oZone?.EffectiveAmplitudeTolerances;

            if (oTols == null || oZone == null)
            {   
                return Tuple.Create(dPlusTol, dMinusTol);
            }

            dPlusTol = oTols.TolerancePlus;
            dMinusTol = oTols.ToleranceMinus;

            return Tuple.Create(1 - (dMinusTol / 100), 1 + (dPlusTol / 100));
        }

        /// <summary>
        /// dNewValue is used in place of the edited field's current value. Editing a Z1 or Z0 field
        /// recomputes kN from the ratio Z0/Z1 and the angle difference. Editing kN recomputes Z0
        /// and leaves Z1 unchanged.
        /// </summary>
        public void CalculateLineImpedances(double dNewValue, EEditColumn eEditColumn)
        {
            switch (eEditColumn)
            {
                case EEditColumn.ZL1M:
                    CalculateKNLAndTheta(ZeroSequenceImpedance.CurrentValue1 / dNewValue, ZeroSequenceImpedance.CurrentValue2 - PositiveSequenceImpedance.CurrentValue2);
                    break;
                case EEditColumn.ZL1A:
                    CalculateKNLAndTheta(ZeroSequenceImpedance.CurrentValue1 / PositiveSequenceImpedance.CurrentValue1, ZeroSequenceImpedance.CurrentValue2 - dNewValue);
                    break;
                case EEditColumn.ZL0M:
                    CalculateKNLAndTheta(dNewValue / PositiveSequenceImpedance.CurrentValue1, ZeroSequenceImpedance.CurrentValue2 - PositiveSequenceImpedance.CurrentValue2);
                    break;
                case EEditColumn.ZL0A:
                    CalculateKNLAndTheta(ZeroSequenceImpedance.CurrentValue1 / PositiveSequenceImpedance.CurrentValue1, dNewValue - PositiveSequenceImpedance.CurrentValue2);
                    break;
                case EEditColumn.KLM:
                    CalculateZL0AndAngle(dNewValue, KNL.CurrentValue2);
                    break;
                case EEditColumn.KLA:
                    CalculateZL0AndAngle(KNL.CurrentValue1, dNewValue);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Computes kN = (Z0/Z1 − 1)/3 from the magnitude ratio and the angle difference in
        /// degrees, rounding the magnitude to 4 decimals and the angle to 3. Example: ratio 4 and
        /// angle 0 give real (4 − 1)/3 = 1 and imaginary 0, so kN = 1∠0°. When the real part is
        /// exactly 0, the angle is set to 0 whatever the imaginary part is.
        /// </summary>
        private void CalculateKNLAndTheta(double dZ0Z1, double dAngle)
        {
            double dReal = (dZ0Z1 * Math.Cos(dAngle * RAD) - 1D) / 3D;
            double dImg = dZ0Z1 * Math.Sin(dAngle * RAD) / 3D;
            double dNewValue = Math.Round(Math.Sqrt(Math.Pow(dReal, 2D) + Math.Pow(dImg, 2D)), 4);
            double dNewAngle = dReal == 0 ? 0 : Math.Round(Math.Atan2(dImg, dReal) / RAD, 3);

            KNL.SetCurrentValueAndClearFormula(EVectorMode.Polar, dNewValue, dNewAngle);
        }

        /// <summary>
        /// Inverse of CalculateKNLAndTheta: Z0/Z1 = 1 + 3·kN. Z0's magnitude is that ratio times
        /// |Z1|, and its angle is the ratio's angle plus Z1's angle. Example: kN = 1∠0° gives a
        /// ratio of 4∠0°, so with Z1 = 1∠75° Z0 becomes 4∠75°.
        /// </summary>
        private void CalculateZL0AndAngle(double dKNL, double dTheta)
        {
            double dReal = (3D * dKNL * Math.Cos(dTheta * RAD)) + 1D;
            double dImg = (3D * dKNL * Math.Sin(dTheta * RAD));
            double dNewValue = Math.Round(Math.Sqrt(Math.Pow(dReal, 2D) + Math.Pow(dImg, 2D)), 4);
            double dNewAngle = dReal == 0 ? 0 : Math.Round(Math.Atan2(dImg, dReal) / RAD, 3);

            ZeroSequenceImpedance.SetCurrentValueAndClearFormula(EVectorMode.Polar, dNewValue * PositiveSequenceImpedance.CurrentValue1, dNewAngle + PositiveSequenceImpedance.CurrentValue2);
        }

        /// <summary>
        /// Adds one TestPointResult to the current run. For each timer it derives a delay from the
        /// timer's expected tolerance, busy-waits up to 12 seconds to mimic the run time, and
        /// records the delay with the expected kind of operation.
        /// </summary>
        private void GetSimModeTimeValues()
        {
            Stopwatch oSw = new Stopwatch();
            double dMinRndTol = .97;
            double dMaxRndTol = 1.03;
            double dDelay = 0;
            double dRndTime = 0;
            double dFaultTime = 0;
            double dMinusTol = 0;
            double dPlusTol = 0;
            double dValue = 0;
            EResultOperation eResult = EResultOperation.Undefined;

            TestPointResult oTestPointResult = new TestPointResult();
            oTestPointResult.NoPrimaryResult(false);
            CurrentTestRun.TestPointResults.Add(oTestPointResult);

            foreach (PSPlaybackTimer oTimer in Timers)
            {
                dMinusTol = oTimer.Expected.Tolerance.ToleranceMinus;
                dPlusTol = oTimer.Expected.Tolerance.TolerancePlus;

                bool bIsMinMax = oTimer.Expected.ToleranceType == ETolerance.MinMax;
                bool bIsAbsolute = oTimer.Expected.ToleranceType == ETolerance.Absolute;

                // MinMax tolerances serve directly as factor bounds, Absolute ones as 1 ±
                // tolerance, and any other type as a percent: minus 3 and plus 3 give 0.97 to
                // 1.03.
                dMinRndTol = bIsMinMax ? dMinusTol : bIsAbsolute ? (1 - dMinusTol) : 1 - (dMinusTol / 100D);
                dMaxRndTol = bIsMinMax ? dPlusTol : bIsAbsolute ? (1 + dPlusTol) : 1 + (dPlusTol / 100D);

                Random rnd = new Random();

                if (oTimer.Expected.Operation == EResultExpected.NoOperation || oTimer.Expected.Operation == EResultExpected.Operation)
                {
                    // A zero-width range falls back to 0.97 to 1.03, so the draw below still
                    // varies.
                    if ((dMaxRndTol - dMinRndTol) == 0)
                    {
                        dMinRndTol = .97;
                        dMaxRndTol = 1.03;
                    }

                    // Draws a random factor in [min, max); values below 1 become 0, so with a
                    // range symmetric about 1 roughly half the draws count as zero.
                    dValue = (dMaxRndTol - dMinRndTol) * rnd.NextDouble() + dMinRndTol;

                    if (dValue < 1) { dValue = 0; }

                }
                else
                {
                    // Any other expected outcome uses the expected value itself.
                    dValue = oTimer.Expected.Value.CurrentValue;
                }

                // A zero value gives a delay of 20. Otherwise the value is scaled by a second
                // random factor, or by 1.01 when the range is zero. Example: a value of 1.0 with a
                // draw of 1.02 gives a delay of 1.02.
                dDelay = dValue == 0 ? 20D : (dMaxRndTol - dMinRndTol) == 0 ? dValue * 1.01 : dValue * ((dMaxRndTol - dMinRndTol) * rnd.NextDouble() + dMinRndTol);
                // Only the wait is capped at 12 seconds; the uncapped dDelay is what gets
                // recorded.
                dRndTime = dDelay > 12D ? 12D : dDelay;

                oSw.Start();
                bool bOK = dRndTime == 0;

                // Spins until the stopwatch's whole-seconds component exceeds the capped delay.
                // The stopwatch is not reset between timers, so its elapsed time carries over from
                // earlier waits.
                while (!bOK)
                {
                    bOK = oSw.Elapsed.Seconds > dRndTime;
                }

                oSw.Stop();

                // Any expected outcome other than NoOperation is recorded as Operation.
                if (oTimer.Expected.Operation == EResultExpected.NoOperation)
                {
                    eResult = EResultOperation.NoOperation;
                }
                else
                {
                    eResult = EResultOperation.Operation;
                }

                ResultInfoTimer oResultInfo = new ResultInfoTimer();
                oResultInfo.SetTimer(eResult, dDelay, oTimer);
                oTestPointResult.TimerResults.Add(oResultInfo);
            }
        }

        internal override PlotModel CreatePlotModel(SignalControl oSignalControl)
        {
            return SignalPlotModelHelper.CreateF6tSwingSignalsModel(this, oSignalControl);
        }

        #endregion Methods

    }
}
