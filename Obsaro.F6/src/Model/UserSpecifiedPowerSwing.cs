/*
 * Describes a power swing test step whose trajectory the user enters directly. It adds a prefault
 * phase-to-neutral voltage, a maximum test current, a simulation duration and a collection of
 * simulation points to the line impedance and KNL settings inherited from its base. SetContext
 * passes the formula context down the base chain first and then to each holder defined here. The
 * step always reports exactly one sample.
 */
using Obsaro.FormulaEngine;
using Obsaro.Units;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Represents specification of User-Specified Power Swing test.
    /// </summary>
    public class UserSpecifiedPowerSwing : PowerSwingBase
    {
        private FormulaHolder<double> m_oPrefualtVoltagePhN = new FormulaHolder<double>();        
        private FormulaHolder<double> m_oMaxTestCurrent = new FormulaHolder<double>();
        private FormulaHolderTime m_oSimulationDuration = new FormulaHolderTime();
        private FormulaOwnerCollection<PSBSimulationPoint> m_cSimulationPoint = new FormulaOwnerCollection<PSBSimulationPoint>();

        public UserSpecifiedPowerSwing() : base()
        {
        }

        #region Properties

        [XmlElement("prefault-voltage-phn")]
        public FormulaHolder<double> PrefualtVoltagePhN
        {
            get { return m_oPrefualtVoltagePhN; }
            // This setter replaces the holder object, while SimulationDuration copies into its
            // existing holder. A holder assigned after SetContext therefore has no context until
            // SetContext runs again.
            set { m_oPrefualtVoltagePhN = value; }
        }

        [XmlElement("max-test-current")]
        public FormulaHolder<double> MaxTestCurrent
        {
            get { return m_oMaxTestCurrent; }
            set { m_oMaxTestCurrent = value; }
        }

        /// <summary>
        /// <para>The Simulation Duration</para>
        /// </summary>
        [XmlElement("simulation-duration")]
        public FormulaHolderTime SimulationDuration
        {
            get { return m_oSimulationDuration; }
            // CopyFrom keeps the same instance that SetContext handed the context to.
            set { m_oSimulationDuration.CopyFrom(value); }
        }

        /// <summary>
        /// <para>Simulation Points</para>
        /// </summary>
        [XmlArray("simulation-points"), XmlArrayItem("simulation-point")]
        public FormulaOwnerCollection<PSBSimulationPoint> SimulationPoint
        {
            // The property has only a getter, so deserialized points are added to this collection
            // instead of replacing it.
            get { return m_cSimulationPoint; }
        }

        #endregion

        #region IFormulaOwner Members

        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            // The base call covers the inherited impedances and KNL holders. The simulation point
            // collection is passed as a single owner alongside the three scalar holders.
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oPrefualtVoltagePhN, m_oMaxTestCurrent, m_oSimulationDuration, m_cSimulationPoint });
        }

        #endregion

        #region ITestStep Members
         

        /// <summary>
        /// Returns the number of sample available in the test step
        /// </summary>
        public override int SampleCount
        {
            // Fixed at 1 regardless of how many simulation points are defined.
            get { return 1; }
        }

        #endregion
    }
}
