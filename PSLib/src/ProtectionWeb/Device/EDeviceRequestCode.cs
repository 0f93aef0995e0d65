// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Device
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public enum EDeviceRequestCode
    {
        [EnumMember]
        ClientFileMissing,
    }
}
