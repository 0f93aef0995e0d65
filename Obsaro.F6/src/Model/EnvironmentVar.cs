using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// An environment variable an external program step sets for the program it runs.
	/// </summary>
	public class EnvironmentVar
	{
		[XmlAttribute("name")]
		public string Name { get; set; }

		[XmlAttribute("value")]
		public string Value { get; set; }
	}
}
