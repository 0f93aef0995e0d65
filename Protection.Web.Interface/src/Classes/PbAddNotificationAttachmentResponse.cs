namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Response for add notification attachment request
    /// </summary>
    public class PbAddNotificationAttachmentResponse : PbResponse
    {
        /// <summary>
        /// For easy display, pass back max attachment size
        /// </summary>
        public int AttachMaxSizeMB { get; set; }
    }
}
