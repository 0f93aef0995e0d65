namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DataContractAttribute(Name="AddUserToDbRequest", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class AddUserToDbRequest : SessionRequest {
    
        [OptionalField()]
        private System.Guid AddUserIdField;

        [OptionalField()]
        private string EmailAddressField;

        [OptionalField()]
        private string UserSidField;

        [OptionalField()]
        private string UserTypeCodeField;

        [DataMemberAttribute()]
        public System.Guid AddUserId {
            get {
                return this.AddUserIdField;
            }
            set {
                if ((this.AddUserIdField.Equals(value) != true)) {
                    this.AddUserIdField = value;
                    this.RaisePropertyChanged("AddUserId");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string EmailAddress {
            get {
                return this.EmailAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailAddressField, value) != true)) {
                    this.EmailAddressField = value;
                    this.RaisePropertyChanged("EmailAddress");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string UserSid {
            get {
                return this.UserSidField;
            }
            set {
                if ((object.ReferenceEquals(this.UserSidField, value) != true)) {
                    this.UserSidField = value;
                    this.RaisePropertyChanged("UserSid");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string UserTypeCode {
            get {
                return this.UserTypeCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.UserTypeCodeField, value) != true)) {
                    this.UserTypeCodeField = value;
                    this.RaisePropertyChanged("UserTypeCode");
                }
            }
        }
    }
}
