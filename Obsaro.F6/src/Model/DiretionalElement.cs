using Obsaro.FormulaEngine;
using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Class definition for DiretionalElement.
	/// </summary>
	public class DiretionalElement : IFormulaOwner
	{
		/// <summary>
		/// XML attribute values; a missing attribute leaves the first enum member, value 0.
		/// </summary>
		ERelayElement m_eDirectionaElement;
		EDirOperatingQuantity m_eOpertingQuantity;
		EDirPolarizingQuantity m_ePolarizingQunatity;
		/// <summary>
		/// Setters copy into these instances instead of replacing them, so existing references stay
		/// valid.
		/// </summary>
		FormulaHolder<bool> m_bEnabled = new FormulaHolder<bool>();
		FormulaHolder<double> m_oMTA = new FormulaHolder<double>();
		FormulaHolder<double> m_oTolerance = new FormulaHolder<double>();
		/// <summary>
		/// Time is shown in seconds; the symbol is empty.
		/// </summary>
		FormulaHolderTime m_oOperationTime = new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Seconds);

		/// <summary>
		/// Whether the trip direction is enabled.
		/// </summary>
		[XmlElement("Enabled")]
		public FormulaHolder<bool> Enabled
		{
			get { return m_bEnabled; }
			// CopyFrom keeps the same holder instance; the setter never replaces the reference.
			set { m_bEnabled.CopyFrom(value); }
		}

		/// <summary>
		/// This property holds the name of the directional element.
		/// </summary>
		[XmlAttribute("directional-element")]
		public ERelayElement DirectionalElement
		{
			get { return m_eDirectionaElement; }
			set { m_eDirectionaElement = value; }
		}

		/// <summary>
		/// This property holds the operating quantity.
		/// </summary>
		[XmlAttribute("operating-quantity")]
		public EDirOperatingQuantity OperatingQuantity
		{
			get { return m_eOpertingQuantity; }
			set { m_eOpertingQuantity = value; }
		}

		/// <summary>
		/// This property holds the polarization quantity.
		/// </summary>
		[XmlAttribute("polarizing-quantity")]
		public EDirPolarizingQuantity PolarizingQuantity
		{
			get { return m_ePolarizingQunatity; }
			set { m_ePolarizingQunatity = value; }
		}

		/// <summary>
		/// This property holds the maximum toque angle which is also known as the relay characteristic angle.
		/// </summary>
		[XmlElement("maximum-torque-angle")]
		public FormulaHolder<double> MTA
		{
			get { return m_oMTA; }
			set { m_oMTA.CopyFrom(value); }
		}

		/// <summary>
		/// This property holds the tolerance.
		/// </summary>
		[XmlElement("tolerance")]
		public FormulaHolder<double> Tolerance
		{
			get { return m_oTolerance; }
			set { m_oTolerance.CopyFrom(value); }
		}

		/// <summary>
		/// This property holds the operation time.
		/// </summary>
		[XmlElement("operating-time")]
		public FormulaHolderTime OperationTime
		{
			get { return m_oOperationTime; }
			set { m_oOperationTime.CopyFrom(value); }
		}

		/// <summary>
		/// Set The context of the formulas of this object.
		/// </summary>
		/// <param name="oContext"></param>
		public void SetContext(FormulaContext oContext)
		{
			// Enabled is not passed the context here, only MTA, tolerance and operation time.
			FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oMTA, m_oTolerance, m_oOperationTime });
		}
	}
}
