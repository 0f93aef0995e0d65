using System.Xml.Serialization;
using Obsaro.Infrastructure;

namespace Obsaro.Units
{
	/// <summary>
	/// A value stored as a secondary (or primary) quantity and shown as primary or secondary
	/// through the CT/VT ratio of its PSConverter.
	/// </summary>
	public class FormulaHolderPriSec : FormulaHolderUnits<EDisplayUnitsPriSec>
	{
		public FormulaHolderPriSec()
			: this(null, EDisplayUnitsPriSec.Secondary)
		{
		}

		public FormulaHolderPriSec(string sName, EDisplayUnitsPriSec eStoredUnits)
			: base(sName, eStoredUnits)
		{
		}

		[XmlIgnore]
		public PriSecConverter PSConverter
		{
			get { return (PriSecConverter)TypedConverter; }
			set { TypedConverter = value; }
		}
	}
}
