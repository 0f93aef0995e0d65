/*
 * Gives the report text for a transition mode: EndOfLoop prints as "End of Loop" and every other
 * value falls back to "Immediate".
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class EPBTransitionModeExtension
    {
        internal static string ReportValue(this EPBTransitionMode value)
        {
            string retVar = string.Empty;
            switch (value)
            {
                case EPBTransitionMode.EndOfLoop:
                    retVar = "End of Loop";
                    break;
                default:
                    retVar = "Immediate";
                    break;
            }
            return retVar;
        }
    }
}
