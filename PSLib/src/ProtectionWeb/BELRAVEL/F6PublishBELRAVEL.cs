namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BELRAVELAssetPublish", Namespace="http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    public class BELRAVELAssetPublish : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string assetIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string equipmentStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string objectTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aspenIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aspenIDRevisionNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string substationNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string equipmentDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string systemVoltageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string positionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string manufacturerNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modelNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string manuSerialNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string manufacturerDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string testedDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string inServiceDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string reportByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string relayPhaseField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string automationTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string valuationCodeGroupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string valuationCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string relayCommunicationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string rASIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string iPAddressField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string relayRackNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string relayFirmwareField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string locationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string commentsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string batteryVoltageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string breakerSizeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ampereHourField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string panelTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string batteryTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dCStationLoadField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dCWireSizeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string numberOfChargerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string measuringPointField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string functionalLocationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string inputVACField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aCWireSizeField;
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AssetID {
            get {
                return this.assetIDField;
            }
            set {
                if (!object.ReferenceEquals(this.assetIDField, value)) {
                    this.assetIDField = value;
                    this.RaisePropertyChanged("AssetID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EquipmentStatus {
            get {
                return this.equipmentStatusField;
            }
            set {
                if (!object.ReferenceEquals(this.equipmentStatusField, value)) {
                    this.equipmentStatusField = value;
                    this.RaisePropertyChanged("EquipmentStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectType {
            get {
                return this.objectTypeField;
            }
            set {
                if (!object.ReferenceEquals(this.objectTypeField, value)) {
                    this.objectTypeField = value;
                    this.RaisePropertyChanged("ObjectType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string AspenID {
            get {
                return this.aspenIDField;
            }
            set {
                if (!object.ReferenceEquals(this.aspenIDField, value)) {
                    this.aspenIDField = value;
                    this.RaisePropertyChanged("AspenID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string AspenIDRevisionNo {
            get {
                return this.aspenIDRevisionNoField;
            }
            set {
                if (!object.ReferenceEquals(this.aspenIDRevisionNoField, value)) {
                    this.aspenIDRevisionNoField = value;
                    this.RaisePropertyChanged("AspenIDRevisionNo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string SubstationName {
            get {
                return this.substationNameField;
            }
            set {
                if (!object.ReferenceEquals(this.substationNameField, value)) {
                    this.substationNameField = value;
                    this.RaisePropertyChanged("SubstationName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string EquipmentDescription {
            get {
                return this.equipmentDescriptionField;
            }
            set {
                if (!object.ReferenceEquals(this.equipmentDescriptionField, value)) {
                    this.equipmentDescriptionField = value;
                    this.RaisePropertyChanged("EquipmentDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string SystemVoltage {
            get {
                return this.systemVoltageField;
            }
            set {
                if (!object.ReferenceEquals(this.systemVoltageField, value)) {
                    this.systemVoltageField = value;
                    this.RaisePropertyChanged("SystemVoltage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string Position {
            get {
                return this.positionField;
            }
            set {
                if (!object.ReferenceEquals(this.positionField, value)) {
                    this.positionField = value;
                    this.RaisePropertyChanged("Position");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string ManufacturerName {
            get {
                return this.manufacturerNameField;
            }
            set {
                if (!object.ReferenceEquals(this.manufacturerNameField, value)) {
                    this.manufacturerNameField = value;
                    this.RaisePropertyChanged("ManufacturerName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string ModelNumber {
            get {
                return this.modelNumberField;
            }
            set {
                if (!object.ReferenceEquals(this.modelNumberField, value)) {
                    this.modelNumberField = value;
                    this.RaisePropertyChanged("ModelNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string ManuSerialNumber {
            get {
                return this.manuSerialNumberField;
            }
            set {
                if (!object.ReferenceEquals(this.manuSerialNumberField, value)) {
                    this.manuSerialNumberField = value;
                    this.RaisePropertyChanged("ManuSerialNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string ManufacturerDate {
            get {
                return this.manufacturerDateField;
            }
            set {
                if (!object.ReferenceEquals(this.manufacturerDateField, value)) {
                    this.manufacturerDateField = value;
                    this.RaisePropertyChanged("ManufacturerDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string TestedDate {
            get {
                return this.testedDateField;
            }
            set {
                if (!object.ReferenceEquals(this.testedDateField, value)) {
                    this.testedDateField = value;
                    this.RaisePropertyChanged("TestedDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string InServiceDate {
            get {
                return this.inServiceDateField;
            }
            set {
                if (!object.ReferenceEquals(this.inServiceDateField, value)) {
                    this.inServiceDateField = value;
                    this.RaisePropertyChanged("InServiceDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string ReportBy {
            get {
                return this.reportByField;
            }
            set {
                if (!object.ReferenceEquals(this.reportByField, value)) {
                    this.reportByField = value;
                    this.RaisePropertyChanged("ReportBy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string RelayPhase {
            get {
                return this.relayPhaseField;
            }
            set {
                if (!object.ReferenceEquals(this.relayPhaseField, value)) {
                    this.relayPhaseField = value;
                    this.RaisePropertyChanged("RelayPhase");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string AutomationType {
            get {
                return this.automationTypeField;
            }
            set {
                if (!object.ReferenceEquals(this.automationTypeField, value)) {
                    this.automationTypeField = value;
                    this.RaisePropertyChanged("AutomationType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string ValuationCodeGroup {
            get {
                return this.valuationCodeGroupField;
            }
            set {
                if (!object.ReferenceEquals(this.valuationCodeGroupField, value)) {
                    this.valuationCodeGroupField = value;
                    this.RaisePropertyChanged("ValuationCodeGroup");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string ValuationCode {
            get {
                return this.valuationCodeField;
            }
            set {
                if (!object.ReferenceEquals(this.valuationCodeField, value)) {
                    this.valuationCodeField = value;
                    this.RaisePropertyChanged("ValuationCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string RelayCommunication {
            get {
                return this.relayCommunicationField;
            }
            set {
                if (!object.ReferenceEquals(this.relayCommunicationField, value)) {
                    this.relayCommunicationField = value;
                    this.RaisePropertyChanged("RelayCommunication");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string RASID {
            get {
                return this.rASIDField;
            }
            set {
                if (!object.ReferenceEquals(this.rASIDField, value)) {
                    this.rASIDField = value;
                    this.RaisePropertyChanged("RASID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                if (!object.ReferenceEquals(this.iPAddressField, value)) {
                    this.iPAddressField = value;
                    this.RaisePropertyChanged("IPAddress");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string RelayRackNumber {
            get {
                return this.relayRackNumberField;
            }
            set {
                if (!object.ReferenceEquals(this.relayRackNumberField, value)) {
                    this.relayRackNumberField = value;
                    this.RaisePropertyChanged("RelayRackNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string RelayFirmware {
            get {
                return this.relayFirmwareField;
            }
            set {
                if (!object.ReferenceEquals(this.relayFirmwareField, value)) {
                    this.relayFirmwareField = value;
                    this.RaisePropertyChanged("RelayFirmware");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string Location {
            get {
                return this.locationField;
            }
            set {
                if (!object.ReferenceEquals(this.locationField, value)) {
                    this.locationField = value;
                    this.RaisePropertyChanged("Location");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string Comments {
            get {
                return this.commentsField;
            }
            set {
                if (!object.ReferenceEquals(this.commentsField, value)) {
                    this.commentsField = value;
                    this.RaisePropertyChanged("Comments");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public string BatteryVoltage {
            get {
                return this.batteryVoltageField;
            }
            set {
                if (!object.ReferenceEquals(this.batteryVoltageField, value)) {
                    this.batteryVoltageField = value;
                    this.RaisePropertyChanged("BatteryVoltage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string BreakerSize {
            get {
                return this.breakerSizeField;
            }
            set {
                if (!object.ReferenceEquals(this.breakerSizeField, value)) {
                    this.breakerSizeField = value;
                    this.RaisePropertyChanged("BreakerSize");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string AmpereHour {
            get {
                return this.ampereHourField;
            }
            set {
                if (!object.ReferenceEquals(this.ampereHourField, value)) {
                    this.ampereHourField = value;
                    this.RaisePropertyChanged("AmpereHour");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public string PanelType {
            get {
                return this.panelTypeField;
            }
            set {
                if (!object.ReferenceEquals(this.panelTypeField, value)) {
                    this.panelTypeField = value;
                    this.RaisePropertyChanged("PanelType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public string BatteryType {
            get {
                return this.batteryTypeField;
            }
            set {
                if (!object.ReferenceEquals(this.batteryTypeField, value)) {
                    this.batteryTypeField = value;
                    this.RaisePropertyChanged("BatteryType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public string DCStationLoad {
            get {
                return this.dCStationLoadField;
            }
            set {
                if (!object.ReferenceEquals(this.dCStationLoadField, value)) {
                    this.dCStationLoadField = value;
                    this.RaisePropertyChanged("DCStationLoad");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public string DCWireSize {
            get {
                return this.dCWireSizeField;
            }
            set {
                if (!object.ReferenceEquals(this.dCWireSizeField, value)) {
                    this.dCWireSizeField = value;
                    this.RaisePropertyChanged("DCWireSize");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public string NumberOfCharger {
            get {
                return this.numberOfChargerField;
            }
            set {
                if (!object.ReferenceEquals(this.numberOfChargerField, value)) {
                    this.numberOfChargerField = value;
                    this.RaisePropertyChanged("NumberOfCharger");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public string MeasuringPoint {
            get {
                return this.measuringPointField;
            }
            set {
                if (!object.ReferenceEquals(this.measuringPointField, value)) {
                    this.measuringPointField = value;
                    this.RaisePropertyChanged("MeasuringPoint");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public string FunctionalLocation {
            get {
                return this.functionalLocationField;
            }
            set {
                if (!object.ReferenceEquals(this.functionalLocationField, value)) {
                    this.functionalLocationField = value;
                    this.RaisePropertyChanged("FunctionalLocation");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public string InputVAC {
            get {
                return this.inputVACField;
            }
            set {
                if (!object.ReferenceEquals(this.inputVACField, value)) {
                    this.inputVACField = value;
                    this.RaisePropertyChanged("InputVAC");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public string ACWireSize {
            get {
                return this.aCWireSizeField;
            }
            set {
                if (!object.ReferenceEquals(this.aCWireSizeField, value)) {
                    this.aCWireSizeField = value;
                    this.RaisePropertyChanged("ACWireSize");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BELRAVELAspenStatus", Namespace="http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    public class BELRAVELAspenStatus : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string aspenIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string checkedOutByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string lastCheckedOutDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fileStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string revisionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string requestDateField;
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AspenID {
            get {
                return this.aspenIDField;
            }
            set {
                if (!object.ReferenceEquals(this.aspenIDField, value)) {
                    this.aspenIDField = value;
                    this.RaisePropertyChanged("AspenID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CheckedOutBy {
            get {
                return this.checkedOutByField;
            }
            set {
                if (!object.ReferenceEquals(this.checkedOutByField, value)) {
                    this.checkedOutByField = value;
                    this.RaisePropertyChanged("CheckedOutBy");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastCheckedOutDate {
            get {
                return this.lastCheckedOutDateField;
            }
            set {
                if (!object.ReferenceEquals(this.lastCheckedOutDateField, value)) {
                    this.lastCheckedOutDateField = value;
                    this.RaisePropertyChanged("LastCheckedOutDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string FileStatus {
            get {
                return this.fileStatusField;
            }
            set {
                if (!object.ReferenceEquals(this.fileStatusField, value)) {
                    this.fileStatusField = value;
                    this.RaisePropertyChanged("FileStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Revision {
            get {
                return this.revisionField;
            }
            set {
                if (!object.ReferenceEquals(this.revisionField, value)) {
                    this.revisionField = value;
                    this.RaisePropertyChanged("Revision");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string RequestDate {
            get {
                return this.requestDateField;
            }
            set {
                if (!object.ReferenceEquals(this.requestDateField, value)) {
                    this.requestDateField = value;
                    this.RaisePropertyChanged("RequestDate");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAssetResponse", Namespace="http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    public class GetAssetResponse : Response {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AssetInfo[] assetsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AssetInfo[] Assets {
            get {
                return this.assetsField;
            }
            set {
                if (!object.ReferenceEquals(this.assetsField, value)) {
                    this.assetsField = value;
                    this.RaisePropertyChanged("Assets");
                }
            }
        }
    }
}
