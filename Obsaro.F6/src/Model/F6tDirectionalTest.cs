/*
 * Models a directional relay element test for phase A, B and C, zero-sequence and
 * negative-sequence elements. It builds default test points, computes prefault and fault phasors
 * for each fault type, and searches for the angle boundaries on both sides of the expected maximum
 * torque angle (MTA). Defaults flow from a RelayFunctionDirectional through the per-element
 * default setters into ElementFaultInfoDirectional points and the class's fault and sequence
 * formula holders. During a run, RunPoint calls FindActualMTA, which runs FindLeadLagAngle for the
 * lead side and, if that side is found, for the lag side. Each shot calls SetSourceValues, which
 * uses CalculateTestValues and its per-fault-type helpers, and ProcessResults turns the two
 * boundaries into the point result. SetMaxSources, NeedsReconfigureSources and AutoConfiguration
 * keep the source counts for external IN, VP and IP inputs in step with the instrument
 * configuration.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Drawing;

using Obsaro;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.F6.UI;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Per-element test data lives in ElementFaultInfoDirectional objects made by
    /// MakeNewElementFaultInfo. The formula holders declared here are class-level, so every point
    /// of every element shares the same fault voltages, fault currents and sequence settings.
    /// </summary>
    public class F6tDirectionalTest : F6tTestBase
    {
        public enum PastTrippingJudgment
        {
            NoRelayTrip,
            ImpedanceOutOfRange,
            ToleranceOutOfRange
        }

        /// <summary>
        /// Fault types that get one default test point each, in this order, when the phase A
        /// element's defaults are built. The phase B and C lists follow the same pattern with their
        /// own phase-to-ground fault and the two phase-to-phase faults that involve that phase.
        /// </summary>
        private static readonly List<EFaultType> s_cTestFaultypesElementPhaseA =
               new List<EFaultType>() { EFaultType.AN, EFaultType.ABC, EFaultType.AB, EFaultType.CA };
        private static readonly List<EFaultType> s_cTestFaultypesElementPhaseB =
               new List<EFaultType>() { EFaultType.BN, EFaultType.ABC, EFaultType.AB, EFaultType.BC };
        private static readonly List<EFaultType> s_cTestFaultypesElementPhaseC =
               new List<EFaultType>() { EFaultType.CN, EFaultType.ABC, EFaultType.BC, EFaultType.CA };
        /// <summary>
        /// The zero-sequence element is tested with a pure zero-sequence fault plus the three
        /// single-phase faults, which gives four default points. The negative-sequence element also
        /// gets the three phase-to-phase faults, which gives seven.
        /// </summary>
        private static readonly List<EFaultType> s_cTestFaultypesElementZeroSeq =
               new List<EFaultType>() { EFaultType.ZeroSequence, EFaultType.AN, EFaultType.BN, EFaultType.CN };
        private static readonly List<EFaultType> s_cTestFaultypesElementNegativeSeq =
              new List<EFaultType>() { EFaultType.NegativeSequence, EFaultType.AN, EFaultType.BN, EFaultType.CN, EFaultType.AB, EFaultType.BC, EFaultType.CA };

        /// <summary>
        /// The five directional elements this test handles. The constructor seeds m_cTestFaults
        /// from this list, and TestFaultTypes returns this same list object.
        /// </summary>
        private static readonly List<EFaultType> s_cTestFaultTypes =
               new List<EFaultType>() {EFaultType.PhaseA, EFaultType.PhaseB, EFaultType.PhaseC,
                                       EFaultType.ZeroSequence, EFaultType.NegativeSequence};

        protected List<ERelayElement> m_cTestedElement = new List<ERelayElement>();

        /// <summary>
        /// Fault-state magnitudes for the phase elements. The phase-to-ground voltage and current
        /// feed single-phase points; the multiphase voltage feeds three-phase and phase-to-phase
        /// points, and the multiphase current feeds phase-to-phase points.
        /// </summary>
        protected Obsaro.Units.FormulaHolderPriSec m_oFaultVoltagePhN = new Obsaro.Units.FormulaHolderPriSec();
        protected Obsaro.Units.FormulaHolderPriSec m_oFaultVolatgeMultiphase = new Obsaro.Units.FormulaHolderPriSec();

        protected Obsaro.Units.FormulaHolderPriSec m_oFaultCurrentPhN = new Obsaro.Units.FormulaHolderPriSec();
        protected Obsaro.Units.FormulaHolderPriSec m_oFaultCurrentMultiphase = new Obsaro.Units.FormulaHolderPriSec();

        /// <summary>
        /// Zero-sequence settings. The operating current, polarizing quantity and K0 drive
        /// CalculateZeroSeqTestValues, CaculateSeqElementPhNTestValues and GetSymmetricalVoltage.
        /// The constructor gives the zero-sequence polarizing quantity the current converter, while
        /// the negative-sequence one uses the voltage converter.
        /// </summary>
        protected Obsaro.Units.FormulaHolderPriSec m_oZeroSeqOperatingCurrent = new Obsaro.Units.FormulaHolderPriSec();
        protected Obsaro.Units.FormulaHolderPriSec m_oZeroSeqPloarizingQuantity = new Obsaro.Units.FormulaHolderPriSec();
        protected FormulaHolder<double> m_oZeroSeqK0 = new FormulaHolder<double>();

        protected Obsaro.Units.FormulaHolderPriSec m_oNegSeqOperatingCurrent = new Obsaro.Units.FormulaHolderPriSec();
        protected Obsaro.Units.FormulaHolderPriSec m_oNegSeqPloarizingQuantity = new Obsaro.Units.FormulaHolderPriSec();
        protected FormulaHolder<double> m_oNegSeqK0 = new FormulaHolder<double>();

        /// <summary>
        /// Convergence threshold for the angle search. FindLeadLagAngle stops once two consecutive
        /// tested angles differ by less than this value, after at least one trip and one no-trip.
        /// SetDefaultValues sets it to 0.2.
        /// </summary>
        protected FormulaHolder<double> m_oAngleSearchAccuracy = new FormulaHolder<double>();
        protected FormulaHolder<double> m_oReferenceAngle = new FormulaHolder<double>();

        protected List<ERelayElement> m_cElementInfo = new List<ERelayElement>();
        protected List<DirectionalRelayCurrent> m_cRelayCurrentInfo = new List<DirectionalRelayCurrent>();

        protected Obsaro.FormulaEngine.FormulaOwnerCollection<F6tTestPointDirectional> m_cTestPoints = new FormulaOwnerCollection<F6tTestPointDirectional>();

        /// <summary>
        /// Quantities from the most recent SetSourceValues call. GetDisplayValues returns this
        /// object while a test is running instead of recomputing.
        /// </summary>
        private TestQuantities m_cTestValues;
        protected EReferenceAngleOption m_eReferenceAngleOption;
        /// <summary>
        /// Assigned in OnRelayHookup from the characteristic function through
        /// GetDirectionalFunction.
        /// </summary>
        private RelayFunctionDirectional m_oDirectionalFunction;
        /// <summary>
        /// Optional listener. Every call through it in this class is guarded by a null check, so a
        /// test without a listener runs without live vectors or values.
        /// </summary>
        private IDirectionalTestListener m_oListener;
        private LocalPlotSettings m_oLocalPlotSettings = new LocalPlotSettings();
     

        /// <summary>
        /// Dictionary.Add throws on a key that is already present, so each of the five distinct
        /// fault types gets exactly one false flag. The converter assignments decide how each
        /// holder converts between primary and secondary values: voltage for phase voltages and the
        /// negative-sequence polarizing quantity, current for the currents and the zero-sequence
        /// polarizing quantity.
        /// </summary>
        public F6tDirectionalTest()
        {
            foreach (EFaultType eFaultType in this.TestFaultTypes)
            {
                this.m_cTestFaults.Dictionary.Add(eFaultType, false);
            }

            this.m_oFaultVoltagePhN.PSConverter = Converters.VoltageConverter;
            this.m_oFaultVolatgeMultiphase.PSConverter = Converters.VoltageConverter;

            this.m_oFaultCurrentPhN.PSConverter = Converters.CurrentConverter;
            this.m_oFaultCurrentMultiphase.PSConverter = Converters.CurrentConverter;

            this.m_oZeroSeqOperatingCurrent.PSConverter = Converters.CurrentConverter;
            this.m_oZeroSeqPloarizingQuantity.PSConverter = Converters.CurrentConverter;

            this.m_oNegSeqOperatingCurrent.PSConverter = Converters.CurrentConverter;
            this.m_oNegSeqPloarizingQuantity.PSConverter = Converters.VoltageConverter;
        }

        /// <summary>
        /// Test point values are angles in degrees, so they use the unitless converter.
        /// OnRelayHookup and AddTestPoints push this converter onto each point.
        /// </summary>
        protected override Obsaro.Units.PriSecConverter TestPointConverter
        {
            get
            {
                return Converters.UnitlessConverter;
            }
        }

        #region virtual methods
        /// <summary>
        /// Returns the shared static list itself, so a caller that modifies it changes the fault
        /// types for every instance.
        /// </summary>
        [XmlIgnore]
        public override List<EFaultType> TestFaultTypes
        {
            get
            {
                return s_cTestFaultTypes;
            }
        }

        /// <summary>
        /// Builds a fresh list on each read. Test voltage and test current are always present. The
        /// operating current, polarizing voltage and polarizing current roles are appended, in that
        /// order, only when a selected sequence element is set to use the matching external input.
        /// </summary>
        [XmlIgnore]
        public override List<ESourceRole> TestSourceRoles
        {
            get
            {
                List<ESourceRole> cSourceRoles = new List<ESourceRole>() { ESourceRole.TestVoltage, ESourceRole.TestCurrent };

                if (UsesExternalOperatingCurrent)
                {
                    cSourceRoles.Add(ESourceRole.OperatingCurrent);
                }
                if (UsesExternalPolarizingVoltage)
                {
                    cSourceRoles.Add(ESourceRole.PolarizingVoltage);
                }
                if (UsesExternalPolarizingCurrent)
                {
                    cSourceRoles.Add(ESourceRole.PolarizingCurrent);
                }
                return cSourceRoles;
            }
        }
        #endregion virtual methods

        #region functions

        /// <summary>
        /// HasSelectedElement comes from the base class. These two flags gate every UsesExternal
        /// property below, so an external input set on an unselected sequence element adds no
        /// source role and no source.
        /// </summary>
        private bool IncludesZeroSequenceElement
        {
            get
            {
                return this.HasSelectedElement(EFaultType.ZeroSequence);
            }
        }

        private bool IncludesNegativeSequenceElement
        {
            get
            {
                return this.HasSelectedElement(EFaultType.NegativeSequence);
            }
        }

        /// <summary>
        /// True when the selected zero-sequence element uses IN, or the selected negative-sequence
        /// element does. Because &amp;&amp; binds tighter than ||, each pair is tested separately.
        /// For example, a negative-sequence element on IN with the zero-sequence element unselected
        /// still yields true.
        /// </summary>
        private bool UsesExternalOperatingCurrent
        {
            get
            {
                return (IsExternalOperatingCurrent(EFaultType.ZeroSequence) && IncludesZeroSequenceElement ||
                    IsExternalOperatingCurrent(EFaultType.NegativeSequence) && IncludesNegativeSequenceElement);
            }
        }

        private bool UsesExternalPolarizingVoltage
        {
            get
            {
                return (IsExternalPolarizingVoltage(EFaultType.ZeroSequence) && IncludesZeroSequenceElement ||
                    IsExternalPolarizingVoltage(EFaultType.NegativeSequence) && IncludesNegativeSequenceElement);
            }
        }

        private bool UsesExternalPolarizingCurrent
        {
            get
            {
                return (IsExternalPolarizingCurrent(EFaultType.ZeroSequence) && IncludesZeroSequenceElement ||
                        IsExternalPolarizingCurrent(EFaultType.NegativeSequence) && IncludesNegativeSequenceElement);
            }
        }

        /// <summary>
        /// Checks only the zero-sequence element, which needs both IP polarizing and IN operating.
        /// This is the case that asks for a fifth current source in NeedsReconfigureSources and
        /// SetMaxSources.
        /// </summary>
        private bool UsesExternalPolarizingAndOperatingCurrent
        {
            get
            {
                return IsExternalPolarizingCurrent(EFaultType.ZeroSequence) &&
                    IncludesZeroSequenceElement &&
                    IsExternalOperatingCurrent(EFaultType.ZeroSequence);
            }
        }

        private bool UsesExternalPolarizingSource(EFaultType eFaultType)
        {
            return IsExternalPolarizingCurrent(eFaultType) || IsExternalPolarizingCurrent(eFaultType);
        }

        /// <summary>
        /// Returns the first Enabled holder of the element's fault info. GetElementFaultInfo must
        /// find the info and its Enabled list must hold an entry, otherwise the access throws. The
        /// four properties below behave the same for their own element.
        /// </summary>
        public FormulaHolder<bool> IncludePhaseAElement
        {
            get
            {
                ElementFaultInfoBase element = GetElementFaultInfo(EFaultType.PhaseA);
                return element.Enabled[0];
            }
        }

        public FormulaHolder<bool> IncludePhaseBElement
        {
            get
            {
                ElementFaultInfoBase element = GetElementFaultInfo(EFaultType.PhaseB);
                return element.Enabled[0];
            }
        }

        public FormulaHolder<bool> IncludePhaseCElement
        {
           get
            {
                ElementFaultInfoBase element = GetElementFaultInfo(EFaultType.PhaseC);
                return element.Enabled[0];
            }
        }

        public FormulaHolder<bool> IncludeZeroSeqElement
        {
            get
            {
                ElementFaultInfoBase element = GetElementFaultInfo(EFaultType.ZeroSequence);
                return element.Enabled[0];
            }
        }

        public FormulaHolder<bool> IncludeNegativeSeqElement
        {
            get
            {
                ElementFaultInfoBase element = GetElementFaultInfo(EFaultType.NegativeSequence);
                return element.Enabled[0];
            }
        }

        /// <summary>
        /// Reads the current value of the same first Enabled holder. For an element the relay
        /// function disables, this reports the false value that ResyncFaultEnable forces.
        /// </summary>
        public bool IncludeElement(EFaultType eType)
        {
            ElementFaultInfoBase foundElement = this.GetElementFaultInfo(eType);
            return foundElement.Enabled[0].CurrentValue;
        }
        #endregion functions

        #region properties
        [XmlIgnore]
        public override EPSTestStepType TestType
        {
            get { return EPSTestStepType.Directional; }
        }

        /// <summary>
        /// Reports polarizing when a selected sequence element uses an external VP or IP input.
        /// Internal polarizing quantities derived from the phase voltages do not count here.
        /// </summary>
        [XmlIgnore]
        public override bool IsPolarizing
        {
            get
            {
                return (UsesExternalPolarizingVoltage || UsesExternalPolarizingCurrent);
            }
        }

        /// <summary>
        /// Hard cast of the base RelayFunction: a function of another type throws
        /// InvalidCastException. A null RelayFunction stays null, which the IsExternal checks below
        /// tolerate.
        /// </summary>
        [XmlIgnore]
        public RelayFunctionDirectional Function
        {
            get
            {
                return (RelayFunctionDirectional)this.RelayFunction;
            }
        }

        [XmlIgnore]
        public IDirectionalTestListener Lisenter
        {
            get
            {
                return m_oListener;
            }
            set
            {
                m_oListener = value;
            }
        }

        /// <summary>
        /// Reports points if some element has at least one.
        /// </summary>
        public override bool HasPoints
        {
            get
            {
                foreach (EFaultType eElementFaultType in ElementFaultTypes)
                {
                    ElementFaultInfoDirectional elementFaultInfo = this.GetFaultInfoDirectional(eElementFaultType);
                    // The null-conditional makes a null point list count as no points instead of
                    // throwing.
                    if (elementFaultInfo != null && elementFaultInfo.TestPoints?.Count > 0)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// The setter copies into the existing holder instead of replacing the field. The instance
        /// registered in SetContext and returned by the getter therefore stays the same. Every
        /// formula-holder property below follows this pattern.
        /// </summary>
        [XmlElement("fault-voltage-phn")]
        public Obsaro.Units.FormulaHolderPriSec FaultVoltagePhN
        {
            get
            {
                return m_oFaultVoltagePhN;
            }
            set
            {
                m_oFaultVoltagePhN.CopyFrom(value);
            }
        }

        [XmlElement("fault-voltage-multiphase")]
        public Obsaro.Units.FormulaHolderPriSec FaultVoltageMultiphase
        {
            get
            {
                return m_oFaultVolatgeMultiphase;
            }
            set
            {
                m_oFaultVolatgeMultiphase.CopyFrom(value);
            }
        }

        [XmlElement("fault-current-phn")]
        public Obsaro.Units.FormulaHolderPriSec FaultCurrentPhN
        {
            get
            {
                return m_oFaultCurrentPhN;
            }
            set
            {
                m_oFaultCurrentPhN.CopyFrom(value);
            }
        }

        [XmlElement("fault-current-multiphase")]
        public Obsaro.Units.FormulaHolderPriSec FaultCurrentMultiphase
        {
            get
            {
                return m_oFaultCurrentMultiphase;
            }
            set
            {
                m_oFaultCurrentMultiphase.CopyFrom(value);
            }
        }

        [XmlElement("zero-sequence-operating-current")]
        public FormulaHolder<double> ZeroSeqOperatingCurrent
        {
            get
            {
                return m_oZeroSeqOperatingCurrent;
            }
            set
            {
                m_oZeroSeqOperatingCurrent.CopyFrom(value);
            }
        }

        [XmlElement("zero-sequence-ploarizing-quantity")]
        public FormulaHolder<double> ZeroSeqPolarizingQuantity
        {
            get
            {
                return m_oZeroSeqPloarizingQuantity;
            }
            set
            {
                m_oZeroSeqPloarizingQuantity.CopyFrom(value);
            }
        }

        [XmlElement("zero-sequence-k0")]
        public FormulaHolder<double> ZeroSeqK0
        {
            get
            {
                return m_oZeroSeqK0;
            }
            set
            {
                m_oZeroSeqK0.CopyFrom(value);
            }
        }

        [XmlElement("negative-sequence-operating-current")]
        public FormulaHolder<double> NegSeqOperatingCurrent
        {
            get
            {
                return m_oNegSeqOperatingCurrent;
            }
            set
            {
                m_oNegSeqOperatingCurrent.CopyFrom(value);
            }
        }

        [XmlElement("negative-sequence-ploarizing-quantity")]
        public FormulaHolder<double> NegSeqPloarizingQuantity
        {
            get
            {
                return m_oNegSeqPloarizingQuantity;
            }
            set
            {
                m_oNegSeqPloarizingQuantity.CopyFrom(value);
            }
        }

        [XmlElement("negative-sequence-k0")]
        public FormulaHolder<double> NegSeqK0
        {
            get
            {
                return m_oNegSeqK0;
            }
            set
            {
                m_oNegSeqK0.CopyFrom(value);
            }
        }

        [XmlElement("angle-search-accuracy")]
        public FormulaHolder<double> AngleSearchAccuracy
        {
            get
            {
                return m_oAngleSearchAccuracy;
            }
            set
            {
                m_oAngleSearchAccuracy.CopyFrom(value);
            }
        }

        [XmlElement("reference-angle")]
        public FormulaHolder<double> ReferenceAngle
        {
            get
            {
                return m_oReferenceAngle;
            }
            set
            {
                m_oReferenceAngle.CopyFrom(value);
            }
        }

        [XmlAttribute("reference-angle-option")]
        public EReferenceAngleOption ReferenceAngleOption
        {
            get
            {
                return m_eReferenceAngleOption;
            }
            set
            {
                m_eReferenceAngleOption = value;
            }
        }

        /// <summary>
        /// Unlike the formula holders, this setter replaces the reference. Deserialization installs
        /// the new object directly, and a null value is stored as given.
        /// </summary>
        [XmlElement("local-plot-settings")]
        public LocalPlotSettings LocalPlotSettings
        {
            get
            {
                return m_oLocalPlotSettings;
            }
            set
            {
                m_oLocalPlotSettings = value;
            }
        }

        #endregion properties

        #region public methods
        /// <summary>
        /// Returns null, not an empty sequence, when the element has no fault info.
        /// </summary>
        public override IEnumerable<F6tTestPoint> F6tTestPointsList(EFaultType eElementFaultType)
        {
            return this.GetFaultInfoDirectional(eElementFaultType)?.TestPoints;
        }

        /// <summary>
        /// After the base hookup, this caches the relay and the directional function, copies the
        /// relay's phase names, and re-applies the unitless converter to each existing point. The
        /// loop returns at the first element type without fault info, so points of later element
        /// types keep the converter they had.
        /// </summary>
        public override void OnRelayHookup(Relay oRelay)
        {
            base.OnRelayHookup(oRelay);
            this.m_oRelay = oRelay;
            this.m_oDirectionalFunction = this.GetDirectionalFunction();

            this.GetPhaseNames = oRelay.PhaseNamesString;

             foreach (EFaultType eElementFaultType in ElementFaultTypes)
            {
                ElementFaultInfoDirectional elementFaultInfo = GetFaultInfoDirectional(eElementFaultType);
                if (elementFaultInfo == null)
                    return;

                foreach (F6tTestPointDirectional point in elementFaultInfo.TestPoints)
                {
                    point.TestPointConverter = this.TestPointConverter;
                }
            }
        }

        /// <summary>
        /// Default triggers and timing for the Directional test type are applied after the base
        /// initialization, so they take precedence over what the base or the cloned test set.
        /// </summary>
        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            base.InitializeNewTest(oRelay, oCloneTest);
            SetDefaultTriggers();
            SetDefaultTiming(this.TestType);
        }

        /// <summary>
        /// Hard cast: fault info of another type throws. A null from GetElementFaultInfo stays
        /// null, and callers check for that.
        /// </summary>
        public ElementFaultInfoDirectional GetFaultInfoDirectional(EFaultType eElementFaultType)
        {
            return (ElementFaultInfoDirectional)this.GetElementFaultInfo(eElementFaultType);
        }

        /// <summary>
        /// Returns null when the element has no fault info. An index outside the point list throws
        /// instead.
        /// </summary>
        public F6tTestPointDirectional GetTestPoint(int ixPoint, EFaultType eElementFaultType)
        {
           return this.GetFaultInfoDirectional(eElementFaultType)?.TestPoints[ixPoint];
        }

        /// <summary>
        /// Before a run, rebuilds the source values for the point at its expected angle, or at the
        /// last measured angle when results are overlaid, and updates the maximum source counts.
        /// During a run it recomputes nothing and returns the lists as SetSourceValues last left
        /// them. Returns null without element info.
        /// </summary>
        public override Tuple<List<SourceValue>, List<SourceValue>> PhasorValues(int ixPoint, EFaultType eElementFaultType, bool bRunTest)
        {
            ElementFaultInfoDirectional elementFaultInfo = this.GetFaultInfoDirectional(eElementFaultType);
            if (elementFaultInfo == null)
                return null;

            EFaultType eFaultType = elementFaultInfo.TestPoints[ixPoint].FaultType;
            
            double dExpected = elementFaultInfo.TestPoints[ixPoint].Expected.Value.CurrentValue;
            // test run overwrites these values when it runs the test
            if (!bRunTest && TestPlanBase.SessionF6Preferences.OverlayLatestResult)
            {
                // if there is a result, then initalize with that value instead
                double dFromTest = GetActualResult(ixPoint, eElementFaultType);
                // GetActualResult returns -1 when there is no usable result. Only values of zero
                // or more replace the expected angle, so a measured angle below zero is treated
                // like no result.
                if (dFromTest >= 0)
                {
                    dExpected = dFromTest;
                }
            }

            if (!bRunTest)
            {
                // A zero shift shows the phasors at the expected angle itself, without the lead or
                // lag offset the search adds to the voltages.
                BasicPhasorValues(eElementFaultType, eFaultType, dExpected);
                SetMaxSources(eElementFaultType);
            }


            return Tuple.Create(this.PrefaultValues, this.FaultValues);
        }

        
        /// <summary>
        /// While running, returns the quantities of the last search shot without recomputing.
        /// Otherwise it recomputes from the point's expected angle using the test's own holders
        /// (bIsFunction false). It returns null when there is no relay function or the point cannot
        /// be found.
        /// </summary>
        public TestQuantities GetDisplayValues(int ixPoint, EFaultType eElementFaultType, bool bIsTestRunning)
        {
            TestQuantities cValues = null;
            if (bIsTestRunning)
            {
                cValues = this.m_cTestValues;
                return cValues;
            }
            else
            {
                if (this.RelayFunction == null) { return null; }
                F6tTestPointDirectional oTestPoint = this.GetTestPoint(ixPoint, eElementFaultType);
                if (oTestPoint == null) { return null; }
                return cValues = this.CalculateTestValues(eElementFaultType,
                                                          oTestPoint.FaultType,
                                                          oTestPoint.Expected.Value.CurrentValue,
                                                          (RelayFunctionDirectional)this.RelayFunction);

            }
        }

        /// <summary>
        /// Previews what the relay function's settings alone would produce. A disabled element
        /// yields null. Phase elements are shown as their single-phase fault, and sequence elements
        /// as their own sequence fault, at the element's MTA. Passing true as the last argument
        /// makes the helpers use nominal-based defaults instead of the test's holders.
        /// </summary>
        public TestQuantities GetDisplayValues(RelayFunctionDirectional oFunction, EFaultType eElementFaultType)
        {
            DirectionalElementInfo cElementInfo = oFunction.GetElement(eElementFaultType);
            if (!cElementInfo.Enabled.CurrentValue)
            {
                return null;
            }

            // AN is the fallback for any element type the switch does not list.
            EFaultType eFaultType = EFaultType.AN;
            switch (cElementInfo.ElementFaultType)
            {
                case EFaultType.PhaseA: eFaultType = EFaultType.AN; break;
                case EFaultType.PhaseB: eFaultType = EFaultType.BN; break;
                case EFaultType.PhaseC: eFaultType = EFaultType.CN; break;
                case EFaultType.ZeroSequence: eFaultType = EFaultType.ZeroSequence; break;
                case EFaultType.NegativeSequence: eFaultType = EFaultType.NegativeSequence; break;
            }

            return this.CalculateTestValues(cElementInfo.ElementFaultType, eFaultType,
                                            cElementInfo.MTA.CurrentValue, oFunction, true);
        }

        /// <summary>
        /// Returns 0 when the element has no fault info.
        /// </summary>
        public override int GetNumberOfTestPoints(EFaultType eElementFaultType)
        {
            return this.GetFaultInfoDirectional(eElementFaultType)?.TestPoints.Count ?? 0;
        }

        /// <summary>
        /// Rebuilds defaults from the relay function. For each element type it clears the point
        /// list first, because the per-element setters return without changes when their list
        /// already holds points. For elements the function enables, it then calls the matching
        /// setter and selects point 0; disabled elements end up with no points. The loop returns at
        /// the first type whose fault info cannot be ensured, leaving later types untouched.
        /// </summary>
        public void SetDefaultValues(RelayFunctionDirectional oFunction)
        {
            double dPrefaultVoltagePhN = oFunction.NominalVoltagePhN.CurrentValue;
            double dNominalCurrent = oFunction.NominalCurrent.CurrentValue;
           
            // Angles are in degrees, so the search stops once consecutive shots are closer than
            // 0.2 degrees.
            this.AngleSearchAccuracy.CurrentValue = 0.2;
            foreach (EFaultType eFaultType in ElementFaultTypes)
            {
                ElementFaultInfoDirectional oInfo = (ElementFaultInfoDirectional)EnsureElementFaultInfo(eFaultType);
                if (oInfo == null)
                {
                    return;
                }

                oInfo.TestPoints.Clear();
                this.PrefaultVoltagePhN.CurrentValue = dPrefaultVoltagePhN;
                this.PrefaultVoltagePhPh.CurrentValue = oFunction.NominalVoltagePhPh.CurrentValue;

                DirectionalElementInfo cElementInfo = oFunction.GetElement(eFaultType);
                if (cElementInfo?.Enabled.CurrentValue ?? false)
                {
                    List<bool> cStatus = new List<bool>();
                    switch (eFaultType)
                    {
                        case EFaultType.PhaseA: SetPhaseAElementDefaultValues(eFaultType, oFunction); break;
                        case EFaultType.PhaseB: SetPhaseBElementDefaultValues(eFaultType, oFunction); break;
                        case EFaultType.PhaseC: SetPhaseCElementDefaultValues(eFaultType, oFunction); break;
                        case EFaultType.ZeroSequence: SetZeroSeqElementDefaultValues(eFaultType, oFunction); break;
                        case EFaultType.NegativeSequence: SetNegativeSeqElementDefaultValues(eFaultType, oFunction); break;
                    }

                    SetSelectedPointIndex(eFaultType, 0);
                }
            }
        }

        /// <summary>
        /// Unlike SetDefaultValues, this clears nothing first. An element that already has points
        /// keeps them and only has its selected point index reset to 0. bIsSelected false changes
        /// nothing.
        /// </summary>
        public void SetElementDefaultValue(EFaultType eElementFaultType, RelayFunctionDirectional oFunction, bool bIsSelected)
        {
            switch (eElementFaultType)
            {
                case EFaultType.PhaseA: if (bIsSelected) { SetPhaseAElementDefaultValues(eElementFaultType, oFunction); }; break;
                case EFaultType.PhaseB: if (bIsSelected) { SetPhaseBElementDefaultValues(eElementFaultType, oFunction); }; break;
                case EFaultType.PhaseC: if (bIsSelected) { SetPhaseCElementDefaultValues(eElementFaultType, oFunction); }; break;
                case EFaultType.ZeroSequence: if (bIsSelected) { SetZeroSeqElementDefaultValues(eElementFaultType, oFunction); }; break;
                case EFaultType.NegativeSequence: if (bIsSelected) { SetNegativeSeqElementDefaultValues(eElementFaultType, oFunction); }; break;
            }
            if (bIsSelected)
            {
                SetSelectedPointIndex(eElementFaultType, 0);
            }
        }

        /// <summary>
        /// When the relay function disables an element, this forces its first Enabled flag to
        /// false, adding the flag if the list is empty, so Enabled[0] can be read by IncludeElement
        /// and the Include properties. Elements the function enables keep the user's setting. The
        /// loop returns at the first type without fault info. Function is dereferenced directly
        /// here, so it must not be null.
        /// </summary>
        public void ResyncFaultEnable()
        {
            foreach (EFaultType eElementFaultType in ElementFaultTypes)
            {
                ElementFaultInfoDirectional oInfo = (ElementFaultInfoDirectional)EnsureElementFaultInfo(eElementFaultType);
                if (oInfo == null)
                {
                    return;
                }
                DirectionalElementInfo eFltInfo = this.Function.GetElement(eElementFaultType);
                if (eFltInfo != null)
                {
                    if (!eFltInfo.Enabled.CurrentValue)
                    {
                        FormulaHolder<bool> cEnabled = new FormulaHolder<bool>();
                        cEnabled.CurrentValue = false;
                        if (oInfo.Enabled.Count == 0)
                        {
                            oInfo.Enabled.Add(cEnabled);
                        }
                        else
                        {
                            oInfo.Enabled[0].CurrentValue = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With SV sources the configuration is returned unchanged. Otherwise a default
        /// configuration is built, and the external IN source and then the VP or IP source are
        /// added on top.
        /// </summary>
        public override InstrumentConfiguration AutoConfiguration()
        {
            if (IsSvSourcesOnly || HasSVSource)
                return this.m_oConfig;

            this.CreateDefaultConfiguration();
            this.AddSourceForExternalInput();

            return this.m_oConfig;
        }

        /// <summary>
        /// Compares the current configuration with the counts the external inputs need: 4 voltages
        /// with VP, and 5 currents when both IN and IP are external, 4 with one of them, otherwise 3.
        /// </summary>
        public override bool NeedsReconfigureSources()
        {
            // For example, a zero-sequence element on IN with IP polarizing needs 3 voltages and 5
            // currents. IN alone, or IP alone, needs 4 currents. VP with IN needs 4 voltages and 4
            // currents.
            int voltageCount = UsesExternalPolarizingVoltage ? 4 : 3;
            // 5, 4 or 3 can result here.
            int currentCount = UsesExternalPolarizingAndOperatingCurrent ? 5 : (UsesExternalOperatingCurrent || UsesExternalPolarizingCurrent) ? 4 : 3;

            // Any difference triggers reconfiguring, so a configuration with more sources than
            // needed also reports that it needs reconfiguring.
            if (m_oConfig.VoltageSourceCount != voltageCount ||
                    m_oConfig.CurrentSourceCount != currentCount)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The null-conditional covers only a missing Function: the lifted comparison of null with
        /// IN yields false. A null from GetElement throws. The two checks below behave the same
        /// way.
        /// </summary>
        public bool IsExternalOperatingCurrent(EFaultType eElementFaultType)
        {
            return this.Function?.GetElement(eElementFaultType).OperatingQuantity == EDirOperatingQuantity.IN;
        }

        public bool IsExternalPolarizingCurrent(EFaultType eElementFaultType)
        {
            return this.Function?.GetElement(eElementFaultType).PolarizingQuantity == EDirPolarizingQuantity.IP;
        }

        public bool IsExternalPolarizingVoltage(EFaultType eElementFaultType)
        {
            return this.Function?.GetElement(eElementFaultType).PolarizingQuantity == EDirPolarizingQuantity.VP;
        }

        /// <summary>
        /// True only when the element takes IN as operating current and also has an external
        /// polarizing input, IP or VP. ProtocolPointsCount then reports a single protocol point for
        /// the tested element.
        /// </summary>
        public bool UsesExternalSources(EFaultType eElementFaultType)
        {
            return (IsExternalPolarizingCurrent(eElementFaultType) ||
                    IsExternalPolarizingVoltage(eElementFaultType)) && 
                    IsExternalOperatingCurrent(eElementFaultType);
        }

        /// <summary>
        /// Returns string.Empty when the function has no such element. Otherwise it returns the
        /// label the function builds for the element's polarizing quantity on this relay.
        /// </summary>
        public string GetPolarizingQty(EFaultType eElementFaulType)
        {
            DirectionalElementInfo eFltInfo = this.Function.GetElement(eElementFaulType);
            if (eFltInfo == null)
                return string.Empty;

            return this.Function.GetPolarizingQtyLabel(eFltInfo.PolarizingQuantity, m_oRelay, true);
        }

        /// <summary>
        /// Returns 0 when the function has no such element.
        /// </summary>
        public double GetMTA(EFaultType eElementFaulType)
        {
            DirectionalElementInfo eFltInfo = this.Function.GetElement(eElementFaulType);
            return eFltInfo?.MTA.CurrentValue ?? 0;
        }
        #endregion public methods

        #region protected methods

        /// <summary>
        /// Binds every formula holder this class owns to the context after the base holders, so
        /// their formulas evaluate against the same context. A holder added to the class needs
        /// adding to this list.
        /// </summary>
        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, m_oFaultVoltagePhN, m_oFaultVolatgeMultiphase, m_oFaultCurrentPhN,
                                                        m_oFaultCurrentMultiphase, m_oZeroSeqOperatingCurrent, m_oZeroSeqPloarizingQuantity,
                                                        m_oZeroSeqK0, m_oNegSeqOperatingCurrent, m_oNegSeqPloarizingQuantity,
                                                        m_oNegSeqK0,
                                                        m_oAngleSearchAccuracy, m_oReferenceAngle);
        }

        /// <summary>
        /// The forced-false enable flags are applied after whatever the base calculations set, so
        /// they stay in effect after a recalculation.
        /// </summary>
        protected override void BasicPerformAllCalculations()
        {
            base.BasicPerformAllCalculations();
            ResyncFaultEnable();
        }

        /// <summary>
        /// Sets the source limits for the element being shown. Sequence elements may need a fourth
        /// voltage for VP, or a fourth or fifth current for IN and IP; other elements get 3 and 3.
        /// For example, zero-sequence with IN and IP gives 3 voltages and 5 currents, and
        /// negative-sequence with VP and I2 gives 4 voltages and 3 currents. The voltage test uses
        /// class-wide flags; the current test uses this element's own settings.
        /// </summary>
        protected override void SetMaxSources(EFaultType eFaultType)
        {
            bool IsSeqFault = eFaultType == EFaultType.ZeroSequence || eFaultType == EFaultType.NegativeSequence;


            if (eFaultType == EFaultType.ZeroSequence && UsesExternalPolarizingCurrent)
            {
                this.MaxVoltageSources = 3;
            }
            else
            {
                this.MaxVoltageSources = IsSeqFault && UsesExternalPolarizingVoltage ? 4 : 3;
            }

            if (eFaultType == EFaultType.ZeroSequence && UsesExternalPolarizingAndOperatingCurrent)
            {
                this.MaxCurrentSources = 5;
            }
            else
            {
                this.MaxCurrentSources = (IsExternalOperatingCurrent(eFaultType) ||
                                             IsExternalPolarizingCurrent(eFaultType)) && IsSeqFault ? 4 : 3;
            }


            // Reconfigures only under auto configuration and only when a count differs; SV setups
            // are skipped. Non-sequence elements get a plain default configuration. Sequence
            // elements also get their external inputs and set m_bConfigChanged, which the next Run
            // call in FindLeadLagAngle receives and then clears.
            if (this.IsAutoConfiguration)
            {
                if (this.m_oConfig.VoltageSourceCount != this.MaxVoltageSources ||
                    this.m_oConfig.CurrentSourceCount != this.MaxCurrentSources)
                {
                    // Cannot change CreateDefaultConfiguration for SV source test. There can be different source configurations.
                    // This is only for multi-function.
                    if (this.IsSvSourcesOnly || this.HasSVSource)
                        return;

                    this.CreateDefaultConfiguration();

                    if (IsSeqFault)
                    {
                        this.AddSourceForExternalInputForZSOrNSFault(eFaultType);
                        m_bConfigChanged = true;
                    }
                }
            }

        }

        /// <summary>
        /// The as-cast yields null when the characteristic function's relay function is not
        /// directional.
        /// </summary>
        protected RelayFunctionDirectional GetDirectionalFunction()
        {
            return this.CharacteristicFunction.RelayFunction as RelayFunctionDirectional;
        }

        protected override ElementFaultInfoBase MakeNewElementFaultInfo(EFaultType eFaultType)
        {
            return new ElementFaultInfoDirectional() { FaultType = eFaultType };
        }

        /// <summary>
        /// Returns the measured angle of a point from the current run. It returns -1 when there is
        /// no run, no result list for the element, no entry at the index, no primary result, or a
        /// result other than Operation. The primary result is hard-cast, so a result of another
        /// type throws.
        /// </summary>
        protected double GetActualResult(int ixPoint, EFaultType eElementFaultType)
        {
            List<TestPointResult> cTestPointResults = null;
            if(CurrentTestRun == null)
            {
                return -1;
            }
            cTestPointResults = CurrentTestRun.GetF6tTestPointResults(eElementFaultType);
            if (cTestPointResults == null)
            {
                return -1;
            }
            else if (ixPoint > cTestPointResults.Count - 1)
            {
                return -1;
            }

            F6tResultInfoDirectional oReslt = (F6tResultInfoDirectional)cTestPointResults[ixPoint].PrimaryResult;
            // result isn't valid
            if (oReslt == null)
            {
                return -1;
            }
            else if (oReslt.Operation != EResultOperation.Operation)
            {
                return -1;
            }

            return oReslt.Actual;
        }

        protected override void PlotAnimatedSearchPoint(double dX, double dY)
        {
            if (m_oListener != null)
            {
                m_oListener.AnimateVector(dX, dY);
            }
        }

        #region code to run the test
        /// <summary>
        /// A tested element that uses IN plus an external polarizing input reports one protocol
        /// point. Otherwise the count is the number of test points, or 0 without element info.
        /// </summary>
        public override Int32 ProtocolPointsCount
        {
            get
            {
                ElementFaultInfoDirectional info = GetFaultInfoDirectional(this.TestedFaultType);
                return UsesExternalSources(this.TestedFaultType) ? 1 : ((info == null) ? 0 : info.TestPoints.Count);
            }
        }
        /// <summary>
        /// called for each point
        /// </summary>
        protected override bool RunPoint(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort, EFaultType eFaultType, ref bool bFirst)
        {
            // Unselected points return true without running the search: the short-circuit skips
            // FindActualMTA for them.
            return !this.IsTestPointSelected(ixPoint, eFaultType) || this.FindActualMTA(ixPoint, bIsPointValid, ixLastPoint, ref bIsTestAbort,eFaultType,ref bFirst);
        }


        /// <summary>
        /// Searches the lead boundary first and the lag boundary only when the lead one was found.
        /// An abort at either stage returns false and records no result. A lead side that is not
        /// found records a NotFound result, with the lag values still at 0 and Undefined.
        /// </summary>
        private bool FindActualMTA(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort, EFaultType eElementFaultType, ref bool bFirst)
        {
            double dActualLeadAngle = 0d;
            double dActualLagAngle = 0d;
            EToleranceValueType eActualLeadAngleType = EToleranceValueType.Undefined;
            EToleranceValueType eActualLagAngleType = EToleranceValueType.Undefined;

            // Publishes the absolute maximum fault duration in seconds before searching.
            // FindLeadLagAngle compares each operating time against the same value to tell a trip
            // from a no-trip.
            GetMaximumFaultDuration = this.AbsMaxFaultDuration.CurrentValueInSeconds;
            

            if(bIsTestAbort)
            {
                return false;
            }
            FindLeadLagAngle(true, ixPoint, bIsPointValid, ixLastPoint, ref bIsTestAbort, eElementFaultType, ref dActualLeadAngle, ref eActualLeadAngleType, ref bFirst);
            if(bIsTestAbort)
            {
                return false;
            }
            // there was no lead limit so it doesn't make sense to find the lag angle.
            if (eActualLeadAngleType != EToleranceValueType.Value)
            {
                ProcessResults(ixPoint, eElementFaultType, dActualLeadAngle, eActualLeadAngleType, dActualLagAngle, eActualLagAngleType);
                return true;
            }

            // The found lead angle is shown before the lag search starts, so the listener can
            // display it during the second search.
            if (m_oListener != null)
            {
                m_oListener.DisplayActualValue(ixPoint, dActualLeadAngle, true);
            }
            
            FindLeadLagAngle(false, ixPoint, bIsPointValid, ixLastPoint, ref bIsTestAbort, eElementFaultType, ref dActualLagAngle, ref eActualLagAngleType, ref bFirst);
            if(bIsTestAbort)
            {
                return false;
            }

            if (m_oListener != null)
            {
                m_oListener.DisplayActualValue(ixPoint, dActualLeadAngle, true);
            }

            bool bValid = true;
            ProcessResults(ixPoint, eElementFaultType, dActualLeadAngle, eActualLeadAngleType, dActualLagAngle, eActualLagAngleType);
            return bValid;
        }

        /// <summary>
        /// Finds one boundary of the operating sector by repeated shots. Each shot shifts the
        /// voltages by minus the test angle for the lead side, or plus it for the lag side, runs
        /// the fault, and counts an operating time below dTmax as a trip. While the results stay
        /// one-sided, the angle steps outward by dTol, which doubles after every second step. Once
        /// both outcomes have occurred, it bisects between the last trip angle and the last no-trip
        /// angle. It returns false only when element info is missing or the run is cancelled.
        /// </summary>
        private bool FindLeadLagAngle(bool bIsLeadTest, int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort,
            EFaultType eElementFaultType, ref double dAcutalAngle, ref EToleranceValueType eActualAngleType,ref bool bFirst)
        {
            double dAngle = 0d;
            double dLimit = 0d;
            double dLast = 0d;
            double dLow = 0d;
            double dHigh = 0d;
            double dAcc = 0d;
            double dHalfAcc = 0d;
            double dSgn = 0d;
            double dActual = 0d;
            double dActualDev = 0d;
            double dExp = 0d;
            double dTol = 0d;
            double dTmax = 0d;
            double dActVal = 0d;
            int iRunCount = 0;
            int iOldDirCounter = 0;
            bool bLimitActive = false;
            bool bLimit = false;
            bool bAllFlt = true;
            bool bAllNoFlt = true;
            bool bFoundFlt = false;
            bool bResult = false;
            bool bStop = false;
           
            EResultOperation eResult = EResultOperation.Undefined;

            ElementFaultInfoDirectional cInfo = this.GetFaultInfoDirectional(eElementFaultType);
            if (cInfo == null)
            {
                return false;
            }

            F6tTestPointDirectional oTestPoint = cInfo.TestPoints[ixPoint];

            dTmax = this.AbsMaxFaultDuration.CurrentValueInSeconds;
            // With the default ±90 point tolerances from AddTestPoints, dLimit is 180 and dAcc is
            // 0, which bound the search, and the first angle dExp is 90. dLow and dHigh start at
            // 90 minus and plus the point tolerance, for example 85 and 95 for a tolerance of 5.
            dLimit = oTestPoint.Expected.Tolerance.Plus.CurrentValue + 90;
            dAcc = oTestPoint.Expected.Tolerance.Minus.CurrentValue - 90;
            dExp = oTestPoint.Expected.Tolerance.Plus.CurrentValue % 360;
            dTol = oTestPoint.Tolerance.CurrentValue;
            // The search accuracy serves as the convergence threshold between consecutive shots.
            dHalfAcc = m_oAngleSearchAccuracy.CurrentValue;
            dLast = dExp;
            dLow = dExp - dTol;
            dHigh = dExp + dTol;
            dActVal = dExp;
            dActualDev = double.MaxValue;

            while (!bStop)
            {
                // A Run that leaves dAngle at -1 is not counted, so such shots do not use up the
                // limit. Otherwise the loop stops at the 26th pass, after 25 counted shots, and
                // the last computed dLast is kept as a found value.
                if (dAngle != -1)
                {
                    iRunCount++;
                }

                if (iRunCount > 25)
                {
                    bStop = true;
                    break;
                }

                // dExp follows dLast after each shot, so this is the angle under test, negated for
                // the lead side.
                dSgn = bIsLeadTest ? -dExp : dExp;

                // The source values are always computed at the point's expected MTA; only the
                // voltage shift dSgn changes between shots.
                this.SetSourceValues(oTestPoint.ElementFaultType,oTestPoint.FaultType, oTestPoint.Expected.Value.CurrentValue, dSgn);

                // Cancellation is checked after the sources are set and before the shot. It sets
                // the abort flag, which FindActualMTA checks after each search.
                if (m_oRunner.CancellationPending)
                {
                    bIsTestAbort = true;
                    eResult = EResultOperation.Abort;
                    return bResult;
                }

               

                // A range change, or a configuration change from SetMaxSources, is passed to Run
                // as the configuration-changed flag together with bFirst. Both flags are cleared
                // after the shot, so only the first shot after a change carries them.
                bool bConfigChanged = IsRangeChanged(ixPoint) || m_bConfigChanged;
                Run(bConfigChanged, bFirst, ixPoint,bIsPointValid, ixLastPoint, ref dAngle, ref bIsTestAbort, ref eResult, dSgn, 0d);
                bFirst = m_bConfigChanged = false;
               

                // A run error ends the search and reports success without writing dAcutalAngle or
                // eActualAngleType. In FindActualMTA these stay at 0 and Undefined, and unless the
                // abort flag was set, that is recorded as NotFound.
                if (CheckRunTestError(eResult))
                {
                    return bResult = true;
                }


                if (IsSimulationMode)
                {
                    // In simulation mode the measured time is replaced by GetSimTime, which places
                    // a boundary 3 degrees beyond the starting angle dActVal.
                    dAngle = GetSimTime(dLast, dActVal, dTmax, bIsLeadTest);
                }

                if (m_oListener != null)
                {
                    m_oListener.DisplayOperatingTime(dAngle);
                }

                // An operating time below dTmax counts as a trip. bLimitActive records that a trip
                // was seen and bLimit that a no-trip was seen. bAllFlt and bAllNoFlt stay true
                // only while every shot so far gave the same outcome.
                if ((dAngle < dTmax))
                {
                    bFoundFlt = true;
                    bAllNoFlt = false;
                    bLimitActive = true;
                }
                else
                {
                    bFoundFlt = false;
                    bAllFlt = false;
                    bLimit = true;
                }

                // dActualDev holds the previous shot's angle. The loop ends when the last two
                // shots are within the accuracy and both outcomes have occurred. Simulated lead
                // trace with tolerance 5 and accuracy 0.2: 90 trips, 95 does not, then 92.5,
                // 93.75, 93.125, 92.8125 and 92.96875; that last shot is 0.156 from the previous
                // one, so the result is 92.96875.
                if ((Math.Abs(dLast - dActualDev) < dHalfAcc) && bLimitActive && bLimit)
                {
                    break;
                }

                // Remembers this shot's angle for the next convergence check.
                dActualDev = dLast;

                if (bFoundFlt)
                {
                    dLow = dLast;
                    if (bAllFlt)
                    {
                        // After two steps in the same direction the step size doubles. With
                        // tolerance 5 the steps are 5, 5, then 10, 10, then 20.
                        if (iOldDirCounter == 2) //raise tolerance
                        {
                            iOldDirCounter = 0;
                            dTol = dTol + dTol;
                        }
                        dLast = dLast + dTol;
                        iOldDirCounter++;
                    }
                    else
                    {
                        // Once both outcomes exist, the next angle is the midpoint between the
                        // latest trip angle dLow and the latest no-trip angle dHigh. Before a side
                        // has been hit, its bound is still the starting angle offset by the
                        // tolerance.
                        iOldDirCounter = 0;
                        //interval bisection
                        dLast = ((dLow + dHigh) / 2);
                    }

                    dExp = dLast;
                }
                else
                {
                    dHigh = dLast;
                    if (bAllNoFlt)
                    {
                        if (iOldDirCounter == 2) //raise tolerance
                        {
                            iOldDirCounter = 0;
                            dTol = dTol + dTol;
                        }
                        dLast = dLast - dTol;
                        iOldDirCounter++;
                    }
                    else
                    {
                        iOldDirCounter = 0;
                        //interval bisection
                        dLast = ((dLow + dHigh) / 2);
                    }

                    dExp = dLast;
                }

                //Check if not found
                if (dLast >= dLimit)
                {
                    dLast = double.MinValue;
                    bStop = true;
                    break;
                }
                else if (dLast <= dAcc)
                {
                    dLast = double.MaxValue;
                    bStop = true;
                    break;
                }
            }

            if (dLast == double.MinValue)
            {
                dActual = dLimit;
                eActualAngleType = EToleranceValueType.NotFound;
            }
            else if (dLast == double.MaxValue)
            {
                dActual = dAcc;
                eActualAngleType = EToleranceValueType.NotFound;
            }
            else
            {
                // A search ended by the 25-shot limit also lands here and counts as found.
                dActual = dLast;
                eActualAngleType = EToleranceValueType.Value;
            }

            dAcutalAngle = dActual;
            bResult = true;
            return bResult;
        }
        /// <summary>
        /// Computes the quantities for the expected MTA and keeps them in m_cTestValues for
        /// display. It then copies the three phase sources into the base prefault and fault lists,
        /// adding the lead or lag shift to the voltage angles only. The angle between the voltages
        /// and the currents therefore changes by exactly the shift, for example -90 on the first
        /// lead shot.
        /// </summary>
        private void SetSourceValues(EFaultType eElementFaultType, EFaultType eFaultType, double dExpectedMTA, double dLeadOrLagAngle)
        {
            TestQuantities oTestValues = this.CalculateTestValues(eElementFaultType,eFaultType, dExpectedMTA, (RelayFunctionDirectional)this.RelayFunction);
            this.m_cTestValues = oTestValues;

            for (int ICnt = 0; ICnt < 3; ICnt++)
            {
                this.PrefaultValues[ICnt] = oTestValues.Prefault[ICnt];
                this.FaultValues[ICnt] = oTestValues.Fault[ICnt];

                this.PrefaultValues[ICnt].Voltage.Angle += dLeadOrLagAngle;
                this.FaultValues[ICnt].Voltage.Angle += dLeadOrLagAngle;
            }

            // Extra inputs go to higher indices: IN current and VP voltage to index 3. IP goes to
            // index 4 when IN occupies index 3, otherwise to index 3. The base lists need enough
            // entries for these indices.
            if (oTestValues.OperatingQty == EDirOperatingQuantity.IN)
            {
                this.FaultValues[3].Current = oTestValues.SeparateInput.Current;
            }

            if (oTestValues.PolarizingQty == EDirPolarizingQuantity.VP)
            {
                this.FaultValues[3].Voltage = oTestValues.SeparateInput.Voltage;
            }
            else if (oTestValues.PolarizingQty == EDirPolarizingQuantity.IP)
            {
                this.FaultValues[oTestValues.OperatingQty == EDirOperatingQuantity.IN ? 4 : 3].Current = oTestValues.SeparateInput.Voltage;
            }
        }

        /// <summary>
        /// Dispatches on element type, then on fault type. Phase elements accept AN, BN, CN, ABC,
        /// AB, BC and CA. Sequence elements accept the two pure sequence faults, the single-phase
        /// faults and the phase-to-phase faults. A combination not listed leaves the lists empty.
        /// Finally every phase and extra angle is normalized with the degree helper. bIsFunction
        /// reaches only the single-phase/three-phase helper and the two pure sequence helpers.
        /// </summary>
        private TestQuantities CalculateTestValues(EFaultType eElementFaultType, EFaultType eFaultType, double dExpectedMTA, RelayFunctionDirectional oFunction, bool bIsFunction = false)
        {
            TestQuantities oTestValues = new TestQuantities();
            DoubleVector oVector = new DoubleVector();

            EDirPolarizingQuantity eDirPolarizingQuantity = oFunction.GetElement(eElementFaultType).PolarizingQuantity;
            EDirOperatingQuantity eDirOperatingQuantity = oFunction.GetElement(eElementFaultType).OperatingQuantity;

            oTestValues.FaultType = eFaultType;
            oTestValues.PolarizingQty = eDirPolarizingQuantity;
            oTestValues.OperatingQty = eDirOperatingQuantity;
            oTestValues.ExpectedMTA = dExpectedMTA;

            switch (eElementFaultType)
            {
                case EFaultType.PhaseA:
                case EFaultType.PhaseB:
                case EFaultType.PhaseC:
                    switch (eFaultType)
                    {
                        case EFaultType.AN:
                        case EFaultType.BN:
                        case EFaultType.CN:
                        case EFaultType.ABC:
                            this.CalculatePhNAnd3PhTestValues(eFaultType, eElementFaultType, oTestValues, dExpectedMTA, eDirPolarizingQuantity, eDirOperatingQuantity, oFunction, bIsFunction);
                            break;
                        case EFaultType.AB:
                        case EFaultType.BC:
                        case EFaultType.CA:
                            this.CalculatePhPhTestValues(eFaultType, eElementFaultType, oTestValues, dExpectedMTA, eDirPolarizingQuantity, eDirOperatingQuantity);
                            break;
                    }
                    break;
                case EFaultType.ZeroSequence:
                case EFaultType.NegativeSequence:
                    switch (eFaultType)
                    {
                        case EFaultType.ZeroSequence:
                            this.CalculateZeroSeqTestValues(eFaultType, eElementFaultType, oTestValues, dExpectedMTA, eDirPolarizingQuantity, eDirOperatingQuantity, oFunction, bIsFunction);
                            break;
                        case EFaultType.NegativeSequence:
                            this.CalculateNegativeSeqTestValues(eFaultType, eElementFaultType,  oTestValues, dExpectedMTA, eDirPolarizingQuantity, eDirOperatingQuantity, oFunction, bIsFunction);
                            break;
                        case EFaultType.AN:
                        case EFaultType.BN:
                        case EFaultType.CN:
                            this.CaculateSeqElementPhNTestValues(eFaultType, eElementFaultType, oTestValues, dExpectedMTA, eDirPolarizingQuantity, eDirOperatingQuantity);
                            break;
                        case EFaultType.AB:
                        case EFaultType.BC:
                        case EFaultType.CA:
                            this.CalculatePhPhOfSeqElementTestValues(eFaultType, eElementFaultType, oTestValues, dExpectedMTA, eDirPolarizingQuantity, eDirOperatingQuantity);
                            break;
                    }
                    break;
            }

            for (int nIndex = 0; nIndex < oTestValues.Fault.Count; nIndex++)
            {
                oTestValues.Prefault[nIndex].Voltage.Angle = Obsaro.Util.Complex.Polar.Deg.Normalize(oTestValues.Prefault[nIndex].Voltage.Angle);
                oTestValues.Prefault[nIndex].Current.Angle = Obsaro.Util.Complex.Polar.Deg.Normalize(oTestValues.Prefault[nIndex].Current.Angle);
                oTestValues.Fault[nIndex].Voltage.Angle = Obsaro.Util.Complex.Polar.Deg.Normalize(oTestValues.Fault[nIndex].Voltage.Angle);
                oTestValues.Fault[nIndex].Current.Angle = Obsaro.Util.Complex.Polar.Deg.Normalize(oTestValues.Fault[nIndex].Current.Angle);
            }

            oTestValues.PolarizingVoltage.Angle = Obsaro.Util.Complex.Polar.Deg.Normalize(oTestValues.PolarizingVoltage.Angle);
            oTestValues.OperatingCurrent.Angle = Obsaro.Util.Complex.Polar.Deg.Normalize(oTestValues.OperatingCurrent.Angle);
            oTestValues.SeparateInput.Voltage.Angle = Obsaro.Util.Complex.Polar.Deg.Normalize(oTestValues.SeparateInput.Voltage.Angle);
            oTestValues.SeparateInput.Current.Angle = Obsaro.Util.Complex.Polar.Deg.Normalize(oTestValues.SeparateInput.Current.Angle);

            return oTestValues;
        }

        /// <summary>
        /// Builds the three phase sources in A, B, C order as if phase A were faulted;
        /// RotatePrefaultAndFaultValues then moves them for B or C faults. For ABC, all three
        /// voltages get FaultVoltageMultiphase divided by √3 (for example 50 / 1.732 = 28.9), and
        /// the currents are spaced 120 degrees apart with the element's own phase at 0. Outside
        /// function mode, only the relay currents selected for the point carry fault current.
        /// </summary>
        private void CalculatePhNAnd3PhTestValues(EFaultType eFaultType, EFaultType eElementFaultType,TestQuantities oTestValues, double dExpectedMTA,
                        EDirPolarizingQuantity ePolarizingQty, EDirOperatingQuantity eOperatingQty, RelayFunctionDirectional oFunction, bool bIsFunction = false)
        {
            SourceValue oFaultSubTestValues = null;
            SourceValue oPrefaultSubTestValues = null;

            // Function mode derives the values from nominals: faulted voltage 0.75 of nominal,
            // healthy voltages nominal, current half nominal, so 57.7 V gives 43.3 V. Outside
            // function mode, dPrefaultVmultiphase takes FaultVoltagePhN's value and feeds index 0.
            double dPrefaultVmultiphase = !bIsFunction ? this.FaultVoltagePhN.CurrentValue : 0.75 * oFunction.NominalVoltagePhN.CurrentValue;
            double dPrefaultVPhN = !bIsFunction ? this.PrefaultVoltagePhN.CurrentValue : oFunction.NominalVoltagePhN.CurrentValue;
            double dInomCurrent = !bIsFunction ? this.FaultCurrentPhN.CurrentValue : 0.5 * oFunction.NominalCurrent.CurrentValue;
            double dMtaComplementAngle = 0;

            for (int ICnt = 0; ICnt < 3; ICnt++)
            {
                oFaultSubTestValues = new SourceValue();
                oPrefaultSubTestValues = new SourceValue();

                ERelayCurrent eRelayCurrentType = (ERelayCurrent)(ICnt == 0 ? 0 : ICnt == 1 ? 1 : 2);
                if (bIsFunction)
                {
                    oFaultSubTestValues.Current.Magnitude = dInomCurrent;
                }
                else
                {
                    oFaultSubTestValues.Current.Magnitude = this.IsRelayCurrentSelected(eElementFaultType, eFaultType, eRelayCurrentType) ? m_oFaultCurrentPhN.CurrentValue : 0;
                }

                if (eFaultType == EFaultType.ABC)
                {
                    oFaultSubTestValues.Voltage.Magnitude = this.m_oFaultVolatgeMultiphase.CurrentValue / Math.Sqrt(3);
                   
                    oPrefaultSubTestValues.Current.Magnitude = this.PrefaultCurrent.CurrentValue;

                    switch (eElementFaultType)
                    {
                        case EFaultType.PhaseA:
                            // For example, a phase B element puts A at 120, B at 0 and C at -120,
                            // for both the prefault and fault currents.
                            oPrefaultSubTestValues.Current.Angle = oFaultSubTestValues.Current.Angle = ICnt == 0 ? 0 : ICnt == 1 ? -120 : 120;
                            break;
                        case EFaultType.PhaseB:
                            oPrefaultSubTestValues.Current.Angle = oFaultSubTestValues.Current.Angle = ICnt == 0 ? 120 : ICnt == 1 ? 0 : -120;
                            break;
                        case EFaultType.PhaseC:
                            oPrefaultSubTestValues.Current.Angle = oFaultSubTestValues.Current.Angle = ICnt == 0 ? -120 : ICnt == 1 ? 120 : 0;
                            break;
                    }


                }
                else
                {
                    oFaultSubTestValues.Voltage.Magnitude = (ICnt == 0 ? dPrefaultVmultiphase : dPrefaultVPhN);
                    
                    // Single-phase faults carry prefault current on index 0 only. Because whole
                    // prefault sources are rotated later, that current ends up on the faulted
                    // phase.
                    oPrefaultSubTestValues.Current.Magnitude = ICnt == 0 ? this.PrefaultCurrent.CurrentValue : 0;

                }
                oPrefaultSubTestValues.Voltage.Magnitude = dPrefaultVPhN;
                oPrefaultSubTestValues.Voltage.Angle = oFaultSubTestValues.Voltage.Angle = ICnt == 0 ? 0 : ICnt == 1 ? -120 : 120;

                oTestValues.Prefault.Add(oPrefaultSubTestValues);
                oTestValues.Fault.Add(oFaultSubTestValues);
            }

            this.RotatePrefaultAndFaultValues(eFaultType, oTestValues);
            this.GetPolarizingValue(oTestValues, eFaultType, ePolarizingQty, eElementFaultType);

            // The operating current angle is the polarizing angle plus the MTA.
            this.GetOperatingValue(oTestValues, eOperatingQty, oTestValues.PolarizingVoltage.Angle + dExpectedMTA);

            // Function mode stops here and keeps the voltages unrotated.
            if (bIsFunction)
            {
                return;
            }

            // Rotates every fault voltage by minus the sum of the MTA and the polarizing angle,
            // and copies the angles to the prefault voltages. For example, MTA 60 with VA
            // polarizing at 0 turns phase A's voltage to -60 while its current stays at 0.
            // PolarizingVoltage keeps the angle it had before this rotation.
            for (int ICnt = 0; ICnt < 3; ICnt++)
            {
                dMtaComplementAngle = oTestValues.Fault[ICnt].Voltage.Angle;
                oTestValues.Fault[ICnt].Voltage.Angle = (dMtaComplementAngle - (dExpectedMTA + oTestValues.PolarizingVoltage.Angle));
                oTestValues.Prefault[ICnt].Voltage.Angle = oTestValues.Fault[ICnt].Voltage.Angle;
            }
        }

        /// <summary>
        /// Builds phase-to-phase fault phasors for a phase element. Half of GetPolarValue's
        /// magnitude becomes the voltage of each faulted phase, while the healthy phase keeps the
        /// prefault voltage. Selected currents carry FaultCurrentMultiphase, and one phase of the
        /// pair is at -180 for the element whose phase is in the pair. After the polarizing and
        /// operating values are taken, the fault voltages rotate by minus the sum of the MTA and
        /// the polarizing angle.
        /// </summary>
        private void CalculatePhPhTestValues(EFaultType eFaultType, EFaultType eElementFaultType, TestQuantities oTestValues, double dExpectedMTA,
                                              EDirPolarizingQuantity ePolarizingQty, EDirOperatingQuantity eOperatingQty)
        {
            SourceValue oFaultSubTestValues = null;
            SourceValue oPrefaultSubTestValues = null;
            DoubleVector oPolarValue = null;
            
            double dMtaComplementAngle = 0;
            bool bIsPhaseA = eElementFaultType == EFaultType.PhaseA;
            bool bIsPhaseB= eElementFaultType == EFaultType.PhaseB;
            bool bIsPhaseC= eElementFaultType == EFaultType.PhaseC;

                // Treats the prefault phase voltage and FaultVoltageMultiphase as the legs of a
                // right triangle. For example, 57.7 and 50 give magnitude 76.4 at 40.9 degrees, so
                // each faulted phase gets 38.2 and the angle offsets below use 40.9.
                oPolarValue = this.GetPolarValue(PrefaultVoltagePhN.CurrentValue, FaultVoltageMultiphase.CurrentValue);

            for (int nIndex = 0; nIndex < 3; nIndex++)
            {
                oFaultSubTestValues = new SourceValue();
                oPrefaultSubTestValues = new SourceValue();

                ERelayCurrent eRelayCurrentType = (ERelayCurrent)(nIndex == 0 ? 0 : nIndex == 1 ? 1 : 2);

                oPrefaultSubTestValues.Voltage.Magnitude = PrefaultVoltagePhN.CurrentValue;
                oFaultSubTestValues.Current.Magnitude = this.IsRelayCurrentSelected(eElementFaultType,eFaultType, eRelayCurrentType) ? FaultCurrentMultiphase.CurrentValue : 0;
               
                switch (eFaultType)
                {
                    case EFaultType.AB:
                        oFaultSubTestValues.Voltage.Magnitude = nIndex == 2 ? this.PrefaultVoltagePhN.CurrentValue : oPolarValue.Magnitude / 2;
                        oFaultSubTestValues.Voltage.Angle = nIndex == 0 ? 0 : nIndex == 1 ? -2 * oPolarValue.Angle : 180 - oPolarValue.Angle;
                        oPrefaultSubTestValues.Current.Angle = nIndex == 0 ?  60 - oPolarValue.Angle : nIndex == 1 ? 300 - oPolarValue.Angle : 180 - oPolarValue.Angle;
                        oPrefaultSubTestValues.Current.Magnitude = nIndex == 2 ? 0 : this.PrefaultCurrent.CurrentValue;
                        // For AB, the phase A element reverses index 1 and the phase B element
                        // reverses index 0. BC and CA follow the same rule for their pairs.
                        oFaultSubTestValues.Current.Angle = (nIndex == 1  && bIsPhaseA ) || (nIndex == 0 && bIsPhaseB)? -180 : 0;
                        oPrefaultSubTestValues.Voltage.Angle = nIndex == 2 ? 0 : nIndex == 0 ? -120 : 120;
                        break;
                    case EFaultType.BC:
                        oFaultSubTestValues.Voltage.Magnitude = nIndex == 0 ? this.PrefaultVoltagePhN.CurrentValue : oPolarValue.Magnitude / 2;
                        oFaultSubTestValues.Voltage.Angle = nIndex == 0 ? 0 : nIndex == 1 ? 180 + oPolarValue.Angle : 180 - oPolarValue.Angle;
                        oPrefaultSubTestValues.Current.Angle = nIndex == 0 ? 180 - oPolarValue.Angle : nIndex == 1 ? 60 - oPolarValue.Angle : 300 - oPolarValue.Angle;
                        oPrefaultSubTestValues.Current.Magnitude = nIndex == 0 ? 0 : this.PrefaultCurrent.CurrentValue;
                        oFaultSubTestValues.Current.Angle = (nIndex == 2 && bIsPhaseB || nIndex == 1 && bIsPhaseC )? -180 : 0;
                        oPrefaultSubTestValues.Voltage.Angle = nIndex == 0 ? 0 : nIndex == 1 ? -120 : 120;
                        break;
                    case EFaultType.CA:
                        oFaultSubTestValues.Voltage.Magnitude = nIndex == 1 ? this.PrefaultVoltagePhN.CurrentValue : oPolarValue.Magnitude / 2;
                        oFaultSubTestValues.Voltage.Angle = nIndex == 0 ? 0 : nIndex == 1 ? -180 + oPolarValue.Angle : 2 * oPolarValue.Angle;
                        oPrefaultSubTestValues.Current.Angle = nIndex == 0 ? oPolarValue.Angle - 60 : nIndex == 1 ? oPolarValue.Angle + 180 : 60 + oPolarValue.Angle;
                        oPrefaultSubTestValues.Current.Magnitude = nIndex == 0 || nIndex == 2 ? this.PrefaultCurrent.CurrentValue : 0;
                        oFaultSubTestValues.Current.Angle = nIndex == 0 && bIsPhaseC || nIndex == 2 && bIsPhaseA ?  -180 : 0;
                        oPrefaultSubTestValues.Voltage.Angle = nIndex == 2 ? -120 : nIndex == 1 ? 0 : 120;
                        break;
                }

                oTestValues.Prefault.Add(oPrefaultSubTestValues);
                oTestValues.Fault.Add(oFaultSubTestValues);
            }

            // Stores the combination of the faulted pair through AddOrSubsractVectors with the
            // flag true, the same call that forms the line-to-line polarizing quantities.
            switch (eFaultType)
            {
                case EFaultType.AB:
                    oTestValues.FaultVoltage = this.AddOrSubsractVectors(oTestValues.Fault[0].Voltage, oTestValues.Fault[1].Voltage, true);
                    break;
                case EFaultType.BC:
                    oTestValues.FaultVoltage = this.AddOrSubsractVectors(oTestValues.Fault[1].Voltage, oTestValues.Fault[2].Voltage, true);
                    break;
                case EFaultType.CA:
                    oTestValues.FaultVoltage = this.AddOrSubsractVectors(oTestValues.Fault[2].Voltage, oTestValues.Fault[0].Voltage, true);
                    break;
            }

            this.GetPolarizingValue(oTestValues, eFaultType, ePolarizingQty, eElementFaultType);
            // No MTA is passed, so for phase-current operating quantities the operating current
            // angle is 0 here.
            this.GetOperatingValue(oTestValues, eOperatingQty);

            for (int nIndex = 0; nIndex < 3; nIndex++)
            {
                dMtaComplementAngle = oTestValues.Fault[nIndex].Voltage.Angle;
                oTestValues.Fault[nIndex].Voltage.Angle = (dMtaComplementAngle - (dExpectedMTA + oTestValues.PolarizingVoltage.Angle));
            }

            // The healthy phase is index 2 for AB, 0 for BC and 1 for CA. Its rotated fault angle
            // is added to each prefault angle, so the prefault set turns with the fault set.
            for (int nIndex = 0; nIndex < 3; nIndex++)
            {
                dMtaComplementAngle = eFaultType == EFaultType.BC ? oTestValues.Fault[0].Voltage.Angle :
                                    eFaultType == EFaultType.AB ? oTestValues.Fault[2].Voltage.Angle : oTestValues.Fault[1].Voltage.Angle;
                oTestValues.Prefault[nIndex].Voltage.Angle = dMtaComplementAngle + oTestValues.Prefault[nIndex].Voltage.Angle;
            }
        }

        /// <summary>
        /// Builds a zero-sequence fault by giving all three phases the same voltage phasor and
        /// equal currents. With V0 each phase gets the setting, and with 3V0 a third of it, so 17.3
        /// gives 5.77 per phase. The voltages sit at minus the MTA, or at 180 in function mode;
        /// other polarizing quantities leave them at zero. IN operation zeroes the phase currents
        /// and puts the current on the separate input.
        /// </summary>
        private void CalculateZeroSeqTestValues(EFaultType eFaultType, EFaultType eElementFaultType,TestQuantities oTestValues, double dExpectedMTA,
                                    EDirPolarizingQuantity eDirPolarizingQuantity, EDirOperatingQuantity eDirOperatingQuantity, RelayFunctionDirectional oFunction, bool bIsFunction = false)
        {
            SourceValue oFaultSubTestValues = null;
            SourceValue oPrefaultSubTestValues = null;

            double dFactor = 1;

            double dPolarVoltage = !bIsFunction ? this.ZeroSeqPolarizingQuantity.CurrentValue : GetDefaultZeroSeqPolarizingValue(oFunction.NominalVoltagePhN.CurrentValue, oFunction.NominalCurrent.CurrentValue, eDirPolarizingQuantity);
            double dPrefaultVoltagePhN = !bIsFunction ? this.PrefaultVoltagePhN.CurrentValue : oFunction.NominalVoltagePhN.CurrentValue;
            double dOperatingValue = !bIsFunction ? this.ZeroSeqOperatingCurrent.CurrentValue : GetDefaultZeroSeqOpratingValue(oFunction.NominalCurrent.CurrentValue, eDirOperatingQuantity);

            bool bIsOperatingI_N = eDirOperatingQuantity == EDirOperatingQuantity.IN;
            bool bIsPolarizingVP = eDirPolarizingQuantity == EDirPolarizingQuantity.V0 || eDirPolarizingQuantity == EDirPolarizingQuantity.ThreeV0;

            ERelayCurrent eRelayCurrentType;

            for (int ICount = 0; ICount < 3; ICount++)
            {
                oFaultSubTestValues = new SourceValue();
                oPrefaultSubTestValues = new SourceValue();

                eRelayCurrentType = (ERelayCurrent)(ICount == 0 ? 0 : ICount == 1 ? 1 : 2);

                if (bIsPolarizingVP)
                {
                    dFactor = (eDirPolarizingQuantity == EDirPolarizingQuantity.V0) ? 1 : 3;
                    oFaultSubTestValues.Voltage.Magnitude = dPolarVoltage / dFactor;
                    oFaultSubTestValues.Voltage.Angle = bIsFunction ? 180 : -dExpectedMTA;
                }
                else
                {
                    oFaultSubTestValues.Voltage.Magnitude = 0;
                    oFaultSubTestValues.Voltage.Angle = 0;
                }

                oPrefaultSubTestValues.Voltage.Magnitude = dPrefaultVoltagePhN;
                oPrefaultSubTestValues.Voltage.Angle = ICount == 2 ? -120 : ICount == 1 ? 0 : 120;

                if (bIsOperatingI_N)
                {
                    oFaultSubTestValues.Current.Magnitude = 0;
                    oFaultSubTestValues.Current.Angle = 0;
                }
                else
                {
                    // I0 puts the full setting on each phase, and 3I0 a third of it, so the three
                    // currents sum to three times the zero-sequence current. For example, 3I0 0.6
                    // gives 0.2 per phase.
                    dFactor = (eDirOperatingQuantity == EDirOperatingQuantity.I0) ? 1 : 3;
                    if (bIsFunction)
                    {
                        oFaultSubTestValues.Current.Magnitude = dOperatingValue / dFactor;
                    }
                    else
                    {
                        oFaultSubTestValues.Current.Magnitude = this.IsRelayCurrentSelected(eElementFaultType,eFaultType, eRelayCurrentType) ? dOperatingValue / dFactor : 0;
                    }
                }

                oTestValues.Prefault.Add(oPrefaultSubTestValues);
                oTestValues.Fault.Add(oFaultSubTestValues);
            }

            // When the polarizing quantity is neither V0 nor 3V0, the zero-sequence polarizing
            // value goes to the separate input at minus the MTA.
            oTestValues.SeparateInput.Voltage.Magnitude = !bIsPolarizingVP ? this.ZeroSeqPolarizingQuantity.CurrentValue : 0;
            oTestValues.SeparateInput.Voltage.Angle = !bIsPolarizingVP ? -dExpectedMTA : 0;
            if (bIsFunction)
            {
                oTestValues.SeparateInput.Current.Magnitude = bIsOperatingI_N ? dOperatingValue : 0;
            }
            else
            {
                oTestValues.SeparateInput.Current.Magnitude = bIsOperatingI_N && this.IsRelayCurrentSelected(eElementFaultType, eFaultType, ERelayCurrent.IN) ? dOperatingValue : 0;
            }
            oTestValues.SeparateInput.Current.Angle = 0;

            this.GetPolarizingValue(oTestValues, eFaultType, eDirPolarizingQuantity, eElementFaultType);
            this.GetOperatingValue(oTestValues, eDirOperatingQuantity);
        }

        /// <summary>
        /// Builds a negative-sequence fault. The fault voltages use A, C, B rotation (index 1 at
        /// +120 and index 2 at -120 from the base angle), while the prefault voltages keep A, B, C
        /// rotation, and the fault currents sit at 0, 120 and -120. With V2 each phase gets the
        /// setting, and with 3V2 a third of it. VP leaves the fault voltages at zero and sends the
        /// setting to the separate input.
        /// </summary>
        private void CalculateNegativeSeqTestValues(EFaultType eFaultType, EFaultType eElementFaultType, TestQuantities oTestValues, double dExpectedMTA,
                                     EDirPolarizingQuantity eDirPolarizingQuantity, EDirOperatingQuantity eDirOperatingQuantity, RelayFunctionDirectional oFunction, bool bIsFunction = false)
        {
            SourceValue oFaultSubTestValues = null;
            SourceValue oPrefaultSubTestValues = null;

            double dFactor = 1;

            double dPolarVoltage = !bIsFunction ? this.NegSeqPloarizingQuantity.CurrentValue : GetDefaultNegativeSeqPolarizingValue(oFunction.NominalVoltagePhN.CurrentValue, eDirPolarizingQuantity);
            double dPrefaultVoltagePhN = !bIsFunction ? this.PrefaultVoltagePhN.CurrentValue : oFunction.NominalVoltagePhN.CurrentValue;
            double dpOperatingValue = !bIsFunction ? this.NegSeqOperatingCurrent.CurrentValue : GetDefaultNegativeSeqOperatingValue(oFunction.NominalCurrent.CurrentValue,
                                                        eDirOperatingQuantity);

            bool VariaboesAnteriores = eDirOperatingQuantity == EDirOperatingQuantity.IN;
            bool IsThereVp = eDirPolarizingQuantity == EDirPolarizingQuantity.VP;

            for (int ICount = 0; ICount < 3; ICount++)
            {
                oFaultSubTestValues = new SourceValue();
                oPrefaultSubTestValues = new SourceValue();

                ERelayCurrent eRelayCurrentType = (ERelayCurrent)(ICount == 0 ? 0 : ICount == 1 ? 1 : 2);

                if (IsThereVp) 
                {
                    oFaultSubTestValues.Voltage.Magnitude = 0;
                    oPrefaultSubTestValues.Voltage.Magnitude = dPrefaultVoltagePhN;
                }
                else
                {
                    dFactor = (eDirPolarizingQuantity == EDirPolarizingQuantity.V2) ? 1 : 3;
                    oFaultSubTestValues.Voltage.Magnitude = dPolarVoltage / dFactor;
                    oPrefaultSubTestValues.Voltage.Magnitude = dPrefaultVoltagePhN;
                }

                double dAngle = bIsFunction ? 180 : -dExpectedMTA;
                oPrefaultSubTestValues.Voltage.Angle = ICount == 1 ? dAngle - 120 : ICount == 2 ? dAngle + 120 : dAngle;
                oFaultSubTestValues.Voltage.Angle = ICount == 2 ? dAngle - 120 : ICount == 1 ? dAngle + 120 : dAngle;

                if (VariaboesAnteriores)
                {
                    oFaultSubTestValues.Current.Magnitude = 0;
                    oFaultSubTestValues.Current.Angle = 0;
                }
                else
                {
                    dFactor = (eDirOperatingQuantity == EDirOperatingQuantity.I2) ? 1 : 3;
                    if (bIsFunction)
                    {
                        oFaultSubTestValues.Current.Magnitude = dpOperatingValue / dFactor;
                    }
                    else
                    {
                        oFaultSubTestValues.Current.Magnitude = this.IsRelayCurrentSelected(eElementFaultType, eFaultType, eRelayCurrentType) ? dpOperatingValue / dFactor : 0;
                    }
                }

                // This assignment comes after the IN branch, so the 0 angle set there is replaced;
                // only the zero magnitudes remain.
                oFaultSubTestValues.Current.Angle = ICount == 2 ? -120 : ICount == 1 ? 120 : 0;

                oTestValues.Prefault.Add(oPrefaultSubTestValues);
                oTestValues.Fault.Add(oFaultSubTestValues);
            }

            oTestValues.SeparateInput.Voltage.Magnitude = IsThereVp ? this.NegSeqPloarizingQuantity.CurrentValue : 0;
            oTestValues.SeparateInput.Voltage.Angle = IsThereVp ? -dExpectedMTA : 0;
            if (bIsFunction)
            {
                oTestValues.SeparateInput.Current.Magnitude = VariaboesAnteriores ? dpOperatingValue : 0;
            }
            else
            {
                oTestValues.SeparateInput.Current.Magnitude = VariaboesAnteriores && this.IsRelayCurrentSelected(eElementFaultType, eFaultType, ERelayCurrent.IN) ? dpOperatingValue : 0;
            }
            oTestValues.SeparateInput.Current.Angle = 0;

            this.GetPolarizingValue(oTestValues, eFaultType, eDirPolarizingQuantity, eElementFaultType);
            this.GetOperatingValue(oTestValues, eDirOperatingQuantity);
        }

        /// <summary>
        /// Builds a single-phase fault on a sequence element from symmetrical components.
        /// GetSymmetricalVoltage yields signed V1, V2 and V0 magnitudes; the faulted phase gets
        /// their sum, and the other phases combine V1 and V2 at -120 and +120 (or the reverse) with
        /// V0's real part. A negative sum adds 180 to the combined phasors and changes the
        /// complement angle from -180 minus the MTA to minus the MTA. Results are built for phase A
        /// and rotated for B or C.
        /// </summary>
        private void CaculateSeqElementPhNTestValues(EFaultType eFaultType, EFaultType eElementFaultType, TestQuantities oTestValues, double dExpectedMTA,
                                    EDirPolarizingQuantity eDirPolarizingQuantity, EDirOperatingQuantity eDirOperatingQuantity)
        {
            SourceValue oFaultSubTestValues = null;
            SourceValue oPrefaultSubTestValues = null;
            bool bIsZeroSequenceElement = eElementFaultType == EFaultType.ZeroSequence,
                 bIsIpOrVp = eDirPolarizingQuantity == EDirPolarizingQuantity.VP || eDirPolarizingQuantity == EDirPolarizingQuantity.IP,
                bIsOperatingI_N = eDirOperatingQuantity == EDirOperatingQuantity.IN;
            double dFactorKma = 1, dFault = 0, dTotalMagnitude = 0;
            ERelayCurrent eRelayCurrentType;
            List<DoubleVector> cSymmetricalVoltage = GetSymmetricalVoltage(eElementFaultType, eFaultType, eDirPolarizingQuantity);
            DoubleVector oVectorOne, oVectorTwo, oVectorAux;

            // For example, prefault 57.7, V0 polarizing 5.77, K0 5 and operating current 0.2 give
            // 56.55, -1.15 and -5.77, so the faulted phase magnitude is 49.6.
            dTotalMagnitude = cSymmetricalVoltage[0].Magnitude + + cSymmetricalVoltage[1].Magnitude + + cSymmetricalVoltage[2].Magnitude;
            
            cSymmetricalVoltage[0].Angle = -120;
            cSymmetricalVoltage[1].Angle = 120;
            oVectorAux = this.AddOrSubsractVectors(cSymmetricalVoltage[0], cSymmetricalVoltage[1], false);
            oVectorOne = GetPolarValue(cSymmetricalVoltage[2].Real  + oVectorAux.Real, oVectorAux.Imaginary);

            cSymmetricalVoltage[0].Angle = 120;
            cSymmetricalVoltage[1].Angle = -120;
            oVectorAux = this.AddOrSubsractVectors(cSymmetricalVoltage[0], cSymmetricalVoltage[1], false);
            oVectorTwo = GetPolarValue(cSymmetricalVoltage[2].Real + oVectorAux.Real, oVectorAux.Imaginary);

            oVectorOne.Angle = dTotalMagnitude < 0 ? oVectorOne.Angle + 180 : oVectorOne.Angle;
            oVectorTwo.Angle = dTotalMagnitude < 0 ? oVectorTwo.Angle + 180 : oVectorTwo.Angle;
            double dComplementAngle = dTotalMagnitude < 0 ? -dExpectedMTA : -180 - dExpectedMTA;

            // A single-phase fault current is three times its sequence component, so with I0 or I2
            // the setting is tripled (0.2 gives 0.6). With 3I0, 3I2 or IN it is used as given.
            // Fault types other than AN, BN and CN get zero current.
            if (bIsZeroSequenceElement)
            {
                dFactorKma = (eDirOperatingQuantity == EDirOperatingQuantity.I0) ? 3 : 1;
                dFault = eFaultType == EFaultType.CN || eFaultType == EFaultType.BN || eFaultType == EFaultType.AN? this.ZeroSeqOperatingCurrent.CurrentValue * dFactorKma : 0;
            }
            else
            {
                dFactorKma = (eDirOperatingQuantity == EDirOperatingQuantity.I2) ? 3 : 1;
                dFault = eFaultType == EFaultType.CN || eFaultType == EFaultType.BN || eFaultType == EFaultType.AN ? this.NegSeqOperatingCurrent.CurrentValue * dFactorKma : 0;
            }

            for (int ICnt = 0; ICnt < 3; ICnt++)
            {
                oFaultSubTestValues = new SourceValue();
                oPrefaultSubTestValues = new SourceValue();

                eRelayCurrentType = (ERelayCurrent)(ICnt == 0 ? 0 : ICnt == 1 ? 1 : 2);

                // With an external VP or IP, the phase fault voltages are zero and the prefault
                // voltages stay balanced at 0, -120 and 120.
                if (bIsIpOrVp)
                {
                    oFaultSubTestValues.Voltage.Magnitude = 0;
                    oPrefaultSubTestValues.Voltage.Magnitude = this.PrefaultVoltagePhN.CurrentValue;
                    oPrefaultSubTestValues.Voltage.Angle = ICnt == 1 ? -120 : ICnt == 0 ? 0 : 120;
                   
                }
                else
                {
                    oFaultSubTestValues.Voltage.Magnitude = ICnt == 0 ? Math.Abs(dTotalMagnitude) : oVectorOne.Magnitude;
                    oFaultSubTestValues.Voltage.Angle = ICnt == 1 ? dComplementAngle + oVectorOne.Angle : ICnt == 0 ? dComplementAngle : dComplementAngle + oVectorTwo.Angle;
                    oPrefaultSubTestValues.Voltage.Angle = ICnt == 1 ? dComplementAngle + (-120) : ICnt == 0 ? dComplementAngle : dComplementAngle + (120);
                    // For the zero-sequence element the prefault angles follow the fault angles.
                    if(eElementFaultType == EFaultType.ZeroSequence)
                    {
                        oPrefaultSubTestValues.Voltage.Angle = oFaultSubTestValues.Voltage.Angle;
                    }
                }

                if(bIsOperatingI_N)
                {
                    oFaultSubTestValues.Current.Magnitude = 0;
                    oPrefaultSubTestValues.Current.Magnitude = this.PrefaultCurrent.CurrentValue;
                }
                else
                {
                    oFaultSubTestValues.Current.Magnitude = this.IsRelayCurrentSelected(eElementFaultType, eFaultType, eRelayCurrentType) ? dFault : 0;
                    oPrefaultSubTestValues.Current.Magnitude = ICnt == 0 ? this.PrefaultCurrent.CurrentValue : 0;
                }

                oPrefaultSubTestValues.Voltage.Magnitude = this.PrefaultVoltagePhN.CurrentValue;
                oTestValues.Fault.Add(oFaultSubTestValues);
                oTestValues.Prefault.Add(oPrefaultSubTestValues);
            }

            // The separate inputs take the element's own operating and polarizing settings only
            // when IN or an external polarizing input is used.
            oTestValues.SeparateInput.Current.Magnitude = !bIsOperatingI_N ? 0 :  bIsZeroSequenceElement ? this.ZeroSeqOperatingCurrent.CurrentValue : this.NegSeqOperatingCurrent.CurrentValue;
            oTestValues.SeparateInput.Voltage.Magnitude = !bIsIpOrVp ? 0 : bIsZeroSequenceElement ? this.ZeroSeqPolarizingQuantity.CurrentValue : this.NegSeqPloarizingQuantity.CurrentValue; 

            this.RotatePrefaultAndFaultValues(eFaultType, oTestValues);
            this.GetPolarizingValue(oTestValues, eFaultType, eDirPolarizingQuantity, eElementFaultType);
            this.GetOperatingValue(oTestValues, eDirOperatingQuantity);
        }

        /// <summary>
        /// Builds a phase-to-phase fault for a sequence element with V0 left out. The healthy phase
        /// gets V1 + V2, and the faulted pair gets the two rotated combinations of V1 and V2.
        /// Selected currents carry the value derived from NegSeqOperatingCurrent, with one phase of
        /// the pair turned by 180. The reference angle is -30 minus the MTA with an external
        /// polarizing input, and -90 minus the MTA otherwise.
        /// </summary>
        private void CalculatePhPhOfSeqElementTestValues(EFaultType eFaultType, EFaultType eElementFaultType, TestQuantities oTestValues, double dExpectedMTA,
                                    EDirPolarizingQuantity eDirPolarizingQuantity, EDirOperatingQuantity eDirOperatingQuantity)
        {
            SourceValue oFaultSubTestValues = null;
            SourceValue oPrefaultSubTestValues = null;
            bool bIsIpOrVp = eDirPolarizingQuantity == EDirPolarizingQuantity.VP || eDirPolarizingQuantity == EDirPolarizingQuantity.IP;
            bool bIsOperatingI_N = eDirOperatingQuantity == EDirOperatingQuantity.IN;
            double dFactorKma = 1, dFault = 0, dTotalMagnitude = 0;
            ERelayCurrent eRelayCurrentType;
            double dComplementAngle = 0;

            List<DoubleVector> cSymmetricalVoltage = GetSymmetricalVoltage(eElementFaultType, eFaultType, eDirPolarizingQuantity);
            DoubleVector oVectorOne, oVectorTwo;

            // For example, prefault 57.7 with a V2 setting of 11.54 gives V1 46.2 and V2 11.54, so
            // the healthy phase gets 57.7.
            dTotalMagnitude = cSymmetricalVoltage[0].Magnitude + cSymmetricalVoltage[1].Magnitude;
            
            cSymmetricalVoltage[0].Angle = -120;
            cSymmetricalVoltage[1].Angle = 120;
            oVectorOne = this.AddOrSubsractVectors(cSymmetricalVoltage[0], cSymmetricalVoltage[1], false);

            cSymmetricalVoltage[0].Angle = 120;
            cSymmetricalVoltage[1].Angle = -120;
            oVectorTwo = this.AddOrSubsractVectors(cSymmetricalVoltage[0], cSymmetricalVoltage[1], false);

            // A phase-to-phase fault current is √3 times its negative-sequence component. I2 0.2
            // gives 0.346, and 3I2 0.6 divided by 3 gives the same.
            dFactorKma = (eDirOperatingQuantity == EDirOperatingQuantity.ThreeI2) ? 3 : 1;
            switch(eFaultType)
            {
                case EFaultType.AB:
                    dFault = Math.Sqrt(3) * this.NegSeqOperatingCurrent.CurrentValue / dFactorKma;
                    break;
                case EFaultType.BC:
                    dFault = Math.Sqrt(3) * this.NegSeqOperatingCurrent.CurrentValue / dFactorKma;
                    break;
                case EFaultType.CA:
                    dFault = Math.Sqrt(3) * this.NegSeqOperatingCurrent.CurrentValue / dFactorKma;
                    break;
                default:
                    dFault = 0;
                    break;
            }

            for (int ICnt = 0; ICnt < 3; ICnt++)
            {
                oFaultSubTestValues = new SourceValue();
                oPrefaultSubTestValues = new SourceValue();

                eRelayCurrentType = (ERelayCurrent)(ICnt == 0 ? 0 : ICnt == 1 ? 1 : 2);

                if (bIsIpOrVp)
                {
                    dComplementAngle = -30 - dExpectedMTA;
                    oFaultSubTestValues.Voltage.Magnitude = 0;
                    oPrefaultSubTestValues.Voltage.Magnitude = this.PrefaultVoltagePhN.CurrentValue;
                    oPrefaultSubTestValues.Voltage.Angle = ICnt == 0 ? dComplementAngle : ICnt == 1 ? -120 + dComplementAngle : (120) + dComplementAngle;
                 
                }
                else
                {
                    dComplementAngle = -90 - dExpectedMTA;
                    switch(eFaultType)
                    {
                        case EFaultType.AB:
                            oFaultSubTestValues.Voltage.Magnitude = ICnt == 2 ? dTotalMagnitude : ICnt == 1 ? oVectorOne.Magnitude : oVectorTwo.Magnitude;
                            oFaultSubTestValues.Voltage.Angle = ICnt == 2 ? dComplementAngle : ICnt == 0 ? oVectorOne.Angle + dComplementAngle : oVectorTwo.Angle + dComplementAngle;
                            oPrefaultSubTestValues.Voltage.Angle = ICnt == 1 ? 120 + (dComplementAngle) : ICnt == 0 ? -120 + (dComplementAngle) : (dComplementAngle);
                            break;
                        case EFaultType.BC:
                            oFaultSubTestValues.Voltage.Magnitude = ICnt == 1 ? oVectorOne.Magnitude: ICnt == 2 ? oVectorTwo.Magnitude : dTotalMagnitude;
                            oFaultSubTestValues.Voltage.Angle = ICnt == 1 ? oVectorOne.Angle + dComplementAngle : ICnt == 2 ? oVectorTwo.Angle + dComplementAngle : dComplementAngle;
                            oPrefaultSubTestValues.Voltage.Angle = ICnt == 1 ? dComplementAngle +(-120) : ICnt == 2 ? dComplementAngle + (120) : dComplementAngle;
                            break;
                        case EFaultType.CA:
                            oFaultSubTestValues.Voltage.Magnitude = ICnt == 2 ? oVectorOne.Magnitude : ICnt == 1 ? dTotalMagnitude : oVectorTwo.Magnitude;
                            oFaultSubTestValues.Voltage.Angle = ICnt == 2 ? oVectorOne.Angle + dComplementAngle : ICnt == 1 ? dComplementAngle : oVectorTwo.Angle + dComplementAngle;
                            oPrefaultSubTestValues.Voltage.Angle = ICnt == 2 ? -120 + (dComplementAngle) : ICnt == 1 ? 120 + dComplementAngle : (dComplementAngle);
                            break;
                    }
                }

                if (bIsOperatingI_N)
                {
                    oFaultSubTestValues.Current.Magnitude = 0;
                    oPrefaultSubTestValues.Current.Magnitude = this.PrefaultCurrent.CurrentValue;
                }
                else
                {
                    oFaultSubTestValues.Current.Magnitude = this.IsRelayCurrentSelected(eElementFaultType, eFaultType, eRelayCurrentType) ? dFault : 0;
                  
                    switch (eFaultType)
                    {
                        case EFaultType.AB:
                            oFaultSubTestValues.Current.Angle = ICnt == 1 ? 180 : 0;
                            oPrefaultSubTestValues.Current.Magnitude = ICnt == 2 ? 0 : this.PrefaultCurrent.CurrentValue;
                            break;
                        case EFaultType.BC:
                            oFaultSubTestValues.Current.Angle = ICnt == 2 ? 180 : 0;
                            oPrefaultSubTestValues.Current.Magnitude = ICnt == 0 ? 0 : this.PrefaultCurrent.CurrentValue;
                            break;
                        case EFaultType.CA:
                            oFaultSubTestValues.Current.Angle = ICnt == 0 ? 180 : 0;
                            oPrefaultSubTestValues.Current.Magnitude = ICnt == 1 ? 0 : this.PrefaultCurrent.CurrentValue;
                            break;
                    }
                }

                oPrefaultSubTestValues.Voltage.Magnitude = this.PrefaultVoltagePhN.CurrentValue;
                oTestValues.Fault.Add(oFaultSubTestValues);
                oTestValues.Prefault.Add(oPrefaultSubTestValues);
            }

            oTestValues.SeparateInput.Voltage.Magnitude = !bIsIpOrVp ? 0 : this.NegSeqPloarizingQuantity.CurrentValue; 

            oTestValues.SeparateInput.Current.Magnitude = !bIsOperatingI_N ? 0 :  this.IsRelayCurrentSelected(eElementFaultType, eFaultType, ERelayCurrent.IN) ? 
                                                                                                this.NegSeqOperatingCurrent.CurrentValue : 0;
            this.GetPolarizingValue(oTestValues, eFaultType, eDirPolarizingQuantity, eElementFaultType);
            this.GetOperatingValue(oTestValues, eDirOperatingQuantity);

            // FaultVoltage combines the faulted pair after the per-phase voltages are final.
            switch(eFaultType)
            {
                case EFaultType.AB:
                    oTestValues.FaultVoltage = this.AddOrSubsractVectors(oTestValues.Fault[0].Voltage, oTestValues.Fault[1].Voltage,true);
                    break;
                case EFaultType.BC:
                    oTestValues.FaultVoltage = this.AddOrSubsractVectors(oTestValues.Fault[1].Voltage, oTestValues.Fault[2].Voltage,true);
                    break;
                case EFaultType.CA:
                    oTestValues.FaultVoltage = this.AddOrSubsractVectors(oTestValues.Fault[2].Voltage, oTestValues.Fault[0].Voltage,true);
                    break;
            }
        }

        /// <summary>
        /// Records the point result. With both boundaries found, the result is the expected MTA
        /// plus half the difference between the lead and lag angles; MTA 60 with lead 93 and lag 87
        /// gives 63. Otherwise it records 0 with NotFound. Set receives both boundaries, the
        /// point's expected value and its tolerance. GetCurrentResultForPoint must return an entry
        /// for the point.
        /// </summary>
        protected void ProcessResults(int ixPoint, EFaultType eElementFaultType, double dActualLeadAngle, EToleranceValueType eActualLeadAngleType, double dActualLagAngle, EToleranceValueType eActualLagAngleType)
        {
            double dFltDiff = 0f;
            EResultOperation eResult = EResultOperation.Undefined;
            TestPointResult cPointResult = GetCurrentResultForPoint(ixPoint, eElementFaultType);
            F6tResultInfoDirectional oCurrentResult = new F6tResultInfoDirectional();

            F6tTestPointDirectional oTestPoint = this.GetFaultInfoDirectional(eElementFaultType).TestPoints[ixPoint];
            
            if (eActualLeadAngleType == EToleranceValueType.Value && eActualLagAngleType == EToleranceValueType.Value)
            {
                dFltDiff = oTestPoint.Expected.Value.CurrentValue + (dActualLeadAngle - dActualLagAngle) / 2;
                eResult = EResultOperation.Operation;
            }
            else
            {
                dFltDiff = 0;
                eResult = EResultOperation.NotFound;
            }
            oCurrentResult.FaultType = oTestPoint.FaultType;
            oCurrentResult.ElementFaultType = oTestPoint.ElementFaultType;
            oCurrentResult.ActualLead = dActualLeadAngle;
            oCurrentResult.ActualLeadType = eActualLeadAngleType;
            oCurrentResult.ActualLag = dActualLagAngle;
            oCurrentResult.ActualLagType = eActualLagAngleType;
            oCurrentResult.Set(eResult, dFltDiff, eActualLeadAngleType, dActualLeadAngle, eActualLagAngleType, dActualLagAngle, oTestPoint.Expected, oTestPoint.Tolerance.CurrentValue);
            cPointResult.PrimaryResult = oCurrentResult;
        }

        /// <summary>
        /// Converts a rectangular pair (real, imaginary) to a magnitude and an angle in degrees.
        /// Atan2 keeps the quadrant, so (-1, 0) gives 180.
        /// </summary>
        private DoubleVector GetPolarValue(double dValue1, double dValue2)
        {
            DoubleVector oValues = new DoubleVector();

                oValues.Magnitude = Math.Sqrt(Math.Pow(dValue1, 2) + Math.Pow(dValue2, 2));
                oValues.Angle = Math.Atan2(dValue2, dValue1) * 180 / Math.PI;
          
            return oValues;
        }

        /// <summary>
        /// Derives the polarizing phasor from the fault voltages. Single phases copy one voltage,
        /// and line-to-line quantities combine two voltages. V0 and 3V0 sum all three, divided by 3
        /// for V0, and V2 and 3V2 sum them with phase shifts. VP takes the zero- or
        /// negative-sequence setting by element, and IP takes the zero-sequence setting, both at
        /// 180. An unlisted quantity leaves the phasor as it was.
        /// </summary>
        private void GetPolarizingValue(TestQuantities oTestValues, EFaultType eFaultType, EDirPolarizingQuantity ePolarizingQty, EFaultType eElementFaultType)
        {
            DoubleVector oVectorOne;
            DoubleVector oVectorTwo;
            List<double> cShift = new List<double>();
                List<DoubleVector> cValues = new List<DoubleVector>();
                for (int i = 0; i < 3; i++)
                {
                    DoubleVector v = new DoubleVector();
                    v.Magnitude = oTestValues.Fault[i].Voltage.Magnitude;
                    v.Angle = oTestValues.Fault[i].Voltage.Angle;
                    cValues.Add(v);

                cShift.Add(0);
                }
            switch (ePolarizingQty)
            {
                case EDirPolarizingQuantity.VA:
                    oTestValues.PolarizingVoltage.Magnitude = oTestValues.Fault[0].Voltage.Magnitude;
                    oTestValues.PolarizingVoltage.Angle = oTestValues.Fault[0].Voltage.Angle;
                    break;
                case EDirPolarizingQuantity.VB:
                    oTestValues.PolarizingVoltage.Magnitude = oTestValues.Fault[1].Voltage.Magnitude;
                    oTestValues.PolarizingVoltage.Angle = oTestValues.Fault[1].Voltage.Angle;
                    break;
                case EDirPolarizingQuantity.VC:
                    oTestValues.PolarizingVoltage.Magnitude = oTestValues.Fault[2].Voltage.Magnitude;
                    oTestValues.PolarizingVoltage.Angle = oTestValues.Fault[2].Voltage.Angle;
                    break;
                case EDirPolarizingQuantity.VAB:
                    oTestValues.PolarizingVoltage = this.AddOrSubsractVectors(oTestValues.Fault[0].Voltage, oTestValues.Fault[1].Voltage,true);
                    oTestValues.PolarizingQty = ePolarizingQty;
                    break;
                case EDirPolarizingQuantity.VBC:
                    oTestValues.PolarizingVoltage = this.AddOrSubsractVectors(oTestValues.Fault[1].Voltage, oTestValues.Fault[2].Voltage, true);
                    oTestValues.PolarizingQty = ePolarizingQty;
                    break;
                case EDirPolarizingQuantity.VCA:
                    oTestValues.PolarizingVoltage = this.AddOrSubsractVectors(oTestValues.Fault[2].Voltage, oTestValues.Fault[0].Voltage, true);
                    break;
                case EDirPolarizingQuantity.V0:
                case EDirPolarizingQuantity.ThreeV0:
                    bool bIsThreeV0 = ePolarizingQty == EDirPolarizingQuantity.ThreeV0;
                    oTestValues.PolarizingVoltage = this.CalculateDerivedValue(cValues, cShift, bIsThreeV0 ? 1 : 3);
                    break;
                case EDirPolarizingQuantity.VP:
                    bool bIsNegativeSequence = eElementFaultType == EFaultType.NegativeSequence;
                    oTestValues.PolarizingVoltage.Magnitude = bIsNegativeSequence ? this.NegSeqPloarizingQuantity.CurrentValue : this.ZeroSeqPolarizingQuantity.CurrentValue;
                    oTestValues.PolarizingVoltage.Angle = 180;
                    break;
                case EDirPolarizingQuantity.IP:
                    oTestValues.PolarizingVoltage.Magnitude = this.ZeroSeqPolarizingQuantity.CurrentValue;
                    oTestValues.PolarizingVoltage.Angle = 180;
                    break;
                case EDirPolarizingQuantity.V2:
                case EDirPolarizingQuantity.ThreeV2:
                  bool bIsThreeV2 = ePolarizingQty == EDirPolarizingQuantity.ThreeV2;
                    // AN and BC use shifts 0, -120 and 120; BN and CA use 120, 0 and -120; CN and
                    // AB use -120, 120 and 0. The magnitude of the resulting sum is the same in
                    // each case; only its reference angle turns by 120.
                    cShift[0] = (eFaultType == EFaultType.BN || eFaultType == EFaultType.CA) ? 120 : (eFaultType == EFaultType.CN || eFaultType == EFaultType.AB) ? -120 : 0;
                    cShift[1] = (eFaultType == EFaultType.BN || eFaultType == EFaultType.CA) ? 0 : (eFaultType == EFaultType.CN || eFaultType == EFaultType.AB) ? 120 : -120;
                    cShift[2] = (eFaultType == EFaultType.BN || eFaultType == EFaultType.CA) ? -120 : (eFaultType == EFaultType.CN || eFaultType == EFaultType.AB) ? 0 : 120;
                    oTestValues.PolarizingVoltage = this.CalculateDerivedValue(cValues, cShift, bIsThreeV2 ? 1 : 3);
                    break;
            }
        }
        /// <summary>
        /// Derives the operating phasor from the fault currents. Phase and line-pair choices take
        /// one phase current's magnitude at the angle dExpMTA. I0 and 3I0 sum the three currents,
        /// divided by 3 for I0. I2 and 3I2 use Ia + Ib∠-120 + Ic∠120, divided by 3 for I2. IN
        /// copies only the separate input's magnitude.
        /// </summary>
        private void GetOperatingValue(TestQuantities oTestValues, EDirOperatingQuantity eOperatingQty,double dExpMTA = 0)
        {
            DoubleVector oVectorTwo;
            List<double> cShift = new List<double>();
            List<DoubleVector> cValues = new List<DoubleVector>();
            for (int i = 0; i < 3; i++)
            {
                DoubleVector v = new DoubleVector();
                v.Magnitude = oTestValues.Fault[i].Current.Magnitude;
                v.Angle = oTestValues.Fault[i].Current.Angle;
                cValues.Add(v);

                cShift.Add(0);
            }
            switch (eOperatingQty)
            {
                case EDirOperatingQuantity.IA:
                case EDirOperatingQuantity.IAB:
                    oTestValues.OperatingCurrent.Magnitude = cValues[0].Magnitude;
                    oTestValues.OperatingCurrent.Angle = dExpMTA;
                    break;
                case EDirOperatingQuantity.IB:
                case EDirOperatingQuantity.IBC:
                    oTestValues.OperatingCurrent.Magnitude = cValues[1].Magnitude;
                    oTestValues.OperatingCurrent.Angle = dExpMTA;
                    break;
                case EDirOperatingQuantity.IC:
                case EDirOperatingQuantity.ICA:
                    oTestValues.OperatingCurrent.Magnitude = cValues[2].Magnitude;
                    oTestValues.OperatingCurrent.Angle = dExpMTA;
                    break;
                case EDirOperatingQuantity.I0:
                    oTestValues.OperatingCurrent = this.CalculateDerivedValue(cValues, cShift, 3);
                    break;
                case EDirOperatingQuantity.ThreeI0:
                    oTestValues.OperatingCurrent = this.CalculateDerivedValue(cValues, cShift, 1);
                    break;
                case EDirOperatingQuantity.I2:
                case EDirOperatingQuantity.ThreeI2:
                    bool bIsThreeI2 = eOperatingQty == EDirOperatingQuantity.ThreeI2;
                    cShift[0] = 0;
                    cShift[1] = -120;
                    cShift[2] = 120;
                    oTestValues.OperatingCurrent = this.CalculateDerivedValue(cValues, cShift, bIsThreeI2 ? 1 : 3);
                    break;
                case EDirOperatingQuantity.IN:
                    oTestValues.OperatingCurrent.Magnitude = oTestValues.SeparateInput.Current.Magnitude;
                    break;
            }
        }

        /// <summary>
        /// Returns signed V1, V2 and V0 magnitudes, in that order, for the sequence element's
        /// fault. The sign carries direction, and the callers place the angles. Element types other
        /// than the two sequence elements leave all three at their defaults.
        /// </summary>
        private List<DoubleVector> GetSymmetricalVoltage(EFaultType eElementFaultType, EFaultType eFaultType, EDirPolarizingQuantity ePolarizingQuantity)
        {
            List<DoubleVector> cValues = new List<DoubleVector>();
            DoubleVector v1 = new DoubleVector();
            DoubleVector v2 = new DoubleVector();
            DoubleVector v0 = new DoubleVector();
            double dFactor = 0;

            switch (eElementFaultType)
            {
                case EFaultType.ZeroSequence:
                    switch (ePolarizingQuantity)
                    {
                        case EDirPolarizingQuantity.V0:
                            // The scaling makes V0 come out at minus the polarizing setting: V0 =
                            // -I·K0·Vpol/(K0·I). For 3V0 it is a third of the setting, and for VP
                            // V2 equals minus the setting. A zero K0 or operating current gives
                            // infinity or NaN, since double division does not throw.
                            dFactor = this.ZeroSeqPolarizingQuantity.CurrentValue / (this.ZeroSeqK0.CurrentValue * this.ZeroSeqOperatingCurrent.CurrentValue);
                            break;
                        case EDirPolarizingQuantity.ThreeV0:
                            dFactor = this.ZeroSeqPolarizingQuantity.CurrentValue / 3 / (this.ZeroSeqK0.CurrentValue * this.ZeroSeqOperatingCurrent.CurrentValue);
                            break;
                        case EDirPolarizingQuantity.VP:
                            dFactor = this.ZeroSeqPolarizingQuantity.CurrentValue / this.ZeroSeqOperatingCurrent.CurrentValue;
                            break;
                    }
                    v1.Magnitude = this.PrefaultVoltagePhN.CurrentValue - (this.ZeroSeqOperatingCurrent.CurrentValue * dFactor);
                    v2.Magnitude = - (this.ZeroSeqOperatingCurrent.CurrentValue * dFactor);
                    v0.Magnitude = - (this.ZeroSeqOperatingCurrent.CurrentValue * this.ZeroSeqK0.CurrentValue * dFactor);
                    break;
                case EFaultType.NegativeSequence:
                     var dThreeV2 = ePolarizingQuantity == EDirPolarizingQuantity.ThreeV2 ? 3 : 1;
                     // Negative-sequence scaling sets V2 to the setting, or a third of it for 3V2.
                     // Single-phase faults get negative V2 and V0 equal to minus K0 times that
                     // value. Phase-to-phase faults get positive V2 and no V0.
                     dFactor = this.NegSeqPloarizingQuantity.CurrentValue / dThreeV2 / this.NegSeqOperatingCurrent.CurrentValue;
                      if(eFaultType == EFaultType.AN || eFaultType == EFaultType.BN || eFaultType == EFaultType.CN)
                     {
                         v1.Magnitude = this.PrefaultVoltagePhN.CurrentValue - (this.NegSeqOperatingCurrent.CurrentValue * dFactor);
                         v2.Magnitude = - (this.NegSeqOperatingCurrent.CurrentValue * dFactor);
                         v0.Magnitude = - (this.NegSeqOperatingCurrent.CurrentValue * this.NegSeqK0.CurrentValue * dFactor);
                     }
                     else
                     {
                         v1.Magnitude = this.PrefaultVoltagePhN.CurrentValue - (this.NegSeqOperatingCurrent.CurrentValue * dFactor);
                         v2.Magnitude = (this.NegSeqOperatingCurrent.CurrentValue * dFactor);
                         v0.Magnitude =  0 ;
                     }
                    break;
                 }

            cValues.Add(v1);
            cValues.Add(v2);
            cValues.Add(v0);

            return cValues;
        }

        /// <summary>
        /// Returns false when the element has no fault info. Otherwise it returns the flag
        /// SetTestCurrentsStatus stored for this fault type and relay current.
        /// </summary>
        private bool IsRelayCurrentSelected(EFaultType eElementFaultType, EFaultType eFaultType, ERelayCurrent eCurrentType)
        {
            ElementFaultInfoDirectional eInfo = this.GetFaultInfoDirectional(eElementFaultType);

            return eInfo?.GetTestCurrent(eFaultType, eCurrentType) ?? false;
        }

        /// <summary>
        /// Adds the three phasors after rotating each by its shift, then divides the magnitude by
        /// dFactor. Factor 3 with no shift gives the zero-sequence component, so three equal 5.77
        /// phasors give 5.77; factor 1 gives three times that. RAD and DEG convert between degrees
        /// and radians.
        /// </summary>
        private DoubleVector CalculateDerivedValue(List<DoubleVector> cTestValues, List<double> cPhaseShift, double dFactor)
        {
            DoubleVector oSecondaryValues = new DoubleVector();
            double dRealComponentSum = 0.0;
            double dImaginaryComponentSum = 0.0;

            for (int i = 0; i < 3; i++)
            {
                dRealComponentSum += cTestValues[i].Magnitude * Math.Cos((cTestValues[i].Angle + cPhaseShift[i]) * RAD);
                dImaginaryComponentSum += cTestValues[i].Magnitude * Math.Sin((cTestValues[i].Angle + cPhaseShift[i]) * RAD);
            }

            oSecondaryValues.Magnitude = Math.Sqrt(Math.Pow(dRealComponentSum, 2) + Math.Pow(dImaginaryComponentSum, 2)) / dFactor;
            oSecondaryValues.Angle = Math.Atan2(dImaginaryComponentSum, dRealComponentSum) * DEG;

            return oSecondaryValues;
        }

        /// <summary>
        /// Values are built as if phase A were faulted. For B faults (BN, BC), index 0 moves to 1,
        /// 1 to 2 and 2 to 0; for C faults (CN, CA), 0 moves to 2, 1 to 0 and 2 to 1. Whole
        /// prefault sources move, but on the fault side only the voltages move, so fault currents
        /// keep their indices. Other fault types stay unchanged.
        /// </summary>
        private void RotatePrefaultAndFaultValues(EFaultType eFaultType, TestQuantities oTestValues)
        {
            List<SourceValue> cPrefaultValues = new List<SourceValue>();
            List<DoubleVector> cTestValues = new List<DoubleVector>();

            for (int ICnt = 0; ICnt < 3; ICnt++)
            {
                cPrefaultValues.Add(oTestValues.Prefault[ICnt]);
                cTestValues.Add(oTestValues.Fault[ICnt].Voltage);
            }

            bool IsFaultTypeForBOrBC = ((eFaultType == EFaultType.BN) || (eFaultType == EFaultType.BC));
            bool IsFaultTypeForCOrCA = ((eFaultType == EFaultType.CN) || (eFaultType == EFaultType.CA));

            if ((IsFaultTypeForBOrBC || IsFaultTypeForCOrCA))
            {
                SourceValue oPrefaultValue = oTestValues.Prefault[2];
                oTestValues.Prefault[2] = IsFaultTypeForBOrBC ? cPrefaultValues[1] : cPrefaultValues[0];
                oTestValues.Prefault[1] = IsFaultTypeForBOrBC ? cPrefaultValues[0] : oPrefaultValue;
                oTestValues.Prefault[0] = IsFaultTypeForBOrBC ? oPrefaultValue : cPrefaultValues[1];

                DoubleVector oFaultValue = oTestValues.Fault[2].Voltage;
                oTestValues.Fault[2].Voltage = IsFaultTypeForBOrBC ? cTestValues[1] : cTestValues[0];
                oTestValues.Fault[1].Voltage = IsFaultTypeForBOrBC ? cTestValues[0] : oFaultValue;
                oTestValues.Fault[0].Voltage = IsFaultTypeForBOrBC ? oFaultValue : cTestValues[1];
            }
        }

        /// <summary>
        /// Simulates the relay's answer with a boundary 3 degrees beyond the starting angle: above
        /// it for the lead search, below it for the lag search. A tested angle below that boundary
        /// returns 0.2 cycle under dTmax, which counts as a trip; otherwise it returns 0.5 cycle
        /// over, which is a no-trip. At 50 Hz that is dTmax minus 0.004 s or dTmax plus 0.01 s.
        /// </summary>
        private double GetSimTime(double dTest, double dExp, double dTmax, bool IsLeadTest)
        {
            double X;
            X = IsLeadTest ? dExp + 3 : dExp - 3;
            double dF = m_oRelay.NominalFrequency.CurrentValue;

            X = (dTest < X) ? dTmax - (0.2 / dF) : dTmax + (0.5 / dF);

            return X;
        }

        /// <summary>
        /// Returns false without element info, which makes RunPoint skip the point. The index must
        /// lie within the point list.
        /// </summary>
        private bool IsTestPointSelected(int IxPoint, EFaultType eElementFaultType)
        {
            ElementFaultInfoDirectional oElementInfo = this.GetFaultInfoDirectional(eElementFaultType);
            if (oElementInfo == null)
            {
                return false;
            }
            return oElementInfo.TestPoints[IxPoint].Enabled;
        }

        private void BasicPhasorValues(EFaultType eElementFaultType, EFaultType eFaultType, double dExpected)
        {
            // Resets the base source lists before filling them with the unshifted values for
            // display.
            this.InitializeSourceValues();
            double dSgn = 0;
            this.SetSourceValues(eElementFaultType, eFaultType, dExpected, dSgn);

        }

        /// <summary>
        /// For example, a nominal 57.7 V and 1 A give a phase-to-ground fault voltage of 43.3 V, a
        /// multiphase voltage of 50.0 V, and fault currents of 0.5 A and 1 A. Prefault current is
        /// set to 0.
        /// </summary>
        private void SetDefaultPhaseElementFaultValues( double dNominalVoltagePhN, double dNominalCurrent)
        {
            this.PrefaultCurrent.CurrentValue = 0;
            this.FaultVoltagePhN.CurrentValue = 0.75 * dNominalVoltagePhN;
            this.FaultVoltageMultiphase.CurrentValue = 0.5 * dNominalVoltagePhN * Math.Sqrt(3);
            this.FaultCurrentPhN.CurrentValue = 0.5 * dNominalCurrent;
            this.FaultCurrentMultiphase.CurrentValue = dNominalCurrent;
        }

        /// <summary>
        /// Writes the defaults for the element's own operating and polarizing quantities and sets
        /// K0 to 5.
        /// </summary>
        private void SetDefaultZeroSeqElementTestValues(double dNominalVoltagePhN, double dNominalCurrent, EDirOperatingQuantity operatingQty,EDirPolarizingQuantity polarizingQty)
        {
            this.ZeroSeqOperatingCurrent.CurrentValue = GetDefaultZeroSeqOpratingValue(dNominalCurrent, operatingQty);
            this.ZeroSeqPolarizingQuantity.CurrentValue = GetDefaultZeroSeqPolarizingValue(dNominalVoltagePhN, dNominalCurrent, polarizingQty);
            this.ZeroSeqK0.CurrentValue = 5;
        }

        /// <summary>
        /// For a nominal current of 1 A: I0 gives 0.2, 3I0 gives 0.6 and IN gives 0.5. Other
        /// quantities give 0.
        /// </summary>
        private double GetDefaultZeroSeqOpratingValue(double dNominalCurrent,EDirOperatingQuantity operatingQty)
        {
            double dFactor = 0;

            switch(operatingQty)
            {
                case EDirOperatingQuantity.I0:
                    dFactor = 0.2 * dNominalCurrent;
                    break;
                case EDirOperatingQuantity.ThreeI0:
                    dFactor = 0.6 * dNominalCurrent;
                    break;
                case EDirOperatingQuantity.IN:
                    dFactor = 0.5 * dNominalCurrent;
                    break;
            }
            return dFactor;
        }

        /// <summary>
        /// V0 gives 0.1, 3V0 0.3 and VP 0.25 of the phase-to-ground voltage. IP is half the nominal
        /// current capped at 1, so a nominal current of 5 gives 1 and a nominal current of 1 gives
        /// 0.5. Other quantities give 0.
        /// </summary>
        private double GetDefaultZeroSeqPolarizingValue(double dNominalVoltagePhN, double dNominalCurrent, EDirPolarizingQuantity polarizingQty)
        {
            double dFactor = 0;

            switch (polarizingQty)
            {
                case EDirPolarizingQuantity.V0:
                    dFactor = 0.1 * dNominalVoltagePhN;
                    break;
                case EDirPolarizingQuantity.ThreeV0:
                    dFactor = 0.3 * dNominalVoltagePhN;
                    break;
                case EDirPolarizingQuantity.VP:
                    dFactor = 0.25 * dNominalVoltagePhN;
                    break;
                case EDirPolarizingQuantity.IP:
                    dFactor = (0.5 * dNominalCurrent) > 1 ? 1 : 0.5 * dNominalCurrent;
                    break;

            }
            return dFactor;
        }


        /// <summary>
        /// Writes the negative-sequence defaults and sets K0 to 0.2.
        /// </summary>
        private void SetDefaultNegativeSeqElementTestValues(double dNominalVoltagePhN, double dNominalCurrent, EDirOperatingQuantity operatingQty, EDirPolarizingQuantity polarizingQty)
        {
            this.NegSeqOperatingCurrent.CurrentValue = GetDefaultNegativeSeqOperatingValue(dNominalCurrent, operatingQty);
            this.NegSeqPloarizingQuantity.CurrentValue = GetDefaultNegativeSeqPolarizingValue(dNominalVoltagePhN, polarizingQty);
            this.NegSeqK0.CurrentValue = 0.2;
        }

        /// <summary>
        /// IN and I2 give 0.2 of nominal current and 3I2 gives 0.6; other quantities give 0.
        /// </summary>
        private double GetDefaultNegativeSeqOperatingValue(double dNominalCurrent, EDirOperatingQuantity operatingQty)
        {
            double dFactor = 0;

            switch(operatingQty)
            {
                case EDirOperatingQuantity.IN:
                case EDirOperatingQuantity.I2:
                    dFactor = 0.2 * dNominalCurrent;
                    break;
                case EDirOperatingQuantity.ThreeI2:
                    dFactor = 0.6 * dNominalCurrent;
                    break;
            }

            return dFactor;
        }

        /// <summary>
        /// VP and V2 give 0.2 of the phase-to-ground voltage and 3V2 gives 0.6; other quantities
        /// give 0.
        /// </summary>
        private double GetDefaultNegativeSeqPolarizingValue(double dNominalVoltagePhN, EDirPolarizingQuantity polarizingQty)
        {
            double dFactor = 0;

            switch (polarizingQty)
            {
                case EDirPolarizingQuantity.VP:
                case EDirPolarizingQuantity.V2:
                    dFactor = 0.2 * dNominalVoltagePhN;
                    break;
                case EDirPolarizingQuantity.ThreeV2:
                    dFactor = 0.6 * dNominalVoltagePhN;
                    break;
            }

            return dFactor;
        }

        /// <summary>
        /// Creates one point for the fault type, expecting the element's MTA with ±90 tolerance,
        /// which FindLeadLagAngle turns into a search window from 0 to 180 starting at 90. The
        /// element's angle tolerance becomes the point tolerance, which is the first search step.
        /// elementInfo must not be null.
        /// </summary>
        private void AddTestPoints(ElementFaultInfoDirectional oInfo, DirectionalElementInfo elementInfo, EFaultType eFaultType)
        {
            F6tTestPointDirectional oPoint = new F6tTestPointDirectional();
            oPoint.TestPointConverter = this.TestPointConverter;
            oPoint.FaultType = eFaultType;
            oPoint.ElementFaultType = elementInfo.ElementFaultType;
            oPoint.Expected.Value.CurrentValue = elementInfo.MTA.CurrentValue;
            oPoint.Expected.Tolerance.Plus.CurrentValue = 90.0;
            oPoint.Expected.Tolerance.Minus.CurrentValue = 90.0;
            oPoint.Tolerance.CurrentValue = elementInfo.Tolerance.CurrentValue;

            oInfo.TestPoints.Add(oPoint);
        }

        /// <summary>
        /// Copies MTA and tolerance from the function's elements into existing points. Elements the
        /// function lacks are skipped, and the loop returns at the first type without fault info.
        /// </summary>
        private void UpdateTestPoints()
        {
            DirectionalElementInfo oElementInfo;

            foreach(EFaultType eElementFaultType in ElementFaultTypes )
            {
                ElementFaultInfoDirectional oElementInfoDir = (ElementFaultInfoDirectional)EnsureElementFaultInfo(eElementFaultType);
                if(oElementInfoDir == null)
                {
                    return;
                }

                oElementInfo = this.Function.GetElement(eElementFaultType);

                if(oElementInfo != null)
                {
                    foreach(F6tTestPointDirectional eTestPoint in oElementInfoDir.TestPoints)
                    {
                         eTestPoint.Expected.Value.CurrentValue = oElementInfo.MTA.CurrentValue;
                        eTestPoint.Tolerance.CurrentValue = oElementInfo.Tolerance.CurrentValue;
                    }
                }
            }
            
        }

        /// <summary>
        /// Pairs the cStatus entries with the ERelayCurrent values in declaration order, so cStatus
        /// needs an entry for every enum value. The per-element setters pass four, with the last
        /// one set only for IN operation on sequence elements.
        /// </summary>
        private void SetTestCurrentsStatus(ElementFaultInfoDirectional oInfo, EFaultType eFaultType, List<bool> cStatus)
        {
            int i = 0;
            foreach (ERelayCurrent eRelayCurrent in System.Enum.GetValues(typeof(ERelayCurrent)))
            {
                oInfo.SetTestCurrent(eFaultType, eRelayCurrent, cStatus[i]);
                i++;
            }
        }


        /// <summary>
        /// Leaves an element that already has points untouched, including the fault values.
        /// Otherwise it marks, for each fault type, which relay currents carry fault current, adds
        /// a point per type, and then writes the phase fault defaults shared by the three phase
        /// elements.
        /// </summary>
        private void SetPhaseAElementDefaultValues(EFaultType eElementFaultType, RelayFunctionDirectional oFunction)
        {
            ElementFaultInfoDirectional oInfo = (ElementFaultInfoDirectional)EnsureElementFaultInfo(eElementFaultType);
            DirectionalElementInfo cElementInfo = oFunction.GetElement(eElementFaultType);
            if(oInfo.TestPoints.Count > 0)
            {
                return;
            }
            List<bool> LS = new List<bool>();
            foreach (EFaultType eFaultType in s_cTestFaultypesElementPhaseA)
            {
                LS.Clear();

                LS.Add(true);

                // Flags in the order A, B, C, N: A is always on for this element, B is on for ABC
                // and AB, C for ABC and CA, and N is off. So AN selects A alone and CA selects A
                // and C.
                LS.Add(eFaultType == EFaultType.ABC || eFaultType == EFaultType.AB);
                LS.Add(eFaultType == EFaultType.AN || eFaultType == EFaultType.AB ? false : true);

                LS.Add(false);

                this.SetTestCurrentsStatus(oInfo, eFaultType, LS);

                AddTestPoints(oInfo, cElementInfo ,eFaultType);
            }
            SetDefaultPhaseElementFaultValues(oFunction.NominalVoltagePhN.CurrentValue, oFunction.NominalCurrent.CurrentValue);
        }

        private void SetPhaseBElementDefaultValues(EFaultType eElementFaultType, RelayFunctionDirectional oFunction)
        {
            ElementFaultInfoDirectional oInfo = (ElementFaultInfoDirectional)EnsureElementFaultInfo(eElementFaultType);
            DirectionalElementInfo cElementInfo = oFunction.GetElement(eElementFaultType);

            if (oInfo.TestPoints.Count > 0)
            {
                return;
            }

            List<bool> LS = new List<bool>();
            foreach (EFaultType eFaultType in s_cTestFaultypesElementPhaseB)
            {
                LS.Clear();

                // Flags A, B, C, N: A is on for ABC and AB, B is always on, C is on for ABC and
                // BC, and N is off.
                LS.Add(eFaultType == EFaultType.BN || eFaultType == EFaultType.BC ? false : true);
                LS.Add(true);
                LS.Add(eFaultType == EFaultType.ABC || eFaultType == EFaultType.BC);

                LS.Add(false);

                this.SetTestCurrentsStatus(oInfo, eFaultType, LS);

               AddTestPoints(oInfo, cElementInfo,eFaultType);
            }

            SetDefaultPhaseElementFaultValues( oFunction.NominalVoltagePhN.CurrentValue, oFunction.NominalCurrent.CurrentValue);
        }

        private void SetPhaseCElementDefaultValues(EFaultType eElementFaultType, RelayFunctionDirectional oFunction)
        {
            ElementFaultInfoDirectional oInfo = (ElementFaultInfoDirectional)EnsureElementFaultInfo(eElementFaultType);
            DirectionalElementInfo cElementInfo = oFunction.GetElement(eElementFaultType);

            if (oInfo.TestPoints.Count > 0)
            {
                return;
            }

            List<bool> LS = new List<bool>();
            foreach (EFaultType eFaultType in s_cTestFaultypesElementPhaseC)
            {
                LS.Clear();

                // Flags A, B, C, N: A is on for ABC and CA, B for ABC and AB, C is always on, and
                // N is off.
                LS.Add(eFaultType == EFaultType.ABC || eFaultType == EFaultType.CA);
                LS.Add(eFaultType == EFaultType.CN || eFaultType == EFaultType.CA ? false : true);
                LS.Add(true);

                LS.Add(false);
     
                this.SetTestCurrentsStatus(oInfo, eFaultType, LS);

                AddTestPoints(oInfo, cElementInfo, eFaultType);
            }

            SetDefaultPhaseElementFaultValues(oFunction.NominalVoltagePhN.CurrentValue,oFunction.NominalCurrent.CurrentValue);
        }

        private void SetZeroSeqElementDefaultValues(EFaultType eElementFaultType, RelayFunctionDirectional oFunction)
        {
            ElementFaultInfoDirectional oInfo = (ElementFaultInfoDirectional)EnsureElementFaultInfo(eElementFaultType);
            DirectionalElementInfo cElementInfo = oFunction.GetElement(eElementFaultType);

            if (oInfo.TestPoints.Count > 0)
            {
                return;
            }

            List<bool> LS = new List<bool>();
            foreach (EFaultType eFaultType in s_cTestFaultypesElementZeroSeq)
            {
                bool isZeroSeqFault = eFaultType == EFaultType.ZeroSequence;
                bool isInputIn = cElementInfo?.OperatingQuantity == EDirOperatingQuantity.IN;
                bool isPolQtyVPorIP = cElementInfo?.PolarizingQuantity == EDirPolarizingQuantity.VP || cElementInfo?.PolarizingQuantity == EDirPolarizingQuantity.IP;

                LS.Clear();

                // With IN operation only the fourth flag is set, since the operating current comes
                // from the separate input. Otherwise the zero-sequence fault selects all three
                // phases, and each single-phase fault selects its own phase.
                if (isInputIn)
                {
                    LS.Add(false);
                    LS.Add(false);
                    LS.Add(false);
                    LS.Add(true);
                }
                else
                {
                    LS.Add(isZeroSeqFault || eFaultType == EFaultType.AN ? true : false);
                    LS.Add(isZeroSeqFault || eFaultType == EFaultType.BN ? true : false);
                    LS.Add(isZeroSeqFault || eFaultType == EFaultType.CN ? true : false);

                    LS.Add(false);
                }

                this.SetTestCurrentsStatus(oInfo, eFaultType, LS);

                AddTestPoints(oInfo, cElementInfo, eFaultType);
            }

            // The fault-value defaults depend on the element's operating and polarizing
            // quantities, so they are skipped when the function has no such element.
            if (cElementInfo != null)
            {
                this.SetDefaultZeroSeqElementTestValues(oFunction.NominalVoltagePhN.CurrentValue, oFunction.NominalCurrent.CurrentValue, cElementInfo.OperatingQuantity, cElementInfo.PolarizingQuantity);
            }
        }

        private void SetNegativeSeqElementDefaultValues(EFaultType eElementFaultType, RelayFunctionDirectional oFunction)
        {
            ElementFaultInfoDirectional oInfo = (ElementFaultInfoDirectional)EnsureElementFaultInfo(eElementFaultType);
            DirectionalElementInfo cElementInfo = oFunction.GetElement(eElementFaultType);

            if (oInfo.TestPoints.Count > 0)
            {
                return;
            }

            List<bool> LS = new List<bool>();
            foreach (EFaultType eFaultType in s_cTestFaultypesElementNegativeSeq)
            {
                LS.Clear();
                bool isNegativeSeqFault = eFaultType == EFaultType.NegativeSequence;
                bool isInputIn = cElementInfo?.OperatingQuantity == EDirOperatingQuantity.IN;
                EDirPolarizingQuantity? ePolQty = cElementInfo?.PolarizingQuantity;

                // With IN only the fourth flag is set. Otherwise the negative-sequence fault
                // selects all three phases, single-phase faults their own phase, and
                // phase-to-phase faults both faulted phases, for example B and C for BC.
                if (isInputIn)
                {
                    LS.Add(false);
                    LS.Add(false);
                    LS.Add(false);
                    LS.Add(true);
                }
                else
                {
                    LS.Add(isNegativeSeqFault || eFaultType == EFaultType.AN || eFaultType == EFaultType.AB || eFaultType == EFaultType.CA ? true : false);
                    LS.Add(isNegativeSeqFault || eFaultType == EFaultType.BN || eFaultType == EFaultType.BC || eFaultType == EFaultType.AB ? true : false);
                    LS.Add(isNegativeSeqFault || eFaultType == EFaultType.CN || eFaultType == EFaultType.BC || eFaultType == EFaultType.CA ? true : false);

                    LS.Add(false);
                }

                this.SetTestCurrentsStatus(oInfo, eFaultType, LS);

                AddTestPoints(oInfo, cElementInfo, eFaultType);
            }

            if(cElementInfo != null)
            {
                this.SetDefaultNegativeSeqElementTestValues(oFunction.NominalVoltagePhN.CurrentValue, oFunction.NominalCurrent.CurrentValue, cElementInfo.OperatingQuantity, cElementInfo.PolarizingQuantity);
            }
        }

        /// <summary>
        /// Adds the external sources after the default configuration is built: first an IN current
        /// source labelled at index 6, then a VP voltage or IP current source labelled at index 7
        /// when IN was added and at 6 otherwise. The labels are written to both the configuration
        /// and the Sources list.
        /// </summary>
        private void AddSourceForExternalInput()
        {
            if(this.UsesExternalOperatingCurrent)
            {
                this.AddSourceAtPin(ESource.Current, 11);
                this.m_oConfig.SourceConfigurations[6].ChannelID = this.Sources[6].ChannelID = "IN";
            }

            if(this.UsesExternalPolarizingCurrent || this.UsesExternalPolarizingVoltage)
            {
                this.AddSourceAtPin(this.UsesExternalPolarizingVoltage ? ESource.Voltage : ESource.Current, 8);
                this.m_oConfig.SourceConfigurations[this.UsesExternalOperatingCurrent ? 7 : 6].ChannelID = this.Sources[this.UsesExternalOperatingCurrent ? 7 : 6].ChannelID = this.UsesExternalPolarizingVoltage ? "VP" : "IP";
            }
        }

        /// <summary>
        /// Same as above but for one element type's own settings, so only that element's inputs are
        /// added when SetMaxSources reconfigures for a sequence fault.
        /// </summary>
        private void AddSourceForExternalInputForZSOrNSFault(EFaultType eElementFaultType)
        {
            if (this.IsExternalOperatingCurrent(eElementFaultType))
            {
                this.AddSourceAtPin(ESource.Current, 11);
                this.m_oConfig.SourceConfigurations[6].ChannelID = this.Sources[6].ChannelID = "IN";
            }

            if (this.IsExternalPolarizingCurrent(eElementFaultType) || this.IsExternalPolarizingVoltage(eElementFaultType))
            {
                int idxRemountedChannelPolarizingQuantity = this.IsExternalOperatingCurrent(eElementFaultType) ? 7 : 6;

                this.AddSourceAtPin(this.IsExternalPolarizingVoltage(eElementFaultType) ? ESource.Voltage : ESource.Current, 8);
                this.m_oConfig.SourceConfigurations[idxRemountedChannelPolarizingQuantity].ChannelID = this.Sources[idxRemountedChannelPolarizingQuantity].ChannelID = this.IsExternalPolarizingVoltage(eElementFaultType) ? "VP" : "IP";
            }
        }

        public override Image GetResultPlot(TestRun oTestRun, EFaultType eFaultType)
        {
            return null;
        }

        /// <summary>
        /// Draws the result plot of one test point from a run into an image, through a
        /// DirectionalPlot set to test-point usage.
        /// </summary>
        public Image GetResultPlot(TestRun oTestRun, EFaultType eFaultType, int iTestPointIndex)
        {
            DirectionalPlot fPlot = new DirectionalPlot { PlotUsage = DirectionalPlot.EPlotUsage.TestPoints };
            fPlot.ResyncTestPointsPlot(this, oTestRun, eFaultType, iTestPointIndex);
            return fPlot.GetPlotImage();
        }
        #endregion code to run the test
        #endregion protected methods
    }
}
