/*
 * One stored version of a device: its RLID, device id, formula error count, run dates, upload and
 * modification times, XML version, nameplate type, audit fields and a RowVersion byte array.
 */
using System;
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Model
{
    public class DeviceVersion
    {
        public Guid DeviceVersionId { get; set; }
        public long RLID { get; set; }
        public Guid PsxDeviceId { get; set; }
        public int NumberOfFormulaErrors { get; set; }
        public DateTime? LastTestRunDate { get; set; }
        public DateTime? LastCompliantRunDate { get; set; }
        /// <summary>
        /// PsxLastModified and PsxLastUploaded are non-nullable, unlike the two run dates.
        /// </summary>
        public DateTime PsxLastModified { get; set; }
        public DateTime PsxLastUploaded { get; set; }
        public int DeviceXmlVersion { get; set; }
        public string PrimaryNameplateType { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public byte[] RowVersion { get; set; }
    }
}
