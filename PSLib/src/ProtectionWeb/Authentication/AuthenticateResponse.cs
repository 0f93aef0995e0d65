// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Authentication
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class AuthenticateResponse : Response
    {
        [DataMember]
        public byte[] SessionToken { get; set; }

        [DataMember]
        public Guid UserId { get; set; }

        [DataMember]
        public bool HasAnyDbPermission { get; set; }

        [DataMember]
        public string UserTypeCode { get; set; }

        [DataMember]
        public string ServerCurrentVersion { get; set; }

        [DataMember]
        public string ServerBackwardCompatibilityVersion { get; set; }
    }
}
