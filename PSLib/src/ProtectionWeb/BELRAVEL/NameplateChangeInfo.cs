// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    public class NameplateChangeInfo
    {
        [DataMember]
        public string AssetID { get; set; }

        [DataMember]
        public string AssetType { get; set; }

        [DataMember]
        public string SubStation { get; set; }

        [DataMember]
        public string User { get; set; }

        [DataMember]
        public DateTime ChangeDate { get; set; }

        [DataMember]
        public Change[] Changes { get; set; }

        [DataMember]
        public Guid DatabaseId { get; set; }
    }
}
