using System;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Base test point. Each point owns its own formula context, and the owner's context is
	/// attached as its parent.
	/// </summary>
	public class F6tTestPoint : IFormulaOwner
	{
		private EFaultType m_eFaultType;

		protected FormulaContext m_oFormulaContext = new FormulaContext(SR.FormulaContextName_TestPoint);

		private F6tExpectedValue m_oExpected;

		public F6tTestPoint()
			: this(string.Empty)
		{
		}

		public F6tTestPoint(EUnitsType eExpectedUnits)
			: this(string.Empty, eExpectedUnits)
		{
		}

		/// <summary>
		/// sUnits is not used; a point given a units type (Primary, Relay, PositiveRequired ...)
		/// expects an operating time.
		/// </summary>
		public F6tTestPoint(string sUnits, EUnitsType eExpectedUnits)
		{
			m_oExpected = new F6tExpectedValue(EUnitsType.Time);
			Initialize();
		}

		public F6tTestPoint(string sUnits)
		{
			// sUnits is not used; the expected value is built from empty strings.
			m_oExpected = new F6tExpectedValue(String.Empty, String.Empty);
			Initialize();
		}

		[XmlAttribute("fault-type")]
		public EFaultType FaultType
		{
			get { return m_eFaultType; }
			set { m_eFaultType = value; }
		}

		[XmlElement("expected")]
		public F6tExpectedValue Expected
		{
			get { return m_oExpected; }
			set
			{
				// UpdateProperty puts the new value into this point's context. The fixed symbol is
				// then set again because the new object does not carry it.
				FormulaContextSupport.UpdateProperty(ref m_oExpected, value, m_oFormulaContext);
				m_oExpected.Value.SetFixedSymbol("CurrentExpectedValue");
			}
		}

		[XmlIgnore]
		public FormulaContext FormulaContext
		{
			get { return m_oFormulaContext; }
		}

		internal virtual PriSecConverter TestPointConverter
		{
			set { m_oExpected.PSConverter = value; }
		}

		/// <summary>
		/// Subclasses override this to add their own holders and must call the base version. It
		/// runs from the base constructor, before subclass constructor bodies run, so subclass
		/// holders must be set up by field initializers.
		/// </summary>
		protected virtual void Initialize()
		{
			m_oExpected.Value.SetFixedSymbol("CurrentExpectedValue");
			FormulaContextSupport.SetContexts(m_oFormulaContext, m_oExpected);
		}

		public void SetContext(FormulaContext oContext)
		{
			// The point's own context stays in place; only its parent changes, so symbols local to
			// the point still resolve first.
			m_oFormulaContext.SetParentContext(oContext);
		}
	}

	/// <summary>
	/// The point is defined with a multiple of the pickup value for the current
	/// and the resulting value expected.
	/// </summary>
	public class F6tTestPointIVF : F6tTestPoint
	{
		private FormulaHolder<double> m_oMultiple = new FormulaHolder<double>();

		private FormulaHolderPriSec m_oValue = new FormulaHolderPriSec();

		public F6tTestPointIVF(EUnitsType eExpectedUnits)
			: base(eExpectedUnits)
		{
		}

		public F6tTestPointIVF()
			: base()
		{
		}

		[XmlElement("multiple")]
		public FormulaHolder<double> Multiple
		{
			get { return m_oMultiple; }
			set { m_oMultiple.CopyFrom(value); }
		}

		[XmlElement("set-element-index")]
		public int SetElementIndex { get; set; }

		[XmlElement("value")]
		public FormulaHolderPriSec Value
		{
			get { return m_oValue; }
			set { m_oValue.CopyFrom(value); }
		}

		/// <summary>
		/// Expected holds the operate time, so only Value takes the converter.
		/// </summary>
		internal override PriSecConverter TestPointConverter
		{
			set
			{
				Value.PSConverter = value;
			}
		}

		protected override void Initialize()
		{
			base.Initialize();
			// m_oMultiple and m_oValue are field initializers, so they are already assigned when
			// the base constructor calls Initialize.
			FormulaContextSupport.SetContexts(m_oFormulaContext, m_oMultiple, m_oValue);
		}

		public override string ToString()
		{
			return base.ToString() + string.Format(", Value={0}", Value);
		}
	}

	/// <summary>
	/// Represents a slope/restraint test point for a differential relay.
	/// </summary>
	public class F6tTestPointDifferential : F6tTestPoint
	{
		private EDiffPointGrid m_ePointGrid;

		private readonly FormulaHolder<double> m_oIbiasIpIs = new FormulaHolder<double>();

		private readonly FormulaHolder<double> m_oIdiffIs = new FormulaHolder<double>();

		public F6tTestPointDifferential(string sUnits)
			: base(sUnits)
		{
		}

		public F6tTestPointDifferential(EUnitsType eExpectedUnits)
			: base(eExpectedUnits)
		{
		}

		public F6tTestPointDifferential()
			: base()
		{
		}

		[XmlAttribute("plot-grid")]
		public EDiffPointGrid PointGrid { 
			get => m_ePointGrid;
			set => m_ePointGrid = value;
		}

		[XmlElement("ibias-ip-is")]
		public FormulaHolder<double> IbiasIpIs
		{
			get { return m_oIbiasIpIs; }
			set { m_oIbiasIpIs.CopyFrom(value); }
		}

		/// <summary>
		/// Gets or sets the formula last entered by the user for plotting against a
		/// differential relay.
		/// </summary>
		[XmlElement("saved-ibias-ip-is-formula")]
		public string SavedIbiasIpIsFormula { get; set; }

		/// <summary>
		/// Gets or sets the plot type of the formula last entered by the user for plotting against this point.
		/// </summary>
		[XmlElement("saved-formula-plot-type")]
		public EDiffPlot SavedFormulaPlotType { get; set; }

		/// <summary>
		/// Gets or sets the scale of the formula last entered by the user for plotting against this point.
		/// </summary>
		[XmlElement("saved-formula-scale")]
		public EScale SavedFormulaScale { get; set; }

		[XmlElement("idiff-is")]
		public FormulaHolder<double> IdiffIs
		{
			get { return m_oIdiffIs; }
			set { m_oIdiffIs.CopyFrom(value); }
		}

		protected override void Initialize()
		{
			base.Initialize();

			// IbiasIpIs and IdiffIs are both added to the context here.
			FormulaContextSupport.SetContexts(
				m_oFormulaContext, m_oIbiasIpIs, m_oIdiffIs
				);
		}
	}

	/// <summary>
	/// Base class for impedance test points; adds the zone name as an XML attribute.
	/// </summary>
	public abstract class F6tTestPointImpedanceBase : F6tTestPoint
	{
		string sZoneName;

		[XmlAttribute("zone-name")]
		public string ZoneName
		{
			get { return sZoneName; }
			set { sZoneName = value; }
		}

		public F6tTestPointImpedanceBase(EUnitsType eExpectedUnits) : base(eExpectedUnits)
		{ }

		public F6tTestPointImpedanceBase(string sUnits) : base(sUnits)
		{ }

		public F6tTestPointImpedanceBase() : base()
		{ }
	}
}
