/*
 * Frequency-characteristic variant of the shared V/F characteristic test. It fixes the test type
 * to FrequencyChar, converts test points with the frequency converter and offers only the None
 * fault type. Rated values scale the relay's nominal frequency by the inherited multiplier. The
 * min/max helpers bound a test point either as an absolute frequency or as a multiple of tap times
 * set-value factor.
 */
using System;
using System.Collections.Generic;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// F6tFreqCharTest
	/// </summary>
	public class F6tFreqCharTest : F6tVFCharTest
	{
		#region constructor
		/// <summary>
		/// One static list is shared by every instance, and its single entry means frequency tests
		/// run with the None fault type only.
		/// </summary>
		private static readonly List<EFaultType> s_cTestFaultTypes = new List<EFaultType>
		{ 
			EFaultType.None
		};

		#endregion


		#region Publicproperties
		protected override Obsaro.Units.PriSecConverter TestPointConverter
		{
			get
			{
				return Converters.FreqConverter;
			}
		}


		public override EPSTestStepType TestType
		{
			get
			{
				return EPSTestStepType.FrequencyChar;
			}
		}

		#endregion



		#region public methods
		/// <summary>
		/// The list is excluded from XML because it is fixed per class rather than stored with a
		/// saved test.
		/// </summary>
		[XmlIgnore()]
		public override List<EFaultType> TestFaultTypes
		{
			get
			{
				return s_cTestFaultTypes;
			}
		}

		/// <summary>
		/// The FrequencyChar timing defaults are applied after base initialization, so they are the
		/// last values set.
		/// </summary>
		public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
		{
			base.InitializeNewTest(oRelay, oCloneTest);
			this.SetDefaultTiming(EPSTestStepType.FrequencyChar);
		}

		/// <summary>
		/// The result is the nominal frequency times the inherited multiplier. For example, 60 Hz
		/// with a multiplier of 1 rates the element at 60.
		/// </summary>
		public override double GetElementRatedValue(EFaultType eTestPointFaultType, bool bUnder)
		{
			var iref = this.Relay?.NominalFrequency.CurrentValue;
			return (double)iref * GetMultiplier(eTestPointFaultType,bUnder );
		}

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);
			this.UpdateFunctionType();
		}

		/// <summary>
		/// Under selections are written straight into the under dictionary, adding the key or
		/// overwriting it. Every other plot goes to the base two-argument overload.
		/// </summary>
		public void SetTestFaultSelectedToRun(EFaultType eFaultType, ETimePlot eTimePlot, bool bStatus)
		{
			if (eTimePlot == ETimePlot.Under)
			{
				m_cTestFaultsUnder.Dictionary[eFaultType] = bStatus;
			}
			else 
			{
				base.SetTestFaultSelectedToRun(eFaultType, bStatus);
			}
		}
		/// <summary>
		/// The over-side ceiling is a fixed 2100, and the under side is MAXMULTIPLEUNDER times tap.
		/// As a multiple it is divided by tap times set-value factor, so tap 60 and factor 1 give
		/// 2100 / 60 = 35. The ToString and Convert round trip rounds to the frequency format in
		/// the current culture.
		/// </summary>
		public override double GetMaxMutltipleOrTestValue(bool bIsMultiple, EFaultType eTestPointFaultType, int iSetElementIndex)
		{
			var elementFaulType = GetElementFaultType(eTestPointFaultType);
			var tap = GetTapValue( eTestPointFaultType, IsUnderXxTest);
			var setValueFactor = GetSetValueFactor(iSetElementIndex, elementFaulType);
			var maxV = IsUnderXxTest ? MAXMULTIPLEUNDER * tap : 2100;
			double maxValue = bIsMultiple ? maxV / (tap * setValueFactor) : maxV;
			return  Convert.ToDouble(maxValue.ToString(GetFormat(ETestPointType.Freq)));
		}

		/// <summary>
		/// As a multiple the tap cancels: tap·min / (tap·factor) = min / factor, which keeps both
		/// forms of the bound consistent.
		/// </summary>
		public override double GetMinMutltipleOrTestValue(bool bIsMultiple, EFaultType eTestPointFaultType, int iSetElementIndex)
		{
			var elementFaulType = GetElementFaultType(eTestPointFaultType);
			var min = IsUnderXxTest ?MINMULTIPLEUNDER : MINMULTIPLEOVER;
			var tap = GetTapValue(eTestPointFaultType, IsUnderXxTest);
			var setValueFactor = GetSetValueFactor(iSetElementIndex, elementFaulType);

			var minValue = bIsMultiple ? min / setValueFactor : tap * min;
			return Convert.ToDouble(minValue.ToString(GetFormat(ETestPointType.Freq)));
		}
		#endregion
	}
}
