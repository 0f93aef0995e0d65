using System.Xml;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.F6.Model;
using Obsaro.F6.Util;

namespace Obsaro.F6.Model
{
	public class ConstantSourceImpedance : ImpedanceTestMethod
	{
		/// <summary>
		/// Source magnitude
		/// </summary>
		private const double SMAG = 1.0;

		/// <summary>
		/// Source angle
		/// </summary>
		private const double SANG = 80.0;

		/// <summary>
		/// source impedance magnitude
		/// </summary>
		private const double KMAG = 1.0;

		/// <summary>
		/// source impedance angle
		/// </summary>
		private const double KANG = 0.0;

		/// <summary>
		/// Holder for the maximum acceptable test current.
		/// </summary>
		private readonly FormulaHolderPriSec m_oMaxAcceptableTestCurrent = new FormulaHolderPriSec();

		/// <summary>
		/// Imntance of the source impedance
		/// </summary>
		[XmlElement("source-impedance")]
		public VectorFormulaImpedance SourceImpedance { get; set; } = new VectorFormulaImpedance("Source");

		/// <summary>
		/// Contains the value of the Ks From easyTest
		/// </summary>
		[XmlElement("ks")]
		public VectorFormulaImpedance Ks { get; set; } = new VectorFormulaImpedance("Source");

		/// <summary>
		/// Class constructor and Initializes the new instance of the <see cref="ConstantSourceImpedance"/> class.
		/// </summary>
		public ConstantSourceImpedance()
		{
		}

		/// <summary>
		/// Set the default values from the nominal relay values.
		/// </summary>
		/// <param name="oTest">The easyTest</param>
		/// <param name="oFunction">The relay function</param>
		public ConstantSourceImpedance(F6tTestBase oTest, RelayFunctionImpedance oFunction)
		{
			// Initial Source value according to PRC -005 STD
			SourceImpedance.CurrentValue1 = SMAG;
			// Values are a magnitude of 1.0 at an angle of 80 degrees.
			SourceImpedance.CurrentValue2 = SANG;
			
			// Initial Ks values according to PRC -005 STD
			Ks.CurrentValue1 = KMAG;
			// Ks starts at 1.0 at 0 degrees, a unit factor.
			Ks.CurrentValue2 = KANG;

			// oTest must not be null; it is dereferenced directly.
			m_oMaxAcceptableTestCurrent.CurrentValue = oTest.GetAllowableMaxCurrent();
		}

		/// <summary>
		/// Gets the test method type.
		/// </summary>
		public override EImpedanceTestMethod TestMethodType
		{
			get { return EImpedanceTestMethod.ConstantSourceZ; }
		}

		/// <summary>
		/// Gets or sets the holder for the max. acceptable test current.
		/// </summary>
		[XmlElement("max-acceptable-test-current")]
		public FormulaHolderPriSec MaxAcceptableTestCurrent
		{
			get { return m_oMaxAcceptableTestCurrent; }
			set { m_oMaxAcceptableTestCurrent.CopyFrom(value); }
		}

		/// <summary>
		/// Updates the converters
		/// </summary>
		internal override CombinedConverters Converters
		{
			set
			{
				SourceImpedance.PSConverter = value.ImpedanceConverter;
				// Ks is a ratio, so it takes the unitless converter rather than the impedance
				// converter.
				Ks.PSConverter = value.UnitlessConverter;
				m_oMaxAcceptableTestCurrent.PSConverter = value.CurrentConverter;
			}
		}

		/// <summary>
		/// Sets the formula context for impedance source and 
		/// maximum acceptable test current.
		/// </summary>
		public override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			// The base SetContext does nothing, but it is called so any later base logic also
			// runs.
			FormulaContextSupport.SetContexts(oContext, SourceImpedance, Ks, m_oMaxAcceptableTestCurrent);
		}
	}
}
