using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Look-ups by time function (ETimeFunction numbers its functions as ECharacteristic does its
	/// first six, Overcurrent to VperHz), as the characteristic and wizard screens call them.
	/// </summary>
	public partial class CharacteristicLibrary
	{
		public T FindTimeCharacteristicByName<T>(ETimeFunction eFunction, string sName, string sFamily) where T : Characteristic
		{
			return FindCharacteristicByName<T>((ECharacteristic)eFunction, sName, sFamily);
		}

		public TimeCharacteristic FindTimeCharacteristicByLookup(ETimeFunction eFunction, string sLabel, string sFamily)
		{
			return FindCharacteristicByLookup<TimeCharacteristic>((ECharacteristic)eFunction, sLabel, sFamily);
		}

		public List<TimeCharacteristic> FindTimeCharacteristicsOfType(ETimeFunction eFunction)
		{
			List<TimeCharacteristic> cChars = new List<TimeCharacteristic>();

			foreach (Characteristic oChar in FindCharacteristicsOfType((ECharacteristic)eFunction))
			{
				TimeCharacteristic oTime = oChar as TimeCharacteristic;
				if (oTime != null)
					cChars.Add(oTime);
			}
			return cChars;
		}

		public List<TimeCharacteristic> FindAllTimeCharacteristicsInFamily(string sFamily)
		{
			List<TimeCharacteristic> cChars = new List<TimeCharacteristic>();

			foreach (Characteristic oChar in FindAllCharacteristicsInFamily(sFamily))
			{
				TimeCharacteristic oTime = oChar as TimeCharacteristic;
				if (oTime != null)
					cChars.Add(oTime);
			}
			return cChars;
		}

		public bool IsTimeEquationInUse(ETimeFunction eFunction, string sName)
		{
			return IsEquationInUse((ECharacteristic)eFunction, sName);
		}
	}

	public partial class Equation
	{
		/// <summary>
		/// The equation's function as a time function (the same number as Characteristic).
		/// </summary>
		[XmlIgnore]
		public ETimeFunction TimeFunction
		{
			get { return (ETimeFunction)Characteristic; }
			set { Characteristic = (ECharacteristic)value; }
		}
	}
}
