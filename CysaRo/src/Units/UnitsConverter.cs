using System;
using CysaRo.LocalizedStrings;

namespace Obsaro.Units
{
	/// <summary>
	/// Converter for one enum T of display units. Values are kept in base units; UnitsFactor gives
	/// how many display units one base unit makes.
	/// </summary>
	public class UnitsConverter<T> : UnitsConverterBase
	{
		public virtual double UnitsFactor(T eScale)
		{
			return 1.0;
		}

		public virtual int Precision(T eScale)
		{
			return 2;
		}

		/// <summary>
		/// Fixed decimals from Precision, e.g. "0.00"; no decimal point for precision 0.
		/// </summary>
		public virtual string NumberFormat(T eScale)
		{
			int iPrecision = Precision(eScale);
			return (iPrecision > 0) ? "0." + new string('0', iPrecision) : "0";
		}

		/// <summary>
		/// The localized "SYMBOL" text of the enum value, e.g. "ms" for milliseconds.
		/// </summary>
		public virtual string UnitSymbol(T eScale)
		{
			return SR.Keys_SR.GetString(typeof(T).Name + "_" + eScale.ToString() + "_SYMBOL");
		}

		public virtual string GridFormatString(T eScale)
		{
			return NumberFormat(eScale) + UnitsConverterBase.EscapedFormatString(" " + UnitSymbol(eScale));
		}

		public virtual string FormatString(T eScale)
		{
			return "{0} " + UnitSymbol(eScale);
		}

		/// <summary>
		/// Factor that turns a value in eFrom units into eTo units: 0.5 s to ms gives 1000.
		/// </summary>
		public double Factor(T eFrom, T eTo)
		{
			return UnitsFactor(eTo) / UnitsFactor(eFrom);
		}

		public override double Factor(object eFrom, object eTo)
		{
			return Factor((T)eFrom, (T)eTo);
		}

		public override string UnitSymbol(object eScale)
		{
			return UnitSymbol((T)eScale);
		}

		public override string NumberFormat(object eScale)
		{
			return NumberFormat((T)eScale);
		}

		public override string GridFormatString(object eScale)
		{
			return GridFormatString((T)eScale);
		}

		public override string FormatString(object eScale)
		{
			return FormatString((T)eScale);
		}
	}
}
