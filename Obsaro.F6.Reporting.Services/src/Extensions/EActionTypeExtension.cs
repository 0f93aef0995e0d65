/*
 * Maps each action type to its display name and to the unit word shown beside values of that kind
 * in reports. An unlisted value gives an empty string from both methods.
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class EActionTypeExtension
    {
        internal static string ToDescription(this EActionType value)
        {
            switch (value)
            {
                case EActionType.Current:
                    return "Current";
                case EActionType.Frequency:
                    return "Frequency";
                case EActionType.None:
                    return "None";
                case EActionType.Phase:
                    return "Phase";
                case EActionType.Voltage:
                    return "Voltage";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// None maps to an empty unit, the same as the default branch, so values of that kind print
        /// with no unit word after them.
        /// </summary>
        internal static string ToUnits(this EActionType value)
        {
            switch (value)
            {
                case EActionType.Current:
                    return "amps";
                case EActionType.Frequency:
                    return "Hz";
                case EActionType.None:
                    return "";
                case EActionType.Phase:
                    return "degrees";
                case EActionType.Voltage:
                    return "volts";
                default:
                    return string.Empty;
            }
        }
    }
}
