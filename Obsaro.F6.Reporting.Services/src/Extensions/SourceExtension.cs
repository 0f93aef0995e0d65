/*
 * Looks up per-source information in a generic response test and renders its amplitude, frequency
 * and phase actions as report text. GetInfo treats test.Sources and test.SourceInfo as parallel
 * lists and takes the info at the same index as the source. Each Report method first formats the
 * action's number with three decimals. It then returns a localized upper-case word, a prefixed
 * number or the plain number, depending on the action kind.
 */
using Obsaro.F6.Model;
using System;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class SourceExtension
    {
        /// <summary>
        /// Get the information object for this source given the test
        /// </summary>
        /// <param name="source">the source</param>
        /// <param name="test">the test</param>
        /// <returns>The sourceInfo object, container of all the results info.</returns>
        internal static SourceInfo GetInfo(this Source source, GenericResponseTest test)
        {
            SourceInfo retVar = null;
            // A source that is not in the list gives -1, and the method returns null instead of
            // indexing.
            int index = test.Sources.IndexOf(source);
            if (index > -1)
            {
                // SourceInfo must have an entry at every index that Sources has, or this lookup
                // throws.
                retVar = test.SourceInfo[index];
            }
            return retVar;
        }

        internal static string ReportActionAmplitude(this SourceInfo oInfo)
        {
            // The number is formatted up front, but only the multiplier and capture kinds put it
            // into the result.
            string retVar = oInfo.ActionInfo.Amplitude.ReportValue(3);
            switch (oInfo.AmplitudeAction)
            {
                case EAmplitudeAction.Action:
                    return Obsaro.F6.LocalizedStrings.SR.Action_Action.ToUpper();
                case EAmplitudeAction.Preset:
                    return Obsaro.F6.LocalizedStrings.SR.Action_Preset.ToUpper();
                case EAmplitudeAction.PresetMultiplier:
                    // A value of 1.5 prints here as "A*1.500". The ActionMultiplier branch below
                    // uses a "P*" prefix instead.
                    return "A*" + retVar;
                case EAmplitudeAction.ActionMultiplier:
                    return "P*" + retVar;
                case EAmplitudeAction.CaptureResult:
                    return retVar;
            }

            // Amplitude action kinds not listed above give empty text.
            return string.Empty;
        }

        internal static string ReportActionFrequency(this SourceInfo oInfo, bool bIsFrequencyAction)
        {
            String sReturn = oInfo.ActionInfo.Frequency.ReportValue(3);
            // When the caller says this is not a frequency action, the bare number comes back and
            // FrequencyAction is ignored.
            if (!bIsFrequencyAction)
            {
                return sReturn;
            }

            switch (oInfo.FrequencyAction)
            {
                case EFrequencyAction.Action:
                    return Obsaro.F6.LocalizedStrings.SR.Action_Action.ToUpper();
                case EFrequencyAction.System:
                    return Obsaro.F6.LocalizedStrings.SR.Action_SystemFrequency.ToUpper();
                case EFrequencyAction.Multiplier:
                    return "A*" + sReturn;
                case EFrequencyAction.ActionMultiplier:
                    return "S*" + sReturn;
            }

            return string.Empty;
        }

        internal static string ReportActionPhase(this SourceInfo oInfo)
        {
            string retVar = oInfo.ActionInfo.Phase.ReportValue(3);
            switch (oInfo.PhaseAction)
            {
                case EPhaseAction.Action:
                    return Obsaro.F6.LocalizedStrings.SR.Action_Action.ToUpper();
                case EPhaseAction.Preset:
                    // A zero or positive phase gets an "A+" prefix, and a negative one gets a bare
                    // "A" so its own minus sign shows. So 30 reads "A+30.000" and -30 reads
                    // "A-30.000".
                    return (oInfo.ActionInfo.Phase.CurrentValue >= 0.0 ? "A+" : "A") + retVar;
                case EPhaseAction.CaptureResult:
                    return retVar;
            }

            return string.Empty;
        }
    }
}
