/*
 * Holds one device's identifiers (RLID, SSID, EXID, version and database Guids), its DeviceType
 * and its nameplate details, and returns a detail's Value when given its Code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Protection.Web.Interface.Enums;

// ReSharper disable once CheckNamespace
namespace Protection.Web.Interface.Classes
{
    public class Device
    {
        public long RLID;
        public long SSID;
        public long? EXID;
        public Guid? VersionId;
        public Guid? DbId;
        public List<NameplateDetail> NameplateDetails;
        public DeviceType DeviceType;

        /// <summary>
        /// Leaves NameplateDetails null, so it must be assigned before GetValue is called, or the
        /// lookup throws a NullReferenceException.
        /// </summary>
        public Device()
        {
            
        }

        /// <summary>
        /// When deviceType is omitted the device becomes a Relay; the nameplate list is stored as
        /// the same reference that was passed in.
        /// </summary>
        public Device(long id, long ssid, long? exid, Guid? versionId, Guid? dbId, List<NameplateDetail> npd, DeviceType deviceType = DeviceType.Relay)
        {
            RLID = id;
            SSID = ssid;
            EXID = exid;
            VersionId = versionId;
            DbId = dbId;
            NameplateDetails = npd;
            DeviceType = deviceType;
        }

        public string GetValue(string field)
        {
            // Takes the first detail whose Code equals field with ordinal, case-sensitive ==;
            // later duplicates are ignored, and no match returns null instead of throwing.
            var oDetail = NameplateDetails.FirstOrDefault(d => d.Code == field);
            if (oDetail == null)
            {
                return null;
            }
            return oDetail.Value;
        }
    }
}
