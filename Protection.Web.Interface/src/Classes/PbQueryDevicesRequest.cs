namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// The active device list to retrieve from server
    /// </summary>
    public class PbQueryDevicesRequest : PbQueryRequest
    {
        /// <summary>
        /// True to include devices in all sub-folders
        /// </summary>
        public bool IncludeSubFoldersField;
    }
}
