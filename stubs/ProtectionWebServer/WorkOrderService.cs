// Stand-in for the utility's work-order service (ISCEService, reached at URL/Obsaro.ProtectionWeb.Service.BELRAVELService.svc):
// keeps the work orders it is given, answers the active ones.
using System;
using System.Linq;
using System.ServiceModel;
using Obsaro.PSLib.ProtectionWeb.BELRAVEL;

namespace ProtectionWebServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WorkOrderService : ISCEService
    {
        private const string NOT_KEPT = "Not kept by this service";
        private readonly PWebStore m_oStore;

        public WorkOrderService(PWebStore oStore)
        {
            m_oStore = oStore;
        }

        private static PWorkOrderStatus Refuse(string sCode)
        {
            return new PWorkOrderStatus { Success = false, ErrorCodes = new[] { sCode } };
        }

        public PWorkOrderStatus InitiateWorkOrderAction(PWebWorkOrder pWebWorkOrder)
        {
            var oOrder = pWebWorkOrder == null ? null : pWebWorkOrder.SAPWorkOrder;
            if (oOrder == null || String.IsNullOrWhiteSpace(oOrder.WorkOrderNumber))
            {
                return Refuse("Work order number missing");
            }
            lock (m_oStore.Lock)
            {
                if (m_oStore.Data.UtilityWorkOrders.Any(o => o.WorkOrderState == WorkOrderState.Active && o.PWebWorkOrder.SAPWorkOrder.WorkOrderNumber == oOrder.WorkOrderNumber))
                {
                    return Refuse("Work order " + oOrder.WorkOrderNumber + " is already active");
                }
                m_oStore.Data.UtilityWorkOrders.Add(new PWebWorkOrderState { WorkOrderState = WorkOrderState.Active, PWebWorkOrder = pWebWorkOrder, ShortText = oOrder.WorkOrderDescription });
                m_oStore.Save();
            }
            return new PWorkOrderStatus { Success = true, ErrorCodes = new string[0] };
        }

        public PWebWorkOrderState[] GetActiveWorkOrders()
        {
            lock (m_oStore.Lock)
            {
                return m_oStore.Data.UtilityWorkOrders.Where(o => o.WorkOrderState == WorkOrderState.Active).ToArray();
            }
        }

        // The closing order names no work order the service could find, and the asset, Aspen and nameplate
        // records are not kept: these are refused.
        public PWorkOrderStatus CloseObsaroWorkOrderAction(PWebCloseWorkOrder pWebCloseWorkOrder) { return Refuse(NOT_KEPT); }
        public PWorkOrderStatus UpdateMasterDataAsset(PWebMasterDataAsset[] pWebMasterDataAsset) { return Refuse(NOT_KEPT); }
        public PWorkOrderStatus ProcessBELRAVELAspenStatus(BELRAVELAspenStatus belravelAspenStatus) { return Refuse(NOT_KEPT); }
        public GetAssetResponse GetAllAssets() { return new GetAssetResponse { Success = false, ExceptionMessage = NOT_KEPT }; }
        public GetAssetResponse GetAsset(GetAssetRequest request) { return new GetAssetResponse { Success = false, ExceptionMessage = NOT_KEPT }; }
        public GetWorkOrdersResponse GetUserWorkOrders(GetUserWorkOrdersRequest request) { return new GetWorkOrdersResponse { Success = false, ExceptionMessage = NOT_KEPT }; }

        // The work orders kept, as the work-order list reads them: an active one is OPEN, a closed one CLOSED;
        // a new installation ("N") is a battery's, a maintenance order ("W") a relay's.
        public GetWorkOrdersResponse GetWorkOrders(GetWorkOrdersRequest request)
        {
            lock (m_oStore.Lock)
            {
                return new GetWorkOrdersResponse
                {
                    Success = true,
                    WorkOrders = m_oStore.Data.UtilityWorkOrders.Select(o => new WorkOrderInfo
                    {
                        SAPId = o.PWebWorkOrder.SAPWorkOrder.AssetID,
                        AssetType = o.PWebWorkOrder.ProcessIndicator == "N" ? "B" : "R",
                        EquipmentDescription = o.ShortText,
                        WorkOrderNumber = o.PWebWorkOrder.SAPWorkOrder.WorkOrderNumber,
                        Status = o.WorkOrderState == WorkOrderState.Active ? "OPEN" : "CLOSED"
                    }).ToArray()
                };
            }
        }
        public GetAspenStateResponse GetAllAspenState() { return new GetAspenStateResponse { Success = false, ExceptionMessage = NOT_KEPT }; }
        public GetTransactionLogResponse GetTransactionLogs(GetTransactionLogRequest request) { return new GetTransactionLogResponse { Success = false, ExceptionMessage = NOT_KEPT }; }
        public GetNameplateChangesResponse GetNameplateChanges(GetNameplateChangesRequest request) { return new GetNameplateChangesResponse { Success = false, ExceptionMessage = NOT_KEPT }; }
        public Response UpdateNameplateChanges(UpdateNameplateChangesRequest request) { return new Response { Success = false, ExceptionMessage = NOT_KEPT }; }
        public Response DeleteNameplateChanges(DeleteNameplateChangesRequest request) { return new Response { Success = false, ExceptionMessage = NOT_KEPT }; }
    }
}
