/*
 * Response carrying the downloaded file's contents as a raw byte array.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbDownloadFileResponse : PbResponse
    {
        public byte[] File { get; set; }
    }
}
