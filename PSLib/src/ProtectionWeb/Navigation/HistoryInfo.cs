// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class HistoryInfo
    {
        [DataMember]
        public DateTime LogDateTime { get; set; }

        [DataMember]
        public EUpOrDown UpOrDown { get; set; }

        [DataMember]
        public string DatabaseName { get; set; }

        [DataMember]
        public string DeviceName { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string DeviceMfr { get; set; }

        [DataMember]
        public string DeviceModel { get; set; }

        [DataMember]
        public string AssetCode { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public string SpecialId { get; set; }

        [DataMember]
        public string Comments { get; set; }
    }
}
