// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class InstrumentInfo
    {
        [DataMember]
        public Guid[] InstrumentIdList { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public string CpuId { get; set; }

        [DataMember]
        public string ModelType { get; set; }

        [DataMember]
        public string CalibrationDate { get; set; }

        [DataMember]
        public string FirmwareBuild { get; set; }

        [DataMember]
        public string MarketingId { get; set; }

        [DataMember]
        public long Options { get; set; }

        [DataMember]
        public int SVCapability { get; set; }

        [DataMember]
        public string Boards { get; set; }

        [DataMember]
        public string LastOperator { get; set; }

        [DataMember]
        public DateTime? LastUsedDate { get; set; }
    }
}
