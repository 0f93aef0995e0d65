/*
 * Turns stored test results into Data.TestResult report rows and supplies the label, unit and
 * number formatting that ConvertToTestPoint also uses. The three Convert overloads funnel into the
 * full one. It first fills generic fields from a value result, the test run and its instrument
 * info, then copies notes from an earlier run, and finally overrides fields for the specific kind
 * of result or test. Label and unit text depend on the concrete test type, and time values are
 * scaled to the unit chosen in the session's F6 preferences.
 */
using System;
using System.Linq;
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Services;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.Infrastructure;
using Obsaro.Units;
using TestRun = Obsaro.F6.Model.TestRun;

namespace Obsaro.F6.Reporting.Services.Converters
{
    static class ConvertToTestResult
    {
        /// <summary>
        /// Shorthand for a result without data-entry details, at data index 0.
        /// </summary>
        internal static Data.TestResult Convert(this ResultInfoBase resultbase, HistorizedTestBase test, int id, TestRun testrun, int historyIndex, int testId, int pointindex)
        {
            return Convert(resultbase, test, id, testrun, historyIndex, testId, pointindex, null, 0);
        }
        /// <summary>
        /// Same as the full overload, with no data-entry details.
        /// </summary>
        internal static Data.TestResult Convert(this ResultInfoBase resultbase, HistorizedTestBase test, int id, TestRun testrun, int historyIndex, int testId, int pointindex, int dataindex)
        {
            return Convert(resultbase, test, id, testrun, historyIndex, testId, pointindex, null, dataindex);
        }

