using System;
using System.Text.RegularExpressions;

namespace Obsaro.FormulaEngine
{
    /// <summary>
    /// Helper class for converting numeric types.
    /// </summary>
    public static class NumericConversion
    {
        /// <summary>
        /// Gets or sets the double value used in case of formula evaluation errors, e.g. WrongVariableType
        /// </summary>
        public static Double DoubleEmptyValue { get; set; }

        /// <summary>
        /// Gets or sets the float value used in case of formula evaluation errors, e.g. WrongVariableType
        /// </summary>
        public static float FloatEmptyValue { get; set; }

        /// <summary>
        /// Converts between double, float and int types.
        /// </summary>
        /// <typeparam name="T">Target type.</typeparam>
        /// <param name="value">The value to convert.</param>
        /// <returns>A value of type T</returns>
        public static T Convert<T>(string value)
        {
            // Null, empty and the literal "invalid expression" all give the configured empty value
            // for double and float. Any other type gets default(T), e.g. 0 for int and false for
            // bool.
            if (string.IsNullOrEmpty(value) || value == "invalid expression")
            {
                if (typeof(T) == typeof(Double))
                {
                    return (T)(object)DoubleEmptyValue;
                }
                else if (typeof(T) == typeof(float))
                {
                    return (T)(object)FloatEmptyValue;
                }
                else { return default(T); }
            }

            // The default 15-digit text of Double.MinValue or Double.MaxValue lies just outside
            // the double range, so parsing it would overflow. An exact match is mapped back to the
            // limit instead.
            if (typeof(T) == typeof(Double) && value == Double.MinValue.ToString())
            {
                return (T)(object)Double.MinValue;
            }

            if (typeof(T) == typeof(Double) && value == Double.MaxValue.ToString())
            {
                return (T)(object)Double.MaxValue;
            }

            // Any casing of TRUE, quoted or not, or a nonzero integer gives true. "1" is true; "0"
            // and "2.5" are false because int.TryParse fails on "2.5".
            if (typeof(T) == typeof(bool))
            {
                int intValue = 0;
                int.TryParse(value, out intValue);
                return (T)(object)(value.ToUpper() == @"""TRUE""" || value.ToUpper() == "TRUE" || intValue != 0);
            }

            T result;
            try
            {
                result = (T)System.Convert.ChangeType(value, typeof(T));
            }
            catch (FormatException)
            {
                // For int, "2.5" fails direct conversion and is rounded away from zero to 3, and
                // "-2.5" to -3. Only FormatException is handled here, so an OverflowException
                // reaches the caller.
                if (typeof(T) == typeof(int))
                {
                    Decimal decimalValue = new Decimal();
                    if (Decimal.TryParse(value, out decimalValue))
                    {
                        result = (T)System.Convert.ChangeType(Math.Round(decimalValue, 0, MidpointRounding.AwayFromZero), typeof(T));
                    }
                    else
                    {
                        result = default(T);
                    }
                }
                else
                {
                    result = default(T);
                }                
            }

            return result;
        }

        /// <summary>
        /// Determines whether specified string can be numeric.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <returns>
        /// <c>true</c> if specified string is numeric; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNumeric(string s)
        {
            // Text with no letter, underscore or '#' counts as numeric without being parsed.
            // Otherwise Double.TryParse decides, so "1E5" is numeric and "A1" is not. s must not
            // be null.
            if (!Regex.IsMatch(s.ToUpper(), @"[_#ABCDEFGHIJKLMNOPQRSTUVWXYZ]"))
            {
                return true;
            }

            Double result = 0.0d;
            return Double.TryParse(s, out result);
        }
    }
}
