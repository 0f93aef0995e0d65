// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class DatabaseInfo
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public PermissionInfo Permissions { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Level { get; set; }

        [DataMember]
        public Guid? ParentId { get; set; }

        [DataMember]
        public int NumberOfDevicesInDatabase { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
