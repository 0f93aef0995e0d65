using System;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.F6.Services;
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Information required for converting from measured values to ohms-at-relay-secondary, 
    /// using a "fault equation", specifically, a formula and "fault values" assigned to its symbols.
    /// </summary>
    public class ImpedanceInfo : IFormulaOwner
    {

        /// <summary>
        /// Reset to default each time the RelayFunctionName gets set
        /// </summary>
        private string m_sFaultEquation;
        /// <summary>
        /// Any text not identical to a built-in formula, spaces included, makes the selector
        /// Custom: "V / I" selects V_I, but "V/I" selects Custom. Both publishing holders are
        /// refreshed, because their values depend on this text.
        /// </summary>
        [XmlAttribute("fault-equation")]
        public string FaultEquation
        {
            get { return m_sFaultEquation; }
            set
            {
                m_sFaultEquation = value;
                m_eFaultEquationSelector = InferFaultEquation(value);
                m_oFaultEquationFormulaHolder.UpdateDependencies();
                m_oFaultEquationSymbolHolder.UpdateDependencies();
            }
        }

        private EFaultEquation m_eFaultEquationSelector;
        [XmlAttribute("fault-equation-selector")]
        public EFaultEquation FaultEquationSelector
        {
            get { return m_eFaultEquationSelector; }
            set
            {
                // Custom keeps the current text, so switching to Custom leaves the previous
                // formula as the starting point; any other value overwrites the text with its
                // built-in formula.
                m_eFaultEquationSelector = value;
                if (value != EFaultEquation.Custom)
                {
                    m_sFaultEquation = FaultEquationFormula(value);
                }
                m_oFaultEquationFormulaHolder.UpdateDependencies();
                m_oFaultEquationSymbolHolder.UpdateDependencies();
            }
        }

        #region Session

        /// <summary>
        /// Setting value on Test tab.
        /// </summary>
        private readonly FormulaHolder<double> m_oFaultValue = new FormulaHolder<double>();
        [XmlElement("fault-value")]
        public FormulaHolder<double> FaultValue
        {
            get { return m_oFaultValue; }
            // CopyFrom keeps this readonly holder instance, which the constructor and SetContext
            // configure, instead of replacing it with the deserialized one.
            set { m_oFaultValue.CopyFrom(value); }
        }

        /// <summary>
        /// Setting value on Test tab.
        /// </summary>
        private readonly FormulaHolder<double> m_oKFactor = new FormulaHolder<double>();
        [XmlElement("K-factor")]
        public FormulaHolder<double> KFactor
        {
            get { return m_oKFactor; }
            set { m_oKFactor.CopyFrom(value); }
        }
        
        /// <summary>
        /// Setting value on Test tab.
        /// </summary>
        private readonly FormulaHolder<double> m_oKFactorAngle_deg = new FormulaHolder<double>();
        [XmlElement("K-factor-angle-deg")]
        public FormulaHolder<double> KFactAngle_deg
        {
            get { return m_oKFactorAngle_deg; }
            set { m_oKFactorAngle_deg.CopyFrom(value); }
        }

        /// <summary>
        /// Not really on the protest, but gets in FaultEquation attributes.
        /// </summary>
        private readonly FormulaHolder<double> m_oPhaseCompAngle = new FormulaHolder<double>();
        /// <summary>
        /// Its formula starts as DefaultPhaseCompAngle, the symbol published by
        /// m_oDefaultPhaseCompAngleHolder, so it follows the default until the formula is changed.
        /// </summary>
        [XmlElement("phase-compensation-angle")]
        public FormulaHolder<double> PhaseCompAngle
        {
            get { return m_oPhaseCompAngle; }
            set { m_oPhaseCompAngle.CopyFrom(value); }
        }

        /// <summary>
        /// Reset to default each time the RelayFunctionName gets set.
        /// </summary>
        private double m_dDefaultPhaseCompAngle;
        [XmlIgnore]
        public double DefaultPhaseCompAngle
        {
            get { return m_dDefaultPhaseCompAngle; }
            set
            {
                // UpdateDependencies lets formulas that use the DefaultPhaseCompAngle symbol, such
                // as the initial PhaseCompAngle formula, pick up the new value.
                m_dDefaultPhaseCompAngle = value;
                m_oDefaultPhaseCompAngleHolder.UpdateDependencies();
            }
        }

        private readonly DefaultPhaseCompAngleHolder m_oDefaultPhaseCompAngleHolder;
        /// <summary>
        /// Publishes a plain property of the owner as a formula symbol; CurrentValue is read from
        /// the owner on each access rather than stored.
        /// </summary>
        private class DefaultPhaseCompAngleHolder : PseudoFormulaHolder<double, ImpedanceInfo>
        {
            public DefaultPhaseCompAngleHolder(string sSymbol, ImpedanceInfo oDataSource) : base(sSymbol, oDataSource) { }
            public override double CurrentValue
            {
                get { return DataSource.DefaultPhaseCompAngle; }
            }
        }

        /// <summary>
        /// Belongs to test tab UI.
        /// </summary>
        private readonly FaultEquationFormulaHolder m_oFaultEquationFormulaHolder;
        /// <summary>
        /// Publishes the formula text under the symbol FaultEquationFormula.
        /// </summary>
        private class FaultEquationFormulaHolder : PseudoFormulaHolder<string, ImpedanceInfo>
        {
            public FaultEquationFormulaHolder(string sSymbol, ImpedanceInfo oDataSource) : base(sSymbol, oDataSource) { }
            public override string CurrentValue
            {
                get { return DataSource.FaultEquation; }
            }
        }
        
        /// <summary>
        /// Belongs to the relay
        /// </summary>
        private readonly FaultEquationSymbolHolder m_oFaultEquationSymbolHolder;
        /// <summary>
        /// Publishes the short label for the current selector under the symbol FaultEquation.
        /// </summary>
        private class FaultEquationSymbolHolder : PseudoFormulaHolder<string, ImpedanceInfo>
        {
            public FaultEquationSymbolHolder(string sSymbol, ImpedanceInfo oDataSource) : base(sSymbol, oDataSource) { }
            public override string CurrentValue
            {
                get { return FaultEquationSymbol(DataSource.FaultEquationSelector); }
            }
        }

        #endregion Session

        #region History

        /// <summary>
        /// Reset to default each time the RelayFunctionName gets set.
        /// </summary>
        private string m_sRelayFunctionName;
        [XmlAttribute("relay-function-name")]
        public string RelayFunctionName
        {
            get { return m_sRelayFunctionName; }
            set { m_sRelayFunctionName = value; }
        }

        /// <summary>
        /// Reset to default each time the RelayFunctionName gets set.
        /// </summary>
        [XmlAttribute("relay-function-id")]
        public Guid RelayFunctionId { get; set; }

        /// <summary>
        /// Reset to default each time the RelayFunctionName gets set.
        /// </summary>
        private string m_sFaultName;
        [XmlAttribute("fault-name")]
        public string FaultName
        {
            get { return m_sFaultName; }
            set { m_sFaultName = value; }
        }

        /// <summary>
        /// Reset to default each time the RelayFunctionName gets set.
        /// </summary>
        private string m_sZoneName;
        [XmlAttribute("zone-name")]
        public string ZoneName
        {
            get { return m_sZoneName; }
            set { m_sZoneName = value; }
        }

        [XmlIgnore]
        public string CharacteristicName
        {
            // Null when no zone is set; otherwise function, fault and zone, so "F1", "AG" and "Z2"
            // give "F1: AG Z2".
            get { return (m_sZoneName == null)?(null):(string.Format("{0}: {1} {2}", m_sRelayFunctionName, m_sFaultName, m_sZoneName)); }
        }

        /// <summary>
        /// Set through SetActionType; decides whether CalculateOhms treats the amplitude as voltage
        /// or current, and holds the enum's default value until set.
        /// </summary>
        private EActionType m_eActionType;

        #endregion History

        public ImpedanceInfo()
        {
            // The single-letter symbols are how a custom equation refers to the voltage, current
            // and K factor that CalculateOhms loads before evaluating it.
            m_oIHolder.Symbol = "I";
            m_oVHolder.Symbol = "V";
            m_oKHolder.Symbol = "K";
            
            m_oIHolder.SetContext(m_oFaultContext);
            m_oVHolder.SetContext(m_oFaultContext);
            m_oKHolder.SetContext(m_oFaultContext);
            m_oFaultEquation.SetContext(m_oFaultContext);
            
            m_oPhaseCompAngle.SetFixedSymbol("ActionCompAngle");
            m_oPhaseCompAngle.Formula = "DefaultPhaseCompAngle";
            m_oKFactor.SetFixedSymbol("KFactor");
            m_oKFactorAngle_deg.SetFixedSymbol("KFactorAngle");
            
            // The publishing holders are created before the selector is set below, because its
            // setter calls UpdateDependencies on two of them.
            m_oFaultEquationFormulaHolder = new FaultEquationFormulaHolder("FaultEquationFormula", this);
            m_oFaultEquationSymbolHolder = new FaultEquationSymbolHolder("FaultEquation", this);
            m_oDefaultPhaseCompAngleHolder = new DefaultPhaseCompAngleHolder("DefaultPhaseCompAngle", this);


            // Starting with V_I also sets the formula text to "V / I".
            FaultEquationSelector = EFaultEquation.V_I;
        }

        /// <summary>
        /// This group is always rendered, so this context is always set.
        /// </summary>
        private readonly FormulaContext m_oFaultContext = new FormulaContext("Fault Equation");
        private readonly FormulaHolder<double> m_oFaultEquation = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oKHolder = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oVHolder = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oIHolder = new FormulaHolder<double>();

        private readonly FormulaOwnerCollection<TestPoint> m_cTestPoints = new FormulaOwnerCollection<TestPoint>();
        [XmlArray("test-points")]
        [XmlArrayItem("test-point")]
        public FormulaOwnerCollection<TestPoint> TestPoints
        {
            get { return m_cTestPoints; }
        }

        public void SetContext(FormulaContext oContext)
        {
            // Puts the published holders and all test points in the given context and links the
            // private fault-equation context beneath it; the V, I, K and equation holders stay in
            // the private one.
            FormulaContextSupport.SetContexts(oContext, m_oFaultValue, m_oKFactor, m_oKFactorAngle_deg, m_oPhaseCompAngle, m_oDefaultPhaseCompAngleHolder, m_cTestPoints, m_oFaultEquationFormulaHolder, m_oFaultEquationSymbolHolder);
            m_oFaultContext.SetParentContext(oContext);
        }

        internal bool EqualTestConditions(ImpedanceInfo oOther)
        {
            // Only the current values of FaultValue, KFactor and PhaseCompAngle are compared, with
            // exact double equality; the selector, formula text and K-factor angle are not.
            if (this.FaultValue.CurrentValue != oOther.FaultValue.CurrentValue)
            {
                return false;
            }
            if (this.KFactor.CurrentValue != oOther.KFactor.CurrentValue)
            {
                return false;
            }
            if (this.PhaseCompAngle.CurrentValue != oOther.PhaseCompAngle.CurrentValue)
            {
                return false;
            }
            return true;
        }

        public void SetActionType(EActionType eActionType)
        {
            m_eActionType = eActionType;
            // With a current action the fixed value is the voltage, published as FaultVoltage;
            // otherwise it is the current, published as FaultCurrent.
            m_oFaultValue.SetFixedSymbol((eActionType == EActionType.Current) ? "FaultVoltage" : "FaultCurrent");
        }

        private bool IsFaultEquationValid
        {
            // Both FaultValue and KFactor must be valid, even for equations that do not use K.
            get { return FaultValue.IsValid && KFactor.IsValid; }
        }

        public double CalculateOhms(double dAmplitude)
        {
            if (!IsFaultEquationValid)
            {
                // Returns 0 instead of a ratio when the inputs are invalid.
                return 0;
            }
            double V;
            double I;
            // For a voltage action the amplitude is V and FaultValue is I; for any other action
            // the two swap.
            if (m_eActionType == EActionType.Voltage)
            {
                V = dAmplitude;
                I = FaultValue.CurrentValue;
            }
            else
            {
                I = dAmplitude;
                V = FaultValue.CurrentValue;
            }
            if (m_eFaultEquationSelector != EFaultEquation.Custom)
            {
                // Built-in equations compute V/(I*FaultRatio): V_2I with V=10 and I=1 gives
                // 10/(1*2) = 5 ohms.
                return V / (I * FaultRatio);
            }
            m_oVHolder.CurrentValue = V;
            m_oIHolder.CurrentValue = I;
            m_oKHolder.CurrentValue = KFactor.CurrentValue;
            m_oFaultEquation.InvariantFormula = m_sFaultEquation;
            return m_oFaultEquation.CurrentValue;

        }

        public double CalculateAmplitude(double dOhms)
        {
            // Zero ohms returns 0 before validity is checked.
            if (dOhms == 0)
            {
                return 0;
            }
            if (!IsFaultEquationValid)
            {
                return 0;
            }
            if (m_eFaultEquationSelector != EFaultEquation.Custom)
            {
                double FI = FaultValue.CurrentValue;
                double fr = FaultRatio;
                if (m_eActionType == EActionType.Voltage)
                {
                    // Inverse of V/(I*fr): for a voltage action V = Z*I*fr, so Z=5, I=1 and V_2I
                    // give 10; for a current action I = V/(Z*fr), so V=10, Z=5 and fr=2 give 1.
                    return dOhms * FI * fr;
                }
                else
                {
                    return FI / (dOhms * fr);
                }
            }
            else
            {
                // Custom equations are inverted numerically: from 1.0, the slope is estimated over
                // a 0.01 step and a Newton step is taken, for at most 100 passes, stopping once
                // the step is at most 0.001. With "V / I", a voltage action, I=1 and target 5:
                // ohms are 1 and 1.01, so the step is 0.01*4/0.01 = 4 and the amplitude becomes 5,
                // after which the step is 0.
                int nPass = 0;
                double dAmplitude = 1.0;
                while (nPass++ < 100)
                {
                    double dOhms0 = CalculateOhms(dAmplitude);
                    double dOhms1 = CalculateOhms(dAmplitude + 0.01);
                    // A flat slope or a NaN gives 0 rather than dividing by zero.
                    if (dOhms0 == dOhms1 || double.IsNaN(dOhms0) || double.IsNaN(dOhms1))
                    {
                        return 0;
                    }
                    double dDeltaOhms = dOhms - dOhms0;
                    double dDeltaAmp = 0.01 * dDeltaOhms / (dOhms1 - dOhms0);
                    if (Math.Abs(dDeltaAmp) <= 0.001)
                        break;
                    // A step that would make the amplitude zero or negative halves it instead,
                    // keeping the search on positive amplitudes.
                    if (dAmplitude + dDeltaAmp > 0)
                    {
                        dAmplitude = dAmplitude + dDeltaAmp;
                    }
                    else
                    {
                        dAmplitude /= 2;
                    }
                }
                // After 100 passes the last estimate is returned, whether or not the step became
                // small enough.
                return dAmplitude;
            }
        }

        private double FaultRatio
        {
            get
            {
                double dK = m_oKFactor.CurrentValue;
                switch (m_eFaultEquationSelector)
                {
                    case EFaultEquation.V_2I:
                        return 2;
                    case EFaultEquation.V_Iroot3:
                        return Math.Sqrt(3);
                    case EFaultEquation.Root3V_2I:
                        return 2 / Math.Sqrt(3);
                    case EFaultEquation.KV_I:
                        return 1 / dK;
                    case EFaultEquation.V_KI:
                        return dK;
                    case EFaultEquation.V_I1PlusK:
                        return 1 + dK;
                    case EFaultEquation.V_I1PlusKComplx:
                        // Magnitude of 1+K at angle theta, sqrt(K^2+1+2K*cos(theta)): K=0.5 at 0
                        // degrees gives 1.5, the same as V_I1PlusK, and K=1 at 90 degrees gives
                        // about 1.414.
                        return Math.Sqrt(dK * dK + 1 + 2 * dK * Math.Cos(m_oKFactorAngle_deg.CurrentValue * Math.PI / 180));
                    default:
                        return 1;
                }
            }
        }

        internal void CopyCharacteristic(ImpedanceInfo oInfo)
        {
            // Copies only the characteristic's identity, not the equation or its values.
            m_sRelayFunctionName = oInfo.RelayFunctionName;
            this.RelayFunctionId = oInfo.RelayFunctionId;
            m_sFaultName = oInfo.FaultName;
            m_sZoneName = oInfo.ZoneName;
        }

        /// <summary>
        /// This is the 6D GEN-4D way.
        /// </summary>
        public double AdjustedPhaseCompAngle(bool bIsActionCurrent)
        {
            // Adjusts only when the formula text equals the complex-K built-in; otherwise the
            // phase compensation angle is returned unchanged.
            if (FaultEquation != FaultEquationFormula(EFaultEquation.V_I1PlusKComplx))
            {
                return PhaseCompAngle.CurrentValue;
            }
            else
            {
                double dAngle_deg = PhaseCompAngle.CurrentValue;
                double K = KFactor.CurrentValue;
                double KangleRad = m_oKFactorAngle_deg.CurrentValue * Math.PI / 180;

                // Angle of 1+K at the K-factor angle: K=1 at 90 degrees gives atan2(1, 1) = 45
                // degrees, so a current action yields PhaseCompAngle minus 45 and a voltage action
                // PhaseCompAngle plus 45.
                double incAngleRad = Math.Atan2(K * Math.Sin(KangleRad), (1 + K * Math.Cos(KangleRad)));
                double incAngleDeg = incAngleRad * 180 / Math.PI;

                if (bIsActionCurrent)
                {
                    dAngle_deg = dAngle_deg - incAngleDeg;
                }
                else
                {
                    dAngle_deg = dAngle_deg + incAngleDeg;
                }

                return dAngle_deg;
            }
        }

        /// <summary>
        /// Short labels, published through FaultEquationSymbolHolder; any value without a case,
        /// Custom included, gives "Custom".
        /// </summary>
        public static string FaultEquationSymbol(EFaultEquation eFaultEquation)
        {
            switch (eFaultEquation)
            {
                case EFaultEquation.V_I:
                    return "V/I";
                case EFaultEquation.V_2I:
                    return "V/2I";
                case EFaultEquation.V_Iroot3:
                    return "V/Iv3";
                case EFaultEquation.Root3V_2I:
                    return "v3V/2I";
                case EFaultEquation.KV_I:
                    return "K*V/I";
                case EFaultEquation.V_KI:
                    return "V/(K*I)";
                case EFaultEquation.V_I1PlusK:
                    return "V/(I*(1+K))";
                case EFaultEquation.V_I1PlusKComplx:
                    return "V/(I*(1+K_Cplx))";
                default:
                    return "Custom";
            }
        }

        /// <summary>
        /// InferFaultEquation matches stored text against these exact strings, so changing one
        /// changes which texts are recognized; Custom yields the localized SR.Custom text.
        /// </summary>
        static public string FaultEquationFormula(EFaultEquation eFaultEquation)
        {
            switch (eFaultEquation)
            {
                case EFaultEquation.V_I:
                    return "V / I";
                case EFaultEquation.V_2I:
                    return "V / (2*I)";
                case EFaultEquation.V_Iroot3:
                    return "V / (I * SQRT(3))";
                case EFaultEquation.Root3V_2I:
                    return "(SQRT (3) * V) / (2*I)";
                case EFaultEquation.KV_I:
                    return "(K*V) / I";
                case EFaultEquation.V_KI:
                    return "V / (K*I)";
                case EFaultEquation.V_I1PlusK:
                    return "V / (I * (1+K))";
                case EFaultEquation.V_I1PlusKComplx:
                    return "V / (I * (1+K_Cplx))";
                default:
                    return SR.Custom;
            }
        }

        public static EFaultEquation InferFaultEquation(string sFormula)
        {
            // Tries every enum value, Custom included, and returns the first whose formula text
            // equals the input exactly; with no match the result is Custom.
            foreach (EFaultEquation eFaultEquation in Enum.GetValues(typeof(EFaultEquation)))
            {
                if (FaultEquationFormula(eFaultEquation) == sFormula)
                {
                    return eFaultEquation;
                }
            }
            return EFaultEquation.Custom;
        }
    }
}
