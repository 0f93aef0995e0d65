namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// The instrument list to retrieve from server
    /// </summary>
    public class PbGetInstrumentRequest : PbQueryRequest
    {
    }
}
