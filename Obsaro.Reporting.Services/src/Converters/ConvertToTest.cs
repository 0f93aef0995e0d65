/*
 * Maps model test objects to the report's Test rows. Separate overloads handle the two TransWin
 * test types. The WorksheetTestBase overload tries generic response, state simulation and
 * transient playback tests in that order by casting, and returns on the first match. Each mapping
 * copies comments, label, run mode and last-run time, sets fixed description, macro type and test
 * type strings per kind, and turns the pass/fail status into display text. A test of any other
 * kind gets a placeholder row with Id -1.
 */
using System;

using Obsaro.F6.Model;
using Obsaro.Reporting.Services.Builders;
using Obsaro.Reporting.Services.Extensions;
using Obsaro.Reporting.Services.Data;

namespace Obsaro.Reporting.Services.Converters
{
    internal static class ConvertToTest
    {
        /// <summary>
        /// Gives the display text for a status: Fail, Not Run, Pass or Warning. Any other value,
        /// such as EPassFail.None, gives an empty string.
        /// </summary>
        private static string Convert(this Infrastructure.EPassFail value)
        {
            string result;
            switch (value)
            {
                case Infrastructure.EPassFail.Fail:
                    result = "Fail";
                    break;
                case Infrastructure.EPassFail.NotRun:
                    result = "Not Run";
                    break;
                case Infrastructure.EPassFail.Pass:
                    result = "Pass";
                    break;
                case Infrastructure.EPassFail.Warning:
                    result = "Warning";
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        /// <summary>
        /// The id and testPlanId come from the caller and are copied as they are. InternalId is not
        /// set for this kind.
        /// </summary>
        internal static Test Convert(TwPlaybackTest test, int id, int testPlanId)
        {
            Test reportItem = new Test()
            {
                Id = id

                , TestPlanId = testPlanId
                , Comments = test.Comments
                , DateLastRun = test.TimestampLastRun.ToNullableDateTime()
                , Description = "TransWin Transient Playback Test"
                , MacroType = "TRANS"
                , Name = test.Label
                , ReportType = string.Empty
                , TestType = "tw playback"
                , TestMode = test.RunMode.ToString()
                , TestStatus = Convert(test.TestStatus)
            };
            return reportItem;
        }

        /// <summary>
        /// Works like the playback overload, but with the state simulation description and macro
        /// type. The test type text is the same as the playback overload's.
        /// </summary>
        internal static Test Convert(TwStateSimulationTest test, int id, int testPlanId)
        {
            Test reportItem = new Test()
            {
                Id = id

                , TestPlanId = testPlanId
                , Comments = test.Comments
                , DateLastRun = test.TimestampLastRun.ToNullableDateTime()
                , Description = "TransWin State Simulation Test"
                , MacroType = "SSIMUL"
                , Name = test.Label
                , ReportType = string.Empty
                , TestType = "tw playback"
                , TestMode = test.RunMode.ToString()
                , TestStatus = Convert(test.TestStatus)
            };
            return reportItem;
        }
        /// <summary>
        /// Only the generic response branch sets InternalId from o.Id, and only it takes the
        /// description and macro type from the test itself.
        /// </summary>
        internal static Test Convert(WorksheetTestBase o, int id, int testPlanId)
        {
            // generic first
            GenericResponseTest genericResponseTest = o as GenericResponseTest;
            // A GenericResponseTest whose ResponseTest is null skips this branch. It goes on to
            // the casts below and, unless it is also one of those types, gets the placeholder row.
            if (genericResponseTest != null && genericResponseTest.ResponseTest != null)
            {
                Test reportItem = new Test()
                {
                    Id = id
                    , InternalId = o.Id

                    , TestPlanId = testPlanId
                    , Comments = genericResponseTest.Comments
                    , DateLastRun = genericResponseTest.TimestampLastRun.ToNullableDateTime()
                    , Description = genericResponseTest.Description
                    , MacroType = genericResponseTest.ProtestMacro.ToString()
                    , Name = genericResponseTest.Label
                    , ReportType = string.Empty
                    , TestType = "generic"
                    , TestMode = genericResponseTest.TestMode.ToString()
                    , TestStatus = Convert(genericResponseTest.TestStatus)
                };
                return reportItem;
            }

            // state simulation
            {
                // The braces scope each test variable, so the same name can be reused in the next
                // block.
                StateSimulationTest test = o as StateSimulationTest;
                if (test != null)
                {
                    Test reportItem = new Test()
                    {
                        Id = id

                        , TestPlanId = testPlanId
                        , Comments = test.Comments
                        , DateLastRun = test.TimestampLastRun.ToNullableDateTime()
                        , Description = "State Simulation Test"
                        , MacroType = "ssimul"
                        , Name = test.Label
                        , ReportType = string.Empty
                        , TestType = "state simulation"
                        , TestMode = test.RunMode.ToString()
                        , TestStatus = Convert(test.TestStatus)
                    };
                    return reportItem;
                }
            }

            // transient playback
            {
                TransientPlaybackTest test = o as TransientPlaybackTest;
                if (test != null)
                {
                    Test reportItem = new Test()
                    {
                        Id = id

                        , TestPlanId = testPlanId
                        , Comments = test.Comments
                        , DateLastRun = test.TimestampLastRun.ToNullableDateTime()
                        , Description = "Transient Wave Playback Test"
                        , MacroType = "trans"
                        , Name = test.Label
                        , ReportType = string.Empty
                        , TestType = "transient playback"
                        , TestMode = test.RunMode.ToString()
                        , TestStatus = Convert(test.TestStatus)
                    };
                    return reportItem;
                }
            }

            // default
            {
                // Reached for any other type. The passed id and testPlanId are ignored and both
                // fields are set to -1, and DateLastRun and Description stay unset. Name and
                // MacroType carry the full type name: for example, a class Foo in namespace Bar
                // gives "Bar.Foo".
                Test reportItem = new Test()
                {
                    Id = -1

                    , TestPlanId = -1
                    , Comments = "n/a"
                    , MacroType = o.GetType().ToString()
                    , Name = o.GetType().ToString()
                    , ReportType = string.Empty
                    , TestType = "Unsupported test"
                    , TestMode = ERunMode.LiveHardware.ToString()
                    , TestStatus = "Not Implemented"
                };
                return reportItem;
            }
        }
    }
}
