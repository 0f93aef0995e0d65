/*
 * Time-valued formula holder, in seconds, that links its text to an F6tExpectedValue through the
 * static helpers of FormulaHolderF6tExpected. Reading ComputedValueString shows the keywords NOOP
 * and OP as an empty string. Setting it with a formula present sets the expected value's Operation
 * to NoOperation, Operation or Value before the text is stored.
 */
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// FormulaHolderTime with invariants of NOOP and OP
    /// </summary>
    public class FormulaHolderF6tExpectedTime : Obsaro.Units.FormulaHolderTime
    {
        public FormulaHolderF6tExpectedTime(F6tExpectedValue oF6tExpected)
            : base( string.Empty, EDisplayUnitsTime.Seconds )
        {
            this.SetExpected(oF6tExpected);
        }

        public void SetExpected(F6tExpectedValue oF6tExpected)
        {
            m_oF6tExpected = oF6tExpected;
        }

        /// <summary>
        /// Overridden ComputedValueString getter to put invariants back into fields
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        protected override string ComputedValueString
        {
            get
            {
                return FormulaHolderF6tExpected.GetExpectedValue(base.ComputedValueString);
            }
            set
            {
                // The operation is updated before the base stores the text. While the expected
                // value given to the constructor or SetExpected is null, no operation is set.
                FormulaHolderF6tExpected.HandleExpectedValue(HasFormula, m_oF6tExpected, value );

                base.ComputedValueString = value;
            }
        }

        #region member data
        private F6tExpectedValue m_oF6tExpected;
        #endregion
    }

}
