/*
 * Holds the axis scaling settings for one fault type: the scale, the scale mode, a scale style for
 * each axis, and explicit minimum and maximum limits for both axes. It is a plain property bag.
 * Every value is stored and read back unchanged through XML attributes, with no validation or
 * derived values.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class GraphScale
    {

        #region Fields

        private EFaultType m_eFaultType;
        private EScale m_eScale;
        private EGraphScaleMode m_eScaleMode;
        private EScaleStyle m_eXAixsScaleStyle;
        private EScaleStyle m_eYAixsScaleStyle;
        /// <summary>
        /// Nothing enforces that a minimum lies below its maximum. A new instance has both axes
        /// spanning 0 to 0 until they are set or deserialized.
        /// </summary>
        private double m_dXAxisMin;
        private double m_dXAxisMax;
        private double m_dYAxisMin;
        private double m_dYAxisMax;

        #endregion

        #region Properties

        /// <summary>
        /// Every member maps to an attribute and none to a child element, so a serialized scale is
        /// one empty XML element carrying all nine settings.
        /// </summary>
        [XmlAttribute("fault-type")]
        public EFaultType FaultType
        {
            get { return m_eFaultType; }
            set { m_eFaultType = value; }
        }

        [XmlAttribute("scale")]
        public EScale Scale
        {
            get { return m_eScale; }
            set { m_eScale = value; }
        }

        [XmlAttribute("scale-mode")]
        public EGraphScaleMode ScaleMode
        {
            get { return m_eScaleMode; }
            set { m_eScaleMode = value; }
        }

        [XmlAttribute("x-axis-scale-style")]
        public EScaleStyle XAxisScaleStyle
        {
            get { return m_eXAixsScaleStyle; }
            set { m_eXAixsScaleStyle = value; }
        }

        [XmlAttribute("y-axis-scale-style")]
        public EScaleStyle YAxisScaleStyle
        {
            get { return m_eYAixsScaleStyle; }
            set { m_eYAixsScaleStyle = value; }
        }

        [XmlAttribute("x-axis-min")]
        public double XAxisMin
        {
            get { return m_dXAxisMin; }
            set { m_dXAxisMin = value; }
        }

        [XmlAttribute("x-axis-max")]
        public double XAxisMax
        {
            get { return m_dXAxisMax; }
            set { m_dXAxisMax = value; }
        }

        [XmlAttribute("y-axis-min")]
        public double YAxisMin
        {
            get { return m_dYAxisMin; }
            set { m_dYAxisMin = value; }
        }

        [XmlAttribute("y-axis-max")]
        public double YAxisMax
        {
            get { return m_dYAxisMax; }
            set { m_dYAxisMax = value; }
        }

        #endregion

    }
}
