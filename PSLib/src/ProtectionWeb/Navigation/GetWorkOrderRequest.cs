namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DataContractAttribute(Name="GetWorkOrderRequest", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class GetWorkOrderRequest : SessionRequest {
    
        [OptionalField()]
        private System.Guid WorkOrderIdField;

        [DataMemberAttribute()]
        public System.Guid WorkOrderId {
            get {
                return this.WorkOrderIdField;
            }
            set {
                if ((this.WorkOrderIdField.Equals(value) != true)) {
                    this.WorkOrderIdField = value;
                    this.RaisePropertyChanged("WorkOrderId");
                }
            }
        }
    }
}
