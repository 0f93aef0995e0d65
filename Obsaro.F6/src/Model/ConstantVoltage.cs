using System.Xml;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.F6.Model;
using System.ComponentModel;
using Obsaro.F6.Util;

namespace Obsaro.F6.Model
{
    public class ConstantVoltage : ImpedanceTestMethod
    {
        /// <summary>
        /// These are fractions of nominal even though the comments say percent: 0.5 means 50%.
        /// </summary>
        private const double PVPN = 0.5;     // Initial test voltage phase to neutral as percent of nominal value.
        private const double PVPP = 0.2;     //  Percent of Nominal Nominal Voltage Phase Phase
        private const double MATC = 0.2;     // Minimum acceptable current percentage of Nominal Current

        /// <summary>
        /// 1.1 sets the default minimum operating current to 110% of its base value.
        /// </summary>
        private const double MOCM = 1.1;     // Percent of minimum operating current multiplier

        /// <summary>
        /// Holder for the flag to use the minimum operating current multiplier.
        /// </summary>
        private readonly FormulaHolder<bool> m_oUseMinOpCurrentMultiplier = new FormulaHolder<bool>();

        /// <summary>
        /// Holder for the PH-N test voltage.
        /// </summary>
        private readonly FormulaHolderPriSec m_oPreferredTestVoltagePhN = new FormulaHolderPriSec();

        /// <summary>
        /// Holder for the PH-PH test voltage.
        /// </summary>
        private readonly FormulaHolderPriSec m_oPreferredTestVoltagePhPh = new FormulaHolderPriSec();

        /// <summary>
        /// Holder for the maximum acceptable test current.
        /// </summary>
        private readonly FormulaHolderPriSec m_oMaxAcceptableTestCurrent = new FormulaHolderPriSec();

        /// <summary>
        /// Holder for the minimum acceptable test current.
        /// </summary>
        private readonly FormulaHolderPriSec m_oMinAcceptableTestCurrent = new FormulaHolderPriSec();

        /// <summary>
        /// Holder for the minimum operating current multiplier.
        /// </summary>
        private readonly FormulaHolder<double> m_oMinOpCurrentMultiplier = new FormulaHolder<double>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ConstantVoltage"/> class.
        /// </summary>
        public ConstantVoltage()
        {
        }

        /// <summary>
        /// Set the default values from the nominal relay values.
        /// </summary>
        /// <param name="oTest">The test</param>
        /// <param name="oFunction">The relay function</param>
        public ConstantVoltage(F6tTestBase oTest, RelayFunctionImpedance oFunction)
        {
            // Example: with a nominal PH-N voltage of 63.5, this gives 31.75. A null function
            // gives 0, because ?? applies after the multiplication.
            double lVoltageL_N = PVPN * oFunction?.NominalVoltagePhN.CurrentValue ?? 0;    // New defaults are 50% PH-N.
            double lVoltageL_L = PVPP * oFunction?.NominalVoltagePhPh.CurrentValue ?? 0;   // New defaults are 20% PH-PH.
            // Example: with a nominal current of 5, this gives 1.0.
            double lCurrent = MATC * oFunction?.NominalCurrent.CurrentValue ?? 0;          // New default 20% of In

            m_oPreferredTestVoltagePhN.CurrentValue = lVoltageL_N;
            m_oPreferredTestVoltagePhPh.CurrentValue = lVoltageL_L;
            m_oMinAcceptableTestCurrent.CurrentValue = lCurrent;
            // Unlike oFunction, oTest is dereferenced without a null check, so it must not be
            // null.
            m_oMaxAcceptableTestCurrent.CurrentValue = oTest.GetAllowableMaxCurrent();
            
            m_oUseMinOpCurrentMultiplier.CurrentValue = true;
            m_oMinOpCurrentMultiplier.CurrentValue = MOCM;
        }

        /// <summary>
        /// Gets the test method type.
        /// </summary>
        public override EImpedanceTestMethod TestMethodType
        {
            get { return EImpedanceTestMethod.ConstantVoltage; }
        }

