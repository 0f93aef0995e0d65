namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Lists the notifications of the current user.
    /// </summary>
    public class PbGetNotificationsRequest : PbRequest
    {
        /// <summary>
        /// Whether or not to display sent notifications vs. received notifications
        /// </summary>
        public bool Sent { get; set; }
    }
}
