/*
 * Pairs a database Guid with its name for notification use.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbNotificationDbInfo
    {
        public Guid DbId { get; set; }
        public string DbName { get; set; }
    }
}
