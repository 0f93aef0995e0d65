namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    /// <summary>
    /// BELRAVELService Component
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProtectionWeb.BELRAVEL.ISCEService")]
    public interface ISCEService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/InitiateWorkOrderAction", ReplyAction="http://tempuri.org/ISCEService/InitiateWorkOrderActionResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.PWorkOrderStatus InitiateWorkOrderAction(Obsaro.PSLib.ProtectionWeb.BELRAVEL.PWebWorkOrder pWebWorkOrder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/CloseObsaroWorkOrderAction", ReplyAction="http://tempuri.org/ISCEService/CloseObsaroWorkOrderActionResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.PWorkOrderStatus CloseObsaroWorkOrderAction(Obsaro.PSLib.ProtectionWeb.BELRAVEL.PWebCloseWorkOrder pWebCloseWorkOrder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/GetActiveWorkOrders", ReplyAction="http://tempuri.org/ISCEService/GetActiveWorkOrdersResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.PWebWorkOrderState[] GetActiveWorkOrders();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/UpdateMasterDataAsset", ReplyAction="http://tempuri.org/ISCEService/UpdateMasterDataAssetResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.PWorkOrderStatus UpdateMasterDataAsset(Obsaro.PSLib.ProtectionWeb.BELRAVEL.PWebMasterDataAsset[] pWebMasterDataAsset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/ProcessBELRAVELAspenStatus", ReplyAction="http://tempuri.org/ISCEService/ProcessBELRAVELAspenStatusResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.PWorkOrderStatus ProcessBELRAVELAspenStatus(Obsaro.PSLib.ProtectionWeb.BELRAVEL.BELRAVELAspenStatus belravelAspenStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/GetAllAssets", ReplyAction="http://tempuri.org/ISCEService/GetAllAssetsResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetAssetResponse GetAllAssets();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/GetAsset", ReplyAction="http://tempuri.org/ISCEService/GetAssetResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetAssetResponse GetAsset(Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetAssetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/GetUserWorkOrders", ReplyAction="http://tempuri.org/ISCEService/GetUserWorkOrdersResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetWorkOrdersResponse GetUserWorkOrders(Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetUserWorkOrdersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/GetWorkOrders", ReplyAction="http://tempuri.org/ISCEService/GetWorkOrdersResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetWorkOrdersResponse GetWorkOrders(Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetWorkOrdersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/GetAllAspenState", ReplyAction="http://tempuri.org/ISCEService/GetAllAspenStateResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetAspenStateResponse GetAllAspenState();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/GetTransactionLogs", ReplyAction="http://tempuri.org/ISCEService/GetTransactionLogsResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetTransactionLogResponse GetTransactionLogs(Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetTransactionLogRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/GetNameplateChanges", ReplyAction="http://tempuri.org/ISCEService/GetNameplateChangesResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetNameplateChangesResponse GetNameplateChanges(Obsaro.PSLib.ProtectionWeb.BELRAVEL.GetNameplateChangesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/UpdateNameplateChanges", ReplyAction="http://tempuri.org/ISCEService/UpdateNameplateChangesResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.Response UpdateNameplateChanges(Obsaro.PSLib.ProtectionWeb.BELRAVEL.UpdateNameplateChangesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISCEService/DeleteNameplateChanges", ReplyAction="http://tempuri.org/ISCEService/DeleteNameplateChangesResponse")]
        Obsaro.PSLib.ProtectionWeb.BELRAVEL.Response DeleteNameplateChanges(Obsaro.PSLib.ProtectionWeb.BELRAVEL.DeleteNameplateChangesRequest request);
    }
    
    /// <summary>
    /// WorkOrderState
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkOrderState", Namespace="http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum WorkOrderState {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed = 1,
    }
}
