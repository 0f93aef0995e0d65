/*
 * Value result for a volts-per-hertz ramp, adding the actual voltage and frequency.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class ResultInfoVperHzRampValue : ResultInfoValue
	{
		[XmlAttribute("actual-voltage")]
		public double ActualVoltage { get; set; }
		[XmlAttribute("actual-frequency")]
		public double ActualFrequency { get; set; }
	}

}
