/*
 * Report record for a test plan under a relay, holding its dates, notes, status and the child
 * tests and test runs.
 */
using System;
using System.Collections.Generic;
using Obsaro.Infrastructure;
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Data
{
    public class TestPlan
    {
        /// <summary>
        /// Starts as NotRun with empty Tests and TestRuns lists, so callers can add children
        /// without null checks.
        /// </summary>
        public TestPlan()
        {
            this.Status = EPassFail.NotRun;
            this.Tests = new List<Test>();
            this.TestRuns = new List<TestRun>();
        }
      
        public int Id { get; set; }
        public int RelayId { get; set; } // PARENT
        public string Name { get; set; }
        public string Description { get; set; }

        public DateTime? LastRunDate { get; set; }
        public string LastRunBy { get; set; }

        public DateTime? NextTestDate { get; set; }
        
        public string Version { get; set; }

        public Byte[] OriginatorNotes { get; set; }
        public Byte[] UserNotes { get; set; }

        /// <summary>
        /// Status is the enum value. ReportStatus is a separate string and is not derived from
        /// Status here.
        /// </summary>
        public EPassFail Status { get; set; }
        
        public String ReportStatus { get; set; }
        public List<Test> Tests { get; set; }
        public List<TestRun> TestRuns { get; set; }
    }
}
