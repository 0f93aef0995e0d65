// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    public class AspenStateInfo
    {
        [DataMember]
        public string AspenID { get; set; }

        [DataMember]
        public string Revision { get; set; }

        [DataMember]
        public string FileStatus { get; set; }

        [DataMember]
        public string CheckedOutBy { get; set; }

        [DataMember]
        public DateTime CheckedOutDate { get; set; }
    }
}
