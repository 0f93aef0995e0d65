/*
 * Rewrites formula text in two ways: Format puts single spaces between separators and the tokens
 * around them, and the two MakeInvariant methods swap decimal and list separators between the
 * current culture and the invariant culture. Format relies on a separator list built from the
 * current culture once and then cached in a static field, while ListSeparator and the
 * MakeInvariant methods read the culture on every call. Format and MakeInvariantFormula leave
 * quoted text alone, except that Format writes each space inside quotes as "#@#".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace Obsaro.FormulaEngine
{
    public static class FormatHelper
    {
        /// <summary>
        /// Built on the first read of Separators and never rebuilt, so it keeps the list separator
        /// of the culture that was current at that moment.
        /// </summary>
        private static List<string> m_aSeparators;

        internal static List<string> Separators
        {
            get
            {
                if (m_aSeparators == null)
                {
                    List<string> aSeparators = new List<string>();
                    aSeparators.AddRange(SupportedOperators.Instance);
                    aSeparators.Add(" ");
                    aSeparators.Add("(");
                    aSeparators.Add(")");
                    string sListSep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                    aSeparators.Add(sListSep);
                    m_aSeparators = aSeparators;
                }
                return m_aSeparators;
            }
        }
        /// <summary>
        /// The current culture's list separator, which separates function arguments.
        /// </summary>
        internal static char ListSeparator
        {
            // Only the first character is returned, so a multi-character separator is cut short.
            get { return CultureInfo.CurrentCulture.TextInfo.ListSeparator[0]; }
        }

        /// <summary>
        /// Walks the formula once, copying characters into a new builder and adding a space where a
        /// separator meets another token; for example, "f(2)" becomes "f ( 2 )" when neither 'f'
        /// nor '2' is an operator. Backslashes are dropped, and the sign after the E of a number
        /// stays joined to it.
        /// </summary>
        internal static string Format(string formula)
        {
            Validations.Contract.NotNull(formula, "formula", 
                "The 'formula' parameter cannot be null when formatting the formula.");
            if (formula == string.Empty)
            {
                return string.Empty;
            }

            StringBuilder newFormula = new StringBuilder();
            bool bIteratingFoward = true;
            int i = 0;
            char previous = char.MinValue;
            // True between an opening and a closing quote; while set, characters are copied
            // without adding spaces.
            bool bConstString = false; //save "bla bla"
            // Set when the current token starts with a digit, so that a later E can begin an
            // exponent.
            bool bIsRightOfDecimalPoint = false;
            // Set after an E inside a number; it keeps the exponent's sign from being spaced off
            // and stays set until the separator loop writes a space.
            bool bIsScientific = false;
            while (bIteratingFoward && (i >= 0 && i < formula.Length))
            {
                if (formula[i].ToString() == "\"")  //save "bla bla"
                {
                    bConstString = !bConstString;
                    newFormula.Append(formula[i]);
                    previous = formula[i];
                    i++;
                    continue;
                }
                if (bConstString) //save "bla bla"
                {
                    if (formula[i] == ' ')
                    {
                        // The placeholder leaves the constant with no literal spaces, unlike the
                        // spaces this method adds.
                        newFormula.Append("#@#"); //this is what will be replaced with " " later
                    }
                    else
                    {
                        newFormula.Append(formula[i]);
                    }
                    previous = formula[i];
                    i++;
                    continue;
                }
                // Consumes a whole run of separators; the bounds check stops the loop at the end
                // of the formula.
                while (bIteratingFoward && 
                    (i >= 0 && i < formula.Length) &&   //added so we don't continue past index boundaries
                    Separators.Contains(formula[i].ToString()))
                {
                    // Right after an opening parenthesis or a comma, each non-space separator gets
                    // a space before it, so "((" becomes "( (".
                    if ((previous == '(' || previous == ',') && formula[i] != ' ')
                    {
                        newFormula.Append(" ");
                    }
                    else if (!Separators.Contains(previous.ToString()) && (previous != ' '))
                    {
                        // After a non-separator, a separator is spaced off unless it follows the E
                        // of a number; the '\0' test skips the space at the very start, and a
                        // space separator needs none.
                        if (bIsRightOfDecimalPoint == false || previous.ToString().ToUpper() != "E")
                        {
                            if (previous != '\0')
                            {
                                if (formula[i] != ' ')
                                {
                                    newFormula.Append(" ");
                                    bIsScientific = false;
                                }
                            }
                        }
                    }
                    // Backslashes are dropped and do not become the previous character.
                    if (formula[i] != '\\')
                    {
                        newFormula.Append(formula[i]);
                        previous = formula[i];
                    }

                    // Leaving a number ends its number state unless an exponent is in progress.
                    if (!bIsScientific)
                    {
                        bIsRightOfDecimalPoint = false;
                    }

                    i++;
                }

                //space out operands/functions/numbers/shit like "sin(4)+sin(8)
                //into "sin(4) + sin(8)
                if ((i >= 0 && i < formula.Length))  //added so we don't continue past index boundaries
                {
                    // A token's first character decides whether it is a number: a digit at the
                    // start or after a separator sets the flag.
                    if (!bIsScientific && (i == 0 || Separators.Contains(previous.ToString())))
                    {
                        bIsRightOfDecimalPoint = char.IsDigit(formula[i]);
                        bIsScientific = false;
                    }

                    // An E or e inside a number starts exponent mode; any other letter ends the
                    // number.
                    if (bIsRightOfDecimalPoint && formula[i].ToString().ToUpper() == "E")
                    {
                        //we're entering scientific mode...
                        bIsScientific = true;
                    }
                    else if (char.IsLetter(formula[i]))
                    {
                        bIsRightOfDecimalPoint = false;
                    }
                    if (Separators.Contains(previous.ToString()))
                    {
                        // A separator before this character gets a space after it, except a + or -
                        // that follows an exponent E, so "E+3" stays joined.
                        if (!bIsScientific || (!"+-".Contains(previous.ToString())))
                        {
                            if (previous != ' ') //don't append space if some numbnuts decided formula[i-1] would be a space
                            {
                                newFormula.Append(" ");
                            }
                        }
                    }
                    if (formula[i] != '\\')
                    {
                        // A quote reached here, right after separators, opens or closes a string
                        // constant just as the check at the top of the loop does.
                        if (formula[i] == '"') //save "bla bla"
                        {
                            bConstString = !bConstString; 
                        }
                        newFormula.Append(formula[i]);
                        previous = formula[i];
                    }
                    i++;
                }
            }
            return newFormula.ToString();
        }

        /// <summary>
        /// Convert back and forth between formulas in User form and Program form
        /// </summary>
        /// <param name="sValue">formula that might have a , as the decimal separator</param>
        /// <param name="bInvariant"></param>
        /// <returns>formula that has . as the decimal separator</returns>
        public static string MakeInvariantFormula(string sValue, bool bInvariant)
        {
            if (sValue != null)
            {
                // With bInvariant true the text moves from the current culture to the invariant
                // one; false reverses the direction.
                CultureInfo user = bInvariant ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
                CultureInfo program = bInvariant ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;

                char cUserDecimal = user.NumberFormat.NumberDecimalSeparator[0];
                char cUsersListSep = user.TextInfo.ListSeparator[0];

                char cProgramDec = program.NumberFormat.NumberDecimalSeparator[0];
                char cProgramListSep = program.TextInfo.ListSeparator[0];

                // if the value contains string constants, we don't want to invariantly convert. (And also convert back)
                StringBuilder sb = new StringBuilder();
                bool bInStringConst = false;
                // Characters are mapped one at a time and never rescanned, so swaps can't chain:
                // with ',' as decimal and ';' as list separator, "f(1,5;2)" becomes "f(1.5,2)".
                foreach (char c in sValue)
                {
                    char cNext = c;
                    if (c == '"')
                    {
                        bInStringConst = !bInStringConst;
                    }
                    else if (!bInStringConst)
                    {
                        if (c == cUserDecimal)      // user culture switched to invariant
                        {
                            cNext = cProgramDec;
                        }
                        else if (c == cUsersListSep)
                        {
                            cNext = cProgramListSep;
                        }
                    }
                    sb.Append(cNext);
                }
                sValue = sb.ToString();
            }
            return sValue;
        }

        /// <summary>
        /// Convert back and forth between values in User form and Program form
        /// </summary>
        /// <param name="sValue">value that might have a , as the decimal separator</param>
        /// <param name="bInvariant"></param>
        /// <returns>Value that has . as the decimal separator</returns>
        public static string MakeInvariantValue(string sValue, bool bInvariant)
        {
            if (sValue != null)
            {
                CultureInfo dataCulture = bInvariant ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
                CultureInfo programCulture = bInvariant ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;

                double fresult;
                // NumberStyles.Any accepts group separators, currency symbols and exponents, so
                // where '.' groups and ',' marks decimals "1.000,5" parses to 1000.5; null and
                // text that doesn't parse come back unchanged.
                if (Double.TryParse(sValue, NumberStyles.Any, dataCulture, out fresult))
                {
                    // The value is rewritten from the parsed double, so trailing zeros are lost:
                    // "2,50" becomes "2.5".
                    return fresult.ToString(programCulture);
                }
            }
            return sValue;
        }
    }
}
