// Service reference client written from the client's calls: the proxy of the work-order service over the endpoint named in the configuration.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL
{
    public class BELRAVELServiceClient : ClientBase<ISCEService>, ISCEService
    {
        public BELRAVELServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public BELRAVELServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public PWorkOrderStatus InitiateWorkOrderAction(PWebWorkOrder pWebWorkOrder)
        {
            return Channel.InitiateWorkOrderAction(pWebWorkOrder);
        }

        public PWorkOrderStatus CloseObsaroWorkOrderAction(PWebCloseWorkOrder pWebCloseWorkOrder)
        {
            return Channel.CloseObsaroWorkOrderAction(pWebCloseWorkOrder);
        }

        public PWebWorkOrderState[] GetActiveWorkOrders()
        {
            return Channel.GetActiveWorkOrders();
        }

        public PWorkOrderStatus UpdateMasterDataAsset(PWebMasterDataAsset[] pWebMasterDataAsset)
        {
            return Channel.UpdateMasterDataAsset(pWebMasterDataAsset);
        }

        public PWorkOrderStatus ProcessBELRAVELAspenStatus(BELRAVELAspenStatus belravelAspenStatus)
        {
            return Channel.ProcessBELRAVELAspenStatus(belravelAspenStatus);
        }

        public GetAssetResponse GetAllAssets()
        {
            return Channel.GetAllAssets();
        }

        public GetAssetResponse GetAsset(GetAssetRequest request)
        {
            return Channel.GetAsset(request);
        }

        public GetWorkOrdersResponse GetUserWorkOrders(GetUserWorkOrdersRequest request)
        {
            return Channel.GetUserWorkOrders(request);
        }

        public GetWorkOrdersResponse GetWorkOrders(GetWorkOrdersRequest request)
        {
            return Channel.GetWorkOrders(request);
        }

        public GetAspenStateResponse GetAllAspenState()
        {
            return Channel.GetAllAspenState();
        }

        public GetTransactionLogResponse GetTransactionLogs(GetTransactionLogRequest request)
        {
            return Channel.GetTransactionLogs(request);
        }

        public GetNameplateChangesResponse GetNameplateChanges(GetNameplateChangesRequest request)
        {
            return Channel.GetNameplateChanges(request);
        }

        public Response UpdateNameplateChanges(UpdateNameplateChangesRequest request)
        {
            return Channel.UpdateNameplateChanges(request);
        }

        public Response DeleteNameplateChanges(DeleteNameplateChangesRequest request)
        {
            return Channel.DeleteNameplateChanges(request);
        }
    }
}
