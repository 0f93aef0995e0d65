/*
 * Turns a wired input value into its localized text through the shared localizer's enum lookup.
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class EWiredInputExtension
    {
        internal static string ReportValue(this EWiredInput value)
        {
            return F6Shared.Localizer.EnumString(typeof(EWiredInput), value);
        }
    }
}
