using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A range of values, minimum to maximum, each held as a formula.
	/// </summary>
	public class Range : IFormulaOwner
	{
		private FormulaHolder<double> m_oMinimum = new FormulaHolder<double>("Minimum", "");
		private FormulaHolder<double> m_oMaximum = new FormulaHolder<double>("Maximum", "");

		[XmlElement("minimum")]
		public FormulaHolder<double> Minimum
		{
			get { return m_oMinimum; }
			set { m_oMinimum.CopyFrom(value); }
		}

		[XmlElement("maximum")]
		public FormulaHolder<double> Maximum
		{
			get { return m_oMaximum; }
			set { m_oMaximum.CopyFrom(value); }
		}

		public void SetContext(FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext, m_oMinimum, m_oMaximum);
		}
	}
}
