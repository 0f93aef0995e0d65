/*
 * Maps an ETriggerEvent to a short text of 0s and 1s joined by arrows for reports. Each of the
 * four listed events gets its own case.
 */
using System;
using Obsaro.F6.Model;

namespace Obsaro.Reporting.Services.Extensions
{
    internal static class ETriggerEventExtension
    {
        internal static String ReportValue(this ETriggerEvent value)
        {
            // Starting from String.Empty means any event not matched below is reported as an empty
            // string, not null.
            var result = String.Empty;
            switch (value)
            {
                case ETriggerEvent.OffOpen_OnClose:
                    result = "0 -> 1";
                    break;

                case ETriggerEvent.OffOpen_OnClose_OffOpen:
                    result = "0 -> 1 -> 0";
                    break;

                case ETriggerEvent.OnClose_OffOpen:
                    result = "1 -> 0";
                    break;

                case ETriggerEvent.OnClose_OffOpen_OnClose:
                    result = "0 -> 1 -> 0";
                    break;
            }
            return result;
        }
    }
}
