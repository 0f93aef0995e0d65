// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    public class UpdateNameplateChangesRequest
    {
        [DataMember]
        public UpdateChangeSet[] Updates { get; set; }
    }
}
