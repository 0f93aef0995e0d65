namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Response contains the minimum version the server will work with
    /// and the version the server is currently
    /// </summary>
    public class PbCheckClientServerVersionsResponse : PbResponse
    {
        /// <summary>
        /// Oldest client version the server still works with.
        /// </summary>
        public string ServerBackwardCompatibilityVersion;
        /// <summary>
        /// Version the server is running now.
        /// </summary>
        public string ServerCurrentVersion;
    }
}
