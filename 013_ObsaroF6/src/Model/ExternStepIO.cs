using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// How an external program's input, output or error stream is tied to a file.
	/// </summary>
	public class ExternStepIO<THandling>
	{
		[XmlAttribute("enabled")]
		public bool Enabled { get; set; }

		[XmlAttribute("handling")]
		public THandling IOHandling { get; set; }

		[XmlAttribute("path")]
		public string Path { get; set; }
	}
}
