using System.Xml.Serialization;
using Obsaro.Infrastructure;

namespace Obsaro.Units
{
	/// <summary>
	/// A time, stored in seconds when named (milliseconds when built bare, as the relay functions
	/// set their inherent times and tolerances) unless the owner names other units, shown in seconds,
	/// milliseconds or cycles of TimeUnitsConverter's reference frequency.
	/// </summary>
	public class FormulaHolderTime : FormulaHolderUnits<EDisplayUnitsTime>
	{
		public FormulaHolderTime()
			: this(null, EDisplayUnitsTime.Milliseconds)
		{
		}

		public FormulaHolderTime(string sName)
			: this(sName, EDisplayUnitsTime.Seconds)
		{
		}

		public FormulaHolderTime(string sName, EDisplayUnitsTime eStoredUnits)
			: base(sName, eStoredUnits)
		{
			TypedConverter = TimeUnitsConverter.Instance;
		}

		[XmlIgnore]
		public double CurrentValueInSeconds
		{
			get { return CurrentValue * UnitsFactor(m_eStoredUnits, EDisplayUnitsTime.Seconds); }
		}
	}
}
