/*
 * Holds one result row of a test. Expected, actual, allowed deviations and error are stored as
 * ready-made strings, so the report prints them unchanged. The instrument and firmware fields
 * describe what the result was taken with, and TimeStamp is nullable.
 */
using System;

namespace Obsaro.Reporting.Services.Data
{
    internal class TestResult
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public DateTime? TimeStamp { get; set; }
        public string Expected { get; set; }
        public string PostiveDeviationAllowed { get; set; }
        public string NegativeDeviationAllowed { get; set; }
        public string Actual { get; set; }
        public string ErrorPercentage { get; set; }
        public bool Passed { get; set; }
        public string Label { get; set; }
        public string ResultInstrumentCalibrationDate { get; set; }
        public string ResultInstrumentSerialNumber { get; set; }
        public string ResultRelayFirmwareVersion { get; set; }
    }
}
