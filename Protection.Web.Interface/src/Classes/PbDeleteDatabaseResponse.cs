namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// The deleted database
    /// </summary>
    public class PbDeleteDatabaseResponse : PbResponse
    {
    }
}
