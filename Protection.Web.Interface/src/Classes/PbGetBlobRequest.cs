/*
 * Request naming the blob to fetch by its string BlobId.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbGetBlobRequest : PbRequest
    {
        public string BlobId { get; set; }
    }
}
