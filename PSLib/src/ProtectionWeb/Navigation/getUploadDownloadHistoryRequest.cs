namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DataContractAttribute(Name="GetUploadDownloadHistoryRequest", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class GetUploadDownloadHistoryRequest : SessionRequest {
    
        [OptionalField()]
        private System.Guid AdminDbIdField;

        [DataMemberAttribute()]
        public System.Guid AdminDbId {
            get {
                return this.AdminDbIdField;
            }
            set {
                if ((this.AdminDbIdField.Equals(value) != true)) {
                    this.AdminDbIdField = value;
                    this.RaisePropertyChanged("AdminDbId");
                }
            }
        }
    }
}
