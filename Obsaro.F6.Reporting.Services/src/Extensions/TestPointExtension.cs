/*
 * Abbreviates an expected value for a test point report as "NoOp" or "Op", or else prints its
 * current number with three decimals.
 */
using Obsaro.F6.Model;
using Obsaro.Util;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class TestPointExtension
    {
        internal static string ToReport(this ExpectedValue value)
        {
            if (value.Operation == EResultExpected.NoOperation)
            {
                return "NoOp";
            }
            else if (value.Operation == EResultExpected.Operation)
            {
                return "Op";
            }
            else
            {
                return value.Value.CurrentValue.ToString(3);
            }
        }
    }
}
