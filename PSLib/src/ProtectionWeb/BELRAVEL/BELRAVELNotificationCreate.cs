namespace Obsaro.PSLib.ProtectionWeb.BELRAVEL
{
    [System.Runtime.Serialization.DataContractAttribute(Name="BELRAVELNotificationCreate", Namespace="http://schemas.datacontract.org/2004/07/ObsaroBELRAVELInternals.Classes")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class BELRAVELNotificationCreate : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShortTextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LongTextField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeGroupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectPartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DamageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DamageCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TaskCodeGroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TaskCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ActivityCodeGroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ActivityCodeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShortText
        {
            get
            {
                return this.ShortTextField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ShortTextField, value) != true))
                {
                    this.ShortTextField = value;
                    this.RaisePropertyChanged("ShortText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string LongText
        {
            get
            {
                return this.LongTextField;
            }
            set
            {
                if ((object.ReferenceEquals(this.LongTextField, value) != true))
                {
                    this.LongTextField = value;
                    this.RaisePropertyChanged("LongText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string CodeGroup
        {
            get
            {
                return this.CodeGroupField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CodeGroupField, value) != true))
                {
                    this.CodeGroupField = value;
                    this.RaisePropertyChanged("CodeGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Coding
        {
            get
            {
                return this.CodingField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CodingField, value) != true))
                {
                    this.CodingField = value;
                    this.RaisePropertyChanged("Coding");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string ObjectPart
        {
            get
            {
                return this.ObjectPartField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ObjectPartField, value) != true))
                {
                    this.ObjectPartField = value;
                    this.RaisePropertyChanged("ObjectPart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string ObjectCode
        {
            get
            {
                return this.ObjectCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ObjectCodeField, value) != true))
                {
                    this.ObjectCodeField = value;
                    this.RaisePropertyChanged("ObjectCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string Damage
        {
            get
            {
                return this.DamageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DamageField, value) != true))
                {
                    this.DamageField = value;
                    this.RaisePropertyChanged("Damage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string DamageCode
        {
            get
            {
                return this.DamageCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DamageCodeField, value) != true))
                {
                    this.DamageCodeField = value;
                    this.RaisePropertyChanged("DamageCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string TaskCodeGroup
        {
            get
            {
                return this.TaskCodeGroupField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TaskCodeGroupField, value) != true))
                {
                    this.TaskCodeGroupField = value;
                    this.RaisePropertyChanged("TaskCodeGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string TaskCode
        {
            get
            {
                return this.TaskCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TaskCodeField, value) != true))
                {
                    this.TaskCodeField = value;
                    this.RaisePropertyChanged("TaskCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string ActivityCodeGroup
        {
            get
            {
                return this.ActivityCodeGroupField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ActivityCodeGroupField, value) != true))
                {
                    this.ActivityCodeGroupField = value;
                    this.RaisePropertyChanged("ActivityCodeGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string ActivityCode
        {
            get
            {
                return this.ActivityCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ActivityCodeField, value) != true))
                {
                    this.ActivityCodeField = value;
                    this.RaisePropertyChanged("ActivityCode");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
