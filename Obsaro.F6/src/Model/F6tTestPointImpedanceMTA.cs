using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A point of the MTA impedance test: Expected holds the zone's maximum torque angle with the
	/// lead and lag angles as its tolerances; Tolerance is the accuracy of the angle search.
	/// </summary>
	public class F6tTestPointImpedanceMTA : F6tTestPointImpedanceBase
	{
		private FormulaHolder<double> m_oTolerance = new FormulaHolder<double>();

		public F6tTestPointImpedanceMTA()
			: base()
		{
		}

		public F6tTestPointImpedanceMTA(string sUnits)
			: base(sUnits)
		{
		}

		[XmlElement("tolerance")]
		public FormulaHolder<double> Tolerance
		{
			get { return m_oTolerance; }
			set { m_oTolerance.CopyFrom(value); }
		}

		protected override void Initialize()
		{
			base.Initialize();
			FormulaContextSupport.SetContexts(m_oFormulaContext, m_oTolerance);
		}
	}
}
