using System;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace Obsaro.F6.Model.CDF
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "nameplate-field")]
    public class nameplatefield
    {
        private string idField;

        private linkidsLink[] linkidsField;

        private string nameField;

        private type typeField;

        private bool typeFieldSpecified;

        private unit unitField;

        private bool unitFieldSpecified;

        private prefix prefixField;

        private bool prefixFieldSpecified;

        private @base baseField;

        private bool baseFieldSpecified;

        private string minvalField;

        private string maxvalField;

        private string defaultvalField;

        private string stepsizeField;

        private string precisionField;

        private enums enumsField;

        private string rangerawField;

        private string formatcodeField;

        private string commentsField;

        private string descriptionField;

        private vendorlayerVendor[] vendorlayerField;

        private bool requiredField;

        private bool readonlyField;

        private bool uppercaseonlyField;

        private bool donotcopyField;

        /// <remarks/>
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("link-ids")]
        [System.Xml.Serialization.XmlArrayItemAttribute("link", IsNullable = false)]
        public linkidsLink[] linkids
        {
            get
            {
                return this.linkidsField;
            }
            set
            {
                this.linkidsField = value;
            }
        }

        /// <remarks/>
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public type type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified
        {
            get
            {
                return this.typeFieldSpecified;
            }
            set
            {
                this.typeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public unit unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unitSpecified
        {
            get
            {
                return this.unitFieldSpecified;
            }
            set
            {
                this.unitFieldSpecified = value;
            }
        }

        /// <remarks/>
        public prefix prefix
        {
            get
            {
                return this.prefixField;
            }
            set
            {
                this.prefixField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prefixSpecified
        {
            get
            {
                return this.prefixFieldSpecified;
            }
            set
            {
                this.prefixFieldSpecified = value;
            }
        }

        /// <remarks/>
        public @base @base
        {
            get
            {
                return this.baseField;
            }
            set
            {
                this.baseField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baseSpecified
        {
            get
            {
                return this.baseFieldSpecified;
            }
            set
            {
                this.baseFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("min-val")]
        public string minval
        {
            get
            {
                return this.minvalField;
            }
            set
            {
                this.minvalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("max-val")]
        public string maxval
        {
            get
            {
                return this.maxvalField;
            }
            set
            {
                this.maxvalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("default-val")]
        public string defaultval
        {
            get
            {
                return this.defaultvalField;
            }
            set
            {
                this.defaultvalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("step-size")]
        public string stepsize
        {
            get
            {
                return this.stepsizeField;
            }
            set
            {
                this.stepsizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string precision
        {
            get
            {
                return this.precisionField;
            }
            set
            {
                this.precisionField = value;
            }
        }

        /// <remarks/>
        public enums enums
        {
            get
            {
                return this.enumsField;
            }
            set
            {
                this.enumsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("range-raw")]
        public string rangeraw
        {
            get
            {
                return this.rangerawField;
            }
            set
            {
                this.rangerawField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("format-code")]
        public string formatcode
        {
            get
            {
                return this.formatcodeField;
            }
            set
            {
                this.formatcodeField = value;
            }
        }

        /// <remarks/>
        public string comments
        {
            get
            {
                return this.commentsField;
            }
            set
            {
                this.commentsField = value;
            }
        }

        /// <remarks/>
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("vendor-layer")]
        [System.Xml.Serialization.XmlArrayItemAttribute("vendor", IsNullable = false)]
        public vendorlayerVendor[] vendorlayer
        {
            get
            {
                return this.vendorlayerField;
            }
            set
            {
                this.vendorlayerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public bool required
        {
            get
            {
                return this.requiredField;
            }
            set
            {
                this.requiredField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("read-only", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public bool @readonly
        {
            get
            {
                return this.readonlyField;
            }
            set
            {
                this.readonlyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("upper-case-only", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public bool uppercaseonly
        {
            get
            {
                return this.uppercaseonlyField;
            }
            set
            {
                this.uppercaseonlyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("do-not-copy", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public bool donotcopy
        {
            get
            {
                return this.donotcopyField;
            }
            set
            {
                this.donotcopyField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class @enum
    {
        private string idField;

        private string valueField;

        /// <remarks/>
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
