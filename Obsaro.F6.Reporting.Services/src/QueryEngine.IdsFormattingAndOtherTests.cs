/*
 * Builds the report rows for the tests of a batch. It numbers relays, plans, tests and results in
 * per-relay id blocks, formats times and time deviations in the report's current time unit, and
 * fills ReportData tables and plots for generic, data entry, transient playback, transducer,
 * PT/CT, station battery and harmonics tests. Rows that describe a test as it stands now carry
 * history index 0. Rows from selected past runs come through GetHistoricRuns and carry its 1-based
 * history index. The result adders take the running result id and return the id to continue from,
 * so a caller can chain them; detail adders that number rows start their own counter at zero on
 * each call.
 */
namespace Obsaro.F6.Reporting.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obsaro.F6.Model;
    using Obsaro.F6.Reporting.Services.Converters;
    using Obsaro.F6.Reporting.Services.Data;
    using Obsaro.F6.Reporting.Services.Extensions;
    using Obsaro.Reporting.Services;
    using Obsaro.Units;
    using Obsaro.Infrastructure;
    using Obsaro.Util;

    internal partial class QueryEngine
    {
        #region Report ids

        /// <summary>
        /// Each relay of a batch owns a block of ids; its plans, tests and results are numbered
        /// inside it, so relay, plan and test ids never meet in the shared dictionaries (notes,
        /// worksheets). Relay 1 is 10000000, its plan 0 is 10100000, the first test of that plan
        /// 10100001.
        /// </summary>
        private const int RELAY_ID_SPAN = 10000000;
        /// <summary>
        /// Plan ids start one span above the relay id, so plan indexes 0 to 98 stay inside a
        /// relay's block; index 99 would reach the next relay's id. A plan's tests or results also
        /// fit below the next plan's id only while their index stays under 99999.
        /// </summary>
        private const int TESTPLAN_ID_SPAN = 100000;

        private int GetRelayId(int ixRelay)
        {
            // Relay index 0 gets id 0, so its block starts at zero; index 2 gets 20000000.
            return ixRelay * RELAY_ID_SPAN;
        }

        private int GetTestPlanId(int iRelayId, int ixTestPlan)
        {
            // The plan index is shifted by one so that plan 0 does not take the relay's own id:
            // relay 10000000 with plan 2 gives 10000000 + 3 * 100000 = 10300000.
            return iRelayId + (ixTestPlan + 1) * TESTPLAN_ID_SPAN;
        }

        /// <summary>
        /// Tests of a plan follow the plan id: the caller counts on from ixTest 0.
        /// </summary>
        private int GetTestId(int iRelayId, int ixTestPlan, int ixTest)
        {
            // Example: relay 10000000, plan 0, test 4 gives 10100000 + 1 + 4 = 10100005.
            return GetTestPlanId(iRelayId, ixTestPlan) + 1 + ixTest;
        }

        /// <summary>
        /// Results are numbered in the plan's block as well; they are row ids only and are never
        /// looked up beside test ids.
        /// </summary>
        private int GetTestResultId(int iRelayId, int ixTestPlan, int ixTestResult)
        {
            // This is the same formula as for tests, so a result and a test with the same plan and
            // index get equal ids.
            return GetTestPlanId(iRelayId, ixTestPlan) + 1 + ixTestResult;
        }

        #endregion

        #region Formatting

        /// <summary>
        /// A time given in seconds, shown in the report's time units.
        /// </summary>
        private string TimeString(double dSeconds)
        {
            UnitsConverter<EDisplayUnitsTime> oConverter = TimeUnitsConverter.Instance;
            EDisplayUnitsTime eUnits = ReportHelper.CurrentReportTimeUnits;
            // The seconds are scaled by the factor of the current unit and shown with one to three
            // decimals; with a factor of 1, 0.12345 s prints as "0.123" followed by the unit
            // symbol.
            return string.Format("{0:0.0##} {1}", dSeconds * oConverter.UnitsFactor(eUnits), oConverter.UnitSymbol(eUnits));
        }

        /// <summary>
        /// How far the actual time lies from the expected one: in percent of the expected time for
        /// percent tolerances, otherwise as a time.
        /// </summary>
        private string TimeDeviationString(double dExpected, double dActual, ETolerance eToleranceType)
        {
            // Both percent kinds are measured against the expected time.
            if (eToleranceType == ETolerance.Percent || eToleranceType == ETolerance.PercentOfValue)
            {
                // A zero expected time would divide by zero, so the cell is left blank.
                if (dExpected == 0.0)
                    return string.Empty;
                // Example: expected 0.2 and actual 0.21 give 0.01 / 0.2 * 100, shown as "5.0 %";
                // an early actual gives a negative percent.
                return string.Format("{0:0.0##} %", (dActual - dExpected) / dExpected * 100.0);
            }
            // The difference is signed, so an actual time below the expected one shows as a
            // negative time.
            return TimeString(dActual - dExpected);
        }

        private bool TimerStartsWithinState(int ixTimerStartSample, int ixStateStartSample, int ixStateEndSample)
        {
            // Both bounds are inclusive, so a timer that starts on the state's last sample still
            // belongs to that state.
            return ixTimerStartSample >= ixStateStartSample && ixTimerStartSample <= ixStateEndSample;
        }

        /// <summary>
        /// The relay takes the most severe status of its plans; a relay without plans keeps the
        /// value below every status.
        /// </summary>
        private static Infrastructure.EPassFail GetMostSevereStatus(IEnumerable<Data.TestPlan> cTestPlans)
        {
            Infrastructure.EPassFail maxStatus = (Infrastructure.EPassFail)(-1);
            foreach (var plan in cTestPlans)
            {
                // Folding pairwise from the starting value leaves the most severe plan status once
                // every plan has been seen.
                maxStatus = Model.TestRun.MoreSevere(maxStatus, plan.Status);
            }
            return maxStatus;
        }

        #endregion

        #region Results

        /// <summary>
        /// One row per primary result of the most recent selected run of each generic response
        /// test, numbered on from testResultId.
        /// </summary>
        private int AddGenericTestResults(List<Data.TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId)
        {
            List<Data.TestResult> testData;
            // AddTestResults hands its rows back through testData and returns the id to continue
            // numbering from.
            testResultId = AddTestResults<GenericResponseTest>(out testData, identifiedTests, testResultId);
            results.AddRange(testData);
            return testResultId;
        }

        /// <summary>
        /// The selected past runs of data entry steps: their result rows, and one data entry row
        /// per entered item.
        /// </summary>
        private int AddDataEntryTestResultsHistory(List<Data.TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId, List<SelectedItem> historicSelection, ReportData data)
        {
            List<Data.TestResult> moreResults;
            // The history helper is asked for step tests in general; every row it returns goes
            // into results, but only rows whose primary result is a data entry step yield data
            // entry rows below.
            testResultId = AddTestResultsHistory<StepTestBase>(out moreResults, identifiedTests, testResultId, historicSelection);
            results.AddRange(moreResults);

            // Each entered item becomes its own row keyed by its result row's Id, so one result
            // with several items gives several data entry rows with the same Id.
            List<DataEntryResult> dataEntryResults = (from r in moreResults
                                                      let primary = r.PrimaryResult as ResultInfoDataEntryStep
                                                      where primary != null
                                                      from item in primary.ResultItems
                                                      select new DataEntryResult
                                                      {
                                                          Id = r.Id,
                                                          TestId = r.TestId,
                                                          TestHistoryIndex = r.TestHistoryIndex,
                                                          Number = (primary.ResultItems.IndexOf(item) + 1).ToString(),
                                                          Label = item.Label,
                                                          Description = item.Detail,
                                                          Actual = (String.IsNullOrWhiteSpace(item.Value) ? String.Empty : item.Value),
                                                          Rating = item.RatingString
                                                      }).ToList();
            data.AddDataEntryResults(dataEntryResults);

            return testResultId;
        }

        #endregion

        #region Details

        /// <summary>
        /// One row per playback state of each transient playback test as it stands now, then its
        /// planned signal plot.
        /// </summary>
        private void AddTransientPlaybackTestDetails(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            // One counter runs over every test in this call, so state rows are unique within it.
            int id = 0;
            foreach (var item in (from t in identifiedTests
                                  let tpt = t.Test as TransientPlaybackTest
                                  where tpt != null
                                  select new { TestId = t.Id, Test = tpt }).ToList())
            {
                // Only the first playback timer of the test is reported; with none, every state
                // gets "N/a" as its timer label.
                PSPlaybackTimer pbTimer = ((TestBase)item.Test).Timers.OfType<PSPlaybackTimer>().FirstOrDefault();
                foreach (PlaybackState playbackState in item.Test.States)
                {
                    // Only the first transition of a state is reported.
                    var transition = playbackState.Transitions.Count > 0 ? playbackState.Transitions[0] : null;
                    // The count includes both end samples: samples 1 to 10000 give 10000.
                    int stateDurationSamples = playbackState.EndSample - playbackState.StartSample + 1;
                    // TimeString takes seconds, so samples count as 10000 per second with sample 1
                    // at time zero. A state from sample 1 to 10000 shows 0 as its first timestamp,
                    // 1 s as its last and 1 s as its duration. The loop total is the loop count
                    // times that duration.
                    TestPlaybackStateDetails details = new TestPlaybackStateDetails
                    {
                        Id = id++,
                        TestId = item.TestId,
                        TestHistoryIndex = 0,
                        StateId = playbackState.Index,
                        Label = playbackState.Label,
                        FirstSample = playbackState.StartSample.ToString(),
                        FirstSampleTimestamp = TimeString((playbackState.StartSample - 1) / 10000.0),
                        LastSample = playbackState.EndSample.ToString(),
                        LastSampleTimestamp = TimeString(playbackState.EndSample / 10000.0),
                        LoopCount = playbackState.TransitionLoopCount.ToString(),
                        LoopTotalDuration = TimeString(playbackState.TransitionLoopCount * stateDurationSamples / 10000.0),
                        Duration = TimeString(stateDurationSamples / 10000.0)
                    };
                    // Without a transition only the trigger column is filled, with "N/a"; event,
                    // mode and target stay unset.
                    if (transition != null)
                    {
                        details.TransitionEvent = transition.Event.ReportValue();
                        details.TransitionMode = playbackState.TransitionMode.ReportValue();
                        details.TransitionTo = GetTransitionToDescription(transition);
                        details.TransitionTrigger = transition.Trigger.Label;
                    }
                    else
                    {
                        details.TransitionTrigger = "N/a";
                    }
                    // The timer is shown only on the state in whose sample range it starts.
                    if (pbTimer != null && TimerStartsWithinState(pbTimer.StartSample, playbackState.StartSample, playbackState.EndSample))
                    {
                        details.TimerLabel = pbTimer.Label;
                        // Without a trigger the timer description stays unset, while the condition
                        // and start sample are still filled.
                        if (pbTimer.Trigger != null)
                            details.TimerDescription = pbTimer.Trigger.Label;
                        details.TimerCondition = pbTimer.Event.ReportValue();
                        details.TimerStartAtSample = pbTimer.StartSample.ToString();
                    }
                    else
                    {
                        details.TimerLabel = "N/a";
                    }
                    result.AddTestPlaybackStateDetails(details);
                }

                // Each test gets one planned signal plot, added after all of its state rows.
                result.AddTestImage(new ReportPlotInfo
                {
                    TestId = item.TestId,
                    Test = item.Test,
                    Title = "Planned signal plot",
                    Description = "The image shows the planned test signals.",
                    Name = "PLAN"
                });
            }
        }

        /// <summary>
        /// The selected past runs of a test of type T, each with the run and its 1-based history
        /// index.
        /// </summary>
        private List<Tuple<IdentifiedTest, Model.TestRun, int>> GetHistoricRuns<T>(List<IdentifiedTest> identifiedTests, List<SelectedItem> historicSelection) where T : HistorizedTestBase
        {
            // Every selection is paired with every test and kept where the ids match and the test
            // is of type T. The 0-based TestRunIndex picks the run and becomes a 1-based history
            // index, so index 0 gives 1 and 0 stays for rows that describe the test as it stands
            // now. Runs that are null are dropped.
            return (from t in identifiedTests
                    from hs in historicSelection
                    let test = t.Test as T
                    where test != null && hs.TestId == t.Test.Id
                    let run = test.TestRuns[hs.TestRunIndex.Value]
                    where run != null
                    select Tuple.Create(t, run, hs.TestRunIndex.Value + 1)).ToList();
        }

        /// <summary>
        /// One result plot per selected past run of each transducer test.
        /// </summary>
        private void AddTransducerHistoryImages(ReportData result, List<IdentifiedTest> identifiedTests, List<SelectedItem> historicSelection)
        {
            // No row counter is needed here; each image is keyed by test id and history index.
            foreach (var run in GetHistoricRuns<TransducerTestBase>(identifiedTests, historicSelection))
            {
                result.AddTestImage(new ReportPlotInfo
                {
                    TestId = run.Item1.Id,
                    Test = run.Item1.Test,
                    TestRun = run.Item2,
                    TestHistoryIndex = run.Item3,
                    Title = "Result plot",
                    Description = "The image shows the plot/result of the test.",
                    Name = "RESULT"
                });
            }
        }

        /// <summary>
        /// One recorded signal plot per selected past run of each PT/CT test that recorded
        /// signals.
        /// </summary>
        private void AddPTCTHistoryImages(ReportData result, List<IdentifiedTest> identifiedTests, List<SelectedItem> historicSelection)
        {
            foreach (var run in GetHistoricRuns<PTCTBase>(identifiedTests, historicSelection))
            {
                // A run is skipped only when its conditions are known and their recording has no
                // results; a run without test conditions still gets its plot.
                if (run.Item2.TestConditions != null && !run.Item2.TestConditions.Test.RecordingModel.HasResults)
                    continue;
                result.AddTestImage(new ReportPlotInfo
                {
                    TestId = run.Item1.Id,
                    Test = run.Item1.Test,
                    TestRun = run.Item2,
                    TestHistoryIndex = run.Item3,
                    ShowRecordedResults = true,
                    Title = "Recorded signal plot",
                    Description = "The image shows the recorded test signals.",
                    Name = "RECORDING"
                });
            }
        }

        /// <summary>
        /// For each selected past run of a station battery test: the battery details, the run's
        /// summary and one row per measured unit.
        /// </summary>
        private void AddStationBatteryTestHistory(ReportData result, List<IdentifiedTest> identifiedTests, List<SelectedItem> historicSelection, Model.Relay oRelay)
        {
            // One counter is shared by the battery info, summary and unit rows of every run in
            // this call.
            int id = 0;
            foreach (var run in GetHistoricRuns<StationBatteryTest>(identifiedTests, historicSelection))
            {
                foreach (TestPointResult oPointResult in run.Item2.TestPointResults)
                {
                    // Only test points whose primary result is a station battery result give rows.
                    ResultInfoStationBattery oBattery = oPointResult.PrimaryResult as ResultInfoStationBattery;
                    if (oBattery == null)
                        continue;
                    StationBatteryInfo oInfo = oBattery.BatteryInfo;
                    // Only the first charger of the battery info is shown; without battery info or
                    // chargers the model stays blank.
                    ChargerInfo oCharger = oInfo == null ? null : oInfo.ChargerInfos.FirstOrDefault();
                    bool bHasDoubleStraps = oBattery.HasDoubleStraps;

                    result.AddStationBatteryInfo(new List<StationBatteryInfoItem>
                    {
                        new StationBatteryInfoItem
                        {
                            // The info and summary rows take the current id without advancing it,
                            // so they share it with the first unit row below.
                            Id = id,
                            TestId = run.Item1.Id,
                            TestHistoryIndex = run.Item3,
                            Location = oRelay == null ? string.Empty : oRelay.OldNameplates.Relay.Location,
                            InstallationDate = oBattery.InServiceDate == DateTime.MinValue ? string.Empty : oBattery.InServiceDate.ToShortDateString(),
                            BatteryModel = oRelay == null ? string.Empty : oRelay.OldNameplates.Relay.ModelNumber,
                            ChargerModel = oCharger == null ? string.Empty : oCharger.ChargerModel,
                            StrapRequired = oBattery.MustMeasureStraps ? "Yes" : "No",
                            HasDoubleStraps = bHasDoubleStraps
                        }
                    });

                    result.AddStationBatteryResultInfo(new List<StationBatteryResultInfo>
                    {
                        new StationBatteryResultInfo
                        {
                            Id = id,
                            TestId = run.Item1.Id,
                            TestHistoryIndex = run.Item3,
                            SerialNumber = oBattery.ConductivityInstrumentSerialNumber,
                            FloatVoltage = string.Format("{0:0.00} V", oBattery.DCFloat_volts),
                            AvgConductance = string.Format("{0:0.0##}", oBattery.AverageInternalConductance_Mhos()),
                            Temperature = string.Format("{0:0.0} °C", oBattery.Temperature_celsius)
                        }
                    });

                    // The id advances only here, once per measured unit.
                    result.AddStationBatteryResults(oBattery.Results.Select(r => new StationBatteryResult
                    {
                        Id = id++,
                        TestId = run.Item1.Id,
                        TestHistoryIndex = run.Item3,
                        Unit = r.UnitNumber.ToString(),
                        SpecificGravity = r.SpecificGravity.ToString(3),
                        CorrectedSpecificGravity = r.CorrectedSpecificGravity.ToString(3),
                        IsLowWater = BoolValue(r.IsLowWater),
                        Voltage = r.Voltage.ToString(3),
                        IsJumperedOut = BoolValue(r.IsJumperedOut),
                        BaselineInternalConductance_Mhos = ResistanceUnitsConverter.MicroOhmsToMhos(r.BaselineInternalRes_microOhms).ToString(3),
                        InternalConductance_Mhos = r.InternalConductance_Mhos.ToString(3),
                        CorrectedInternalConductance_Mhos = ResistanceUnitsConverter.MicroOhmsToMhos(r.CorrectedInternalResistance_microOhms).ToString(3),
                        BaselineStrapResistance_microOhms = oBattery.BaselineStrapRes_microOhms.ToString(3),
                        StrapResistance1_microOhms = r.StrapResistance1_microOhms.ToString(3),
                        StrapResistance2_microOhms = bHasDoubleStraps ? r.StrapResistance2_microOhms.ToString(3) : string.Empty,
                        IsCorroded = BoolValue(r.IsCorroded),
                        IsSpecialStrap = BoolValue(r.IsSpecialStrap),
                        JarReplacement = string.Empty
                    }).ToList());
                }
            }
        }

        private static string BoolValue(bool b)
        {
            // The marker strings come from the class's shared constants, so every table shows yes
            // and no the same way.
            return b ? BOOLVALUE_TRUE : BOOLVALUE_FALSE;
        }

        /// <summary>
        /// One row per harmonic set up in each harmonics test as it stands now.
        /// </summary>
        private void AddHarmonicTestSettings(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            // One counter runs over the harmonics of every harmonics test in this call.
            int id = 0;
            foreach (var item in (from t in identifiedTests
                                  let ht = t.Test as HarmonicsTest
                                  where ht != null
                                  select new { TestId = t.Id, Test = ht }).ToList())
            {
                result.AddHarmonicContent(item.Test.Harmonics.Select(h => new HarmonicPoint
                {
                    Id = id++,
                    TestId = item.TestId,
                    TestHistoryIndex = 0,
                    Harmonic = string.Format("H{0}", h.Harmonic.CurrentValue),
                    Order = h.Harmonic.CurrentValue.ToString(),
                    Magnitude = string.Format("{0:0.0##} %", h.Percent.CurrentValue),
                    InitialPct = string.Format("{0:0.0##} %", h.Percent.CurrentValue),
                    Enabled = BoolValue(h.HarmonicEnabled.CurrentValue),
                    Offset = string.Format("{0:0.0##}°", h.Phase.CurrentValue),
                    Delta = string.Format("{0:0.0##} %", h.RampDelta.CurrentValue)
                }).ToList());
            }
        }

        /// <summary>
        /// For each selected past run of a harmonics test: its result plot and one row per
        /// harmonic measured in each test point.
        /// </summary>
        private void AddHarmonicTestHistory(ReportData result, List<IdentifiedTest> identifiedTests, List<SelectedItem> historicSelection)
        {
            // One counter runs over the rows of every run in this call.
            int id = 0;
            foreach (var run in GetHistoricRuns<HarmonicsTest>(identifiedTests, historicSelection))
            {
                result.AddTestImage(new ReportPlotInfo
                {
                    TestId = run.Item1.Id,
                    Test = run.Item1.Test,
                    TestRun = run.Item2,
                    TestHistoryIndex = run.Item3,
                    Title = "Result plot",
                    Description = "The image shows the plot/result of the test.",
                    Name = "RESULT"
                });
                // History rows fill only the harmonic label, order and magnitude; the enable,
                // phase offset and ramp columns are left unset.
                result.AddHarmonicResult((from tpr in run.Item2.TestPointResults
                                          let primary = tpr.PrimaryResult as ResultInfoHarmonic
                                          where primary != null
                                          from c in primary.Components
                                          select new HarmonicPoint
                                          {
                                              Id = id++,
                                              TestId = run.Item1.Id,
                                              TestHistoryIndex = run.Item3,
                                              Harmonic = string.Format("H{0}", c.Order),
                                              Order = c.Order.ToString(),
                                              Magnitude = string.Format("{0:0.0##} %", c.Percent)
                                          }).ToList());
            }
        }

        #endregion
    }
}
