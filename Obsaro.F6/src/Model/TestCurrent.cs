using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Test Current Class contains all members for holding Boolean Values for the Relay Current Test Check boxes.
    /// </summary>
    public class TestCurrent
    {
        /// <summary>
        /// Gets or sets IA checked or unchecked.
        /// </summary>
        [XmlAttribute("include-current-ia")]
        public bool IncludeCurrentIA { get; set; }

        /// <summary>
        /// Gets or sets IB checked or unchecked.
        /// </summary>
        [XmlAttribute("include-current-ib")]
        public bool IncludeCurrentIB { get; set; }

        /// <summary>
        /// Gets or sets IC checked or unchecked.
        /// </summary>
        [XmlAttribute("include-current-ic")]
        public bool IncludeCurrentIC { get; set; }

        /// <summary>
        /// Gets or sets IN checked or unchecked.
        /// </summary>
        [XmlAttribute("include-current-in")]
        public bool IncludeCurrentIN { get; set; }
    }
}
