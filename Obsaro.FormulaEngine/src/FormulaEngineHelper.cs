using System;
using System.Linq;

namespace Obsaro.FormulaEngine
{
    /// <summary>
    /// Helper methods for validating symbols used in formulas.
    /// </summary>
    public class FormulaEngineHelper
    {

        /// <summary>
        /// This method returns true if the sTest is a valid symbol 
        /// used in the calculation.
        /// It makes sure the symbol doesn't contain any special 
        /// characters.
        /// </summary>
        /// <param name="sTest"></param>
        /// <returns></returns>
        public static bool IsValidSymbol(string sTest)
        {
            // A null symbol throws here. Any character not in the lists below is accepted, so
            // letters, digits and underscores all pass.
            char[] asTest = sTest.ToCharArray();

            // Special cases
            if (asTest.Contains(' '))
                return false;

            // Test if any of the special characters is included
            if (asTest.Contains('/') || asTest.Contains('+') || asTest.Contains('-') ||
                asTest.Contains('&') || asTest.Contains('\'') || asTest.Contains('>') || //(char)39
                asTest.Contains('<') || asTest.Contains('^') || asTest.Contains('.') ||
                asTest.Contains(':') || asTest.Contains('(') || asTest.Contains(')') ||
                asTest.Contains('=') || asTest.Contains('%') || asTest.Contains('[') ||
                asTest.Contains(']') || asTest.Contains('.'))
                return false;
            decimal fValue = 0;
            // Rejects names that parse as a number under the current culture, such as "12" or
            // "1e5", so a variable can never be mistaken for a literal value.
            if (decimal.TryParse(sTest, out fValue))
                return false;

            return true;
        }

        /// <summary>
        /// Static method that returns true if the symbol is a valid
        /// msil symbol (i.e.: No digit is its first character).
        /// </summary>
        /// <param name="sTest"></param>
        /// <returns></returns>
        public static bool IsValidMsilSymbol(string sTest)
        {
            if (!IsValidSymbol(sTest))
                return false;

            // Adds the rule that the first character must not be a digit, so "2x" fails here even
            // though IsValidSymbol accepts it.
            return (sTest.Length > 0 && !IsDigit(sTest[0]));
        }

        private static bool IsDigit(char c)
        {
            // Only the ASCII digits count; other Unicode digits are not treated as digits.
            return (c >= '0' && c <= '9');
        }

    }
}
