using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.Units
{
	/// <summary>
	/// A range of values, minimum to maximum, shown through one primary/secondary converter.
	/// </summary>
	public class PriSecRange : IFormulaOwner
	{
		private FormulaHolderPriSec m_oMinimum = new FormulaHolderPriSec();
		private FormulaHolderPriSec m_oMaximum = new FormulaHolderPriSec();

		[XmlElement("minimum")]
		public FormulaHolderPriSec Minimum
		{
			get { return m_oMinimum; }
			set { m_oMinimum.CopyFrom(value); }
		}

		[XmlElement("maximum")]
		public FormulaHolderPriSec Maximum
		{
			get { return m_oMaximum; }
			set { m_oMaximum.CopyFrom(value); }
		}

		[XmlIgnore]
		public PriSecConverter Converter
		{
			get { return m_oMinimum.PSConverter; }
			set
			{
				m_oMinimum.PSConverter = value;
				m_oMaximum.PSConverter = value;
			}
		}

		public void SetContext(FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext, m_oMinimum, m_oMaximum);
		}
	}
}
