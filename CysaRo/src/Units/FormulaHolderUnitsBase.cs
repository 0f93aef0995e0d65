using System;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.Units
{
	/// <summary>
	/// A formula holder whose value has units. The value is stored in its stored units and shown
	/// in its display units; a formula gives its result in its formula units. The untyped members
	/// carry the units enum boxed, for the grid bindings.
	/// </summary>
	public abstract class FormulaHolderUnitsBase : FormulaHolder<double>
	{
		protected FormulaHolderUnitsBase()
		{
		}

		[XmlIgnore]
		public abstract UnitsConverterBase Converter { get; }

		[XmlIgnore]
		public abstract object StoredUnitsObject { get; }

		[XmlIgnore]
		public abstract object DisplayUnitsObject { get; set; }

		[XmlIgnore]
		public abstract object FormulaUnitsObject { get; set; }

		/// <summary>
		/// Set where the formula is entered without units of its own.
		/// </summary>
		[XmlIgnore]
		public bool SuppressFormulaUnits { get; set; }

		/// <summary>
		/// Factor from eFrom to eTo units; 1 while the holder has no converter.
		/// </summary>
		protected double UnitsFactor(object eFrom, object eTo)
		{
			UnitsConverterBase oConverter = Converter;
			return (oConverter == null) ? 1.0 : oConverter.Factor(eFrom, eTo);
		}

		/// <summary>
		/// A value that a formula computes is in the formula units and is brought to the stored
		/// units; a value set by hand is already in stored units.
		/// </summary>
		[XmlIgnore]
		public override double CurrentValue
		{
			get
			{
				double dValue = base.CurrentValue;
				if (IsConnected && !IsPseudoFormula)
				{
					dValue *= UnitsFactor(FormulaUnitsObject, StoredUnitsObject);
				}
				return dValue;
			}
			set { base.CurrentValue = value; }
		}

		/// <summary>
		/// The stored value in display units; the min-value marker of an unset value passes
		/// through unchanged.
		/// </summary>
		[XmlIgnore]
		public override double DisplayValue
		{
			get
			{
				double dValue = CurrentValue;
				return (dValue == Double.MinValue) ? dValue : dValue * UnitsFactor(StoredUnitsObject, DisplayUnitsObject);
			}
			set
			{
				CurrentValue = (value == Double.MinValue) ? value : value * UnitsFactor(DisplayUnitsObject, StoredUnitsObject);
			}
		}
	}
}
