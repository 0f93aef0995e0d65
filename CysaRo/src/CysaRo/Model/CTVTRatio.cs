/*
 * Holds a primary and a secondary integer, each in a FormulaHolder, and reports their quotient as
 * a double; only the two holders are written to XML.
 */
namespace CysaRo.Model
{
    using Obsaro.FormulaEngine;
    using System.Xml.Serialization;

    public class CTVTRatio : IFormulaOwner
    {
        private FormulaHolder<int> m_oPrimary = new FormulaHolder<int>();
        private FormulaHolder<int> m_oSecondary = new FormulaHolder<int>();

        /// <summary>
        /// Defaults to 1:1, so Ratio starts at 1.0.
        /// </summary>
        public CTVTRatio()
        {
            this.m_oPrimary.CurrentValue = this.m_oSecondary.CurrentValue = 1;
        }

        public CTVTRatio(int iPrimary, int iSecondary)
        {
            this.m_oPrimary.CurrentValue = iPrimary;
            this.m_oSecondary.CurrentValue = iSecondary;
        }

        /// <summary>
        /// Passes the context to the holders held right now; a holder assigned later through
        /// Primary or Secondary gets no context until this is called again.
        /// </summary>
        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { this.m_oPrimary, this.m_oSecondary });
        }

        [XmlElement("primary")]
        public FormulaHolder<int> Primary
        {
            get
            {
                return this.m_oPrimary;
            }
            set
            {
                this.m_oPrimary = value;
            }
        }

        [XmlIgnore]
        public double Ratio
        {
            get
            {
                // Both values are converted before dividing, so 1200 over 5 gives 240.0 and 1 over
                // 3 gives about 0.333; a zero secondary yields infinity, or NaN when both are
                // zero, rather than an exception.
                return (((double) this.Primary.CurrentValue) / ((double) this.Secondary.CurrentValue));
            }
        }

        [XmlElement("secondary")]
        public FormulaHolder<int> Secondary
        {
            get
            {
                return this.m_oSecondary;
            }
            set
            {
                this.m_oSecondary = value;
            }
        }
    }
}
