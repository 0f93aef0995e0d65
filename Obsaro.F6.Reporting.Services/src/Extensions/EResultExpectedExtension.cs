/*
 * Gets report text for an EResultExpected value from the shared localizer's enum string lookup, so
 * it follows the current localization.
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class EResultExpectedExtension
    {
        internal static string ReportValue(this EResultExpected value)
        {
            return F6Shared.Localizer.EnumString(typeof(EResultExpected), value);
        }
    }
}
