/*
 * Turns a protection test plan and its identified tests into rows of a ReportData: relay setting
 * rows, plus image, sense, condition and per-state rows for generic response and state simulation
 * tests. Each method builds its rows with LINQ projections whose row ids come from local counters
 * that the lambdas increment. The order in which a query is enumerated therefore fixes the ids,
 * and ToList pins them before the next step reads them. The methods share no state beyond the
 * ReportData passed in, and GetResultsPlot supplies the plot bytes for the generic rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;

using Obsaro.F6.Model;
using Obsaro.Reporting.Services.Extensions;
using Obsaro.F6.Services;
using Obsaro.Reporting.Services.Data;

namespace Obsaro.Reporting.Services
{
    internal partial class QueryEngine
    {
        /// <summary>
        /// Pairs every value in every settings group with the relay setting name at the same
        /// position, and writes one "Current" row per pair under the given relayId as TestId.
        /// </summary>
        private static void AddRelaySettings(int relayId, ReportData result, ProtectionSuiteTestPlan plan)
        {
            int settingNamesId = 0;

            // The running counter gives each setting name its zero-based position as its Id;
            // ToList runs the counter once so those ids stay fixed for the join below.
            var settingNames = plan.Relay.Settings_OBS.Select(v => new { Id = settingNamesId++, Name = v.Symbol, Comment = v.Comment }).ToList();

            // Groups are numbered from 1 while row ids start at 0 and keep counting across all
            // groups; SettingId is the value's index inside its own group, so it restarts at 0 for
            // each group.
            int groupId = 1;
            int testRelaySettingId = 0;
            // Example: two groups of three values each give row Ids 0 to 5, GroupIds 1,1,1,2,2,2
            // and SettingIds 0,1,2,0,1,2.
            var groupsWithIndex = plan.Relay.SettingsGroups_OBS
                .Select(g => new { g, groupId = groupId++ })
                .SelectMany(c => c.g.Values.Select((v, i) => new { v, i }), (c, vi) => new { c, v = vi.v, i = vi.i })
                .Select(c => new { c, index = c.i })
                .Select(c => new
                {
                    Id = testRelaySettingId++,
                    TestId = relayId,
                    GroupId = c.c.c.groupId,
                    GroupLabel = "Group " + c.c.c.g.Name,
                    SettingId = c.index,
                    SettingValue = c.c.v
                }).ToList();

            // Cross-joins each value row with every setting name and keeps the name whose position
            // equals SettingId. A value whose position has no setting name produces no row.
            // GroupName is built from the numeric GroupId, not from the group's own name.
            var tsr = groupsWithIndex
                .Select(g => new { g, gName = "Group " + g.GroupId.ToString() })
                .SelectMany(c => settingNames, (c, sn) => new { c, sn })
                .Where(c => c.sn.Id == c.c.g.SettingId)
                .Select(c => new TestRelaySetting()
                {
                    Id = c.c.g.Id,
                    TestId = c.c.g.TestId,
                    GroupId = c.c.g.GroupId,
                    GroupName = c.c.gName,
                    SettingId = c.sn.Id,
                    SettingName = c.sn.Name,
                    SettingComment = c.sn.Comment,
                    SettingValue = c.c.g.SettingValue,
                    RelaySettingType = "Current"
                });

            // AddRange enumerates the unmaterialized query once, so the join runs only here.
            result.TestRelaySettings.AddRange(tsr);
        }

        /// <summary>
        /// Adds a result plot image, up to two sense rows and one condition row per action
        /// parameter for each generic response test that has a response test attached.
        /// </summary>
        private static void AddGenericTestDetails(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            int id = 0;
            int imageId = 0;
            int sense_id = 0;

            // Tests that are not GenericResponseTest, or have no ResponseTest, are dropped before
            // any row is made.
            var generic = identifiedTests
                .Select(t => new
                {
                    t,
                    Test = t.Test as GenericResponseTest
                })
                .Where(c => c.Test != null && c.Test.ResponseTest != null)
                .Select(c => new { c, testtype = c.Test.ResponseTest.ActionType.ToDescription() })
                .Select(c => new { c, units = c.c.Test.ResponseTest.ActionType.ToUnits() })
                .Select(c => new { c, freq = c.c.c.Test.SourceInfo.Select(si => si.ActionInfo.Frequency.CurrentValue).First() })
                .Select(c => new
                {
                    c.c.c.c.t.Id,
                    c.c.c.c.Test,
                    c.c.c.testtype,
                    c.c.units,
                    c.freq
                }).ToList();

            if (generic.Count > 0)
            {
                foreach (var o in generic)
                {
                    var test = o.Test;
                    // Row ids add a running counter to the test id, and the counter keeps counting
                    // across tests. For tests 10 and 20, the images get ids 10 and 21.
                    byte[] results = GetResultsPlot(test);
                    // An image row is added even when GetResultsPlot returns null, in which case
                    // Data is null.
                    result.TestImages.Add(new TestImage()
                    {
                        Id = o.Id + imageId++,
                        TestId = o.Id,
                        Data = results,
                        Title = "Result plot",
                        Description = "The image shows the plot/result of the test.",
                        Name = "RESULT"
                    });

                    
                    // A sense row needs both the input and its trigger. S1 and S2 share one
                    // counter and one delay and duration taken from the test itself.
                    if (o.Test.SenseInput1 != null && o.Test.SenseInput1.Trigger != null)
                    {
                        string senseDelay = o.Test.SenseDelay.ReportValue() + " " + o.Test.SenseDelay.ReportUnits();
                        string senseDuration = o.Test.SenseDuration.ReportValue() + " " + o.Test.SenseDuration.ReportUnits();
                        result.TestSenses.Add(new TestSense
                        {
                            Id = o.Id + sense_id++,
                            TestId = o.Id,
                            ChannelId = o.Test.SenseInput1.Trigger.ChannelID,
                            Label = o.Test.SenseInput1.Trigger.Label,
                            Condition = o.Test.SenseInput1.Trigger.InputType.ToString(),
                            Low = o.Test.SenseInput1.Trigger.OBS_OBS_ConnectionsLO.CurrentValue,
                            High = o.Test.SenseInput1.Trigger.OBS_OBS_ConnectionsHI.CurrentValue,
                            Name = "S1",
                            Delay = senseDelay,
                            Duration = senseDuration,
                            Type = o.Test.SenseInput1.Event.ReportValue()

                        });
                    }

                    if (o.Test.SenseInput2 != null && o.Test.SenseInput2.Trigger != null)
                    {
                        string senseDelay = o.Test.SenseDelay.ReportValue() + " " + o.Test.SenseDelay.ReportUnits();
                        string senseDuration = o.Test.SenseDuration.ReportValue() + " " + o.Test.SenseDuration.ReportUnits();
                        result.TestSenses.Add(new TestSense
                        {
                            Id = o.Id + sense_id++,
                            TestId = o.Id,
                            ChannelId = o.Test.SenseInput2.Trigger.ChannelID,
                            Label = o.Test.SenseInput2.Trigger.Label,
                            Condition = o.Test.SenseInput2.Trigger.InputType.ToString(),
                            Low = o.Test.SenseInput2.Trigger.OBS_OBS_ConnectionsLO.CurrentValue,
                            High = o.Test.SenseInput2.Trigger.OBS_OBS_ConnectionsHI.CurrentValue,
                            Name = "S2",
                            Delay = senseDelay,
                            Duration = senseDuration,
                            Type = o.Test.SenseInput2.Event.ReportValue()

                        });
                    }

                    // ActionParameters and ActionParameterPropertyNames are read by the same
                    // index, so the second list must be at least as long as the first or indexing
                    // throws.
                    for (int i = 0; i < o.Test.ResponseTest.ActionParameters.Count; i++)
                    {
                        var f = o.Test.ResponseTest.ActionParameters[i];
                        if (f is Obsaro.Units.FormulaHolderTime)
                        {
                            var t = f as Obsaro.Units.FormulaHolderTime;
                            // Sets the time parameter's display units to the session preference
                            // before ReportValue is read, which changes the parameter object
                            // itself and not only this row.
                            t.DisplayUnits = TestPlanBase.SessionF6Preferences.UnitsTime;
                            result.TestConditions.Add(new TestCondition
                            {
                                Id = o.Id + id++,
                                TestId = o.Id,
                                Name = o.Test.ResponseTest.ActionParameterPropertyNames[i].Humanize(),
                                Value = t.ReportValue(),
                                Units = t.Units
                            });
                        }
                        else
                        {
                            // Non-time parameters are formatted through ReportValue(3) without any
                            // unit change.
                            result.TestConditions.Add(new TestCondition
                            {
                                Id = o.Id + id++,
                                TestId = o.Id,
                                Name = o.Test.ResponseTest.ActionParameterPropertyNames[i].Humanize(),
                                Value = f.ReportValue(3),
                                Units = f.Units
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the plot for the test's current run as PNG bytes, or null when there is no plot
        /// or when getting or encoding it fails.
        /// </summary>
        private static byte[] GetResultsPlot(GenericResponseTest test)
        {
            try
            {
                var image = test.GetResultPlot(test.CurrentTestRun);
                if (image == null) // Some tests do not have a results plot.
                    return null;
                return image.ToByteArray(ImageFormat.Png);
            }
            catch (Exception)
            {
                // Swallowing the exception lets one failing plot leave its image row empty without
                // stopping the report.
                return null;
            }
        }

        /// <summary>
        /// Writes one row for each source entry of each state of every state simulation test,
        /// holding the source values, the state's first transition and its starting timer.
        /// </summary>
        private static void AddStateSimulationTestDetails(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            // Row ids start at 0 and run across all tests, unlike the generic rows, which are
            // offset by the test id.
            int rowId = 0;

            var states = identifiedTests
                .Select(t => new
                {
                    Id = t.Id,
                    Test = t.Test as StateSimulationTest,
                    testtype = "ssimul"
                    
                })
                .Where(c => c.Test != null)
                .Select(c => new
                {
                    TestId = c.Id,
                    s = c.Test,
                })
                .ToList();

            foreach (var s in states)
            {
                foreach (var state in s.s.States)
                {
                    // Only the first transition of a state is reported; with no transitions, the
                    // transition columns get empty strings and the trigger gets "N/a".
                    StateTransition stateTransition;
                    if (state.Transitions.Count > 0)
                        stateTransition = state.Transitions[0];
                    else
                        stateTransition = null;

                    // The cast throws InvalidCastException for a state that is not a
                    // StateSimulationState.
                    foreach (var ssInfo in ((StateSimulationState)state).SourceStateInfos)
                    {
                        try
                        {
                            var detail = new TestStateDetails
                            {
                                Id = rowId++,
                                TestId = s.TestId,
                                StateId = state.Index,
                                Label = state.Label,
                                Source = s.s.Sources[((StateSimulationState)state).SourceStateInfos.IndexOf(ssInfo)].ChannelID,
                                Amplitude = ssInfo.Amplitude.CurrentValue.ToString(3),
                                Frequency = ssInfo.Frequency.CurrentValue.ToString(3),
                                Phase = ssInfo.Phase.CurrentValue.ToString(3),
                                TransitionDelay = 
                                stateTransition != null ? stateTransition.TransitionDelaySec.CurrentValue.ToString(3) : string.Empty,
                                TransitionTrigger = stateTransition != null ? stateTransition.Trigger.Label : "N/a",
                                TransitionEvent = stateTransition != null ? stateTransition.Event.ReportValue() : string.Empty,
                                TransitionTo = stateTransition != null && stateTransition.NextState != null ? stateTransition.NextState.Label : string.Empty,
                                MaxDuration = ((StateSimulationState)state).MaxDurationTime.CurrentValue.ToString(3) + " " + ((StateSimulationState)state).MaxDurationTime.Units,
                                TimeConstantLR = ((StateSimulationState)state).LRTime.CurrentValue.ToString(3) + " " + ((StateSimulationState)state).LRTime.Units
                            };

                            // The timer lookup runs again for every source row of a state and
                            // gives the same timer each time: the first PSStateSimulTimer whose
                            // StartState is this state.
                            var timers = s.s.Timers.Where(t => t is PSStateSimulTimer).Select(t => new { t, stt = t as PSStateSimulTimer });
                            var stimer = timers.Where(c => c.stt != null && c.stt.StartState == state).Select(c => c.stt).FirstOrDefault();
                            if (stimer != null)
                            {
                                detail.TimerLabel = stimer.Label;
                                detail.TimerDescription = ((TimerBase)stimer).Trigger.Label;
                                detail.TimerCondition = ((TimerBase)stimer).Event.ReportValue();
                            }
                            else
                            {
                                // With no matching timer, only the label is set, and the
                                // description and condition keep their defaults.
                                detail.TimerLabel = "N/a";
                            }

                            result.TestStateDetails.Add(detail);
                        }
                        catch (Exception)
                        {
                            // Rethrowing with a bare throw passes any failure to the caller with
                            // its original stack.
                            throw;
                        }
                    }
                }
            }
        }
    }
}
