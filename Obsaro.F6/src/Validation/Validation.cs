using System.Collections.Generic;
using System.Text;

namespace Obsaro.F6.Validation
{
    /// <summary>
    /// Extension methods.
    /// </summary>
    internal static class Ext
    {
        /// <summary>
        /// Builds a string that lists all of the validation errors.
        /// </summary>
        /// <param name="errors">
        /// The errors to include in the message.
        /// </param>
        /// <returns>
        /// A string representation of a sequence of validation errors.
        /// </returns>
        internal static string ToMessage(this List<ValidationError> errors)
        {
            // Each error message goes on its own line under a fixed heading.
            var strB = new StringBuilder();
            strB.AppendLine("The following validation errors occured:");
            foreach (var error in errors)
            {
                strB.AppendLine(error.Message);
            }
            return strB.ToString();
        }
    }

    /// <summary>
    /// Base class for all validator classes.
    /// </summary>
    public abstract class Validation
    {
        /// <summary>
        /// Validate the F6 test.
        /// </summary>
        /// <param name="test">
        /// The test.
        /// </param>
        /// <returns>
        /// The result of the test.
        /// </returns>
        public abstract ValidationResult Validate(object test);
    }
}
