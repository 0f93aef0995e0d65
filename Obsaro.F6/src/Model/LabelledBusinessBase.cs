/*
 * Gives business objects an overridable label serialized as the "label" attribute, and a
 * DefaultName that is empty here.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public abstract class LabelledBusinessBase : BusinessBase
	{
		[XmlAttribute("label")]
		public virtual string Label { get; set; }

		[XmlIgnore]
		public virtual string DefaultName
		{
			get { return string.Empty; }
		}
	} // End LabelledBusinessBase Class
} // End Obsaro.F6.Model namespace
