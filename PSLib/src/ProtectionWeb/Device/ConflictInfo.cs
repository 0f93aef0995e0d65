// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;
using Protection.Web.Interface.Enums;

namespace Obsaro.PSLib.ProtectionWeb.Device
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class ConflictInfo
    {
        [DataMember]
        public Guid DatabaseId { get; set; }

        [DataMember]
        public EObjectType ObjectType { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string ChangedTime { get; set; }
    }
}
