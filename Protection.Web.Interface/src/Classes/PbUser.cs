/*
 * Describes a user account with its login counters, lock and admin flags, the groups it belongs to
 * and its own permissions; each group carries its own permission list.
 */
using System;
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class PbUser
    {
        public decimal UserId { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public bool IsEnabled { get; set; }
        public decimal AllowedAttempts { get; set; }
        public decimal LoginAttempts { get; set; }
        public decimal UserAccessCount { get; set; }
        public DateTime? UserLastAccess { get; set; }
        public bool Locked { get; set; }
        public bool IsAdmin { get; set; }
        public bool IsSuperAdmin { get; set; }
        /// <summary>
        /// A user carries permissions through PbGroups and also directly through PbPermissions;
        /// both lists are null unless assigned.
        /// </summary>
        public List<PbGroup> PbGroups { get; set; }
        public List<PbPermission> PbPermissions { get; set; }
    }

    public class PbGroup
    {
        public string GroupName { get; set; }
        public List<PbPermission> PbPermissions { get; set; }
    }

    public class PbPermission
    {
        public string AccessName { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public bool Hidden { get; set; }
    }
}
