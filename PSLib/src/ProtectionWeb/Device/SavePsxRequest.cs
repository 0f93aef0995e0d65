// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;
using Protection.Web.Interface.Enums;

namespace Obsaro.PSLib.ProtectionWeb.Device
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class SavePsxRequest : SessionRequest
    {
        [DataMember]
        public byte[] File { get; set; }

        [DataMember]
        public string DatabaseRelativePath { get; set; }

        [DataMember]
        public EConcurrencyStrategy ConcurrencyStrategy { get; set; }

        [DataMember]
        public bool ReturnPsxIfModified { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string UploadText { get; set; }

        [DataMember]
        public string DefaultRegulatoryCategoryCode { get; set; }

        [DataMember]
        public Guid AdminDbId { get; set; }

        [DataMember]
        public bool IsComplete { get; set; }
    }
}
