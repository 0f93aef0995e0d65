/*
 * Response for a column change. The constructor starts FailedPbFileInfos as an empty list and
 * UploadPermitted as true, so both hold values until set otherwise.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class PbChangeDeviceColumnResponse : PbResponse
    {
        public PbChangeDeviceColumnResponse()
        {
            FailedPbFileInfos = new List<PbFileInfo>();
            UploadPermitted = true;
        }

        public List<PbFileInfo> FailedPbFileInfos { get; set; }

        public bool UploadPermitted { get; set; }
    }
}
