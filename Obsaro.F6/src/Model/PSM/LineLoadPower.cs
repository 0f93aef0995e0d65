/*
 * Holds the real and reactive power of a line load at one location, plus a lag flag, all stored as
 * XML attributes.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model.PSM
{
	/// <summary>
	/// Summary description for LineLoadPower.
	/// </summary>
	public class LineLoadPower
	{
        #region Properties

        private ELinePowerLocation m_eLinePowerLocation;
        /// <summary>
        /// Both power values start at 0, and no unit or range check is made on them here.
        /// </summary>
        private double m_dLineRealPower;
        private double m_dLineReactivePower;
        /// <summary>
        /// Starts true, so a new object, or one read from XML without a line-lag-flag attribute,
        /// has LagFlag true.
        /// </summary>
        private bool m_bLagFlag = true;

        [XmlAttribute("line-load-power-location")]
		public ELinePowerLocation LineLocation
		{
			get
			{
				return m_eLinePowerLocation;
			}
			set
			{
				m_eLinePowerLocation = value;
			}
		}

        [XmlAttribute("line-real-power")]
        public double LineRealPower
        {
            get
            {
                return m_dLineRealPower;
            }
            set
            {
                m_dLineRealPower = value;
            }
        }

        [XmlAttribute("line-reactive-power")]
        public double LineReactivePower
        {
            get
            {
                return m_dLineReactivePower;
            }
            set
            {
                m_dLineReactivePower = value;
            }
        }

        [XmlAttribute("line-lag-flag")]
        public bool LagFlag
        {
            get
            {
                return m_bLagFlag;
            }
            set
            {
                m_bLagFlag = value;
            }
        }

		#endregion

		#region Constructors
		/// <summary>
		/// Leaves every value at its default: location and both powers zero, LagFlag true.
		/// </summary>
		public LineLoadPower()
			: base()
		{
		}
		#endregion

    }
}
