namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Devices from server
    /// </summary>
    public class PbQueryResponse : PbResponse
    {
        /// <summary>
        /// The start page response
        /// </summary>
        public int PageStart { get; set; }

        /// <summary>
        /// The page response
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// The total size of all devices in folder response
        /// </summary>
        public int TotalSize { get; set; }
    }
}