        /// <summary>
        /// resultbase may be null or a non-value result, and then the value-derived fields stay
        /// empty; testrun and its InstrumentInfo must be non-null because both are dereferenced
        /// unconditionally.
        /// </summary>
        internal static Data.TestResult Convert(this ResultInfoBase resultbase, HistorizedTestBase test, int id, TestRun testrun, int historyIndex, int testId, int pointindex, DataEntryResultItem details, int dataindex)
        {
            int decimals;
            string units = GetTestResultUnits(test, pointindex, out decimals);

            Guid testrunId = testrun.ID;
            FInstrumentAdminInfo instrumentInfo = testrun.InstrumentInfo;
            string relayFirmwareVersion = testrun.RelayFirmwareVersion;
            DateTime? timeStamp = testrun.TimeStamp_utc;

            ResultInfoValue resultvalueinfo = resultbase as ResultInfoValue;
            // Results that are not value results, or whose operation is Undefined, are labelled
            // "*" instead of getting the test point name.
            string label = resultvalueinfo != null && resultvalueinfo.Operation != EResultOperation.Undefined
                  ? GetTestPointValue(test, pointindex, resultbase) : "*";
            bool bHasExpectedValue = resultvalueinfo != null && (resultvalueinfo.ExpectedOperation == EResultExpected.Value);
            double expectedvalue = bHasExpectedValue ? resultvalueinfo.Expected : 0.0;

            // Unlike ConvertToTestPoint, PercentOfValue also counts as percent here.
            bool isPercent = resultvalueinfo != null && (resultvalueinfo.ToleranceType == ETolerance.Percent
                                                         || resultvalueinfo.ToleranceType == ETolerance.PercentOfValue
                                                         || test is HarmonicsTest);

            // Percent tolerances are taken as stored, while absolute ones are derived from the
            // limits. For example, expected 10 with Min 9.5 and Max 10.8 gives 0.5 below and 0.8
            // above. Without a value expectation both are 0.
            double negDevPercent = !bHasExpectedValue ? 0.0 : isPercent ? resultvalueinfo.Minus
                                        : expectedvalue - resultvalueinfo.Min;
            double posDevPercent = !bHasExpectedValue ? 0.0 : isPercent ? resultvalueinfo.Plus
                                        : resultvalueinfo.Max - expectedvalue;

            // ErrorPercent is used only when the expectation is a value and the tolerance type is
            // Percent; every other value result, including PercentOfValue, reports Error.
            double errorPercent = resultvalueinfo == null ? 0.0
                                        : (bHasExpectedValue && resultvalueinfo.ToleranceType == ETolerance.Percent) ? resultvalueinfo.ErrorPercent
                                        : resultvalueinfo.Error;

            // Percent figures with an expected value get two decimals and all others get three.
            int decimalStringFormat = (bHasExpectedValue && isPercent) ? 2 : 3;

            // TimeUnitsFactor is read again for each field, so each value uses the current
            // time-unit preference; the per-type branches below overwrite some of these fields.
            var oTestResult =
                new Data.TestResult()
                {
                    Id = id,
                    TestHistoryIndex = historyIndex,
                    TestId = testId,
                    TestRunId = testrunId,
                    Status = resultbase == null ? EPassFail.None : resultbase.PassFail,
                    Actual = resultvalueinfo == null ? string.Empty : resultvalueinfo.ReportActualValue(units, TimeUnitsFactor()),
                    Expected = resultvalueinfo == null ? string.Empty : resultvalueinfo.ReportExpectedValue(units, TimeUnitsFactor()),
                    ErrorPercentage = bHasExpectedValue ? (isPercent
                                         ? errorPercent.ToString(decimalStringFormat) + " %"
                                         : resultvalueinfo.ReportErrorValue(units, TimeUnitsFactor()))
                                         : string.Empty,
                    NegativeDeviationAllowed = bHasExpectedValue ? (isPercent
                                         ? negDevPercent.ToString(decimalStringFormat) + " %"
                                         : resultvalueinfo.ReportMinusValue(units, TimeUnitsFactor()))
                                         : string.Empty,
                    PostiveDeviationAllowed = bHasExpectedValue ? (isPercent
                                         ? posDevPercent.ToString(decimalStringFormat) + " %"
                                         : resultvalueinfo.ReportPlusValue(units, TimeUnitsFactor()))
                                         : string.Empty,
                    TimeStamp = timeStamp.ReportDateTime(),
                    ResultInstrumentSerialNumber = string.IsNullOrEmpty(instrumentInfo.SerialNumber) ? "n/a" : instrumentInfo.SerialNumber,
                    ResultInstrumentCalibrationDate = string.IsNullOrEmpty(instrumentInfo.CalibrationDate) ? "n/a" : instrumentInfo.CalibrationDate,
                    ResultRelayFirmwareVersion = relayFirmwareVersion,
                    Tester = instrumentInfo.Operator,
                    Label = label,
                    PrimaryResult = resultbase,
                    Test = test
                };

            // historyIndex counts from 1 into test.TestRuns, so 1 picks TestRuns[0] and 0 skips
            // the copy. Notes come from that run's first test point result. Document steps are
            // excluded because the branch below sets their notes from the result itself.
            if (historyIndex > 0)
            {
                if (test.TestRuns.Count() > historyIndex - 1 && !(resultbase is ResultInfoDocumentStep))
                {
                    var tr = test.TestRuns[historyIndex - 1];
                    var tpr = tr.TestPointResults[0];
                    if (tpr != null && tpr.PrimaryResult != null)
                    {
                        oTestResult.TestOriginatorNotes = tpr.PrimaryResult.XML_OriginatorNotesPDF;
                        oTestResult.TestUserNotes = tpr.PrimaryResult.XML_UserNotesPDF;
                    }
                }
            }

            // Only the first matching branch applies, and result-type checks come before test-type
            // checks. Data-entry details replace the label, values and rating; a blank detail
            // label falls back to the Detail text, and no error is shown.
            if (details != null && resultbase is ResultInfoDataEntryStep)
            {
                if (string.IsNullOrWhiteSpace(details.Label))
                {
                    oTestResult.Label = details.Detail;
                }
                else
                {
                    oTestResult.Label = details.Label;
                }
                oTestResult.Actual = details.Value;
                oTestResult.Expected = details.Expected;
                oTestResult.Status = details.Rating;
                oTestResult.ErrorPercentage = string.Empty;
            }
            else if (resultbase is ResultInfoPMU)
            {
                ResultInfoPMU resultpmuinfo = (ResultInfoPMU)resultbase;
                // For PMU results the test point label comes from the PMU value and doubles as the
                // row label; each error is shown with two decimals beside its own pass/fail flag.
                oTestResult.TestValue = GetTestPointValue(test, pointindex, resultpmuinfo);
                oTestResult.Label = oTestResult.TestValue;
                oTestResult.TotalVectorError = string.Format("{0} %", resultpmuinfo.OverallTVE.ToString(2));
                oTestResult.TotalVectorErrorPF = resultpmuinfo.TVEPassFail;
                oTestResult.FrequencyError = string.Format("{0} {1}", resultpmuinfo.OverallFreqErr.ToString(2), SR.EActionType_Freq_Units);
                oTestResult.FrequencyErrorPF = resultpmuinfo.FEPassFail;
                oTestResult.RateOfChangeOfFrequency = string.Format("{0} {1}", resultpmuinfo.OverallRFErr.ToString(2), SR.Units_PerSec(SR.EActionType_Freq_Units_SYMBOL));
                oTestResult.RateOfChangeOfFrequencyPF = resultpmuinfo.RFEPassFail;
            }
            else if (resultbase is ResultInfoTransducerPointValue)
            {
                ResultInfoTransducerPointValue resulttransducerpointinfo = (ResultInfoTransducerPointValue)resultbase;
                // Transducer points show amplitude, duration and phase, and their own error
                // percent replaces the generic one.
                oTestResult.Amplitude = string.Format("{0:0.0#} {1}", resulttransducerpointinfo.ActionValue, SR.EActionType_Current_Units_SYMBOL);
                oTestResult.TestDuration = string.Format("{0:0.0##}", resulttransducerpointinfo.Duration);
                oTestResult.PhaseAngle = string.Format("{0:0.0##} {1}", resulttransducerpointinfo.ActionPhase, SR.EActionType_Phase_Units_SYMBOL);
                oTestResult.ErrorPercentage = string.Format("{0:0.0#}%", resulttransducerpointinfo.ErrorPercent);
            }
            else if (resultbase is ResultInfoDocumentStep)
            {
                ResultInfoDocumentStep resultdocumentinfo = (ResultInfoDocumentStep)resultbase;
                oTestResult.TestOriginatorNotes = resultdocumentinfo.XML_OriginatorNotesPDF;
                oTestResult.TestUserNotes = resultdocumentinfo.XML_UserNotesPDF;
            }
            else if (test is ControlPanelStep)
            {
                // Control panel steps show the expected value and both deviations as time strings
                // scaled by the time-unit factor; an actual value or error percent of exactly 0 is
                // treated as absent and left blank.
                oTestResult.Expected = bHasExpectedValue ? TimeStringFromValue(expectedvalue) : string.Empty;
                oTestResult.NegativeDeviationAllowed = bHasExpectedValue ? TimeStringFromValue(negDevPercent) : string.Empty;
                oTestResult.PostiveDeviationAllowed = bHasExpectedValue ? TimeStringFromValue(posDevPercent) : string.Empty;
                oTestResult.Actual = bHasExpectedValue && resultvalueinfo.Actual != 0.0 ? TimeStringFromValue(resultvalueinfo.Actual) : string.Empty;
                oTestResult.ErrorPercentage = bHasExpectedValue && resultvalueinfo.ErrorPercent != 0.0 ? PercentStringFromValue(resultvalueinfo.ErrorPercent) : string.Empty;
            }
            else if (test is HarmonicsTest)
            {
                // Harmonics values are already percentages, so they are printed with three
                // decimals and a % sign instead of the unit-based text.
                oTestResult.Actual = resultvalueinfo == null ? string.Empty : resultvalueinfo.Actual.ToString(3) + " %";
                oTestResult.Expected = resultvalueinfo == null ? string.Empty : resultvalueinfo.Expected.ToString(3) + " %";
                oTestResult.ErrorPercentage = resultvalueinfo == null ? string.Empty : errorPercent.ToString(decimalStringFormat) + " %";
            }

            return oTestResult;
        }

