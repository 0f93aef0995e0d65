using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A point of the directional test: Expected holds the element's maximum torque angle with the
	/// lead and lag limits as its tolerances; Tolerance is the accuracy of the angle search.
	/// </summary>
	public class F6tTestPointDirectional : F6tTestPoint
	{
		private FormulaHolder<double> m_oTolerance = new FormulaHolder<double>();

		public F6tTestPointDirectional()
			: base()
		{
		}

		public F6tTestPointDirectional(string sUnits)
			: base(sUnits)
		{
		}

		/// <summary>
		/// The fault type of the directional element the point tests.
		/// </summary>
		[XmlAttribute("element-fault-type")]
		public EFaultType ElementFaultType { get; set; }

		/// <summary>
		/// Whether the point is run; new points are.
		/// </summary>
		[XmlAttribute("enabled")]
		public bool Enabled { get; set; } = true;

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
