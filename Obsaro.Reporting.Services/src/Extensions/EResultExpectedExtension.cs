/*
 * Gives report text for an expected result.
 */
using Obsaro.F6.Model;

namespace Obsaro.Reporting.Services.Extensions
{
    internal static class EResultExpectedExtension
    {
        internal static string ReportValue(this EResultExpected value)
        {
            // Only NoOperation has text; every other value returns the empty string set here.
            string result = string.Empty;
            switch (value)
            {
                case EResultExpected.NoOperation: result = "No Operation"; break;
                default: break;
            }
            return result;
        }
    }
}
