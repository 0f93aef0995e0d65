using System;

namespace Obsaro.FormulaEngine.Validations
{
    /// <summary>
    /// Contract class to validate public API inputs.
    /// </summary>
    static class Contract
    {
        /// <summary>
        /// Checks if a string is not null or empty and throws an exception if it is.
        /// </summary>
        /// <param name="value">The string to validate.</param>
        /// <param name="paramName">Name of the parameter.</param>
        /// <param name="message">Messagle to use in case of failure.</param>
        internal static void NotNullOrEmpty(string value, string paramName, string message)
        {
            // An empty string also raises ArgumentNullException rather than ArgumentException, so
            // a caller catching by type sees one exception for both cases.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(paramName, message);
            }
        }

        /// <summary>
        /// Checks if a string is not null and throws an exception if it is.
        /// </summary>
        /// <param name="value">The string to validate.</param>
        /// <param name="paramName">Name of the parameter.</param>
        /// <param name="message">Messagle to use in case of failure.</param>
        internal static void NotNull(string value, string paramName, string message)
        {
            // Unlike NotNullOrEmpty, this lets an empty string through.
            if (value == null)
            {
                throw new ArgumentNullException(paramName, message);
            }
        }
    }
}
