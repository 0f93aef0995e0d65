/*
 * Response whose constructor sets IsDeviceMoved to false, so it reads false unless set true;
 * UploadInfo stays null unless assigned.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbMoveDeviceToDatabaseResponse : PbResponse
    {
        public PbMoveDeviceToDatabaseResponse()
        {
            IsDeviceMoved = false;
        }

        public bool IsDeviceMoved { get; set; }

        public PbUploadInfo UploadInfo { get; set; }
    }
}
