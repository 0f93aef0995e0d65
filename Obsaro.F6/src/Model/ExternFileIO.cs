using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// A file an external program step reads its input from or writes an output to: what the input,
    /// output and error files share (the suite's screens take any of the three).
    /// </summary>
    public class ExternFileIO
    {
        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }

        [XmlAttribute("path")]
        public string Path { get; set; }

        [XmlAttribute("txt-encoding")]
        public EExternEncoding TxtEncoding { get; set; }

        [XmlAttribute("append")]
        public bool IsAppend { get; set; }

        [XmlAttribute("io-handling")]
        public EIOHandling IOHandling { get; set; }

        /// <summary>
        /// Text handed to the program (input) or kept from it (output).
        /// </summary>
        [XmlElement("raw-text")]
        public string RawText { get; set; }
    }
}
