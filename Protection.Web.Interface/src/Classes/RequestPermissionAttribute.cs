/*
 * Class-level attribute pairing a SecurityGroup with an Enabled flag. A class may carry several of
 * them, and subclasses inherit them.
 */
using System;
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class RequestPermissionAttribute : Attribute
    {
        public SecurityGroup SecurityGroup;
        public bool Enabled;
    }
}
