namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DataContractAttribute(Name="GetTestScheduleRequest", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class GetTestScheduleRequest : SessionRequest {
    
        [OptionalField()]
        private System.DateTime CutoffDateField;

        [OptionalField()]
        private bool IncludeSubDatabasesField;

        [OptionalField()]
        private bool IsRetestAsRequiredField;

        [OptionalField()]
        private System.DateTime StartDateField;

        [DataMemberAttribute()]
        public System.DateTime CutoffDate {
            get {
                return this.CutoffDateField;
            }
            set {
                if ((this.CutoffDateField.Equals(value) != true)) {
                    this.CutoffDateField = value;
                    this.RaisePropertyChanged("CutoffDate");
                }
            }
        }

        [DataMemberAttribute()]
        public bool IncludeSubDatabases {
            get {
                return this.IncludeSubDatabasesField;
            }
            set {
                if ((this.IncludeSubDatabasesField.Equals(value) != true)) {
                    this.IncludeSubDatabasesField = value;
                    this.RaisePropertyChanged("IncludeSubDatabases");
                }
            }
        }

        [DataMemberAttribute()]
        public bool IsRetestAsRequired {
            get {
                return this.IsRetestAsRequiredField;
            }
            set {
                if ((this.IsRetestAsRequiredField.Equals(value) != true)) {
                    this.IsRetestAsRequiredField = value;
                    this.RaisePropertyChanged("IsRetestAsRequired");
                }
            }
        }

        [DataMemberAttribute()]
        public System.DateTime StartDate {
            get {
                return this.StartDateField;
            }
            set {
                if ((this.StartDateField.Equals(value) != true)) {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
    }
}
