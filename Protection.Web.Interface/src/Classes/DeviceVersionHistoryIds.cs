/*
 * Pairs a device version Guid with a flag telling whether that version is the active one.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class DeviceVersionHistoryIds
    {
        public Guid DeviceVersionId { get; set; }
        public bool IsActive { get; set; }
    }
}
