// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Device
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class MoveDeviceToDatabaseRequest : SessionRequest
    {
        [DataMember]
        public Guid TargetDatabaseId { get; set; }

        [DataMember]
        public Guid DeviceId { get; set; }
    }
}
