using System.Xml;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.F6.Model;
using System.ComponentModel;
using Obsaro.F6.Util;

namespace Obsaro.F6.Model
{
    public class ConstantCurrent : ImpedanceTestMethod
    {
        /// <summary>
        /// Preferred test current is set to 2*nominal current
        /// </summary>
        private const double PTC = 2.0;

        /// <summary>
        /// Default maximum acceptable test voltage.
        /// </summary>
        private const double MTC = 90.0;

        /// <summary>
        /// Holder for the desired test current.
        /// </summary>
        private readonly FormulaHolderPriSec m_oPreferredTestCurrent = new FormulaHolderPriSec();

        /// <summary>
        /// Holder for the maximum acceptable test voltage.
        /// </summary>
        private readonly FormulaHolder<double> m_oMaxAcceptableTestVoltage = new FormulaHolder<double>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ConstantCurrent"/> class.
        /// </summary>
        public ConstantCurrent()
        {
        }

        /// <summary>
        /// Set the default values from nominal relay values
        /// </summary>
        /// <param name="oFunction">The relay function</param>
        public ConstantCurrent(RelayFunctionImpedance oFunction)
        {
            // The ?? binds after the multiplication, so a null function gives 0. Example: with a
            // nominal current of 5, this gives 2 * 5 = 10.
            double lCurrentTemp = PTC * oFunction?.NominalCurrent.CurrentValue ?? 0;

            //	Both of the following numbers are in secondary, but we want to store pri/sec on the test method
            ((FormulaHolder<double>)m_oPreferredTestCurrent).CurrentValue = lCurrentTemp;
            // The voltage has no pri/sec converter, so it stays at this fixed 90 default in plain
            // units.
            m_oMaxAcceptableTestVoltage.CurrentValue = MTC;
        }

        /// <summary>
        /// Gets the test method type.
        /// </summary>
        public override EImpedanceTestMethod TestMethodType
        {
            get { return EImpedanceTestMethod.ConstantCurrent; }
        }

        /// <summary>
        /// Gets or sets the holder for the preferred test current.
        /// </summary>
        [XmlElement("preferred-test-current")]
        public FormulaHolderPriSec PreferredTestCurrent
        {
            get { return m_oPreferredTestCurrent; }
            set { m_oPreferredTestCurrent.CopyFrom(value); }
        }

        /// <summary>
        /// This version is deprecated. Use PreferredTestCurrent.
        /// </summary>
        [XmlElement("desired-test-current"), DefaultValue(null)]
        public FormulaHolder<double> DesiredTestCurrent_OBS
        {
            // Always returns null, so with DefaultValue(null) the old element is never written.
            // Reading it from older files fills PreferredTestCurrent.
            get { return null; }
            set { m_oPreferredTestCurrent.CopyFrom(value); }
        }

        /// <summary>
        /// Gets or sets the holder for the max. acceptable test voltage.
        /// </summary>
        [XmlElement("max-acceptable-test-voltage")]
        public FormulaHolder<double> MaxAcceptableTestVoltage
        {
            get { return m_oMaxAcceptableTestVoltage; }
            set { m_oMaxAcceptableTestVoltage.CopyFrom(value); }
        }

        /// <summary>
        /// Updates the converters
        /// </summary>
        internal override CombinedConverters Converters
        {
            set
            {
                // Only the current holder converts; the max voltage holder is plain and takes no
                // converter.
                m_oPreferredTestCurrent.PSConverter = value.CurrentConverter;
            }
        }

        /// <summary>
        /// Sets the formula context for desired test current and maximum
        /// acceptable test voltage.
        /// </summary>
        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            // Both holders are placed in the context so their formulas can resolve.
            FormulaContextSupport.SetContexts(oContext,
                m_oPreferredTestCurrent,
                m_oMaxAcceptableTestVoltage);
        }
    }
}
