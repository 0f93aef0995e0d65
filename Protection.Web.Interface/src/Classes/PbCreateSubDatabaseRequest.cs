/*
 * Request carrying the name and description for a new sub database.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbCreateSubDatabaseRequest : PbRequest
    {
        public string DatabaseName { get; set; }
        public string Description { get; set; }
    }
}
