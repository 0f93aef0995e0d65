namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using Obsaro.F6.Model;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DataContractAttribute(Name="AddWorkOrderRequest", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class AddWorkOrderRequest : SessionRequest {
    
        [OptionalField()]
        private System.Nullable<System.Guid> AssignedToField;

        [OptionalField()]
        private string CommentsField;

        [OptionalField()]
        private System.Nullable<System.DateTime> CompletedDateField;

        [OptionalField()]
        private bool CreateNotificationField;

        [OptionalField()]
        private System.DateTime CreatedDateField;

        [OptionalField()]
        private string DescriptionField;

        [OptionalField()]
        private System.Nullable<System.DateTime> DueDateField;

        [OptionalField()]
        private string NotificationSourceDescriptionField;

        [OptionalField()]
        private string ObjectDataField;

        [OptionalField()]
        private string ReasonCodeField;

        [OptionalField()]
        private string WorkOrderNumberField;

        [OptionalField()]
        private EWorkOrderStatus WorkOrderStatusField;

        [DataMemberAttribute()]
        public System.Nullable<System.Guid> AssignedTo {
            get {
                return this.AssignedToField;
            }
            set {
                if ((this.AssignedToField.Equals(value) != true)) {
                    this.AssignedToField = value;
                    this.RaisePropertyChanged("AssignedTo");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Comments {
            get {
                return this.CommentsField;
            }
            set {
                if ((object.ReferenceEquals(this.CommentsField, value) != true)) {
                    this.CommentsField = value;
                    this.RaisePropertyChanged("Comments");
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> CompletedDate {
            get {
                return this.CompletedDateField;
            }
            set {
                if ((this.CompletedDateField.Equals(value) != true)) {
                    this.CompletedDateField = value;
                    this.RaisePropertyChanged("CompletedDate");
                }
            }
        }
        
        [DataMemberAttribute()]
        public bool CreateNotification {
            get {
                return this.CreateNotificationField;
            }
            set {
                if ((this.CreateNotificationField.Equals(value) != true)) {
                    this.CreateNotificationField = value;
                    this.RaisePropertyChanged("CreateNotification");
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.DateTime CreatedDate {
            get {
                return this.CreatedDateField;
            }
            set {
                if ((this.CreatedDateField.Equals(value) != true)) {
                    this.CreatedDateField = value;
                    this.RaisePropertyChanged("CreatedDate");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.Nullable<System.DateTime> DueDate {
            get {
                return this.DueDateField;
            }
            set {
                if ((this.DueDateField.Equals(value) != true)) {
                    this.DueDateField = value;
                    this.RaisePropertyChanged("DueDate");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string NotificationSourceDescription {
            get {
                return this.NotificationSourceDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.NotificationSourceDescriptionField, value) != true)) {
                    this.NotificationSourceDescriptionField = value;
                    this.RaisePropertyChanged("NotificationSourceDescription");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string ObjectData {
            get {
                return this.ObjectDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ObjectDataField, value) != true)) {
                    this.ObjectDataField = value;
                    this.RaisePropertyChanged("ObjectData");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string ReasonCode {
            get {
                return this.ReasonCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ReasonCodeField, value) != true)) {
                    this.ReasonCodeField = value;
                    this.RaisePropertyChanged("ReasonCode");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string WorkOrderNumber {
            get {
                return this.WorkOrderNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkOrderNumberField, value) != true)) {
                    this.WorkOrderNumberField = value;
                    this.RaisePropertyChanged("WorkOrderNumber");
                }
            }
        }
        
        [DataMemberAttribute()]
        public EWorkOrderStatus WorkOrderStatus {
            get {
                return this.WorkOrderStatusField;
            }
            set {
                if ((this.WorkOrderStatusField.Equals(value) != true)) {
                    this.WorkOrderStatusField = value;
                    this.RaisePropertyChanged("WorkOrderStatus");
                }
            }
        }
    }
}
