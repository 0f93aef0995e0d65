using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.F6.Model;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Represents list of zone names associated with a particular fault type
	/// </summary>
	public class TestedZones
	{
		/// <summary>
		/// Gets or sets fault type.
		/// </summary>
		[XmlAttribute("fault-type")]
		public EFaultType FaultType { get; set; }

		/// <summary>
		/// Gets the list of zone names.
		/// </summary>
		[XmlElement("zone-name")]
		public List<string> ZoneName { get; set; } = new List<string>();
	}
}
