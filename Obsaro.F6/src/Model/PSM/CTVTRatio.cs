using System.Xml.Serialization;

using Obsaro.Util;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model.PSM
{
    /// <summary>
    /// Sets up ratio for a transformer.
    /// </summary>
    public class CTVTRatio : IFormulaOwner
    {

        #region Construction & Destruction


        /// <summary>
        /// Constructs a CTVTRatio instance with default parameters
        /// </summary>
        public CTVTRatio()
        {
            // The default ratio is 1:1.
            m_oPrimary.CurrentValue = m_oSecondary.CurrentValue = 1;
        }


        /// <summary>
        /// Constructs a CTVTRatio instance with specified parameters
        /// </summary>
        public CTVTRatio(int iPrimary, int iSecondary)
        {
            // The values given here become the current values of the holders set up by the field
            // initialisers.
            m_oPrimary.CurrentValue     = iPrimary;
            m_oSecondary.CurrentValue   = iSecondary;
        }
        #endregion

        #region Member access methods

        /// <summary>
        /// Provides access for the attribute with unique tag primary
        /// </summary>
        [XmlElement("primary")]
        public FormulaHolder<int> Primary
        {
            get { return m_oPrimary; }
            // The XML serializer uses these setters to replace whole holders, so setting a context
            // before deserialising is lost and SetContext must run afterwards.
            set { m_oPrimary = value; }
        }

        /// <summary>
        /// Provides access for the attribute with unique tag secondary
        /// </summary>
        [XmlElement("secondary")]
        public FormulaHolder<int> Secondary
        {
            get { return m_oSecondary; }
            set { m_oSecondary = value; }
        }
        #endregion

        #region IFormulaOwner: SetContext Method

        /// <summary>
        /// Sets  the Context
        /// </summary>
        public void SetContext(FormulaContext oContext)
        {
            // Both holders get the same context, so their formulas are evaluated against one
            // owner.
            FormulaContextSupport.SetContexts(oContext, m_oPrimary, m_oSecondary);
        }
        #endregion

        #region Private Attributes

        /// <summary>
        /// The field initialisers run before either constructor body, so the holders always exist
        /// when the constructors assign to them.
        /// </summary>
        private FormulaHolder<int> m_oPrimary   = new FormulaHolder<int>();
        private FormulaHolder<int> m_oSecondary = new FormulaHolder<int>();
        #endregion

    }
}
