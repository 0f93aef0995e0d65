namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Response to client (standard)
    /// </summary>
    public class PbUpdateWorkOrderResponse : PbResponse
    {
    }
}
