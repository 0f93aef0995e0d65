/*
 * Maps an EPBTransitionMode to the text shown in reports. EndLoop gives "End of Loop", and every
 * other value falls to "Immediate".
 */
using System;
using Obsaro.F6.Model;

namespace Obsaro.Reporting.Services.Extensions
{
    internal static class EPBTransitionModeExtension
    {
        internal static String ReportValue(this EPBTransitionMode value)
        {
            String result;
            switch (value)
            {
                case EPBTransitionMode.EndLoop:
                    result = "End of Loop";
                    break;

                // Any value other than EndLoop, including values added to the enum later, is
                // reported as "Immediate".
                default:
                    result = "Immediate";
                    break;
            }
            return result;
        }
    }
}
