/*
 * Value result for a single test point; its point label is the test value's ToString text.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class ResultInfoTestPointValue : ResultInfoValue
	{
		[XmlAttribute("test-value")]
		public double Value { get; set; }

		public override string PointLabel
		{
			get { return Value.ToString(); }
		}
	}
}
