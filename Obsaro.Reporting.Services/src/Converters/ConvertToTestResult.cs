/*
 * Builds TestResult rows from three kinds of model results, using one Convert overload per result
 * type. The ids, timestamp, instrument serial number, calibration date, relay firmware, expected
 * value and deviation limits all come from the caller. Numbers are stored as text through the
 * ToString(3) extension, and pass/fail comes from PassFail.ToBoolean. The two timer overloads
 * compute the error percentage themselves and also copy the timer's label.
 */
using System;
using Obsaro.F6.Model;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Extensions;

namespace Obsaro.Reporting.Services.Converters
{
    static internal class ConvertToTestResult
    {
        #region Static access

        /// <summary>
        /// From result only Actual, ErrorPercent and PassFail are read, so result must be non-null.
        /// The error percentage is taken as the model reports it and is not recomputed from
        /// expected. Label is left unset.
        /// </summary>
        static internal TestResult Convert(ResultInfoValue result, 
           int id, int testId, DateTime? timestamp, 
           String sn, String calibrated, String firmware, 
           double expected, double negativeDeviationAllowed, double postiveDeviationAllowed)
        {
            TestResult data = new TestResult
            {
                Id = id,
                TestId = testId,
                Actual = result.Actual.ToString(3),
                ErrorPercentage = result.ErrorPercent.ToString(3),
                Expected = expected.ToString(3),
                Passed = result.PassFail.ToBoolean(),
                NegativeDeviationAllowed = negativeDeviationAllowed.ToString(3),
                PostiveDeviationAllowed = postiveDeviationAllowed.ToString(3),
                TimeStamp = timestamp,
                ResultInstrumentSerialNumber = sn,
                ResultInstrumentCalibrationDate = calibrated,
                ResultRelayFirmwareVersion = firmware,
            };
            return data;
        }

        /// <summary>
        /// The caller passes actual because this overload reads only PassFail and Timer.Label from
        /// result, so result and its Timer must be non-null.
        /// </summary>
        static internal TestResult Convert(TimerResult result, 
            int id, int testId, DateTime? timestamp, 
            String sn, String calibrated, String firmware,
            double actual, double expected, double negativeDeviationAllowed, double postiveDeviationAllowed)
        {
            // This is the signed percentage by which actual differs from expected. For example,
            // actual 1.05 against expected 1.0 gives 105 − 100 = 5. An expected of 0 makes the
            // double division yield Infinity or NaN rather than throwing.
            double errorPercentage = (actual / expected * 100.0) - 100.0;

            TestResult data = new TestResult
            {
                Id = id,
                TestId = testId,
                Actual = actual.ToString(3),
                ErrorPercentage = errorPercentage.ToString(3),
                Expected = expected.ToString(3),
                Passed = result.PassFail.ToBoolean(),
                NegativeDeviationAllowed = negativeDeviationAllowed.ToString(3),
                PostiveDeviationAllowed = postiveDeviationAllowed.ToString(3),
                TimeStamp = timestamp,
                ResultInstrumentSerialNumber = sn,
                ResultInstrumentCalibrationDate = calibrated,
                ResultRelayFirmwareVersion = firmware,
                Label = result.Timer.Label,
            };
            return data;
        }

        /// <summary>
        /// A TransWin timer's result, mapped as a timer result.
        /// </summary>
        static internal TestResult Convert(TWTimerResult result,
            int id, int testId, DateTime? timestamp,
            String sn, String calibrated, String firmware,
            double actual, double expected, double negativeDeviationAllowed, double postiveDeviationAllowed)
        {
            // This uses the same formula as the TimerResult overload. A result below expected
            // comes out negative: 0.95 against 1.0 gives 95 − 100 = −5.
            double errorPercentage = (actual / expected * 100.0) - 100.0;

            TestResult data = new TestResult
            {
                Id = id,
                TestId = testId,
                Actual = actual.ToString(3),
                ErrorPercentage = errorPercentage.ToString(3),
                Expected = expected.ToString(3),
                Passed = result.PassFail.ToBoolean(),
                NegativeDeviationAllowed = negativeDeviationAllowed.ToString(3),
                PostiveDeviationAllowed = postiveDeviationAllowed.ToString(3),
                TimeStamp = timestamp,
                ResultInstrumentSerialNumber = sn,
                ResultInstrumentCalibrationDate = calibrated,
                ResultRelayFirmwareVersion = firmware,
                Label = result.Timer.Label,
            };
            return data;
        }

        #endregion
    }
}
