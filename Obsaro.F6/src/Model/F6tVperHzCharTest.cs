/*
 * Volts-per-hertz characteristic variant of the shared V/F characteristic test. It works on
 * voltage-over-frequency ratios and offers phase-to-neutral and phase-to-phase fault types.
 * SetDefaultValues derives prefault V/Hz from the nominals and then runs CalculateTestVpHz to seed
 * the vary-V/F limits. Rated values and the max bound divide a voltage by a frequency picked from
 * the current test method. Unlike the voltage and frequency variants, every path uses over-side
 * (false) taps and MINMULTIPLEOVER.
 */
using Obsaro.FormulaEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// F6tVperHzCharTest
	/// </summary>

	public class F6tVperHzCharTest : F6tVFCharTest
	{
		#region constructor
		/// <summary>
		/// One static list is shared by all instances of this class.
		/// </summary>
		private static List<EFaultType> s_cTestFaultTypes = new List<EFaultType>
		{ 
			EFaultType.PhaseToNeutral,
			EFaultType.PhaseToPhase
		};
		#endregion
		protected override Obsaro.Units.PriSecConverter TestPointConverter
		{
			get
			{
				return Converters.VoltageConverter;
			}
		}

		public override EPSTestStepType TestType
		{
			get
			{
				return EPSTestStepType.VoltsPerHzChar;
			}
		}

		[XmlIgnore()]
		public override List<EFaultType> TestFaultTypes
		{
			get
			{
				return s_cTestFaultTypes;
			}
		}
		#region Public Methods

		public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
		{
			base.InitializeNewTest(oRelay, oCloneTest);
			this.SetDefaultTiming(EPSTestStepType.VoltsPerHzChar);
		}

		/// <summary>
		/// The prefault ratios are the nominal voltage over the nominal frequency, for example 120
		/// / 60 = 2 V/Hz. The limit voltages are copied from the prefault voltages before
		/// CalculateTestVpHz runs with 2 as both multiples. TestFrequency is read only after that
		/// call, so any update the call makes to it reaches VaryVFLimitFrequency.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			PrefaultVpfPhN.CurrentValue = RelayFunction.NominalVoltagePhN.CurrentValue / Relay.NominalFrequency.CurrentValue;
			PrefaultVpfPhPh.CurrentValue = RelayFunction.NominalVoltagePhPh.CurrentValue / Relay.NominalFrequency.CurrentValue;
			TestMethod = EVFCharTestMethod.VaryVoltageAndFrequency;

			TestLimitType = EVfCharLimitType.Voltage;
			MaxMultiples.CurrentValue = 2;
			VaryVFLimitVoltagePhN.CurrentValue = PrefaultVoltagePhN.CurrentValue;
			VaryVFLimitVoltagePhPh.CurrentValue = PrefaultVoltagePhPh.CurrentValue;
            CalculateTestVpHz(VaryVFLimitVoltagePhPh.CurrentValue, VaryVFLimitVoltagePhN.CurrentValue, MaxMultiples.CurrentValue, MaxMultiples.CurrentValue,false);
			VaryVFLimitFrequency.CurrentValue = TestFrequency;
		}


		/// <summary>
		/// Phase-to-neutral is derived as the phase-to-phase nominal over √3, not taken from the
		/// phase-to-neutral setting. With 208 V and 60 Hz, this gives about 120.1 / 60 ≈ 2.00 for
		/// phase-to-neutral and 208 / 60 ≈ 3.47 for phase-to-phase. A zero voltage or frequency
		/// returns 1, and bUnde is ignored.
		/// </summary>
		public override double GetElementRatedValue(EFaultType eTestPointFaultType, bool bUnde)
		{
            double Vref;
            double Fref;

		    if (eTestPointFaultType != EFaultType.PhaseToPhase)
			{
				Vref = (double) RelayFunction?.NominalVoltagePhPh.CurrentValue / Math.Sqrt(3);
			}
			else 
			{
				Vref = (double)RelayFunction?.NominalVoltagePhPh.CurrentValue;
			}
			Fref = (double) Relay?.NominalFrequency.CurrentValue;
			if (Vref == 0 || Fref == 0)
			{
				return 1;
			}
			return (Vref / Fref) * GetMultiplier(eTestPointFaultType,false);
		}

		/// <summary>
		/// The set-value factor uses the test-point fault type directly, with no element mapping.
		/// The allowable maximum voltage is scaled by √3 for phase-to-phase and then divided by the
		/// frequency the method uses. VaryFrequency uses MINFREQUENCY, where V/Hz peaks. For
		/// example, 300 V phase-to-phase at a fixed 60 Hz gives 519.6 / 60 ≈ 8.66. Any other method
		/// leaves maxF at 0.
		/// </summary>
		public override double GetMaxMutltipleOrTestValue(bool bIsMultiple, EFaultType eTestPointFaultType,
		int iSetElementIndex)
		{
			var tap = GetTapValue(eTestPointFaultType, false);
			var setValueFactor = GetSetValueFactor(iSetElementIndex, eTestPointFaultType);
			var maxV = GetAllowableMaxVoltage();
			double maxF = 0d;

			if (eTestPointFaultType == EFaultType.PhaseToPhase)
				maxV *= Math.Sqrt(3);

			switch (TestMethod)
			{
				case EVFCharTestMethod.VaryFrequency:
					maxF = maxV / MINFREQUENCY;
					break;
				case EVFCharTestMethod.VaryVoltage:
					maxF = maxV / FixedFrequency.CurrentValue;
					break;
				case EVFCharTestMethod.VaryVoltageAndFrequency:
					maxF = maxV / VaryVFLimitFrequency.CurrentValue;
					break;
			}
			double temp = bIsMultiple ? maxF / (tap * setValueFactor) : maxF;

			return Convert.ToDouble(temp.ToString(GetFormat(ETestPointType.VperHz)));

		}


		/// <summary>
		/// There is no under branch here. MINMULTIPLEOVER is used as min / factor for a multiple or
		/// as tap·min for an absolute value.
		/// </summary>
		public override double GetMinMutltipleOrTestValue(bool bIsMultiple, EFaultType eTestPointFaultType,
		int iSetElementIndex)
		{
            var tap = GetTapValue(eTestPointFaultType, false);
            var setValueFactor = GetSetValueFactor(iSetElementIndex, eTestPointFaultType);

            var temp = 0.0;
			if (bIsMultiple) 
			{
				temp = MINMULTIPLEOVER / setValueFactor;
			}
			else
			{
				temp = tap * MINMULTIPLEOVER;
			}

			return Convert.ToDouble(temp.ToString(GetFormat(ETestPointType.VperHz)));
		}
		#endregion 

		/// <summary>
		/// The result is rounded down to a whole number.
		/// </summary>
		public double GetMaxFrequency()
		{
			return Math.Floor(GetAllowableMaxVoltage() / MINMULTIPLEOVER);
		}
	}
}