        /// <summary>
        /// Returns the multiplier for the time unit selected in the session preferences; it is
        /// passed to the Report*Value methods.
        /// </summary>
        private static double TimeUnitsFactor()
        {
            UnitsConverter<EDisplayUnitsTime> timeUnitsConverter = TimeUnitsConverter.Instance;
            return timeUnitsConverter.UnitsFactor(TestPlanBase.SessionF6Preferences.UnitsTime);
        }

        /// <summary>
        /// Returns the display label for one test point of a test. When a result is given,
        /// response, transducer and PMU tests use its value instead of the configured point value.
        /// State simulation tests and control panel steps require the result to be a
        /// ResultInfoTimer, and the other step types ignore it.
        /// </summary>
        internal static string GetTestPointValue(HistorizedTestBase test, int testPointIndex, ResultInfoBase result)
        {
            string value = string.Empty;
            string units = string.Empty;

            if (test is GenericResponseTest)
            {
                GenericResponseTest genericresponsetest = (GenericResponseTest)test;
                ResponseTestBase responsetest = genericresponsetest.ResponseTest;

                // Angle, inductive pickup and double ramps return fixed labels here, for points 0
                // to 2 (0 to 1 for double ramps) and empty beyond; any other ramp mode falls
                // through to the checks on the response test.
                switch (genericresponsetest.RampMode)
                {
                    case ERampMode.Angle:
                        switch (testPointIndex)
                        {
                            case 0:
                                return SR.RampAngle_Lead;
                            case 1:
                                return SR.RampAngle_Lag;
                            case 2:
                                return SR.RampAngle_MTA;
                            default:
                                return string.Empty;
                        }
                    case ERampMode.IndPickup:
                        switch (testPointIndex)
                        {
                            case 0:
                                return SR.RampInd_Average;
                            case 1:
                                return SR.RampInd_Dropout;
                            case 2:
                                return SR.RampInd_Pickup;
                            default:
                                return string.Empty;
                        }
                    case ERampMode.DoubleStepped:
                    case ERampMode.DoubleSmooth:
                        switch (testPointIndex)
                        {
                            case 0:
                                return SR.ETestMode_Ramp + " 1";
                            case 1:
                                return SR.ETestMode_Ramp + " 2";
                            default:
                                return string.Empty;
                        }
                }

                // Asynchronous response tests label point 0 as angle and point 1 as time.
                if (responsetest is ResponseTestAsynch)
                {
                    switch (testPointIndex)
                    {
                        case 0:
                            return SR.Angle;
                        case 1:
                            return SR.Time;

                        default:
                            return string.Empty;
                    }
                }
                else if (responsetest.MultipleTestPoints != null)
                {
                    bool tapMultipleTest = false;
                    double dValue;
                    // A given result must be a ResultInfoTestPointValue, or the cast throws. The
                    // tap-multiple unit is considered only for configured points, and an index
                    // past the configured points returns an empty label.
                    if (result != null)
                    {
                        dValue = ((ResultInfoTestPointValue)result).Value;
                    }
                    else if (testPointIndex < responsetest.MultipleTestPoints.Count)
                    {
                        dValue = responsetest.MultipleTestPoints[testPointIndex].Value.CurrentValue;
                        tapMultipleTest = responsetest is ResponseTestMultiple && ((ResponseTestMultiple)responsetest).TapMultiple;
                    }
                    else
                    {
                        return string.Empty;
                    }

                    // double.MinValue marks an unset value and is shown as "*".
                    if (dValue == double.MinValue)
                    {
                        return "*";
                    }
                    value = dValue.ToString(3);
                    units = tapMultipleTest ? SR.RTOPanel_Xtap : GenericResponseTest.GetUnits(responsetest.ValueType);
                }
                else
                {
                    // Response tests without multiple points are labelled with the localized name
                    // of their test mode.
                    return F6Shared.Localizer.EnumString(typeof(ETestMode), genericresponsetest.TestMode);
                }
            }
            else if (test is TransducerTestBase)
            {
                TransducerTestBase transducerTestBase = (TransducerTestBase)test;
                // Transducer values are formatted in the primary or secondary units selected in
                // the session preferences.
                PriSecConverter oConverter = transducerTestBase.MeteringInfo.InputUnitsConverter;

                if (result != null)
                {
                    return GetFormulaPriSecValue(((ResultInfoTestPointValue)result).Value, oConverter, TestPlanBase.SessionF6Preferences.PriSecMode, transducerTestBase.SuppressPriSec);
                }
                else if (testPointIndex < transducerTestBase.TestPoints.Count)
                {
                    return GetFormulaPriSecValue(((Model.TestPoint)transducerTestBase.TestPoints[testPointIndex]).Value.CurrentValue, oConverter, TestPlanBase.SessionF6Preferences.PriSecMode, transducerTestBase.SuppressPriSec);
                }
                else
                {
                    return string.Empty;
                }
            }
            else if (test is PmuTestBase)
            {
                PmuTestBase pmutest = (PmuTestBase)test;

                pmutest.PointsValue(testPointIndex);

                // PMU point 0 is a bare label; later points show the result value, or else the
                // configured label, followed by the PMU parameter units.
                if (testPointIndex == 0)
                {
                    value = (string)pmutest.PointsLabel(testPointIndex);
                }
                else
                {
                    if (result != null)
                    {
                        value = ((ResultInfoPMU)result).Value.ToString();
                    }
                    else
                    {
                        value = pmutest.PointsLabel(testPointIndex).ToString();
                    }
                    units = pmutest.PmuParamUnits;
                }
            }
            else if (test is StateSimulationTest)
            {
                // The label is read directly from the result, which must be a ResultInfoTimer.
                return ((ResultInfoTimer)result).Label;
            }
            else if (test is DataEntryStep)
            {
                return SR.DataEntryStep_ResultsLabel;
            }
            else if (test is DocumentsStep)
            {
                return SR.DocumentStep_ResultsLabel;
            }
            else if (test is PTCTBase)
            {
                return ((PTCTBase)test).Label;
            }
            else if (test is ControlPanelStep)
            {
                // As with state simulation tests, the label comes from a ResultInfoTimer result.
                return ((ResultInfoTimer)result).Label;
            }
            else if (test is HarmonicsTest)
            {
                return SR.HarmonicRamp;
            }
            else
            {
                return string.Empty;
            }

            // Only the multiple-point response path and the PMU path reach here. Value and units
            // are joined by one space, so PMU point 0, with empty units, ends in a trailing space.
            return string.Format("{0} {1}", value, units);
        }

