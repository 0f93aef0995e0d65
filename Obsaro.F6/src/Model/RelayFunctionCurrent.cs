/*
 * Models the current-measuring kind of time-characteristic relay function. Both Create and
 * post-deserialization run SetSymbols. SetSymbols registers the shared symbols with an "_I"
 * suffix, then builds formula-engine symbols for enabled, pickup, time dial and reset time
 * constant for each fault type and element, plus one minimum-pickup symbol per fault type. These
 * symbols are held in arrays sized by the four fault types and the base's five elements. The class
 * also reports its category, function type and test point type as current, and sets
 * current-specific defaults for the inherent operating time and the absolute amplitude tolerance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
    public class RelayFunctionCurrent : RelayFunctionTime
    {
        /// <summary>
        /// Row count for the symbol arrays below, one row per entry of s_cElementFaultTypes; if
        /// that list grew past four, CreateTimeCharacteristicSymbols would write outside the
        /// arrays.
        /// </summary>
        private const int iFaults = 4;

        #region Factory C() methods

        // private constructor to enforce usage of factory C() methods
        private RelayFunctionCurrent()
        {
            // The base constructor has already created m_oAbsMinTolerance and tied it to the
            // formula context, so only its converter needs switching here, to the current
            // converter.
            m_oAbsMinTolerance.PSConverter = Converters.CurrentConverter;
        }

        public static RelayFunctionCurrent Create(String sLabel)
        {
            var oNewRF = new RelayFunctionCurrent { Label = sLabel };
            // The label is set by the initializer first, and only then are the symbol holders
            // built for the new instance.
            oNewRF.SetSymbols();
            return oNewRF;
        }
        #endregion

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);
            // Deserialized objects get the same symbols that Create sets, built only after the
            // base class has done its own post-processing.
            SetSymbols();
        }
        
        private void SetSymbols()
        {
            SetCommonSymbols("_I");
            
            NominalCurrent.SetFixedSymbol("In_I");

            // These replace the CT holders that SetCommonSymbols has just made; the ratio formula
            // is this class's own field, named CTR_I, and is given the function's formula context.
            CTPrimary = new TransCTPrimaryFormulaHolder("CTpri", this);
            CTSecondary = new TransCTSecondaryFormulaHolder("CTsec", this);
            m_oCTRatioFormula = new CTRatioFormula("CTR_I", this);
            m_oCTRatioFormula.SetContext(FormulaContext);

            // Each call fills a 4 × 5 array: for example, the enabled array's cell for the first
            // fault type and element 1 gets a symbol of OC1, then the SymbolFaultName text, then
            // enabled; all of these look up Over elements.
            CreateTimeCharacteristicSymbols<EnabledPseudoFormula, Boolean>("OC{0}{1}enabled", EUnderOver.Over, ref m_aoEnabledPseudoFormula, EnabledPseudoFormula.Create);
            CreateTimeCharacteristicSymbols<PickupSettingPseudoFormula, Double>("OC{0}{1}set", EUnderOver.Over, ref m_aoPickupSettingPseudoFormula, PickupSettingPseudoFormula.Create);
            CreateTimeCharacteristicSymbols<TimeDialSettingPseudoFormula, Double>("OC{0}{1}Td", EUnderOver.Over, ref m_aoTimeDialSettingPseudoFormula, TimeDialSettingPseudoFormula.Create);
            CreateTimeCharacteristicSymbols<ResetTimeConstantPseudoFormula, Double>("OC{0}{1}RsTk", EUnderOver.Over, ref m_aoResetTimeConstantPseudoFormula, ResetTimeConstantPseudoFormula.Create);
            // Only one minimum-pickup symbol per fault type, whose value is the lowest
            // Over-element pickup of that fault.
            CreateTimeCharacteristicSymbols<MinimumPickupSettingPseudoFormula, Double>("OC{0}MinSet", EUnderOver.Over, ref m_aoMinimumPickupSettingPseudoFormula, MinimumPickupSettingPseudoFormula.Create);
        }

        protected override void InitializeParameters(Relay oRelay)
        {
            base.InitializeParameters(oRelay);
            // Runs after the base, which sets the absolute amplitude tolerance to 0.0; the 0.01
            // here overrides that, and the base's 30 ms time tolerance stays.
            m_oInherentOperatingTime.CurrentValue = 20.0;       // ms
            m_oAbsMinTolerance.CurrentValue = 0.01;
        }

        #region RelayFunction

        public override string Category
        {
            get { return "Current"; }
        }

        [XmlAttribute("function-type")]
        [DefaultValue(EFunctionType.None)]
        public override EFunctionType FunctionType
        {
            get
            {
                return EFunctionType.Current;
            }
        }


        [XmlIgnore]
        public override ETestPointType TestPointType
        {
            get { return ETestPointType.Current; }
        }

        /// <summary>
        /// Shared by all instances and handed out by ElementFaultTypes itself rather than copied;
        /// its order sets each fault type's row in the symbol arrays, so PhaseToNeutral is row 0
        /// and ThreeI2 row 3.
        /// </summary>
        private static readonly List<EFaultType> s_cElementFaultTypes =
            new List<EFaultType>()
                {
                    EFaultType.PhaseToNeutral,
                    EFaultType.Multiphase,
                    EFaultType.ThreeI0,
                    EFaultType.ThreeI2
                };

        [XmlIgnore]
        public override List<EFaultType> ElementFaultTypes
        {
            get
            {
                return s_cElementFaultTypes;
            }
        }

        private EnabledPseudoFormula[,] m_aoEnabledPseudoFormula = new EnabledPseudoFormula[iFaults, m_SymbolsMaxElements];
        private PickupSettingPseudoFormula[,] m_aoPickupSettingPseudoFormula = new PickupSettingPseudoFormula[iFaults, m_SymbolsMaxElements];
        private TimeDialSettingPseudoFormula[,] m_aoTimeDialSettingPseudoFormula = new TimeDialSettingPseudoFormula[iFaults, m_SymbolsMaxElements];
        private ResetTimeConstantPseudoFormula[,] m_aoResetTimeConstantPseudoFormula = new ResetTimeConstantPseudoFormula[iFaults, m_SymbolsMaxElements];
        private MinimumPickupSettingPseudoFormula[] m_aoMinimumPickupSettingPseudoFormula = new MinimumPickupSettingPseudoFormula[iFaults];

        /// <summary>
        /// Separate from the base class's private field of the same name; this one holds the CTR_I
        /// formula made in SetSymbols.
        /// </summary>
        private RelayFunctionBase.CTRatioFormula m_oCTRatioFormula;

        #endregion

        // The r6 symbols look like this. (1 to 5)
        // OverCurrent Settings – "OC1" to "OC5"
    }
}
