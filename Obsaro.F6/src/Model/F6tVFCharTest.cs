/*
 * Builds the voltage and frequency test points for voltage, frequency and volts-per-hertz
 * characteristic tests on a relay, and keeps the related prefault, fixed and limit settings
 * consistent. The formula-holder settings are serialized to XML and bound to a formula context.
 * UpdateDependentPoperty recalculates the partner values whenever one setting is edited. For each
 * test point, CalculateTestValues writes balanced three-phase prefault and fault phasors and then
 * applies the test voltage to the phases chosen by the fault type. It stores the test frequency,
 * which ConfigureState later sends as the base frequency of every state after the first.
 */
using Obsaro.F6.Protocol;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.Util;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Abstract base for the characteristic tests; subclasses decide the test type, and only
	/// F6tFreqCharTest turns on its fault types by default.
	/// </summary>
	public abstract class F6tVFCharTest : F6tIVFTest
	{
		protected EVFCharTestMethod m_eTestMethod;
		/// <summary>
		/// Frequency of the current fault point, written at the end of CalculateTestValues and read
		/// by ConfigureState; it is separate from the serialized TestFrequency property.
		/// </summary>
		protected double m_dTestFrequency;

		/// <summary>
		/// Each setting is held in a formula holder; the property setters below copy into the
		/// existing holder, so the field's instance is never replaced.
		/// </summary>
		protected FormulaHolder<double> m_oPrefaultFrequency = new FormulaHolder<double>();
		protected FormulaHolderPriSec m_oPrefaultVpfPhN = new FormulaHolderPriSec();
		protected FormulaHolderPriSec m_oPrefaultVpfPhPh = new FormulaHolderPriSec();
		protected FormulaHolderPriSec m_oFixedVoltagePhN = new FormulaHolderPriSec();
		protected FormulaHolderPriSec m_oFixedVoltagePhPh = new FormulaHolderPriSec();
		protected FormulaHolder<double> m_oFixedFrequency = new FormulaHolder<double>();
		protected FormulaHolderPriSec m_oFixedFreqLimitVoltagePhN = new FormulaHolderPriSec();
		protected FormulaHolderPriSec m_oFixedFreqLimitVoltagePhPh = new FormulaHolderPriSec();
		protected EVfCharLimitType m_eTestLimitType;
		protected FormulaHolder<double> m_oMaxMultiples = new FormulaHolder<double>();
		protected FormulaHolder<double> m_oVaryVFLimitFrequency = new FormulaHolder<double>();
		protected FormulaHolderPriSec m_oVaryVFLimitVoltagePhN = new FormulaHolderPriSec();
		protected FormulaHolderPriSec m_oVaryVFLimitVoltagePhPh = new FormulaHolderPriSec();

		public F6tVFCharTest() : base()
		{
			// Rebuilds the fault-type dictionaries as soon as the object exists, before any
			// settings are loaded.
			UpdateFunctionType();
			// All eight primary/secondary holders in this class get the voltage converter.
			m_oPrefaultVpfPhN.PSConverter = Converters.VoltageConverter;
			m_oPrefaultVpfPhPh.PSConverter = Converters.VoltageConverter;
			m_oFixedVoltagePhN.PSConverter = Converters.VoltageConverter;
			m_oFixedVoltagePhPh.PSConverter = Converters.VoltageConverter;
			m_oFixedFreqLimitVoltagePhN.PSConverter = Converters.VoltageConverter;
			m_oFixedFreqLimitVoltagePhPh.PSConverter = Converters.VoltageConverter;
			m_oVaryVFLimitVoltagePhN.PSConverter = Converters.VoltageConverter;
			m_oVaryVFLimitVoltagePhPh.PSConverter = Converters.VoltageConverter;
		}

		/// <summary>
		/// Falls back to EFunctionType.None when no relay function is attached.
		/// </summary>
		public EFunctionType FunctionType => base.RelayFunction?.FunctionType ?? EFunctionType.None;

		public void UpdateFunctionType()
		{
			// True only for the F6tFreqCharTest subclass, so every listed fault type starts
			// enabled for that test and disabled for the others.
			bool is_vf = this is F6tFreqCharTest;

			// Both the normal and the under-value dictionaries are cleared first, so each call
			// rebuilds them from TestFaultTypes.
			m_cTestFaults.Dictionary.Clear();
			foreach (EFaultType ft in TestFaultTypes) m_cTestFaults.Dictionary.Add(ft, is_vf);

			m_cTestFaultsUnder.Dictionary.Clear();
			foreach (EFaultType ft in TestFaultTypes) m_cTestFaultsUnder.Dictionary.Add(ft, is_vf);
		}

		#region Properties
		[XmlAttribute("test-method")]
		public EVFCharTestMethod TestMethod
		{
			get => m_eTestMethod;
			set
			{
				if (value == m_eTestMethod) return;
				m_eTestMethod = value;
			}
		}

		[XmlElement("prefault-frequency")]
		public FormulaHolder<double> PrefaultFrequency
		{
			get => m_oPrefaultFrequency;
			set => m_oPrefaultFrequency.CopyFrom(value);
		}

		[XmlElement("prefault-voltage-per-frequency-phn")]
		public FormulaHolderPriSec PrefaultVpfPhN
		{
			get => m_oPrefaultVpfPhN;
			set => m_oPrefaultVpfPhN.CopyFrom(value);
		}

		[XmlElement("prefault-voltage-per-frequency-phph")]
		public FormulaHolderPriSec PrefaultVpfPhPh
		{
			get => m_oPrefaultVpfPhPh;
			set => m_oPrefaultVpfPhPh.CopyFrom(value);
		}

		[XmlElement("fixed-voltage-phn")]
		public FormulaHolderPriSec FixedVoltagePhN
		{
			get => m_oFixedVoltagePhN;
			set => m_oFixedVoltagePhN.CopyFrom(value);
		}

		[XmlElement("fixed-voltage-phph")]
		public FormulaHolderPriSec FixedVoltagePhPh
		{
			get => m_oFixedVoltagePhPh;
			set => m_oFixedVoltagePhPh.CopyFrom(value);
		}

		[XmlElement("fixed-frequency")]
		public FormulaHolder<double> FixedFrequency
		{
			get => m_oFixedFrequency;
			set => m_oFixedFrequency.CopyFrom(value);
		}

		[XmlElement("fixed-frequency-limit-voltage-phn")]
		public FormulaHolderPriSec FixedFreqLimitVoltagePhN
		{
			get => m_oFixedFreqLimitVoltagePhN;
			set => m_oFixedFreqLimitVoltagePhN.CopyFrom(value);
		}

		[XmlElement("fixed-frequency-limit-voltage-phph")]
		public FormulaHolderPriSec FixedFreqLimitVoltagePhPh
		{
			get => m_oFixedFreqLimitVoltagePhPh;
			set => m_oFixedFreqLimitVoltagePhPh.CopyFrom(value);
		}

		[XmlAttribute("test-limit-type")]
		public EVfCharLimitType TestLimitType
		{
			get => m_eTestLimitType;
			set => m_eTestLimitType = value;
		}

		[XmlElement("maximum-multiples")]
		public FormulaHolder<double> MaxMultiples
		{
			get => m_oMaxMultiples;
			set => m_oMaxMultiples.CopyFrom(value);
		}

		[XmlElement("vary-vf-limit-frequency")]
		public FormulaHolder<double> VaryVFLimitFrequency
		{
			get => m_oVaryVFLimitFrequency;
			set => m_oVaryVFLimitFrequency.CopyFrom(value);
		}

		[XmlElement("vary-vf-limit-voltage-phn")]
		public FormulaHolderPriSec VaryVFLimitVoltagePhN
		{
			get => m_oVaryVFLimitVoltagePhN;
			set => m_oVaryVFLimitVoltagePhN.CopyFrom(value);
		}

		[XmlElement("vary-vf-limit-voltage-phph")]
		public FormulaHolderPriSec VaryVFLimitVoltagePhPh
		{
			get => m_oVaryVFLimitVoltagePhPh;
			set => m_oVaryVFLimitVoltagePhPh.CopyFrom(value);
		}

		/// <summary>
		/// Outputs of the volts-per-hertz calculation, written by CalculateTestVpHz and
		/// CalculateVoltsPerHzTestValues and read back by CalculateTestValues.
		/// </summary>
		[XmlElement("test-voltage")]
		public double TestVoltage { get; set; }

		[XmlElement("test-frequency")]
		public double TestFrequency { get; set; }

		#region XML Props
		/// <summary>
		/// The getter converts the internal dictionary into a serializable form; the setter
		/// replaces the field with the dictionary rebuilt from XML.
		/// </summary>
		[XmlElement("test-faults-under")]
		public DictionarySerializer<EFaultType, bool> XML_TestFaultsUnder { get => m_cTestFaultsUnder.GetDictionary(); set => m_cTestFaultsUnder = value.SetDictionary(); }

		[XmlElement("selected-point-indexes-under")]
		public DictionarySerializer<EFaultType, int> XML_SelectedPointIndexesUnder { get => m_cSelectedPointIndexesUnder.GetDictionary(); set => m_cSelectedPointIndexesUnder = value.SetDictionary(); }
		#endregion XML Props
		#endregion Properties

		protected override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			// Every formula holder declared in this class is bound here; a new holder left out of
			// this list would not get the context.
			FormulaContextSupport.SetContexts(oContext,
			   m_oPrefaultFrequency, m_oPrefaultVpfPhN, m_oPrefaultVpfPhPh,
			   m_oFixedVoltagePhN, m_oFixedVoltagePhPh,
			   m_oFixedFrequency, m_oFixedFreqLimitVoltagePhN, m_oFixedFreqLimitVoltagePhPh,
			   m_oMaxMultiples,
			   m_oVaryVFLimitFrequency, m_oVaryVFLimitVoltagePhN, m_oVaryVFLimitVoltagePhPh);
		}

		public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
		{
			base.InitializeNewTest(oRelay, oCloneTest);
			// Default triggers are set after the base initialization has run.
			SetDefaultTriggers();
		}

		public override InstrumentConfiguration AutoConfiguration()
		{
			MaxVoltageSources = 3;
			MaxCurrentSources = 3;

			// When IsSvSourcesOnly or HasSVSource is set, the existing configuration is returned
			// without applying a custom one or setting IsAutoConfiguration.
			if (IsSvSourcesOnly || HasSVSource) return m_oConfig;

			ApplyCustomConfiguration(MaxVoltageSources, MaxCurrentSources);
			IsAutoConfiguration = true;
			return m_oConfig;
		}

		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			// The prefault frequency defaults to the relay's nominal frequency for every test
			// type; the fixed values below depend on which quantity the test type holds fixed.
			PrefaultFrequency.CurrentValue = Relay.NominalFrequency.CurrentValue;
			if (TestType == EPSTestStepType.VoltageChar || TestType == EPSTestStepType.VoltsPerHzChar)
			{
				FixedFrequency.CurrentValue = Relay.NominalFrequency.CurrentValue;
				FixedFreqLimitVoltagePhN.CurrentValue = GetAllowableMaxVoltage();
				// The phase-to-phase limit is the phase-to-neutral maximum scaled by √3.
				FixedFreqLimitVoltagePhPh.CurrentValue = GetAllowableMaxVoltage() * Math.Sqrt(3);
			}
			if (TestType == EPSTestStepType.FrequencyChar || TestType == EPSTestStepType.VoltsPerHzChar)
			{
				FixedVoltagePhPh.CurrentValue = RelayFunction.NominalVoltagePhPh.CurrentValue;
				FixedVoltagePhN.CurrentValue = RelayFunction.NominalVoltagePhN.CurrentValue;
			}
		}

		/// <summary>
		/// Finds a point between the prefault state and the limit whose voltage-to-frequency ratio
		/// equals dTestMultiple times the pickup. The limited quantity, voltage or frequency, moves
		/// linearly with the multiple, and the other is solved from it. Example for the voltage
		/// limit: 100 V at 50 Hz gives 2 V/Hz, which with a 2.5 V/Hz pickup is a prefault multiple
		/// of 0.8. With a 120 V limit, MaxMultiples 1.2 and a multiple of 1.0, the voltage goes to
		/// 100 × (1 + 0.2 × 0.5) = 110 V and the frequency to 44 Hz, so 110/44 = 2.5 V/Hz.
		/// </summary>
		public void CalculateTestVpHz(double dPrefaultVoltage, double dLimitVoltage, double dTestMultiple, double dPickupSettingInVpf, bool bIsFaultCalcPanel = false)
		{
			double dPrefaultVpf = 0;
			double dPrefaultVpfMultiple = 0;
			double dTestVoltageVpfMultiple = 0;
			double dTestFreqVpfMultiple = 0;

			dPrefaultVpf = dPrefaultVoltage / PrefaultFrequency.CurrentValue;
			// Expresses the prefault ratio as a multiple of the pickup, so the interpolation
			// starts from where the prefault state already sits.
			dPrefaultVpfMultiple = dPrefaultVpf / dPickupSettingInVpf;

			switch (TestLimitType)
			{
				case EVfCharLimitType.Voltage:
					// When MaxMultiples equals the prefault multiple, this fraction divides by
					// zero, and double arithmetic yields infinity or NaN instead of throwing.
					dTestVoltageVpfMultiple = (dLimitVoltage / dPrefaultVoltage - 1) * ((dTestMultiple - dPrefaultVpfMultiple) / (MaxMultiples.CurrentValue - dPrefaultVpfMultiple));
					TestVoltage = dPrefaultVoltage * (1 + dTestVoltageVpfMultiple);
					dTestFreqVpfMultiple = (1 + dTestVoltageVpfMultiple) * dPrefaultVpf / (dTestMultiple * dPickupSettingInVpf) - 1;
					TestFrequency = PrefaultFrequency.CurrentValue * (1 + dTestFreqVpfMultiple);
					break;
				default:
					// Frequency-limited case: the frequency moves toward VaryVFLimitFrequency, and
					// the voltage is chosen so that TestVoltage / TestFrequency equals
					// dTestMultiple times the pickup.
					dTestFreqVpfMultiple = (VaryVFLimitFrequency.CurrentValue / PrefaultFrequency.CurrentValue - 1) * ((dTestMultiple - dPrefaultVpfMultiple) / (MaxMultiples.CurrentValue - dPrefaultVpfMultiple));
					TestFrequency = PrefaultFrequency.CurrentValue * (1 + dTestFreqVpfMultiple);
					dTestVoltageVpfMultiple = (1 + dTestFreqVpfMultiple) * dTestMultiple * dPickupSettingInVpf / dPrefaultVpf - 1;
					TestVoltage = dPrefaultVoltage * (1 + dTestVoltageVpfMultiple);
					break;
			}
		}

		/// <summary>
		/// Keeps linked settings consistent after the one named by sProperty is edited. Each write
		/// clears the target's formula, so the derived values become plain numbers.
		/// Phase-to-neutral and phase-to-phase pairs keep a √3 ratio: for example, 63.5 V
		/// phase-to-neutral becomes about 110 V phase-to-phase.
		/// </summary>
		public void UpdateDependentPoperty(string sProperty, double dNewValue)
		{
			bool bVpHz = TestType == EPSTestStepType.VoltsPerHzChar;
			switch (sProperty)
			{
				case "PrefaultVoltagePhN":
					PrefaultVoltagePhPh.SetCurrentValueAndClearFormula(dNewValue * Math.Sqrt(3));
					// The volts-per-hertz values are updated only for volts-per-hertz tests; at 50
					// Hz, 63.5 V gives 1.27 V/Hz.
					if (bVpHz)
					{
						PrefaultVpfPhN.SetCurrentValueAndClearFormula(dNewValue / PrefaultFrequency.CurrentValue);
						PrefaultVpfPhPh.SetCurrentValueAndClearFormula(PrefaultVpfPhN.CurrentValue * Math.Sqrt(3));
					}
					break;
				case "PrefaultVoltagePhPh":
					PrefaultVoltagePhN.SetCurrentValueAndClearFormula(dNewValue / Math.Sqrt(3));
					if (bVpHz)
					{
						PrefaultVpfPhPh.SetCurrentValueAndClearFormula(dNewValue / PrefaultFrequency.CurrentValue);
						PrefaultVpfPhN.SetCurrentValueAndClearFormula(PrefaultVpfPhPh.CurrentValue / Math.Sqrt(3));
					}
					break;
				case "PrefaultFrequency":
					PrefaultVpfPhN.SetCurrentValueAndClearFormula(PrefaultVoltagePhN.CurrentValue / dNewValue);
					PrefaultVpfPhPh.SetCurrentValueAndClearFormula(PrefaultVoltagePhPh.CurrentValue / dNewValue);
					break;
				case "PrefaultVpfPhN":
					// If the new ratio would push the prefault voltage outside the allowed range,
					// CheckVpHzMinMaxz has already written clamped values, so nothing more is
					// derived here.
					if (CheckVpHzMinMaxz(dNewValue)) return;
					PrefaultVoltagePhN.SetCurrentValueAndClearFormula(PrefaultFrequency.CurrentValue * dNewValue);
					PrefaultVoltagePhPh.SetCurrentValueAndClearFormula(PrefaultVoltagePhN.CurrentValue * Math.Sqrt(3));
					PrefaultVpfPhPh.SetCurrentValueAndClearFormula(dNewValue * Math.Sqrt(3));
					break;
				case "PrefaultVpfPhPh":
					if (CheckVpHzMinMaxz(dNewValue)) return;
					PrefaultVoltagePhPh.SetCurrentValueAndClearFormula(PrefaultFrequency.CurrentValue * dNewValue);
					PrefaultVoltagePhN.SetCurrentValueAndClearFormula(PrefaultVoltagePhPh.CurrentValue / Math.Sqrt(3));
					PrefaultVpfPhN.SetCurrentValueAndClearFormula(dNewValue / Math.Sqrt(3));
					break;
				case "FixedVoltagePhN":
					FixedVoltagePhPh.SetCurrentValueAndClearFormula(dNewValue * Math.Sqrt(3));
					break;
				case "FixedVoltagePhPh":
					FixedVoltagePhN.SetCurrentValueAndClearFormula(dNewValue / Math.Sqrt(3));
					break;
				case "FixedFreqLimitVoltagePhN":
					FixedFreqLimitVoltagePhPh.SetCurrentValueAndClearFormula(dNewValue * Math.Sqrt(3));
					break;
				case "FixedFreqLimitVoltagePhPh":
					FixedFreqLimitVoltagePhN.SetCurrentValueAndClearFormula(dNewValue / Math.Sqrt(3));
					break;
				case "VaryVFLimitVoltagePhN":
					// Runs the interpolation at MaxMultiples, which is also passed as the pickup
					// argument, and stores the resulting end point as the limit frequency and the
					// phase-to-phase limit.
					CalculateTestVpHz(PrefaultVoltagePhN.CurrentValue, VaryVFLimitVoltagePhN.CurrentValue, MaxMultiples.CurrentValue, MaxMultiples.CurrentValue);
					VaryVFLimitFrequency.SetCurrentValueAndClearFormula(TestFrequency);
					VaryVFLimitVoltagePhPh.SetCurrentValueAndClearFormula(TestVoltage * Math.Sqrt(3));
					break;
				case "VaryVFLimitVoltagePhPh":
					CalculateTestVpHz(PrefaultVoltagePhPh.CurrentValue, VaryVFLimitVoltagePhPh.CurrentValue, MaxMultiples.CurrentValue, MaxMultiples.CurrentValue);
					VaryVFLimitFrequency.SetCurrentValueAndClearFormula(TestFrequency);
					VaryVFLimitVoltagePhN.SetCurrentValueAndClearFormula(TestVoltage / Math.Sqrt(3));
					break;
				case "VaryVFLimitFrequency":
					CalculateTestVpHz(PrefaultVoltagePhPh.CurrentValue, 0, MaxMultiples.CurrentValue, MaxMultiples.CurrentValue);
					// The phase-to-phase prefault voltage was the input here, so TestVoltage is
					// already phase-to-phase and is stored without scaling.
					VaryVFLimitVoltagePhPh.SetCurrentValueAndClearFormula(TestVoltage);
					VaryVFLimitVoltagePhN.SetCurrentValueAndClearFormula(TestVoltage / Math.Sqrt(3));
					break;
			}
		}

		#region RPC Building

		protected override void ConfigureState(ProtestInputReportState oStateMsg, int ixState, int ixPoint, bool bLastPoint, List<Source> cAltSources)
		{
			base.ConfigureState(oStateMsg, ixState, ixPoint, bLastPoint, cAltSources);
			// Frequencies are sent scaled by one million and truncated to int, so 50 Hz is sent as
			// 50000000; frequencies above about 2147 Hz don't fit in an int. The first state uses
			// the prefault frequency, and later states use the value from the last
			// CalculateTestValues call.
			oStateMsg.BaseFrequency.Set((int)(ixState == 0
				 ? 1000000 * PrefaultFrequency.CurrentValue
				 : 1000000 * m_dTestFrequency));
		}

		protected override void SetMaxSources(EFaultType eFaultType)
		{
			// Only the three voltage sources are requested for each fault type.
			MaxVoltageSources = 3;
			MaxCurrentSources = 0;
		}

		/// <summary>
		/// Fills the prefault and fault phasors for one test point. dTestValue is a frequency, a
		/// voltage or a volts-per-hertz value, depending on TestType.
		/// </summary>
		protected override void CalculateTestValues(EFaultType eFaultType, double dMultiple, double dTestValue, int ixSetElement)
		{
			double dPrefaultVoltage = PrefaultVoltagePhN.CurrentValue;
			double dPrefaultCurrent = PrefaultCurrent.CurrentValue;
			double dFixedVoltageLN = FixedVoltagePhN.CurrentValue;
			double dFixedVoltageLL = FixedVoltagePhPh.CurrentValue;

			double dTestVoltage = 0;
			double dTestFreq = 0;

			// Starts all three phases balanced at the prefault voltage and current, with angles of
			// 0, −120 and +120 degrees, so any phase not changed below stays at prefault values.
			for (int i = 0; i < 3; i++)
			{
				PrefaultValues[i].Voltage.Magnitude = FaultValues[i].Voltage.Magnitude = PrefaultVoltagePhN.CurrentValue;
				PrefaultValues[i].Voltage.Angle = FaultValues[i].Voltage.Angle = (i == 2) ? 120 : ((i == 1) ? -120 : 0);
				PrefaultValues[i].Current.Magnitude = FaultValues[i].Current.Magnitude = PrefaultCurrent.CurrentValue;
				PrefaultValues[i].Current.Angle = FaultValues[i].Current.Angle = (i == 2) ? 120 : ((i == 1) ? -120 : 0);
			}

			switch (TestType)
			{
				case EPSTestStepType.FrequencyChar:
					dTestVoltage = dFixedVoltageLN;
					dTestFreq = dTestValue;
					FaultValues[0].Voltage.Magnitude = dTestVoltage;
					break;
				case EPSTestStepType.VoltageChar:
					dTestVoltage = dTestValue;
					dTestFreq = FixedFrequency.CurrentValue;
					break;
				case EPSTestStepType.VoltsPerHzChar:
					CalculateVoltsPerHzTestValues(eFaultType, dMultiple, dTestValue);
					// For volts-per-hertz tests, the voltage and frequency come from the
					// TestVoltage and TestFrequency properties set by the helper.
					dTestVoltage = TestVoltage;
					dTestFreq = TestFrequency;
					break;
			}

			switch (eFaultType)
			{
				case EFaultType.AN:
				case EFaultType.BN:
				case EFaultType.CN:
					// Single-phase types write only index 0, and RotateTestValues is called after
					// the write.
					FaultValues[0].Voltage.Magnitude = dTestVoltage;
					RotateTestValues(eFaultType);
					break;
				case EFaultType.AB:
				case EFaultType.BC:
				case EFaultType.CA:
					// The test voltage is treated as phase-to-phase here, so each of the two
					// faulted phases gets it divided by √3: 110 V gives about 63.5 V per phase.
					FaultValues[0].Voltage.Magnitude = dTestVoltage / Math.Sqrt(3);
					FaultValues[1].Voltage.Magnitude = dTestVoltage / Math.Sqrt(3);
					RotateTestValues(eFaultType);
					break;
				case EFaultType.ABC:
					for (int i = 0; i < 3; i++)
						FaultValues[i].Voltage.Magnitude = dTestVoltage;
					break;
				case EFaultType.ThreeV0:
					for (int i = 0; i < 3; i++)
						FaultValues[i].Voltage.Magnitude = dTestVoltage / 3;
					break;
				case EFaultType.V2:
					for (int i = 0; i < 3; i++)
						FaultValues[i].Voltage.Magnitude = dTestVoltage;
					break;
				case EFaultType.PhaseToNeutral:
					for (int i = 0; i < 3; i++)
						FaultValues[i].Voltage.Magnitude = dTestVoltage;
					break;
				case EFaultType.PhaseToPhase:
					for (int i = 0; i < 3; i++)
						FaultValues[i].Voltage.Magnitude = dTestVoltage / Math.Sqrt(3);
					break;
			}
			// Stored last so that ConfigureState uses the frequency of the point just calculated.
			m_dTestFrequency = dTestFreq;

		}

		#region Private Functions

		/// <summary>
		/// Sets TestVoltage and TestFrequency for a volts-per-hertz point. Methods not matched by
		/// the switch leave both values as they were.
		/// </summary>
		private void CalculateVoltsPerHzTestValues(EFaultType eFaultType, double dTestMultiple, double dTestVpHzValue)
		{
			EVFCharTestMethod eTestMethod = TestMethod;

			double dPrefaultVoltage;
			double dLimitVoltage;
			switch (eTestMethod)
			{
				case EVFCharTestMethod.VaryFrequency:
					TestVoltage = (eFaultType == EFaultType.PhaseToPhase) ? FixedVoltagePhPh.CurrentValue : FixedVoltagePhN.CurrentValue;
					// The voltage is fixed, so the frequency is solved from the ratio: 110 V at
					// 2.2 V/Hz gives 50 Hz.
					TestFrequency = TestVoltage / dTestVpHzValue;
					break;
				case EVFCharTestMethod.VaryVoltage:
					TestFrequency = FixedFrequency.CurrentValue;
					// The frequency is fixed, so the voltage is the frequency times the ratio: 50
					// Hz × 2.2 V/Hz gives 110 V.
					TestVoltage = TestFrequency * dTestVpHzValue;
					break;
				case EVFCharTestMethod.VaryVoltageAndFrequency:
					// Phase-to-phase faults use the phase-to-phase prefault and limit voltages,
					// and every other fault type uses the phase-to-neutral ones.
					dPrefaultVoltage = (eFaultType == EFaultType.PhaseToPhase) ? PrefaultVoltagePhPh.CurrentValue : PrefaultVoltagePhN.CurrentValue;
					dLimitVoltage = (eFaultType == EFaultType.PhaseToPhase) ? VaryVFLimitVoltagePhPh.CurrentValue : VaryVFLimitVoltagePhN.CurrentValue;

					double dPickupSettingInVpf = GetElementRatedValue(eFaultType, false);
					CalculateTestVpHz(dPrefaultVoltage, dLimitVoltage, dTestMultiple, dPickupSettingInVpf);
					break;
			}
		}

		/// <summary>
		/// Returns true when the prefault voltage implied by dValue falls outside the bounds from
		/// GetVoltageMinMax, after writing the clamped prefault values; the caller must then stop
		/// deriving values from dValue.
		/// </summary>
		private bool CheckVpHzMinMaxz(double dValue)
		{
			double dMinVoltage = 0;
			double dMaxVoltage = 0;
			GetVoltageMinMax(out dMinVoltage, out dMaxVoltage);

			// The check multiplies the prefault frequency by the new ratio. When it trips, all
			// four prefault values are rewritten from the bound so
			// they stay consistent with each other.
			if (PrefaultFrequency.CurrentValue * dValue > dMaxVoltage)
			{
				PrefaultVoltagePhN.SetCurrentValueAndClearFormula(dMaxVoltage);
				PrefaultVoltagePhPh.SetCurrentValueAndClearFormula(dMaxVoltage * Math.Sqrt(3));
				PrefaultVpfPhN.SetCurrentValueAndClearFormula(dMaxVoltage / PrefaultFrequency.CurrentValue);
				PrefaultVpfPhPh.SetCurrentValueAndClearFormula(dMaxVoltage * Math.Sqrt(3) / PrefaultFrequency.CurrentValue);
				return true;
			}
			else if (PrefaultFrequency.CurrentValue * dValue < dMinVoltage)
			{
				PrefaultVoltagePhN.SetCurrentValueAndClearFormula(dMinVoltage);
				PrefaultVoltagePhPh.SetCurrentValueAndClearFormula(dMinVoltage * Math.Sqrt(3));
				PrefaultVpfPhN.SetCurrentValueAndClearFormula(dMinVoltage / PrefaultFrequency.CurrentValue);
				PrefaultVpfPhPh.SetCurrentValueAndClearFormula(dMinVoltage * Math.Sqrt(3) / PrefaultFrequency.CurrentValue);
				return true;
			}
			return false;
		}
		#endregion Private Functions
		#endregion RPC Building
	}
}
