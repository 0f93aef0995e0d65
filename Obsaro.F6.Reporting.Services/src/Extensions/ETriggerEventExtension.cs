/*
 * Renders a trigger event as a sequence of states written as 1 and 0, so OnClose_OffOpen reads "1
 * -> 0" and OffOpen_OnClose_OffOpen reads "0 -> 1 -> 0".
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class ETriggerEventExtension
    {
        internal static string ReportValue(this ETriggerEvent value)
        {
            // Trigger events other than the four listed print as empty text.
            string retVar = string.Empty;
            switch (value)
            {
                case ETriggerEvent.OnClose_OffOpen:
                    retVar = "1 -> 0";
                    break;
                case ETriggerEvent.OffOpen_OnClose:
                    retVar = "0 -> 1";
                    break;
                case ETriggerEvent.OnClose_OffOpen_OnClose:
                    retVar = "1 -> 0 -> 1";
                    break;
                case ETriggerEvent.OffOpen_OnClose_OffOpen:
                    retVar = "0 -> 1 -> 0";
                    break;
            }
            return retVar;
        }
    }
}
