// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class DeviceSettingsInfo
    {
        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string Division { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string Station { get; set; }

        [DataMember]
        public string Circuit { get; set; }

        [DataMember]
        public string DeviceName { get; set; }

        [DataMember]
        public string DeviceMfr { get; set; }

        [DataMember]
        public string DeviceModel { get; set; }

        [DataMember]
        public string FirmwareVersion { get; set; }

        [DataMember]
        public string DeviceFunction { get; set; }

        [DataMember]
        public string GroupNumber { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string StringValue { get; set; }

        [DataMember]
        public double? NumericValue { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
