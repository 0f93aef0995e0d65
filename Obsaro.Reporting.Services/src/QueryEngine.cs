/*
 * Builds one report data object from a list of source files, appending each file's relays, test
 * plans, tests and timer results in turn. BuildReportData sends each source to a loader chosen by
 * its file type, and passes the source's position in the list as an offset that reserves a block
 * of ids. The loaders add a relay entry and then hand the loaded plan to AddTestPlanData, which
 * derives plan, test and result ids from the relay id and converts timer results. All loaders
 * write into the same ReportData, so later sources add to what earlier ones left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;

using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Converters;
using Obsaro.Reporting.Services.Exceptions;
using Obsaro.Reporting.Services.Extensions;
using Parameters = Obsaro.Reporting.Services.Data.ReportParameters;
using Relay = Obsaro.Reporting.Services.Data.Relay;
using Obsaro.F6.Model.TW;

namespace Obsaro.Reporting.Services
{
    /// <summary>
    /// Helper class to create report data.
    /// </summary>
    internal partial class QueryEngine
    {
        /// <summary>
        /// Extract relevant data from PSX file and build report data object.
        /// </summary>
        /// <param name="parameters">Report parameters.</param>
        /// <returns>Report data.</returns>
        internal ReportData BuildReportData(Parameters parameters)
        {
            TraceHelper.Trace("ReportBuilder.BuildNercFerc",
                "Enter method.");

            // A missing list and an empty list both end in ArgumentNullException, so the loop
            // below always has at least one source.
            if (parameters.Sources.Files == null ||
                parameters.Sources.Files.Count == 0)
            {
                throw new ArgumentNullException("parameters.Files",
                    "No PSX files specified.");
            }

            // Build report data.
            ReportData result = new ReportData(parameters);
            // The index i becomes the offset that gives this source its own relay id block, offset
            // times 100000; e.g. the third file gets ids from 200000.
            for (int i = 0; i < parameters.Sources.Files.Count; i++)
            {
                Parameters.ReportSources.ReportSource source =
                    parameters.Sources.Files[i];

                // Any type not listed here is read as a Protection Suite PSX.
                switch (source.FileType)
                {
                    // Is it from Protection Suite?
                    case Parameters.ReportSources.ReportSourceType.ProtectionSuite:
                        {
                            AppendDataFromProtectionSuitePSX(result, i, source);
                        }
                        break;

                    // Is it from TransWin State simulation?
                    case Parameters.ReportSources.ReportSourceType.TransWinStateSimulation:
                        {
                            AppendDataFromTransWinStateSimulationTestPlanXML(result, i, source);
                        }
                        break;

                    // Is it from TransWin Playback?
                    case Parameters.ReportSources.ReportSourceType.TransWinPlayback:
                        {
                            AppendDataFromTransWinPlaybackTestPlanXML(result, i, source);
                        }
                        break;

                    // Default to Protection Suite PSX.
                    default:
                        {
                            AppendDataFromProtectionSuitePSX(result, i, source);
                        }
                        break;
                }
            }

            TraceHelper.Trace("ReportBuilder.BuildNercFerc",
                "Exit method.");

            return result;
        }

        private void AppendDataFromTransWinStateSimulationTestPlanXML(ReportData data, int offset, Parameters.ReportSources.ReportSource source)
        {
            TraceHelper.Trace("QueryEngine.AppendDataFromTransWinStateSimulationTestPlanXML",
                "Load XML: {0}.",
                source);

            // Note: remove the compound extension.  As an example: xyz.ssimul.xml --> xyz
            string filename = source.Filename;
            // The check is case-sensitive and only matches this suffix; any other name goes to
            // XmlLoad unchanged.
            if (filename.EndsWith("ssimul.xml"))
            {
                filename = Path.ChangeExtension(filename, null);
                filename = Path.ChangeExtension(filename, null);
            }

            // A null plan ends the whole build with an exception, so no later source is read.
            StateSimulationTestPlan plan = StateSimulationTestPlan.XmlLoad(filename);
            if (plan == null)
            {
                throw ReportingException.UnableToLoadTransWinStateSimulationFile;
            }
            // The label falls back to the full source filename as given, not the stripped name
            // passed to XmlLoad.
            plan.Label = string.IsNullOrEmpty(source.PlanTitle) ? source.Filename : source.PlanTitle;

            // Add relay/testplan/test.
            int relayId = offset * 100000;
            // This relay exists only to carry the plan label; the plan is always added under plan
            // offset 0, since one plan is read per file.
            Relay relay = new Relay { Id = relayId, Description = plan.Label };
            data.Relays.Add(relay);

            AddTestPlanData(
                data.Parameters,
                relayId,
                0,
                data,
                plan);
        }

        private void AppendDataFromTransWinPlaybackTestPlanXML(ReportData data, int offset, Parameters.ReportSources.ReportSource source)
        {
            TraceHelper.Trace("QueryEngine.AppendDataFromTransWinPlaybackTestPlanXML",
                "Load XML: {0}.",
                source);

            // Unlike the state simulation path, the filename is used as given, with no extension
            // stripping.
            PlaybackTestPlan plan = PlaybackTestPlan.XmlLoad(source.Filename);
            if (plan == null)
            {
                throw ReportingException.UnableToLoadTransWinPlaybackFile;
            }
            plan.Label = string.IsNullOrEmpty(source.PlanTitle) ? source.Filename : source.PlanTitle;

            // Add relay/testplan/test.
            int relayId = offset * 100000;
            // Same id scheme as the state simulation loader: one relay per file at offset times
            // 100000.
            Relay relay = new Relay { Id = relayId, Description = plan.Label };
            data.Relays.Add(relay);

            AddTestPlanData(
                data.Parameters,
                relayId,
                0,
                data,
                plan);
        }

        private static void AppendDataFromProtectionSuitePSX(ReportData data, int offset, Parameters.ReportSources.ReportSource source)
        {
            Parameters parameters = data.Parameters;

            TraceHelper.Trace("QueryEngine.AppendDataFromProtectionSuitePSX",
                "Load PSX: {0}.",
                source);

            // Load PSX.
            RelayDescriptor rd;
            Obsaro.F6.Model.Relay relay;
            // Loads only the first plan, and outputs the descriptor and relay that are needed
            // later to load the remaining plans by index.
            ProtectionSuiteTestPlan plan =
                IOHelper.LoadFirstTestPlanFromFile(source.Filename,
                    out rd,
                    out relay);

            TraceHelper.Trace("ReportBuilder.BuildNercFerc",
                "LoadFirstTestPlanFromFile completed.");

            TraceHelper.TraceIf((plan == null),
                "ReportBuilder.BuildNercFerc",
                "Loading of ProtectionSuiteTestPlan failed.");
            if (plan == null)
            {
                throw new InvalidDataException("Unable to load test plan from PSX file: " + source.Filename);
            }

            // A missing relay on the plan is only traced here; loading goes on.
            TraceHelper.TraceIf((plan.Relay == null),
                "ReportBuilder.BuildNercFerc",
                "Loading of ProtectionSuiteTestPlan.Relay failed.");

            TraceHelper.TraceIf((plan.Tests == null),
                "ReportBuilder.BuildNercFerc",
                "Testplan does not have tests.");

            TraceHelper.TraceIf((plan.Tests.Count == 0),
                "ReportBuilder.BuildNercFerc",
                "Testplan does not have tests.");

            // Do we have a location criteria failure?
            bool passedLocationCriteria = false;
            // The location filter is a case-insensitive substring match on the descriptor
            // location; an empty filter lets every relay through.
            if (!string.IsNullOrEmpty(parameters.Filter.RelayLocation))
            {
                if (rd.Location.ToLowerInvariant().Contains(parameters.Filter.RelayLocation.ToLowerInvariant()))
                {
                    passedLocationCriteria = true;
                }
                else
                {
                    // No.  Log it.
                    passedLocationCriteria = false;
                    TraceHelper.Trace("QueryEngine.AppendDataFromProtectionSuitePSX",
                        "Relay location does not match filter, relay not included in report. (PSX: {0}, Relay location: {1}.",
                        source, rd.Location);
                }
            }
            else
            {
                passedLocationCriteria = true;
            }


            // Add data to report.
            if (passedLocationCriteria)
            {
                // When the filter rejects a relay, nothing from this file is added, but its offset
                // stays used, so later files keep the same ids.
                int relayId = offset * 100000;
                AddRelayData(relayId, rd, plan, data);
                // The first plan, already loaded above, takes plan offset 0 under this relay.
                AddTestPlanData(
                    parameters,
                    relayId,
                    0,
                    data,
                    plan,
                    rd);

                if (rd.Catalog.PlanDescriptors.Count > 1)
                {
                    // Plans 1 to Count minus 1 are loaded one by one from the catalog; each index
                    // i becomes the plan offset, e.g. plan 2 under relay 100000 gets id 102000.
                    for (int i = 1; i < rd.Catalog.PlanDescriptors.Count; i++)
                    {
                        plan = IOHelper.LoadTestPlan(i, rd, relay);
                        AddTestPlanData(
                            parameters,
                            relayId,
                            i,
                            data,
                            plan,
                            rd);
                    }
                }
            }

            // These checks count the whole report, not just this file, so they fire only while no
            // source so far has added anything.
            Trace.WriteLineIf((data.Relays.Count == 0), "QueryEngine.AppendDataFromProtectionSuitePSX  -> Relay not added to report data.");
            Trace.WriteLineIf((data.TestPlans.Count == 0), "QueryEngine.AppendDataFromProtectionSuitePSX  -> Testplan not added to report data.");
        }

        private static void AddRelayData(
            int relayId,
            RelayDescriptor rd,
            ProtectionSuiteTestPlan plan,
            ReportData data)
        {
            // The converted relay's id is replaced with the block id, so plans and tests can refer
            // to it by relayId.
            Relay relay = ConvertToRelay.Convert(plan.Relay, rd);
            relay.Id = relayId;
            data.Relays.Add(relay);
        }

        private static void AddTestPlanData(
            Parameters parameters,
            int relayId,
            int testplanOffset,
            ReportData result,
            PlaybackTestPlan plan)
        {
            // Plan ids step by 1000 within a relay block; relay 200000 with plan offset 1 gives
            // 201000. Ids stay apart only while a plan holds fewer than 1000 tests and a file
            // fewer than 100 plans.
            int testPlanId = (relayId + testplanOffset * 1000);

            // Convert the test plan to our test plan only one test plan in a .res
            TestPlan testPlan = ConvertToTestPlan.Convert(plan);
            testPlan.Id = testPlanId;
            testPlan.RelayId = relayId;
            result.TestPlans.Add(testPlan);

            TraceHelper.Trace("QueryEngine.AddTestPlanData",
            "Number of testplans extracted: {0}.",
            1);

            // Test ids start at the plan id itself, so the first test of plan 201000 is also
            // 201000.
            int testId = relayId + testplanOffset * 1000;
            // testId is increased before the where filter, so tests that are not playback tests
            // still use up an id and each id keeps its position in plan.Tests. ToList runs the
            // query once, fixing those ids; enumerating a lazy query again would move the counter
            // on and give different ids.
            var playbackTests = (from t in plan.Tests
                                 let tpt = t as TwPlaybackTest
                                 let id = testId++
                                 where tpt != null
                                 select new { PlaybackTest = tpt, Test = ConvertToTest.Convert(tpt, id, testPlanId) }).
                ToList();


            // The tests were already converted inside the query above, so this only picks out the
            // converted objects.
            var tests = playbackTests.Select(t => t.Test);
            result.Tests.AddRange(tests);


            int testResultId = 0;
            // Flattens every timer of every playback test into one list; timers that are not
            // PlaybackTimer or have no result are dropped. Result ids count from 0 again in each
            // call, and ToList fixes them just as it does for test ids.
            var timers = (from tt in playbackTests
                          let pt = tt.PlaybackTest
                          from timer in pt.Timers
                          let ptimer = timer as PlaybackTimer
                          where pt != null && ptimer != null && ptimer.Result != null
                          let r = ptimer.Result
                          let actual = r.ActualValue / 1000L
                          let expected = ptimer.ExpectedTime / 1000L
                          let negativeTolerance = ptimer.GetNegativeTolerancePercentage()
                          let positiveTolerance = ptimer.GetPositiveTolerancePercentage()
                          select new { SingleResult = r, TestResultId = testResultId++, TestId = tt.Test.Id, TimeStamp = DateTime.Now, Actual = actual, Expected = expected, NegativeDeviationAllowed = negativeTolerance, PostiveDeviationAllowed = positiveTolerance }).ToList();

            // The three null arguments leave those fields of the converted result unset for
            // playback timers.
            List<TestResult> testResults = timers.Select(r => ConvertToTestResult.Convert(r.SingleResult, r.TestResultId, r.TestId, r.TimeStamp, null, null, null, r.Actual, r.Expected, r.NegativeDeviationAllowed, r.PostiveDeviationAllowed )).ToList();
            result.TestResults.AddRange(testResults);
        }
    }
}
