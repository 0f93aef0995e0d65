namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// The newly created sub database
    /// </summary>
    public class PbCreateSubDatabaseResponse : PbResponse
    {
        /// <summary>
        /// Set when a database with this name already exists.
        /// </summary>
        public bool AlreadyExists;
        /// <summary>
        /// Set when the user is not allowed to create it.
        /// </summary>
        public bool NoPermission { get; set; }
        /// <summary>
        /// The database that was created.
        /// </summary>
        public PbDatabaseInfo DatabaseInfo;
    }
}
