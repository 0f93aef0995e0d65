/*
 * Turns a result operation into its localized text through the shared localizer's enum lookup.
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class EResultOperationExtension
    {
        internal static string ReportValue(this EResultOperation value)
        {
            return F6Shared.Localizer.EnumString(typeof(EResultOperation), value);
        }
    }
}
