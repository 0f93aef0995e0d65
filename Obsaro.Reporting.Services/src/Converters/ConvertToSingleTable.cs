/*
 * Flattens a ReportData graph of relays, test plans, tests and test results into one row per
 * relay, plan, test and result combination. Left outer joins keep a relay with no plans, a plan
 * with no tests, or a test with no results as a row, padded with placeholder records whose Id is
 * -1. The helper methods treat -1 as "no record" and return empty strings or defaults for it. Test
 * status comes from the test's own TestStatus or from its results, and plan and relay statuses
 * roll up from the statuses of their tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.Reporting.Services.Data;
using TestPlan = Obsaro.Reporting.Services.Data.TestPlan;

namespace Obsaro.Reporting.Services.Converters
{
    internal static class ConvertToSingleTable
    {
        /// <summary>
        /// Returns false as soon as any result for the test has Passed false. The placeholder id -1
        /// and a test with no results both count as passed.
        /// </summary>
        private static bool TestPassed( ReportData data, int testId )
        {
            if ( testId == -1 ) return true;

            // Example: results for test 7 with Passed true, false, true leave one entry here, so
            // the method returns false.
            var results = (data.TestResults.Where( tr => tr.TestId == testId && false == tr.Passed )).ToList();
            if ( results.Count > 0 )
                return false;

            return true;
        }

        /// <summary>
        /// An explicit TestStatus on the test takes priority. Otherwise the status is computed as
        /// "Fail" if any result failed, and "Pass" if none did, including when there are no results
        /// at all.
        /// </summary>
        private static string GetTestStatus( ReportData data, int testId )
        {
            if ( testId == -1 )
                return string.Empty;

            // Looks the test up by Id. If several tests share that Id, the first one in source
            // order is used.
            var test = (data.Tests.Where( t => t.Id == testId )).FirstOrDefault();

            // A null or empty TestStatus falls back to deriving the status from the test's
            // results.
            if ( string.IsNullOrEmpty( test.TestStatus ) )
            {
                var results = (data.TestResults.Where( t => t.TestId == testId && false == t.Passed )).ToList();

                if ( results.Count > 0 )
                    return "Fail";
                
                return "Pass";
            }

            return test.TestStatus;
        }

        /// <summary>
        /// Precedence is Undefined over Fail over Pass, applied to every test with this TestPlanId.
        /// Example: tests with statuses Pass and Fail give "Fail", and Pass plus Undefined give
        /// "Undefined". A status string other than these three counts toward none of the checks.
        /// </summary>
        private static string GetTestPlanStatus( ReportData data, int testPlanId )
        {
            if ( testPlanId == -1 )
                return string.Empty;

            //If any test is undefined then the test plan is undefined.
            var undefinedTests = (data.Tests.Where( t => ( t.TestPlanId == testPlanId && GetTestStatus( data, t.Id ) == "Undefined" ) )).ToList();
            if ( undefinedTests.Count > 0 )
                return "Undefined";

            //Check if any tests failed.
            var failedTests = (data.Tests.Where( t => ( t.TestPlanId == testPlanId && GetTestStatus( data, t.Id ) == "Fail" ) )).ToList();
            if ( failedTests.Count > 0 )
                return "Fail";

            //Check if any tests passed.
            var testsPassed = (data.Tests.Where( t => ( t.TestPlanId == testPlanId && GetTestStatus( data, t.Id ) == "Pass" ) )).ToList();
            // Reached when no test is Undefined or Fail. A plan with no tests, or whose tests all
            // carry some other status string, ends up "Undefined" rather than "Pass".
            if ( testsPassed.Count == 0 )
                return "Undefined";

            return "Pass";
        }

        /// <summary>
        /// Applies the same Undefined, Fail, Pass precedence as the test plan roll-up, but across
        /// the tests of every plan whose RelayId matches. There is no -1 guard here because relay
        /// ids come from real relay records in Convert.
        /// </summary>
        private static string GetRelayStatus( ReportData data, int relayId )
        {

            // Pairs every plan with every test and keeps only tests belonging to one of this
            // relay's plans. Only whether the list is empty matters, so a test matched through
            // duplicate plan ids does not change the outcome.
            var undefinedTests = (from tp in data.TestPlans
                                  from t in data.Tests
                                  where tp.RelayId == relayId && t.TestPlanId == tp.Id && GetTestStatus( data, t.Id ) == "Undefined"
                                  select t).ToList();

            if ( undefinedTests.Count > 0 )
                return "Undefined";
           
            var failedTests = (from tp in data.TestPlans
                               from t in data.Tests
                               where tp.RelayId == relayId && t.TestPlanId == tp.Id && GetTestStatus( data, t.Id ) == "Fail"
                               select t).ToList();

            if ( failedTests.Count > 0 )
                return "Fail";

            var passedTests = (from tp in data.TestPlans
                               from t in data.Tests
                               where tp.RelayId == relayId && t.TestPlanId == tp.Id && GetTestStatus( data, t.Id ) == "Pass"
                               select t).ToList();

            // A relay with no plans, or whose plans have no tests, gets "Undefined".
            if ( passedTests.Count == 0 )
                return "Undefined";
            
            return "Pass";
        }

        /// <summary>
        /// Takes the calibration date from the earliest result by TimeStamp. OrderBy is stable, so
        /// results with equal timestamps keep their source order and the first of them wins.
        /// </summary>
        private static string GetTestCalibrationData( ReportData data, int testId )
        {
            if ( testId == -1 )
                return string.Empty;

            var resList = (data.TestResults.Where( tr => tr.TestId == testId ).OrderBy( tr => tr.TimeStamp ).ToList());
            if ( resList.Count == 0 )
                return "";

            return resList[ 0 ].ResultInstrumentCalibrationDate;
        }

        /// <summary>
        /// Returns the instrument serial number from the earliest result, with the same ordering
        /// and empty-string cases as the calibration date.
        /// </summary>
        private static string GetTestCalibrationSN( ReportData data, int testId )
        {
            if ( testId == -1 )
                return string.Empty;

            var resList = (data.TestResults.Where( tr => tr.TestId == testId ).OrderBy( tr => tr.TimeStamp ).ToList());
            if ( resList.Count == 0 )
                return "";

            return resList[ 0 ].ResultInstrumentSerialNumber;
        }

        /// <summary>
        /// Returns the relay firmware version recorded on the earliest result, with the same
        /// ordering and empty-string cases as the calibration date.
        /// </summary>
        private static string GetTestFirmwareVersion( ReportData data, int testId )
        {
            if ( testId == -1 )
                return string.Empty;

            var resList = (data.TestResults.Where( tr => tr.TestId == testId ).OrderBy( tr => tr.TimeStamp ).ToList());
            if ( resList.Count == 0 )
                return "";

            return resList[ 0 ].ResultRelayFirmwareVersion;
        }

        internal static IEnumerable<SingleTableReportData> Convert( ReportData data )
        {
            // Each join followed by DefaultIfEmpty is a left outer join. Example: a relay with
            // plan A (one test with three results) and plan B (no tests) yields 3 + 1 = 4 rows.
            // The placeholder plan's Id of -1 is then joined against Test.TestPlanId, and the
            // placeholder test's Id against TestResult.TestId, so any records that actually carry
            // -1 in those fields attach to placeholders.
            var res = from r in data.Relays
                      join tp in data.TestPlans on r.Id equals tp.RelayId into tp1
                      from tp in tp1.DefaultIfEmpty( new Data.TestPlan() { Id = -1 } )
                      join t in data.Tests on tp.Id equals t.TestPlanId into t1
                      from t in t1.DefaultIfEmpty( new Data.Test() { Id = -1 } )
                      join tr in data.TestResults on t.Id equals tr.TestId into tr1
                      from tr in tr1.DefaultIfEmpty( new Data.TestResult() { Id = -1 } )

                      select new { r, tp, t, tr };

            // ToList runs the join in memory before projecting. The chained anonymous types only
            // rewrap the same four records: c.c.c.item.r is the relay, c.c.c.tp the plan, c.c.t
            // the test and c.tr the result. The status helpers run once per row, so a relay's or
            // plan's status is recomputed for every row it appears in.
            var list = (from item in res.ToList().Select( item => new { item, r = item.r } )
                        select new { item, tp = item.item.tp } into c
                        select new { c, t = c.item.item.t } into c
                        select new { c, tr = c.c.item.item.tr } into c
                        select new SingleTableReportData
                        {
                            // Relay Related Items..
                            RelayId = c.c.c.item.r.Id,
                            RelayDescription = c.c.c.item.r.Description,
                            RelayDateLastRun = c.c.c.item.r.DateLastRun,
                            RelayDateModified = c.c.c.item.r.DateModified,
                            RelayDateNextTest = c.c.c.item.r.DateNextTest,
                            RelayLocation = c.c.c.item.r.Location,
                            RelayType = c.c.c.item.r.RelayType,
                            RelayFunction = c.c.c.item.r.RelayFunction,
                            RelayCompany = c.c.c.item.r.RelayCompany,
                            RelayDivision = c.c.c.item.r.RelayDivision,
                            RelayModelNumber = c.c.c.item.r.RelayModelNumber,
                            RelaySerialNumber = c.c.c.item.r.RelaySerialNumber,
                            RelayStationName = c.c.c.item.r.RelayStationName,
                            RelayApparatusName = c.c.c.item.r.ApparatusName,
                            RelayApparatusCompany = c.c.c.item.r.ApparatusCompany,
                            RelayApparatusType = c.c.c.item.r.ApparatusType,
                            RelayApparatusDescription = c.c.c.item.r.ApparatusDescription,
                            RelayApparatusDivision = c.c.c.item.r.ApparatusDivision,
                            RelayApparatusLocation = c.c.c.item.r.ApparatusLocation,
                            RelayApparatusManufacturer = c.c.c.item.r.ApparatusManufacturer,
                            RelayApparatusModelNumber = c.c.c.item.r.ApparatusModelNumber,
                            RelayApparatusSerialNumber = c.c.c.item.r.ApparatusSerialNumber,
                            RelayStatus = GetRelayStatus( data, c.c.c.item.r.Id ),
                            RelayFirmwareVersion = c.c.c.item.r.RelayFirmwareVersion,
                            RelayFirmwareDate = c.c.c.item.r.RelayFirmwareDate,
                            RelayAssetTag = c.c.c.item.r.RelayAssetTag,
                            RelayManufacturer = c.c.c.item.r.RelayManufacturer,
                            RelayName = c.c.c.item.r.RelayName,
                            RelaySpecialID = c.c.c.item.r.RelaySpecialID,
                            RelayApparatusSpecialID = c.c.c.item.r.ApparatusSpecialID,

                            TestPlanId = c.c.c.tp.Id,
                            TestPlanDescription = c.c.c.tp.Description,
                            TestPlanName = c.c.c.tp.Name,
                            TestPlanLastModified = c.c.c.tp.LastModified,
                            TestPlanNextTestDate = c.c.c.tp.NextTestDate,
                            TestPlanVersion = c.c.c.tp.Version,
                            TestPlanStatus = GetTestPlanStatus( data, c.c.c.tp.Id ),

                            //TestId
                            TestId = c.c.t.Id,
                            TestInternalId = c.c.t.InternalId,
                            TestName = c.c.t.Name,
                            TestComments = c.c.t.Comments,
                            TestDescription = c.c.t.Description,
                            TestDateLastRun = c.c.t.DateLastRun,
                            TestMacroType = c.c.t.MacroType,
                            TestReportType = c.c.t.ReportType,
                            TestTestMode = c.c.t.TestMode,
                            TestTestStatus = GetTestStatus( data, c.c.t.Id ),
                            TestTestType = c.c.t.TestType,
                            TestTestInstrumentCalibrationDate = GetTestCalibrationData( data, c.c.t.Id ),
                            TestTestInstrumentSerialNumber = GetTestCalibrationSN( data, c.c.t.Id ),
                            TestTestRelayFirmwareVersion = GetTestFirmwareVersion( data, c.c.t.Id ),
                            TestOriginatorNotesRTF = c.c.t.OriginatorNotesRTF,
                            TestUserNotesRTF = c.c.t.UserNotesRTF,
                            TestOriginatorNotes = c.c.t.OriginatorNotes,
                            TestUserNotes = c.c.t.UserNotes,

                            //TestResultId
                            TestResultId = c.tr.Id,
                            TestResultActual = c.tr.Actual,
                            TestResultErrorPercentage = c.tr.ErrorPercentage,
                            TestResultExpected = c.tr.Expected,
                            TestResultNegativeDeviationAllowed = c.tr.NegativeDeviationAllowed,
                            TestResultPassed = c.tr.Passed,
                            TestResultPostiveDeviationAllowed = c.tr.PostiveDeviationAllowed,
                            TestResultLabel = c.tr.Label,
                            TestResultTimeStamp = c.tr.TimeStamp
                        }).ToList();

            // Rows come back in join order: relays in source order, then their plans, tests and
            // results.
            return list;
        }
    }
}
