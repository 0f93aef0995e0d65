/*
 * Gathers report test results from identified tests, both current and historic runs, for PTCT
 * tests and a fixed group of other step types, and appends them to the caller's list. Each Add
 * method takes a running testResultId and returns the updated value, which the caller passes into
 * the next call so ids continue across groups. Historic PTCT results also yield per-signal rows
 * that are handed to ReportData. A separate pass over document steps decides, per test, whether
 * originator and user notes PDFs stay on the Test or are recorded as NotesInfos in the report
 * data, locating each test's plan entry by matching its name to a label.
 */
#region Using directives

using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Converters;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.Reporting.Services;

#endregion

namespace Obsaro.F6.Reporting.Services
{
    internal partial class QueryEngine
    {
        /// <summary>
        /// Hands PTCTBase tests to the generic AddTestResults and returns the id counter it gives
        /// back.
        /// </summary>
        private int AddPTCTTestResults(List<TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId)
        {
            List<TestResult> testData;
            testResultId = AddTestResults<PTCTBase>(out testData, identifiedTests, testResultId);

            results.AddRange(testData);

            return testResultId;
        }

        /// <summary>
        /// PTCT history is built here rather than through the generic history helper so that the
        /// signal rows for ReportData can be produced from the same results.
        /// </summary>
        private int AddPTCTTestResultsHistory(List<TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId, List<SelectedItem> historicSelection, ReportData data)
        {
            List<TestResult> HistoryData;
            // With an empty selection no results are added and AddPTCTData receives an empty list.
            if (historicSelection.Count > 0)
            {
                // Pairs every PTCT test with every selection entry that has the same test id, then
                // reads the selected run. TestRunIndex must have a value and fall inside TestRuns;
                // entries whose run is null are dropped.
                var historyLookup = (from t in identifiedTests
                                     from s in historicSelection
                                     where t.Test is PTCTBase && s.TestId == t.Test.Id
                                     select new { t, s }
                                     into item
                                     let h = (HistorizedTestBase)item.t.Test
                                     let r = h.TestRuns[item.s.TestRunIndex.Value]
                                     where r != null
                                     select new
                                         {
                                             TestRun = r,
                                             TestId = item.t.Id,
                                             HistoricTestRunIndex = item.s.TestRunIndex.Value,
                                             Test = h
                                         }).ToList();

                // One TestResult per test point whose primary result is ResultInfoPTCT, each
                // taking the next id. The history index is passed one-based, so selected run 0
                // becomes 1. ToList forces the query to run here, so testResultId has been
                // advanced before it is returned.
                HistoryData = (from item in historyLookup
                               let mr = item.TestRun
                               from singleResult in mr.TestPointResults
                               let index = mr.TestPointResults.IndexOf(singleResult)
                               let primary = singleResult.PrimaryResult as ResultInfoPTCT
                               where primary != null
                               select ConvertToTestResult.Convert(primary,
                                                                  item.Test,
                                                                  testResultId++,
                                                                  mr,
                                                                  item.HistoricTestRunIndex + 1,
                                                                  item.TestId,
                                                                  index)).ToList();
            }
            else
            {
                HistoryData = new List<TestResult>();
            }

            results.AddRange(HistoryData);

            // One PTCTData row per signal result of each history result, formatted to three
            // decimals with a unit, e.g. an amplitude of 1.5 becomes "1.500 A" and a frequency of
            // 50 becomes "50.000 Hz".
            var ptctTestData = HistoryData.Select(r => new {r, primary = r.PrimaryResult as ResultInfoPTCT}).Where(c => c.primary != null).SelectMany(c => c.primary.SignalResults, (c, testcase) => new PTCTData
                {
                    Id = c.r.Id,
                    TestId = c.r.TestId,
                    TestHistoryIndex = c.r.TestHistoryIndex,
                    Signal = testcase.Label,
                    Amplitude = string.Format("{0:0.000 A}", testcase.Amplitude),
                    Phase = string.Format("{0:0.000 °}", testcase.Phase_deg),
                    Frequency = string.Format("{0:0.000 Hz}", testcase.Frequency)
                }).ToList();

            data.AddPTCTData(ptctTestData);

            return testResultId;
        }

        /// <summary>
        /// Step types are processed in this fixed order, and each call starts from the counter the
        /// previous one returned, so ids do not overlap between types.
        /// </summary>
        private int AddOtherTestResults(List<TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId)
        {
            List<TestResult> testData;
            testResultId = this.AddTestResults<TransducerTestBase>(out testData, identifiedTests, testResultId);
            results.AddRange(testData);
            testResultId = this.AddTestResults<PmuTestBase>(out testData, identifiedTests, testResultId);
            results.AddRange(testData);
            testResultId = this.AddTestResults<SpreadsheetStep>(out testData, identifiedTests, testResultId);
            results.AddRange(testData);
            testResultId = this.AddTestResults<DocumentsStep>(out testData, identifiedTests, testResultId);
            results.AddRange(testData);
            testResultId = this.AddTestResults<HarmonicsTest>(out testData, identifiedTests, testResultId);
            results.AddRange(testData);
            return testResultId;
        }

