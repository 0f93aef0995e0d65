namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Check if server is alive
    /// </summary>
    public class PbCheckConnectionRequest : PbRequest
    {
    }
}
