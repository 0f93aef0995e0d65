/*
 * Fills a ReportData with detail rows for two kinds of tests: historic runs of transient playback
 * tests and control panel steps. For playback, each identified test is paired with every selected
 * history entry carrying its Id, the run's test conditions are resolved, and each playback state
 * of the historic test becomes one state-detail row, followed by a planned-signal plot and, when
 * recorded results exist, a recorded-signal plot. For control panel steps, each timer becomes one
 * row holding its start and stop events, expected mode, tolerances and severity. Sample positions
 * become time strings by dividing by 10000.0, and each method numbers its rows with its own
 * counter starting at zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.Util;
using Model = Obsaro.F6.Model;
using RS = Obsaro.Reporting.Services;
using ReportData = Obsaro.F6.Reporting.Services.Data.ReportData;
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.Reporting.Services;

namespace Obsaro.F6.Reporting.Services
{
    /// <summary>
    /// This is the database access part ot the report service. This class abstracts the db functionality and provides
    /// the methods to return ReportData objects.
    /// </summary>
    internal partial class QueryEngine
    {
        #region PlaybackHistoryData

        /// <summary>
        /// Every selected item whose TestId matches a transient playback test must have
        /// TestRunIndex set, because .Value throws otherwise, and the index must be valid for that
        /// test's TestRuns.
        /// </summary>
        private void AddTransientPlaybackTestDetailsHistory(ReportData result, List<IdentifiedTest> identifiedTests,
                                                            List<RS.SelectedItem> selectionWithHistoricRun)
        {
            // An empty selection adds nothing to the result.
            if (selectionWithHistoricRun.Count <= 0)
            {
                return;
            }

            // This is a cross join, so a test chosen in several history entries yields one entry
            // per selection. Pairs whose EnsureTestConditions returns null are dropped, and the
            // playback data is read from the conditions' own test instead of the identified test.
            var selectedHistoricTests = (from t in identifiedTests
                                         from hs in selectionWithHistoricRun
                                         let tpt = t.Test as Model.TransientPlaybackTest
                                         where (hs.TestId == t.Test.Id && tpt != null)
                                         let tr = tpt.TestRuns[hs.TestRunIndex.Value]
                                         let tc = tpt.EnsureTestConditions(tr)
                                         where tc != null
                                         let tptHistoric = tc.Test as Model.TransientPlaybackTest
                                         let collected = new
                                                             {
                                                                 t = t,
                                                                 hs = hs,
                                                                 tptHistoric = tptHistoric,
                                                                 tr = tr,
                                                                 testtype = "trans",
                                                                 hsIndex = hs.TestRunIndex.Value
                                                             }
                                         select collected).ToList();

            // One counter spans all tests and states, so row Ids are unique within this call and
            // run 0, 1, 2 and so on.
            int id = 0;
            foreach (var selHistTestLum in selectedHistoricTests)
            {
                var tr = selHistTestLum.tr;
                foreach (Model.PlaybackState playbackState in selHistTestLum.tptHistoric.States)
                {
                    // Only the first transition of a state is reported; a state with no
                    // transitions is treated like one with none configured.
                    var transition = playbackState.Transitions.Count > 0 ? playbackState.Transitions[0] : null;

                    // TestHistoryIndex is the zero-based run index plus one. The first timestamp
                    // uses StartSample - 1 but the last uses EndSample, so a state spanning
                    // samples 1 to 10000 passes 0.0 and 1.0 to TimeString.
                    Data.TestPlaybackStateDetails playbackStateDetails = new Data.TestPlaybackStateDetails
                                                                             {
                                                                                 Id = id++,
                                                                                 TestId = selHistTestLum.t.Id,
                                                                                 TestHistoryIndex =
                                                                                     selHistTestLum.hsIndex + 1,
                                                                                 StateId = playbackState.Index,
                                                                                 Label = playbackState.Label,
                                                                                 FirstSample =
                                                                                     playbackState.StartSample.ToString(
                                                                                         ),
                                                                                 FirstSampleTimestamp =
                                                                                     TimeString(
                                                                                         (playbackState.StartSample - 1)
                                                                                         / 10000.0),
                                                                                 LastSample =
                                                                                     playbackState.EndSample.ToString(),
                                                                                 LastSampleTimestamp =
                                                                                     TimeString(
                                                                                         playbackState.EndSample /
                                                                                         10000.0),
                                                                                 LoopCount =
                                                                                     playbackState.
                                                                                     TransitionLoopCount.ToString()
                                                                             };

                    // The event, mode, target and trigger are read only when a transition exists.
                    if (transition != null)
                    {
                        playbackStateDetails.TransitionEvent = transition.Event.ReportValue();
                        playbackStateDetails.TransitionMode = playbackState.TransitionMode.ReportValue();
                        playbackStateDetails.TransitionTo = GetTransitionToDescription(transition);
                        playbackStateDetails.TransitionTrigger = transition.Trigger.Label;
                    }
                    else
                    {
                        // Without a transition only the trigger gets the "N/a" text; the other
                        // transition fields keep their defaults.
                        playbackStateDetails.TransitionTrigger = "N/a";
                    }

                    // The sample range is inclusive at both ends: StartSample 101 and EndSample
                    // 200 give 100 samples, and a loop count of 3 makes the whole span 300
                    // samples, passed to TimeString as 0.03.
                    int stateDurationSamples = playbackState.EndSample - playbackState.StartSample + 1;
                    int wholeSpanSamples = playbackState.TransitionLoopCount * stateDurationSamples;

                    playbackStateDetails.LoopTotalDuration = TimeString(wholeSpanSamples / 10000.0);
                    playbackStateDetails.Duration = TimeString(stateDurationSamples / 10000.0);

                    // Picks the first PSPlaybackTimer among the historic test's timers, or null if
                    // there is none; the lookup runs again for each state but depends only on the
                    // historic test.
                    var pbTimer =
                        ((Model.TestBase) selHistTestLum.tptHistoric).Timers
                            .Select(t => new {t = t, stt = t as Model.PSPlaybackTimer})
                            .Where(c => c.stt != null)
                            .Select(c => c.stt)
                            .FirstOrDefault();

                    // Timer details go on a state only if a playback timer exists and
                    // TimerStartsWithinState accepts its start sample against the state's first
                    // and last samples.
                    if (pbTimer != null && TimerStartsWithinState(pbTimer.StartSample, playbackState.StartSample, playbackState.EndSample))
                    {
                        playbackStateDetails.TimerLabel = pbTimer.Label;
                        // The trigger is optional; when it is null, TimerDescription stays unset
                        // while the other timer fields are still filled.
                        if (pbTimer.Trigger != null)
                        {
                            playbackStateDetails.TimerDescription = pbTimer.Trigger.Label;
                        }
                        playbackStateDetails.TimerCondition = pbTimer.Event.ReportValue();
                        playbackStateDetails.TimerStartAtSample = pbTimer.StartSample.ToString();
                    }
                    else
                    {
                        // With no matching timer only the label is set, so the other timer fields
                        // keep their defaults.
                        playbackStateDetails.TimerLabel = "N/a";
                    }

                    result.AddTestPlaybackStateDetails(playbackStateDetails);
                }

                // The plots use the identified test and the selected run rather than the historic
                // copy, and use the same one-based history index as the state rows.
                var testBase = selHistTestLum.t.Test;

                result.AddTestImage(new Data.ReportPlotInfo()
                                        {
                                            TestId = selHistTestLum.t.Id,
                                            Test = testBase,
                                            TestRun = tr,
                                            TestHistoryIndex = selHistTestLum.hsIndex + 1,
                                            Title = "Planned signal plot",
                                            Description = "The image shows the planned test signals.",
                                            Name = "HISTPLAN"
                                        });

                // The recorded-signal plot is added only when the historic test's recording model
                // reports results, so a run without recordings gets just the planned plot.
                if (selHistTestLum.tptHistoric.RecordingModel.HasResults)
                {
                    result.AddTestImage(new Data.ReportPlotInfo()
                                            {
                                                TestId = selHistTestLum.t.Id,
                                                Test = testBase,
                                                TestRun = tr,
                                                TestHistoryIndex = selHistTestLum.hsIndex + 1,
                                                ShowRecordedResults = true,
                                                Title = "Recorded signal plot",
                                                Description = "The image shows the recorded test signals.",
                                                Name = "RECORDING"
                                            });
                }
            }
        }

        #endregion

        #region Control Panel

        /// <summary>
        /// Only tests that are ControlPanelStep instances contribute rows; the counter starts at
        /// zero for each call and continues across all steps and timers.
        /// </summary>
        private void AddControlPanelTestDetails(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            int id = 0;

            foreach (var t in
                            (from t in identifiedTests
                             let s = t.Test as Model.ControlPanelStep
                             where s != null
                             let collected = new {t = t, s = s, testtype = "cpanel"}
                             select new {TestId = collected.t.Id, Test = collected.s, collected.testtype}).ToList())
            {
                // Each timer is cast directly to CPTimer, so a timer of any other type throws
                // InvalidCastException.
                foreach (var timerLum in t.Test.Timers)
                {
                    Model.CPTimer timer = (Model.CPTimer)timerLum;
                    Data.ControlPanelTestDetail controlPanelTestDetail = new Data.ControlPanelTestDetail();
                    controlPanelTestDetail.Id = id++;
                    controlPanelTestDetail.TestId = t.TestId;
                    // Timer is set after the increment, so it is one greater than Id: the first
                    // timer gets Id 0 and Timer "1". Because the counter spans steps, the
                    // numbering does not restart for the next step.
                    controlPanelTestDetail.Timer = id.ToString();
                    controlPanelTestDetail.Label = timer.Label;

                    // A source event is shown by its text plus the localized name of its
                    // TriggerType enum value.
                    if (timer.StartEvent is Model.CPSourceEvent)
                    {
                        var srcEvent = (Model.CPSourceEvent)timer.StartEvent;
                        if (srcEvent != null)
                        {
                            controlPanelTestDetail.StartEvent = srcEvent.ToString();
                            controlPanelTestDetail.StartCondition = F6Shared.Localizer.EnumString(
                                                                            typeof (
                                                                                Model.EControlPanelSourceEvent),
                                                                            srcEvent.TriggerType);
                        }
                    }
                    else
                    {
                        // Any start event that is not a CPSourceEvent is cast to CPTriggerEvent. A
                        // null start event also lands here and casts to null, so the null check
                        // leaves both start fields unset.
                        var trgEvent = (Model.CPTriggerEvent)timer.StartEvent;
                        if (trgEvent != null)
                        {
                            controlPanelTestDetail.StartEvent = trgEvent.ToString();
                            // For trigger events the condition is the trigger's expression text,
                            // not a localized enum name.
                            controlPanelTestDetail.StartCondition = trgEvent.Trigger.ExpressionString;
                        }
                    }

                    // Stop events follow the same rules as start events: source events get a
                    // localized TriggerType, and trigger events get the expression string.
                    if (timer.StopEvent is Model.CPSourceEvent)
                    {
                        var srcEvent = (Model.CPSourceEvent)timer.StopEvent;
                        if (srcEvent != null)
                        {
                            controlPanelTestDetail.StopEvent = srcEvent.ToString();
                            controlPanelTestDetail.StopCondition = F6Shared.Localizer.EnumString(
                                                                        typeof(Model.EControlPanelSourceEvent),
                                                                        srcEvent.TriggerType);
                        }
                    }
                    else
                    {
                        // A null stop event reaches this branch as null and leaves both stop
                        // fields unset.
                        var trgEvent = (Model.CPTriggerEvent)timer.StopEvent;
                        if (trgEvent != null)
                        {
                            controlPanelTestDetail.StopEvent = trgEvent.ToString();
                            controlPanelTestDetail.StopCondition = trgEvent.Trigger.ExpressionString;
                        }
                    }

                    // The expected mode is written for every timer, whatever its operation.
                    controlPanelTestDetail.ExpectedMode = timer.Expected.Operation.ReportValue();

                    // Expected time and tolerances are filled only for the Value operation; other
                    // operations leave them unset.
                    if (timer.Expected.Operation == Model.EResultExpected.Value)
                    {
                        controlPanelTestDetail.ExpectedTime =
                            timer.Expected.Value.ReportValue(4);

                        controlPanelTestDetail.ExpectedTime = TimeString(timer.Expected.Value.CurrentValue);
                        // Both tolerance bounds go through TimeString, so they are shown in the
                        // same time format as the expected time.
                        controlPanelTestDetail.ToleranceMinus = TimeString(
                                timer.Expected.Tolerance.ToleranceMinus);
                        controlPanelTestDetail.TolerancePlus = TimeString(
                                timer.Expected.Tolerance.TolerancePlus);
                        controlPanelTestDetail.ToleranceType =
                            timer.Expected.Tolerance.ToleranceType.ReportValue();
                    }

                    // Severity is reported for every timer, even when no expected value or
                    // tolerance is set.
                    controlPanelTestDetail.ToleranceSeverity = timer.Expected.Severity.ReportValue();

                    // Each timer adds one row in timer order, and each step's timers are added in
                    // the order the steps appear.
                    result.AddControlPanelTestDetail(controlPanelTestDetail);
                }
            }
        }

        #endregion
    }
}
