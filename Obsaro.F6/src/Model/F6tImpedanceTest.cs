using System;
using System.Linq;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    /// <summary>Base class for two impendance tests.</summary>
    public abstract class F6tImpedanceTest : F6tImpedanceTestBase
    {
        #region Properties

        /// <summary>
        /// Boolean to define the value for IncludeDirLineAngleAffectdByResComp.
        /// </summary>
        protected bool m_bIncludeDirLineAngleAffectdByResComp = false;

        /// <summary>
        /// Boolean to define the value for IncludeDirectionalLine.
        /// </summary>
        protected bool m_bIncludeDirectionalLine = false;

        /// <summary>
        /// Sets the fault inception angle to have an attribute value
        /// </summary>
        protected EFaultInceptionAngle eFaultInceptionAngleOption;

        /// <summary>
        /// Sets the time constant to have an attribute value
        /// </summary>
        protected ETimeConstantOption eTimeConstantOption;

        /// <summary>
        /// Boolean value to indicate whether directional line should include the tolerance of the directional line
        /// </summary> 
        [System.Xml.Serialization.XmlAttribute("include-dir-line angle-affected-by-residual-compensation")]
        public bool IncludeDirLineAngleAffectdByResComp
        {
            get { return m_bIncludeDirLineAngleAffectdByResComp; }
            set { m_bIncludeDirLineAngleAffectdByResComp = value; }
        }

        /// <summary>
        /// Boolean value to indicate whether directional line should be included
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("include-directional-line")]
        public bool IncludeDirectionalLine
        {
            get { return m_bIncludeDirectionalLine; }
            set { m_bIncludeDirectionalLine = value; }
        }

        /// <summary>
        /// Gets/sets the fault inception angle option.
        /// </summary>
        /// <value>The fault inception angle option.</value>
        [System.Xml.Serialization.XmlAttribute("fault-inception-angle-option")]
        public EFaultInceptionAngle FaultInceptionAngleOption
        {
            get { return eFaultInceptionAngleOption; }
            set { eFaultInceptionAngleOption = value; }
        }

        /// <summary>
        /// Gets/sets the fault inception angle (FIA).
        /// </summary>
        /// <remarks>Supported by formulas.</remarks>
        [System.Xml.Serialization.XmlElement("fault-inception-angle")]
        public FormulaHolder<double> FaultInceptionAngle
        {
            get { return m_oFaultInceptionAngle; }
            set { m_oFaultInceptionAngle.CopyFrom(value); }
        }

        /// <summary>
        /// Gets/sets the fault inception angle (FIA) for range (from).
        /// </summary>
        /// <remarks>Supported by formulas.</remarks>
        [System.Xml.Serialization.XmlElement("from-fault-inception-angle")]
        public FormulaHolder<double> FromFaultInceptionAngle
        {
            get { return m_oFromFaultInceptionAngle; }
            set { m_oFromFaultInceptionAngle.CopyFrom(value); }
        }

        /// <summary>
        /// Gets/sets the fault inception angle (FIA) for range (to).
        /// </summary>
        /// <remarks>Supported by formulas.</remarks>
        [System.Xml.Serialization.XmlElement("to-fault-inception-angle")]
        public FormulaHolder<double> ToFaultInceptionAngle
        {
            get { return m_oToFaultInceptionAngle; }
            set { m_oToFaultInceptionAngle.CopyFrom(value); }
        }

        /// <summary>
        /// Gets/sets the time constant option.
        /// </summary>
        /// <value>The time constant option.</value>
        [System.Xml.Serialization.XmlAttribute("time-constant-option")]
        public ETimeConstantOption TimeConstantOption
        {
            get { return eTimeConstantOption; }
            set { eTimeConstantOption = value; }
        }

        /// <summary>
        /// Gets/sets the time constant value.
        /// </summary>
        /// <remarks>May be formula-based.</remarks>
        [System.Xml.Serialization.XmlElement("time-constant")]
        public FormulaHolder<double> TimeConstant
        {
            get { return m_oTimeConstant; }
            set { m_oTimeConstant.CopyFrom(value); }
        }
        #endregion Properties

        #region Protected Methods

        /// <summary>
        /// Apply defaults from the relay function to the protocol.
        /// </summary>
        public override void SetDefaultValues()
        {
            // The arc resistance defaults come from the relay function and overwrite the
            // per-fault-type flags.
            base.SetDefaultValues();
            SetDefaultArcResistance();
        }

        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);

            // Every formula-backed value must get the context, or its formula cannot be evaluated.
            FormulaContextSupport.SetContexts(oContext,
                FaultInceptionAngle,
                FromFaultInceptionAngle,
                ToFaultInceptionAngle,
                TimeConstant);
        }

        protected override bool TestDirectionalLine
        {
            get { return IncludeDirectionalLine; }
        }

        protected override bool DirLineAngleAffectedByResComp
        {
            get { return IncludeDirLineAngleAffectdByResComp; }
        }

        protected override ESepArcResistance
            GetSepArcResistance(EFaultType eFaultType)
        {
            ESepArcResistance result = ESepArcResistance.UseKN;

            ElementFaultInfoImpedanceBase oInfo = GetFaultInfoImpedance(eFaultType);

            if (oInfo == null)
                return result;

            // The minus and plus flags combine into one option: both set gives BothSides, plus
            // only gives LeftSideOnly, minus only gives RightSideOnly, and neither gives UseKN.
            if (oInfo.IncludeSepArcResistanceMinus.CurrentValue && oInfo.IncludeSepArcResistancePlus.CurrentValue)
                result = ESepArcResistance.BothSides;
            else if (!oInfo.IncludeSepArcResistanceMinus.CurrentValue && oInfo.IncludeSepArcResistancePlus.CurrentValue)
                result = ESepArcResistance.LeftSideOnly;
            else if (oInfo.IncludeSepArcResistanceMinus.CurrentValue && !oInfo.IncludeSepArcResistancePlus.CurrentValue)
                result = ESepArcResistance.RightSideOnly;
            else
                result = ESepArcResistance.UseKN;

            return result;
        }

        protected override double GetFaultInceptionAngle(double dFaultAngle)
        {
            double dFIA = dFaultAngle;

            switch (FaultInceptionAngleOption)
            {
                case EFaultInceptionAngle.Minimum:
                    dFIA = dFaultAngle;
                    break;

                case EFaultInceptionAngle.Maximum:
                    // Maximum adds 90 degrees to the fault angle; for a fault angle of 75, the
                    // inception angle is 165.
                    dFIA = (dFaultAngle + 90);
                    break;

                case EFaultInceptionAngle.Fixed:
                    dFIA = this.FaultInceptionAngle.CurrentValue;
                    break;

                case EFaultInceptionAngle.Random:
                    // A new Random is created on every call and seeded from the clock, so calls in
                    // quick succession can return the same angle.
                    Random randAngle = new Random();
                    // The result is spread evenly between From and To; when From is greater than
                    // To, it falls between To and From instead.
                    dFIA = FromFaultInceptionAngle.CurrentValue + randAngle.NextDouble() * (ToFaultInceptionAngle.CurrentValue - FromFaultInceptionAngle.CurrentValue);
                    break;

                // Any other option keeps the fault angle, the same as Minimum.
                default:
                    break;
            }

            return dFIA;
        }

        #endregion

        #region Private Members
        /// <summary>
        /// This private method is for setting Default Arc Tolerance.
        /// </summary>
        private void SetDefaultArcResistance()
        {
            // Throws if RelayFunction is not a RelayFunctionImpedance; both sides get the relay's
            // single UseSepArcResistance value.
            foreach (ImpedanceFaultSpec oFault in ((RelayFunctionImpedance)RelayFunction).FaultList)
            {
                ElementFaultInfoImpedanceBase oInfo = GetFaultInfoImpedance(oFault.FaultType);
                if (oInfo != null)
                    oInfo.IncludeSepArcResistanceMinus.CurrentValue
                        = oInfo.IncludeSepArcResistancePlus.CurrentValue
                        = oFault.UseSepArcResistance.CurrentValue;
            }
        }
        #endregion Private Members

        #region Protected Members

        #region Private Members

        /// <summary>
        /// The fixed fault inception angle.
        /// </summary>
        protected FormulaHolder<double> m_oFaultInceptionAngle = new FormulaHolder<double>();

        /// <summary>
        /// The lower end of the fault inception angle range.
        /// </summary>
        protected FormulaHolder<double> m_oFromFaultInceptionAngle = new FormulaHolder<double>();

        /// <summary>
        /// The upper end of the fault inception angle range.
        /// </summary>
        protected FormulaHolder<double> m_oToFaultInceptionAngle = new FormulaHolder<double>();

        /// <summary>
        /// The time constant.
        /// </summary>
        protected FormulaHolder<double> m_oTimeConstant = new FormulaHolder<double>();

        protected FormulaHolder<bool> m_bPhNSepArcResistancePlus = new FormulaHolder<bool>();

        protected FormulaHolder<bool> m_bPhNSepArcResistanceMinus = new FormulaHolder<bool>();

        protected FormulaHolder<bool> m_bPhPhSepArcResistancePlus = new FormulaHolder<bool>();

        protected FormulaHolder<bool> m_bPhPhSepArcResistanceMinus = new FormulaHolder<bool>();

        protected FormulaHolder<bool> m_bThreePhSepArcResistancePlus = new FormulaHolder<bool>();

        protected FormulaHolder<bool> m_bThreePhSepArcResistanceMinus = new FormulaHolder<bool>();

        #endregion Private Members
        #endregion Protected Members
    }
}
