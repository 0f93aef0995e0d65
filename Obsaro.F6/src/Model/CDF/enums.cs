namespace Obsaro.F6.Model.CDF
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class enums {

        private @enum[] enumField;

        [System.Xml.Serialization.XmlElementAttribute("enum")]
        public @enum[] @enum {
            get {
                return this.enumField;
            }
            set {
                this.enumField = value;
            }
        }

    }
}
