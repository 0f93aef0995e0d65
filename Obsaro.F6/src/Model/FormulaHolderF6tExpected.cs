using System;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Formula holder with invariants of NOOP and OP
    /// </summary>
    public class FormulaHolderF6tExpected : Obsaro.Units.FormulaHolderPriSec
    {
        /// <summary>
        /// The expected-value object may be null, as with report use; the setter then stores the
        /// value without touching any operation mode.
        /// </summary>
        public FormulaHolderF6tExpected(F6tExpectedValue oF6tExpected)
        {
            this.SetExpected(oF6tExpected);
        }

        public void SetExpected( F6tExpectedValue oF6tExpected )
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
                // NOOP and OP are stored as formulas but read back as empty so no keyword is shown
                // as a number.
                return GetExpectedValue(base.ComputedValueString);
            }
            set
            {
                // Runs before the base store so the operation mode matches the value being saved.
                HandleExpectedValue(HasFormula, m_oF6tExpected, value);

                base.ComputedValueString = value;
            }
        }

        /// <summary>
        /// Actions are saved as a formula with the enumeration value in front... remove it
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        internal static string GetExpectedValue(string sValue)
        {
            // Quotes are only stripped for the comparison; any other value is returned with its
            // quotes intact.
            if( sValue != null )
            {
                string sTmp = sValue.Replace("\"", string.Empty);
                switch( sTmp )
                {
                    case "NOOP":
                    case "OP":
                        // don't return these STRINGS (even tho they are stored as FORMULA)
                        return string.Empty;
                }
            }

            return sValue;
        }

        internal static void HandleExpectedValue( bool bHasFormula, F6tExpectedValue oF6tExpected, string sValue )
        {
            sValue = sValue?.Replace("\"", "");

            // Without a formula, a typed number does not change the operation mode.
            if (oF6tExpected != null && bHasFormula ) // for reports, the source member variable may not be assigned
            {
                switch (sValue)
                {
                    case "NOOP":
                        oF6tExpected.Operation = EResultExpected.NoOperation;
                        break;

                    case "OP":
                        oF6tExpected.Operation = EResultExpected.Operation;
                        break;

                    // Any other formula, including an empty one, means a numeric expected value.
                    default:
                        oF6tExpected.Operation = EResultExpected.Value;
                        break;
                }
            }
        }

        #region member data
        private F6tExpectedValue m_oF6tExpected;
        #endregion
    }
}
