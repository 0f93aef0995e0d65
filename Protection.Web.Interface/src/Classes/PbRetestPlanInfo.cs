/*
 * One row of a retest plan listing: a plan and its device with location, company and device
 * descriptors, sort indexes, last run, last compliant and due dates, test interval in months and
 * an optional work order.
 */
using System;
using Protection.Web.Interface.Enums;

// ReSharper disable once CheckNamespace

namespace Protection.Web.Interface.Classes
{
    public class PbRetestPlanInfo
    {
        public int AlarmSortIndex { get; set; }
        public string Circuit { get; set; }
        public string Company { get; set; }
        public string ComplianceCategoryCode { get; set; }
        public string DeviceFunction { get; set; }
        public decimal DeviceID { get; set; }
        public string DeviceMfr { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceName { get; set; }
        public string Division { get; set; }
        public bool FailAfterCompliance { get; set; }
        /// <summary>
        /// LastCompliant, LastRunAny and TestDue are non-nullable, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime LastCompliant { get; set; }
        public DateTime LastRunAny { get; set; }
        public string Location { get; set; }
        public Guid PlanID { get; set; }
        public string PlanName { get; set; }
        public int PlanSortIndex { get; set; }
        public string Station { get; set; }
        public DateTime TestDue { get; set; }
        public int UserTestInterval_mo { get; set; }
        public int WarningSortIndex { get; set; }
        public Guid? WorkOrderID { get; set; }
        public string WorkOrderNumber { get; set; }
    }
}
