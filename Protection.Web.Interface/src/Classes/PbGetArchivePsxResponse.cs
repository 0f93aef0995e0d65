/*
 * Response reusing PbGetPsxResponse unchanged, so it also carries a BlobId string.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbGetArchivePsxResponse : PbGetPsxResponse
    {
    }
}
