/*
 * Result of an external program step: the program path, its exit code and its standard output and
 * error text, each stored as an XML attribute.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class ResultInfoExternStep : ResultInfoBase
	{
		[XmlAttribute("exit-code")]
		public string ExitCode { get; set; }
		[XmlAttribute("std-output")]
		public string StdOut { get; set; }
		[XmlAttribute("std-error")]
		public string StdErr { get; set; }
		[XmlAttribute("exe-path")]
		public string ExePath { get; set; }
	}

}
