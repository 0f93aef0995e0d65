namespace Obsaro.PSLib.ProtectionWeb.Navigation
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [SerializableAttribute()]
    [DataContractAttribute(Name="SaveMetadataRequest", Namespace="http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class SaveMetadataRequest : SessionRequest {
    
        [OptionalField()]
        private string MetadataXmlField;

        [DataMemberAttribute()]
        public string MetadataXml {
            get {
                return this.MetadataXmlField;
            }
            set {
                if ((object.ReferenceEquals(this.MetadataXmlField, value) != true)) {
                    this.MetadataXmlField = value;
                    this.RaisePropertyChanged("MetadataXml");
                }
            }
        }
    }
}
