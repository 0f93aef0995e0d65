/*
 * Carries the calling user's id and name and the target database Guid for a request.
 */
using System;
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Three RequestPermission attributes sit on the class, one each for PB_ReadOnly, PB_User and
    /// PB_Admin, all with Enabled set.
    /// </summary>
    [RequestPermission(SecurityGroup = SecurityGroup.PB_ReadOnly, Enabled = true)]
    [RequestPermission(SecurityGroup = SecurityGroup.PB_User, Enabled = true)]
    [RequestPermission(SecurityGroup = SecurityGroup.PB_Admin, Enabled = true)]
    public class PbRequest
    {
        public decimal UserId { get; set; }

        public string UserName { get; set; }

        public Guid DatabaseId { get; set; }
    }
}
