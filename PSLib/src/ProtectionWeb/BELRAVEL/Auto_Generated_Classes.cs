namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL
{

    [System.Runtime.Serialization.DataContractAttribute(Name="PWebWorkOrderState", Namespace="http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PWebWorkOrder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SAPWorkOrder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELRAVELNewInstallEquipmentInformation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PWorkOrderStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PWebCloseWorkOrder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELRAVELWorkOrder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SCEW2AssetMeasurementDocuments))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELRAVELWorkOrderCloseAndCreate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELRAVELNotificationCreate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PWebWorkOrderState[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WorkOrderState))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PWebMasterDataAsset[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PWebMasterDataAsset))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELRAVELAssetPublish))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BELRAVELAspenStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetAssetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Response))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssetInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssetInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetAssetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetUserWorkOrdersRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetWorkOrdersResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WorkOrderInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WorkOrderInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetWorkOrdersRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetAspenStateResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AspenStateInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AspenStateInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetTransactionLogRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetTransactionLogResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TransactionLogInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TransactionLogInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetNameplateChangesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetNameplateChangesResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NameplateChangeInfo[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NameplateChangeInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Change[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Change))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateNameplateChangesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateChangeSet[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateChangeSet))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DeleteNameplateChangesRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Guid[]))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class PWebWorkOrderState : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WorkOrderState WorkOrderStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PWebWorkOrder PWebWorkOrderField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShortTextField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private object ContextObjectField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkOrderState WorkOrderState
        {
            get
            {
                return this.WorkOrderStateField;
            }
            set
            {
                if ((this.WorkOrderStateField.Equals(value) != true))
                {
                    this.WorkOrderStateField = value;
                    this.RaisePropertyChanged("WorkOrderState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public PWebWorkOrder PWebWorkOrder
        {
            get
            {
                return this.PWebWorkOrderField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PWebWorkOrderField, value) != true))
                {
                    this.PWebWorkOrderField = value;
                    this.RaisePropertyChanged("PWebWorkOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string ShortText
        {
            get
            {
                return this.ShortTextField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ShortTextField, value) != true))
                {
                    this.ShortTextField = value;
                    this.RaisePropertyChanged("ShortText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public object ContextObject
        {
            get
            {
                return this.ContextObjectField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ContextObjectField, value) != true))
                {
                    this.ContextObjectField = value;
                    this.RaisePropertyChanged("ContextObject");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PWebMasterDataAsset", Namespace="http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class PWebMasterDataAsset : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessIndicatorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectTypeFlagField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TestResultsIndicatorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BELRAVELAssetPublish BELRAVELAssetPublishField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessIndicator
        {
            get
            {
                return this.ProcessIndicatorField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ProcessIndicatorField, value) != true))
                {
                    this.ProcessIndicatorField = value;
                    this.RaisePropertyChanged("ProcessIndicator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Action
        {
            get
            {
                return this.ActionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ActionField, value) != true))
                {
                    this.ActionField = value;
                    this.RaisePropertyChanged("Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string ObjectTypeFlag
        {
            get
            {
                return this.ObjectTypeFlagField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ObjectTypeFlagField, value) != true))
                {
                    this.ObjectTypeFlagField = value;
                    this.RaisePropertyChanged("ObjectTypeFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string TestResultsIndicator
        {
            get
            {
                return this.TestResultsIndicatorField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TestResultsIndicatorField, value) != true))
                {
                    this.TestResultsIndicatorField = value;
                    this.RaisePropertyChanged("TestResultsIndicator");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public BELRAVELAssetPublish BELRAVELAssetPublish
        {
            get
            {
                return this.BELRAVELAssetPublishField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BELRAVELAssetPublishField, value) != true))
                {
                    this.BELRAVELAssetPublishField = value;
                    this.RaisePropertyChanged("BELRAVELAssetPublish");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
