/*
 * A string formula holder for one worksheet value, stored in XML in invariant form together with
 * its dimension and a public flag. CurrentValueRounded gives a display form: plain numbers rounded
 * to four decimals, complex text shown as Cartesian or polar, and a double.MinValue marker shown
 * as "*".
 */
using System;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    public class WorksheetEntry : FormulaHolderString
    {
        /// <summary>
        /// Use to support invariant Cartesian Serialization on entries
        /// </summary>
        [XmlAttribute("current-value")]
        public override string XML_CurrentValue
        {
            // The XML value goes through the base's invariant helpers instead of CurrentValue.
            get { return GetInvariantValue(); }
            set { SetInvariantValue(value); }
        }

        [XmlAttribute("dimension")]
        public EWorksheetDImension Dimension { get; set; }

        /// <summary>
        /// Value rounded to the tester default, which is to report 4 digits after the
        /// decimal point.
        /// </summary>
        [XmlIgnore]
        public string CurrentValueRounded
        {
            get
            {
                string sValue = this.CurrentValue;
                double dValue;

                // double.MinValue is used as a marker and shown as "*"; the comparison uses that
                // value's text in the current culture.
                if (sValue == double.MinValue.ToString()) return "*";

                if (double.TryParse(sValue, out dValue))
                {
                    // For example, "3.14159265" becomes "3.1416", and default formatting drops
                    // trailing zeros, so "2.50000" becomes "2.5".
                    dValue = Math.Round(dValue, 4);
                    return dValue.ToString();
                }
                else if (!string.IsNullOrEmpty(sValue))
                {
                    Complex oComplex;
                    if (Complex.TryParse(sValue, out oComplex))
                    {
                        // Text containing "@" is treated as polar and kept polar; other complex
                        // text is shown as Cartesian with up to four decimals.
                        if (!sValue.Contains("@"))
                            return oComplex.cartesian.ToString("0.####");
                        else
                            return ((Complex.Polar)oComplex.polar.deg).ToPositive("0.####"); // Keep as Polar
                    }
                }
                // Null, empty or unparsable text is returned unchanged.
                return sValue;
            }
            set
            {
                // Stores the value as given, with no rounding.
                this.CurrentValue = value;
            }
        }

        [XmlAttribute("Public")]
        public bool Public { get; set; } = true;

    }
}
