/*
 * Flat record of one auxiliary timer's settings and outcome, with its expected time, tolerances,
 * start state and stop event held as display strings. ReportData.AddTestAuxTimer files each one
 * under its TestId. Passed is the only boolean field.
 */
using System;

namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Capture aux Timer information
    /// </summary>
    public class TestAuxTimer : TestDataBase
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public int TestPointIndex { get; set; }
        public int Index { get; set; }
        public string Label { get; set; }
        public string Mode { get; set; }
        public string ExpectedTime { get; set; }
        public string Expected { get; set; }
        public string ToleranceMinus { get; set; }
        public string TolerancePlus { get; set; }
        public string ToleranceType { get; set; }
        public string ErrorDeviation { get; set; }
        public string Severity { get; set; }
        public string StartStateLabel { get; set; }
        public string StopEventInput { get; set; }
        public string StopEventCondition { get; set; }
        public string Result { get; set; }
        public bool Passed { get; set; }
    }
}
