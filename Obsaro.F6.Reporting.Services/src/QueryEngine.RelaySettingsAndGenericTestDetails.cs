/*
 * Turns a relay's settings snapshots and its generic response tests into flat report rows stored
 * on ReportData. The three-argument AddRelaySettings picks the current settings, the newest
 * as-found and as-left snapshots and every other snapshot, and hands each to the six-argument
 * overload, which walks the snapshot's node tree and appends one RelaySetting per setting.
 * AddGenericTestDetails keeps only generic response tests and, for each one, adds a plot image,
 * sense rows, condition rows, auxiliary timer rows and test point rows, in that order. The
 * RelayDatas entry for the relay must already exist before settings are added.
 */
namespace Obsaro.F6.Reporting.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obsaro.F6.Model;
    using Obsaro.F6.Reporting.Services;
    using Obsaro.F6.Reporting.Services.Converters;
    using Obsaro.F6.Reporting.Services.Data;
    using Obsaro.F6.Reporting.Services.Extensions;
    using Obsaro.Infrastructure;
    using Obsaro.FormulaEngine;
    using Obsaro.Units;
    using Obsaro.Util;
    using Obsaro.Reporting.Services;

    internal partial class QueryEngine
    {
        /// <summary>
        /// Replaces the relay's Settings list with a new one, so any rows already added for this
        /// relay are discarded. Rows are then appended in a fixed order: Current, AsFound, AsLeft,
        /// then Info snapshots.
        /// </summary>
        private void AddRelaySettings(ReportData result, Int32 relayId, Model.Relay oRelay)
        {
            SettingsSnapshot settings = oRelay.Settings;

            // Current settings
            result.RelayDatas[relayId].Settings = new List<RelaySetting>();
            // Current settings are dated with the relay's last-modified time, not with a snapshot
            // creation time.
            AddRelaySettings(result, relayId, "Current Settings", settings, "Current", oRelay.ChangeInfo.DateModified_utc.ReportDateTime());
            // Snapshot tags are matched against the localized enum text, so a snapshot only counts
            // as as-found if its stored tag equals the string the Localizer produces.
            List<SettingsSnapshot> asFoundSnapshots =
                oRelay.SettingsSnapshots.Where(
                    s => s.SnapshotTag == F6Shared.Localizer.EnumString(typeof(ESettingsSnapshot), ESettingsSnapshot.AsFound))
                      .ToList();

            // As found settings
            if (asFoundSnapshots.Count > 0)
            {
                // Picks the as-found snapshot with the latest Created_utc. Single throws if two
                // as-found snapshots share that latest timestamp.
                SettingsSnapshot asFoundsnapshot =
                    asFoundSnapshots.Where(
                        s => s.Created_utc == asFoundSnapshots.Max(d => d.Created_utc)).Single();
                settings = asFoundsnapshot;
                AddRelaySettings(
                    result, relayId, "As Found Settings", settings, "AsFound", asFoundsnapshot.Created_utc.ReportDateTime());
            }

            // As left settings
            List<SettingsSnapshot> asLeftSnapshots =
                oRelay.SettingsSnapshots.Where(
                    s => s.SnapshotTag == F6Shared.Localizer.EnumString(typeof(ESettingsSnapshot), ESettingsSnapshot.AsLeft))
                      .ToList();
            // Same selection as for as-found: the newest as-left snapshot wins, and a tie on the
            // newest timestamp makes Single throw.
            if (asLeftSnapshots.Count > 0)
            {
                SettingsSnapshot asLeftsnapshot =
                    asLeftSnapshots.Where(
                        s => s.Created_utc == asLeftSnapshots.Max(d => d.Created_utc)).Single();
                settings = asLeftsnapshot;
                AddRelaySettings(
                    result, relayId, "As Left Settings", settings, "AsLeft", asLeftsnapshot.Created_utc.ReportDateTime());
            }

            // Other settings snapshots
            var infoSnapshots =
                oRelay.SettingsSnapshots.Where(
                    s => s.SnapshotTag != F6Shared.Localizer.EnumString(typeof(ESettingsSnapshot), ESettingsSnapshot.AsFound) &&
                         s.SnapshotTag != F6Shared.Localizer.EnumString(typeof(ESettingsSnapshot), ESettingsSnapshot.AsLeft)).ToList();
            // Every snapshot whose tag is neither AsFound nor AsLeft lands here, including
            // snapshots with a null tag. Each one is labelled with its own Label and typed "Info".
            if (infoSnapshots.Count > 0)
            {
                infoSnapshots.ForEach(snapshot => AddRelaySettings(
                    result, relayId, snapshot.Label, snapshot, "Info", snapshot.Created_utc.ReportDateTime()));
            }
        }

        /// <summary>
        /// Appends one row per setting in every node returned by GetAllNodes. It relies on the
        /// Settings list created by the three-argument overload, so calling it first would fail on
        /// a null list.
        /// </summary>
        private void AddRelaySettings(
            ReportData oData, Int32 iRelayId, String label, SettingsSnapshot settings,
            String settingsType, DateTime? saved)
        {
            foreach (var node in settings.Root.GetAllNodes(-1, true, true, true))
            {
                int id = 0;
                // A negative Group gives an empty group name. Otherwise the node's own name is
                // used, falling back to a one-based label: Group 0 with no name becomes "Group 1".
                string grpName = !(node.Group >= 0)
                                     ? string.Empty
                                     : !string.IsNullOrEmpty(node.Name)
                                           ? node.Name
                                           : string.Format("Group {0}", node.Group + 1);
                foreach (Setting s in node.Settings)
                {
                    var relaySetting = new RelaySetting {
                        Id = id,
                        RelayId = iRelayId,
                        Label = label,
                        GroupName = grpName,
                        SettingName = s.Symbol,
                        SettingComment = s.Comment,
                        SettingValue = s.Value,
                        RelaySettingType = settingsType,
                        DateSaved = saved
                    };
                    // All rows from one snapshot share the same label, type and saved date, so
                    // rows from different snapshots are told apart only by those fields.
                    oData.RelayDatas[iRelayId].Settings.Add(relaySetting);
                }
            }
        }

        /// <summary>
        /// The four counters are declared once for the whole call and never reset between tests.
        /// Each row id is the test's Id plus a running counter. For example, tests with Id 100 and
        /// Id 200 that each have two senses get sense ids 100 and 101, then 202 and 203.
        /// </summary>
        private void AddGenericTestDetails(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            int itcId = 0;
            int taxId = 0;
            int tsxId = 0;
            int tpId = 0;

            // Keeps only tests whose Test is a GenericResponseTest with a non-null ResponseTest,
            // so the loop below can dereference ResponseTest without further checks. ToList runs
            // the query once.
            var gtests = (from t in identifiedTests
                                  let test = t.Test as GenericResponseTest
                                  where test != null && test.ResponseTest != null
                                  let testtype = test.ResponseTest.ActionType.ToDescription()
                                  let units = test.ResponseTest.ActionType.ToUnits()
                                  let freq = test.SourceInfo.Select(si => si.ActionInfo.Frequency.CurrentValue).FirstOrDefault()
                                  select new { t.Id, Test = test, testtype, units, freq, TestRun = t.MostRecentTestRun }).ToList();
            if (gtests.Count > 0)
            {
                foreach (var gt in gtests)
                {
                    // Every kept test gets exactly one expected-value plot entry named "PLAN".
                    result.AddTestImage(new ReportPlotInfo
                        {
                            TestId = gt.Id,
                            Test = gt.Test,
                            Title = "Expected value plot",
                            Description = "The image shows the plot/result of the test.",
                            Name = "PLAN"
                        });

                    #region Add Test Senses
                    
                    // A sense row is added only when both the input and its trigger are present.
                    // Both sense inputs share the test's single SenseDelay and SenseDuration.
                    if (gt.Test.SenseInput1 != null && gt.Test.SenseInput1.Trigger != null)
                    {
                        var sdly = TimeString(gt.Test.SenseDelay.CurrentValue);
                        var sdur = TimeString(gt.Test.SenseDuration.CurrentValue);

                        // The sense id draws on taxId, which is shared across all tests, as the
                        // comment on the counters above shows.
                        result.AddTestSense(new TestSense
                        {
                            Id = gt.Id + taxId++,
                            TestId = gt.Id,
                            ChannelId = gt.Test.SenseInput1.Trigger.ChannelID,
                            Label = gt.Test.SenseInput1.Trigger.Label,
                            Condition = gt.Test.SenseInput1.Trigger.InputType.ReportValue(),
                            Connection = gt.Test.SenseInput1.Trigger.Connections.CurrentValue,
                            Name = "S1",
                            Delay = sdly,
                            Duration = sdur,
                            Type = gt.Test.SenseInput1.Event.ReportValue()
                        });
                    }

                    if (gt.Test.SenseInput2 != null && gt.Test.SenseInput2.Trigger != null)
                    {
                        var sdly = TimeString(gt.Test.SenseDelay.CurrentValue);
                        var sdur = TimeString(gt.Test.SenseDuration.CurrentValue);

                        result.AddTestSense(new TestSense
                        {
                            Id = gt.Id + taxId++,
                            TestId = gt.Id,
                            ChannelId = gt.Test.SenseInput2.Trigger.ChannelID,
                            Label = gt.Test.SenseInput2.Trigger.Label,
                            Condition = gt.Test.SenseInput2.Trigger.InputType.ReportValue(),
                            Connection = gt.Test.SenseInput2.Trigger.Connections.CurrentValue,
                            Name = "S2",
                            Delay = sdly,
                            Duration = sdur,
                            Type = gt.Test.SenseInput2.Event.ReportValue()
                        });
                    }

                    #endregion

                    // Each action parameter yields one condition row. ActionParameterPropertyNames
                    // is read at the same index, so it must be at least as long as
                    // ActionParameters.
                    for (int tic = 0; tic < gt.Test.ResponseTest.ActionParameters.Count; tic++)
                    {
                        var mresponse = gt.Test.ResponseTest as ResponseTestMultiple;
                        // When MaxOnTime is relative, the row shows the multiplier with units "*
                        // Expected" instead of a time value.
                        if (mresponse != null && gt.Test.ResponseTest.ActionParameterPropertyNames[tic] == "MaxOnTime" &&
                            mresponse.MaxOnTimeQualifier == EMaxOnTime.Relative)
                        {
                            result.AddTestCondition(new TestCondition
                                {
                                    Id = gt.Id + itcId++,
                                    TestId = gt.Id,
                                    Name = gt.Test.ResponseTest.ActionParameterPropertyNames[tic].Humanize(),
                                    Value = ((FormulaHolderBase)mresponse.MaxOnTimeMultiplier).ReportValue(),
                                    Units = "* Expected"
                                });
                        }
                        else
                        {
                            var elem = gt.Test.ResponseTest.ActionParameters[tic];
                            // When a time characteristic element is set, the TimeDial and TapValue
                            // parameters are replaced by the relay function's values. The cast
                            // throws if the response test is not a ResponseTestMultiple.
                            if (gt.Test.ResponseTest.TimeCharacteristicElement != null)
                            {
                                if (elem.Symbol == "TimeDial")
                                {
                                    elem = ((ResponseTestMultiple) gt.Test.ResponseTest).RelayFunctionTimeDial;
                                }
                                else if (elem.Symbol == "TapValue")
                                {
                                    elem = ((ResponseTestMultiple) gt.Test.ResponseTest).RelayFunctionTapValue;
                                }
                            }
                            var timeval = elem as FormulaHolderTime;
                            if (timeval != null)
                            {
                                // Sets DisplayUnits on the model's own formula holder, so the
                                // change stays on that object after the report is built. Units is
                                // left empty and the value comes from TimeString applied to the
                                // value in seconds.
                                timeval.DisplayUnits = result.Parameters.ReportTimeUnits;
                                result.AddTestCondition(new TestCondition
                                    {
                                        Id = gt.Id + itcId++,
                                        TestId = gt.Id,
                                        Name = gt.Test.ResponseTest.ActionParameterPropertyNames[tic].Humanize(),
                                        Value = TimeString(timeval.CurrentValueInSeconds),
                                        Units = string.Empty
                                    });
                            }
                            else
                            {
                                // Double-valued holders are reported through ReportValue(3). Every
                                // other holder uses its default ReportValue, together with its own
                                // Units.
                                result.AddTestCondition(new TestCondition
                                    {
                                       Id = gt.Id + itcId++,
                                       TestId = gt.Id,
                                       Name = gt.Test.ResponseTest.ActionParameterPropertyNames[tic].Humanize(),
                                       Value = elem is FormulaHolder<double> ? ((FormulaHolder<double>)elem).ReportValue(3) : elem.ReportValue(),
                                       Units = elem.Units
                                    });
                            }
                        }
                    }

                    // Timer rows come from the test's CurrentTestRun, not from the
                    // MostRecentTestRun captured in the query above.
                    Model.TestRun oTestRun = gt.Test.CurrentTestRun;
                    if (oTestRun != null && oTestRun.TestPointResults != null)
                    {
                        foreach (var oTestPointResult in oTestRun.TestPointResults)
                        {
                            foreach (var timer in oTestPointResult.TimerResults)
                            {
                                try
                                {
                                    // TestHistoryIndex is always 0. TestPointIndex uses IndexOf,
                                    // so if the same result object appears twice, both rows get
                                    // the first position.
                                    var tat = new TestAuxTimer
                                                    {
                                                        Id = gt.Id + tsxId++,
                                                        TestId = gt.Id,
                                                        TestHistoryIndex = 0,
                                                        TestPointIndex = gt.Test.CurrentTestRun.TestPointResults.IndexOf(
                                                            oTestPointResult)
                                                    };
                                    // IndexOf gives a zero-based position here, and the increment
                                    // further down makes it one-based: the third timer ends up
                                    // with Index 3.
                                    tat.Index = oTestPointResult.TimerResults.IndexOf(timer);
                                    tat.Label = timer.Label;
                                    tat.Mode = timer.ExpectedOperation.ReportValue();
                                    // In value mode, Expected shows the expected time. In every
                                    // other mode it shows text describing the expected operation.
                                    tat.Expected = timer.ExpectedOperation == EResultExpected.Value ? TimeString(timer.Expected) : TimerOpString(timer.ExpectedOperation);
                                    // A percent tolerance is shown as the number followed by " %",
                                    // for example "5 %". Otherwise the tolerance is formatted as a
                                    // time, and it is empty when the mode is not value.
                                    tat.ToleranceMinus =
                                        timer.ExpectedOperation == EResultExpected.Value
                                            ? (timer.ToleranceType == ETolerance.Percent
                                                   ? string.Format("{0} {1}", timer.Minus, "%")
                                                   : TimeString(timer.Minus))
                                            : string.Empty;
                                    tat.TolerancePlus =
                                        timer.ExpectedOperation == EResultExpected.Value
                                            ? (timer.ToleranceType == ETolerance.Percent
                                                   ? string.Format("{0} {1}", timer.Plus, "%")
                                                   : TimeString(timer.Plus))
                                            : string.Empty;
                                    tat.ToleranceType =
                                        timer.ExpectedOperation == EResultExpected.Value
                                            ? timer.ToleranceType.ReportValue()
                                            : string.Empty;
                                    // The deviation is computed only in value mode, where a
                                    // numeric expected time exists to compare against.
                                    tat.ErrorDeviation =
                                        timer.ExpectedOperation == EResultExpected.Value
                                            ? TimeDeviationString(timer.Expected, timer.Actual, timer.ToleranceType)
                                            : string.Empty;
                                    tat.Index = tat.Index + 1;
                                    tat.Severity = timer.Severity.ReportValue();
                                    tat.StartStateLabel = timer.Start;
                                    // When the timer operated, the result shows the actual time.
                                    // Otherwise it shows text describing the operation outcome.
                                    tat.Result = timer.Operation == EResultOperation.Operation ? TimeString(timer.Actual) : TimerResultString(timer.Operation);
                                    tat.Passed = timer.PassFail.ToBoolean();
                                    result.AddTestAuxTimer(tat);
                                }
                                catch (Exception ex)
                                {
                                    // Any failure while building a timer row goes to
                                    // LogHelper.Throw with this engine as context. Because
                                    // AddTestAuxTimer is the last step in the try block, a failed
                                    // row is never added.
                                    LogHelper.Throw(ex, this);
                                }
                            }
                        }
                    }
                    // Multiple-point response tests convert each stored test point's Expected
                    // value. Other response tests ask for one expected result per result point. In
                    // both cases the loop index is passed as the point index.
                    ResponseTestMultiple itm = gt.Test.ResponseTest as ResponseTestMultiple;
                    if (itm != null)
                    {
                        for (int i = 0; i < itm.TestPoints.Count; i++)
                        {
                            var tp = itm.TestPoints[i];
                            var pt = ConvertToTestPoint.Convert(gt.Id + tpId++, 0, gt.Id, tp.Expected, gt.Test, i);
                            result.AddTestPoint(pt);
                        }
                    }
                    else
                    {
                        // A NumResultPoints of zero or less adds no test points for this test.
                        if (gt.Test.ResponseTest.NumResultPoints > 0)
                        {
                            for (int i = 0; i < gt.Test.ResponseTest.NumResultPoints; i++)
                            {
                                ExpectedValue ev = gt.Test.ResponseTest.GetExpectedResultForPoint(i);
                                var pt = ConvertToTestPoint.Convert(gt.Id + tpId++, 0, gt.Id, ev, gt.Test, i);
                                result.AddTestPoint(pt);
                            }
                        }
                    }
                }
            }
        }
    }
}
