using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary> This class specifies the configuration details of the test setup, including elements
    /// under test, plotting options, etc. </summary>
    public class TestElements
    {
        #region Properties

        /// <summary> This defines the type of test. </summary>
        [XmlAttribute("fault-type")]
        public EFaultType FaultName { get; set; }

        /// <summary> This defines the plot type, minmaj or maj only. </summary>
        [XmlAttribute("plot-type")]
        public ETimePlot PlotType { get; set; }

        /// <summary> This defines the type of test element. </summary>
        [XmlAttribute("element")]
        public ERelayElement Element { get; set; }

        /// <summary>
        /// If true, this test element will be included in the characteristic test.
        /// Else, this test element will not be included in the set, but will appear in
        /// the step list as a place holder for the engineer to do the test manually.
        /// </summary>
        [XmlAttribute("include-element")]
        public bool IncludeElement { get; set; }

        #endregion // Properties
    }
}
