// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Device
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class UploadFileRequest : SessionRequest
    {
        [DataMember]
        public string Filename { get; set; }

        [DataMember]
        public byte[] File { get; set; }

        [DataMember]
        public string RelativePath { get; set; }
    }
}
