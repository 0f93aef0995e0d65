using System;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Download state of one device in a work order, on top of the base device info.
    /// </summary>
    public class PbWorkOrderDeviceStatus : PbDeviceInfo
    {
        public enum EDownloadStatus
        {
            /// <summary>
            /// The device's latest download is current, so no change has been made since.
            /// </summary>
            OK,
            /// <summary>
            /// device has never been downloaded to client
            /// </summary>
            Never_Downloaded,
            /// <summary>
            /// device has been changed/uploaded after latest download to client Psx
            /// </summary>
            Local_Out_of_Date
        };

        /// <summary>
        /// last date client exported psx
        /// </summary>
        public DateTime? DownloadDate;

        /// <summary>
        /// Read together with DownloadDate, which stays null when the status is Never_Downloaded.
        /// </summary>
        public EDownloadStatus DownloadStatus;
    }
}
