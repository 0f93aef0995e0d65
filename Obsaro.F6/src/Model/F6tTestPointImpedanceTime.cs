using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A point of the timed impedance test: the fault impedance to apply and, in Expected, the
	/// expected operating time.
	/// </summary>
	public class F6tTestPointImpedanceTime : F6tTestPointImpedanceBase
	{
		private VectorFormulaImpedance m_oImpedance = new VectorFormulaImpedance("Impedance");

		public F6tTestPointImpedanceTime()
			: base()
		{
		}

		public F6tTestPointImpedanceTime(EUnitsType eExpectedUnits)
			: base(eExpectedUnits)
		{
		}

		[XmlElement("impedance")]
		public VectorFormulaImpedance Impedance
		{
			get { return m_oImpedance; }
			set { FormulaContextSupport.UpdateProperty(ref m_oImpedance, value, m_oFormulaContext); }
		}

		/// <summary>
		/// The expected value is a time; the converter is the test's impedance converter, for the
		/// fault impedance.
		/// </summary>
		internal override PriSecConverter TestPointConverter
		{
			set { ((VectorFormula)m_oImpedance).PSConverter = value; }
		}

		protected override void Initialize()
		{
			base.Initialize();
			FormulaContextSupport.SetContexts(m_oFormulaContext, m_oImpedance);
		}
	}
}
