// Service reference client written from the client's calls: the proxy over the endpoint named in the configuration.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    public class NavigationServiceClient : ClientBase<INavigationService>, INavigationService
    {
        public NavigationServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public NavigationServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public NavigationServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public QueryHistoryResponse QueryHistory(QueryRequest request)
        {
            return Channel.QueryHistory(request);
        }

        public QueryInstrumentResponse QueryInstruments(QueryRequest request)
        {
            return Channel.QueryInstruments(request);
        }

        public QueryRetestPlanResponse QueryRetestPlan(QueryRetestPlanRequest request)
        {
            return Channel.QueryRetestPlan(request);
        }

        public QueryDeviceSettingsResponse QueryDeviceSettings(QueryDeviceSettingsRequest request)
        {
            return Channel.QueryDeviceSettings(request);
        }

        public QueryDevicesResponse QueryDevices(QueryRequest request)
        {
            return Channel.QueryDevices(request);
        }

        public QueryWizardPlanResponse QueryWizardPlan(QueryRequest request)
        {
            return Channel.QueryWizardPlan(request);
        }

        public GetWizardPlanResponse GetWizardPlan(GetWizardPlanRequest request)
        {
            return Channel.GetWizardPlan(request);
        }

        public Response DeleteWizardPlan(DeleteWizardPlanRequest request)
        {
            return Channel.DeleteWizardPlan(request);
        }

        public Response PutWizardPlan(PutWizardPlanRequest request)
        {
            return Channel.PutWizardPlan(request);
        }

        public CreateSubDatabaseResponse CreateSubDatabase(CreateSubDatabaseRequest request)
        {
            return Channel.CreateSubDatabase(request);
        }

        public DeleteDatabaseResponse DeleteDatabase(DeleteDatabaseRequest request)
        {
            return Channel.DeleteDatabase(request);
        }

        public UpdateDatabaseResponse UpdateDatabase(UpdateDatabaseRequest request)
        {
            return Channel.UpdateDatabase(request);
        }

        public GetDatabasesResponse GetDatabases(GetDatabasesRequest request)
        {
            return Channel.GetDatabases(request);
        }

        public CreateUserResponse CreateUser(CreateUserRequest request)
        {
            return Channel.CreateUser(request);
        }

        public DeleteUserResponse DeleteUser(DeleteUserRequest request)
        {
            return Channel.DeleteUser(request);
        }

        public UpdateUserResponse UpdateUser(UpdateUserRequest request)
        {
            return Channel.UpdateUser(request);
        }

        public GetUsersInDbResponse GetUsersInDb(GetUsersInDbRequest request)
        {
            return Channel.GetUsersInDb(request);
        }

        public AddUserToDbResponse AddUserToDb(AddUserToDbRequest request)
        {
            return Channel.AddUserToDb(request);
        }

        public DeleteUserFromDbResponse DeleteUserFromDb(DeleteUserFromDbRequest request)
        {
            return Channel.DeleteUserFromDb(request);
        }

        public UpdatePermissionsResponse UpdatePermissions(UpdatePermissionsRequest request)
        {
            return Channel.UpdatePermissions(request);
        }

        public GetAllUsersResponse GetAllUsers(GetAllUsersRequest request)
        {
            return Channel.GetAllUsers(request);
        }

        public GetAllDefinedUsersResponse GetAllDefinedUsers(GetAllDefinedUsersRequest request)
        {
            return Channel.GetAllDefinedUsers(request);
        }

        public GetMetadataResponse GetMetadata(GetMetadataRequest request)
        {
            return Channel.GetMetadata(request);
        }

        public SaveMetadataResponse SaveMetadata(SaveMetadataRequest request)
        {
            return Channel.SaveMetadata(request);
        }

        public ModifyInstrumentResponse ModifyInstrument(ModifyInstrumentRequest request)
        {
            return Channel.ModifyInstrument(request);
        }

        public GetTestScheduleResponse GetTestSchedule(GetTestScheduleRequest request)
        {
            return Channel.GetTestSchedule(request);
        }

        public FindDeviceResponse FindDevice(FindDeviceRequest request)
        {
            return Channel.FindDevice(request);
        }

        public GetArchiveDeviceListResponse GetArchiveDeviceList(GetArchiveDeviceListRequest request)
        {
            return Channel.GetArchiveDeviceList(request);
        }

        public GetUploadDownloadHistoryResponse GetUploadDownloadHistory(GetUploadDownloadHistoryRequest request)
        {
            return Channel.GetUploadDownloadHistory(request);
        }

        public GetWorkOrdersResponse GetWorkOrders(GetWorkOrdersRequest request)
        {
            return Channel.GetWorkOrders(request);
        }

        public GetWorkOrderResponse GetWorkOrder(GetWorkOrderRequest request)
        {
            return Channel.GetWorkOrder(request);
        }

        public AddWorkOrderResponse AddWorkOrder(AddWorkOrderRequest request)
        {
            return Channel.AddWorkOrder(request);
        }

        public UpdateWorkOrderResponse UpdateWorkOrder(UpdateWorkOrderRequest request)
        {
            return Channel.UpdateWorkOrder(request);
        }

        public GetWorkOrderDevicesResponse GetWorkOrderDevices(GetWorkOrderDevicesRequest request)
        {
            return Channel.GetWorkOrderDevices(request);
        }

        public GetWorkOrderDevicesExtendedResponse GetWorkOrderDevicesStatus(GetWorkOrderDevicesRequest request)
        {
            return Channel.GetWorkOrderDevicesStatus(request);
        }

        public GetWorkOrderItemsResponse GetWorkOrderItems(GetWorkOrderItemsRequest request)
        {
            return Channel.GetWorkOrderItems(request);
        }

        public AddWorkOrderItemResponse AddWorkOrderItem(AddWorkOrderItemRequest request)
        {
            return Channel.AddWorkOrderItem(request);
        }

        public DeleteWorkOrderItemResponse DeleteWorkOrderItem(DeleteWorkOrderItemRequest request)
        {
            return Channel.DeleteWorkOrderItem(request);
        }

        public UpdateWorkOrderItemResponse UpdateWorkOrderItem(UpdateWorkOrderItemRequest request)
        {
            return Channel.UpdateWorkOrderItem(request);
        }

        public GetLogFileResponse GetServerLogFile(GetLogFileRequest request)
        {
            return Channel.GetServerLogFile(request);
        }
    }
}
