using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.F6.Model;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Struct with a list of relay currents to be tested in directional relay. 
	/// </summary>
	public class DirectionalRelayCurrent
	{
		/// <summary>
		/// Gets or sets highlighted element.
		/// </summary>
		[XmlAttribute("element")]
		public ERelayElement Element { get; set; }

		/// <summary>
		/// Gets the list of relay currents.
		/// </summary>
		[XmlElement("relay-current", typeof(ERelayCurrent))]
		public List<ERelayCurrent> RelayCurrent { get; set; } = new List<ERelayCurrent>();
	}
}
