/*
 * Extends F6tResultInfoValue with a plot type, a point grid and four double values, each read and
 * written as a named XML attribute. The empty constructor provides the parameterless constructor
 * that XmlSerializer needs.
 */
using System.Xml.Serialization;

using Obsaro.UI.Grid;

namespace Obsaro.F6.Model
{
    public class F6tResultInfoDifferential : F6tResultInfoValue
    {
        [XmlAttribute("plot-type")]
        public EDiffPlot PlotType { get; set; }

        [XmlAttribute("plot-grid")]
        public EDiffPointGrid PointGrid { get; set; }

        [XmlAttribute("actual-idiff")]
        public double ActualIdiff { get; set; }

        [XmlAttribute("actual-ip-is")]
        public double ActualIpIs { get; set; }

        [XmlAttribute("ibias-ip-is")]
        public double IbiasIpIs { get; set; }

        [XmlAttribute("idiff-is")]
        public double IdiffIs { get; set; }

        #region Constructors

        public F6tResultInfoDifferential()
            : base()
        {

        }

        #endregion
    }
}
