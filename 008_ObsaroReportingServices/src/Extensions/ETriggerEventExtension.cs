using System;
using Obsaro.F6.Model;

namespace Obsaro.Reporting.Services.Extensions
{
    internal static class ETriggerEventExtension
    {
        /// <summary>
        /// Values not listed give an empty string. TransitionMinus101 is shown with the same text
        /// as Transition101.
        /// </summary>
        internal static String ReportValue(this ETriggerEvent value)
        {
            var result = String.Empty;
            switch (value)
            {
                case ETriggerEvent.Transition01:
                    result = "0 -> 1";
                    break;

                case ETriggerEvent.Transition101:
                    result = "0 -> 1 -> 0";
                    break;

                case ETriggerEvent.Transition10:
                    result = "1 -> 0";
                    break;

                case ETriggerEvent.TransitionMinus101:
                    result = "0 -> 1 -> 0";
                    break;
            }
            return result;
        }
    }
}
