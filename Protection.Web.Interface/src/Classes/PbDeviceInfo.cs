/*
 * Summarises one device inside a database: its id, nullable UTC timestamps for modification,
 * upload, runs, next due test and creation, formula error and plan counts, and nested lists of
 * test plans and nameplate details.
 */
using System;
using System.Collections.Generic;
using Protection.Web.Interface.Enums;

// ReSharper disable once CheckNamespace

namespace Protection.Web.Interface.Classes
{
    public class PbDeviceInfo
    {
        public Guid DatabaseId { get; set; }
        public decimal DeviceId { get; set; }
        public DateTime? LastModified_utc { get; set; }
        public DateTime? LastUploaded_utc { get; set; }
        public DateTime? LastAnyRun_utc { get; set; }
        public DateTime? LastCompliantRun_utc { get; set; }
        public DateTime? NextTestDue_utc { get; set; }
        public DateTime? Created_utc { get; set; }
        public string CreatedBy { get; set; }
        public int? DeviceXmlVersion { get; set; }
        /// <summary>
        /// PlanCount is stored on its own and is not derived from TestPlans.Count.
        /// </summary>
        public int PlanCount { get; set; }
        public int NumberOfFormulaErrors { get; set; }
        public List<PbTestPlanInfo> TestPlans { get; set; }
        public List<PbNameplateDetailInfo> NameplateDetails { get; set; }
        public decimal DeviceType { get; set; }              // Used locally to determine device type (IED, SOLIDSTATE_RELAY, etc)
        public string PWebFolder { get; set; }                // Used locally to determine folder
    }
}
