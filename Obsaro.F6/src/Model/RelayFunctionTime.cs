/*
 * Base class for relay functions with time characteristics: it holds timing tolerances and nominal
 * values, creates and copies subtype instances, rescales element pickups, and exposes per-element
 * settings to the formula engine as pseudo formulas. Create dispatches on function type to the
 * subtype factories. CreateFrom builds the subtype named by the type that the FunctionType setter
 * stored, then moves settings and faults into it. Subtypes call SetCommonSymbols and
 * CreateTimeCharacteristicSymbols while setting up. Each pseudo formula holds a
 * TimeCharacteristicAccessor that looks up its fault and element whenever it is read, so values
 * follow the current fault list, and a missing element reads as false or Double.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
    public class RelayFunctionTime : RelayFunctionFault<TimeFaultSpec>
    {
        #region protected members

        /// <summary>
        /// These holders are registered with FormulaContext in the constructor and kept for the
        /// object's life; subtypes may change their settings, as the current function sets the
        /// amplitude tolerance's converter.
        /// </summary>
        protected readonly FormulaHolderTime m_oInherentOperatingTime = new FormulaHolderTime();
        protected readonly FormulaHolderPriSec m_oAbsMinTolerance = new FormulaHolderPriSec();
        private readonly FormulaHolderTime m_oAbsTimeTolerance = new FormulaHolderTime();

        /// <summary>
        /// The maximum number of symbols that take into account the If=Zero settings.
        /// For example, if RsTk=0 and we are in I2 there is no need to have 6 symbols.
        /// </summary>
        protected const int m_SymbolsMaxElements = 5;

        #endregion
        #region private members

        /// <summary>
        /// Stores the function type passed to the FunctionType setter, since the getter here
        /// reports None; CreateFrom uses it to pick which subtype to build. It defaults to Current.
        /// </summary>
        private EFunctionType m_eTmpFunctionType = EFunctionType.Current;

        /// <summary>
        /// Created by SetCommonSymbols and private to this class, separate from any same-named
        /// field in a subtype.
        /// </summary>
        private RelayFunctionBase.VTRatioFormula m_oVTRatioFormula;
        private RelayFunctionBase.CTRatioFormula m_oCTRatioFormula;

        #endregion
        #region construction etc.

        // protected constructor to enforce usage of factory C() methods
        protected RelayFunctionTime()
        {
            // The three holders come from field initializers, so they already exist when this runs
            // and can be tied to the function's formula context.
            FormulaContextSupport.SetContexts(FormulaContext, new IFormulaOwner[]
                                                                  {
                                                                      m_oInherentOperatingTime,
                                                                      m_oAbsMinTolerance,
                                                                      m_oAbsTimeTolerance
                                                                  });
        }

        // Factory C() methods

        public static RelayFunctionTime Create(EFunctionType eType, string sLabel)
        {
            // Any type without a case, such as None, leaves this null, and null is returned.
            RelayFunctionTime oEF = null;
            switch (eType)
            {
                case EFunctionType.Current:
                    oEF = RelayFunctionCurrent.Create(sLabel);
                    break;

                case EFunctionType.Voltage:
                    oEF = RelayFunctionVoltage.Create(sLabel);
                    break;

                case EFunctionType.Frequency:
                    oEF = RelayFunctionFrequency.Create(sLabel);
                    break;

                case EFunctionType.VperHz:
                    oEF = RelayFunctionVperHz.Create(sLabel);
                    break;
            }
            return oEF;
        }

        /// <summary>
        /// Creates a new relay function of the source's type and copies the source's settings and faults into it.
        /// </summary>
        /// <param name="oSource">The RelayFunctionTime to copy</param>
        /// <returns>The new RelayFunctionTime that has been copied.</returns>
        internal static RelayFunctionTime CreateFrom(RelayFunctionTime oSource)
        {
            // The subtype comes from the value the source's FunctionType setter stored, not from
            // the source's own class; the factory sets up the subtype's symbols before the
            // settings are copied in.
            var oNew = RelayFunctionTime.Create(oSource.m_eTmpFunctionType, oSource.Label);
            oNew.CopyFrom(oSource);
            return oNew;
        }

        private void CopyFrom(RelayFunctionTime oSource)
        {
            // copy the primitive properties of the source
            Id = oSource.Id;

            // Holders are copied with CopyFrom, so this object's own holders, already tied to its
            // formula context, stay in place; the plain properties at the end are assigned
            // directly.
            Enabled.CopyFrom(oSource.Enabled);
            NominalVoltagePhN.CopyFrom(oSource.NominalVoltagePhN);
            NominalVoltagePhPh.CopyFrom(oSource.NominalVoltagePhPh);
            NominalCurrent.CopyFrom(oSource.NominalCurrent);
            // The same fault objects move across, not copies of them, and take this function as
            // their parent; the source is dropped once copied.
            foreach (TimeFaultSpec oFault in oSource.TimeFaults)
                AddNewFault(oFault);
            InherentOperatingTime.CopyFrom(oSource.InherentOperatingTime);
            AmplitudeTolerances = oSource.AmplitudeTolerances;
            TimeTolerances = oSource.TimeTolerances;
            AbsMinAmplitudeTolerance.CopyFrom(oSource.AbsMinAmplitudeTolerance);
            AbsMinTimeTolerance.CopyFrom(oSource.AbsMinTimeTolerance);

            PlotScale = oSource.PlotScale;
            DisplayLevel = oSource.DisplayLevel;

            NegativeSequenceSetting = oSource.NegativeSequenceSetting;
            VT = oSource.VT;
            CT = oSource.CT;
        }

        #endregion
        #region Serialized Members and Properties

        [XmlArray("faults")]
        [XmlArrayItem("fault")]
        public FormulaOwnerCollection<TimeFaultSpec> TimeFaults
        {
            get
            {
                // The collection itself is returned, not a copy, so changes made through this
                // property act on the function's own fault list.
                return m_cFaults;
            }
        }

        /// <summary>
        /// Serialized member.
        /// </summary>
        [XmlElement("inherent-operating-time")]
        public FormulaHolderTime InherentOperatingTime
        {
            get { return m_oInherentOperatingTime; }
            // Copies into the existing holder rather than replacing it, which keeps its formula
            // context; the two tolerance setters below work the same way.
            set { m_oInherentOperatingTime.CopyFrom(value); }
        }

        /// <summary>
        /// Serialized member.
        /// </summary>
        [XmlElement("absolute-minimum-tolerance")]
        public FormulaHolderPriSec AbsMinAmplitudeTolerance
        {
            get
            {
                return m_oAbsMinTolerance;
            }
            set
            {
                m_oAbsMinTolerance.CopyFrom(value);
            }
        }

        /// <summary>
        /// Serialized member.
        /// </summary>
        [XmlElement("time-absolute-minimum-tolerance")]
        public FormulaHolderTime AbsMinTimeTolerance
        {
            get
            {
                return m_oAbsTimeTolerance;
            }
            set
            {
                m_oAbsTimeTolerance.CopyFrom(value);
            }
        }

        [XmlAttribute("plot-scale")]
        public EPlotScale PlotScale
        {
            get;
            set;
        }

        [XmlAttribute("display-level")]
        public EDisplayUnitsPriSec DisplayLevel
        {
            get;
            set;
        }

        [XmlAttribute("negative-sequence-setting")]
        public Boolean NegativeSequenceSetting
        {
            get;
            set;
        }

        #endregion
        #region RelayFunctionBase overrides

        [XmlAttribute("function-type")]
        [System.ComponentModel.DefaultValue(EFunctionType.None)]
        public override EFunctionType FunctionType
        {
            get
            {
                // Reports None for the base type, while the setter only records the value in
                // m_eTmpFunctionType; subtypes override the getter with their own type.
                return EFunctionType.None;
            }
            set
            {
                m_eTmpFunctionType = value;
            }
        }

        public override void InitializeFaults()
        {
            // A new function starts with a single phase-to-neutral fault at index 0.
            InsertNewFault(0, new TimeFaultSpec(), SR.NewFault, EFaultType.PhaseToNeutral, true);
        }

        protected override void InitializeParameters(Relay oRelay)
        {
            base.InitializeParameters(oRelay);
            // The amplitude minimum tolerance starts at zero and the time minimum tolerance at 30
            // ms; subtypes call this first and may override either value.
            m_oAbsMinTolerance.CurrentValue = 0.0;
            m_oAbsTimeTolerance.CurrentValue = 30.0;            // ms
        }
        #endregion
        #region RelayFunctionFault overrides

        public override string Category
        {
            // Empty for the base type; subtypes return their own category name.
            get { return String.Empty; }
        }

        #endregion

        /// <summary>
        /// Converts between a pickup's absolute setting and its multiple of the nominal value that
        /// fits the element's characteristic. With bUpdateValue true, dfNewValue is a multiple and
        /// PickupSetting becomes multiple × nominal; otherwise dfNewValue is absolute and
        /// PickupMultiplier becomes value ÷ nominal. Example: overcurrent with a 5 A nominal and
        /// dfNewValue 1.2 sets the pickup to 6.0; passing 6.0 with false sets the multiplier to
        /// 1.2.
        /// </summary>
        public void UpdatePickup(Boolean bUpdateValue, TimeCharacteristicElement oElement, double dfNewValue)
        {
            double dfNominalUnitValue;

            switch (oElement.CharacteristicFunction)
            {
                case ECharacteristic.Overcurrent:
                    dfNominalUnitValue = NominalCurrent.CurrentValue;
                    break;
                case ECharacteristic.OverVoltage:
                case ECharacteristic.UnderVoltage:
                    // Multiphase elements are measured against the phase-to-phase nominal voltage,
                    // and all other fault types against phase-to-neutral.
                    dfNominalUnitValue = (oElement.FaultType == EFaultType.Multiphase ? NominalVoltagePhPh.CurrentValue : NominalVoltagePhN.CurrentValue);
                    break;
                case ECharacteristic.OverFrequency:
                case ECharacteristic.UnderFrequency:
                    dfNominalUnitValue = oElement.Relay.NominalFrequency.CurrentValue;
                    break;
                case ECharacteristic.VperHz:
                    // Nominal volts per hertz: 110 V phase-to-phase at 60 Hz gives about 1.833 for
                    // a phase-to-phase element; unlike the voltage case, the test here is on
                    // PhaseToPhase, not Multiphase.
                    dfNominalUnitValue = (oElement.FaultType == EFaultType.PhaseToPhase ? NominalVoltagePhPh.CurrentValue : NominalVoltagePhN.CurrentValue) / oElement.Relay.NominalFrequency.CurrentValue;
                    break;
                default:
                    // This shouldn't happen but, just in case, set this nominal value as
                    // the current.
                    dfNominalUnitValue = NominalCurrent.CurrentValue;
                    break;
            }
            // A zero nominal value gives an infinite or NaN multiplier in the else branch and a
            // zero pickup in this one.
            if (bUpdateValue)
            {
                oElement.PickupSetting.SetCurrentValueAndClearFormula(dfNewValue * dfNominalUnitValue);
            }
            else
            {
                oElement.PickupMultiplier.SetCurrentValueAndClearFormula(dfNewValue / dfNominalUnitValue);
            }
        }

        /// <summary>
        /// Rescales each given element's pickup after a nominal value changes: dNewValue is
        /// converted to the base the selected fault type uses, then multiplied by the element's
        /// stored PickupMultiplier. One conversion, chosen by eSelectedFaultType rather than by
        /// each element's own fault type, applies to all elements. Function types without a case,
        /// such as Frequency, leave the elements unchanged.
        /// </summary>
        public void UpdateAllElementsPickup(IEnumerable<TimeCharacteristicElement> cElements, EFunctionType eFunctionType, 
                                            EFaultType eSelectedFaultType, Double dNewValue, Boolean bIsPhPhEdit)
        {
            var dScalingValue = Math.Sqrt(3);
            Double dPickupValue = 0;

            foreach (var element in cElements)
            {
                switch (eFunctionType)
                {
                    case EFunctionType.Current:
                        element.PickupSetting.SetCurrentValueAndClearFormula(element.PickupMultiplier.CurrentValue * dNewValue);
                        break;

                    case EFunctionType.Voltage:
                        // bIsPhPhEdit means dNewValue is a phase-to-phase value, which √3 converts
                        // to phase-to-neutral unless Multiphase is selected; a phase-to-neutral
                        // edit is multiplied by √3 for Multiphase. Example: a 120 V phase-to-phase
                        // edit with PhaseToNeutral selected gives about 69.28 V, and a multiplier
                        // of 1.1 then sets the pickup to about 76.2 V.
                        if (bIsPhPhEdit)
                        {
                            if (eSelectedFaultType == EFaultType.Multiphase)
                            {
                                dPickupValue = dNewValue;
                            }
                            else
                            {
                                dPickupValue = dNewValue / dScalingValue;
                            }
                        }
                        else
                        {
                            if (eSelectedFaultType == EFaultType.Multiphase)
                            {
                                dPickupValue = dNewValue * dScalingValue;
                            }
                            else
                            {
                                dPickupValue = dNewValue;
                            }
                        }
                        element.PickupSetting.SetCurrentValueAndClearFormula(element.PickupMultiplier.CurrentValue * dPickupValue);
                        break;

                    case EFunctionType.VperHz:
                        // The voltage is converted by √3 as in the voltage case but keyed on
                        // PhaseToPhase, then divided by the relay's nominal frequency. Example: a
                        // 120 V phase-to-phase edit with PhaseToPhase selected at 60 Hz gives 2.0.
                        var dRelayFreq = element.Relay.NominalFrequency.CurrentValue;
                        if (bIsPhPhEdit)
                        {
                            if (eSelectedFaultType == EFaultType.PhaseToPhase)
                            {
                                dPickupValue = dNewValue / dRelayFreq;
                            }
                            else
                            {
                                dPickupValue = dNewValue / (dScalingValue * dRelayFreq);
                            }
                        }
                        else
                        {
                            if (eSelectedFaultType == EFaultType.PhaseToPhase)
                            {
                                dPickupValue = (dNewValue * dScalingValue) / dRelayFreq;
                            }
                            else
                            {
                                dPickupValue = dNewValue / dRelayFreq;
                            }
                        }
                        element.PickupSetting.SetCurrentValueAndClearFormula(element.PickupMultiplier.CurrentValue * dPickupValue);
                        break;
                }
            }
        }

        /// <summary>
        /// Subtypes call this during symbol setup with a suffix naming their quantity. The suffix
        /// goes on the voltage, inherent-time and VT symbols, so "_I" gives VnPhN_I, InhOpTime_I
        /// and VTR_I; the CT symbols and the CT ratio get no suffix.
        /// </summary>
        protected void SetCommonSymbols(String sSuffix)
        {
            NominalVoltagePhN.SetFixedSymbol("VnPhN" + sSuffix);
            NominalVoltagePhPh.SetFixedSymbol("VnPhPh" + sSuffix);
            InherentOperatingTime.SetFixedSymbol("InhOpTime" + sSuffix);
            // Each call makes new holders and overwrites the previous references rather than
            // adding to them.
            VTPrimary = new TransVTPrimaryFormulaHolder("VTpri" + sSuffix, this);
            VTSecondary = new TransVTSecondaryFormulaHolder("VTsec" + sSuffix, this);
            CTPrimary = new TransCTPrimaryFormulaHolder("CTpri", this);
            CTSecondary = new TransCTSecondaryFormulaHolder("CTsec", this);
            m_oVTRatioFormula = new VTRatioFormula("VTR" + sSuffix, this);
            m_oCTRatioFormula = new CTRatioFormula("CTR", this);

            // items that go into list already have it set as their formula context when instantiated in the initializer list
            FormulaContextSupport.SetContexts(FormulaContext, new IFormulaOwner[] { 
                NominalVoltagePhN,
                NominalVoltagePhPh,
                VTPrimary,
                VTSecondary,
                CTPrimary,
                CTSecondary,
                m_oVTRatioFormula,
                m_oCTRatioFormula 
            });
        }


        /// <summary>
        /// Set timing characteristic symbols for a two-dimensional array of characteristics for fault types
        /// (I1, I2, I0, Compare for current) and elements (1-5).
        /// </summary>
        /// <typeparam name="T">Type of formula to create.</typeparam>
        /// <param name="sTemplate">Symbol template containing {0} for the element index and {1} for the fault type.</param>
        /// <param name="formulas">Pseudo formulas to be created using delegate provided.</param>
        /// <param name="ctor">Constructor for pseudo formula elements.</param>
        protected void CreateTimeCharacteristicSymbols<T, TRet>(String sTemplate, EUnderOver eUnderOver, ref T[,] formulas, Func<String, TimeCharacteristicAccessor, T> ctor)
            where T : PseudoFormulaHolder<TRet, TimeCharacteristicAccessor>
        {
            // The outer loop is the zero-based element index i and the inner loop the fault index
            // j in ElementFaultTypes order, so formulas[j, i] is fault j, element i. Symbols use i
            // + 1, giving elements 1 to 5, while the accessor keeps the zero-based i. The array
            // needs at least as many rows as ElementFaultTypes has entries and
            // m_SymbolsMaxElements columns.
            for (var i = 0; i < m_SymbolsMaxElements; ++i)
            {
                var j = 0;
                foreach (var fault in ElementFaultTypes)
                {
                    var sSymbol = String.Format(sTemplate, i + 1, SymbolFaultName(fault));
                    // The accessor does not look up the element now but on every read, so symbols
                    // made before faults or elements exist still resolve once those are added.
                    formulas[j, i] = ctor(sSymbol, new TimeCharacteristicAccessor(this, fault, eUnderOver, i));
                    formulas[j, i].SetContext(FormulaContext);
                    ++j;
                }
            }
        }

        /// <summary>
        /// Set timing characteristic symbols for a one-dimensional array of characteristics indexed by fault type
        /// </summary>
        /// <typeparam name="T">Type of formula to create.</typeparam>
        /// <param name="sTemplate">Symbol template containing {0} for the fault type.</param>
        /// <param name="formulas">Pseudo formulas to be created using delegate provided.</param>
        /// <param name="ctor">Constructor for pseudo formula elements.</param>
        protected void CreateTimeCharacteristicSymbols<T, TRet>(String sTemplate, EUnderOver eUnderOver, ref T[] formulas, Func<String, TimeCharacteristicAccessor, T> ctor)
            where T : PseudoFormulaHolder<TRet, TimeCharacteristicAccessor>
        {
            // One symbol per fault type, with {0} filled by the fault name; the accessor gets
            // element index 0, so IsActive for these formulas follows the first element of that
            // kind.
            var j = 0;
            foreach (var fault in ElementFaultTypes)
            {
                var sSymbol = String.Format(sTemplate, SymbolFaultName(fault));
                formulas[j] = ctor(sSymbol, new TimeCharacteristicAccessor(this, fault, eUnderOver, 0));
                formulas[j].SetContext(FormulaContext);
                ++j;
            }
        }


        /// <summary>
        /// Helper class to supply faultType or eOverUnder to pseudo formula.
        /// </summary>
        protected class TimeCharacteristicAccessor
        {
            internal readonly RelayFunctionTime oRelayFunction;
            internal readonly EUnderOver eUnderOver;
            internal readonly EFaultType eFaultType;
            private readonly int m_iElementNum;

            public TimeCharacteristicAccessor(RelayFunctionTime oRFT, EFaultType eFT, EUnderOver eUO, int iElementNum)
            {
                oRelayFunction = oRFT;
                eFaultType = eFT;
                eUnderOver = eUO;
                m_iElementNum = iElementNum;
            }

            public TimeCharacteristicElement TimeCharacteristic
            {
                get
                {
                    // Resolved on every access, returning null when the fault or the element is
                    // absent.
                    return oRelayFunction.GetTimeCharacteristic(eFaultType, eUnderOver, m_iElementNum);
                }
            }
        }

        protected enum EUnderOver
        {
            /// <summary>
            /// None means the Over and Under elements taken together, with Over first.
            /// </summary>
            None,
            Under,
            Over
        }

        private TimeCharacteristicElement GetTimeCharacteristic(EFaultType eFaultType, EUnderOver eUnderOver, int iElement)
        {
            // With no fault of this type, the method falls through to return null.
            var oFault = (TimeFaultSpec)FirstFault(eFaultType);
            if (oFault != null)
            {
                switch (eUnderOver)
                {
                    case EUnderOver.None:
                        if (iElement < oFault.OverTimeElements.Count)
                        {
                            return oFault.OverTimeElements[iElement];
                        }
                        else
                        {
                            // Indexes past the Over list continue into the Under list: with 2 Over
                            // and 3 Under elements, index 3 gives UnderTimeElements[1].
                            iElement -= oFault.OverTimeElements.Count;
                            if (iElement < oFault.UnderTimeElements.Count)
                            {
                                return oFault.UnderTimeElements[iElement];
                            }
                        }
                        break;
                    case EUnderOver.Under:
                        if (iElement < oFault.UnderTimeElements.Count)
                        {
                            return oFault.UnderTimeElements[iElement];
                        }
                        break;
                    case EUnderOver.Over:
                        if (iElement < oFault.OverTimeElements.Count)
                        {
                            return oFault.OverTimeElements[iElement];
                        }
                        break;
                }
            }
            return null;
        }

        private double GetMinimumPickupValue(EFaultType eFaultType, EUnderOver eUnderOver)
        {
            // Starts at Double.MaxValue so any real pickup lowers it; if no element is visited,
            // Double.MinValue is returned instead, the same result the pickup pseudo formulas give
            // for a missing element. Example: Over pickups of 6.0 and 4.5 give 4.5.
            var dMinPickup = Double.MaxValue;

            var oFault = (TimeFaultSpec)FirstFault(eFaultType);
            if (oFault != null)
            {
                switch (eUnderOver)
                {
                    case EUnderOver.None:
                        foreach (var oTimeCharacteristicElement in oFault.OverTimeElements)
                        {
                            dMinPickup = Math.Min(dMinPickup, oTimeCharacteristicElement.PickupSetting.CurrentValue);
                        }
                        foreach (var oTimeCharacteristicElement in oFault.UnderTimeElements)
                        {
                            dMinPickup = Math.Min(dMinPickup, oTimeCharacteristicElement.PickupSetting.CurrentValue);
                        }
                        break;
                    case EUnderOver.Under:
                        foreach (var oTimeCharacteristicElement in oFault.UnderTimeElements)
                        {
                            dMinPickup = Math.Min(dMinPickup, oTimeCharacteristicElement.PickupSetting.CurrentValue);
                        }
                        break;
                    case EUnderOver.Over:
                        foreach (var oTimeCharacteristicElement in oFault.OverTimeElements)
                        {
                            dMinPickup = Math.Min(dMinPickup, oTimeCharacteristicElement.PickupSetting.CurrentValue);
                        }
                        break;
                }
            }

            return (dMinPickup != Double.MaxValue) ? dMinPickup : Double.MinValue;
        }

        private List<FormulaHolderBase> GetMinimumPickupDependencies(EFaultType eFaultType, EUnderOver eUnderOver)
        {
            // Lists the same PickupSetting holders that GetMinimumPickupValue reads for the same
            // fault type and None/Under/Over choice, so the minimum's dependencies match its
            // inputs; with no matching fault the list is empty.
            var oList = new List<FormulaHolderBase>();

            var oFault = (TimeFaultSpec)FirstFault(eFaultType);
            if (oFault != null)
            {
                switch (eUnderOver)
                {
                    case EUnderOver.None:
                        foreach (var oTimeCharacteristicElement in oFault.OverTimeElements)
                        {
                            oList.Add(oTimeCharacteristicElement.PickupSetting);
                        }
                        foreach (var oTimeCharacteristicElement in oFault.UnderTimeElements)
                        {
                            oList.Add(oTimeCharacteristicElement.PickupSetting);
                        }
                        break;
                    case EUnderOver.Under:
                        foreach (var oTimeCharacteristicElement in oFault.UnderTimeElements)
                        {
                            oList.Add(oTimeCharacteristicElement.PickupSetting);
                        }
                        break;
                    case EUnderOver.Over:
                        foreach (var oTimeCharacteristicElement in oFault.OverTimeElements)
                        {
                            oList.Add(oTimeCharacteristicElement.PickupSetting);
                        }
                        break;
                }
            }

            return oList;
        }

        #region Pseudo Formula Value definitions.

        protected abstract class TimeCharacteristicPseudoFormula<T> : PseudoFormulaHolder<T, TimeCharacteristicAccessor>
        {
            protected TimeCharacteristicPseudoFormula(String sSymbol, TimeCharacteristicAccessor oTC)
                : base(sSymbol, oTC)
            {
            }

            public override bool IsActive
            {
                get
                {
                    // Active only when the element exists and its Enabled holder is true.
                    return DataSource.TimeCharacteristic != null && DataSource.TimeCharacteristic.Enabled.CurrentValue;
                }
            }
        }

        protected class EnabledPseudoFormula : TimeCharacteristicPseudoFormula<Boolean>
        {
            private EnabledPseudoFormula(String sSymbol, TimeCharacteristicAccessor oTC)
                : base(sSymbol, oTC)
            {
            }

            /// <summary>
            /// The private constructor plus this static method lets Create be passed as the ctor
            /// delegate to CreateTimeCharacteristicSymbols; the other pseudo formulas follow the
            /// same pattern.
            /// </summary>
            public static EnabledPseudoFormula Create(String sSymbol, TimeCharacteristicAccessor oTC)
            {
                return new EnabledPseudoFormula(sSymbol, oTC);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    // The dependencies and the value both read the element's Enabled holder; a
                    // missing element gives no dependencies and a value of false.
                    return DataSource.TimeCharacteristic != null
                                ? new List<FormulaHolderBase>() { DataSource.TimeCharacteristic.Enabled }
                                : new List<FormulaHolderBase>();
                }
            }

            public override Boolean CurrentValue
            {
                get
                {
                    return DataSource.TimeCharacteristic != null ? DataSource.TimeCharacteristic.Enabled.CurrentValue : false;
                }
            }
        }

        protected class PickupSettingPseudoFormula : TimeCharacteristicPseudoFormula<Double>
        {
            private PickupSettingPseudoFormula(String sSymbol, TimeCharacteristicAccessor oTC)
                : base(sSymbol, oTC)
            {
            }

            public static PickupSettingPseudoFormula Create(String sSymbol, TimeCharacteristicAccessor oTC)
            {
                return new PickupSettingPseudoFormula(sSymbol, oTC);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    // A missing element gives no dependencies and Double.MinValue as the value, as
                    // in the time dial and reset formulas below.
                    return DataSource.TimeCharacteristic != null
                                ? new List<FormulaHolderBase>() { DataSource.TimeCharacteristic.PickupSetting }
                                : new List<FormulaHolderBase>();
                }
            }

            public override Double CurrentValue
            {
                get
                {
                    var te = DataSource.TimeCharacteristic;
                    return te != null ? te.PickupSetting.CurrentValue : Double.MinValue;
                }
            }
        }

        protected class TimeDialSettingPseudoFormula : TimeCharacteristicPseudoFormula<Double>
        {
            private TimeDialSettingPseudoFormula(String sSymbol, TimeCharacteristicAccessor oTC)
                : base(sSymbol, oTC)
            {
            }

            public static TimeDialSettingPseudoFormula Create(String sSymbol, TimeCharacteristicAccessor oTC)
            {
                return new TimeDialSettingPseudoFormula(sSymbol, oTC);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    return DataSource.TimeCharacteristic != null
                                ? new List<FormulaHolderBase>() { DataSource.TimeCharacteristic.TimeDialSetting }
                                : new List<FormulaHolderBase>();
                }
            }

            public override Double CurrentValue
            {
                get
                {
                    return DataSource.TimeCharacteristic != null ? DataSource.TimeCharacteristic.TimeDialSetting.CurrentValue : Double.MinValue;
                }
            }
        }

        protected class ResetTimeConstantPseudoFormula : TimeCharacteristicPseudoFormula<Double>
        {
            private ResetTimeConstantPseudoFormula(String sSymbol, TimeCharacteristicAccessor oTC)
                : base(sSymbol, oTC)
            {
            }

            public static ResetTimeConstantPseudoFormula Create(String sSymbol, TimeCharacteristicAccessor oTC)
            {
                return new ResetTimeConstantPseudoFormula(sSymbol, oTC);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    // Reads EffectiveResetTimeConstant in both the dependency list and the value,
                    // so the two stay in step.
                    return DataSource.TimeCharacteristic != null
                                ? new List<FormulaHolderBase>() { DataSource.TimeCharacteristic.EffectiveResetTimeConstant }
                                : new List<FormulaHolderBase>();
                }
            }

            public override Double CurrentValue
            {
                get
                {
                    return DataSource.TimeCharacteristic != null ? DataSource.TimeCharacteristic.EffectiveResetTimeConstant.CurrentValue : Double.MinValue;
                }
            }
        }

        protected class MinimumPickupSettingPseudoFormula : TimeCharacteristicPseudoFormula<Double>
        {
            private MinimumPickupSettingPseudoFormula(String sSymbol, TimeCharacteristicAccessor oTC)
                : base(sSymbol, oTC)
            {
            }

            public static MinimumPickupSettingPseudoFormula Create(String sSymbol, TimeCharacteristicAccessor oTC)
            {
                return new MinimumPickupSettingPseudoFormula(sSymbol, oTC);
            }

            public override List<FormulaHolderBase> Dependencies
            {
                get
                {
                    // Spans every element of the fault in the accessor's None/Under/Over group
                    // rather than one element, while IsActive still comes from the base class and
                    // checks element 0 only.
                    return DataSource.oRelayFunction.GetMinimumPickupDependencies(DataSource.eFaultType, DataSource.eUnderOver);
                }
            }

            public override Double CurrentValue
            {
                get
                {
                    return DataSource.oRelayFunction.GetMinimumPickupValue(DataSource.eFaultType, DataSource.eUnderOver);
                }
            }
        }

        #endregion
    }
}
