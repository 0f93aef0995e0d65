/*
 * One upload or download log entry: history and database ids, database name, user, device
 * descriptors, the log time, the EUploadDownload direction and comments.
 */
using System;
using Protection.Web.Interface.Enums;

// ReSharper disable once CheckNamespace
namespace Protection.Web.Interface.Classes
{
    public class PbHistoryInfo
    {
        public Guid HistoryId { get; set; }
        public Guid DatabaseId { get; set; }
        public string DbName { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string DeviceName { get; set; }
        public string DeviceMfr { get; set; }
        public string AssetCode { get; set; }
        public string SerialNumber { get; set; }
        public string DeviceModel { get; set; }
        public string SpecialId { get; set; }
        /// <summary>
        /// LogDateTime is a non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime LogDateTime { get; set; }
        public EUploadDownload UpOrDown { get; set; }
        public string Comments { get; set; }
    }
}
