namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// The history list to retrieve from server
    /// </summary>
    public class PbGetHistoryRequest : PbQueryRequest
    {
    }
}
