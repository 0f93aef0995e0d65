// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    public class AssetInfo
    {
        [DataMember]
        public string ACWireSize { get; set; }

        [DataMember]
        public string AmpereHour { get; set; }

        [DataMember]
        public string AspenId { get; set; }

        [DataMember]
        public string AssetId { get; set; }

        [DataMember]
        public string AutomationType { get; set; }

        [DataMember]
        public string BatteryType { get; set; }

        [DataMember]
        public string BatteryVoltage { get; set; }

        [DataMember]
        public string BreakerSize { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public string DCStationLoad { get; set; }

        [DataMember]
        public string DCWireSize { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string EquipmentStatus { get; set; }

        [DataMember]
        public string IPAddress { get; set; }

        [DataMember]
        public DateTime InServiceDate { get; set; }

        [DataMember]
        public string InputVAC { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string ManuSerialNumber { get; set; }

        [DataMember]
        public DateTime ManufacturerDate { get; set; }

        [DataMember]
        public string ManufacturerName { get; set; }

        [DataMember]
        public string MeasuringPoint { get; set; }

        [DataMember]
        public string ModelNumber { get; set; }

        [DataMember]
        public string OD43RevisionNo { get; set; }

        [DataMember]
        public string ObjectType { get; set; }

        [DataMember]
        public string PannelType { get; set; }

        [DataMember]
        public string Position { get; set; }

        [DataMember]
        public string RASID { get; set; }

        [DataMember]
        public string RelayCommunication { get; set; }

        [DataMember]
        public string RelayFirmware { get; set; }

        [DataMember]
        public string RelayPhase { get; set; }

        [DataMember]
        public string RelayRackNumber { get; set; }

        [DataMember]
        public string ReportBy { get; set; }

        [DataMember]
        public string SubstationName { get; set; }

        [DataMember]
        public string SystemVoltage { get; set; }

        [DataMember]
        public DateTime TestedDate { get; set; }
    }
}
