/*
 * Turns every identified test whose Test is a GenericResponseTest into report rows, one per source
 * whose GetInfo result is non-null, in three passes that add ACTION, PREFAULT and RESET settings
 * to the report in that order. The three queries share one counter that feeds the row Id, so their
 * order determines the Ids. Each query is made concrete by ToList before it is handed to
 * AddTestSettings.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.Reporting.Services;

namespace Obsaro.F6.Reporting.Services
{
    internal partial class QueryEngine
    {
        /// <summary>
        /// Tests whose Test is not a GenericResponseTest contribute nothing. ACTION rows take
        /// amplitude, frequency and phase from the source info. The frequency is formatted with a
        /// flag that is true only for SetRemoveRamping actions. PREFAULT and RESET rows take those
        /// values, rounded through ReportValue(3), from PrefaultInfo or ResetInfo, plus a duration
        /// string.
        /// </summary>
        private void AddGenericTestSettings(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            // Any exception is swallowed. Because each list is built fully before it is added,
            // lists added before the failure stay in the report, and the failing list and any
            // later ones are left out.
            try
            {
                // Captured by all three queries and incremented once per emitted row, without
                // resetting between them. Example: test Id 10 with two sources and test Id 20 with
                // one source give ACTION Ids 10, 11 and 22. The PREFAULT rows then continue with
                // the counter at 3, giving 13, 14 and 25.
                int testSettingId = 0;
                //Actions
                List<TestSetting> actionSettings = identifiedTests
                    .Select(t => new { t, test = t.Test as GenericResponseTest })
                    .Where(c => c.test != null)
                    .Select(c => new { c, faultCalculation = c.test.PerformFaultCalculation() })
                    .SelectMany(c => c.c.test.Sources, (c, s) => new { c, s })
                    .Select(c => new { c, info = c.s.GetInfo(c.c.c.test) })
                    .Where(c => c.c.s != null && c.info != null)
                    .Select(c => new TestSetting()
                    {
                        Id = c.c.c.c.t.Id + testSettingId++,
                        TestId = c.c.c.c.t.Id,
                        Source = c.c.s.ChannelID,
                        Amplitude = c.info.ReportActionAmplitude(),
                        High = c.c.s.ConnectionsHI.ReportValue(),
                        Low = c.c.s.ConnectionsLO.ReportValue(),
                        Frequency = c.info.ReportActionFrequency(c.c.c.c.test.ResponseTest.ActionType == EActionType.SetRemoveRamping),
                        Phase = c.info.ReportActionPhase(),
                        Type = "ACTION"
                    }).ToList();
                // By this point ToList has already run the action query, so the counter holds the
                // number of ACTION rows before the prefault query starts.
                result.AddTestSettings(actionSettings);

                //Prefaults
                List<TestSetting> prefaultSettings = identifiedTests
                    .Select(t => new { t, test = t.Test as GenericResponseTest })
                    .Where(c => c.test != null)
                    .SelectMany(c => c.test.Sources, (c, s) => new { c, s })
                    .Select(c => new { c, prefault = c.s.GetInfo(c.c.test) })
                    .Where(c => c.c.s != null && c.prefault != null)
                    .Select(c => new { c, amp = c.prefault.PrefaultInfo.Amplitude.ReportValue(3) })
                    .Select(c => new { c, freq = c.c.prefault.PrefaultInfo.Frequency.ReportValue(3) })
                    .Select(c => new { c, phase = c.c.c.prefault.PrefaultInfo.Phase.ReportValue(3) })
                    .Where(c => c.c.c.c.c.s != null && c.c.c.c.prefault != null)
                    .Select(c => new TestSetting()
                    {
                        Id = c.c.c.c.c.c.t.Id + testSettingId++,
                        TestId = c.c.c.c.c.c.t.Id,
                        Source = c.c.c.c.c.s.ChannelID,
                        Amplitude = c.c.c.amp,
                        Frequency = c.c.freq,
                        Phase = c.phase,
                        Type = "PREFAULT",
                        Duration = TimeString(c.c.c.c.c.c.test.PrefaultDuration.CurrentValue)
                    }).ToList();
                // Sources whose GetInfo returns null are skipped before the prefault values are read.
                result.AddTestSettings(prefaultSettings);

                //Resets
                List<TestSetting> resetSettings = identifiedTests
                    .Select(t => new { t, test = t.Test as GenericResponseTest })
                    .Where(c => c.test != null)
                    .SelectMany(c => c.test.Sources, (c, s) => new { c, s })
                    .Select(c => new { c, reset = c.s.GetInfo(c.c.test) })
                    .Where(c => c.c.s != null && c.reset != null)
                    .Select(c => new { c, amp = c.reset.ResetInfo.Amplitude.ReportValue(3) })
                    .Select(c => new { c, freq = c.c.reset.ResetInfo.Frequency.ReportValue(3) })
                    .Select(c => new { c, phase = c.c.c.reset.ResetInfo.Phase.ReportValue(3) })
                    .Where(c => c.c.c.c.c.s != null && c.c.c.c.reset != null)
                    .Select(c => new TestSetting()
                    {
                        Id = c.c.c.c.c.c.t.Id + testSettingId++,
                        TestId = c.c.c.c.c.c.t.Id,
                        Source = c.c.c.c.c.s.ChannelID,
                        Amplitude = c.c.c.amp,
                        Frequency = c.c.freq,
                        Phase = c.phase,
                        Type = "RESET",
                        Duration = TimeString(c.c.c.c.c.c.test.ResetDuration.CurrentValue)
                    }).ToList();
                // RESET rows are added last, after the counter has advanced past every ACTION and
                // PREFAULT row.
                result.AddTestSettings(resetSettings);
            }
            catch (Exception)
            {
            }
        }
    }
}
