/*
 * Transducer test run, adding its percent tolerance and sample rate as serialized attributes.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class TestRunTransducer : TestRun
    {
        [XmlAttribute("percent-tolerance")]
        public double PercentTolerance { get; set; }
        [XmlAttribute("sample-rate")]
        public double SampleRate { get; set; }
    }
}
