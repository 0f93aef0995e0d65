/*
 * Turns a pass/fail status into a Boolean or into display text.
 */
using Obsaro.Infrastructure;

namespace Obsaro.Reporting.Services.Extensions
{
    public static class EPassFailExtension
    {
        /// <summary>
        /// Only Pass is true; Fail, Warning and every other value give false.
        /// </summary>
        internal static bool ToBoolean(this EPassFail value)
        {
            if (value == EPassFail.Pass) { return true; }
            return false;
        }

        internal static string ToResult(this EPassFail value)
        {
            if (value == EPassFail.Pass) { return "Pass"; }
            if (value == EPassFail.Fail) { return "Fail"; }
            if (value == EPassFail.None) { return "No result"; }
            // Any value other than Pass, Fail and None, such as NotRun or Warning, ends here.
            return "Unknown result";
        }
    }
}
