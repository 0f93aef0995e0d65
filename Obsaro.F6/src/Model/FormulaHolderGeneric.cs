/*
 * Two formula holders, one general and one for time values in seconds, intercept
 * ComputedValueString so that the markers NOOP and OP, quoted or not, set an expected operation
 * instead of showing as a value. Both use the same two static helpers on FormulaHolderExpected.
 * Each keeps the ExpectedValue it updates in a field that SetExpected can replace.
 */
using System;
using Obsaro.Infrastructure;
using Obsaro.Units;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class FormulaHolderExpected : FormulaHolderPriSec
    {
        ExpectedValue m_oExpected;

        public FormulaHolderExpected(ExpectedValue oExpected)
        {
            SetExpected(oExpected);
        }

        public void SetExpected(ExpectedValue oExpected)
        {
            m_oExpected = oExpected;
        }

        #region Protected properties

        [XmlIgnore]
        protected override string ComputedValueString
        {
            get { return GetExpectedValue(base.ComputedValueString); }
            set
            {
                HandleExpectedValue(HasFormula, m_oExpected, value);
                // The raw value, quotes and markers included, is still stored in the base.
                base.ComputedValueString = value;
            }
        } 
        #endregion

        #region Internals

        /// <summary>
        /// Quotes are stripped only for the comparison. OP or "OP" reads back as empty, while any
        /// other value, null included, is returned unchanged with its quotes.
        /// </summary>
        internal static string GetExpectedValue(string sValue)
        {
            if (sValue != null)
            {
                string s = sValue.Replace("\"", string.Empty);
                if (s == "NOOP" || s == "OP") return string.Empty;
            }
            return sValue;
        }

        /// <summary>
        /// Changes oExpected only when it is non-null and the holder has a formula. A null value
        /// matches no case and so sets Value, as does any text other than the two markers.
        /// </summary>
        internal static void HandleExpectedValue(bool bHasFormula, ExpectedValue oExpected, string sValue)
        {
            if (sValue != null) sValue = sValue.Replace("\"", "");
            if (oExpected != null && bHasFormula)
            {
                switch (sValue)
                {
                    case "NOOP": oExpected.Operation = EResultExpected.NoOperation; break;
                    case "OP": oExpected.Operation = EResultExpected.Operation; break;
                    default: oExpected.Operation = EResultExpected.Value; break;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Same marker handling as FormulaHolderExpected, for time values, stored in seconds.
    /// </summary>
    public class FormulaHolderExpectedTime : FormulaHolderTime
    {
        ExpectedValue m_oExpected;

        public FormulaHolderExpectedTime(ExpectedValue oExpected)
            : base(string.Empty, EDisplayUnitsTime.Seconds)
        {
            SetExpected(oExpected);
        }

        public void SetExpected(ExpectedValue oExpected)
        {
            m_oExpected = oExpected;
        }

        #region Protected properties

        [XmlIgnore]
        protected override string ComputedValueString
        {
            get { return FormulaHolderExpected.GetExpectedValue(base.ComputedValueString); }
            set
            {
                FormulaHolderExpected.HandleExpectedValue(HasFormula, m_oExpected, value);
                base.ComputedValueString = value;
            }
        }
        #endregion
    }
}
