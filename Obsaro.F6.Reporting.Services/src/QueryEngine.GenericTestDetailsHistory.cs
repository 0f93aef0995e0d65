/*
 * Builds report rows for generic response tests that were selected together with a historic run
 * index. Each identified test is paired with its matching selection entries, and the chosen run
 * and its test conditions are resolved. For each surviving test, result and recording plot images,
 * sense input rows, action parameter condition rows and auxiliary timer rows are added to the
 * ReportData. Every row carries the test Id and a one-based TestHistoryIndex (the run index plus
 * one), so it can be tied back to its test and run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Reporting.Services;
using Obsaro.Units;

namespace Obsaro.F6.Reporting.Services
{
  partial class QueryEngine
  {
    /// <summary>
    /// Does nothing when selectionWithHistoricRun is empty. A selection entry is dropped when no
    /// identified test has its TestId or when that test is not a GenericResponseTest. A matched
    /// entry whose TestRunIndex is null makes .Value throw InvalidOperationException.
    /// </summary>
    private void AddGenericTestDetailsHistory(ReportData result, List<IdentifiedTest> identifiedTests, List<SelectedItem> selectionWithHistoricRun)
    {
      if (selectionWithHistoricRun.Count > 0)
      {
        // One identified test matched by several selection entries yields one item per entry, so
        // selecting run indexes 0 and 2 of the same test produces two full sets of rows. Runs that
        // are null are skipped, and so are runs for which EnsureTestConditions returns null.
        var historicRunTests = (from i in (from t in identifiedTests
                                           from hs in selectionWithHistoricRun
                                           let gt = t.Test as GenericResponseTest
                                           where hs.TestId == t.Test.Id
                                           where gt != null
                                           select new { t, TestRunIndex = hs.TestRunIndex.Value, gt }
                                           ).ToList()
                                let test = i.gt
                                let tr = test.TestRuns[i.TestRunIndex]
                                where tr != null
                                let tc = test.EnsureTestConditions(tr)
                                where tc != null
                                select new { GenericTest = test, TestRun = tr, TestConditions = tc, IdentifiedTest = i.t, TestHistoryIndex = i.TestRunIndex }
                                ).ToList();

        // These counters run across all tests rather than restarting per test. Their values are
        // added to test.Id to give each row an Id, for example Id 10 with conditionCounter at 3 gives 13.
        var senseCounter = 0;
        var conditionCounter = 0;
        var auxTimerCounter = 0;
        // The test is re-read from TestConditions.Test, not from the outer test, and is dropped if
        // that is not a GenericResponseTest or has no ResponseTest. The row Id comes from the
        // identified test. freq is the frequency of the first SourceInfo entry, or the default
        // value when SourceInfo is empty.
        var tests = (from t in historicRunTests
                     let g = t.TestConditions.Test as GenericResponseTest
                     where g != null && g.ResponseTest != null
                     let testtype = g.ResponseTest.ActionType.ToDescription()
                     let units = g.ResponseTest.ActionType.ToUnits()
                     let freq = g.SourceInfo.Select(si => si.ActionInfo.Frequency.CurrentValue).FirstOrDefault()
                     select new { Id = t.IdentifiedTest.Id, Test = g, OuterTest = t.GenericTest, testtype, units, freq, t.TestRun, t.TestConditions, t.TestHistoryIndex }
                     ).ToList();
        if (tests.Count > 0)
        {
          foreach (var test in tests)
          {
            // This is the same object as test.Test, which the query above already filtered to
            // non-null, so grTest can be dereferenced without a check.
            var grTest = test.TestConditions.Test as GenericResponseTest;


            if (test.TestRun != null)
            {
              // A result plot is added for every test. TestRun is never null here because the
              // first query filtered null runs; the timer loop below relies on this.
              result.AddTestImage(new ReportPlotInfo
              {
                TestId = test.Id,
                TestHistoryIndex = test.TestHistoryIndex + 1,
                Test = test.OuterTest,
                TestRun = test.TestRun,
                Title = "Result plot",
                Description = "The image shows the plot/result of the test.",
                Name = "RESULT"
              });
              // The recording plot is added only when the run has its own test conditions whose
              // recording model reports HasResults. It differs from the result plot only by Name
              // and ShowRecordedResults.
              if (test.TestRun.TestConditions != null && test.TestRun.TestConditions.Test.RecordingModel.HasResults)
              {
                result.AddTestImage(new ReportPlotInfo
                {
                  TestId = test.Id,
                  TestHistoryIndex = test.TestHistoryIndex + 1,
                  Test = test.OuterTest,
                  TestRun = test.TestRun,
                  ShowRecordedResults = true,
                  Title = "Recorded signal plot",
                  Description = "The image shows the recorded test signals.",
                  Name = "RECORDING"
                });
              }
            }


            // A sense row needs both the input and its trigger. S1 and S2 share the same
            // SenseDelay and SenseDuration values. With test Id 10 and senseCounter at 0, S1 gets
            // Id 10 and S2 gets Id 11; a following test with Id 20 continues at 22.
            if (grTest.SenseInput1 != null && grTest.SenseInput1.Trigger != null)
            {
              string timeDelay = TimeString(grTest.SenseDelay.CurrentValue);
              string durationTime = TimeString(grTest.SenseDuration.CurrentValue);
              result.AddTestSense(new TestSense
              {
                Id = test.Id + senseCounter++,
                TestId = test.Id,
                TestHistoryIndex = test.TestHistoryIndex + 1,
                ChannelId = grTest.SenseInput1.Trigger.ChannelID,
                Label = grTest.SenseInput1.Trigger.Label,
                Condition = grTest.SenseInput1.Trigger.InputType.ReportValue(),
                Connection = grTest.SenseInput1.Trigger.Connections.CurrentValue,
                Name = "S1",
                Delay = timeDelay,
                Duration = durationTime,
                Type = grTest.SenseInput1.Event.ReportValue()
              });
            }

            if (grTest.SenseInput2 != null && grTest.SenseInput2.Trigger != null)
            {
              string timeDelay = TimeString(grTest.SenseDelay.CurrentValue);
              string durationTime = TimeString(grTest.SenseDuration.CurrentValue);
              result.AddTestSense(new TestSense
              {
                Id = test.Id + senseCounter++,
                TestId = test.Id,
                TestHistoryIndex = test.TestHistoryIndex + 1,
                ChannelId = grTest.SenseInput2.Trigger.ChannelID,
                Label = grTest.SenseInput2.Trigger.Label,
                Condition = grTest.SenseInput2.Trigger.InputType.ReportValue(),
                Connection = grTest.SenseInput2.Trigger.Connections.CurrentValue,
                Name = "S2",
                Delay = timeDelay,
                Duration = durationTime,
                Type = grTest.SenseInput2.Event.ReportValue()
              });
            }

            // ActionParameters and ActionParameterPropertyNames are read with the same index, so
            // the names list must line up with the parameters and be at least as long. Each
            // parameter produces exactly one condition row through one of the three branches.
            for (int i = 0; i < grTest.ResponseTest.ActionParameters.Count; i++)
            {
              var rtest = test.Test.ResponseTest as ResponseTestMultiple;
              // rtest is the same ResponseTest as grTest.ResponseTest. For MaxOnTime with the
              // Value qualifier, the row shows the multiplier with the units text "* Expected"
              // instead of the parameter's own value.
              if (rtest != null && test.Test.ResponseTest.ActionParameterPropertyNames[i] == "MaxOnTime" && rtest.MaxOnTimeQualifier == EMaxOnTime.Value)
              {
                result.AddTestCondition(new TestCondition
                {
                  Id = test.Id + conditionCounter++,
                  TestId = test.Id,
                  TestHistoryIndex = test.TestHistoryIndex + 1,
                  Name = grTest.ResponseTest.ActionParameterPropertyNames[i].Humanize(),
                  Value = rtest.MaxOnTimeMultiplier.ReportValue(),
                  Units = "* Expected"
                });
              }
              else
              {
                // When a time characteristic element is present, the TimeDial and TapValue
                // parameters are replaced by the relay function values. The direct cast throws
                // InvalidCastException if the ResponseTest is not a ResponseTestMultiple.
                FormulaHolderBase f = grTest.ResponseTest.ActionParameters[i];
                if (grTest.ResponseTest.TimeCharacteristicElement != null)
                {
                  if (f.Symbol == "TimeDial")
                    f = ((ResponseTestMultiple)grTest.ResponseTest).RelayFunctionTimeDial;
                  else if (f.Symbol == "TapValue")
                    f = ((ResponseTestMultiple)grTest.ResponseTest).RelayFunctionTapValue;
                }

                if (f is FormulaHolderTime)
                {
                  FormulaHolderTime time = f as FormulaHolderTime;
                  // FormulaHolderTime is a reference type, so this sets DisplayUnits on the test's
                  // own holder, and the change remains after the report is built. The value is
                  // still read in seconds and formatted by TimeString, which is why Units is left
                  // empty.
                  time.DisplayUnits = result.Parameters.ReportTimeUnits;

                  result.AddTestCondition(new TestCondition
                  {
                    Id = test.Id + conditionCounter++,
                    TestId = test.Id,
                    TestHistoryIndex = test.TestHistoryIndex + 1,
                    Name = grTest.ResponseTest.ActionParameterPropertyNames[i].Humanize(),
                    Value = this.TimeString(time.CurrentValueInSeconds),
                    Units = string.Empty
                  });
                }
                else
                {
                  // Double-valued holders use the ReportValue overload with argument 3; every
                  // other holder uses the parameterless one. Units are taken from the holder.
                  result.AddTestCondition(new TestCondition
                  {
                    Id = test.Id + conditionCounter++,
                    TestId = test.Id,
                    TestHistoryIndex = test.TestHistoryIndex + 1,
                    Name = grTest.ResponseTest.ActionParameterPropertyNames[i].Humanize(),
                    Value = f is FormulaHolder<double> ? ((FormulaHolder<double>)f).ReportValue(3) : f.ReportValue(),
                    Units = f.Units
                  });
                }
              }
            }

            // One aux timer row is added per timer per test point. TestPointIndex and Index come
            // from IndexOf, which returns the first equal element, so equal entries share an
            // index. TestPointIndex stays zero-based.
            foreach (var tr in test.TestRun.TestPointResults)
            {
              foreach (var timer in tr.TimerResults)
              {
                var testAuxTimer = new TestAuxTimer() { Id = test.Id + auxTimerCounter++, TestId = test.Id, TestHistoryIndex = test.TestHistoryIndex + 1, TestPointIndex = test.TestRun.TestPointResults.IndexOf(tr) };
                testAuxTimer.Index = tr.TimerResults.IndexOf(timer);
                testAuxTimer.Label = timer.Label;
                testAuxTimer.Mode = timer.ExpectedOperation.ReportValue();
                // The expected, tolerance, tolerance type and deviation fields are filled only
                // when ExpectedOperation is Value; otherwise Expected holds TimerOpString and the
                // others are empty. A percent tolerance with Minus 5 reads "5 %", and any other
                // tolerance type is formatted as a time.
                testAuxTimer.Expected = timer.ExpectedOperation == EResultExpected.Value ? this.TimeString(timer.Expected) : this.TimerOpString(timer.ExpectedOperation);
                testAuxTimer.ToleranceMinus = timer.ExpectedOperation == EResultExpected.Value ? timer.ToleranceType == ETolerance.Percent ? string.Format("{0} {1}", timer.Minus, "%") : this.TimeString(timer.Minus) : string.Empty;
                testAuxTimer.TolerancePlus = timer.ExpectedOperation == EResultExpected.Value ? timer.ToleranceType == ETolerance.Percent ? string.Format("{0} {1}", timer.Plus, "%") : this.TimeString(timer.Plus) : string.Empty;
                testAuxTimer.ToleranceType = timer.ExpectedOperation == EResultExpected.Value ? timer.ToleranceType.ReportValue() : string.Empty;
                testAuxTimer.ErrorDeviation = timer.ExpectedOperation == EResultExpected.Value ? this.TimeDeviationString(timer.Expected, timer.Actual, timer.ToleranceType) : string.Empty;
                // Index is turned one-based here, so the first timer, found at IndexOf 0, is
                // reported as 1.
                testAuxTimer.Index++;
                testAuxTimer.Severity = timer.Severity.ReportValue();
                testAuxTimer.StartStateLabel = timer.Start;
                // Result shows the actual time only when the timer operated; otherwise
                // TimerResultString describes the outcome.
                testAuxTimer.Result = timer.Operation == EResultOperation.Operation ? this.TimeString(timer.Actual) : this.TimerResultString(timer.Operation);
                testAuxTimer.Passed = timer.PassFail.ToBoolean();
                result.AddTestAuxTimer(testAuxTimer);
              }
            }
          }
        }
      }
    }
  }
}
