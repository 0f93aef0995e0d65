// Service reference client written from the client's calls: the proxy of the work-order service over the endpoint named in the configuration.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Obsaro.PSLib.IO;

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
            using (new NoSynchronizationContextScope())
            {
                return Channel.InitiateWorkOrderAction(pWebWorkOrder);
            }
        }

        public PWorkOrderStatus CloseObsaroWorkOrderAction(PWebCloseWorkOrder pWebCloseWorkOrder)
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.CloseObsaroWorkOrderAction(pWebCloseWorkOrder);
            }
        }

        public PWebWorkOrderState[] GetActiveWorkOrders()
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.GetActiveWorkOrders();
            }
        }

        public PWorkOrderStatus UpdateMasterDataAsset(PWebMasterDataAsset[] pWebMasterDataAsset)
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.UpdateMasterDataAsset(pWebMasterDataAsset);
            }
        }

        public PWorkOrderStatus ProcessBELRAVELAspenStatus(BELRAVELAspenStatus belravelAspenStatus)
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.ProcessBELRAVELAspenStatus(belravelAspenStatus);
            }
        }

        public GetAssetResponse GetAllAssets()
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.GetAllAssets();
            }
        }

        public GetAssetResponse GetAsset(GetAssetRequest request)
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.GetAsset(request);
            }
        }

        public GetWorkOrdersResponse GetUserWorkOrders(GetUserWorkOrdersRequest request)
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.GetUserWorkOrders(request);
            }
        }

        public GetWorkOrdersResponse GetWorkOrders(GetWorkOrdersRequest request)
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.GetWorkOrders(request);
            }
        }

        public GetAspenStateResponse GetAllAspenState()
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.GetAllAspenState();
            }
        }

        public GetTransactionLogResponse GetTransactionLogs(GetTransactionLogRequest request)
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.GetTransactionLogs(request);
            }
        }

        public GetNameplateChangesResponse GetNameplateChanges(GetNameplateChangesRequest request)
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.GetNameplateChanges(request);
            }
        }

        public Response UpdateNameplateChanges(UpdateNameplateChangesRequest request)
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.UpdateNameplateChanges(request);
            }
        }

        public Response DeleteNameplateChanges(DeleteNameplateChangesRequest request)
        {
            using (new NoSynchronizationContextScope())
            {
                return Channel.DeleteNameplateChanges(request);
            }
        }
    }
}
