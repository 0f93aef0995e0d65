namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// The updated database
    /// </summary>
    public class PbUpdateDatabaseResponse : PbResponse
    {
    }
}