        /// <summary>
        /// Same order and id chaining as AddOtherTestResults, but for the runs chosen in
        /// historicSelection.
        /// </summary>
        private int AddOtherTestResultsHistory(List<TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId, List<SelectedItem> historicSelection)
        {
            List<TestResult> HistoryData;
            testResultId = this.AddTestResultsHistory<TransducerTestBase>(out HistoryData, identifiedTests, testResultId, historicSelection);
            results.AddRange(HistoryData);
            testResultId = this.AddTestResultsHistory<PmuTestBase>(out HistoryData, identifiedTests, testResultId, historicSelection);
            results.AddRange(HistoryData);
            testResultId = this.AddTestResultsHistory<SpreadsheetStep>(out HistoryData, identifiedTests, testResultId, historicSelection);
            results.AddRange(HistoryData);
            testResultId = this.AddTestResultsHistory<DocumentsStep>(out HistoryData, identifiedTests, testResultId, historicSelection);
            results.AddRange(HistoryData);
            testResultId = this.AddTestResultsHistory<HarmonicsTest>(out HistoryData, identifiedTests, testResultId, historicSelection);
            results.AddRange(HistoryData);
            return testResultId;
        }

        /// <summary>
        /// For each test, the matching plan entry is cast to ProtectionSuiteTestBase; a plan entry
        /// of another type makes the cast throw.
        /// </summary>
        private void AddDocStepsHistory(ReportData oData, List<IdentifiedTest> IdentifiedTests, List<Test> tests, ReportParameters parameters, ProtectionSuiteTestPlan oPsPlan)
        {
            foreach(Test t in tests)
            {
                // An unmatched test gets offset 0 and so uses the first plan entry and first
                // identified test.
                int offset = GetPlanOffset(t, IdentifiedTests);
                var test = (ProtectionSuiteTestBase)oPsPlan.Tests[offset];

                bool includeNotes = false;
                // The presence of the summary key selects summary mode; because it is checked
                // first, the detail branch runs only when that key is absent.
                if(parameters.Contents["IncludeTestSummaryDocSteps"] != null)
                {
                    // If testing a Document/Notebook Step, then, and only then, 
                    // we will also need to check the flag to include the PF prompt.
                    if (parameters.Contents["IncludeTestSummaryDocSteps"].IsIncluded 
                        && (t.TestType == "notebook") 
                        && (test is DocumentsStep) 
                        && (((DocumentsStep)test).PromptForPFRating))
                            includeNotes = true;

                    byte[] origPdf = null;
                    byte[] userPdf = null;
                    // Only the first test point of the first run is read. With no runs both PDFs
                    // stay null, so the notes on t are cleared.
                    if(IdentifiedTests[offset].TestRuns.Count > 0)
                    {
                        TestPointResult testPointResult = IdentifiedTests[offset].TestRuns[0].Source.TestPointResults[0];
                        origPdf = (testPointResult.PrimaryResult != null) ? testPointResult.PrimaryResult.XML_OriginatorNotesPDF : null;
                        userPdf = (testPointResult.PrimaryResult != null) ? testPointResult.PrimaryResult.XML_UserNotesPDF : null;
                    }
                    
                    // In summary mode notes survive only for notebook DocumentsSteps with
                    // PromptForPFRating and the summary option included; every other test ends
                    // with null notes.
                    t.OriginatorNotes = (includeNotes) ? origPdf : null;
                    t.UserNotes = (includeNotes) ? userPdf : null;
                }
                else if(parameters.Contents["IncludeTestDetailDocSteps"] != null)
                {
                    // In detail mode non-notebook tests always include notes, while notebook tests
                    // include them only when the detail option is included.
                    includeNotes = true;
                    if (t.TestType == "notebook" && !parameters.Contents["IncludeTestDetailDocSteps"].IsIncluded)
                        includeNotes = false;

                    // The plan entry's flags choose a dual or single NotesInfo; when neither flag
                    // is set, nothing is added for this test. When includeNotes is false the entry
                    // is still added but with null notes.
                    if (test.IncludeOrigInReports && test.IncludeUserInReports)
                    {
                        oData.NotesInfos.Add(t.Id,
                                             NotesInfo.MakeDualNotesInfo("Originator Notes", "User Notes",
                                                                         (includeNotes)
                                                                             ? t.OriginatorNotes
                                                                             : null,
                                                                         (includeNotes) ? t.UserNotes : null));
                    }
                    else if (test.IncludeOrigInReports)
                    {
                        oData.NotesInfos.Add(t.Id,
                                             NotesInfo.MakeNotesInfo("Originator Notes",
                                                                     (includeNotes) ? t.OriginatorNotes : null));
                    }
                    else if (test.IncludeUserInReports)
                    {
                        oData.NotesInfos.Add(t.Id,
                                             NotesInfo.MakeNotesInfo("User Notes",
                                                                     (includeNotes) ? t.UserNotes : null));
                    }

                }
            }
        }

        /// <summary>
        /// Linear search returning the first identified test whose label equals the test's name.
        /// </summary>
        private int GetPlanOffset(Test t, List<IdentifiedTest> oTests)
        {
            for (int i = 0; i < oTests.Count; i++)
            {
                if(t.Name == (oTests[i].Test).Label)
                    return i;
            }
            // No match also returns 0, which callers cannot tell apart from a real match at
            // position 0.
            return 0;
        }
    }
}
