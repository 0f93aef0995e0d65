/*
 * Test point value result that also records an amplitude.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class ResultInfoImpedanceValue : ResultInfoTestPointValue
	{
		[XmlAttribute("amplitude")]
		public double Amplitude { get; set; }
	}
}
