/*
 * Builds report test-setting rows for the selected historic runs of generic response tests and
 * adds them to the report data. Each selected item is matched to an identified test by test id,
 * its run index picks a test run, and a run is dropped when that run or its test conditions come
 * back null. For each remaining run, each source with info yields rows in three passes: action,
 * then prefault, then reset. A single counter shared by all three passes offsets each row's id
 * from its test id. Exceptions are caught and ignored, so rows added before a failure stay in the
 * result.
 */
namespace Obsaro.F6.Reporting.Services
{
    using Obsaro.F6.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obsaro.FormulaEngine;
    using CysaRo;
    using Obsaro.F6.Reporting.Services.Data;
    using Obsaro.Reporting.Services;
    using Obsaro.F6.Reporting.Services.Extensions;

    internal partial class QueryEngine
    {
        /// <summary>
        /// Reads historic runs only through the selection's TestRunIndex; a null index makes Value
        /// throw, which the surrounding catch absorbs.
        /// </summary>
        private void AddGenericTestSettingsHistory(ReportData result, List<IdentifiedTest> identifiedTests, List<SelectedItem> historicSelection)
        {
            // An empty selection adds no settings at all.
            if (historicSelection.Count > 0)
            {
                try
                {
                    // Shared by all three queries and bumped once per row, so ids keep rising
                    // across passes: for test id 5, the first action row gets 1005, the next row
                    // 1006, and prefault rows continue from there.
                    int testSettingId = 1000;
                    // Build List
                    var historicTests =
                        (from i in
                             (from t in identifiedTests
                              from hs in historicSelection
                              let gt = t.Test as GenericResponseTest
                              where hs.TestId == t.Test.Id
                              where gt != null
                              select new { IdentifiedTest = t, TestRunIndex = hs.TestRunIndex.Value, gt }).ToList()
                         let test = i.gt

                         let tr = test.TestRuns[i.TestRunIndex]
                         where tr != null

                         let tc = test.EnsureTestConditions(tr)
                         where tc != null

                         select new { test, tc, i.IdentifiedTest, Index = i.TestRunIndex }).ToList();

                    // Action rows read the run's test from its conditions, not the matched test.
                    // The frequency call is told whether the action type is Reclose, and sources
                    // without info are skipped.
                    var settingList =
                        (from hc in historicTests
                         let ht = (GenericResponseTest)hc.tc.Test
                         from s in ht.Sources
                         let t = hc.IdentifiedTest
                         let fc = ht.PerformFaultCalculation()
                         let si = s.GetInfo(ht)
                         where si != null
                         select new TestSetting
                         {
                             // Adds the counter's current value before incrementing it.
                             // TestHistoryIndex is the zero-based run index plus one, so run 0 is
                             // reported as 1.
                             Id = t.Id + testSettingId++,
                             TestId = t.Id,
                             TestHistoryIndex = hc.Index + 1,
                             Source = s.ChannelID,
                             Amplitude = si.ReportActionAmplitude(),
                             High = s.ConnectionsHI.ReportValue(),
                             Low = s.ConnectionsLO.ReportValue(),
                             Frequency = si.ReportActionFrequency(ht.ResponseTest.ActionType == EActionType.Reclose),
                             Phase = si.ReportActionPhase(),
                             Type = "ACTION"
                         }).ToList();

                    // Action rows are added first. Each ToList runs its query at once, so the
                    // counter's values go to action, prefault and reset rows in that order.
                    result.AddTestSettings(settingList);

                    // Prefault rows take amplitude, frequency and phase from the source's prefault
                    // info. The duration comes from TimeString of the test's prefault duration.
                    result.AddTestSettings(
                            (from hc in historicTests
                             let ht = (GenericResponseTest)hc.tc.Test
                             from s in ht.Sources
                             let t = hc.IdentifiedTest
                             let si = s.GetInfo(ht)
                             where s != null && si != null
                             let amp = si.PrefaultInfo.Amplitude.ReportValue(3)
                             let freq = si.PrefaultInfo.Frequency.ReportValue(3)
                             let phase = si.PrefaultInfo.Phase.ReportValue(3)
                             let dur = TimeString(ht.PrefaultDuration.CurrentValue)
                             select new TestSetting
                             {
                                 // Continues the shared counter from where the action rows
                                 // stopped.
                                 Id = t.Id + testSettingId++,
                                 TestId = t.Id,
                                 TestHistoryIndex = hc.Index + 1,
                                 Source = s.ChannelID,
                                 Amplitude = amp,
                                 Frequency = freq,
                                 Phase = phase,
                                 Type = "PREFAULT",
                                 Duration = dur,
                             }).ToList()
                        );

                    // Reset rows mirror the prefault pass but read the reset info and reset
                    // duration.
                    result.AddTestSettings(
                            (from hc in historicTests
                             let ht = (GenericResponseTest)hc.tc.Test
                             from s in ht.Sources
                             let t = hc.IdentifiedTest
                             let si = s.GetInfo(ht)
                             where s != null && si != null
                             let amp = si.ResetInfo.Amplitude.ReportValue(3)
                             let freq = si.ResetInfo.Frequency.ReportValue(3)
                             let phase = si.ResetInfo.Phase.ReportValue(3)
                             let dur = TimeString(ht.ResetDuration.CurrentValue)
                             select new TestSetting
                             {
                                 // Reset ids come last in the counter's sequence, after every
                                 // action and prefault row.
                                 Id = t.Id + testSettingId++,
                                 TestId = t.Id,
                                 TestHistoryIndex = hc.Index + 1,
                                 Source = s.ChannelID,
                                 Amplitude = amp,
                                 Frequency = freq,
                                 Phase = phase,
                                 Type = "RESET",
                                 Duration = dur,
                             }).ToList()
                        );
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
