using System.Xml.Schema;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Generic representation of a protection function.
	/// </summary>
	public class RelayFunctionGeneric : RelayFunctionBase
	{
		/// <summary>
		/// Returns the Function type of this object.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("function-type")]
		public override EFunctionType FunctionType
		{
			// Always Generic; there is no setter, so a deserialized value cannot change it.
			get { return EFunctionType.Generic; }
		}
	}
}
