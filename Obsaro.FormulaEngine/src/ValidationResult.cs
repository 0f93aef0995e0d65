using System.Collections.Generic;

namespace Obsaro.FormulaEngine
{
    /// <summary>
    /// Represents a validation result.
    /// </summary>
    public class ValidationResult
    {
        private FormulaStatus m_oStatus;
        private List<FormulaStatus> m_cUsedSymbols;
        private List<string> m_cUnknownFunctions;

        /// <summary>
        /// Gets or sets the status of the validation.
        /// </summary>
        public FormulaStatus Status
        {
            get
            {
                // If no status has been assigned, an OK status with an empty symbol is created. A
                // fresh result therefore reports IsValid as true.
                if (m_oStatus == null)
                {
                    m_oStatus = new FormulaStatus("", EFormulaStatus.OK);
                }

                return m_oStatus;
            }

            // Only this assembly can replace the status.
            internal set
            {
                m_oStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the list of used symbols.
        /// </summary>
        public List<FormulaStatus> UsedSymbols
        {
            // Neither list is created here; both stay null until they are assigned.
            get { return m_cUsedSymbols; }
            set { m_cUsedSymbols = value; }
        }

        /// <summary>
        /// Gets or sets the list of unknown functions found in the validation.
        /// </summary>
        public List<string> UnknownFunctions
        {
            get { return m_cUnknownFunctions; }
            set { m_cUnknownFunctions = value; }
        }

        /// <summary>
        /// Tells if the formula which generated this result finished successfully.
        /// </summary>
        public bool IsValid
        {
            get { return this.Status.StatusCode == EFormulaStatus.OK; }
        }
    }
}
