// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class PWebQuery
    {
        [DataMember]
        public string Column { get; set; }

        [DataMember]
        public string Operator { get; set; }

        [DataMember]
        public string Target { get; set; }

        [DataMember]
        public bool IgnoreCase { get; set; }
    }
}
