/*
 * Describes one database node: its Guid, name, description, optional parent, Level, device and
 * child counts, folder path, an RLID and device lookup keys.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbDatabaseInfo
    {
        public Guid Id;
        public string DbName;
        public string Description;
        public Guid? ParentId;
        public int Level;
        public int NumberOfDevicesInDatabase;
        public string PwebFolderPath;
        public long RLID;
        public DeviceLookupKeys DeviceKeys;
        public int ChildCount;

        /// <summary>
        /// Leaves every field at its default, so Id is Guid.Empty and DeviceKeys is null.
        /// </summary>
        public PbDatabaseInfo()
        {

        }

        /// <summary>
        /// Sets everything except RLID and DeviceKeys, which stay 0 and null; a null parentId gives
        /// a node with no parent.
        /// </summary>
        public PbDatabaseInfo(Guid dbId, string dbName, string description, Guid? parentId, int level, int numberOfDevices, string path, int childCount)
        {
            Id = dbId;
            DbName = dbName;
            Description = description;
            ParentId = parentId;
            Level = level;
            NumberOfDevicesInDatabase = numberOfDevices;
            PwebFolderPath = path;
            ChildCount = childCount;
        }
    }
}
