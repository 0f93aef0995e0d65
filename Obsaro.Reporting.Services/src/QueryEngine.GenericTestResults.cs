/*
 * Turns each test whose test object is a GenericResponseTest into flat Data.TestResult rows for
 * reporting, with one row per test point result of that test's current run. The queries work in
 * three stages: pick the generic tests, keep those with a current run, then expand each run's test
 * point results into rows. Each row carries the expected and actual text, the allowed deviations,
 * instrument details and a label. Result IDs are drawn from the caller's counter, which is moved
 * past every ID handed out so that later row builders continue the same sequence.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Obsaro.F6.Model;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Extensions;

namespace Obsaro.Reporting.Services
{
   internal partial class QueryEngine
    {
       //Added to Query Engine to support two models being passed in with single test result
       private static List<Data.TestResult> AddGenericTestResults(List<IdentifiedTest> identifiedTests ,ref int testResultId)
       {
           // Ref parameters cannot be used inside lambdas or query clauses, so the counter is
           // copied into a local that the query below captures and increments, and the local is
           // written back at the end.
           int localTestId = testResultId;

           // The "as" cast gives null for tests of any other type, and the where clause drops
           // those; this query is lazy and only runs when the next query is materialized with
           // ToList.
           var genericTestIdentifiedTests = from t in identifiedTests
                                            let genericTest = t.Test as GenericResponseTest 
                                     where genericTest != null
                                     select new
                                     {
                                         identifiedTest = t,
                                         genericTest = genericTest
                                     };
           

           // Get a list of multipleResults and the data that has to be passed through to their singleResults.
           var multipleResults = (from item in genericTestIdentifiedTests
                                  let identifiedTest = item.identifiedTest
                                  let genericTest = item.genericTest
                                  let tmr = ((HistorizedTestBase)genericTest).CurrentTestRun
                                  where item.genericTest != null && tmr != null
                                  select new { TestRun = tmr, TestId = identifiedTest.Id, TimeStamp_utc = tmr.TimeStamp_utc, ResponseTest = genericTest.ResponseTest }).ToList();

           // The logged count is the number of generic tests that have a current run, which can be
           // smaller than the number of identified tests passed in.
           TraceHelper.Trace("ReportBuilder.AddTestPlanData", "Number of multipleResults instances found: {0}.", multipleResults.Count);

           // The action source is the first source of the parent test that is not passive: a
           // source is skipped only when both its amplitude and phase actions are None while its
           // frequency action is Automatic or Manual, and if every source is skipped the label has
           // no channel prefix. An expected value of -1 marks a non-numeric expectation, and any
           // value equal to -1 takes that path. Deviations are percentages of the expected value:
           // expected 10, Min 9 and Max 11 give 10 and 10, and both are 0 when expected is 0 or
           // -1, which also avoids dividing by zero. For labels, channel "A" with two test points
           // gives "A - " plus the test point value, while a single point gives just "A".
           var singleResults = (from item in multipleResults
                                let mr = item.TestRun
                                let actionSource = item.ResponseTest.ParentTest.Sources.Select(s => new
                                                   {
                                                       s = s,
                                                       si = s.GetInfo((GenericResponseTest)s.ParentTest)
                                                   }).Where(d => !(d.si.AmplitudeAction == EAmplitudeAction.None &&
                                                       (d.si.FrequencyAction == EFrequencyAction.Automatic ||
                                                        d.si.FrequencyAction == EFrequencyAction.Manual) &&
                                                       d.si.PhaseAction == EPhaseAction.None)).Select(e => e.s).FirstOrDefault()
                                let count = mr.TestPointResults.Count
                                from singleResult in mr.TestPointResults
                                let index = mr.TestPointResults.IndexOf(singleResult)
                                let primary = singleResult.PrimaryResult as ResultInfoValue
                                let expected = primary.ExpectedOperation == EResultExpected.Value ? primary.Expected : -1
                                let negativeDeviation = (expected == 0 || expected == -1) ? 0 : (100 * ((expected) - primary.Min) / (expected))
                                let postitiveDeviation = expected == 0 || expected == -1 ? 0 : (100 * (primary.Max - expected) / expected)
                                let expectedValue = expected == -1 ? primary.ExpectedOperation.ReportValue() : expected.ToString(3)
                                let actualValue = primary.Operation == EResultOperation.Operation ? primary.Actual.ToString(3) : primary.Operation.ReportValue()
                                let local = (actionSource != null ? actionSource.ChannelID + (count > 1 ? " - " : "") : "")
                                let l1 = count > 1 ? local + GetTestPointValue(item.ResponseTest, index) : local
                                select new
                                {
                                    // The ID is taken and incremented as ToList enumerates the
                                    // rows, so IDs run in order of test and then test point, and
                                    // the counter moves by exactly the number of rows produced.
                                    TestRun = mr,
                                    SingleResult = singleResult,
                                    PrimaryResult = primary,
                                    TestResultId = localTestId++,
                                    TestId = item.TestId,
                                    ResponseTest = item.ResponseTest,
                                    TimeStamp = item.TimeStamp_utc,
                                    Expected = expectedValue,
                                    Actual = actualValue,
                                    SN = mr.InstrumentInfo.SerialNumber,
                                    Calibrated = mr.InstrumentInfo.CalibrationDate,
                                    NegativeDeviationAllowed = negativeDeviation,
                                    PostiveDeviationAllowed = postitiveDeviation,
                                    Index = index,
                                    ActionSource = actionSource,
                                    Firmware = mr.RelayFirmwareVersion,
                                    Label = l1
                                }).ToList();

           TraceHelper.Trace("QueryEngine.AddTestPlanData", "Number of singleResults instances within multipleResults found: {0}.", singleResults.Count);        

           // The numeric values, error percent and both deviations, are turned into text here with
           // ToString(3), while the expected and actual text was already chosen in the query
           // above.
           var returnValue = (from r in singleResults
                     select new
                                Data.TestResult()
                                    {
                                        Id = r.TestResultId,
                                        TestId = r.TestId,
                                        Actual = r.Actual,
                                        ErrorPercentage = r.PrimaryResult.ErrorPercent.ToString(3),
                                        Expected = r.Expected,
                                        Passed =
                                            r.PrimaryResult.PassFail.ToBoolean(),
                                        NegativeDeviationAllowed = r.NegativeDeviationAllowed.ToString(3),
                                        PostiveDeviationAllowed = r.PostiveDeviationAllowed.ToString(3),
                                        TimeStamp = r.TimeStamp,
                                        ResultInstrumentSerialNumber = r.SN,
                                        ResultInstrumentCalibrationDate = r.Calibrated,
                                        ResultRelayFirmwareVersion = r.Firmware,
                                        Label = r.Label
                                    }).ToList();

           // This write-back must come after the ToList calls, because the increments only happen
           // during enumeration; writing it back earlier would hand the caller a stale counter and
           // the IDs would be reused.
           testResultId = localTestId;

           // The list is empty when no generic test has a current run, and in that case the
           // caller's counter is left unchanged.
           return returnValue;
       }
    }
}
