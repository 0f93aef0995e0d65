/*
 * Turns one state-simulation test plan of a relay into report rows: the plan, each
 * state-simulation test in it and each timer result of those tests are converted and appended to
 * the shared ReportData, in that order. Plan and test ids come from the relay id and plan offset,
 * while result ids restart at zero on each call.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using Obsaro.F6.Model;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Extensions;

namespace Obsaro.Reporting.Services
{
	internal partial class QueryEngine
	{
        #region Methods

        private static void AddTestPlanData(
            Data.ReportParameters parameters,
            int relayId,
            int testplanOffset,
            ReportData result,
            F6.Model.TW.StateSimulationTestPlan plan
            )
        {
            // Relay 5 at offset 2 gives 2005; test ids start from this same value.
            var testPlanId = relayId + 1000 * testplanOffset;

            var testplan = Converters.ConvertToTestPlan.Convert(plan);
            testplan.Id = testPlanId;
            testplan.RelayId = relayId;

            result.TestPlans.Add(testplan);
            TraceHelper.Trace("QueryEngine.AddTestPlanData", "Number of testplans extracted: 1.");

            int testId = relayId + 1000 * testplanOffset;
            // Ids are taken before the type filter, so skipped tests still use a number: from
            // 2005, positions 0, 1 and 2 get 2005, 2006 and 2007, and if position 1 is not a
            // TwStateSimulationTest only 2005 and 2007 remain.
            var tests = plan.Tests.Select(t => new { tst = t, sst = t as F6.Model.TwStateSimulationTest })
                .Select(c => new { c, id = testId++ })
                .Where(c => c.c.sst != null)
                .Select(c => new { StateSimulationTest = c.c.sst, Test = Converters.ConvertToTest.Convert(c.c.sst, c.id, testPlanId) }).ToList();
            var testresults = tests.Select(t => t.Test);
            result.Tests.AddRange(testresults);

            int testResultId = 0;

            // Each step wraps the previous object as c, so inserting a step shifts every .c path
            // below it. Only TWStateSimulationTimer timers with a non-null Result pass, and ids
            // are taken after all filters, so they run 0, 1, 2 without gaps.
            var testResults = tests.Select(tt => new { tt, sst = tt.StateSimulationTest })
                .SelectMany(c => ((F6.Model.TestBase)c.sst).Timers, (c, timer) => new { c, timer })
                .Select(c => new { c, stimer = c.timer as F6.Model.TWStateSimulationTimer })
                .Where(c => c.stimer != null)
                .Select(c => new { c, r = ((F6.Model.TwTimerBase)c.stimer).Result })
                .Where(c => c.r != null)
                .Select(c => new { c, ActualMs = c.r.ActualValue / 1000L })
                .Select(c => new { c, ExpectedMs = ((F6.Model.TwTimerBase)c.c.c.stimer).ExpectedTime / 1000L })
                .Select(c => new { c, Npct = c.c.c.c.stimer.GetNegativeTolerancePercentage() })
                .Select(c => new { c, Ppct = c.c.c.c.c.stimer.GetPositiveTolerancePercentage() })
                .Where(c => c.c.c.c.c.c.c.c.sst != null && c.c.c.c.c.c.stimer != null)
                .Select(r => new
                {
                    TimeStamp = r.c.c.c.c.c.c.c.tt.Test.DateLastRun,
                    TestResultId = testResultId++,
                    TestId = r.c.c.c.c.c.c.c.tt.Test.Id,
                    SingleResult = r.c.c.c.c.r,
                    Actual = r.c.c.c.ActualMs,
                    Expected = r.c.c.ExpectedMs,
                    NegativeDeviationAllowed = r.c.Npct,
                    PostiveDeviationAllowed = r.Ppct
                }).ToList();

            // Each result links to its test by TestId and uses that test's DateLastRun as its
            // timestamp.
            var trs = testResults.Select(r =>
                Converters.ConvertToTestResult.Convert(r.SingleResult, r.TestResultId, r.TestId, r.TimeStamp, null, null, null, r.Actual, r.Expected, r.NegativeDeviationAllowed, r.PostiveDeviationAllowed)).ToList();

            result.TestResults.AddRange(trs);
        }
        #endregion
    }
}
