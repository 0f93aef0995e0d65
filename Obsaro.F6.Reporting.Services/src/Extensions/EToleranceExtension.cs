/*
 * Gives the short report label for a tolerance type: "%" for percent, "Abs" for absolute, and
 * empty text for any other value.
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class EToleranceExtension
    {
        internal static string ReportValue(this ETolerance value)
        {
            string retVar = string.Empty;
            switch (value)
            {
                case ETolerance.Percent:
                    retVar = "%";
                    break;
                case ETolerance.Absolute:
                    retVar = "Abs";
                    break;
            }
            return retVar;
        }
    }
}
