namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DataContractAttribute(Name="UpdatePermissionsRequest", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class UpdatePermissionsRequest : SessionRequest {
    
        [OptionalField()]
        private PermissionInfo PermissionsField;

        [OptionalField()]
        private System.Guid UpdateUserIdField;

        [DataMemberAttribute()]
        public PermissionInfo Permissions {
            get {
                return this.PermissionsField;
            }
            set {
                if ((object.ReferenceEquals(this.PermissionsField, value) != true)) {
                    this.PermissionsField = value;
                    this.RaisePropertyChanged("Permissions");
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.Guid UpdateUserId {
            get {
                return this.UpdateUserIdField;
            }
            set {
                if ((this.UpdateUserIdField.Equals(value) != true)) {
                    this.UpdateUserIdField = value;
                    this.RaisePropertyChanged("UpdateUserId");
                }
            }
        }
    }
}
