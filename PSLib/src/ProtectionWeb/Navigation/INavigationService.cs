// Service reference contract written from the client's calls: the operations of the service.
using System;
using System.ServiceModel;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [ServiceContract(ConfigurationName = "ProtectionWeb.Navigation.INavigationService")]
    public interface INavigationService
    {
        [OperationContract]
        QueryHistoryResponse QueryHistory(QueryRequest request);

        [OperationContract]
        QueryInstrumentResponse QueryInstruments(QueryRequest request);

        [OperationContract]
        QueryRetestPlanResponse QueryRetestPlan(QueryRetestPlanRequest request);

        [OperationContract]
        QueryDeviceSettingsResponse QueryDeviceSettings(QueryDeviceSettingsRequest request);

        [OperationContract]
        QueryDevicesResponse QueryDevices(QueryRequest request);

        [OperationContract]
        QueryWizardPlanResponse QueryWizardPlan(QueryRequest request);

        [OperationContract]
        GetWizardPlanResponse GetWizardPlan(GetWizardPlanRequest request);

        [OperationContract]
        Response DeleteWizardPlan(DeleteWizardPlanRequest request);

        [OperationContract]
        Response PutWizardPlan(PutWizardPlanRequest request);

        [OperationContract]
        CreateSubDatabaseResponse CreateSubDatabase(CreateSubDatabaseRequest request);

        [OperationContract]
        DeleteDatabaseResponse DeleteDatabase(DeleteDatabaseRequest request);

        [OperationContract]
        UpdateDatabaseResponse UpdateDatabase(UpdateDatabaseRequest request);

        [OperationContract]
        GetDatabasesResponse GetDatabases(GetDatabasesRequest request);

        [OperationContract]
        CreateUserResponse CreateUser(CreateUserRequest request);

        [OperationContract]
        DeleteUserResponse DeleteUser(DeleteUserRequest request);

        [OperationContract]
        UpdateUserResponse UpdateUser(UpdateUserRequest request);

        [OperationContract]
        GetUsersInDbResponse GetUsersInDb(GetUsersInDbRequest request);

        [OperationContract]
        AddUserToDbResponse AddUserToDb(AddUserToDbRequest request);

        [OperationContract]
        DeleteUserFromDbResponse DeleteUserFromDb(DeleteUserFromDbRequest request);

        [OperationContract]
        UpdatePermissionsResponse UpdatePermissions(UpdatePermissionsRequest request);

        [OperationContract]
        GetAllUsersResponse GetAllUsers(GetAllUsersRequest request);

        [OperationContract]
        GetAllDefinedUsersResponse GetAllDefinedUsers(GetAllDefinedUsersRequest request);

        [OperationContract]
        GetMetadataResponse GetMetadata(GetMetadataRequest request);

        [OperationContract]
        SaveMetadataResponse SaveMetadata(SaveMetadataRequest request);

        [OperationContract]
        ModifyInstrumentResponse ModifyInstrument(ModifyInstrumentRequest request);

        [OperationContract]
        GetTestScheduleResponse GetTestSchedule(GetTestScheduleRequest request);

        [OperationContract]
        FindDeviceResponse FindDevice(FindDeviceRequest request);

        [OperationContract]
        GetArchiveDeviceListResponse GetArchiveDeviceList(GetArchiveDeviceListRequest request);

        [OperationContract]
        GetUploadDownloadHistoryResponse GetUploadDownloadHistory(GetUploadDownloadHistoryRequest request);

        [OperationContract]
        GetWorkOrdersResponse GetWorkOrders(GetWorkOrdersRequest request);

        [OperationContract]
        GetWorkOrderResponse GetWorkOrder(GetWorkOrderRequest request);

        [OperationContract]
        AddWorkOrderResponse AddWorkOrder(AddWorkOrderRequest request);

        [OperationContract]
        UpdateWorkOrderResponse UpdateWorkOrder(UpdateWorkOrderRequest request);

        [OperationContract]
        GetWorkOrderDevicesResponse GetWorkOrderDevices(GetWorkOrderDevicesRequest request);

        [OperationContract]
        GetWorkOrderDevicesExtendedResponse GetWorkOrderDevicesStatus(GetWorkOrderDevicesRequest request);

        [OperationContract]
        GetWorkOrderItemsResponse GetWorkOrderItems(GetWorkOrderItemsRequest request);

        [OperationContract]
        AddWorkOrderItemResponse AddWorkOrderItem(AddWorkOrderItemRequest request);

        [OperationContract]
        DeleteWorkOrderItemResponse DeleteWorkOrderItem(DeleteWorkOrderItemRequest request);

        [OperationContract]
        UpdateWorkOrderItemResponse UpdateWorkOrderItem(UpdateWorkOrderItemRequest request);

        [OperationContract]
        GetLogFileResponse GetServerLogFile(GetLogFileRequest request);
    }
}
