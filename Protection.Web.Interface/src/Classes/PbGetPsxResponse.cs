/*
 * Response returning only a BlobId string, not the content itself.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbGetPsxResponse : PbResponse
    {
        public string BlobId { get; set; }
    }
}
