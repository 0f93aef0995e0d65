using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Shared line data for power-swing tests. The impedances and KN factor feed the swing point
    /// computation.
    /// </summary>
    public abstract class PowerSwingBase : PlaybackTestBase
    {
        #region Fields

        //Base quantities required to compute power swing simulation points.
        private VectorFormulaImpedance m_oPositiveSequencImpedance = new VectorFormulaImpedance("Line");
        /// <summary>
        /// Both impedances are created with "Line". Their setters replace the instance, so a
        /// deserialized value must get its context again through SetContext.
        /// </summary>
        private VectorFormulaImpedance m_oZeroSequencImpedance = new VectorFormulaImpedance("Line");
        private FormulaHolder<double> m_oKNLMagnitude = new FormulaHolder<double>();
        private FormulaHolder<double> m_oKNLAngle = new FormulaHolder<double>();

        //Other fields required for execution
        private string m_sFunctionName;
        private List<TestedZones> m_cZoneInfo = new List<TestedZones>();

        #endregion

        #region Properties

        /// <summary>
        /// <para>The Power Swing Function name</para>
        /// </summary>
        [XmlAttribute("function-name")]
        public string FunctionName
        {
            get { return m_sFunctionName; }
            set { m_sFunctionName = value; }
        }

        /// <summary>
        /// <para>Positive Sequence Impedance</para>
        /// </summary>
        [XmlElement("postive-sequence-impedance")]
        public VectorFormulaImpedance PositiveSequencImpedance
        {
            get { return m_oPositiveSequencImpedance; }
            set { m_oPositiveSequencImpedance = value; }
        }

        /// <summary>
        /// <para>Zero Sequence Impedance</para>
        /// </summary>
        [XmlElement("zero-sequence-impedance")]
        public VectorFormulaImpedance ZeroSequencImpedance
        {
            get { return m_oZeroSequencImpedance; }
            set { m_oZeroSequencImpedance = value; }
        }

        /// <summary>
        /// <para>KNL Magnitude</para>
        /// </summary>
        [XmlElement("knl-magnitude")]
        public FormulaHolder<double> KNLMagnitude
        {
            get { return m_oKNLMagnitude; }
            // Copied into the existing holder so the holder registered for context is kept.
            set { m_oKNLMagnitude.CopyFrom(value); }
        }

        /// <summary>
        /// <para>KNL Angle</para>
        /// </summary>
        [XmlElement("knl-angle")]
        public FormulaHolder<double> KNLAngle
        {
            get { return m_oKNLAngle; }
            set { m_oKNLAngle.CopyFrom(value); }
        }

        /// <summary>
        /// <para>Zone and their corresponding fault.  This information is need to ensure that we apply the right
        /// fault.  Purpose of this information is to generate retry such as off-angle fault apply method etc.
        /// </para>
        /// </summary>
        [XmlArray("tested-zones-info"), 
         XmlArrayItem("tested-zone-info")]
        public List<TestedZones> TestedZoneInfo
        {
            // Getter only: the serializer fills the existing list, which is never null.
            get { return m_cZoneInfo; }
        }

        #endregion

        #region IFormulaOwner Members

        /// <summary>
        /// Sets the context
        /// </summary>
        /// <param name="oContext">The context object</param>
        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oPositiveSequencImpedance, m_oZeroSequencImpedance, m_oKNLMagnitude, m_oKNLAngle });
        }

        #endregion
    }
}
