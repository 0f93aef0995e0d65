/*
 * The XML body of one device version, keyed by DeviceVersionId, with audit fields and a RowVersion
 * byte array.
 */
using System;

namespace Protection.Web.Interface.Model
{
    public class DeviceXml
    {
        public Guid DeviceVersionId { get; set; }
        public string Xml { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public byte[] RowVersion { get; set; }
    }
}
