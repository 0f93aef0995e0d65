using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using NationalInstruments.Analysis.Math;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// A single test point, including UTC time and the calculated TVE for each channel.
    /// </summary>
    public class PMURawData
    {
        /// <summary>
        /// The index of the point within the data set
        /// </summary>
        [XmlAttribute("i")]
        public Int32 PointIndex { get; set; }

        /// <summary>
        /// The time this measurement was taken
        /// </summary>
        [XmlAttribute("t")]
        public double Time { get; set; }

        /// <summary>
        /// The current Frequency Deviation of the signal
        /// </summary>
        [XmlAttribute("f")]
        public double FreqDeviation { get; set; }

        /// <summary>
        /// Rate of change of frequency in "Hz/sec"
        /// </summary>
        [XmlAttribute("r")]
        public double ROCOF { get; set; }

        /// <summary>
        /// Expected voltage amplitude in volts.
        /// </summary>
        [XmlElement("expected-voltage")]
        public PMURawPhasorData ExpectedVoltage { get; set; }

        /// <summary>
        /// Expected current amplitude in amps.
        /// </summary>
        [XmlElement("expected-current")]
        public PMURawPhasorData ExpectedCurrent { get; set; }

        /// <summary>
        /// TVE and Angle for a given test channel.
        /// </summary>
        [XmlElement("p")]
        public List<PMURawPhasorData> PhasorData { get { return m_cPhasorData; } }
        /// <summary>
        /// The property has no setter, so XmlSerializer adds each "p" element to this list. The
        /// list is created here so it is never null, even when a point has no channels.
        /// </summary>
        private List<PMURawPhasorData> m_cPhasorData = new List<PMURawPhasorData>();
    }

    /// <summary>
    /// Per-channel phasor values for one point. The attribute names are kept to one letter to keep
    /// large sample files small, so renaming them breaks files that already exist.
    /// </summary>
    public class PMURawPhasorData
    {
        [XmlAttribute("e")]
        public double TVE { get; set; }

        [XmlAttribute("x")]
        public double Real { get; set; }

        [XmlAttribute("y")]
        public double Imaginary { get; set; }

        [XmlAttribute("m")]
        public double Magnitude { get; set; }

        [XmlAttribute("a")]
        public double Angle { get; set; }
    }
}
