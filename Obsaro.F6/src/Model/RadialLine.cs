using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A fan-shaped characteristic radial line in a 
	/// line characteristic zone-sequencing test definition.
	/// </summary>
	public class RadialLine : IFormulaOwner
	{
		/// <summary>
		/// Holder for the start angle.
		/// </summary>
		private readonly FormulaHolder<double> m_oFromAngle = new FormulaHolder<double>();

		/// <summary>
		/// Holder for the end angle.
		/// </summary>
		private readonly FormulaHolder<double> m_oToAngle = new FormulaHolder<double>();

		/// <summary>
		/// Holder for the angle between lines.
		/// </summary>
		private readonly FormulaHolder<double> m_oDelta = new FormulaHolder<double>();

		/// <summary>
		/// Gets the angle, in degrees, of the start of the group of radial 
		/// lines. This should work out to be the angle of the top-most line in 
		/// the group.
		/// </summary>
		[XmlElement("from-angle")]
		public FormulaHolder<double> FromAngle
		{
			get { return m_oFromAngle; }
			// The setter copies into the readonly holder instead of replacing it, so the context
			// already set on it is kept after deserialization.
			set { m_oFromAngle.CopyFrom(value); }
		}

		/// <summary>
		/// Gets the angle, in degrees, of the end of the group of radial 
		/// lines. This should work out to be the angle of the bottom-most 
		/// line in the group.
		/// </summary>
		[XmlElement("to-angle")]
		public FormulaHolder<double> ToAngle
		{
			get { return m_oToAngle; }
			// Copies into the existing holder for the same reason as FromAngle, so its context
			// survives.
			set { m_oToAngle.CopyFrom(value); }
		}

		/// <summary>
		/// Gets the angle, in degrees, between the drawn radial lines.
		/// For example, with Delta equal to 15, and From and To equal
		/// to 85 and -85 respectively, the radial lines would be drawn 
		/// at 85, 70, ..., 0, ..., -70, -85.
		/// </summary>
		[XmlElement("delta")]
		public FormulaHolder<double> Delta
		{
			// With From 85, To -85 and Delta 15, lines fall at 85, 70, ..., -65, -80, then at -85
			// if the drawing code includes the end angle.
			get { return m_oDelta; }
			set { m_oDelta.CopyFrom(value); }
		}

		/// <summary>
		/// Sets the formula context for the radial line formula holders.
		/// </summary>
		public void SetContext(FormulaContext oContext)
		{
			// All three angle holders must share the owner's context so their formulas can refer
			// to test symbols.
			FormulaContextSupport.SetContexts(oContext, m_oFromAngle, m_oToAngle, m_oDelta);
		}
	}
}