        /// <summary>
        /// Returns the unit symbol for a test point's results and, through decimals, how many
        /// decimal places suit it; tests of any other type get no units and 3 decimals.
        /// </summary>
        internal static string GetTestResultUnits(HistorizedTestBase test, int testPointIndex, out int decimals)
        {
            if (test is GenericResponseTest)
            {
                ETestPointType type = ((GenericResponseTest)test).ResponseTest.GetResultTypeForPoint(testPointIndex);
                string units = GenericResponseTest.GetUnits(type);
                // Time points get 1 decimal and all other point types get 3.
                decimals = (type == ETestPointType.Time) ? 1 : 3;

                return units;

            }
            else if (test is TransducerTestBase)
            {
                TransducerTestBase transducerTest = (TransducerTestBase)test;
                // A CPH output range gets 1 decimal and other ranges get 3.
                decimals = (transducerTest.OutputRangeUnits == "CPH") ? 1 : 3;
                return transducerTest.OutputRangeUnits;
            }
            else if (test is ControlPanelStep || test is StateSimulationTest || (test is TransientPlaybackTest))
            {
                EDisplayUnitsTime timeUnitsDisplayPreference = TestPlanBase.SessionF6Preferences.UnitsTime;
                UnitsConverter<EDisplayUnitsTime> timeUnitsConverter = TimeUnitsConverter.Instance;
                string units = timeUnitsConverter.UnitSymbol(timeUnitsDisplayPreference);
                // Cycles get 1 decimal, and seconds or any other time unit get 3.
                decimals = timeUnitsDisplayPreference == EDisplayUnitsTime.Seconds ? 3 : timeUnitsDisplayPreference == EDisplayUnitsTime.Cycles ? 1 : 3;
                return units;
            }
            decimals = 3;
            return string.Empty;
        }

