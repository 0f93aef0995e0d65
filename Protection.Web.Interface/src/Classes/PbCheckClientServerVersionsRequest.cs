namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Sends the client's server version limits so the server can compare them with its own.
    /// </summary>
    public class PbCheckClientServerVersionsRequest : PbRequest
    {
        /// <summary>
        /// Lowest server version client is compatible with
        /// </summary>
        public string ClientMinServerVersion { get; set; }

        /// <summary>
        /// Server version known to client
        /// </summary>
        public string ClientExpectedServerVersion { get; set; }
    }
}
