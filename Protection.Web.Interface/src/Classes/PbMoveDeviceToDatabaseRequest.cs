using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Server find nameplate DbId reference to TargetDatabaseId
    /// </summary>
    public class PbMoveDeviceToDatabaseRequest : PbRequest
    {
        /// <summary>
        /// Device to move.
        /// </summary>
        public decimal DeviceId { get; set; }

        /// <summary>
        /// The new db.
        /// </summary>
        public Guid TargetDatabaseId { get; set; }
        /// <summary>
        /// File name the device is stored under in the target database.
        /// </summary>
        public string FileName { get; set; }
    }
}
