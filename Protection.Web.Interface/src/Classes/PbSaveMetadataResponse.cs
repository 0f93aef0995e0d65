namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Database metadata
    /// </summary>
    public class PbSaveMetadataResponse : PbResponse
    {
    }
}
