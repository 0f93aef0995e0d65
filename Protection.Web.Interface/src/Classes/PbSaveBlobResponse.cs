/*
 * Response returning a BlobId string for the saved blob.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbSaveBlobResponse : PbResponse
    {
        public string BlobId { get; set; }
    }
}
