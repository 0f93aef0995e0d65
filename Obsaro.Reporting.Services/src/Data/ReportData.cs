/*
 * Holds the report parameters together with one list for each kind of report record, from relays
 * and plans down to sense, image and state-detail rows. The constructor creates every list empty,
 * so callers can add to any collection straight away. The public setters still let a caller
 * replace any list, including with null.
 */
using System.Collections.Generic;

namespace Obsaro.Reporting.Services.Data
{
    internal class ReportData
    {
        /// <summary>
        /// The parameters object is stored as given, with no null check and no copy made here.
        /// </summary>
        public ReportData(ReportParameters parameters)
        {
            this.Parameters = parameters;
            this.Relays = new List<Relay>();
            this.TestPlans = new List<TestPlan>();
            this.Tests = new List<Test>();
            this.TestResults = new List<TestResult>();
            this.TestSettings = new List<TestSetting>();
            this.TestConditions = new List<TestCondition>();
            this.TestImages = new List<TestImage>();
            this.TestSenses = new List<TestSense>();
            this.TestRelaySettings = new List<TestRelaySetting>();
            this.TestStateDetails = new List<TestStateDetails>();
            this.TestPlaybackStateDetails = new List<TestPlaybackStateDetails>();
        }

        public ReportParameters Parameters { get; set; }
        public List<Relay> Relays { get; set; }
        public List<TestPlan> TestPlans { get; set; }
        public List<Test> Tests { get; set; }
        public List<TestResult> TestResults { get; set; }
        public List<TestSetting> TestSettings { get; set; }
        public List<TestCondition> TestConditions { get; set; }
        public List<TestImage> TestImages { get; set; }
        public List<TestSense> TestSenses { get; set; }
        public List<TestRelaySetting> TestRelaySettings { get; set; }
        public List<TestStateDetails> TestStateDetails { get; set; }
        public List<TestPlaybackStateDetails> TestPlaybackStateDetails { get; set; }
    }
}
