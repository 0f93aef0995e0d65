using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Represents a polar vector of an AC signal.
    /// </summary>
    public class SignalVector
    {
        /// <summary>
        /// Vector label - i.e. VA, VB, Ia, Ib, etc.
        /// </summary>
        [XmlAttribute("label")]
        public string Label { get; set; }

        /// <summary>
        /// Peak amplitude
        /// </summary>
        [XmlAttribute("amplitude")]
        public double Amplitude { get; set; }

        /// <summary>
        /// Phase angle, in degrees 
        /// </summary>
        [XmlAttribute("phase-degrees")]
        public double Phase_deg { get; set; }

        /// <summary>
        /// Frequency of the vector, in Hertz.
        /// </summary>
        [XmlAttribute("frequency")]
        public double Frequency { get; set; }
    }
}
