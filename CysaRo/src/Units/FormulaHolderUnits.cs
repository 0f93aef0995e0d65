using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.Units
{
	/// <summary>
	/// A formula holder with units of the enum T, converted by TypedConverter.
	/// </summary>
	public class FormulaHolderUnits<T> : FormulaHolderUnitsBase
	{
		protected T m_eStoredUnits;
		protected T m_eDisplayUnits;
		protected T m_eFormulaUnits;

		public FormulaHolderUnits()
		{
		}

		public FormulaHolderUnits(string sName, T eStoredUnits)
		{
			Name = sName;
			m_eStoredUnits = eStoredUnits;
			m_eDisplayUnits = eStoredUnits;
			m_eFormulaUnits = eStoredUnits;
		}

		[XmlIgnore]
		public UnitsConverter<T> TypedConverter { get; set; }

		[XmlIgnore]
		public override UnitsConverterBase Converter
		{
			get { return TypedConverter; }
		}

		[XmlIgnore]
		public T StoredUnits
		{
			get { return m_eStoredUnits; }
			set { m_eStoredUnits = value; }
		}

		[XmlIgnore]
		public T DisplayUnits
		{
			get { return m_eDisplayUnits; }
			set { m_eDisplayUnits = value; }
		}

		/// <summary>
		/// Units in which the formula gives its result.
		/// </summary>
		[XmlAttribute("formula-units")]
		public T FormulaUnits
		{
			get { return m_eFormulaUnits; }
			set { m_eFormulaUnits = value; }
		}

		[XmlIgnore]
		public override object StoredUnitsObject
		{
			get { return m_eStoredUnits; }
		}

		[XmlIgnore]
		public override object DisplayUnitsObject
		{
			get { return m_eDisplayUnits; }
			set { m_eDisplayUnits = (T)value; }
		}

		[XmlIgnore]
		public override object FormulaUnitsObject
		{
			get { return m_eFormulaUnits; }
			set { m_eFormulaUnits = (T)value; }
		}

		/// <summary>
		/// Sets the value given in eUnits, stored in the stored units: 250 ms into a holder
		/// stored in seconds gives 0.25.
		/// </summary>
		public void SetCurrentValueInUnits(double dValue, T eUnits)
		{
			CurrentValue = dValue * UnitsFactor(eUnits, m_eStoredUnits);
		}

		/// <summary>
		/// Sets the value given in the display units.
		/// </summary>
		public void SetCurrentValueInUnits(double dValue)
		{
			SetCurrentValueInUnits(dValue, m_eDisplayUnits);
		}

		/// <summary>
		/// Also takes the formula units, so that the copied formula keeps its meaning.
		/// </summary>
		public override void CopyFrom(FormulaHolderBase value)
		{
			FormulaHolderUnits<T> oUnits = value as FormulaHolderUnits<T>;
			if (oUnits != null)
			{
				m_eFormulaUnits = oUnits.FormulaUnits;
			}
			base.CopyFrom(value);
		}
	}
}
