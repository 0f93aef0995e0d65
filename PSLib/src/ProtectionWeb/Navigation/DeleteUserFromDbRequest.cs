namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DataContractAttribute(Name="DeleteUserFromDbRequest", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class DeleteUserFromDbRequest : SessionRequest {
    
        [OptionalField()]
        private System.Guid DeleteUserIdField;

        [DataMemberAttribute()]
        public System.Guid DeleteUserId {
            get {
                return this.DeleteUserIdField;
            }
            set {
                if ((this.DeleteUserIdField.Equals(value) != true)) {
                    this.DeleteUserIdField = value;
                    this.RaisePropertyChanged("DeleteUserId");
                }
            }
        }
    }
}
