// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    public class Change
    {
        [DataMember]
        public string NameplateField { get; set; }

        [DataMember]
        public string GoldValue { get; set; }

        [DataMember]
        public string UserValue { get; set; }
    }
}
