using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Base for a fault-specific test line. Subclasses that own formulas must pass this context on
    /// to them.
    /// </summary>
    public abstract class TestLines : IFormulaOwner
    {
        protected FormulaContext m_oContext;

        /// <summary>
        /// The type of fault for which test will be executed
        /// </summary>
        [XmlAttribute("fault-type")]
        public EFaultType FaultType { get; set; }

        /// <summary>
        /// Defines whether this test condition is a R-X line with infinite slope after the RZ-intercept
        /// line (e.g. an impedance element) or a R-X line with finite slope between the RZ- and X-intercept.
        /// </summary>
        [XmlAttribute("test-line-method")]
        public ETestLine TestLineMethod { get; set; }

        #region IFormulaOwner Members

        public virtual void SetContext(FormulaContext oContext)
        {
            // Only stores the context; it is not forwarded to anything here.
            m_oContext = oContext;
        }

        #endregion
    }
}
