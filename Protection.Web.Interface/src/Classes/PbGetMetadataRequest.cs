namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Server look in its metadata folder for a file named "SysAdmin_{8_Letter_DbId}.xml".  Server deserialize xml and return the object
    /// </summary>
    public class PbGetMetadataRequest : PbRequest
    {
    }
}
