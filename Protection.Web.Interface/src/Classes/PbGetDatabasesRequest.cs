namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// The admin database to retrieve, defaults to root
    /// </summary>
    public class PbGetDatabasesRequest : PbRequest
    {
        /// <summary>
        /// True to force nonInterActive
        /// </summary>
        public bool IsNonInterActiveLookup { get; set; }

        /// <summary>
        /// Asks for a virtual database view.
        /// </summary>
        public bool IsVirtualDb { get; set; }
        /// <summary>
        /// Level of the database tree to return.
        /// </summary>
        public int DbLevel { get; set; }
        /// <summary>
        /// TierId, AssetId and Nodes narrow the lookup to part of the asset tree.
        /// </summary>
        public int TierId { get; set; }
        public int AssetId { get; set; }
        public string Nodes { get; set; }
    }
}