        /// <summary>
        /// Gets or sets the holder for the PH-N test voltage.
        /// </summary>
        [XmlElement("preferred-test-voltage-phn")]
        public FormulaHolderPriSec PreferredTestVoltagePhN
        {
            get { return m_oPreferredTestVoltagePhN; }
            set { m_oPreferredTestVoltagePhN.CopyFrom(value); }
        }

        /// <summary>
        /// Gets or sets the holder for the PH-PH test voltage.
        /// </summary>
        [XmlElement("preferred-test-voltage-phph")]
        public FormulaHolderPriSec PreferredTestVoltagePhPh
        {
            get { return m_oPreferredTestVoltagePhPh; }
            set { m_oPreferredTestVoltagePhPh.CopyFrom(value); }
        }

        /// <summary>
        /// This version is deprecated. Use PreferredTestVoltagePhN.
        /// </summary>
        [XmlElement("desired-test-voltage-phn"), DefaultValue(null)]
        public FormulaHolder<double> DesiredTestVoltagePhN_OBS
        {
            get { return null; }
            set { m_oPreferredTestVoltagePhN.CopyFrom(value); }
        }

        /// <summary>
        /// This version is deprecated. Use PreferredTestVoltagePhPh.
        /// </summary>
        [XmlElement("desired-test-voltage-phph"), DefaultValue(null)]
        public FormulaHolder<double> DesiredTestVoltagePhPh_OBS
        {
            get { return null; }
            set { m_oPreferredTestVoltagePhPh.CopyFrom(value); }
        }

        /// <summary>
        /// Gets or sets the holder for the max. acceptable test current.
        /// </summary>
        [XmlElement("max-acceptable-test-current")]
        public FormulaHolderPriSec MaxAcceptableTestCurrent
        {
            get { return m_oMaxAcceptableTestCurrent; }
            set { m_oMaxAcceptableTestCurrent.CopyFrom(value); }
        }

        /// <summary>
        /// Gets or sets the holder for the min. acceptable test current.
        /// </summary>
        [XmlElement("min-acceptable-test-current")]
        public FormulaHolderPriSec MinAcceptableTestCurrent
        {
            get { return m_oMinAcceptableTestCurrent; }
            set { m_oMinAcceptableTestCurrent.CopyFrom(value); }
        }

        /// <summary>
        /// Gets or sets the holder for the flag to use a minimum operating current multiplier.
        /// </summary>
        [XmlElement("use-min-op-current-multiplier")]
        public FormulaHolder<bool> UseMinOpCurrentMultiplier
        {
            get { return m_oUseMinOpCurrentMultiplier; }
            set { m_oUseMinOpCurrentMultiplier.CopyFrom(value); }
        }

        /// <summary>
        /// Gets or sets the holder for the min. op. current multiplier.
        /// </summary>
        [XmlElement("min-op-current-multiplier")]
        public FormulaHolder<double> MinOpCurrentMultiplier
        {
            get { return m_oMinOpCurrentMultiplier; }
            set { m_oMinOpCurrentMultiplier.CopyFrom(value); }
        }

        /// <summary>
        /// Updates the converters
        /// </summary>
        internal override CombinedConverters Converters
        {
            set
            {
                // Voltage holders take the voltage converter and current holders the current
                // converter; the multiplier and the flag stay unitless.
                m_oPreferredTestVoltagePhN.PSConverter = value.VoltageConverter;
                m_oPreferredTestVoltagePhPh.PSConverter = value.VoltageConverter;
                m_oMaxAcceptableTestCurrent.PSConverter = value.CurrentConverter;
                m_oMinAcceptableTestCurrent.PSConverter = value.CurrentConverter;
            }
        }

        /// <summary>
        /// Sets the formula context for the test voltages and maximum acceptable
        /// test current.
        /// </summary>
        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            // m_oUseMinOpCurrentMultiplier is in this list, so a formula in that flag gets its
            // context from here.
            FormulaContextSupport.SetContexts(oContext,
                m_oPreferredTestVoltagePhN, m_oPreferredTestVoltagePhPh,
                m_oMaxAcceptableTestCurrent, m_oMinAcceptableTestCurrent, m_oMinOpCurrentMultiplier,
                m_oUseMinOpCurrentMultiplier);
        }
    }
}
