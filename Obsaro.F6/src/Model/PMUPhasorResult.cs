using Obsaro.FormulaEngine;
using System.Xml.Serialization;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Stores PMU phasor results.
    /// </summary>
    /// <remarks>
    ///  <para>
    ///  A value of <see cref="MaxTVE"/> greater than or equal to 1.0 is considered to indicate process failure.
    ///  Currently, MaxTVE may be NaN as well, which indicates if the suitcase is oscillating past the 32kHz threshold
    ///  This data must be serialized/deserialized, and appear in PMU reports.  
    /// </para>
    /// </remarks>
    public class PMUPhasorResult
    {
        /// <summary>
        /// Maximum Total Vector Error in percent for this test.
        /// </summary>
        [XmlAttribute("maximum-TVE-percent")]
        public double MaxTVE { get; set; }

        /// <summary>
        /// Average Total Vector Error in percent for this test.
        /// </summary>
        [XmlAttribute("average-TVE-percent")]
        public double AveTVE { get; set; }

        /// <summary>
        /// RMS Total Vector Error in percent for this test
        /// </summary>
        [XmlAttribute("RMS-TVE-percent")]
        public double RMSTVE { get; set; }

        /// <summary>
        /// Stored and reported along with the TVE figures. MaxTVE at or above 1.0, or NaN, marks a
        /// failed run, so anything that compares against it must check for NaN as well.
        /// </summary>
        [XmlAttribute("angle-error-degrees")]
        public double AngleError { get; set; }

    }
}
