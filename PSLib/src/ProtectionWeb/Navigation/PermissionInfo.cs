// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;
using Protection.Web.Interface.Enums;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class PermissionInfo
    {
        [DataMember]
        public PbEUploadLevel UserUploadLevel { get; set; }

        [DataMember]
        public bool UserCanQuery { get; set; }

        [DataMember]
        public bool UserCanNotify { get; set; }

        [DataMember]
        public bool UserIsAdmin { get; set; }

        [DataMember]
        public bool UserCanExtract { get; set; }

        [DataMember]
        public bool UserInheritInChild { get; set; }
    }
}
