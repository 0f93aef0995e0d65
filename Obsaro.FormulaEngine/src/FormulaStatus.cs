using System;

namespace Obsaro.FormulaEngine
{
    /// <summary>
    /// Contains information about a formula status
    /// </summary>
    public class FormulaStatus
    {
        /// <summary>
        /// Neither constructor sets this, so it stays null until a caller assigns it.
        /// </summary>
        private FormulaHolderBase m_oFormula;

        private string m_sSymbol;

        /// <summary>
        /// ValidationResult.IsValid is true only when this equals EFormulaStatus.OK.
        /// </summary>
        private EFormulaStatus m_eStatusCode;

        private string m_sInfo;

        /// <summary>
        /// This is null unless it is passed to the four-argument constructor or set later.
        /// </summary>
        private string m_sComputedValueString;

        /// <summary>
        /// Create a new <see cref="FormulaStatus"/>
        /// </summary>
        /// <param name="symbol">The symbol for which this status is returned.</param>
        /// <param name="status">The status code.</param>
        public FormulaStatus(string symbol, EFormulaStatus status) : this(symbol, status, null, null)
        {
        }

        /// <summary>
        /// Create a new <see cref="FormulaStatus"/>
        /// </summary>
        /// <param name="symbol">The symbol for which this status is returned.</param>
        /// <param name="status">The status code.</param>
        /// <param name="info">Aditional info, usually the exception message.</param>
        /// <param name="computedValueString">The computed System.String value</param>
        public FormulaStatus(string symbol, EFormulaStatus status, string info, string computedValueString)
        {
            // The constructors check no arguments and only store them. The two-argument form
            // leaves Info and ComputedValueString null, and a null symbol is kept as it is.
            this.Symbol = symbol;
            this.StatusCode = status;
            this.Info = info;
            this.ComputedValueString = computedValueString;
        }

        /// <summary>
        /// Gets &amp; sets the Formula to which this status applies.
        /// </summary>
        public FormulaHolderBase Formula
        {
            get
            {
                return m_oFormula;
            }
            set
            {
                m_oFormula = value;
            }
        }

        /// <summary>
        /// Gets &amp; sets the symbol for which this status is returned.
        /// </summary>
        public string Symbol
        {
            get
            {
                return m_sSymbol;
            }
            set
            {
                m_sSymbol = value;
            }
        }

        /// <summary>
        /// Gets &amp; sets the status code.
        /// </summary>
        public EFormulaStatus StatusCode
        {
            get
            {
                return m_eStatusCode;
            }
            set
            {
                m_eStatusCode = value;
            }
        }

        /// <summary>
        /// Gets &amp; sets aditional info.
        /// </summary>
        public string Info
        {
            get
            {
                return m_sInfo;
            }
            set
            {
                m_sInfo = value;
            }
        }

        /// <summary>
        /// Gets &amp; sets the computed value returned as a System.String.
        /// </summary>
        public string ComputedValueString
        {
            get
            {
                return m_sComputedValueString;
            }
            set
            {
                m_sComputedValueString = value;
            }
        }
    }
}
