namespace Obsaro.F6.Model.UAF
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="setting-group")]
    public class settinggroup {

        private settinggroupSetting[] settingField;

        private uint testgroupField;

        [System.Xml.Serialization.XmlElementAttribute("setting")]
        public settinggroupSetting[] setting {
            get {
                return this.settingField;
            }
            set {
                this.settingField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("test-group", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public uint testgroup {
            get {
                return this.testgroupField;
            }
            set {
                this.testgroupField = value;
            }
        }

        private System.Xml.XmlElement[] anyField;

        private System.Xml.XmlAttribute[] anyAttrField;

        /// <remarks>Content that no code reads; kept so that a file written back keeps it.</remarks>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}
