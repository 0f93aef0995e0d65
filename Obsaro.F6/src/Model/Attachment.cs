/*
 * Holds an attachment's path, serialized as the XML attribute "path", and reads or sets its parent
 * object as a Notebook.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class Attachment: BusinessBase
    {
        private string _Path = string.Empty;

        [XmlAttribute("path")]
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        [XmlIgnore]
        public Notebook Notebook
        {
            // The cast throws if the stored parent is some other type.
            get { return (Notebook)_Parent; }
            set { _Parent = value; }
        }
    }
}
