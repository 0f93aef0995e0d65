/*
 * Request carrying the new name and description for a database.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbUpdateDatabaseRequest : PbRequest
    {
        public string DatabaseName { get; set; }
        public string Description { get; set; }
    }
}
