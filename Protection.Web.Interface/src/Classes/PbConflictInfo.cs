/*
 * Records a conflict on one object: its EObjectType, name, the user who changed it, the change
 * time as text and the owning database id.
 */
using System;
using Protection.Web.Interface.Enums;

// ReSharper disable once CheckNamespace

namespace Protection.Web.Interface.Classes
{
    public class PbConflictInfo
    {
        public EObjectType ObjectType { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public string ChangedTime { get; set; }
        public Guid DatabaseId { get; set; }

        public PbConflictInfo Copy()
        {
            // Builds a new instance carrying ObjectType, UserName, ChangedTime and DatabaseId.
            return new PbConflictInfo()
            {
                ObjectType = ObjectType,
                UserName = UserName,
                ChangedTime = ChangedTime,
                DatabaseId = DatabaseId,
            };
        }
    }
}
