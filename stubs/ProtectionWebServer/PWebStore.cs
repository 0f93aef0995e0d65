// Stand-in for the ProtectionWeb server's database: users, databases, permissions, relay files and their
// versions, upload/download history, work orders, notifications and attachments, kept in a folder
// (pweb.xml for the records, files/ for the relay files, client files and attachments).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using Obsaro.Util;

namespace ProtectionWebServer
{
    [DataContract]
    public class UserRecord
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string PasswordHash { get; set; }
        [DataMember] public string UserTypeCode { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string MiddleInitials { get; set; }
        [DataMember] public string LastName { get; set; }
        [DataMember] public string Sid { get; set; }
    }

    [DataContract]
    public class DatabaseRecord
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid? ParentId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
    }

    [DataContract]
    public class PermissionRecord
    {
        [DataMember] public Guid UserId { get; set; }
        [DataMember] public Guid DatabaseId { get; set; }
        [DataMember] public bool CanQuery { get; set; }
        [DataMember] public bool CanNotify { get; set; }
        [DataMember] public bool IsAdmin { get; set; }
        [DataMember] public bool CanExtract { get; set; }
        [DataMember] public bool InheritInChild { get; set; }
        [DataMember] public Protection.Web.Interface.Enums.PbEUploadLevel UploadLevel { get; set; }
    }

    [DataContract]
    public class DeviceRecord
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid DatabaseId { get; set; }
        [DataMember] public string RelativePath { get; set; }
        /// <summary>Id of the relay the file holds: an upload of the same relay is its next version.</summary>
        [DataMember] public Guid RelayId { get; set; }
        [DataMember] public string CreatedBy { get; set; }
        [DataMember] public DateTime Created { get; set; }
        [DataMember] public DateTime LastUploaded { get; set; }
        /// <summary>Ids of the kept versions, oldest first; the last is the current file.</summary>
        [DataMember] public List<Guid> Versions { get; set; }
    }

    [DataContract]
    public class HistoryRecord
    {
        [DataMember] public Guid DeviceId { get; set; }
        [DataMember] public Guid DatabaseId { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public string Action { get; set; }
        [DataMember] public string Comment { get; set; }
        [DataMember] public DateTime When { get; set; }
    }

    [DataContract]
    public class NotificationRecord
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid SenderId { get; set; }
        [DataMember] public List<Guid> RecipientIds { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public string Status { get; set; }
        [DataMember] public DateTime Sent { get; set; }
        [DataMember] public DateTime? CompleteBy { get; set; }
        [DataMember] public DateTime? Completed { get; set; }
        [DataMember] public List<Guid> AttachmentIds { get; set; }
    }

    [DataContract]
    public class WorkOrderItemRecord
    {
        [DataMember] public Guid WorkOrderId { get; set; }
        [DataMember] public Obsaro.PSLib.ProtectionWeb.Navigation.WorkOrderItemInfo Item { get; set; }
    }

    [DataContract]
    public class StoreData
    {
        [DataMember] public List<UserRecord> Users { get; set; }
        [DataMember] public List<DatabaseRecord> Databases { get; set; }
        [DataMember] public List<PermissionRecord> Permissions { get; set; }
        [DataMember] public List<DeviceRecord> Devices { get; set; }
        [DataMember] public List<HistoryRecord> History { get; set; }
        [DataMember] public List<Obsaro.PSLib.ProtectionWeb.Navigation.WorkOrderInfo> WorkOrders { get; set; }
        [DataMember] public List<WorkOrderItemRecord> WorkOrderItems { get; set; }
        [DataMember] public List<NotificationRecord> Notifications { get; set; }
        [DataMember] public List<Obsaro.PSLib.ProtectionWeb.BELRAVEL.PWebWorkOrderState> UtilityWorkOrders { get; set; }
        [DataMember] public string MetadataXml { get; set; }
        [DataMember] public string RsaKeyXml { get; set; }
    }

    public class PWebStore
    {
        private const string STORE_FILE = "pweb.xml";
        private readonly string m_sFolder;
        private readonly object m_oLock = new object();

        public PWebStore(string sFolder)
        {
            m_sFolder = sFolder;
            Directory.CreateDirectory(Path.Combine(sFolder, "files"));
            Data = Load();
        }

        public StoreData Data { get; private set; }

        public object Lock
        {
            get { return m_oLock; }
        }

        public string FilesFolder
        {
            get { return Path.Combine(m_sFolder, "files"); }
        }

        private StoreData Load()
        {
            StoreData oData = null;
            string sPath = Path.Combine(m_sFolder, STORE_FILE);
            if (File.Exists(sPath))
            {
                using (var oStream = File.OpenRead(sPath))
                {
                    oData = (StoreData)new DataContractSerializer(typeof(StoreData)).ReadObject(oStream);
                }
            }

            oData = oData ?? new StoreData();
            oData.Users = oData.Users ?? new List<UserRecord>();
            oData.Databases = oData.Databases ?? new List<DatabaseRecord>();
            oData.Permissions = oData.Permissions ?? new List<PermissionRecord>();
            oData.Devices = oData.Devices ?? new List<DeviceRecord>();
            oData.History = oData.History ?? new List<HistoryRecord>();
            oData.WorkOrders = oData.WorkOrders ?? new List<Obsaro.PSLib.ProtectionWeb.Navigation.WorkOrderInfo>();
            oData.WorkOrderItems = oData.WorkOrderItems ?? new List<WorkOrderItemRecord>();
            oData.Notifications = oData.Notifications ?? new List<NotificationRecord>();
            oData.UtilityWorkOrders = oData.UtilityWorkOrders ?? new List<Obsaro.PSLib.ProtectionWeb.BELRAVEL.PWebWorkOrderState>();
            if (oData.Databases.Count == 0)
            {
                // Every store has its root database; the others are created under it.
                oData.Databases.Add(new DatabaseRecord { Id = Guid.NewGuid(), Name = "ProtectionWeb" });
            }
            if (String.IsNullOrEmpty(oData.RsaKeyXml))
            {
                using (var oRsa = new RSACryptoServiceProvider(1024))
                {
                    oData.RsaKeyXml = oRsa.ToXmlString(true);
                }
            }
            return oData;
        }

        /// <summary>Writes the records back to the folder; call inside Lock.</summary>
        public void Save()
        {
            string sPath = Path.Combine(m_sFolder, STORE_FILE);
            using (var oStream = File.Create(sPath))
            {
                new DataContractSerializer(typeof(StoreData)).WriteObject(oStream, Data);
            }
        }

        public DatabaseRecord Root
        {
            get { return Data.Databases.First(o => o.ParentId == null); }
        }

        /// <summary>
        /// Adds a user with the given password (kept as the client's password hash) and, when bAdmin,
        /// full rights on the root database. Used to set up a store before the server starts.
        /// </summary>
        public UserRecord AddUser(string sName, string sPassword, bool bAdmin)
        {
            lock (m_oLock)
            {
                var oUser = new UserRecord { Id = Guid.NewGuid(), Name = sName, PasswordHash = HashHelper.GetHashAsString(sPassword), UserTypeCode = "Custom" };
                Data.Users.Add(oUser);
                Data.Permissions.Add(new PermissionRecord
                {
                    UserId = oUser.Id,
                    DatabaseId = Root.Id,
                    CanQuery = true,
                    CanNotify = true,
                    IsAdmin = bAdmin,
                    CanExtract = true,
                    UploadLevel = Protection.Web.Interface.Enums.PbEUploadLevel.Results
                });
                Save();
                return oUser;
            }
        }

        public string FilePath(Guid oId)
        {
            return Path.Combine(FilesFolder, oId.ToString("N"));
        }

        /// <summary>The permission of a user on a database: its own, or the nearest one above it.</summary>
        public PermissionRecord PermissionOf(Guid oUserId, Guid oDatabaseId)
        {
            Guid? oId = oDatabaseId;
            while (oId != null)
            {
                var oPermission = Data.Permissions.FirstOrDefault(o => o.UserId == oUserId && o.DatabaseId == oId.Value);
                if (oPermission != null)
                {
                    return oPermission;
                }
                var oDb = Data.Databases.FirstOrDefault(o => o.Id == oId.Value);
                oId = oDb == null ? null : oDb.ParentId;
            }
            return null;
        }

        public int LevelOf(DatabaseRecord oDb)
        {
            int iLevel = 0;
            while (oDb != null && oDb.ParentId != null)
            {
                iLevel++;
                oDb = Data.Databases.FirstOrDefault(o => o.Id == oDb.ParentId.Value);
            }
            return iLevel;
        }
    }
}
