// Stand-in for the utility's work-order service (ISCEService, reached at URL/Obsaro.ProtectionWeb.Service.BELRAVELService.svc):
// keeps the work orders it is given, each with its ProtectionWeb work order (same number) that the testers work
// and close; answers the active ones, and a work order is closed once its ProtectionWeb work order is completed.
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
                // the ProtectionWeb work order the testers see, under the same number, due on the finish date
                if (!m_oStore.Data.WorkOrders.Any(o => o.WorkOrderNumber == oOrder.WorkOrderNumber))
                {
                    DateTime dtDue;
                    m_oStore.Data.WorkOrders.Add(new Obsaro.PSLib.ProtectionWeb.Navigation.WorkOrderInfo
                    {
                        WorkOrderId = Guid.NewGuid(), WorkOrderNumber = oOrder.WorkOrderNumber, Description = oOrder.WorkOrderDescription,
                        ObjectData = oOrder.AssetID, ReasonCode = pWebWorkOrder.ProcessIndicator, CreatedBy = "SAP", CreatedUserName = "SAP", CreatedDate = DateTime.UtcNow,
                        DueDate = DateTime.TryParse(oOrder.WorkOrderFinishDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtDue) ? dtDue : (DateTime?)null,
                        WorkOrderStatus = Obsaro.F6.Model.EWorkOrderStatus.Active
                    });
                }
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
        // a new installation ("N") is a battery's, a maintenance order ("W") a relay's. A work order whose
        // ProtectionWeb work order was completed is closed, finished on its completion date.
        public GetWorkOrdersResponse GetWorkOrders(GetWorkOrdersRequest request)
        {
            lock (m_oStore.Lock)
            {
                bool bClosed = false;
                var aoOrders = m_oStore.Data.UtilityWorkOrders.Select(o =>
                {
                    var oPWeb = m_oStore.Data.WorkOrders.FirstOrDefault(w => w.WorkOrderNumber == o.PWebWorkOrder.SAPWorkOrder.WorkOrderNumber);
                    if (o.WorkOrderState == WorkOrderState.Active && oPWeb != null && oPWeb.WorkOrderStatus == Obsaro.F6.Model.EWorkOrderStatus.Completed)
                    {
                        o.WorkOrderState = WorkOrderState.Closed;
                        bClosed = true;
                    }
                    return new WorkOrderInfo
                    {
                        SAPId = o.PWebWorkOrder.SAPWorkOrder.AssetID,
                        AssetType = o.PWebWorkOrder.ProcessIndicator == "N" ? "B" : "R",
                        EquipmentDescription = o.ShortText,
                        WorkOrderNumber = o.PWebWorkOrder.SAPWorkOrder.WorkOrderNumber,
                        Status = o.WorkOrderState == WorkOrderState.Active ? "OPEN" : "CLOSED",
                        CreatedDate = oPWeb == null ? DateTime.MinValue : oPWeb.CreatedDate,
                        InspectedBy = oPWeb == null ? null : oPWeb.AssignedUserName,
                        DateFinished = o.WorkOrderState == WorkOrderState.Closed && oPWeb != null ? oPWeb.CompletedDate : null,
                        Comments = oPWeb == null ? null : oPWeb.Comments,
                        PWEBDbId = oPWeb == null ? (Guid?)null : oPWeb.WorkOrderId
                    };
                }).ToArray();
                if (bClosed)
                {
                    m_oStore.Save();
                }
                return new GetWorkOrdersResponse { Success = true, WorkOrders = aoOrders };
            }
        }
        public GetAspenStateResponse GetAllAspenState() { return new GetAspenStateResponse { Success = false, ExceptionMessage = NOT_KEPT }; }
        public GetTransactionLogResponse GetTransactionLogs(GetTransactionLogRequest request) { return new GetTransactionLogResponse { Success = false, ExceptionMessage = NOT_KEPT }; }
        public GetNameplateChangesResponse GetNameplateChanges(GetNameplateChangesRequest request) { return new GetNameplateChangesResponse { Success = false, ExceptionMessage = NOT_KEPT }; }
        public Response UpdateNameplateChanges(UpdateNameplateChangesRequest request) { return new Response { Success = false, ExceptionMessage = NOT_KEPT }; }
        public Response DeleteNameplateChanges(DeleteNameplateChangesRequest request) { return new Response { Success = false, ExceptionMessage = NOT_KEPT }; }
    }
}
