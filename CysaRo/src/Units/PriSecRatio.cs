using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.Units
{
	/// <summary>
	/// A CT or VT ratio given as primary and secondary rating, e.g. 13800 / 120 V.
	/// </summary>
	public class PriSecRatio : IRatioProvider, IFormulaOwner
	{
		private FormulaHolder<double> m_oPrimary = new FormulaHolder<double>();
		private FormulaHolder<double> m_oSecondary = new FormulaHolder<double>();

		public PriSecRatio()
		{
			m_oPrimary.CurrentValue = 1.0;
			m_oSecondary.CurrentValue = 1.0;
		}

		[XmlElement("primary")]
		public FormulaHolder<double> Primary
		{
			get { return m_oPrimary; }
			set { m_oPrimary.CopyFrom(value); }
		}

		[XmlElement("secondary")]
		public FormulaHolder<double> Secondary
		{
			get { return m_oSecondary; }
			set { m_oSecondary.CopyFrom(value); }
		}

		[XmlAttribute("units")]
		public string Units { get; set; }

		/// <summary>
		/// Primary over secondary: 13800 / 120 gives 115.
		/// </summary>
		[XmlIgnore]
		public double RatioValue
		{
			get { return m_oPrimary.CurrentValue / m_oSecondary.CurrentValue; }
		}

		[XmlIgnore]
		public string PrimaryPrefix
		{
			get { return string.Empty; }
		}

		public void SetContext(FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext, m_oPrimary, m_oSecondary);
		}
	}
}
