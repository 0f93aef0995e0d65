/*
 * Produces the report cells for a differential test result: actual, expected, plus and minus
 * tolerance, and error. Each method first checks whether the test is a differential time test or a
 * characteristic test. Time tests send values through the time-string conversion. Characteristic
 * tests use the test's pickup format string and, on an ampere scale, multiply values by the
 * secondary side current. A cell with no number shows an operation or tolerance symbol, a fixed
 * Op/NoOp text, or an empty string.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Converters;

using Obsaro.FormulaEngine;

using System;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class F6tResultInfoDifferentialExtension
    {
        /// <summary>
        /// Reports the actual value of a differential test result.
        /// </summary>
        /// <param name="resultInfo">The F6tResultInfoDifferential.</param>
        /// <param name="diffTest">The diffTest.</param>
        /// <returns>A string representation of the actual result.</returns>
        internal static string ReportActualValue(this F6tResultInfoDifferential resultInfo, F6tDifferentialTest diffTest)
        {
            // Time tests show a time only when the relay operated and a value was expected, and
            // they pass the relay nominal frequency to the conversion. Other combinations fall
            // through to fixed texts keyed on Operation alone. Undefined stays blank, and any
            // further enum member is shown by its raw name.
            if(diffTest.IsDifferentialTime)
            {
                if (resultInfo.Operation == EResultOperation.Operation && resultInfo.ExpectedOperation == EResultExpected.Value)
                {
                    var relayNomFreq = diffTest.RelayNominalFrequency;
                    return ConvertToTestResult.TimeStringFromValue(resultInfo.Actual, relayNomFreq);
                }
                else
                {
                    switch (resultInfo.Operation)
                    {
                        case EResultOperation.Operation:
                            return "Op";
                        case EResultOperation.NoOperation:
                            return "NoOp";
                        case EResultOperation.Undefined:
                            return string.Empty;
                        default:
                            return Enum.GetName(typeof(EResultOperation), resultInfo.Operation);
                    }
                }
            }

            if (resultInfo.Operation == EResultOperation.Operation)
            {
                var formatstring = diffTest.GetFormatString(ETestPointType.Pickup, true, false);
                // On an ampere scale, an actual of 0.5 with a secondary side current of 5 is
                // reported as 2.5 in the pickup format. Other scales report the stored value
                // unchanged.
                var value = diffTest.Scale == EScale.Ampere
                    ? resultInfo.Actual * diffTest.SecondarySideCurrent
                    : resultInfo.Actual;

                return value.Report(formatstring);
            }

            // A characteristic result that did not operate shows the localized symbol of its
            // operation, except Undefined, which stays blank.
            return resultInfo.Operation == EResultOperation.Undefined ?
                                            string.Empty :
                                            F6Shared.Localizer.EnumString(typeof(EResultOperation), resultInfo.Operation, "SYMB");
        }

        /// <summary>
        /// Reports the expected string for a F6tResultInfoDifferential.
        /// </summary>
        /// <param name="resultInfo">The F6tResultInfoDifferential.</param>
        /// <param name="diffTest">The diffTest.</param>
        /// <returns>A string of the expected value.</returns>
        internal static string ReportExpectedValue(this F6tResultInfoDifferential resultInfo, F6tDifferentialTest diffTest)
        {
            // A missing result yields an empty cell.
            if (resultInfo == null)
            {
                return string.Empty;
            }

            // Expected times are converted with double.MinValue where the actual value uses the
            // nominal frequency. A non-value expectation shows the localized symbol of
            // ExpectedOperation.
            if (diffTest.IsDifferentialTime)
            {
                return resultInfo.ExpectedOperation == EResultExpected.Value ?
                    ConvertToTestResult.TimeStringFromValue(resultInfo.Expected, double.MinValue) :
                    F6Shared.Localizer.EnumString(typeof(EResultExpected), resultInfo.ExpectedOperation, "SYMB");
            }

            // Characteristic expectations are formatted whatever ExpectedOperation holds, with the
            // same ampere scaling as the actual value.
            var formatstring = diffTest.GetFormatString(ETestPointType.Pickup, true, false);
            var value = diffTest.Scale == EScale.Ampere
                ? resultInfo.Expected * diffTest.SecondarySideCurrent
                : resultInfo.Expected;
            return value.Report(formatstring);
        }

        /// <summary>
        /// Reports the plus value of a differential test result.
        /// </summary>
        /// <param name="resultInfo">The resultInfo.</param>
        /// <returns>The plus value of a differential test result.</returns>
        internal static string ReportPlusValue(this F6tResultInfoDifferential resultInfo, F6tDifferentialTest diffTest)
        {
            // An unknown characteristic leaves the tolerance cell blank before any tolerance type
            // is read.
            if (diffTest.IsUnknownCharacteristic)
            {
                return string.Empty;
            }

            var toleranceType = resultInfo.MaxType;

            // Time tests map the max tolerance type to text: ABSOLUTE shows Plus as a time,
            // NOVALUE shows NoOp, and every other type shows Op.
            if (diffTest.IsDifferentialTime)
            {
                if (toleranceType == EToleranceValueType.ABSOLUTE)
                {
                    return ConvertToTestResult.TimeStringFromValue(resultInfo.Plus, double.MinValue);
                }
                else if (toleranceType == EToleranceValueType.NOVALUE)
                {
                    return "NoOp";
                }
                else
                {
                    return "Op";
                }
            }

            var formatstring = diffTest.GetFormatString(ETestPointType.Pickup, true, false);
            // Only an ABSOLUTE tolerance has a number to show; it gets the pickup format and
            // ampere scaling. Any other type shows its localized symbol.
            if (toleranceType == EToleranceValueType.ABSOLUTE)
            {
                var value = diffTest.Scale == EScale.Ampere
                    ? resultInfo.Plus * diffTest.SecondarySideCurrent
                    : resultInfo.Plus;
                return value.Report(formatstring);
            }

            return F6Shared.Localizer.EnumString(typeof(EToleranceValueType), resultInfo.MaxType, "SYMB");
        }

        /// <summary>
        /// Reports the minus value of a differential test result.
        /// </summary>
        /// <param name="resultInfo">The resultInfo.</param>
        /// <param name="diffTest">The diffTest.</param>
        /// <returns>The minus value of a differential test result.</returns>
        internal static string ReportMinusValue(this F6tResultInfoDifferential resultInfo, F6tDifferentialTest diffTest)
        {
            if (diffTest.IsUnknownCharacteristic)
            {
                return string.Empty;
            }

            // Mirrors the plus cell using MinType and Minus, so the two sides can differ, for
            // example an absolute lower bound beside a non-absolute upper one.
            var toleranceType = resultInfo.MinType;

            if (diffTest.IsDifferentialTime)
            {
                if (toleranceType == EToleranceValueType.ABSOLUTE)
                {
                    return ConvertToTestResult.TimeStringFromValue(resultInfo.Minus, double.MinValue);
                }
                else if (toleranceType == EToleranceValueType.NOVALUE)
                {
                    return "NoOp";
                }
                else
                {
                    return "Op";
                }
            }

            var formatstring = diffTest.GetFormatString(ETestPointType.Pickup, true, false);
            if (toleranceType == EToleranceValueType.ABSOLUTE)
            {
                var value = diffTest.Scale == EScale.Ampere
                    ? resultInfo.Minus * diffTest.SecondarySideCurrent
                    : resultInfo.Minus;
                return value.Report(formatstring);
            }

            return F6Shared.Localizer.EnumString(typeof(EToleranceValueType), resultInfo.MinType, "SYMB");
        }

        /// <summary>
        /// Reports the error value of a differential test result.
        /// </summary>
        /// <param name="resultInfo">The resultInfo.</param>
        /// <param name="diffTest">The diffTest.</param>
        /// <returns>The error value of a differential test result.</returns>
        internal static string ReportErrorValue(this F6tResultInfoDifferential resultInfo, F6tDifferentialTest diffTest)
        {
            // ErrorType chooses between the percent error and the absolute error, both reported
            // with the format string 0.000. A number appears only when the relay operated against
            // an expected value; every other combination of operation and expectation gives an
            // empty cell.
            var valueIsPercent = resultInfo.ErrorType == ETolerance.Percent;
            if (resultInfo.Operation == EResultOperation.Operation && resultInfo.ExpectedOperation == EResultExpected.Value)
            {
                return valueIsPercent ? resultInfo.ErrorPercent.Report("0.000") : resultInfo.Error.Report("0.000");
            }
            else if (resultInfo.Operation == EResultOperation.Operation || resultInfo.Operation == EResultOperation.NoOperation)
            {
                return diffTest.IsDifferentialTime ?
                    string.Empty :
                    string.Empty;
            }

            return string.Empty;
        }
    }
}
