// Stand-in for the ProtectionWeb server's DeviceService: keeps the relay files uploaded into a database with
// every version, hands them back, moves and deletes them, and keeps the client files (script DLLs, firmware).
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.ServiceModel;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.PSLib.ProtectionWeb.Device;

namespace ProtectionWebServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DeviceService : IDeviceService
    {
        private readonly PWebStore m_oStore;
        private readonly SessionTable m_oSessions;

        public DeviceService(PWebStore oStore, SessionTable oSessions)
        {
            m_oStore = oStore;
            m_oSessions = oSessions;
        }

        private static T Refuse<T>(EProtectionWebError eError) where T : Response, new()
        {
            return new T { Success = false, ErrorNumber = (int)eError, ExceptionMessage = eError.ToString() };
        }

        private UserRecord UserOf(SessionRequest oRequest)
        {
            return m_oSessions.UserOf(oRequest.SessionToken, oRequest.UserId);
        }

        private DeviceRecord DeviceOf(Guid oDatabaseId, Guid oDeviceId)
        {
            return m_oStore.Data.Devices.FirstOrDefault(o => o.Id == oDeviceId && (oDatabaseId == Guid.Empty || o.DatabaseId == oDatabaseId));
        }

        private void AddHistory(UserRecord oUser, DeviceRecord oDevice, string sAction, string sComment)
        {
            m_oStore.Data.History.Add(new HistoryRecord { DeviceId = oDevice.Id, DatabaseId = oDevice.DatabaseId, UserName = oUser.Name, Action = sAction, Comment = sComment, When = DateTime.UtcNow });
        }

        public GetPsxResponse GetPsx(GetPsxRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = UserOf(request);
                if (oUser == null)
                {
                    return Refuse<GetPsxResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var oDevice = DeviceOf(request.DatabaseId, request.DeviceId);
                if (oDevice == null)
                {
                    return Refuse<GetPsxResponse>(EProtectionWebError.RelayNoLongerInDatabase);
                }
                var oPermission = m_oStore.PermissionOf(oUser.Id, oDevice.DatabaseId);
                if (oPermission == null || !oPermission.CanQuery)
                {
                    return Refuse<GetPsxResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                AddHistory(oUser, oDevice, "Download", null);
                m_oStore.Save();
                return new GetPsxResponse { Success = true, File = File.ReadAllBytes(m_oStore.FilePath(oDevice.Versions.Last())) };
            }
        }

        public SavePsxResponse SavePsx(SavePsxRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = UserOf(request);
                if (oUser == null)
                {
                    return Refuse<SavePsxResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                if (!m_oStore.Data.Databases.Any(o => o.Id == request.DatabaseId))
                {
                    return Refuse<SavePsxResponse>(EProtectionWebError.UnableToOpenDatabase);
                }
                var oPermission = m_oStore.PermissionOf(oUser.Id, request.DatabaseId);
                if (oPermission == null || oPermission.UploadLevel == Protection.Web.Interface.Enums.PbEUploadLevel.None)
                {
                    return Refuse<SavePsxResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                if (request.File == null || request.File.Length == 0)
                {
                    return Refuse<SavePsxResponse>(EProtectionWebError.InvalidData);
                }

                // A relay is kept in the database under its relay id: a new upload of it is its next version. The file
                // kept is stamped with its version (the relay's protection-web-version) and database, and handed back,
                // so the client's copy says which version it was taken from.
                Relay oUploaded;
                try
                {
                    oUploaded = ReadRelay(request.File);
                }
                catch (Exception)
                {
                    return Refuse<SavePsxResponse>(EProtectionWebError.InvalidData);
                }
                string sPath = request.DatabaseRelativePath ?? String.Empty;
                var oDevice = m_oStore.Data.Devices.FirstOrDefault(o => o.DatabaseId == request.DatabaseId && o.RelayId == oUploaded.Id);
                if (oDevice != null && oDevice.Versions.Count > 0 && oUploaded.PSWebVersion != VersionName(oDevice.Versions.Last()))
                {
                    // The server's copy is newer than the one the client's file was taken from.
                    switch (request.ConcurrencyStrategy)
                    {
                        case Protection.Web.Interface.Enums.EConcurrencyStrategy.UploadAndMerge:
                            // Nothing is kept: the client is told of the conflict and given the server's copy.
                            var oLast = m_oStore.Data.History.LastOrDefault(o => o.DeviceId == oDevice.Id && o.Action == "Upload");
                            var oConflict = new ConflictInfo
                            {
                                DatabaseId = oDevice.DatabaseId,
                                ObjectType = Protection.Web.Interface.Enums.EObjectType.Device,
                                Name = String.IsNullOrEmpty(oUploaded.Label) ? oDevice.RelativePath : oUploaded.Label,
                                UserName = oLast == null ? oDevice.CreatedBy : oLast.UserName,
                                ChangedTime = oDevice.LastUploaded.ToString("o")
                            };
                            return new SavePsxResponse
                            {
                                Success = true, Psx = File.ReadAllBytes(m_oStore.FilePath(oDevice.Versions.Last())),
                                UploadInfo = new UploadInfo { ConflictInfo = new[] { oConflict } }, TargetDatabaseId = request.DatabaseId
                            };
                        case Protection.Web.Interface.Enums.EConcurrencyStrategy.UploadAndMergeAndNewVersionOnConflicts:
                            // The client's file is kept as the newest version.
                            break;
                        default:
                            return Refuse<SavePsxResponse>(EProtectionWebError.DataHasBeenModifiedByAnotherUser);
                    }
                }
                if (oDevice == null)
                {
                    oDevice = new DeviceRecord { Id = Guid.NewGuid(), DatabaseId = request.DatabaseId, RelativePath = sPath, RelayId = oUploaded.Id, CreatedBy = oUser.Name, Created = DateTime.UtcNow, Versions = new System.Collections.Generic.List<Guid>() };
                    m_oStore.Data.Devices.Add(oDevice);
                }
                var oVersion = Guid.NewGuid();
                byte[] abKept = Stamp(request.File, VersionName(oVersion), request.DatabaseId);
                File.WriteAllBytes(m_oStore.FilePath(oVersion), abKept);
                oDevice.Versions.Add(oVersion);
                oDevice.LastUploaded = DateTime.UtcNow;
                AddHistory(oUser, oDevice, "Upload", request.Comment);
                m_oStore.Save();
                return new SavePsxResponse { Success = true, Psx = abKept, UploadInfo = new UploadInfo(), TargetDatabaseId = request.DatabaseId };
            }
        }

        private static string VersionName(Guid oVersion)
        {
            return oVersion.ToString("N");
        }

        private static Relay ReadRelay(byte[] abFile)
        {
            using (var oStream = new MemoryStream(abFile))
            using (Package oPackage = Package.Open(oStream, FileMode.Open, FileAccess.Read))
            {
                return PackagingHelper.GetRelay(oPackage, false);
            }
        }

        /// <summary>The relay file with its relay stamped with the version and database it is kept under.</summary>
        private static byte[] Stamp(byte[] abFile, string sVersion, Guid oDatabaseId)
        {
            using (var oStream = new MemoryStream())
            {
                oStream.Write(abFile, 0, abFile.Length);
                using (Package oPackage = Package.Open(oStream, FileMode.Open, FileAccess.ReadWrite))
                {
                    Relay oRelay = PackagingHelper.GetRelay(oPackage, false);
                    RelayFileCatalog oCatalog = PackagingHelper.GetCatalog(oPackage, String.Empty);
                    oRelay.PSWebVersion = sVersion;
                    oRelay.PsWebDatabaseID = oDatabaseId;
                    PackagingHelper.UpdateRelay(oRelay, oCatalog, oPackage);
                }
                return oStream.ToArray();
            }
        }

        public DeleteDeviceResponse DeleteDevice(DeleteDeviceRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = UserOf(request);
                var oDevice = DeviceOf(request.DatabaseId, request.DeviceId);
                if (oUser == null || oDevice == null)
                {
                    return Refuse<DeleteDeviceResponse>(oUser == null ? EProtectionWebError.UserIsNotAuthorizedForThisAction : EProtectionWebError.RelayNoLongerInDatabase);
                }
                var oPermission = m_oStore.PermissionOf(oUser.Id, oDevice.DatabaseId);
                if (oPermission == null || !oPermission.IsAdmin)
                {
                    return Refuse<DeleteDeviceResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                m_oStore.Data.Devices.Remove(oDevice);
                foreach (var oVersion in oDevice.Versions)
                {
                    File.Delete(m_oStore.FilePath(oVersion));
                }
                AddHistory(oUser, oDevice, "Delete", null);
                m_oStore.Save();
                return new DeleteDeviceResponse { Success = true };
            }
        }

        public ChangeDeviceColumnResponse ChangeDeviceColumn(ChangeDeviceColumnRequest request)
        {
            // The stand-in keeps relay files whole and reads no nameplate column out of them.
            return Refuse<ChangeDeviceColumnResponse>(EProtectionWebError.TechnicalError);
        }

        public MoveDeviceToDatabaseResponse MoveDeviceToDatabase(MoveDeviceToDatabaseRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = UserOf(request);
                var oDevice = DeviceOf(request.DatabaseId, request.DeviceId);
                if (oUser == null || oDevice == null || !m_oStore.Data.Databases.Any(o => o.Id == request.TargetDatabaseId))
                {
                    return Refuse<MoveDeviceToDatabaseResponse>(oUser == null ? EProtectionWebError.UserIsNotAuthorizedForThisAction : EProtectionWebError.RelayNoLongerInDatabase);
                }
                var oFrom = m_oStore.PermissionOf(oUser.Id, oDevice.DatabaseId);
                var oTo = m_oStore.PermissionOf(oUser.Id, request.TargetDatabaseId);
                if (oFrom == null || oTo == null || oTo.UploadLevel == Protection.Web.Interface.Enums.PbEUploadLevel.None)
                {
                    return Refuse<MoveDeviceToDatabaseResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                oDevice.DatabaseId = request.TargetDatabaseId;
                AddHistory(oUser, oDevice, "Move", null);
                m_oStore.Save();
                return new MoveDeviceToDatabaseResponse { Success = true };
            }
        }

        public GetArchivePsxResponse GetArchivePsx(GetArchivePsxRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = UserOf(request);
                var oDevice = m_oStore.Data.Devices.FirstOrDefault(o => o.Versions.Contains(request.DeviceVersionId));
                if (oUser == null || oDevice == null)
                {
                    return Refuse<GetArchivePsxResponse>(oUser == null ? EProtectionWebError.UserIsNotAuthorizedForThisAction : EProtectionWebError.RelayNoLongerInDatabase);
                }
                return new GetArchivePsxResponse { Success = true, File = File.ReadAllBytes(m_oStore.FilePath(request.DeviceVersionId)) };
            }
        }

        public GetTestInstrumentInfoResponse GetTestInstrumentInfo(GetTestInstrumentInfoRequest request)
        {
            if (UserOf(request) == null)
            {
                return Refuse<GetTestInstrumentInfoResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
            }
            // No test instruments are registered with the stand-in.
            return new GetTestInstrumentInfoResponse { Success = true, InstrumentInfoList = new InstrumentInfo[0] };
        }

        private string ClientFilePath(string sRelativePath, string sFilename)
        {
            string sFolder = Path.GetFullPath(Path.Combine(m_oStore.FilesFolder, "client", (sRelativePath ?? String.Empty).Replace('\\', '/')));
            return sFilename == null ? sFolder : Path.Combine(sFolder, Path.GetFileName(sFilename.Replace('\\', '/')));
        }

        public UploadFileResponse UploadFile(UploadFileRequest request)
        {
            if (UserOf(request) == null)
            {
                return Refuse<UploadFileResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
            }
            string sPath = ClientFilePath(request.RelativePath, request.Filename);
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));
            File.WriteAllBytes(sPath, request.File ?? new byte[0]);
            return new UploadFileResponse { Success = true };
        }

        public GetClientFileListResponse GetClientFileList(GetClientFileListRequest request)
        {
            if (UserOf(request) == null)
            {
                return Refuse<GetClientFileListResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
            }
            string sFolder = ClientFilePath(request.RelativePath, null);
            var asFiles = Directory.Exists(sFolder)
                ? Directory.GetFiles(sFolder, String.IsNullOrEmpty(request.FilePattern) ? "*" : request.FilePattern, request.IncludeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).Select(Path.GetFileName).ToArray()
                : new string[0];
            return new GetClientFileListResponse { Success = true, Filenames = asFiles };
        }

        public DownloadFileResponse DownloadFile(DownloadFileRequest request)
        {
            if (UserOf(request) == null)
            {
                return Refuse<DownloadFileResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
            }
            string sPath = ClientFilePath(request.RelativePath, request.Filename);
            return File.Exists(sPath) ? new DownloadFileResponse { Success = true, File = File.ReadAllBytes(sPath) } : Refuse<DownloadFileResponse>(EProtectionWebError.InvalidData);
        }

        public DeleteFileResponse DeleteFile(DeleteFileRequest request)
        {
            if (UserOf(request) == null)
            {
                return Refuse<DeleteFileResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
            }
            string sPath = ClientFilePath(Path.GetDirectoryName((request.RelativePathAndFilename ?? String.Empty).Replace('\\', '/')), Path.GetFileName((request.RelativePathAndFilename ?? String.Empty).Replace('\\', '/')));
            if (!File.Exists(sPath))
            {
                return Refuse<DeleteFileResponse>(EProtectionWebError.InvalidData);
            }
            File.Delete(sPath);
            return new DeleteFileResponse { Success = true };
        }
    }
}
