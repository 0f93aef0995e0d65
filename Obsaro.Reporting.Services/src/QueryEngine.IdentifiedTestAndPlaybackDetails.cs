/*
 * Builds one TestPlaybackStateDetails row for each state of each transient playback test in a list
 * of identified tests, and appends the rows to a ReportData. Each row holds the state's sample
 * range as text and as times, its first transition, its loop count and total looped duration. When
 * the test's first PS playback timer starts inside the state, the row also gets that timer's
 * details. TimeFromSample turns sample counts into time strings, and TimerStartsWithinState
 * decides which state a timer belongs to.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Extensions;

#endregion

namespace Obsaro.Reporting.Services
{
    internal partial class QueryEngine
    {
        private static RichTextBox _box = new RichTextBox();
        // A simple flattened test structure that can be used by several of the later processes
        private class IdentifiedTest
        {
            public int Id { get; set; }
            public int TestPlanId { get; set; }
            public WorksheetTestBase Test { get; set; }
            public TestBase Item { get; set; }
        }


        private static void AddTransientPlaybackTestDetails(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            // Row Ids count up across all tests from 0, and the count starts again from 0 on each
            // call.
            int i = 0;
            // Keeps only the tests whose Test casts to TransientPlaybackTest, paired with their
            // identified test Id.
            var transientPlaybackTestDetails = identifiedTests
                .Select(t => new { t, s = t.Test as TransientPlaybackTest })
                .Where(c => c.s != null)
                .Select(c => new { item = c, testtype = "trans" })
                .Select(c => new { TestId = c.item.t.Id, Test = c.item.s, c.testtype }).ToList();

            foreach (var ttype in transientPlaybackTestDetails)
            {
                // for each state, 
                // set TotalLoopCount, TotalLoopDuration, Duration, TimerCondition
                foreach (PlaybackState pbState in ttype.Test.States)
                {
                    StateTransition trans;
                    // Only the first transition is reported. A state with none keeps null here and
                    // gets "N/a" as its trigger.
                    if (pbState.Transitions.Count > 0)
                        trans = pbState.Transitions[0];
                    else
                    {
                        trans = null;
                    }

                    // The start time is taken from the sample before StartSample. So with
                    // StartSample 1 it reads "0.0 ms", and LastSampleTimestamp minus
                    // FirstSampleTimestamp equals Duration.
                    TestPlaybackStateDetails row = new TestPlaybackStateDetails
                    {
                        Id = i++,
                        TestId = ttype.TestId,
                        StateId = pbState.Index,
                        Label = pbState.Label,
                        FirstSample = pbState.StartSample.ToString(),
                        FirstSampleTimestamp = TimeFromSample(pbState.StartSample - 1),
                        LastSample = pbState.EndSample.ToString(),
                        LastSampleTimestamp = TimeFromSample(pbState.EndSample),
                        LoopCount = pbState.TransitionLoopCount.ToString()
                    };

                    if (trans != null)
                    {
                        row.TransitionEvent = trans.Event.ReportValue();
                        row.TransitionMode = pbState.TransitionMode.ReportValue();
                        row.TransitionTo = ((StateTransition)trans).NextState.Label;
                        row.TransitionTrigger = ((StateTransition)trans).Trigger.Label;
                    }
                    else
                    {
                        row.TransitionTrigger = "N/a";
                    }

                    // The count includes both ends. StartSample 11 and EndSample 20 give 10
                    // samples, "1.0 ms". With TransitionLoopCount 3 the loop total is 30 samples,
                    // "3.0 ms".
                    int duration = (pbState.EndSample - pbState.StartSample) + 1;
                    int lduration = (pbState.TransitionLoopCount * duration);

                    row.LoopTotalDuration = TimeFromSample(lduration);
                    row.Duration = TimeFromSample(duration);

                    // The same first PSPlaybackTimer of the test is checked against every state.
                    // It lands only on the states whose range holds its start sample.
                    var st = ttype.Test.Timers.Select(t => new { t, stt = t as PSPlaybackTimer })
                        .Where(c => c.stt != null)
                        .Select(c => c.stt).FirstOrDefault();

                    if ((st != null) && TimerStartsWithinState(st.StartSample, pbState.StartSample, pbState.EndSample))
                    {
                        row.TimerLabel = ((TimerBase)st).Label;
                        // When the timer has no trigger, TimerDescription is left unset rather
                        // than given "N/a".
                        if ((((TimerBase)st).Trigger) != null)
                        {
                            row.TimerDescription = ((TimerBase)st).Trigger.Label;
                        }
                        row.TimerCondition = ((TimerBase)st).Event.ReportValue();
                        row.TimerStartAtSample = st.StartSample.ToString();
                    }
                    else // No timer, update the fields with invalid data
                        row.TimerLabel = ("N/a");

                    result.TestPlaybackStateDetails.Add(row);
                }
            }
        }

        // Does a timer start at a sample between the specified samples
        private static bool TimerStartsWithinState(int timerStart, int stateStart, int stateEnd)
        {
            // Both bounds are inclusive, so a timer starting exactly on the state's first or last
            // sample counts as within it.
            if (timerStart < stateStart) return false;
            if (timerStart > stateEnd) return false;
            return true;
        }

        // Convert a sample to html time without pulse rate
        // sample * (1000/10000) == (s / 10) - this gives you milliseconds for a 60Hz sample rate run at 10 pr/cycle
        private static string TimeFromSample(int sample)
        {
            // Each sample counts as 0.1 ms, shown to one decimal place, so sample 25 gives "2.5
            // ms". The decimal separator follows the current culture.
            return ((sample * 0.1).ToString("0.0")) + " ms";
        }
    }
}
