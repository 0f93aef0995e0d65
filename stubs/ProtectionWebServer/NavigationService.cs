// Stand-in for the ProtectionWeb server's NavigationService: the database tree, users and their permissions,
// the relay files found in a database (their nameplates, plans and versions), the relay attributes
// (metadata) and the work orders with their items.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.Util;

namespace ProtectionWebServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class NavigationService : INavigationService
    {
        private readonly PWebStore m_oStore;
        private readonly SessionTable m_oSessions;

        public NavigationService(PWebStore oStore, SessionTable oSessions)
        {
            m_oStore = oStore;
            m_oSessions = oSessions;
        }

        private static T Refuse<T>(EProtectionWebError eError) where T : Response, new()
        {
            return new T { Success = false, ErrorNumber = (int)eError, ExceptionMessage = eError.ToString() };
        }

        /// <summary>The session's user, when it holds the right asked for on the database (admin, or any right).</summary>
        private UserRecord Allowed(SessionRequest oRequest, Guid oDatabaseId, bool bAdmin)
        {
            var oUser = m_oSessions.UserOf(oRequest.SessionToken, oRequest.UserId);
            if (oUser == null)
            {
                return null;
            }
            var oPermission = m_oStore.PermissionOf(oUser.Id, oDatabaseId == Guid.Empty ? m_oStore.Root.Id : oDatabaseId);
            return oPermission != null && (!bAdmin || oPermission.IsAdmin) ? oUser : null;
        }

        private static PermissionInfo MakePermission(PermissionRecord oRecord)
        {
            return oRecord == null
                ? new PermissionInfo { UserUploadLevel = Protection.Web.Interface.Enums.PbEUploadLevel.None }
                : new PermissionInfo { UserCanQuery = oRecord.CanQuery, UserCanNotify = oRecord.CanNotify, UserIsAdmin = oRecord.IsAdmin, UserUploadLevel = oRecord.UploadLevel,
                    UserCanExtract = oRecord.CanExtract, UserInheritInChild = oRecord.InheritInChild };
        }

        private static UserInfo MakeUser(UserRecord oUser)
        {
            return new UserInfo { UserId = oUser.Id, EmailAddress = oUser.Name, UserSid = oUser.Sid, UserType = oUser.UserTypeCode, FirstName = oUser.FirstName, MiddleInitials = oUser.MiddleInitials, LastName = oUser.LastName };
        }

        private DeviceInfo MakeDevice(DeviceRecord oDevice)
        {
            return MakeDevice(oDevice, false);
        }

        /// <summary>The device with the nameplate and, when asked for, the test plans of its relay file's latest version.</summary>
        private DeviceInfo MakeDevice(DeviceRecord oDevice, bool bTestPlans)
        {
            RelayFileCatalog oCatalog;
            using (var oStream = File.OpenRead(m_oStore.FilePath(oDevice.Versions.Last())))
            {
                oCatalog = PackagingHelper.GetCatalog(oStream, String.Empty);
            }
            return new DeviceInfo
            {
                DeviceId = oDevice.Id,
                DatabaseId = oDevice.DatabaseId,
                CreatedBy = oDevice.CreatedBy,
                Created_utc = oDevice.Created,
                LastUploaded_utc = oDevice.LastUploaded,
                LastModified_utc = oDevice.LastUploaded,
                PlanCount = oCatalog.PlanDescriptors.Count,
                NameplateDetails = oCatalog.RelayDescriptor.Nameplate.NameplateItems.Select(o => new NameplateDetailInfo { Code = o.Code, Value = o.Value }).ToArray(),
                TestPlans = bTestPlans ? oCatalog.PlanDescriptors.Select(o => new TestPlanInfo
                {
                    PsxTestPlanId = new Guid(o.TestPlanId), Name = o.Name, PassFail = o.TestPlanStatus,
                    // a plan never run compliant has the latest date (or none written)
                    ComplianceRun_utc = o.DateLastCompliantRun_utc == DateTime.MaxValue || o.DateLastCompliantRun_utc == DateTime.MinValue ? (DateTime?)null : o.DateLastCompliantRun_utc
                }).ToArray() : null
            };
        }

        private DatabaseInfo MakeDatabase(UserRecord oUser, DatabaseRecord oDb)
        {
            return new DatabaseInfo
            {
                Id = oDb.Id,
                ParentId = oDb.ParentId,
                Name = oDb.Name,
                Description = oDb.Description,
                Level = m_oStore.LevelOf(oDb),
                NumberOfDevicesInDatabase = m_oStore.Data.Devices.Count(d => d.DatabaseId == oDb.Id),
                Permissions = MakePermission(m_oStore.PermissionOf(oUser.Id, oDb.Id))
            };
        }

        private HistoryInfo[] MakeHistory(UserRecord oUser, IEnumerable<HistoryRecord> cRecords)
        {
            // Only the uploads and downloads, of the databases the user may query.
            return cRecords.Where(o => (o.Action == "Upload" || o.Action == "Download") && m_oStore.PermissionOf(oUser.Id, o.DatabaseId) != null)
                .Select(o =>
                {
                    var oDb = m_oStore.Data.Databases.FirstOrDefault(d => d.Id == o.DatabaseId);
                    var oDevice = m_oStore.Data.Devices.FirstOrDefault(d => d.Id == o.DeviceId);
                    // the relay as its nameplate (the latest version's) names it
                    var oNameplate = new Obsaro.PSLib.IO.DeviceInfoAdapter(oDevice == null ? null : MakeDevice(oDevice));
                    return new HistoryInfo
                    {
                        LogDateTime = o.When, UpOrDown = o.Action == "Upload" ? EUpOrDown.Up : EUpOrDown.Down, UserName = o.UserName, Comments = o.Comment,
                        DatabaseName = oDb == null ? null : oDb.Name, DeviceName = oNameplate.Name, DeviceMfr = oNameplate.DeviceMfr, DeviceModel = oNameplate.DeviceModel,
                        AssetCode = oNameplate.AssetCode, SerialNumber = oNameplate.SerialNumber, SpecialId = oNameplate.SpecialId
                    };
                }).ToArray();
        }

        private IEnumerable<Guid> DatabaseAndBelow(Guid oDatabaseId, bool bSubFolders)
        {
            yield return oDatabaseId;
            if (bSubFolders)
            {
                foreach (var oChild in m_oStore.Data.Databases.Where(o => o.ParentId == oDatabaseId).ToList())
                {
                    foreach (var oId in DatabaseAndBelow(oChild.Id, true))
                    {
                        yield return oId;
                    }
                }
            }
        }

        public GetDatabasesResponse GetDatabases(GetDatabasesRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = m_oSessions.UserOf(request.SessionToken, request.UserId);
                if (oUser == null)
                {
                    return Refuse<GetDatabasesResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var aoDatabases = m_oStore.Data.Databases.Select(o => MakeDatabase(oUser, o)).ToArray();
                return new GetDatabasesResponse { Success = true, Databases = aoDatabases };
            }
        }

        public CreateSubDatabaseResponse CreateSubDatabase(CreateSubDatabaseRequest request)
        {
            lock (m_oStore.Lock)
            {
                if (Allowed(request, request.DatabaseId, true) == null || !m_oStore.Data.Databases.Any(o => o.Id == request.DatabaseId))
                {
                    var oRefused = Refuse<CreateSubDatabaseResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                    oRefused.NoPermission = true;
                    return oRefused;
                }
                if (String.IsNullOrWhiteSpace(request.DatabaseName) || m_oStore.Data.Databases.Any(o => o.ParentId == request.DatabaseId && String.Equals(o.Name, request.DatabaseName, StringComparison.OrdinalIgnoreCase)))
                {
                    return Refuse<CreateSubDatabaseResponse>(EProtectionWebError.InvalidData);
                }
                var oDb = new DatabaseRecord { Id = Guid.NewGuid(), ParentId = request.DatabaseId, Name = request.DatabaseName, Description = request.Description };
                m_oStore.Data.Databases.Add(oDb);
                m_oStore.Save();
                var oUser = m_oSessions.UserOf(request.SessionToken, request.UserId);
                return new CreateSubDatabaseResponse { Success = true, DatabaseInfo = MakeDatabase(oUser, oDb) };
            }
        }

        public DeleteDatabaseResponse DeleteDatabase(DeleteDatabaseRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oDb = m_oStore.Data.Databases.FirstOrDefault(o => o.Id == request.DatabaseId);
                if (Allowed(request, request.DatabaseId, true) == null || oDb == null || oDb.ParentId == null)
                {
                    return Refuse<DeleteDatabaseResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                // Only an empty database goes: no relay files and no databases under it.
                if (m_oStore.Data.Devices.Any(o => o.DatabaseId == oDb.Id) || m_oStore.Data.Databases.Any(o => o.ParentId == oDb.Id))
                {
                    return Refuse<DeleteDatabaseResponse>(EProtectionWebError.InvalidData);
                }
                m_oStore.Data.Databases.Remove(oDb);
                m_oStore.Data.Permissions.RemoveAll(o => o.DatabaseId == oDb.Id);
                m_oStore.Save();
                return new DeleteDatabaseResponse { Success = true };
            }
        }

        public UpdateDatabaseResponse UpdateDatabase(UpdateDatabaseRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oDb = m_oStore.Data.Databases.FirstOrDefault(o => o.Id == request.DatabaseId);
                if (Allowed(request, request.DatabaseId, true) == null || oDb == null)
                {
                    return Refuse<UpdateDatabaseResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                oDb.Name = String.IsNullOrWhiteSpace(request.DatabaseName) ? oDb.Name : request.DatabaseName;
                oDb.Description = request.Description;
                m_oStore.Save();
                return new UpdateDatabaseResponse { Success = true };
            }
        }

        public CreateUserResponse CreateUser(CreateUserRequest request)
        {
            lock (m_oStore.Lock)
            {
                if (Allowed(request, Guid.Empty, true) == null)
                {
                    return Refuse<CreateUserResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var oInfo = request.UserInfo;
                if (oInfo == null || String.IsNullOrWhiteSpace(oInfo.EmailAddress) || m_oStore.Data.Users.Any(o => String.Equals(o.Name, oInfo.EmailAddress, StringComparison.OrdinalIgnoreCase)))
                {
                    return Refuse<CreateUserResponse>(EProtectionWebError.InvalidData);
                }
                var oNewId = Guid.NewGuid();
                m_oStore.Data.Users.Add(new UserRecord
                {
                    Id = oNewId, Name = oInfo.EmailAddress, PasswordHash = request.Password, UserTypeCode = oInfo.UserType ?? EUserType.Custom.ToString(),
                    FirstName = oInfo.FirstName, MiddleInitials = oInfo.MiddleInitials, LastName = oInfo.LastName, Sid = oInfo.UserSid
                });
                m_oStore.Save();
                return new CreateUserResponse { Success = true, NewUserId = oNewId };
            }
        }

        public DeleteUserResponse DeleteUser(DeleteUserRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = Allowed(request, Guid.Empty, true);
                if (oUser == null || oUser.Id == request.DeleteUserId || m_oStore.Data.Users.RemoveAll(o => o.Id == request.DeleteUserId) == 0)
                {
                    return Refuse<DeleteUserResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                m_oStore.Data.Permissions.RemoveAll(o => o.UserId == request.DeleteUserId);
                m_oStore.Save();
                return new DeleteUserResponse { Success = true };
            }
        }

        public UpdateUserResponse UpdateUser(UpdateUserRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oSelf = m_oSessions.UserOf(request.SessionToken, request.UserId);
                var oInfo = request.UserInfo;
                var oUser = oInfo == null ? null : m_oStore.Data.Users.FirstOrDefault(o => o.Id == oInfo.UserId);
                // A user changes his own entry; an administrator anybody's.
                if (oSelf == null || oUser == null || (oSelf.Id != oUser.Id && Allowed(request, Guid.Empty, true) == null))
                {
                    return Refuse<UpdateUserResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                oUser.FirstName = oInfo.FirstName;
                oUser.MiddleInitials = oInfo.MiddleInitials;
                oUser.LastName = oInfo.LastName;
                oUser.Name = String.IsNullOrWhiteSpace(oInfo.EmailAddress) ? oUser.Name : oInfo.EmailAddress;
                oUser.UserTypeCode = oInfo.UserType ?? oUser.UserTypeCode;
                // No new password comes as the hash of an empty one: the user keeps his.
                if (!String.IsNullOrEmpty(request.Password) && request.Password != HashHelper.GetHashAsString(String.Empty))
                {
                    oUser.PasswordHash = request.Password;
                }
                m_oStore.Save();
                return new UpdateUserResponse { Success = true };
            }
        }

        public GetUsersInDbResponse GetUsersInDb(GetUsersInDbRequest request)
        {
            lock (m_oStore.Lock)
            {
                if (Allowed(request, request.DatabaseId, false) == null)
                {
                    return Refuse<GetUsersInDbResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var aoUsers = m_oStore.Data.Permissions.Where(o => o.DatabaseId == request.DatabaseId)
                    .Join(m_oStore.Data.Users, p => p.UserId, u => u.Id, (p, u) => new UserInDatabaseInfo { UserInfo = MakeUser(u), Permissions = MakePermission(p) }).ToArray();
                return new GetUsersInDbResponse { Success = true, Users = aoUsers };
            }
        }

        public AddUserToDbResponse AddUserToDb(AddUserToDbRequest request)
        {
            lock (m_oStore.Lock)
            {
                if (Allowed(request, request.DatabaseId, true) == null || !m_oStore.Data.Users.Any(o => o.Id == request.AddUserId))
                {
                    return Refuse<AddUserToDbResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                if (!m_oStore.Data.Permissions.Any(o => o.UserId == request.AddUserId && o.DatabaseId == request.DatabaseId))
                {
                    m_oStore.Data.Permissions.Add(new PermissionRecord { UserId = request.AddUserId, DatabaseId = request.DatabaseId, CanQuery = true, UploadLevel = Protection.Web.Interface.Enums.PbEUploadLevel.None });
                    m_oStore.Save();
                }
                var oRecord = m_oStore.Data.Permissions.First(o => o.UserId == request.AddUserId && o.DatabaseId == request.DatabaseId);
                return new AddUserToDbResponse { Success = true, AddUserId = request.AddUserId, Permissions = MakePermission(oRecord) };
            }
        }

        public DeleteUserFromDbResponse DeleteUserFromDb(DeleteUserFromDbRequest request)
        {
            lock (m_oStore.Lock)
            {
                if (Allowed(request, request.DatabaseId, true) == null || m_oStore.Data.Permissions.RemoveAll(o => o.UserId == request.DeleteUserId && o.DatabaseId == request.DatabaseId) == 0)
                {
                    return Refuse<DeleteUserFromDbResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                m_oStore.Save();
                return new DeleteUserFromDbResponse { Success = true };
            }
        }

        public UpdatePermissionsResponse UpdatePermissions(UpdatePermissionsRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oRecord = m_oStore.Data.Permissions.FirstOrDefault(o => o.UserId == request.UpdateUserId && o.DatabaseId == request.DatabaseId);
                if (Allowed(request, request.DatabaseId, true) == null || oRecord == null || request.Permissions == null)
                {
                    return Refuse<UpdatePermissionsResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                oRecord.CanQuery = request.Permissions.UserCanQuery;
                oRecord.CanNotify = request.Permissions.UserCanNotify;
                oRecord.IsAdmin = request.Permissions.UserIsAdmin;
                oRecord.CanExtract = request.Permissions.UserCanExtract;
                oRecord.InheritInChild = request.Permissions.UserInheritInChild;
                oRecord.UploadLevel = request.Permissions.UserUploadLevel;
                m_oStore.Save();
                return new UpdatePermissionsResponse { Success = true };
            }
        }

        public GetAllUsersResponse GetAllUsers(GetAllUsersRequest request)
        {
            lock (m_oStore.Lock)
            {
                if (Allowed(request, Guid.Empty, true) == null)
                {
                    return Refuse<GetAllUsersResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                return new GetAllUsersResponse { Success = true, Users = m_oStore.Data.Users.Select(MakeUser).ToArray() };
            }
        }

        public GetMetadataResponse GetMetadata(GetMetadataRequest request)
        {
            lock (m_oStore.Lock)
            {
                if (Allowed(request, Guid.Empty, false) == null)
                {
                    return Refuse<GetMetadataResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                return new GetMetadataResponse { Success = true, MetadataXml = m_oStore.Data.MetadataXml, MetadataDatabaseId = m_oStore.Root.Id };
            }
        }

        public SaveMetadataResponse SaveMetadata(SaveMetadataRequest request)
        {
            lock (m_oStore.Lock)
            {
                if (Allowed(request, Guid.Empty, true) == null)
                {
                    return Refuse<SaveMetadataResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                m_oStore.Data.MetadataXml = request.MetadataXml;
                m_oStore.Save();
                return new SaveMetadataResponse { Success = true };
            }
        }

        public FindDeviceResponse FindDevice(FindDeviceRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = Allowed(request, request.DatabaseId, false);
                if (oUser == null)
                {
                    return Refuse<FindDeviceResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var cIds = new HashSet<Guid>(DatabaseAndBelow(request.DatabaseId == Guid.Empty ? m_oStore.Root.Id : request.DatabaseId, request.IncludeSubDatabases));
                // The stand-in knows a relay file by its path in the database: the name asked for is looked for in it.
                var aoFound = m_oStore.Data.Devices.Where(o => cIds.Contains(o.DatabaseId)
                        && (String.IsNullOrEmpty(request.Name) || (o.RelativePath ?? String.Empty).IndexOf(request.Name, StringComparison.OrdinalIgnoreCase) >= 0))
                    .Select(o => MakeDevice(o, request.IncludeTestPlanInfo)).ToArray();
                return new FindDeviceResponse { Success = true, DevicesFound = aoFound };
            }
        }

        public QueryDevicesResponse QueryDevices(QueryRequest request)
        {
            lock (m_oStore.Lock)
            {
                if (Allowed(request, request.DatabaseId, false) == null)
                {
                    return Refuse<QueryDevicesResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var cIds = new HashSet<Guid>(DatabaseAndBelow(request.DatabaseId == Guid.Empty ? m_oStore.Root.Id : request.DatabaseId, request.IncludeSubFolders));
                IEnumerable<DeviceRecord> cDevices = m_oStore.Data.Devices.Where(o => cIds.Contains(o.DatabaseId));
                foreach (var oQuery in request.Queries ?? new PWebQuery[0])
                {
                    // The stand-in answers queries on the columns it keeps: the creator and the path.
                    var oComparison = oQuery.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                    Func<DeviceRecord, string> oColumn = String.Equals(oQuery.Column, "CreatedBy", StringComparison.OrdinalIgnoreCase) ? (Func<DeviceRecord, string>)(o => o.CreatedBy) : (o => o.RelativePath);
                    var oTarget = oQuery.Target ?? String.Empty;
                    cDevices = cDevices.Where(o => oQuery.Operator == "=" ? String.Equals(oColumn(o), oTarget, oComparison) : (oColumn(o) ?? String.Empty).IndexOf(oTarget, oComparison) >= 0).ToList();
                }
                var aoRecords = cDevices.Select(MakeDevice);
                if (request.PageSize > 0)
                {
                    aoRecords = aoRecords.Skip(Math.Max(0, request.PageStart)).Take(request.PageSize);
                }
                return new QueryDevicesResponse { Success = true, Records = aoRecords.ToArray() };
            }
        }

        public GetWorkOrdersResponse GetWorkOrders(GetWorkOrdersRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = Allowed(request, Guid.Empty, request.IsAdminRequest);
                if (oUser == null)
                {
                    return Refuse<GetWorkOrdersResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var aoOrders = m_oStore.Data.WorkOrders.Where(o => (!request.FilterByStatus || o.WorkOrderStatus == request.WorkOrderStatus)
                    && (request.IsAdminRequest || o.AssignedTo == oUser.Id || o.CreatedBy == oUser.Name)).ToArray();
                return new GetWorkOrdersResponse { Success = true, WorkOrders = aoOrders };
            }
        }

        public GetWorkOrderResponse GetWorkOrder(GetWorkOrderRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oOrder = m_oStore.Data.WorkOrders.FirstOrDefault(o => o.WorkOrderId == request.WorkOrderId);
                if (Allowed(request, Guid.Empty, false) == null || oOrder == null)
                {
                    return Refuse<GetWorkOrderResponse>(EProtectionWebError.InvalidData);
                }
                oOrder.WorkOrderItems = ItemsOf(oOrder).ToArray();
                return new GetWorkOrderResponse { Success = true, WorkOrder = oOrder };
            }
        }

        private IEnumerable<WorkOrderItemInfo> ItemsOf(WorkOrderInfo oOrder)
        {
            return m_oStore.Data.WorkOrderItems.Where(o => o.WorkOrderId == oOrder.WorkOrderId).Select(o => WithDevice(o.Item));
        }

        /// <summary>The item with its relay and its plan, as the relay file kept has them.</summary>
        private WorkOrderItemInfo WithDevice(WorkOrderItemInfo oItem)
        {
            var oDevice = m_oStore.Data.Devices.FirstOrDefault(o => o.Id == oItem.DeviceId);
            oItem.DeviceInfo = oDevice == null ? null : MakeDevice(oDevice, true);
            oItem.TestPlanInfo = oDevice == null ? null : oItem.DeviceInfo.TestPlans.FirstOrDefault(o => o.PsxTestPlanId == oItem.PsxTestPlanId);
            return oItem;
        }

        public AddWorkOrderResponse AddWorkOrder(AddWorkOrderRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = Allowed(request, Guid.Empty, false);
                if (oUser == null)
                {
                    return Refuse<AddWorkOrderResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var oExisting = m_oStore.Data.WorkOrders.FirstOrDefault(o => o.WorkOrderNumber == request.WorkOrderNumber);
                if (oExisting != null)
                {
                    return new AddWorkOrderResponse { Success = false, ErrorNumber = (int)EProtectionWebError.InvalidData, WorkOrderStatus = new WorkOrderCreateInfo { WorkOrderExists = true, WorkOrderId = oExisting.WorkOrderId } };
                }
                var oAssigned = request.AssignedTo == null ? null : m_oStore.Data.Users.FirstOrDefault(o => o.Id == request.AssignedTo.Value);
                var oOrder = new WorkOrderInfo
                {
                    WorkOrderId = Guid.NewGuid(), WorkOrderNumber = request.WorkOrderNumber, Description = request.Description, Comments = request.Comments,
                    ReasonCode = request.ReasonCode, ObjectData = request.ObjectData, AssignedTo = request.AssignedTo, AssignedUserName = oAssigned == null ? null : oAssigned.Name,
                    CreatedBy = oUser.Name, CreatedUserName = oUser.Name, CreatedDate = request.CreatedDate, DueDate = request.DueDate, CompletedDate = request.CompletedDate,
                    WorkOrderStatus = request.WorkOrderStatus
                };
                m_oStore.Data.WorkOrders.Add(oOrder);
                if (request.CreateNotification && oAssigned != null)
                {
                    m_oStore.Data.Notifications.Add(new NotificationRecord
                    {
                        Id = Guid.NewGuid(), SenderId = oUser.Id, RecipientIds = new List<Guid> { oAssigned.Id }, Status = "Sent", Sent = DateTime.UtcNow,
                        CompleteBy = request.DueDate, AttachmentIds = new List<Guid>(),
                        Message = String.Format("{0} {1}: {2}", request.NotificationSourceDescription, request.WorkOrderNumber, request.Description)
                    });
                }
                m_oStore.Save();
                return new AddWorkOrderResponse { Success = true, WorkOrderStatus = new WorkOrderCreateInfo { WorkOrderExists = false, WorkOrderId = oOrder.WorkOrderId } };
            }
        }

        public UpdateWorkOrderResponse UpdateWorkOrder(UpdateWorkOrderRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oOrder = m_oStore.Data.WorkOrders.FirstOrDefault(o => o.WorkOrderId == request.WorkOrderId);
                if (Allowed(request, Guid.Empty, false) == null || oOrder == null)
                {
                    return Refuse<UpdateWorkOrderResponse>(EProtectionWebError.InvalidData);
                }
                var oAssigned = request.AssignedTo == null ? null : m_oStore.Data.Users.FirstOrDefault(o => o.Id == request.AssignedTo.Value);
                oOrder.AssignedTo = request.AssignedTo;
                oOrder.AssignedUserName = oAssigned == null ? null : oAssigned.Name;
                oOrder.Comments = request.Comments;
                // a work order completed with no date given is completed now
                oOrder.CompletedDate = request.CompletedDate ?? (request.WorkOrderStatus == Obsaro.F6.Model.EWorkOrderStatus.Completed ? DateTime.UtcNow : (DateTime?)null);
                oOrder.Description = request.Description;
                oOrder.DueDate = request.DueDate;
                oOrder.ObjectData = request.ObjectData;
                oOrder.ReasonCode = request.ReasonCode;
                oOrder.WorkOrderStatus = request.WorkOrderStatus;
                m_oStore.Save();
                return new UpdateWorkOrderResponse { Success = true };
            }
        }

        public GetWorkOrderDevicesResponse GetWorkOrderDevices(GetWorkOrderDevicesRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oOrder = m_oStore.Data.WorkOrders.FirstOrDefault(o => o.WorkOrderId == request.WorkOrderId);
                if (Allowed(request, Guid.Empty, false) == null || oOrder == null)
                {
                    return Refuse<GetWorkOrderDevicesResponse>(EProtectionWebError.InvalidData);
                }
                var cIds = new HashSet<Guid>(ItemsOf(oOrder).Select(o => o.DeviceId));
                return new GetWorkOrderDevicesResponse { Success = true, Devices = m_oStore.Data.Devices.Where(o => cIds.Contains(o.Id)).Select(MakeDevice).ToArray() };
            }
        }

        public GetWorkOrderItemsResponse GetWorkOrderItems(GetWorkOrderItemsRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oOrder = m_oStore.Data.WorkOrders.FirstOrDefault(o => o.WorkOrderId == request.WorkOrderId);
                if (Allowed(request, Guid.Empty, false) == null || oOrder == null)
                {
                    return Refuse<GetWorkOrderItemsResponse>(EProtectionWebError.InvalidData);
                }
                return new GetWorkOrderItemsResponse { Success = true, WorkOrderItems = ItemsOf(oOrder).ToArray() };
            }
        }

        public AddWorkOrderItemResponse AddWorkOrderItem(AddWorkOrderItemRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oOrder = m_oStore.Data.WorkOrders.FirstOrDefault(o => o.WorkOrderId == request.WorkOrderId);
                var oDevice = m_oStore.Data.Devices.FirstOrDefault(o => o.Id == request.DeviceId);
                if (Allowed(request, Guid.Empty, false) == null || oOrder == null || oDevice == null)
                {
                    return Refuse<AddWorkOrderItemResponse>(EProtectionWebError.InvalidData);
                }
                var oDb = m_oStore.Data.Databases.First(o => o.Id == oDevice.DatabaseId);
                m_oStore.Data.WorkOrderItems.Add(new WorkOrderItemRecord
                {
                    WorkOrderId = oOrder.WorkOrderId,
                    Item = new WorkOrderItemInfo
                    {
                        ItemId = Guid.NewGuid(), DeviceId = request.DeviceId, PsxTestPlanId = request.PsxTestPlanId, WorkOrderItemStatus = request.WorkOrderItemStatus,
                        DatabaseId = oDb.Id, DatabaseName = oDb.Name, ItemFound = true
                    }
                });
                oOrder.HasDevice = true;
                m_oStore.Save();
                return new AddWorkOrderItemResponse { Success = true };
            }
        }

        public DeleteWorkOrderItemResponse DeleteWorkOrderItem(DeleteWorkOrderItemRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oOrder = m_oStore.Data.WorkOrders.FirstOrDefault(o => o.WorkOrderId == request.WorkOrderId);
                if (Allowed(request, Guid.Empty, false) == null || oOrder == null
                    || m_oStore.Data.WorkOrderItems.RemoveAll(o => o.WorkOrderId == oOrder.WorkOrderId && o.Item.DeviceId == request.DeviceId && o.Item.PsxTestPlanId == request.PsxTestPlanId) == 0)
                {
                    return Refuse<DeleteWorkOrderItemResponse>(EProtectionWebError.InvalidData);
                }
                oOrder.HasDevice = ItemsOf(oOrder).Any();
                m_oStore.Save();
                return new DeleteWorkOrderItemResponse { Success = true };
            }
        }

        public UpdateWorkOrderItemResponse UpdateWorkOrderItem(UpdateWorkOrderItemRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oItem = m_oStore.Data.WorkOrderItems.Select(o => o.Item).FirstOrDefault(o => o.ItemId == request.WorkOrderItemId);
                if (Allowed(request, Guid.Empty, false) == null || oItem == null)
                {
                    return Refuse<UpdateWorkOrderItemResponse>(EProtectionWebError.InvalidData);
                }
                oItem.Comments = request.Comments;
                oItem.WorkOrderItemStatus = request.WorkOrderItemStatus;
                m_oStore.Save();
                return new UpdateWorkOrderItemResponse { Success = true };
            }
        }

        public QueryHistoryResponse QueryHistory(QueryRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = Allowed(request, request.DatabaseId, false);
                if (oUser == null)
                {
                    return Refuse<QueryHistoryResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var cIds = new HashSet<Guid>(DatabaseAndBelow(request.DatabaseId == Guid.Empty ? m_oStore.Root.Id : request.DatabaseId, request.IncludeSubFolders));
                return new QueryHistoryResponse { Success = true, Records = MakeHistory(oUser, m_oStore.Data.History.Where(o => cIds.Contains(o.DatabaseId))) };
            }
        }

        public GetUploadDownloadHistoryResponse GetUploadDownloadHistory(GetUploadDownloadHistoryRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = Allowed(request, Guid.Empty, false);
                if (oUser == null)
                {
                    return Refuse<GetUploadDownloadHistoryResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                // An empty database id asks for everything the user has had access to.
                var cRecords = request.DatabaseId == Guid.Empty ? m_oStore.Data.History : m_oStore.Data.History.Where(o => o.DatabaseId == request.DatabaseId);
                return new GetUploadDownloadHistoryResponse { Success = true, HistoryInfoList = MakeHistory(oUser, cRecords) };
            }
        }

        public GetArchiveDeviceListResponse GetArchiveDeviceList(GetArchiveDeviceListRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oDevice = m_oStore.Data.Devices.FirstOrDefault(o => o.Id == request.DeviceID);
                if (oDevice == null || Allowed(request, oDevice.DatabaseId, false) == null)
                {
                    return Refuse<GetArchiveDeviceListResponse>(oDevice == null ? EProtectionWebError.RelayNoLongerInDatabase : EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                // Every version kept, oldest first, numbered from 1; each came with an upload in the history.
                var cUploads = m_oStore.Data.History.Where(o => o.DeviceId == oDevice.Id && o.Action == "Upload").ToList();
                var aoVersions = oDevice.Versions.Select((oVersion, ix) => new ArchiveDeviceInfo
                {
                    DeviceVersionId = oVersion, DatabaseId = oDevice.DatabaseId, Version = (ix + 1).ToString(),
                    Archived_utc = ix < cUploads.Count ? cUploads[ix].When : (DateTime?)null, ArchivedBy = ix < cUploads.Count ? cUploads[ix].UserName : null
                }).ToArray();
                return new GetArchiveDeviceListResponse { Success = true, ArchiveDevicesFound = aoVersions };
            }
        }

        // What the stand-in does not keep (test results and retest plans, instruments, wizard plans,
        // settings, the server's log) is refused, as a server without them would.
        public QueryInstrumentResponse QueryInstruments(QueryRequest request) { return Refuse<QueryInstrumentResponse>(EProtectionWebError.TechnicalError); }
        public QueryRetestPlanResponse QueryRetestPlan(QueryRetestPlanRequest request) { return Refuse<QueryRetestPlanResponse>(EProtectionWebError.TechnicalError); }
        public QueryDeviceSettingsResponse QueryDeviceSettings(QueryDeviceSettingsRequest request) { return Refuse<QueryDeviceSettingsResponse>(EProtectionWebError.TechnicalError); }
        public QueryWizardPlanResponse QueryWizardPlan(QueryRequest request) { return Refuse<QueryWizardPlanResponse>(EProtectionWebError.TechnicalError); }
        public GetWizardPlanResponse GetWizardPlan(GetWizardPlanRequest request) { return Refuse<GetWizardPlanResponse>(EProtectionWebError.TechnicalError); }
        public Response DeleteWizardPlan(DeleteWizardPlanRequest request) { return Refuse<Response>(EProtectionWebError.TechnicalError); }
        public Response PutWizardPlan(PutWizardPlanRequest request) { return Refuse<Response>(EProtectionWebError.TechnicalError); }
        public GetAllDefinedUsersResponse GetAllDefinedUsers(GetAllDefinedUsersRequest request) { return Refuse<GetAllDefinedUsersResponse>(EProtectionWebError.TechnicalError); }
        public ModifyInstrumentResponse ModifyInstrument(ModifyInstrumentRequest request) { return Refuse<ModifyInstrumentResponse>(EProtectionWebError.TechnicalError); }
        public GetTestScheduleResponse GetTestSchedule(GetTestScheduleRequest request) { return Refuse<GetTestScheduleResponse>(EProtectionWebError.TechnicalError); }
        public GetWorkOrderDevicesExtendedResponse GetWorkOrderDevicesStatus(GetWorkOrderDevicesRequest request) { return Refuse<GetWorkOrderDevicesExtendedResponse>(EProtectionWebError.TechnicalError); }
        public GetLogFileResponse GetServerLogFile(GetLogFileRequest request) { return Refuse<GetLogFileResponse>(EProtectionWebError.TechnicalError); }
    }
}
