using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Can be used to hold the settings of a CT, PT, zero seq. compensator, polarising path, etc.
	/// </summary>
	/// <remarks>
	/// New in V4.0: Has formulas (not just double).
	/// </remarks>
	public class PSRatio : IFormulaOwner
	{
		/// <summary>
		/// Both sides start at 1, giving a 1:1 ratio until set.
		/// </summary>
		public PSRatio()
		{
			m_oPrimary.CurrentValue = 1;
			m_oSecondary.CurrentValue = 1;
		}

		/// <summary>
		/// Provide the primary CT/PT value.
		/// </summary>
		[XmlElement("primary")]
		public FormulaHolder<double> Primary
		{
			get { return m_oPrimary; }
			set
			{
				// The setter copies into the existing holder, so the instance registered with a
				// formula context stays the same.
				m_oPrimary.CopyFrom(value);
			}
		}

		/// <summary>
		/// Provide the secondary CT/PT value.
		/// </summary>
		[XmlElement("secondary")]
		public FormulaHolder<double> Secondary
		{
			get { return m_oSecondary; }
			set
			{
				m_oSecondary.CopyFrom(value);
			}
		}

		#region IFormulaOwner Members

		public void SetContext(FormulaContext oContext)
		{
			// Both holders receive the same context so their formulas resolve against one set of
			// names.
			FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] {
				m_oPrimary, m_oSecondary});
		}

		#endregion

		FormulaHolder<double> m_oPrimary = new FormulaHolder<double>();
		FormulaHolder<double> m_oSecondary = new FormulaHolder<double>();
	}
}
