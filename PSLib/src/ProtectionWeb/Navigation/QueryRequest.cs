// Service reference contract written from the client's calls.
using System;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class QueryRequest : SessionRequest
    {
        [DataMember]
        public PWebQuery[] Queries { get; set; }

        [DataMember]
        public int PageStart { get; set; }

        [DataMember]
        public int PageSize { get; set; }

        [DataMember]
        public bool IncludeSubFolders { get; set; }
    }
}
