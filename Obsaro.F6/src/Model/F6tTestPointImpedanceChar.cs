using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A point of the characteristic impedance test: the expected impedance lies where a test line
	/// (radial or user drawn) crosses a zone; Expected holds its magnitude and ExpectedAngle its
	/// angle, the tolerances hold the limit magnitudes with MinAngle/MaxAngle as their angles.
	/// </summary>
	public class F6tTestPointImpedanceChar : F6tTestPointImpedanceBase
	{
		private FormulaHolder<double> m_oExpectedAngle = new FormulaHolder<double>();

		private FormulaHolder<double> m_oMinAngle = new FormulaHolder<double>();

		private FormulaHolder<double> m_oMaxAngle = new FormulaHolder<double>();

		public F6tTestPointImpedanceChar()
			: base()
		{
		}

		public F6tTestPointImpedanceChar(string sUnits)
			: base(sUnits)
		{
		}

		[XmlElement("expected-angle")]
		public FormulaHolder<double> ExpectedAngle
		{
			get { return m_oExpectedAngle; }
			set { m_oExpectedAngle.CopyFrom(value); }
		}

		[XmlElement("min-angle")]
		public FormulaHolder<double> MinAngle
		{
			get { return m_oMinAngle; }
			set { m_oMinAngle.CopyFrom(value); }
		}

		[XmlElement("max-angle")]
		public FormulaHolder<double> MaxAngle
		{
			get { return m_oMaxAngle; }
			set { m_oMaxAngle.CopyFrom(value); }
		}

		[XmlAttribute("test-line")]
		public ETestLine TestLine { get; set; }

		/// <summary>
		/// The line the point was found on; the line belongs to the fault info, so its context is
		/// set there.
		/// </summary>
		[XmlElement("user-drawn-line")]
		public UserDrawnLine UserDrawnLine { get; set; }

		protected override void Initialize()
		{
			base.Initialize();
			FormulaContextSupport.SetContexts(m_oFormulaContext, m_oExpectedAngle, m_oMinAngle, m_oMaxAngle);
		}
	}
}
