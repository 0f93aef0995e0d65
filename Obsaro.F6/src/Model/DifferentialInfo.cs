/*
 * Maps a differential characteristic between preset/action amplitudes and plot coordinates. X and
 * Y axis formulas are evaluated against variable holders for preset, action, expected value and
 * the two taps, and FindPoint inverts that mapping by Newton iteration. All variable and axis
 * holders share one private context, so each calculation first writes its inputs into the variable
 * holders and then reads the axis holder's value. The taps and test points are bound to whatever
 * outer context SetContext supplies.
 */
using System;
using System.Xml.Serialization;

using Obsaro.FormulaEngine;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    public class DifferentialInfo : IFormulaOwner
    {
        #region Fields and constructors
        private string m_sFormulaLabel = string.Empty;
        protected FormulaOwnerCollection<TestPoint> m_cTestPoints = new FormulaOwnerCollection<TestPoint>();
        protected FormulaHolder<double> m_oPresetTap = new FormulaHolder<double>();
        protected FormulaHolder<double> m_oActionTap = new FormulaHolder<double>();

        /// <summary>
        /// Private context shared by the variable holders and the two axis holders; it is never
        /// replaced, so axis formulas always resolve against these local variables.
        /// </summary>
        private readonly FormulaContext m_oDifferentialContext = new FormulaContext("Differential");
        private readonly FormulaHolder<double> m_oIpHolder = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oIaHolder = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oIeHolder = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oTpHolder = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oTaHolder = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oXAxisHolder = new FormulaHolder<double>();
        private readonly FormulaHolder<double> m_oYAxisHolder = new FormulaHolder<double>();

        public DifferentialInfo()
        {
            m_sFormulaLabel = "Preset Action";
            m_oTpHolder.Symbol = "Tp";
            m_oTaHolder.Symbol = "Ta";

            //set to 0 for first pass of formula evaluation. The real values will be filled when actually calculating.
            m_oIpHolder.CurrentValue = 0;
            m_oIaHolder.CurrentValue = 0;
            m_oIeHolder.CurrentValue = 0;
            m_oTpHolder.CurrentValue = 0;
            m_oTaHolder.CurrentValue = 0;

            m_oIpHolder.SetContext(m_oDifferentialContext);
            m_oIaHolder.SetContext(m_oDifferentialContext);
            m_oIeHolder.SetContext(m_oDifferentialContext);
            m_oTpHolder.SetContext(m_oDifferentialContext);
            m_oTaHolder.SetContext(m_oDifferentialContext);
            m_oXAxisHolder.SetContext(m_oDifferentialContext);
            m_oYAxisHolder.SetContext(m_oDifferentialContext);


            m_oDifferentialContext.IsConnected = true;
        }
        #endregion Fields and constructors

        #region Serialization
        [XmlElement("preset-tap")]
        public FormulaHolder<double> PresetTap
        {
            get { return m_oPresetTap; }
            // Copies into the existing holder instead of replacing it, so the field keeps the same
            // object and any context already given to it by SetContext.
            set { m_oPresetTap.CopyFrom(value); }
        }
        [XmlElement("action-tap")]
        public FormulaHolder<double> ActionTap
        {
            get { return m_oActionTap; }
            set { m_oActionTap.CopyFrom(value); }
        }

        /// <summary>
        /// XML stores the invariant form of each axis formula; the XmlIgnore properties below
        /// expose the plain Formula form of the same holders.
        /// </summary>
        [XmlAttribute("x-axis-formula")]
        public string InvariantXAxisFormula
        {
            get { return m_oXAxisHolder.InvariantFormula; }
            set { m_oXAxisHolder.InvariantFormula = value; }
        }
        [XmlAttribute("y-axis-formula")]
        public string InvariantYAxisFormula
        {
            get { return m_oYAxisHolder.InvariantFormula; }
            set { m_oYAxisHolder.InvariantFormula = value; }
        }
        [XmlIgnore]
        public string XAxisFormula
        {
            get { return m_oXAxisHolder.Formula; }
            set { m_oXAxisHolder.Formula = value; }
        }
        [XmlIgnore]
        public string YAxisFormula
        {
            get { return m_oYAxisHolder.Formula; }
            set { m_oYAxisHolder.Formula = value; }
        }
        [XmlAttribute("formula-description")]
        public string FormulaLabel
        {
            get { return m_sFormulaLabel; }
            set { m_sFormulaLabel = value; }
        }

        [XmlArray("test-points")]
        [XmlArrayItem("test-point")]
        public FormulaOwnerCollection<TestPoint> TestPoints
        {
            // No setter: XmlSerializer fills a get-only collection by adding items to the instance
            // returned here.
            get { return m_cTestPoints; }
        }
        #endregion Serialization

        #region Interface

        /// <summary>
        /// Only the preset, action and expected-value symbols depend on the action type; Tp and Ta
        /// are fixed in the constructor. Any action type other than Current gets the voltage names.
        /// </summary>
        public void SetActionType(EActionType eActionType)
        {
            bool bCurrent = eActionType == EActionType.Current;
            m_oIpHolder.Symbol = (bCurrent ? "Ip" : "Vp");
            m_oIaHolder.Symbol = (bCurrent ? "Ia" : "Va");
            m_oIeHolder.Symbol = (bCurrent ? "Iexp" : "Vexp");
        }

        public void ApplyStandardFormula(PlotxxFormulaInfo oInfo)
        {
            InvariantXAxisFormula = oInfo.FormulaX;
            InvariantYAxisFormula = oInfo.FormulaY;
            FormulaLabel = oInfo.Label;
        }

        [XmlIgnore]
        public FormulaHolder<double> XAxisHolder
        {
            get { return m_oXAxisHolder; }
        }
        [XmlIgnore]
        public FormulaHolder<double> YAxisHolder
        {
            get { return m_oYAxisHolder; }
        }

        public double CalculateX(double dP, double dA, double dE)
        {
            return CalculateFormula(m_oXAxisHolder, dP, dA, dE);
        }
        public double CalculateY(double dP, double dA, double dE)
        {
            return CalculateFormula(m_oYAxisHolder, dP, dA, dE);
        }

        /// <summary>
        /// These two-argument overloads pass the action value as the expected value too, so
        /// FindPoint solves with E equal to A.
        /// </summary>
        private double CalculateX(double dP, double dA) { return CalculateX(dP, dA, dA); }
        private double CalculateY(double dP, double dA) { return CalculateY(dP, dA, dA); }

        /// <summary>
        /// Newton-Raphson search for the (P, A) pair whose axis formulas give (dX, dY), starting
        /// from P=1.1, A=1.2 and running at most 100 iterations. Example: with X formula Ip and Y
        /// formula Ia, the Jacobian is the identity, the first step lands exactly on (dX, dY), and
        /// the second iteration's step is zero, so it returns true. On false, the out values hold
        /// the last iterate.
        /// </summary>
        public bool FindPoint(double dX, double dY, out double dP, out double dA)
        {
            int ix = 0;
            dP = 1.1;
            dA = 1.2;

            while (ix++ < 100)
            {
                double dPX = CalculateX(dP, dA);
                double dPY = CalculateY(dP, dA);

                // Jacobian entries by forward difference with step 0.01, costing four extra
                // formula evaluations per iteration.
                double dDxDp = (CalculateX(dP + 0.01, dA) - dPX) / 0.01;
                double dDxDa = (CalculateX(dP, dA + 0.01) - dPX) / 0.01;
                double dDyDp = (CalculateY(dP + 0.01, dA) - dPY) / 0.01;
                double dDyDa = (CalculateY(dP, dA + 0.01) - dPY) / 0.01;

                double dDen = dDxDp * dDyDa - dDxDa * dDyDp;
                double dDx = dX - dPX;
                double dDy = dY - dPY;

                // Cramer's rule on the 2x2 Jacobian. A zero determinant gives infinite or NaN
                // steps; those fail the test below, so the loop runs out its iterations and
                // returns false.
                double dDp = (dDyDa * dDx - dDxDa * dDy) / dDen;
                double dDa = (dDxDp * dDy - dDyDp * dDx) / dDen;
                // Converged once both steps are within 0.001; the out values are the ones before
                // this final small step.
                if (Math.Abs(dDp) <= 0.001 && Math.Abs(dDa) <= 0.001) return true;
                dP = dP + dDp;
                dA = dA + dDa;
            }

            return false;
        }

        /// <summary>
        /// Every call writes all five variables, including the current tap values, before reading
        /// the requested axis holder. Results therefore always reflect the latest taps, and the
        /// shared holders are left holding the last inputs.
        /// </summary>
        private double CalculateFormula(FormulaHolder<double> oHolder, double dP, double dA, double dE)
        {
            m_oIpHolder.CurrentValue = dP;
            m_oIaHolder.CurrentValue = dA;
            m_oIeHolder.CurrentValue = dE;
            m_oTpHolder.CurrentValue = m_oPresetTap.CurrentValue;
            m_oTaHolder.CurrentValue = m_oActionTap.CurrentValue;
            return oHolder.CurrentValue;
        }

        public void SetContext(FormulaContext oContext)
        {
            // Only the taps and test points join the outer context; the axis and variable holders
            // stay on the private one.
            FormulaContextSupport.SetContexts(oContext,
                m_oPresetTap,
                m_oActionTap,
                m_cTestPoints);
        }
        #endregion Interface

        #region Internal

        /// <summary>
        /// Used to help determine if differential revalidation is required
        /// </summary>
        /// <param name="oOther"></param>
        /// <returns></returns>
        internal bool EqualTestConditions(DifferentialInfo oOther)
        {
            // Exact comparison of tap values and plain formulas; test points and the label are not
            // compared.
            if (PresetTap.CurrentValue != oOther.PresetTap.CurrentValue) return false;
            if (ActionTap.CurrentValue != oOther.ActionTap.CurrentValue) return false;
            if (XAxisFormula != oOther.XAxisFormula) return false;
            if (YAxisFormula != oOther.YAxisFormula) return false;
            return true;
        }

        /// <summary>
        /// Pass in the index. Get back the preset amplitude of the test point.
        /// </summary>
        /// <param name="ixPoint"></param>
        /// <returns></returns>
        public double GetPresetAmplitudeForTestPoint(int ixPoint)
        {
            return m_cTestPoints[ixPoint].Value.CurrentValue;
        }

        /*
         * Prior to v5.20, the E/F Time Dial Formula was hard-coded
         * to Id1 for the Ia and Ta in the formula. The applied
         * files from v5.17.x will have formulas that do not function
         * correctly. This check/fixup will fix formulas that were
         * adjusted with the v5.13-v5.16 editors.
         */
        public void FixupOldFormulas()
        {
            if (XAxisFormula != null)
            {
                // Every "Ia" in the X formula is replaced, while in the Y formula only the two
                // exact patterns are. Since "Iexp" contains no "Ia", running this again changes
                // nothing further.
                XAxisFormula = XAxisFormula.Replace("Ia", "Iexp");
            }
            if (YAxisFormula != null)
            {
                YAxisFormula = YAxisFormula.Replace("(Ip>Ia)", "(Ip>Iexp)");
                YAxisFormula = YAxisFormula.Replace("(Ip/Tp)>(Ia/Ta)", "(Ip/Tp)>(Iexp/Ta)");
            }
        }
        #endregion Internal
    }
}
