/*
 * Turns the test definitions of a plan into string-valued report records for four kinds of test:
 * transducer, PMU, data entry and state simulation. Each Add…Details method picks its tests out of
 * the shared identified-test list with an `as` cast, formats each test's settings into strings,
 * and hands the records to the ReportData through its Add… methods. The methods are independent of
 * one another and can run in any order; besides the ReportData they read only the session
 * preferences on TestPlanBase. Every record uses history index 0. Two small helpers turn the timer
 * enums into localized text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.Infrastructure;
using CysaRo;
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Converters;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.Reporting.Services;

namespace Obsaro.F6.Reporting.Services
{
    partial class QueryEngine
    {
        /// <summary>
        /// Maps an expected-result value to its localized label; any value not listed here falls to
        /// the default branch and yields an empty string instead of throwing.
        /// </summary>
        private string TimerOpString(EResultExpected eExpected)
        {
            switch (eExpected)
            {
                case EResultExpected.None: return F6.LocalizedStrings.SR.EResultExpected_None;
                case EResultExpected.NoOperation: return F6.LocalizedStrings.SR.EResultExpected_NoOperation;
                case EResultExpected.NoStart: return F6.LocalizedStrings.SR.EResultExpected_NoStart;
                case EResultExpected.Operation: return F6.LocalizedStrings.SR.EResultExpected_Operation;
                case EResultExpected.Value: return F6.LocalizedStrings.SR.EResultExpected_Value;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Maps a timer operation outcome to its localized label. DidNotStart uses the
        /// TIMER-specific resource, and unlisted values give an empty string.
        /// </summary>
        private string TimerResultString(EResultOperation oOp)
        {
            switch (oOp)
            {
                case EResultOperation.DidNotStart: return F6.LocalizedStrings.SR.EResultOperation_DidNotStart_TIMER;
                case EResultOperation.NoOperation: return F6.LocalizedStrings.SR.EResultOperation_NoOperation;
                case EResultOperation.Operation: return F6.LocalizedStrings.SR.EResultOperation_Operation;
                case EResultOperation.SenseCheck: return F6.LocalizedStrings.SR.EResultOperation_SenseCheck;
                case EResultOperation.SourceError: return F6.LocalizedStrings.SR.EResultOperation_SourceError;
                case EResultOperation.Undefined: return F6.LocalizedStrings.SR.EResultOperation_Undefined;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Adds two records per qualifying transducer test, metering settings and then test
        /// settings. Fields that belong only to analog or only to digital tests are left empty for
        /// the other kind.
        /// </summary>
        private void AddTransducerTestDetails(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            // Only tests that derive from TransducerTestBase and have at least one test point are
            // kept. TestD and TestA are separate `as` casts, so for a given test at most one of
            // them is normally non-null and the other is null.
            var transducerList = (from t in identifiedTests
                                  let newTest = t.Test as TransducerTestBase
                                  let newTestD = t.Test as TransducerTestDigital
                                  let newTestA = t.Test as TransducerTestAnalog
                                  where newTest != null && newTest.TestPoints != null && newTest.TestPoints.Count > 0
                                  select new { Id = t.Id, Test = newTest, TestD = newTestD, TestA = newTestA, TestRun = t.MostRecentTestRun }).ToList();

            if (transducerList.Count > 0)
            {
                foreach (var testI in transducerList)
                {
                    var test = testI.Test;
                    // The explicit cast of MeteringInfo runs only for analog tests; for those,
                    // MeteringInfo must implement ITransducerOutputRangeProvider or the cast
                    // throws. For other tests analogInfo stays null and AnalogOutput becomes
                    // empty.
                    var analogInfo = test is TransducerTestAnalog ? (ITransducerOutputRangeProvider)test.MeteringInfo : null;
                    // The input range limits pass through this converter together with the
                    // session-wide primary/secondary mode and the test's own suppress flag, so the
                    // same stored limits can appear differently from one session to the next.
                    var priSecConverter = test.MeteringInfo.InputUnitsConverter;
                    var suppressPriSec = test.SuppressPriSec;
                    // Response and settle times are stored in milliseconds and divided by 1000.0
                    // before formatting, so 250 ms reaches TimeString as 0.25 seconds.
                    var transducerMeteringSettings = new TransducerMeteringSettings
                    {
                        TestId = testI.Id,
                        TestHistoryIndex = 0,
                        InputMinimum = ConvertToTestResult.GetFormulaPriSecValue(test.MeteringInfo.InputRange.Minimum.CurrentValue, priSecConverter,
                                                TestPlanBase.SessionF6Preferences.PriSecMode, suppressPriSec),
                        InputMaximum = ConvertToTestResult.GetFormulaPriSecValue(test.MeteringInfo.InputRange.Maximum.CurrentValue, priSecConverter,
                                                TestPlanBase.SessionF6Preferences.PriSecMode, suppressPriSec),
                        ResponseTime = TimeString(test.MeteringInfo.ResponseTime_ms.CurrentValue / 1000.0),
                        SettleTime = TimeString(test.MeteringInfo.SettleTime_ms.CurrentValue / 1000.0),
                        AnalogOutput = analogInfo == null ? string.Empty : F6Shared.Localizer.EnumString(typeof(ETransducerOutputRange), analogInfo.TransducerRange),
                        Maximum = testI.TestA == null ? string.Empty : string.Format("{0:0.0## }", testI.TestA.AnalogInfo.OutputRange.Maximum.CurrentValue),
                        Minimum = testI.TestA == null ? string.Empty : string.Format("{0:0.0## }", testI.TestA.AnalogInfo.OutputRange.Minimum.CurrentValue),
                        ScaleFactor = testI.TestD == null ? string.Empty : string.Format("{0:0.0##}", testI.TestD.DigitalInfo.DigitalScaleFactor.CurrentValue),
                        DigitalType = testI.TestD == null ? string.Empty : F6Shared.Localizer.EnumString(typeof(EDigitalTransducerType), testI.TestD.DigitalInfo.DigitalType),
                        ScaleUnits = testI.TestD == null ? string.Empty : F6Shared.Localizer.EnumString(typeof(EDigitalTransducerScaleUnits), testI.TestD.DigitalInfo.DigitalScaleUnits),
                        PriSecDisplay = CysaRo.CysaRo.Localizer.EnumString(typeof(EDisplayUnitsPriSec), TestPlanBase.SessionF6Preferences.PriSecMode)
                    };
                    result.AddTransducerMeteringSettings(transducerMeteringSettings);

                    // Phase angle and power factor are shown with one to three decimals, so 30
                    // becomes "30.0°" and 0.86603 becomes "0.866". The sample rate is divided by
                    // 1.0e+6 before the " Hz" suffix is added, and pulse counts are filled only
                    // for digital tests.
                    var testSettings = new TransducerTestSettings
                    {
                        TestId = testI.Id,
                        TestHistoryIndex = 0,
                        PhaseAngle = string.Format("{0:0.0##°}", test.PhaseAngle.CurrentValue),
                        PowerFactor = string.Format("{0:0.0##}", test.PowerFactor.CurrentValue),
                        LeadLag = F6Shared.Localizer.EnumString(typeof(ELeadLag), test.LeadLag),
                        HoldSourceConstantWhenPFChanges = test.HoldActionConstantOnPFChange.ToString(),
                        ActionSource = F6Shared.Localizer.EnumString(typeof(ETransducerActionType), test.ActionSource),
                        FixedSource = F6Shared.Localizer.EnumString(typeof(ETransducerActionType), test.FixedSource),
                        SamplingRate = testI.TestA == null ? string.Empty : string.Format("{0} Hz", testI.TestA.AnalogInfo.SampleRate / 1.0e+6),
                        PulsesToSkip = testI.TestD == null ? string.Empty : string.Format("{0}", testI.TestD.DigitalInfo.PulsesToSkip.CurrentValue),
                        PulsesToTest = testI.TestD == null ? string.Empty : string.Format("{0}", testI.TestD.DigitalInfo.PulsesToTest.CurrentValue)
                    };
                    result.AddTransducerTestSettings(testSettings);
                }
            }
        }

        /// <summary>
        /// Adds one PMU settings record for each PMU range test that has a non-empty points list.
        /// </summary>
        private void AddPMUTestDetails(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            // Tests that are not PmuRangeTestBase, or whose PointsList is null or empty, are left
            // out, so they produce no record.
            var pmuList = (from t in identifiedTests
                           let test = t.Test as PmuRangeTestBase
                           where test != null && test.PointsList != null && test.PointsList.Count > 0
                           select new { Id = t.Id, Test = test, TestRun = t.MostRecentTestRun }).ToList();

            if (pmuList.Count > 0)
            {
                for (int i = 0; i < pmuList.Count; i++)
                {
                    var pmuItem = pmuList[i];
                    var test = pmuItem.Test;
                    // The unit suffix comes from the fourth PMU parameter when one exists and is
                    // otherwise an empty string, so the check on Count keeps the index in range.
                    var units = test.PmuParams.Count > 3 ? test.PmuParams[3].Units : "";

                    // The start and end values use the format "0.0###": with empty units, 10
                    // becomes "10.0" and 1.23456 becomes "1.2346". The two constraints are written
                    // as localized enum text.
                    var testSettings = new PMUTestSettings
                    {
                        TestId = pmuItem.Id,
                        TestHistoryIndex = 0,
                        PretestTime = TimeString(test.PretestTime.CurrentValueInSeconds),
                        TestTime = TimeString(test.TestTime.CurrentValueInSeconds),
                        ResponseTime = TimeString(test.ResponseTime.CurrentValueInSeconds),
                        StartingPhase = string.Format("{0:0.0###}{1}", test.Minimum.CurrentValue, units),
                        EndingPhase = string.Format("{0:0.0###}{1}", test.Maximum.CurrentValue, units),
                        NumberOfSteps = string.Format("{0}", test.StepCount.CurrentValue),
                        ToleranceConstraint = F6Shared.Localizer.EnumString(typeof(EPmuParmConstraint), test.ToleranceConstraint),
                        RangeConstraint = F6Shared.Localizer.EnumString(typeof(EPmuParmConstraint), test.RangeConstraint)
                    };

                    result.AddPMUTestSettings(testSettings);
                }
            }
        }

        /// <summary>
        /// Builds one row per item of each step test and adds all rows in a single call, so the
        /// ReportData receives one list covering every data entry and PDF step test.
        /// </summary>
        private void AddDataEntryTestDetails(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            // There is no where clause here, so tests that are not StepTestBase stay in the list
            // with a null Test and are skipped inside the loop.
            var dataEntryList = (from t in identifiedTests
                                 let test = t.Test as StepTestBase
                                 select new { Id = t.Id, Test = test, TestRun = t.MostRecentTestRun }).ToList();

            if (dataEntryList.Count > 0)
            {
                // Rows from all tests build up in this list; nothing is added to the result when
                // no row is produced except for the call below, which still receives an empty list
                // if every Test was null.
                var dataEntryTestSettings = new List<DataEntryTestSetting>();
                foreach (var dataEntryItem in dataEntryList)
                {
                    if (dataEntryItem.Test != null)
                    {
                        // The counter restarts for each test, so numbering is per test and not
                        // across the report.
                        var i = 0;
                        foreach (var item in dataEntryItem.Test.Items)
                        {
                            // Percent tolerances are formatted with 2 digits and a "%" suffix,
                            // while other tolerance types use 3 digits and no suffix.
                            var toleranceFormat = (item.Expected.ToleranceType == ETolerance.Percent) ? 2 : 3;
                            var toleranceUnits = (item.Expected.ToleranceType == ETolerance.Percent) ? "%" : "";
                            // Only real-number items get 3 digits of precision for the expected
                            // value; every other type uses 0.
                            var precision = (item.DataType == EDataEntryData.RealNumber) ? 3 : 0;
                            // Auto and ManualPrompt have their own labels, and any other rating
                            // prompt value falls back to the None label.
                            var ratingType = item.RatingPrompt == EDataEntryRatingPrompt.Auto ? F6.LocalizedStrings.SR.EDataEntryRatingPrompt_Auto_STEP :
                                             item.RatingPrompt == EDataEntryRatingPrompt.ManualPrompt ? F6.LocalizedStrings.SR.EDataEntryRatingPrompt_ManualPrompt_STEP :
                                             F6.LocalizedStrings.SR.EDataEntryRatingPrompt_None_STEP;

                            var expected = string.Empty;
                            // Choice items show their choice text. Numeric items show an empty
                            // string when ComputedValue holds the type's MinValue and CurrentValue
                            // is 0, and otherwise the value at the chosen precision. Yes/no items
                            // show one of two single characters depending on ExpectedBool, and any
                            // other data type leaves Expected empty.
                            if (item.DataType == EDataEntryData.MultipleChoices || item.DataType == EDataEntryData.SingleChoice)
                                expected = item.Choices;
                            else if (item.DataType == EDataEntryData.IntNumber)
                                expected = item.Expected.Value.ComputedValue == int.MinValue && item.Expected.Value.CurrentValue == 0 ? "" : item.Expected.Value.ReportValue(precision);
                            else if (item.DataType == EDataEntryData.RealNumber)
                                expected = item.Expected.Value.ComputedValue == double.MinValue && item.Expected.Value.CurrentValue == 0 ? "" : item.Expected.Value.ReportValue(precision);
                            else if (item.DataType == EDataEntryData.YesNo)
                                expected = item.ExpectedBool ? Convert.ToChar(254).ToString() : Convert.ToChar(168).ToString();

                            // PdfStep tests are listed under their own category label, and every
                            // other step test uses the data entry label.
                            var category = "Data Entry Test Steps";
                            if (dataEntryItem.Test is PdfStep)
                                category = "PDF Form Test Steps";

                            // Id takes the counter before the increment and Number the value after
                            // it, because initializers run in order; the first item therefore gets
                            // Id 0 and Number "1", the second Id 1 and Number "2". Tolerance
                            // fields are filled only for numeric items.
                            var testSettings = new DataEntryTestSetting
                            {
                                Id = i++,
                                TestId = dataEntryItem.Id,
                                TestHistoryIndex = 0,
                                TestType = category,
                                Number = i.ToString(),
                                Label = item.Label,
                                Description = item.Text,
                                ResponseType = F6Shared.Localizer.EnumString(typeof(EDataEntryData), item.DataType),
                                Expected = expected,
                                RatingType = ratingType,
                                ToleranceType = item.IsNumeric ? CysaRo.CysaRo.Localizer.EnumString(typeof(ETolerance), item.Expected.ToleranceType) : string.Empty,
                                ToleranceMinus = item.IsNumeric ? item.Expected.Tolerance.ToleranceMinus.ToString(toleranceFormat) + toleranceUnits : string.Empty,
                                TolerancePlus = item.IsNumeric ? item.Expected.Tolerance.TolerancePlus.ToString(toleranceFormat) + toleranceUnits : string.Empty,
                            };

                            dataEntryTestSettings.Add(testSettings);
                        }
                    }
                }
                // This single call happens only when the query produced at least one entry.
                result.AddDataEntryTestSettings(dataEntryTestSettings);
            }
        }

        /// <summary>
        /// Adds one detail row for each source of each state of every state simulation test,
        /// followed by one planned-signal plot per test.
        /// </summary>
        private void AddStateSimulationTestDetails(ReportData result, List<IdentifiedTest> identifiedTests)
        {
            // This counter is shared across all tests and states in this call, so row Ids run on
            // without restarting, e.g. two tests with 3 rows each give Ids 0 to 5.
            var id = 0;
            var stateSimulationList = (from t in identifiedTests
                                       let test = t.Test as StateSimulationTest
                                       where test != null
                                       select new { TestId = t.Id, Test = test, testtype = "ssimul" }).ToList();
            // The plot below is added even for a test that has no states, so every state
            // simulation test gets exactly one plot entry.
            foreach (var stateSimulationItem in stateSimulationList)
            {
                foreach (var state in stateSimulationItem.Test.States)
                {
                    // Every state must be a StateSimulationState, because this explicit cast
                    // throws for any other type.
                    var ssState = (StateSimulationState)state;

                    StateTransition transitionTo = null;
                    double transDelay;
                    // Only the first transition of a state is reported. Without one, the delay
                    // stays 0, which leaves TransitionDelay empty and sets the trigger to "N/a".
                    if (ssState.Transitions.Count > 0)
                    {
                        transitionTo = ssState.Transitions[0];
                        transDelay = transitionTo.TransitionDelaySec.CurrentValue;
                    }
                    else
                    {
                        transitionTo = null;
                        transDelay = 0;
                    }

                    // The same index addresses both the state's source infos and the test's
                    // Sources, so Sources needs an entry at each index that SourceStateInfos has.
                    for (var sourceIndex = 0; sourceIndex < ssState.SourceStateInfos.Count; sourceIndex++)
                    {
                        var sourceStateInfo = ssState.SourceStateInfos[sourceIndex];
                        var source = stateSimulationItem.Test.Sources[sourceIndex];
                        try
                        {
                            // Frequency is asked of the test for this state and source rather than
                            // read from sourceStateInfo, while amplitude and phase come straight
                            // from the source state info.
                            var stateDetails = new TestStateDetails
                            {
                                Id = id++,
                                TestId = stateSimulationItem.TestId,
                                StateId = state.Index,
                                Label = state.Label,
                                Source = source.ChannelID,
                                Amplitude = sourceStateInfo.Amplitude.CurrentValue.ToString(3),
                                Frequency = stateSimulationItem.Test.GetFrequency(ssState, source).ToString(3),
                                Phase = sourceStateInfo.Phase.CurrentValue.ToString(3),
                                TransitionDelay = transDelay != 0 ? TimeString(transDelay) : string.Empty,
                                TransitionTrigger = (transitionTo != null && transitionTo.Trigger != null) ? transitionTo.Trigger.Label : "N/a",
                                TransitionEvent = transitionTo != null ? transitionTo.Event.ReportValue() : string.Empty,
                                TransitionTo = GetTransitionToDescription(transitionTo),
                                MaxDuration = TimeString(ssState.MaxDurationTime.CurrentValue),
                                TimeConstantLR = ssState.LRTime.ReportValue(true),
                            };

                            // Picks the first PSStateSimulTimer whose StartState is this state;
                            // any further timers that start in the same state are not reported.
                            var timer = stateSimulationItem.Test.Timers.Where(t => t is PSStateSimulTimer).Select(t => new { t = t, stt = t as PSStateSimulTimer }).Where(c => c.stt != null && c.stt.StartState == ssState).Select(c => c.stt).FirstOrDefault();
                            if (timer != null)
                            {
                                stateDetails.TimerLabel = timer.Label;
                                stateDetails.TimerDescription = timer.Trigger != null ? timer.Trigger.Label : string.Empty;
                                stateDetails.TimerCondition = timer.Event.ReportValue();
                            }
                            else
                            {
                                // Without a timer, only the label is set to "N/a" and the
                                // description and condition fields are left unassigned.
                                stateDetails.TimerLabel = "N/a";
                            }
                            // Every source adds its own row, so the state label, transition and
                            // timer data repeat on each source row of the same state.
                            result.AddTestStateDetails(stateDetails);
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }

                // After we've added the sample data for this test add the plots
                result.AddTestImage(new ReportPlotInfo
                {
                    TestId = stateSimulationItem.TestId,
                    Test = stateSimulationItem.Test,
                    Title = "Planned signal plot",
                    Description = "The image shows the planned test signals.",
                    Name = "PLAN",
                });
            }
        }
    }
}
