/*
 * Data entry result that also carries an attached file as an XML element.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class ResultInfoPdfStep : ResultInfoDataEntryStep
	{
		[XmlElement("attached-document")]
		public AttachedFile AttachedFile { get; set; }
	}
}
