/*
 * Converts a pass/fail status for reports, either to a boolean or to a display word.
 */
using Obsaro.Infrastructure;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    public static class EPassFailExtension
    {
        internal static bool ToBoolean(this EPassFail value)
        {
            // Only Pass gives true. Fail, Warning, NotRun, Unrated and any other value count as
            // false.
            return (value == EPassFail.Pass);
        }

        internal static string ReportValue(this EPassFail value)
        {
            switch (value)
            {
                case EPassFail.Pass:
                    return "Pass";
                case EPassFail.Fail:
                    return "Fail";
                case EPassFail.NotRun:
                    return "Not run";
                case EPassFail.Warning:
                    return "Warning";
                case EPassFail.Unrated:
                    return "Not rated";
                default:
                    // Any value outside the five listed statuses prints as "No status".
                    return "No status";
            }
        }
    }
}
