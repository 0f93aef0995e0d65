using System;

namespace Obsaro.F2K.Driver.Helpers
{
    static class StringExtensions
    {

        /// <summary>
        /// Splits a string into substrings that are based on the specified string delimiter 
        /// and options and returns a string array that contains the substrings.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="separator">The separator.</param>
        /// <param name="option">The option.</param>
        internal static string[] Split(this string value, string separator, StringSplitOptions option)
        {
            // Wraps the single separator in an array so callers can pass one string delimiter with
            // options.
            return value.Split(new[] { separator }, option);
        }
    }
}
