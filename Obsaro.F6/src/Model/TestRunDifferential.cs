/*
 * Differential test run, adding the plot type and bias equation as serialized attributes.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class TestRunDifferential : TestRun
    {
        [XmlAttribute("plot-type")]
        public EDiffPlot PlotType { get; set; }
        [XmlAttribute("bias-equation")]
        public EBiasEquation BiasEquation {get; set;}
    }
}
