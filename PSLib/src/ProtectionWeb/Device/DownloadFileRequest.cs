// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Device
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class DownloadFileRequest : SessionRequest
    {
        [DataMember]
        public string Filename { get; set; }

        [DataMember]
        public string RelativePath { get; set; }
    }
}
