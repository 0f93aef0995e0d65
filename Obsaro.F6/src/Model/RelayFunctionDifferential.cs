/*
 * Models a differential protection function that keeps one differential fault spec with its
 * characteristic elements and a list of per-winding compensation settings, and publishes both to
 * the formula engine as named symbols. The plain factory builds an empty function. The relay-based
 * factory also adds the Id> and Id>> elements and two winding compensation settings, and fills in
 * default constants. Winding symbols look up their compensation setting by index each time they
 * are read. Element symbols are bound to the fault spec's G and GG elements, so they are rebuilt
 * after every element insert or removal and after deserialization. The plot helpers turn a
 * characteristic's rows into X/Y point lists for drawing the Ibias/Idiff and Ip/Is curves.
 */
using System;
using System.Collections.Generic;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Differential function built on the generic fault function, typed to DifferentialFaultSpec so
    /// m_cFaults holds differential fault specs.
    /// </summary>
    public class RelayFunctionDifferential : RelayFunctionFault<DifferentialFaultSpec>
    {
        /// <summary>
        /// Number of winding slots per winding-symbol kind; symbols wdg1 to wdg6 always exist, even
        /// when fewer compensation settings are present.
        /// </summary>
        private const int m_iWindings = 6;

        /// <summary>
        /// Shared setup run first by every other constructor through the this() chain, before any
        /// label, fault spec or element is added.
        /// </summary>
        private RelayFunctionDifferential()
        {
            // Gives the internally-compensated holder the fixed symbol name "YdSqr3Comp" in
            // formulas.
            m_oInternallyCompensated.SetFixedSymbol("YdSqr3Comp");
            // Registers the function's own holders and the compensation-setting collection in this
            // function's FormulaContext so formulas can reach them; the winding and element pseudo
            // symbols are registered later, when they are created.
            FormulaContextSupport.SetContexts(FormulaContext, m_oReferenceCurrent, m_oConstantA, m_oConstantB, m_oConstantC, m_oAbsMinTolerance,
                                              m_oAbsTimeTolerance, m_oWindingNo, m_oInternallyCompensated, m_oId1puTap, m_oId2puTap, this.CompensationSettings);
            // The absolute minimum tolerance holds a primary/secondary value, so it gets the
            // current converter for switching between the two.
            m_oAbsMinTolerance.PSConverter = Converters.CurrentConverter;
        }

        /// <summary>
        /// Builds a function with one empty fault spec and the winding symbols, but with no
        /// elements and no compensation settings.
        /// </summary>
        public static RelayFunctionDifferential Create(string sLabel)
        {
            return new RelayFunctionDifferential(sLabel);
        }

        /// <summary>
        /// The fault spec is added before SetSymbols so DifferentialFault is non-null from here on;
        /// element symbols are not built here and stay null until an element is inserted or the
        /// object is deserialized.
        /// </summary>
        private RelayFunctionDifferential(string sLabel)
            : this()
        {
            Label = sLabel;
            m_cFaults.Add(new DifferentialFaultSpec());
            // Back-reference so the spec can reach its owning function.
            m_cFaults[0].ParentFunction = this;
            SetSymbols();
        }

        /// <summary>
        /// Creates the differential function, initializes it and then adds two new differential elements (Id&gt; and Id&gt;&gt;).
        /// </summary>
        /// <param name="sLabel">The differential function label.</param>
        /// <param name="oRelay">The parent relay object. This will be used to set certain parameters.</param>
        /// <returns>The new differential function.</returns>
        public static RelayFunctionDifferential Create(string sLabel, Relay oRelay)
        {
            // Relay-based factory: the relay supplies the manufacturer family, the characteristic
            // lookup and the nominal current and CT ratio defaults.
            return new RelayFunctionDifferential(sLabel, oRelay);
        }

        private RelayFunctionDifferential(string sLabel, Relay oRelay)
            : this(sLabel)
        {
            // With an empty element list the Id> element goes to index 0; the Id>> call then sees
            // exactly one element and goes to index 1, so the list ends as [Id>, Id>>].
            this.InsertNewElement(false, oRelay); //Id>
            this.InsertNewElement(true, oRelay); //Id>>

            //Add two new winding compensation settings
            double dNominalCurrent = oRelay.NominalCurrent.CurrentValue;
            // Read once, so both compensation settings start from the same CT ratio.
            double dCTRatio = oRelay.DefaultCTRatio.RatioValue;

            // Two settings mean NbrOfWdgs reads 2 and the wdg3 to wdg6 symbols report inactive
            // until more settings are added.
            CompensationSettings.Add(new CompensationSetting(dNominalCurrent, dCTRatio, EWinding.Winding1));
            CompensationSettings.Add(new CompensationSetting(dNominalCurrent, dCTRatio, EWinding.Winding2));

            // Default constants: reference current 1, a = b = 1 and c = 2, i.e. the
            // (a*|Ip|+b*|Is|)/c bias form starts as the plain average of |Ip| and |Is|.
            m_oInternallyCompensated.CurrentValue = true;
            m_oReferenceCurrent.CurrentValue = 1;
            m_oConstantA.CurrentValue = m_oConstantB.CurrentValue = 1;
            m_oConstantC.CurrentValue = 2;
            m_oConstantA.Formula = m_oConstantB.Formula = m_oConstantC.Formula = string.Empty;
        }
        #region Symbol Initialization

        /// <summary>
        /// These holders are readonly and the public setters copy into them with CopyFrom, so the
        /// instances registered in FormulaContext by the constructor stay the ones that formulas
        /// see.
        /// </summary>
        private readonly FormulaHolder<double> m_oReferenceCurrent = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oConstantA = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oConstantB = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oConstantC = new FormulaHolder<double>();
        /// <summary>
        /// Holds a value that can be shown as primary or secondary, converted with the current
        /// converter set in the constructor.
        /// </summary>
        private readonly FormulaHolderPriSec m_oAbsMinTolerance = new FormulaHolderPriSec();
        private readonly FormulaHolderTime m_oAbsTimeTolerance = new FormulaHolderTime();
        private readonly FormulaHolder<int> m_oWindingNo = new FormulaHolder<int>();
        private readonly FormulaHolder<bool> m_oInternallyCompensated = new FormulaHolder<bool>();
        private readonly FormulaHolder<double> m_oId1puTap = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oId2puTap = new FormulaHolder<double>();

        /// <summary>
        /// One slot per winding for each symbol kind, filled by CreateWindingSymbols; each
        /// SetSymbols call overwrites every slot with a new holder.
        /// </summary>
        private WindingCTPrimaryCurrent[] m_aoWindingCTPrimaryCurrent = new WindingCTPrimaryCurrent[m_iWindings];
        private WindingNominalCurrent[] m_aoWindingNominalCurrent = new WindingNominalCurrent[m_iWindings];
        private WindingRatioCompensation[] m_aoWindingRatioCompensation = new WindingRatioCompensation[m_iWindings];
        private WindingTapSettingPerUnit[] m_aoWindingTapSettingPerUnit = new WindingTapSettingPerUnit[m_iWindings];
        private WindingTapSettingPrimary[] m_aoWindingTapSettingPrimary = new WindingTapSettingPrimary[m_iWindings];
        private WindingTapSettingSecondary[] m_aoWindingTapSettingSecondary = new WindingTapSettingSecondary[m_iWindings];
        private WindingVectorGroup[] m_aoWindingVectorGroup = new WindingVectorGroup[m_iWindings];
        private WindingPhaseShift[] m_aoWindingPhaseShift = new WindingPhaseShift[m_iWindings];
        private WindingZeroSequenceTrap[] m_aoWindingZeroSequenceTrap = new WindingZeroSequenceTrap[m_iWindings];
        private WindingClockNumber[] m_aoWindingClockNumber = new WindingClockNumber[m_iWindings];
        private WindingPhaseInjFactor[] m_aoWindingPhaseInjFactor = new WindingPhaseInjFactor[m_iWindings];

        /// <summary>
        /// Publishes "NbrOfWdgs" as the live count of compensation settings.
        /// </summary>
        private class WindingCountFormulaHolder : PseudoFormulaHolder<int, RelayFunctionDifferential>
        {
            public WindingCountFormulaHolder(RelayFunctionDifferential src)
                : base("NbrOfWdgs", src)
            {
            }

            /// <summary>
            /// Empty because the count comes from the collection size, not from other formula
            /// holders.
            /// </summary>
            public override List<FormulaHolderBase> Dependencies
            {
                get { return new List<FormulaHolderBase>(); }
            }

            public override int CurrentValue
            {
                // Reads 0 when no source function is attached; otherwise adding or removing a
                // compensation setting changes the value at once.
                get { return DataSource != null ? DataSource.CompensationSettings.Count : 0; }
            }
        }

        /// <summary>
        /// Resolves a winding's compensation setting by index each time it is read, so a symbol
        /// created before the settings exist, or kept across list changes, still points at whatever
        /// setting is at that index.
        /// </summary>
        private class CompensationSettingAccessor
        {
            public CompensationSettingAccessor(RelayFunctionDifferential oRFD, int iSettingNum)
            {
                m_oRFD = oRFD;
                m_iSettingNum = iSettingNum;
            }

            public CompensationSetting CompSetting
            {
                get
                {
                    // Past the end of the list it returns null; for example with two settings,
                    // index 2 (wdg3) gives null and its symbols turn inactive.
                    return m_iSettingNum < m_oRFD.CompensationSettings.Count ?
                                                    m_oRFD.CompensationSettings[m_iSettingNum] : null;
                }
            }

            private readonly RelayFunctionDifferential m_oRFD;
            private readonly int m_iSettingNum;
        }

        /// <summary>
        /// Serialized as a compensation-settings list; the winding symbols reach this collection
        /// through their accessors, not through copies.
        /// </summary>
        [XmlArray("compensation-settings")]
        [XmlArrayItem("compensation-setting")]
        public FormulaOwnerCollection<CompensationSetting> CompensationSettings { get; } = new FormulaOwnerCollection<CompensationSetting>();

        /// <summary>
        /// Base for all winding symbols: binds a symbol name to a winding accessor and ties
        /// activity to that winding having a setting.
        /// </summary>
        private abstract class CompSettingPseudoFormula<T> : PseudoFormulaHolder<T, CompensationSettingAccessor>
        {
            protected CompSettingPseudoFormula(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public override bool IsActive
            {
                // Active only when the accessor exists and its index is within the current
                // compensation-settings count.
                get { return DataSource != null && DataSource.CompSetting != null; }
            }
        }

        /// <summary>
        /// Exposes the winding's CT primary current; the setting's own holder is listed as the
        /// single dependency while active.
        /// </summary>
        private class WindingCTPrimaryCurrent : CompSettingPseudoFormula<double>
        {
            private WindingCTPrimaryCurrent(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public static WindingCTPrimaryCurrent Create(string sSymbol, CompensationSettingAccessor oCSA)
            {
                return new WindingCTPrimaryCurrent(sSymbol, oCSA);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    return IsActive ?
                        new List<FormulaHolderBase> { DataSource.CompSetting.CTPrimaryCurrent } :
                        new List<FormulaHolderBase>();
                }
            }

            public override double CurrentValue
            {
                get
                {
                    // The double.MinValue sentinel is returned only when the accessor itself is
                    // null; IsActive is what reports whether a setting sits at this index.
                    return DataSource?.CompSetting.CTPrimaryCurrent.CurrentValue ?? double.MinValue;
                }
            }
        }

        /// <summary>
        /// Exposes the winding's nominal current, with the same active, dependency and sentinel
        /// rules as the CT primary symbol.
        /// </summary>
        private class WindingNominalCurrent : CompSettingPseudoFormula<double>
        {
            private WindingNominalCurrent(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public static WindingNominalCurrent Create(string sSymbol, CompensationSettingAccessor oCSA)
            {
                return new WindingNominalCurrent(sSymbol, oCSA);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    return IsActive ? new List<FormulaHolderBase> { DataSource.CompSetting.NominalCurrent } :
                        new List<FormulaHolderBase>();
                }
            }

            public override double CurrentValue
            {
                get
                {
                    return DataSource?.CompSetting.NominalCurrent.CurrentValue ?? double.MinValue;
                }
            }
        }

        /// <summary>
        /// Exposes the winding's ratio compensation value.
        /// </summary>
        private class WindingRatioCompensation : CompSettingPseudoFormula<double>
        {
            private WindingRatioCompensation(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public static WindingRatioCompensation Create(string sSymbol, CompensationSettingAccessor oCSA)
            {
                return new WindingRatioCompensation(sSymbol, oCSA);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    return IsActive ? new List<FormulaHolderBase> { DataSource.CompSetting.RatioCompensation } :
                        new List<FormulaHolderBase>();
                }
            }

            public override double CurrentValue
            {
                get
                {
                    return DataSource?.CompSetting.RatioCompensation.CurrentValue ?? double.MinValue;
                }
            }
        }

        /// <summary>
        /// Exposes the winding's per-unit tap setting.
        /// </summary>
        private class WindingTapSettingPerUnit : CompSettingPseudoFormula<double>
        {
            private WindingTapSettingPerUnit(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public static WindingTapSettingPerUnit Create(string sSymbol, CompensationSettingAccessor oCSA)
            {
                return new WindingTapSettingPerUnit(sSymbol, oCSA);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    return IsActive ? new List<FormulaHolderBase> { DataSource.CompSetting.TapSettingPu } :
                        new List<FormulaHolderBase>();
                }
            }

            public override double CurrentValue
            {
                get
                {
                    return DataSource?.CompSetting.TapSettingPu.CurrentValue ?? double.MinValue;
                }
            }
        }

        /// <summary>
        /// Exposes the winding's tap setting in primary amperes.
        /// </summary>
        private class WindingTapSettingPrimary : CompSettingPseudoFormula<double>
        {
            private WindingTapSettingPrimary(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public static WindingTapSettingPrimary Create(string sSymbol, CompensationSettingAccessor oCSA)
            {
                return new WindingTapSettingPrimary(sSymbol, oCSA);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    return IsActive ? new List<FormulaHolderBase> { DataSource.CompSetting.TapSettingPrimary } :
                        new List<FormulaHolderBase>();
                }
            }

            public override double CurrentValue
            {
                get
                {
                    return DataSource?.CompSetting.TapSettingPrimary.CurrentValue ?? double.MinValue;
                }
            }
        }

        /// <summary>
        /// Exposes the winding's tap setting in secondary amperes.
        /// </summary>
        private class WindingTapSettingSecondary : CompSettingPseudoFormula<double>
        {
            private WindingTapSettingSecondary(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public static WindingTapSettingSecondary Create(string sSymbol, CompensationSettingAccessor oCSA)
            {
                return new WindingTapSettingSecondary(sSymbol, oCSA);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    return IsActive ? new List<FormulaHolderBase> { DataSource.CompSetting.TapSettingSecondary } :
                        new List<FormulaHolderBase>();
                }
            }

            public override double CurrentValue
            {
                get
                {
                    return DataSource?.CompSetting.TapSettingSecondary.CurrentValue ?? double.MinValue;
                }
            }
        }

        /// <summary>
        /// Exposes the winding's vector group text, with an empty string as the sentinel when there
        /// is no accessor.
        /// </summary>
        private class WindingVectorGroup : CompSettingPseudoFormula<string>
        {
            private WindingVectorGroup(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public static WindingVectorGroup Create(string sSymbol, CompensationSettingAccessor oCSA)
            {
                return new WindingVectorGroup(sSymbol, oCSA);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    return IsActive ? new List<FormulaHolderBase> { DataSource.CompSetting.VectorGroup } :
                        new List<FormulaHolderBase>();
                }
            }

            public override string CurrentValue
            {
                get
                {
                    return DataSource?.CompSetting.VectorGroup.CurrentValue ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Exposes the winding's phase shift as an int, with int.MinValue as the sentinel.
        /// </summary>
        private class WindingPhaseShift : CompSettingPseudoFormula<int>
        {
            private WindingPhaseShift(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public static WindingPhaseShift Create(string sSymbol, CompensationSettingAccessor oCSA)
            {
                return new WindingPhaseShift(sSymbol, oCSA);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    return IsActive ? new List<FormulaHolderBase> { DataSource.CompSetting.PhaseShift } :
                        new List<FormulaHolderBase>();
                }
            }

            public override int CurrentValue
            {
                get
                {
                    return DataSource?.CompSetting.PhaseShift.CurrentValue ?? int.MinValue;
                }
            }
        }

        /// <summary>
        /// Exposes the winding's zero-sequence trap setting as text.
        /// </summary>
        private class WindingZeroSequenceTrap : CompSettingPseudoFormula<string>
        {
            private WindingZeroSequenceTrap(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public static WindingZeroSequenceTrap Create(string sSymbol, CompensationSettingAccessor oCSA)
            {
                return new WindingZeroSequenceTrap(sSymbol, oCSA);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    return IsActive ? new List<FormulaHolderBase> { DataSource?.CompSetting.ZeroSeqTrap } :
                        new List<FormulaHolderBase>();
                }
            }

            public override string CurrentValue
            {
                get
                {
                    return DataSource?.CompSetting.ZeroSeqTrap.CurrentValue ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Derived symbol: the clock number is worked out from the vector group text each time the
        /// value is read.
        /// </summary>
        private class WindingClockNumber : CompSettingPseudoFormula<int>
        {
            private WindingClockNumber(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public static WindingClockNumber Create(string sSymbol, CompensationSettingAccessor oCSA)
            {
                return new WindingClockNumber(sSymbol, oCSA);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                // Lists no dependencies, even though the value is taken from the vector group.
                get { return new List<FormulaHolderBase>(); }
            }

            public override int CurrentValue
            {
                get
                {
                    string sVectorGroup = DataSource?.CompSetting.VectorGroup.CurrentValue;
                    // A non-null vector group goes through VectorGroupCompensation, which yields
                    // the clock number; with no accessor, int.MinValue is returned.
                    return sVectorGroup != null ? VectorGroupCompensation.GetVectorCompValue(sVectorGroup).ClockNumber : int.MinValue;
                }
            }
        }

        /// <summary>
        /// Derived symbol giving the single-phase injection factor for the winding's vector group.
        /// </summary>
        private class WindingPhaseInjFactor : CompSettingPseudoFormula<double>
        {
            private WindingPhaseInjFactor(string sSymbol, CompensationSettingAccessor oCSA)
                : base(sSymbol, oCSA)
            {
            }

            public static WindingPhaseInjFactor Create(string sSymbol, CompensationSettingAccessor oCSA)
            {
                return new WindingPhaseInjFactor(sSymbol, oCSA);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get { return new List<FormulaHolderBase>(); }
            }

            public override double CurrentValue
            {
                get
                {
                    string sVectorGroup = DataSource?.CompSetting.VectorGroup.CurrentValue;
                    // Same lookup as the clock number but takes PhaseInjectionFactor, with
                    // double.MinValue when there is no vector group.
                    return sVectorGroup != null ? VectorGroupCompensation.GetVectorCompValue(sVectorGroup).PhaseInjectionFactor : double.MinValue;
                }
            }
        }

        /// <summary>
        /// Builds the winding-count symbol plus 11 kinds × 6 windings = 66 winding symbols, each
        /// tied to FormulaContext. Runs on construction and again after deserialization.
        /// </summary>
        private void SetSymbols()
        {
            (new WindingCountFormulaHolder(this)).SetContext(FormulaContext);
            // Each line passes a name suffix, the slot array and the factory; for example "CTpri"
            // yields wdg1CTpri to wdg6CTpri.
            CreateWindingSymbols<WindingCTPrimaryCurrent, double>("CTpri", ref m_aoWindingCTPrimaryCurrent, WindingCTPrimaryCurrent.Create);
            CreateWindingSymbols<WindingNominalCurrent, double>("In", ref m_aoWindingNominalCurrent, WindingNominalCurrent.Create);
            CreateWindingSymbols<WindingRatioCompensation, double>("RatioComp", ref m_aoWindingRatioCompensation, WindingRatioCompensation.Create);
            CreateWindingSymbols<WindingTapSettingPerUnit, double>("TapPu", ref m_aoWindingTapSettingPerUnit, WindingTapSettingPerUnit.Create);
            CreateWindingSymbols<WindingTapSettingPrimary, double>("AmpsPri", ref m_aoWindingTapSettingPrimary, WindingTapSettingPrimary.Create);
            CreateWindingSymbols<WindingTapSettingSecondary, double>("AmpsSec", ref m_aoWindingTapSettingSecondary, WindingTapSettingSecondary.Create);
            CreateWindingSymbols<WindingVectorGroup, string>("VectorComp", ref m_aoWindingVectorGroup, WindingVectorGroup.Create);
            CreateWindingSymbols<WindingPhaseShift, int>("PhaseShift", ref m_aoWindingPhaseShift, WindingPhaseShift.Create);
            CreateWindingSymbols<WindingZeroSequenceTrap, string>("ZsTrap", ref m_aoWindingZeroSequenceTrap, WindingZeroSequenceTrap.Create);
            // Suffixes starting with an underscore give names such as wdg1_ClockNbr and
            // wdg1_1PhInjFactor.
            CreateWindingSymbols<WindingClockNumber, int>("_ClockNbr", ref m_aoWindingClockNumber, WindingClockNumber.Create);
            CreateWindingSymbols<WindingPhaseInjFactor, double>("_1PhInjFactor", ref m_aoWindingPhaseInjFactor, WindingPhaseInjFactor.Create);
        }

        /// <summary>
        /// Rebinds the four element symbols: tld2dif1 and Id2puTap to the fault spec's IdGG
        /// element, tldif1 and Id1puTap to its IdG element. Requires DifferentialFault to be
        /// non-null.
        /// </summary>
        private void SetElementSymbols()
        {
            // New holders are created on each call so each one captures the element the spec
            // reports now, not one that has since been replaced or removed.
            m_oUnbiasedDiffOperatingTime = new OperatingDiffPseudoFormula("tld2dif1", DifferentialFault.IdGGElement);
            m_oUnbiasedDiffCurrent = new DiffCurrentPseudoFormula("Id2puTap", DifferentialFault.IdGGElement);
            FormulaContextSupport.SetContexts(FormulaContext, m_oUnbiasedDiffOperatingTime, m_oUnbiasedDiffCurrent);

            m_oBiasedDiffOperatingTime = new OperatingDiffPseudoFormula("tldif1", DifferentialFault.IdGElement);
            m_oBiasedDiffCurrent = new DiffCurrentPseudoFormula("Id1puTap", DifferentialFault.IdGElement);
            FormulaContextSupport.SetContexts(FormulaContext, m_oBiasedDiffOperatingTime, m_oBiasedDiffCurrent);
        }

        /* The formula for the differential equations is different when there are biased and unbiased elements.
         * They are both expressions but for unbiased elements they become constant expressions with Id2pu and
         * they have different operating times as well (tld2dif1 below). The two pseudo formulas below are used
         * to handle this. */
        private class OperatingDiffPseudoFormula : PseudoFormulaHolder<double, DifferentialCharacteristicElement>
        {
            /// <summary>
            /// Exposes an element's operating time (DiffTime) as a formula symbol.
            /// </summary>
            public OperatingDiffPseudoFormula(string sSymbol, DifferentialCharacteristicElement oElement) 
                : base(sSymbol, oElement)
            { }

            /// <summary>
            /// When no element is bound, the list holds one null entry rather than being empty.
            /// </summary>
            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    return new List<FormulaHolderBase>
                    {
                        DataSource?.DiffTime
                    };
                }
            }

            public override double CurrentValue
            {
               get
                {
                    DifferentialCharacteristicElement oDiffCharElem = DataSource;
                    // Gives the element's DiffTime value, or double.MinValue when no element is
                    // bound.
                    return oDiffCharElem != null ? oDiffCharElem.DiffTime.CurrentValue : double.MinValue;
                }
            }

            public override bool IsActive
            {
                get { return DataSource != null; }
            }
        }

        /// <summary>
        /// Exposes an element's pickup differential current (DiffCurrent) as a formula symbol.
        /// </summary>
        private class DiffCurrentPseudoFormula : PseudoFormulaHolder<double, DifferentialCharacteristicElement>
        {
            public DiffCurrentPseudoFormula(string sSymbol, DifferentialCharacteristicElement oElement) 
                : base(sSymbol, oElement)
            { }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    // As with the operating-time symbol, a missing element leaves a single null
                    // entry in this list.
                    return new List<FormulaHolderBase>
                    {
                        DataSource?.DiffCurrent
                    };
                }
            }

            public override double CurrentValue
            {
                get
                {
                    // double.MinValue is the sentinel when the spec has no element of this kind.
                    return DataSource != null ? DataSource.DiffCurrent.CurrentValue : double.MinValue;
                }
            }

            public override bool IsActive
            {
                get { return DataSource != null; }
            }
        }
        #endregion

        #region Associated Symbol Variables
        /// <summary>
        /// Set only by SetElementSymbols; null on a function built by the label-only factory until
        /// an element is inserted.
        /// </summary>
        private OperatingDiffPseudoFormula m_oBiasedDiffOperatingTime;
        private OperatingDiffPseudoFormula m_oUnbiasedDiffOperatingTime;
        private DiffCurrentPseudoFormula m_oBiasedDiffCurrent;
        private DiffCurrentPseudoFormula m_oUnbiasedDiffCurrent;
        #endregion

        /// <summary>
        /// The winding and element symbols live in private fields and are not part of the XML, so
        /// after the base fix-up they are rebuilt against the loaded settings and elements.
        /// </summary>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);
            // Winding symbols first; element symbols next, which needs the deserialized fault spec
            // to be present.
            SetSymbols();
            SetElementSymbols();
        }

        /// <summary>
        /// Fills every slot of the given array with a symbol for winding i+1, built by the supplied
        /// factory.
        /// </summary>
        private void CreateWindingSymbols<T, TRet>(string sName, ref T[] formulas,
            Func<string, CompensationSettingAccessor, T> ctor)
            where T : PseudoFormulaHolder<TRet, CompensationSettingAccessor>
        {
            for (int i = 0; i < m_iWindings; i++)
            {
                // The format string has no placeholders, so this is plain concatenation: i = 0
                // with "In" gives "wdg1In", i = 5 gives "wdg6In".
                string symb = string.Format("wdg" + (i + 1)) + sName;
                // Each symbol gets its own accessor holding index i, so the wdg1 symbols read
                // CompensationSettings[0].
                formulas[i] = ctor(symb, new CompensationSettingAccessor(this, i));
                formulas[i].SetContext(FormulaContext);
            }
        }

        /// <summary>
        /// Relay-driven defaults, applied after the base class sets its own parameters.
        /// </summary>
        protected override void InitializeParameters(Relay oRelay)
        {
            base.InitializeParameters(oRelay);

            // Default absolute tolerances: 0.01 for minimum current and 30 for time, in each
            // holder's own units.
            m_oAbsMinTolerance.CurrentValue = 0.01;
            m_oAbsTimeTolerance.CurrentValue = 30;

            // Default setting for the multi-iop.
            IBiasEquation = EBiasEquation.AbsIpIsABC;
        }

        #region Faults
        /// <summary>
        /// Empty on purpose, so this step adds no fault spec beyond the one created in the label
        /// constructor.
        /// </summary>
        public override void InitializeFaults()
        {
            //Called from RF, DifferentialFaultSpec created in constructor
        }

        /// <summary>
        /// Serialized as the faults list; this is the same m_cFaults collection, so edits through
        /// it change the live specs.
        /// </summary>
        [XmlArray("faults")]
        [XmlArrayItem("fault")]
        public FormulaOwnerCollection<DifferentialFaultSpec> DifferentialFaults
        {
            get
            {
                // Returns the collection itself, not a copy.
                return m_cFaults;
            }
        }

        /// <summary>
        /// Not serialized; it is a view onto the first spec in DifferentialFaults.
        /// </summary>
        [XmlIgnore]
        public DifferentialFaultSpec DifferentialFault
        {
            get
            {
                // Null when there are no specs. InsertNewElement, RemoveElementAt and
                // SetElementSymbols use it without a null check, so they require at least one
                // spec.
                return m_cFaults.Count > 0 ? m_cFaults[0] : null;
            }
        }
        #endregion

        #region Properties
        public override string Category
        {
            // Fixed category name for this function.
            get { return "Differential"; }
        }

        /// <summary>
        /// Gets and sets the function type for Differential.
        /// </summary>
        [XmlAttribute("function-type"), DefaultValue(EFunctionType.None)]
        public override EFunctionType FunctionType
        {
            // Always Differential whatever was stored; since this never equals the None default,
            // the attribute is always written.
            get { return EFunctionType.Differential; }
            // Assignments, including those during deserialization, are ignored.
            set { }
        }

        /// <summary>
        /// Gets and sets the current value, expression and active setting for the
        /// reference current symbol.
        /// </summary>
        [XmlElement("reference-current")]
        public FormulaHolder<double> ReferenceCurrent
        {
            get { return m_oReferenceCurrent; }
            // Copies into the existing holder instead of replacing it, so the holder registered in
            // FormulaContext keeps the new value.
            set { m_oReferenceCurrent.CopyFrom(value); }
        }

        /// <summary>
        /// Chooses the bias formula; set to AbsIpIsABC by InitializeParameters, and text forms map
        /// to it through AsIBiasEquation.
        /// </summary>
        [XmlAttribute("Ibias-equation")]
        public EBiasEquation IBiasEquation { get; set; }

        /// <summary>
        /// Gets and sets the current value, expression and active setting for the
        /// constant A symbol.
        /// </summary>
        [XmlElement("constant-a")]
        public FormulaHolder<double> ConstantA
        {
            get { return m_oConstantA; }
            // Same copy-into-place rule as ReferenceCurrent.
            set { m_oConstantA.CopyFrom(value); }
        }

        /// <summary>
        /// Gets and sets the current value, expression and active setting for the
        /// constant B symbol.
        /// </summary>
        [XmlElement("constant-b")]
        public FormulaHolder<double> ConstantB
        {
            get { return m_oConstantB; }
            set { m_oConstantB.CopyFrom(value); }
        }

        /// <summary>
        /// Gets and sets the current value, expression and active setting for the
        /// constant C symbol.
        /// </summary>
        [XmlElement("constant-c")]
        public FormulaHolder<double> ConstantC
        {
            get { return m_oConstantC; }
            set { m_oConstantC.CopyFrom(value); }
        }

        /// <summary>
        /// Gets and sets the current value, expression and active setting for the
        /// number-of-phases symbol.
        /// </summary>
        [XmlAttribute("number-of-phases")]
        public EPhases NumberOfPhases { get; set; }

        /// <summary>
        /// Default normal display units for iOP tap setting.   Power, Current, etc.
        /// </summary>
        [XmlAttribute("tap-setting-in")]
        public EDisplayUnitsPriSec TapSettingIn { get; set; }

        /// <summary>
        /// Gets and sets the number of windings, wdgN, as the expression equivalent.
        /// </summary>
        [XmlElement("winding-no")]
        public FormulaHolder<int> WindingNo
        {
            get { return m_oWindingNo; }
            // Set separately from the NbrOfWdgs symbol, which always follows the
            // compensation-settings count.
            set { m_oWindingNo.CopyFrom(value); }
        }

        /// <summary>
        /// Gets and sets the current value, expression and active setting for the
        /// interally-compensated symbol.
        /// </summary>
        [XmlElement("interally-compensated")]
        public FormulaHolder<bool> InternallyCompensated
        {
            get { return m_oInternallyCompensated; }
            // Copy-into-place keeps the fixed YdSqr3Comp symbol set in the constructor.
            set { m_oInternallyCompensated.CopyFrom(value); }
        }

        /// <summary>
        /// Gets and sets the current value, expression and active setting for the
        /// absolute-minimum-tolerance symbol.
        /// </summary>
        [XmlElement("absolute-minimum-tolerance")]
        public FormulaHolderPriSec AbsMinCurrentTolerance
        {
            get { return m_oAbsMinTolerance; }
            // The copy keeps the holder that already carries the current converter.
            set { m_oAbsMinTolerance.CopyFrom(value); }
        }

        /// <summary>
        /// Gets and sets the current value, expression and active setting for the
        /// time-absolute-minimum-tolerance symbol.
        /// </summary>
        [XmlElement("time-absolute-minimum-tolerance")]
        public FormulaHolderTime AbsMinTimeTolerance
        {
            get { return m_oAbsTimeTolerance; }
            // Copy-into-place, as for the other holder properties.
            set { m_oAbsTimeTolerance.CopyFrom(value); }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Inserts a new differential element to the list. This is way this should be done
        /// if for example a new element is to be inserted to a differential element that is
        /// readonly.
        /// </summary>
        /// <param name="oRelay">The parent relay, from which the characteristics are obtained.
        /// Could probably be the relay in the library.</param>
        public void InsertNewElement(bool bIsIdGGT, Relay oRelay)
        {
            //The first tolerance and diff. time values are inserted to the front of the
            //list so the order of insertion is: Id>>, Id>.
            DifferentialCharacteristicElement eDiffElement = new DifferentialCharacteristicElement
            {
                Label = bIsIdGGT ? "Id>>" : "Id>",
                ElementType = bIsIdGGT ? EDiffElement.Unbiased : EDiffElement.Biased,
                Family = oRelay.OldNameplates.Relay.Manufacturer,
                Characteristic = !bIsIdGGT ? GetFirstCharacteristicFromLibrary(oRelay.OldNameplates.Relay.Manufacturer) : null
            };

            // Id>> goes to index 1 only when exactly one element exists; in every other case the
            // new element goes to the front. Examples: [Id>] plus Id>> gives [Id>, Id>>]; an empty
            // list plus Id>> gives [Id>>]. Only the biased Id> gets a library characteristic,
            // looked up by the relay manufacturer's family.
            int iPos = (bIsIdGGT && DifferentialFault.DifferentialElements.Count == 1) ? 1 : 0;

            ((TolerancesPercent)eDiffElement.AmplitudeTolerances).Minus.CurrentValue = ((TolerancesPercent)eDiffElement.AmplitudeTolerances).Plus.CurrentValue = 0;
            ((TolerancesPercent)eDiffElement.TimeTolerances).Minus.CurrentValue = ((TolerancesPercent)eDiffElement.TimeTolerances).Plus.CurrentValue = 10;
            // The tolerance lines above cast to TolerancesPercent, so the element's tolerances
            // must be of that type; amplitude is set to ±0 and time to ±10. Unbiased Id>> then
            // gets pickup 1 and time 10, and biased Id> gets 0.05 and 50.
            if (bIsIdGGT)
            {
                eDiffElement.DiffCurrent.CurrentValue = 1;
                eDiffElement.DiffTime.CurrentValue = 10;
            }
            else
            {
                eDiffElement.DiffCurrent.CurrentValue = 0.05;
                eDiffElement.DiffTime.CurrentValue = 50;
            }

            // The element is placed first and its ParentSpec set, then the symbols are rebuilt
            // last so the IdG and IdGG lookups see the new element.
            DifferentialFault.DifferentialElements.Insert(iPos, eDiffElement);
            eDiffElement.ParentSpec = DifferentialFault;
            this.SetElementSymbols();
        }

        #region Characteristics

        /// <summary>
        /// Linear scan of the shared characteristics library that returns the first differential
        /// characteristic in the given family, or null when none matches.
        /// </summary>
        private DifferentialCharacteristic GetFirstCharacteristicFromLibrary(string sFamily)
        {
            foreach (Characteristic oCharacteristic in DeviceFunctionBase.CharacteristicsLibrary.Characteristics)
            {
                if (oCharacteristic.IsInFamily(sFamily) &&
                    oCharacteristic.CharacteristicFunction == ECharacteristic.Differential)
                {
                    // The cast relies on library entries flagged as differential being
                    // DifferentialCharacteristic instances.
                    return (DifferentialCharacteristic)oCharacteristic;
                }
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Static lists shared by every instance; ElementFaultTypes hands out the list itself.
        /// </summary>
        private static readonly List<EFaultType> s_cSinglePhaseElementFaultTypes = new List<EFaultType>
        {
            EFaultType.PhaseA,
            EFaultType.PhaseB,
            EFaultType.PhaseC
        };

        private static readonly List<EFaultType> s_cThreePhaseElementFaultTypes = new List<EFaultType>
        {
            EFaultType.PhaseA,
            EFaultType.PhaseB,
            EFaultType.PhaseC,
            EFaultType.ThreePhase
        };

        [XmlIgnore]
        public override List<EFaultType> ElementFaultTypes
        {
            // Only EPhases.Single gives the three single-phase types; any other value adds
            // ThreePhase.
            get { return NumberOfPhases == EPhases.Single ? s_cSinglePhaseElementFaultTypes : s_cThreePhaseElementFaultTypes; }
        }

        public bool HasDifferentialElements
        {
            // Safe when there is no fault spec: reports false instead of throwing.
            get { return (DifferentialFault != null) && (DifferentialFault.DifferentialElements.Count > 0); }
        }

        public static EBiasEquation AsIBiasEquation(string s)
        {
            // Exact, case- and space-sensitive match: "MAX(|Ip|,|Is|)" gives MaxIpIs, while
            // "max(|Ip|,|Is|)" or any unlisted text gives Unknown.
            switch (s)
            {
                case "(a*|Ip|+b*|Is|)/c":
                    return EBiasEquation.AbsIpIsABC;
                case "(a*Ip-b*Is)/c":
                    return EBiasEquation.PhasorIpIsABC;
                case "MAX(|Ip|,|Is|)":
                    return EBiasEquation.MaxIpIs;
                case "MIN(|Ip|,|Is|)":
                    return EBiasEquation.MinIpIs;
                case "Sqrt(|Ip|*|Is|*cos Alpha)":
                    return EBiasEquation.SqrtAbstIpIsCosA;
                case "(a*|Ip*Is|)^c":
                    return EBiasEquation.AIpIsPowerC;
                case "(|Ip|+|Is|-Idiff)/2":
                    return EBiasEquation.AbsIpIsIdiff2;
                default:
                    return EBiasEquation.Unknown;
            }
        }

        /// <summary>
        /// Gets the plot points in Ibias and Idiff of the secondary amps that is used to plot the DiffPlot graph. 
        /// </summary>
        /// <param name="oCharacteristic">The differential characteristic of which the plot points are needed.</param>
        /// <param name="cGraphPointX">The x axis values. That is bias current.</param>
        /// <param name="cGraphPointY">The y axis values. That is differential current.</param>
        /// <param name="cIbiasIp">The x axis values.Given,in terms of primary amperes.</param>
        /// <param name="cIdiffIs">The y axis values.Given,in terms of secondary amperes.</param>
        /// <param name="dIdG">The differential current of the G element.</param>
        /// <param name="dIdGG">The differential current of the GG element.</param>
        /// <param name="bIncludeGElement">True if certain table rows are to be plotted.</param>
        /// <param name="bIncludeGGElement">True if certain table rows are to be plotted.</param>
        /// <param name="bIsHighIdGG">Out parameter:Indicates whether all the elements are above the diff current of the G element.</param>
        public void GetIbiasIdiffPlotPoints(DifferentialCharacteristic oCharacteristic, List<double> cGraphPointX, List<double> cGraphPointY,
                                                               List<double> cIbiasIp, List<double> cIdiffIs, double dIdG, double dIdGG,
                                                               bool bIncludeGElement, bool bIncludeGGElement, out bool bIsHighIdGG)
        {
            // Reset up front; it only becomes true when both elements are plotted and the last row
            // is reached without an early return.
            bIsHighIdGG = false;
            // Rows drive the loop, but values are read from cIbiasIp and cIdiffIs by row index, so
            // both lists need at least Rows.Count entries.
            for (int i = 0; i < oCharacteristic.Rows.Count; i++)
            {
                // Both elements: the curve is clamped to the G level below it, follows the rows
                // between, and ends in a flat line at the GG level.
                if (bIncludeGElement && bIncludeGGElement)
                {
                    // The first row at zero bias below the G level starts the curve at (0, dIdG).
                    if (cIdiffIs[i] < dIdG && i == 0 && cIbiasIp[i] == 0)
                    {
                        cGraphPointX.Insert(i, 0);
                        cGraphPointY.Insert(i, dIdG);
                    }
                    else if (cIdiffIs[i] < dIdG && i != 0 && oCharacteristic.Rows.Count > (i + 1))
                    {
                        // Linear interpolation toward the next row: x = Xi + (dIdG − Yi)/(Yi+1 −
                        // Yi)·(Xi+1 − Xi). For rows (1, 0.2) and (3, 0.6) with dIdG 0.4 this gives
                        // 1 + 0.5·2 = 2.
                        double dIntersectionPoint = ((dIdG - cIdiffIs[i]) / (cIdiffIs[i + 1] - cIdiffIs[i])) *
                                                         (cIbiasIp[i + 1] - cIbiasIp[i]) + (cIbiasIp[i]);
                        cGraphPointX.Add(dIntersectionPoint);
                        cGraphPointY.Add(dIdG);
                    }
                    else
                    {
                        // A row exactly at the GG level ends the curve: (Xi, dIdGG) and then
                        // (1.2·Xi, dIdGG), and no later rows are read.
                        if (cIdiffIs[i] == dIdGG)
                        {
                            // Appends when the list already holds more than i points; otherwise
                            // inserts at index i.
                            int iInsertPoint = cGraphPointX.Count > i ? cGraphPointX.Count : i;
                            cGraphPointX.Insert(iInsertPoint, cIbiasIp[i]);
                            cGraphPointY.Insert(iInsertPoint, dIdGG);

                            cGraphPointX.Insert(iInsertPoint + 1, cIbiasIp[i] * 1.2);
                            cGraphPointY.Insert(iInsertPoint + 1, dIdGG);
                            return;
                        }

                        // A non-first row above a non-zero GG level: interpolate where the segment
                        // from the previous row crosses dIdGG, add a flat tail, and stop.
                        if (cIdiffIs[i] > dIdGG && i != 0 && dIdGG != 0)
                        {
                            int iInsertPoint = cGraphPointX.Count > i ? cGraphPointX.Count : i;
                            double dIntersectionPoint = (dIdGG - cIdiffIs[i - 1]) / (cIdiffIs[i] - cIdiffIs[i - 1]) *
                                                        (cIbiasIp[i] - cIbiasIp[i - 1]) + cIbiasIp[i - 1];
                            cGraphPointX.Insert(iInsertPoint, dIntersectionPoint);
                            cGraphPointY.Insert(iInsertPoint, dIdGG);

                            // After an insert at the end, the last X is the crossing itself, so
                            // the tail runs to 1.2 times it; for example crossing 5 gives a tail
                            // point at 6.
                            cGraphPointX.Insert(iInsertPoint + 1, cGraphPointX[cGraphPointX.Count - 1] * 1.2);
                            cGraphPointY.Insert(iInsertPoint + 1, dIdGG);
                            return;
                        }
                        else
                        {
                            // A segment that rises through the G level gets its crossing point
                            // inserted at index i before the row itself is added.
                            if (i != 0 && cIdiffIs[i] > dIdG && cIdiffIs[i - 1] < dIdG && cIdiffIs.Count > 1)
                            {
                                double dIntersectionPoint = (dIdG - cIdiffIs[i - 1]) / (cIdiffIs[i] - cIdiffIs[i - 1]) *
                                                            (cIbiasIp[i] - cIbiasIp[i - 1]) + cIbiasIp[i - 1];
                                cGraphPointX.Insert(i, dIntersectionPoint);
                                cGraphPointY.Insert(i, dIdG);

                            }
                            cGraphPointX.Add(cIbiasIp[i]);
                            cGraphPointY.Add(cIdiffIs[i]);

                            // On the last row the GG level is reached by extending the final
                            // segment. Rows (1, 0.2) and (3, 0.6) with dIdGG 1.0 give (1.0 −
                            // 0.2)/0.4·2 + 1 = 5, then (5, 1.0) and (6, 1.0); with a single row
                            // the row's own X is used.
                            if (bIncludeGGElement && i == (oCharacteristic.Rows.Count - 1))
                            {
                                double dGGGIntersectPoint = i == 0 ? cIbiasIp[i] : (dIdGG - cIdiffIs[i - 1]) / (cIdiffIs[i] - cIdiffIs[i - 1]) *
                                                            (cIbiasIp[i] - cIbiasIp[i - 1]) + cIbiasIp[i - 1];
                                cGraphPointX.Add(dGGGIntersectPoint);
                                cGraphPointY.Add(dIdGG);
                                cGraphPointX.Add(dGGGIntersectPoint * 1.2);
                                cGraphPointY.Add(dIdGG);

                                bIsHighIdGG = true;
                            }
                        }
                    }
                }
                else if (!bIncludeGElement && bIncludeGGElement)
                {
                    cGraphPointX.Insert(0, cIbiasIp[i]);
                    cGraphPointY.Insert(0, dIdGG);
                }
                else if (bIncludeGElement)
                {
                    // A first row at zero bias below G starts the curve at (0, dIdG).
                    if (cIdiffIs[i] < dIdG && i == 0 && cIbiasIp[i] == 0)
                    {
                        cGraphPointX.Insert(i, 0);
                        cGraphPointY.Insert(i, dIdG);
                    }
                    else if (cIdiffIs[i] < dIdG && i != 0)
                    {
                        // Later rows below G keep their bias but are lifted to dIdG.
                        cGraphPointX.Add(cIbiasIp[i]);
                        cGraphPointY.Add(dIdG);
                    }
                    else if (cIdiffIs[i] > dIdG && i != 0)
                    {
                        // The crossing is only added when the previous row was below G, i.e. at
                        // the first row that rises past the level.
                        if (cIdiffIs[i] > dIdG && cIdiffIs[i - 1] < dIdG)
                        {
                            double dIntersectionPoint = (dIdG - cIdiffIs[i - 1]) / (cIdiffIs[i] - cIdiffIs[i - 1]) *
                                                        (cIbiasIp[i] - cIbiasIp[i - 1]) + cIbiasIp[i - 1];
                            cGraphPointX.Insert(i, dIntersectionPoint);
                            cGraphPointY.Insert(i, dIdG);
                        }
                        cGraphPointX.Add(cIbiasIp[i]);
                        cGraphPointY.Add(cIdiffIs[i]);
                    }
                    else
                    {
                        // Rows exactly at dIdG, or a first row that does not start at zero bias
                        // below G, are copied unchanged.
                        cGraphPointX.Add(cIbiasIp[i]);
                        cGraphPointY.Add(cIdiffIs[i]);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the plot points in term of secondary amperes, Ip and Is, that are used to plot the DiffPlot graph.
        /// </summary>
        /// <param name="oCharacteristic">The differential characteristic of which the plot points are needed.</param>
        /// <param name="cGraphPointX">The x axis values. That is bias current.</param>
        /// <param name="cGraphPointY">The y axis values. That is differential current.</param>
        /// <param name="cIbiasIp">The x axis values.Given,in terms of primary amperes.</param>
        /// <param name="cIdiffIs">The y axis values.Given,in terms of secondary amperes.</param>
        /// <param name="dIdG">The differential current of the G element.</param>
        /// <param name="dIdGG">The differential current of the GG element.</param>
        /// <param name="bIncludeGElement">True if certain table rows are to be plotted.</param>
        /// <param name="bIncludeGGElement">True if certain table rows are to be plotted.</param>
        public void GetIpIsPlotPoints(DifferentialCharacteristic oCharacteristic, List<double> cGraphPointX, List<double> cGraphPointY,
                                                                List<double> cIbiasIp, List<double> cIdiffIs, double dIdG, double dIdGG,
                                                                bool bIncludeGElement, bool bIncludeGGElement)
        {
            // Same row-indexed inputs as the Ibias method; here rows are copied straight through
            // and only the start and end of the curve depend on the flags.
            for (int i = 0; i < oCharacteristic.Rows.Count; i++)
            {
                if (bIncludeGElement && bIncludeGGElement)
                {
                    // The first row prepends (0, −dIdG) to the caller's list and then adds the row
                    // itself.
                    if (i == 0)
                    {
                        cGraphPointX.Insert(i, 0);
                        cGraphPointY.Insert(i, -1 * dIdG);
                        cGraphPointX.Add(cIbiasIp[i]);
                        cGraphPointY.Add(cIdiffIs[i]);
                    }
                    else if (i == (oCharacteristic.Rows.Count - 1))
                    {
                        // The last row is followed by two points at X + 2 and X + 4 on the line Y
                        // = X − dIdGG; last X 5 with dIdGG 1 gives (7, 6) and (9, 8). With only
                        // one row the first-row branch runs instead and this tail is skipped.
                        cGraphPointX.Add(cIbiasIp[i]);
                        cGraphPointY.Add(cIdiffIs[i]);
                        cGraphPointX.Add(cIbiasIp[i] + 2);
                        cGraphPointY.Add(cIbiasIp[i] + 2 - dIdGG);
                        cGraphPointX.Add(cIbiasIp[i] + 4);
                        cGraphPointY.Add(cIbiasIp[i] + 4 - dIdGG);
                    }
                    else
                    {
                        cGraphPointX.Add(cIbiasIp[i]);
                        cGraphPointY.Add(cIdiffIs[i]);
                    }
                }

                else if (bIncludeGElement)
                {
                    // G only: same (0, −dIdG) start as above, with no GG tail.
                    if (i == 0)
                    {
                        cGraphPointX.Insert(i, 0);
                        cGraphPointY.Insert(i, -1 * dIdG);
                        cGraphPointX.Add(cIbiasIp[i]);
                        cGraphPointY.Add(cIdiffIs[i]);
                    }
                    else
                    {
                        cGraphPointX.Add(cIbiasIp[i]);
                        cGraphPointY.Add(cIdiffIs[i]);
                    }
                }

                else
                {
                    // GG only or neither flag: rows are copied as-is, unlike the Ibias method,
                    // which adds nothing when neither flag is set.
                    cGraphPointX.Add(cIbiasIp[i]);
                    cGraphPointY.Add(cIdiffIs[i]);
                }
            }
        }
        /// <summary>
        /// Removes the current differential element from the list.
        /// This is way this should be done if for example the element
        /// is readonly, in which case we have to insert a new one at the
        /// front and then remove the old one.
        /// </summary>
        /// <param name="ixPos">The position at which the element is to be removed.</param>
        public void RemoveElementAt(int ixPos)
        {
            // Removes from the first fault spec's element list, so a spec must exist.
            DifferentialFault.DifferentialElements.RemoveAt(ixPos);
            // Rebuilds the element symbols so tldif1, tld2dif1, Id1puTap and Id2puTap bind to the
            // elements that remain, not the removed one.
            SetElementSymbols();
        }
        #endregion
    }
}
