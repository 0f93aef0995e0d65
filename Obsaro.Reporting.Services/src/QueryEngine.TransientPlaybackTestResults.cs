/*
 * Flattens the transient playback tests among the identified tests into one TestResult per timer
 * result and appends them to the given list, numbering each with a running id. Each test's current
 * run supplies the timestamp, instrument serial number, calibration date and relay firmware
 * version; each timer result supplies its expected, min and max values. The next free id is
 * returned so later additions can continue the sequence.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;

using Obsaro.F6.Model;
using Obsaro.Reporting.Services.Converters;
using Obsaro.Reporting.Services.Data;
#endregion

namespace Obsaro.Reporting.Services
{
    internal partial class QueryEngine
    {
        private static int AddTransientPlaybackTestResults(List<TestResult> testResults, List<IdentifiedTest> identifiedTests, int testResultId)
        {
            // Only tests whose Test is a TransientPlaybackTest pass this filter.
            var sstests = identifiedTests.Select(t => new { t, sst = t.Test as TransientPlaybackTest }).Where(c => c.sst != null).Select(c => new { c.t, c.sst });
            // Tests with no current run are skipped.
            var allPoints = sstests.Select(c => new { c.sst.CurrentTestRun, c.t.Id, c.sst }).Where(c => c.sst != null && c.CurrentTestRun != null).Select(c => new { TestRun = c.CurrentTestRun, TestId = c.Id, TimeStamp = c.CurrentTestRun.TimeStamp_utc, Tranient = c.sst }).ToList();

            // Both deviations are percentages of Expected and are zero when Expected is 0; for
            // example, Expected 50 with Min 45 and Max 55 gives 10 for each.
            var allValus = allPoints.SelectMany(c => c.TestRun.TestPointResults, (item, innerItem) => new { item, innerItem }).SelectMany(c => c.innerItem.TimerResults, (tp, singleResult) => new { tp, singleResult })
                          .Select(c => new { c.singleResult.Expected, item = c })
                          .Select(c => new { c, devFromexp = (c.Expected == 0 ? 0 : 100 * (c.Expected - c.item.singleResult.Min) / c.Expected) })
                         .Select(c => new { c, negativeDeviation = (c.c.Expected == 0 ? 0 : 100 * ((c.c.item.singleResult.Max - c.c.Expected)) / c.c.Expected) }).ToList();

            // ToList runs the query at once, so ids are taken in order; the Max-based deviation is
            // passed before the Min-based one.
            var values = allValus.Select(r => ConvertToTestResult.Convert(r.c.c.item.singleResult, testResultId++, r.c.c.item.tp.item.TestId, r.c.c.item.tp.item.TimeStamp, r.c.c.item.tp.item.TestRun.InstrumentInfo.SerialNumber, r.c.c.item.tp.item.TestRun.InstrumentInfo.CalibrationDate, r.c.c.item.tp.item.TestRun.RelayFirmwareVersion, r.c.c.Expected, r.negativeDeviation, r.c.devFromexp)).ToList();
            testResults.AddRange(values);
            // Returns the input id unchanged when no results were added.
            return testResultId;
        }
    }
}
