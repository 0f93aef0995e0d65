/*
 * Gives report code small extension helpers on shared model types. GetInfo finds a source's
 * SourceInfo by looking up the source's position in the test's Sources list and reading SourceInfo
 * at the same position. ToDescription and ToUnits turn an EActionType into a label and a unit
 * word.
 */
using System;
using System.Windows.Forms;
using Obsaro.F6.Model;

namespace Obsaro.Reporting.Services.Extensions
{
    internal static class SourceExtension
    {
        /// <summary>
        /// Returns null when the source is not in test.Sources. Otherwise it assumes SourceInfo has
        /// an entry at the same index as the source.
        /// </summary>
        internal static SourceInfo GetInfo(this Source source, GenericResponseTest test)
        {
            SourceInfo sourceInfo = null;
            int index = test.Sources.IndexOf(source);
            if (index > -1)
            {
                sourceInfo = test.SourceInfo[index];
            }
            return sourceInfo;
        }
    }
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
        /// None and any value not listed give an empty unit string, while ToDescription still
        /// returns "None" for None.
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
                    return string.Empty;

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