        /// <summary>
        /// Scales the value by the session time-unit factor and appends its symbol. "0.0##" keeps
        /// one to three decimals, so with factor 1 and symbol s, 2 becomes "2.0 s" and 0.05 becomes
        /// "0.05 s".
        /// </summary>
        internal static string TimeStringFromValue(double dValue)
        {
            UnitsConverter<EDisplayUnitsTime> timeUnitsConverter = TimeUnitsConverter.Instance;
            EDisplayUnitsTime eDisplayUnitsTime = TestPlanBase.SessionF6Preferences.UnitsTime;
            string sUnits = timeUnitsConverter.UnitSymbol(eDisplayUnitsTime);
            double dMultiplier = timeUnitsConverter.UnitsFactor(eDisplayUnitsTime);
            return string.Format("{0:0.0##} {1}", dValue * dMultiplier, sUnits);
        }

        /// <summary>
        /// The percentage is shown as stored; it is not scaled by the time-units factor.
        /// </summary>
        internal static string PercentStringFromValue(double dValue)
        {
            string sUnits = "%";
            return string.Format("{0:0.0##} {1}", dValue, sUnits);
        }

        /// <summary>
        /// Builds a composite format string from the converter's number format and unit symbol, or
        /// from a fixed one-to-three-decimal format when bSuppressUnits is set; the unit symbol is
        /// appended either way. The value is multiplied by the converter's factor for the chosen
        /// primary or secondary display before formatting.
        /// </summary>
        internal static string GetFormulaPriSecValue(double dDisplayValue, PriSecConverter oConverter, EDisplayUnitsPriSec eDisplayPriSec, bool bSuppressUnits)
        {
            string sNumberFormat = string.Empty;
            if (bSuppressUnits)
            {
                sNumberFormat = "{0:0.0##} " + oConverter.UnitSymbol(eDisplayPriSec);
            }
            else
            {
                sNumberFormat = "{0:" + oConverter.NumberFormat(eDisplayPriSec) + "} " + oConverter.UnitSymbol(eDisplayPriSec);
            }

            double dUnscaledValue = dDisplayValue * oConverter.UnitsFactor(eDisplayPriSec);
            return string.Format(sNumberFormat, dUnscaledValue);
        }
    }
}
