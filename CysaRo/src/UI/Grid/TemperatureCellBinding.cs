using System;
using Obsaro.Infrastructure;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// A cell bound to a temperature stored in one unit (the model's) and shown in another.
	/// </summary>
	public class TemperatureCellBinding : DoubleCellBinding
	{
		private EDisplayUnitsTemperature m_eModelUnits;
		private EDisplayUnitsTemperature m_eDisplayUnits;

		public TemperatureCellBinding(BoundGrid oGrid, object oDataSource, string sDataMember, ICellChangeListener oListener, object oTag,
			EDisplayUnitsTemperature eModelUnits, EDisplayUnitsTemperature eDisplayUnits)
			: base(oGrid, oDataSource, sDataMember, oListener, oTag)
		{
			m_eModelUnits = eModelUnits;
			m_eDisplayUnits = eDisplayUnits;
		}

		public static double Convert(double dfValue, EDisplayUnitsTemperature eFrom, EDisplayUnitsTemperature eTo)
		{
			if(eFrom == eTo)
				return dfValue;
			double dfCelsius = eFrom == EDisplayUnitsTemperature.Fahrenheit ? (dfValue - 32.0) * 5.0 / 9.0
				: eFrom == EDisplayUnitsTemperature.Kelvin ? dfValue - 273.15 : dfValue;
			return eTo == EDisplayUnitsTemperature.Fahrenheit ? dfCelsius * 9.0 / 5.0 + 32.0
				: eTo == EDisplayUnitsTemperature.Kelvin ? dfCelsius + 273.15 : dfCelsius;
		}

		public override void Push(GridStyleInfo oSI, object oValue)
		{
			if(oValue is double || oValue is float)
				oValue = Convert(System.Convert.ToDouble(oValue), m_eDisplayUnits, m_eModelUnits);
			base.Push(oSI, oValue);
		}

		protected override object AdjustValue(object oValue)
		{
			oValue = base.AdjustValue(oValue);
			if(oValue is double || oValue is float)
				return Convert(System.Convert.ToDouble(oValue), m_eModelUnits, m_eDisplayUnits);
			return oValue;
		}
	}
}
