/*
 * Builds report test-setting rows from generic response tests. For each source of each such test,
 * it fetches the source's info through GetInfo and turns it into separate rows for action,
 * prefault and reset values. The three passes run in that order and append to result.TestSettings,
 * so one source adds up to three rows, and each row fills only its own group of fields. Any
 * exception stops the remaining passes and is only traced.
 */
namespace Obsaro.Reporting.Services
{
    using Obsaro.F6.Model;
    using Obsaro.F6.Services;
    using Obsaro.Reporting.Services.Data;
    using Obsaro.Reporting.Services.Extensions;
    using Obsaro.UI.Shared;
    using CysaRo;
    using Obsaro.IO;
    using CysaRo.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    internal partial class QueryEngine
    {
        /// <summary>
        /// Tests whose Test is not a GenericResponseTest, and sources whose GetInfo returns null,
        /// are skipped. For example, two generic tests with two sources each, all with info, add
        /// four action rows, then four prefault rows, then four reset rows.
        /// </summary>
        private static void AddGenericTestSettings(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            // Each pass finishes its ToList before AddRange runs, so a throw inside a pass adds
            // none of that pass's rows, while rows from earlier passes stay in the result.
            try
            {
                int testSettingId = 0;

                // Each Select wraps the previous anonymous object in Ci, so later steps reach back
                // through chains such as c.Ci.Ci, and Source sits four Ci levels below the final
                // object. An action value is used only when its matching Action...Used flag is
                // set. Otherwise the text "ACTION" is stored, except that frequency gets "SYSTEM"
                // when FrequencyAction is EFrequencyAction.System.
                result.TestSettings.AddRange(identifiedTests
                    .Select(t => new { Test = t, Generic = t.Test as GenericResponseTest })
                    .Where(c => c.Generic != null)
                    .SelectMany(c => c.Generic.Sources, (c, s) => new { Ci = c, Source = s })
                    .Select(c => new { Ci = c, SourceInfo = c.Source.GetInfo(c.Ci.Generic) })
                    .Where(c => c.SourceInfo != null)
                    .Select(c => new { Ci = c, Amplitude = c.SourceInfo.ActionAmplitudeUsed ? c.SourceInfo.ActionInfo.Amplitude.CurrentValue.ToString(3) : "ACTION" })
                    .Select(c => new { Ci = c, Frequency = c.Ci.SourceInfo.ActionFrequencyUsed ? c.Ci.SourceInfo.ActionInfo.Frequency.CurrentValue.ToString(3) : c.Ci.SourceInfo.FrequencyAction == EFrequencyAction.System ? "SYSTEM" : "ACTION" })
                    .Select(c => new { Ci = c, Phase = c.Ci.Ci.SourceInfo.ActionPhaseUsed ? c.Ci.Ci.SourceInfo.ActionInfo.Phase.CurrentValue.ToString(3) : "ACTION" })
                    .Where(c => c.Ci.Ci.Ci.Ci.Source != null && c.Ci.Ci.Ci.SourceInfo != null)
                    .Select(ci => new TestSetting
                    {
                        Id = testSettingId,

                        ActionAmplitude = ci.Ci.Ci.Amplitude,
                        ActionFrequency = ci.Ci.Frequency,
                        ActionPhase = ci.Phase
                    }).ToList());

                // Prefault values are always read from PrefaultInfo, with no flag check and no
                // fallback text.
                result.TestSettings.AddRange(identifiedTests
                    .Select(t => new { Test = t, Generic = t.Test as GenericResponseTest })
                    .Where(c => c.Generic != null)
                    .SelectMany(c => c.Generic.Sources, (c, s) => new { Ci = c, Source = s })
                    .Select(c => new { Ci = c, SourceInfo = c.Source.GetInfo(c.Ci.Generic) })
                    .Where(c => c.SourceInfo != null)
                    .Select(c => new { Ci = c, Amplitude = c.SourceInfo.PrefaultInfo.Amplitude.CurrentValue.ToString(3) })
                    .Select(c => new { Ci = c, Frequency = c.Ci.SourceInfo.PrefaultInfo.Frequency.CurrentValue.ToString(3) })
                    .Select(c => new { Ci = c, Phase = c.Ci.Ci.SourceInfo.PrefaultInfo.Phase.CurrentValue.ToString(3) })
                    .Where(c => c.Ci.Ci.Ci.Ci.Source != null && c.Ci.Ci.Ci.SourceInfo != null)
                    .Select(ci => new TestSetting
                    {
                        Id = testSettingId,

                        PrefaultAmplitude = ci.Ci.Ci.Amplitude,
                        PrefaultFrequency = ci.Ci.Frequency,
                        PrefaultPhase = ci.Phase
                    }).ToList());

                // Reset values come from ResetInfo in the same way as the prefault values.
                result.TestSettings.AddRange(identifiedTests
                    .Select(t => new { Test = t, Generic = t.Test as GenericResponseTest })
                    .Where(c => c.Generic != null)
                    .SelectMany(c => c.Generic.Sources, (c, s) => new { Ci = c, Source = s })
                    .Select(c => new { Ci = c, SourceInfo = c.Source.GetInfo(c.Ci.Generic) })
                    .Where(c => c.SourceInfo != null)
                    .Select(c => new { Ci = c, Amplitude = c.SourceInfo.ResetInfo.Amplitude.CurrentValue.ToString(3) })
                    .Select(c => new { Ci = c, Frequency = c.Ci.SourceInfo.ResetInfo.Frequency.CurrentValue.ToString(3) })
                    .Select(c => new { Ci = c, Phase = c.Ci.Ci.SourceInfo.ResetInfo.Phase.CurrentValue.ToString(3) })
                    .Where(c => c.Ci.Ci.Ci.Ci.Source != null && c.Ci.Ci.Ci.SourceInfo != null)
                    .Select(ci => new TestSetting
                    {
                        Id = testSettingId,

                        ResetAmplitude = ci.Ci.Ci.Amplitude,
                        ResetFrequency = ci.Ci.Frequency,
                        ResetPhase = ci.Phase
                    }).ToList());
            }
            catch (Exception)
            {
                // The exception is swallowed, so callers receive whatever rows were added before
                // it.
                TraceHelper.Trace("QueryEngine.AddTestPlanData", "Error during extraction of test settings.");
            }
        }
    }
}
