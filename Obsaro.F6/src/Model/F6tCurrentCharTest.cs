/*
 * Defines a relay current-characteristic (time-overcurrent) test step that turns user settings
 * into per-phase prefault and fault phasors for each fault type. CalculateTestValues fills
 * balanced prefault values, then sends the fault type to one of four builders for phase-to-ground,
 * phase-to-phase/three-phase, negative-sequence and zero-sequence faults. When a 3I0 element is
 * selected, the operating current and the polarizing quantity can be given their own single-phase
 * sources. The private UsesExternal* flags then drive the source counts in NeedsReconfigureSources
 * and SetMaxSources, the pins and channel IDs added by AddSourceForExternalInput, and the extra
 * FaultValues slots that Calculate3I0FaultValues writes.
 */
using System;
using System.Collections.Generic;
using Obsaro.Units;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class F6tCurrentCharTest : F6tIVFTest
	{
		/// <summary>
		/// Operating-current and polarizing settings; with Separate1PhInputSource and a selected
		/// 3I0 element they add extra sources and extra fault-value slots.
		/// </summary>
		protected EOpCurrentType m_eOpCurrentType;
		protected EPolarizingType m_ePolarizingType;
		protected EPolarizingQty m_ePolarizingQty;
		protected bool m_bUseVoltage;
		protected bool m_bEnable3I03I2Limit;
        private LocalPlotSettings m_oLocalPlotSettings = new LocalPlotSettings();

        protected Obsaro.FormulaEngine.FormulaHolder<double> m_oMaxTestCurrentIn = new Obsaro.FormulaEngine.FormulaHolder<double>();
        protected FormulaHolderPriSec m_oMaxTestCurrentAmpere = new FormulaHolderPriSec();
        protected FormulaHolderPriSec m_oPolarizingVoltage = new FormulaHolderPriSec();
		protected FormulaHolderPriSec m_oPolarizingCurrent = new FormulaHolderPriSec();
		protected FormulaHolder<double> m_oOperatingCurrentAngle = new FormulaHolder<double>();
		protected FormulaHolder<double> m_oPercentIFault = new FormulaHolder<double>();
		protected FormulaHolder<double> m_oIsetFactor = new FormulaHolder<double>();
	    protected FormulaEngine.VectorFormula m_oFaultVoltagePhN = new FormulaEngine.VectorFormula("FaultVoltage");
        protected FormulaEngine.VectorFormula m_oFaultVoltagePhPh = new FormulaEngine.VectorFormula("FaultVoltage");

        /// <summary>
        /// Registers every supported fault type as unselected and attaches the primary/secondary
        /// converter that matches each holder's quantity.
        /// </summary>
        public F6tCurrentCharTest()
		{
			foreach (EFaultType eType in TestFaultTypes)
			{ m_cTestFaults.Dictionary.Add(eType, false); }
			TimePlot = ETimePlot.Over;
            m_oMaxTestCurrentAmpere.PSConverter = Converters.CurrentConverter;
            m_oPolarizingVoltage.PSConverter = Converters.VoltageConverter;
            m_oPolarizingCurrent.PSConverter = Converters.CurrentConverter;
            m_oFaultVoltagePhN.PSConverter = Converters.VoltageConverter;
            m_oFaultVoltagePhPh.PSConverter = Converters.VoltageConverter;
		}

		
		protected override PriSecConverter TestPointConverter { get { return Converters.CurrentConverter; } }

		public override EPSTestStepType TestType { get { return EPSTestStepType.CurrentChar; } }
		#region Xml Serializable Properties

        [XmlElement("fault-voltage-phn")]
		public FormulaEngine.VectorFormula FaultVoltagePhN
		{
			get { return m_oFaultVoltagePhN; }
			// Hands the new vector to the formula context through UpdateProperty, then forces the
			// voltage converter on the incoming value.
			set
			{
				FormulaEngine.FormulaContextSupport.UpdateProperty(ref m_oFaultVoltagePhN, value, m_oFormulaContext);
				value.PSConverter = Converters.VoltageConverter;
			}
		}

        [XmlElement("fault-voltage-phph")]
        public FormulaEngine.VectorFormula FaultVoltagePhPh
		{
			get { return m_oFaultVoltagePhPh; }
			set
			{
				FormulaEngine.FormulaContextSupport.UpdateProperty(ref m_oFaultVoltagePhPh, value, m_oFormulaContext);
				value.PSConverter = Converters.VoltageConverter;
			}
		}

        [XmlElement("max-test-current-in")]
		public Obsaro.FormulaEngine.FormulaHolder<double> MaxTestCurrentIn
		{
			get { return m_oMaxTestCurrentIn; }
			// Copies into the existing holder rather than replacing it, so the field object
			// created at construction stays the one in use.
			set { m_oMaxTestCurrentIn.CopyFrom(value); }
		}

		[XmlElement("max-test-current-ampere")]
		public FormulaHolderPriSec MaxTestCurrentAmpere
		{
			get { return m_oMaxTestCurrentAmpere; }
			set { m_oMaxTestCurrentAmpere.CopyFrom(value); }
		}

		[XmlElement("enable-3I0-3I2-limit")]
		public bool Enable3I03I2Limit
		{
			get { return m_bEnable3I03I2Limit; }
			set { m_bEnable3I03I2Limit = value; }
		}

		[XmlElement("percent-i-fault")]
		public FormulaHolder<double> PercentIFault
		{
			get { return m_oPercentIFault; }
			set { m_oPercentIFault.CopyFrom(value); }
		}

		[XmlElement("iset-factor")]
		public FormulaHolder<double> IsetFactor
		{
			get { return m_oIsetFactor; }
			set { m_oIsetFactor.CopyFrom(value); }
		}

		[XmlAttribute("operating-current-type")]
		public EOpCurrentType OperatingCurrentType
		{
			get { return m_eOpCurrentType; }
			set
			{
				// The setter returns early when the value is unchanged, so assigning the same type
				// does nothing.
				if (value == m_eOpCurrentType) return;
				m_eOpCurrentType = value;
			}
		}

		[XmlAttribute("polarizing-type")]
		public EPolarizingType PolarizingType
		{
			get { return m_ePolarizingType; }
			set
			{
				if (value == m_ePolarizingType) return;
				m_ePolarizingType = value;
			}
		}

		[XmlAttribute("polarizing-qty-type")]
		public EPolarizingQty PolarizingQty
		{
			get { return m_ePolarizingQty; }
			set
			{
				if (value == m_ePolarizingQty) return;
				m_ePolarizingQty = value;
			}
		}

		[XmlElement("ploarizing-voltage")]
		public FormulaHolderPriSec PolarizingVoltage
		{
			get { return m_oPolarizingVoltage; }
			set { m_oPolarizingVoltage.CopyFrom(value); }
		}

		[XmlElement("ploarizing-current")]
		public FormulaHolderPriSec PolarizingCurrent
		{
			get { return m_oPolarizingCurrent; }
			set { m_oPolarizingCurrent.CopyFrom(value); }
		}

		[XmlElement("operating-current-angle")]
		public FormulaHolder<double> OperatingCurrentAngle
		{
			get { return m_oOperatingCurrentAngle; }
			set { m_oOperatingCurrentAngle.CopyFrom(value); }
		}

		[XmlAttribute("use-voltage")]
		public bool UseVoltage
		{
			get { return m_bUseVoltage; }
			set { m_bUseVoltage = value; }
		}

		#endregion //Xml Serializable Properties

		#region XmlIgnore Properties

        [XmlIgnore]
        public bool IsNegativeSequenceSetting3I2
        {
            // Reads the 3I2 flag from the relay function, which is cast to RelayFunctionTime;
            // CalculateI2Or3I2FaultValues uses it to choose its current divisor.
            get { return ((RelayFunctionTime)RelayFunction).NegativeSequenceSetting; }
        }

        [XmlIgnore]
        public double GetNominalCurrent
		{
			get
			{
				var oRef = RelayFunction;
				// Uses the relay function's nominal current when a function is set, otherwise the
				// relay's own nominal current.
				return oRef != null ? oRef.NominalCurrent.CurrentValue : m_oRelay.NominalCurrent.CurrentValue;
			}
		}

        [XmlIgnore]
        public override List<EFaultType> TestFaultTypes { get { return s_cTestFaultTypes; } }

        [XmlIgnore]
        public override bool IsPolarizing { get { return PolarizingType == EPolarizingType.Separate1PhInputSource; } }

        [XmlIgnore]
        public override List<ESourceRole> TestSourceRoles
        {
            get
            {
                // When neither external input is active, the base list is returned as is;
                // otherwise a new list copied from it gets the extra roles.
                if (!UsesExternalOperatingCurrent && !UsesExternalPolarizingSource)
                    return base.TestSourceRoles;


                var lSourceRoles = new List<ESourceRole>(base.TestSourceRoles);
                if (UsesExternalOperatingCurrent)
                    lSourceRoles.Add(ESourceRole.OperatingCurrent);
                if (UsesExternalPolarizingSource)
                    lSourceRoles.Add(PolarizingQty == EPolarizingQty.Ipol ? ESourceRole.PolarizingCurrent : ESourceRole.PolarizingVoltage);
                return lSourceRoles;
            }
        }

		#endregion //XmlIgnore Properties

        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            base.InitializeNewTest(oRelay, oCloneTest);
            SetDefaultTiming(EPSTestStepType.CurrentChar);
        }

		public override double GetElementRatedValue(EFaultType eTestPointFaultType, bool bUnder)
		{
			var oRef = RelayFunction;
			// Nominal current times the fault type's multiplier, or 0 when no relay function is
			// set; bUnder is not used and false is always passed on.
			return (oRef != null ? oRef.NominalCurrent.CurrentValue : 0.0) * GetMultiplier(eTestPointFaultType, false);
		}

        public double GetIsetFactor(EFaultType eFaultTestPointType) 
        {
            // Sequence-quantity test points (3I0, 3I2) always use a factor of 1; every other fault
            // type uses the configured IsetFactor.
            return (eFaultTestPointType == EFaultType.ThreeI0 || eFaultTestPointType == EFaultType.ThreeI2) ? 1 : IsetFactor.CurrentValue; 
        }

		public override void SetDefaultValues()
		{
			PrefaultVoltagePhPh.CurrentValue = RelayFunction.NominalVoltagePhPh.CurrentValue;
			PrefaultVoltagePhN.CurrentValue = RelayFunction.NominalVoltagePhN.CurrentValue;
			PrefaultCurrent.CurrentValue = 0.0;
			// Worked example with 110 V phase-to-phase nominal: phase-to-ground fault voltage
			// 0.5*110/√3 ≈ 31.75 V at -30°, phase-to-phase fault voltage 0.5*110/2 = 27.5 V at
			// -45°.
			FaultVoltagePhN.CurrentValue1 = (0.5 * RelayFunction.NominalVoltagePhPh.CurrentValue) / (Math.Sqrt(3));
			FaultVoltagePhN.CurrentValue2 = -30;
			FaultVoltagePhPh.CurrentValue1 = (0.5 * RelayFunction.NominalVoltagePhPh.CurrentValue) / 2;
			FaultVoltagePhPh.CurrentValue2 = -45;

		    // Scales the relay's maximum test current by the ratio of function to relay nominal
		    // current. For example, 30 A max and 5 A relay nominal give 600%, which with a 1 A
		    // function nominal gives 6 A; the result is capped at 70 A.
		    double dMaxSec1 = this.Relay.MaxTestCurrent.CurrentValue*100 / this.Relay.NominalCurrent.CurrentValue;
            dMaxSec1 = dMaxSec1 / 100 * RelayFunction.NominalCurrent.CurrentValue;
            MaxTestCurrentAmpere.CurrentValue = dMaxSec1 <= 70 ? dMaxSec1 : 70;
            // Per-unit maximum: 6 A on a 1 A nominal gives 6.
            MaxTestCurrentIn.CurrentValue = MaxTestCurrentAmpere.CurrentValue / RelayFunction.NominalCurrent.CurrentValue;
	        IsetFactor.CurrentValue = 1;
	        OperatingCurrentAngle.CurrentValue = -30;
	        PolarizingQty = EPolarizingQty.Vpol;
		    PolarizingVoltage.CurrentValue = (0.2 * RelayFunction.NominalVoltagePhPh.CurrentValue) / (Math.Sqrt(3));
		    PolarizingCurrent.CurrentValue = 0.2 * RelayFunction.NominalCurrent.CurrentValue;
		}

		public override void GetCurrentMinMax(bool bIsPU, out double dMin, out double dMax)
		{
			// In per-unit mode only the maximum is divided by the nominal current; the minimum
			// from the base stays as returned.
			base.GetCurrentMinMax(bIsPU, out dMin, out dMax);
			if (bIsPU)
				dMax = dMax / GetNominalCurrent;
		}

		public override double GetMaxMutltipleOrTestValue(bool bIsMultiple, EFaultType eTestPointFaultType, int iSetElementIndex)
		{
			var eElementFaultType = GetElementFaultType(eTestPointFaultType);
			var dTapValue = GetTapValue(eTestPointFaultType, false);
			var dSetValueFactor = GetSetValueFactor(iSetElementIndex, eElementFaultType);
			// A multiple is the maximum test current over tap times set-value factor, e.g. 6 A /
			// (1 × 2) = 3. The result goes through a string with the current-point format and back
			// to double, which rounds it to that format's precision.
			return Convert.ToDouble((bIsMultiple ?
				(MaxTestCurrentAmpere.CurrentValue / (dTapValue * dSetValueFactor)) :
				MaxTestCurrentAmpere.CurrentValue).ToString(GetFormat(ETestPointType.Current)));
		}

		public override double GetMinMutltipleOrTestValue(bool bIsMultiple, EFaultType eTestPointFaultType, int iSetElementIndex)
		{
			var eElementFaultType = GetElementFaultType(eTestPointFaultType);
			// Unlike the maximum, the tap here is read with IsUnderXxTest. A multiple is
			// MINMULTIPLEOVER over the set-value factor, while a test value is tap times
			// MINMULTIPLEOVER, with the same format rounding as above.
			var dTimeDialTap = GetTapValue(eTestPointFaultType, IsUnderXxTest);
			var dSetValueFactor = GetSetValueFactor(iSetElementIndex, eElementFaultType);
			return Convert.ToDouble((bIsMultiple ? (MINMULTIPLEOVER / dSetValueFactor) :
				dTimeDialTap * MINMULTIPLEOVER).ToString(GetFormat(ETestPointType.Current)));
		}

        public override InstrumentConfiguration AutoConfiguration()
        {
            // With sampled-value sources the current configuration is returned unchanged;
            // otherwise the default is rebuilt and the external single-phase sources are appended.
            if (IsSvSourcesOnly || HasSVSource)
                return m_oConfig;

            CreateDefaultConfiguration();
            AddSourceForExternalInput();
            return m_oConfig;
        }

		public override bool NeedsReconfigureSources()
		{
			// V0/I0, Polarize (P1V or P1A), and OperatingCurrnet (OP1A) are in the set of 1-Phase inputs

			var iV1PSourceCount = UsesExternalPolarizingVoltageSource ? 4 : 3;
			var iCurrentSourceCount = UsesExternalOperatingCurrent && UsesExternalPolarizingCurrentSource ? 5 :
							 UsesExternalOperatingCurrent || UsesExternalPolarizingCurrentSource ? 4 : 3;
			if (m_oConfig.VoltageSourceCount != iV1PSourceCount || m_oConfig.CurrentSourceCount != iCurrentSourceCount)
				return true;

			return false;
		}

		protected override void SetContext(FormulaEngine.FormulaContext oContext)
		{
			base.SetContext(oContext);
			// Only these four holders get the context here, on top of whatever the base sets.
			FormulaEngine.FormulaContextSupport.SetContexts(oContext,
				new FormulaEngine.IFormulaOwner[] { m_oMaxTestCurrentIn, m_oPolarizingVoltage, m_oPolarizingCurrent, m_oOperatingCurrentAngle });
		}

		protected override void SetMaxSources(EFaultType eFaultType)
		{
			// Same counting as NeedsReconfigureSources, except the extra sources count only for a
			// ThreeI0 fault; every other fault type expects 3 voltage and 3 current sources.
			MaxVoltageSources = UsesExternalPolarizingVoltageSource && eFaultType == EFaultType.ThreeI0 ? 4 : 3;
		    MaxCurrentSources = UsesExternalOperatingCurrent && UsesExternalPolarizingCurrentSource && eFaultType == EFaultType.ThreeI0 ? 5 :
		                        (UsesExternalOperatingCurrent || UsesExternalPolarizingCurrentSource) && eFaultType == EFaultType.ThreeI0 ? 4 : 3;
			// Rebuilds only in auto-configuration mode when the counts differ and no sampled-value
			// source is involved, and marks the configuration changed so callers can react.
			if (IsAutoConfiguration && (m_oConfig.VoltageSourceCount != MaxVoltageSources || m_oConfig.CurrentSourceCount != MaxCurrentSources))
			{
                if (IsSvSourcesOnly || HasSVSource)
                    return;

				this.CreateDefaultConfiguration();
				// External inputs are re-added only for ThreeI0, which matches the 4/5-source
				// counts computed above.
				if (eFaultType == EFaultType.ThreeI0)
					AddSourceForExternalInput();

				m_bConfigChanged = true;
			}
		}

        /// <summary>
        /// Every external-input flag below requires a selected 3I0 element, so with no 3I0 element
        /// all of them are false regardless of the type settings.
        /// </summary>
        private bool Includes3I0Element { get { return HasSelectedElement(EFaultType.ThreeI0); } }
		private bool UsesExternalOperatingCurrent { get { return OperatingCurrentType == EOpCurrentType.Separate1PhInputSource && Includes3I0Element; } }
		private bool UsesExternalPolarizingSource { get { return PolarizingType == EPolarizingType.Separate1PhInputSource && Includes3I0Element; } }
		private bool UsesExternalPolarizingVoltageSource
		{
			get
			{
				return PolarizingType == EPolarizingType.Separate1PhInputSource && Includes3I0Element &&
					   PolarizingQty == EPolarizingQty.Vpol;
			}
		}
		private bool UsesExternalPolarizingCurrentSource
		{
			get
			{
				return PolarizingType == EPolarizingType.Separate1PhInputSource && Includes3I0Element &&
					   PolarizingQty == EPolarizingQty.Ipol;
			}
		}

		private void AddSourceForExternalInput()
		{
			// V0/I0

            if (Includes3I0Element && UsesExternalOperatingCurrent)
            {
                // The operating current is added at pin 11 and labelled "IO" at index 6 in both
                // the configuration and the Sources list.
                AddSourceAtPin(ESource.Current, 11);
                m_oConfig.SourceConfigurations[6].ChannelID = Sources[6].ChannelID = "IO";
            }

			if (Includes3I0Element && UsesExternalPolarizingSource)
			{
				AddSourceAtPin(UsesExternalPolarizingVoltageSource ? ESource.Voltage : ESource.Current, 8);

               // The polarizing source, added at pin 8, lands at index 7 when the
               // operating-current source already took index 6, and at index 6 otherwise. It is
               // labelled "VP" for voltage or "IP" for current.
               var iIndex = UsesExternalOperatingCurrent ? 7 : 6;
				m_oConfig.SourceConfigurations[iIndex].ChannelID = 
                    Sources[iIndex].ChannelID = UsesExternalPolarizingVoltageSource ? "VP" : "IP";
			}
		}

        protected override void CalculateTestValues(EFaultType eFaultType, double dMultiple, double dTestValue, int ixSetElement)
		{
			var fPreFaultVPhN = PrefaultVoltagePhN.CurrentValue;
			var fPreFaultCurrent = PrefaultCurrent.CurrentValue;
			var fFaultVPhN = FaultVoltagePhN.CurrentValue1;
			var fFaultVPhPh = FaultVoltagePhPh.CurrentValue1;
			var fFaultAnglePh = FaultVoltagePhN.CurrentValue2;
			var fFaultAnglePhPh = FaultVoltagePhPh.CurrentValue2;
			// Prefault is a balanced set at 0/-120/120° for both voltage and current; with
			// UseVoltage off the voltages are zeroed but the angles are still set.
			for (int i = 0; i < 3; i++)
			{
				PrefaultValues[i].Voltage.Magnitude = UseVoltage ? fPreFaultVPhN : 0; 
                PrefaultValues[i].Current.Magnitude = fPreFaultCurrent;
				PrefaultValues[i].Voltage.Angle = PrefaultValues[i].Current.Angle =
					i == 0 ? 0 : i == 1 ? -120 : 120;
			}
			switch (eFaultType)
			{
				// Phase-related faults are first built with phase 0 (or phases 0 and 1) as the
				// faulted ones, then passed with the fault type to RotateTestValues. Sequence
				// faults are not rotated, and any other fault type leaves only the prefault values
				// set.
				case EFaultType.AN:
				case EFaultType.BN:
				case EFaultType.CN:
					CalculatePhNFaultValues(eFaultType, fPreFaultVPhN, fPreFaultCurrent, fFaultVPhN, fFaultAnglePh, dTestValue);
					RotateTestValues(eFaultType);
					break;
				case EFaultType.AB:
				case EFaultType.BC:
				case EFaultType.CA:
				case EFaultType.ABC:
					CalculatePhPhAnd3PhFaultValues(eFaultType, fPreFaultVPhN, fPreFaultCurrent, fFaultVPhPh, fFaultAnglePhPh, dTestValue);
					RotateTestValues(eFaultType);
					break;
				case EFaultType.ThreeI2:
					CalculateI2Or3I2FaultValues(fPreFaultVPhN, fPreFaultCurrent, fFaultVPhN, fFaultAnglePh, dTestValue);
					break;
				case EFaultType.ThreeI0:
					Calculate3I0FaultValues(fPreFaultVPhN, fPreFaultCurrent, fFaultVPhN, dTestValue);
					break;
			}
		}

        private void CalculatePhNFaultValues(EFaultType eFaultType, double dPrefaultVoltage, double dPrefaultCurrent, double dFaultVoltagePhN, double dFaultAnglePhN,
			double dFaultCurrent)
		{
			// With the 3I0/3I2 limit enabled, the healthy phases carry a reduced share of the
			// fault current, e.g. 2 A with 20% gives 1.6 A; otherwise they keep the prefault
			// current.
			var dFaultCurrentPh2And3 = Enable3I03I2Limit ? dFaultCurrent * (1 - PercentIFault.CurrentValue / 100) : dPrefaultCurrent;
			for (int i = 0; i < 3; i++)
			{
				FaultValues[i].Voltage.Magnitude = UseVoltage ? (i == 0 ? dFaultVoltagePhN : dPrefaultVoltage) : 0.0;
			    FaultValues[i].Voltage.Angle = UseVoltage ? i == 0 ? 0 : i == 1 ? -120 : 120 : 0;
                FaultValues[i].Current.Magnitude = i == 0 ? dFaultCurrent : dFaultCurrentPh2And3;
                // Currents keep a balanced 120° spacing, all shifted by the fault angle relative
                // to the phase-0 voltage at 0°.
                FaultValues[i].Current.Angle = i == 0 ? dFaultAnglePhN :
                    i == 1 ? -120 + dFaultAnglePhN : 120 + dFaultAnglePhN;
			}
		}

        private void CalculatePhPhAnd3PhFaultValues(EFaultType eFaultType, double dPrefaultVoltage, double dPrefaultCurrent, double dFaultVoltagePhPh,
			double dFaultAnglePhPh, double dFaultCurrent)
		{
			// Each faulted-phase voltage is the hypotenuse of half the fault and half the prefault
			// voltage. For example, 27.5 V and 63.5 V give √(13.75² + 31.75²) ≈ 34.6 V at an
			// arctangent of 27.5/63.5 ≈ 23.4°. A zero prefault voltage avoids the division and
			// takes 90° instead.
			var dPerFaultVPh1 = Math.Sqrt(((dFaultVoltagePhPh / 2) * (dFaultVoltagePhPh / 2)) + ((dPrefaultVoltage / 2) * (dPrefaultVoltage / 2)));
			var dPerFaultAnglePh1 = dPrefaultVoltage != 0 ? Math.Atan(dFaultVoltagePhPh / dPrefaultVoltage) * DEG : 90;
			if (eFaultType == EFaultType.ABC)
			{
				for (int i = 0; i < 3; i++)
				{
					// Three-phase fault: each phase gets the phase-to-phase fault voltage over √3
					// in a balanced set, and the fault current shifted by the fault angle.
					FaultValues[i].Voltage.Magnitude = UseVoltage ? (dFaultVoltagePhPh / Math.Sqrt(3)) : 0;
				    FaultValues[i].Voltage.Angle = UseVoltage ? i == 0 ? 0 : i == 1 ? -120 : 120 : 0;

				    FaultValues[i].Current.Magnitude = dFaultCurrent;
				    FaultValues[i].Current.Angle = i == 0 ? dFaultAnglePhPh : i == 1 ? -120 + dFaultAnglePhPh : 120 + dFaultAnglePhPh;
				}
			}
			else
			{
				for (int i = 0; i < 3; i++)
				{
					FaultValues[i].Voltage.Magnitude = UseVoltage ? (i == 2 ? dPrefaultVoltage : dPerFaultVPh1) : 0;
				    // The two faulted phases are placed symmetrically around -60 degrees, opposite
				    // the phase C axis, offset by the computed angle.
				    FaultValues[i].Voltage.Angle = UseVoltage ? i == 0 ? (-60 + dPerFaultAnglePh1) : i == 1 ? -60 - dPerFaultAnglePh1 : 120 : 0;

				    // The faulted phases carry equal, opposite currents (fault angle +30° and
				    // +210°), while phase 2 keeps the prefault current at 120°.
				    FaultValues[i].Current.Magnitude = i == 2 ? dPrefaultCurrent : dFaultCurrent;
				    FaultValues[i].Current.Angle = i == 0 ? dFaultAnglePhPh + 30 :
				        i == 1 ? 30 + dFaultAnglePhPh + 180 : 120;
				}
			}
		}

        private void Calculate3I0FaultValues(double dPrefaultVoltage, double dPrefaultCurrent, double dFaultVoltagePhN, double dFaultCurrent)
		{
			for (int i = 0; i < 3; i++)
			{
				// Phase 0 gets the fault voltage only when no external polarizing source is used;
				// with one, all three phases stay at prefault voltage.
				FaultValues[i].Voltage.Magnitude = !UsesExternalPolarizingSource && i == 0 ? dFaultVoltagePhN : dPrefaultVoltage;
                FaultValues[i].Voltage.Angle = i == 0 ? 0 : i == 1 ? -120 : 120;
				// Without an external operating current, each phase carries a third of the test
				// current at the same angle, so their sum is the full 3I0 (3 A gives 1 A each).
				// With one, the phase currents are zero and the current goes to slot 3 instead.
				FaultValues[i].Current.Magnitude = !UsesExternalOperatingCurrent ? dFaultCurrent / 3 : 0;
                FaultValues[i].Current.Angle = UsesExternalOperatingCurrent ? i == 0 ? 0 : i == 1 ? -120 : 120 : OperatingCurrentAngle.CurrentValue;
			}
			// The polarizing quantity uses the extra slot 3, or current slot 4 when the operating
			// current already occupies current slot 3, matching the source order in
			// AddSourceForExternalInput.
			if (UsesExternalPolarizingVoltageSource)
				FaultValues[3].Voltage.Magnitude = PolarizingVoltage.CurrentValue;
            else if (UsesExternalPolarizingCurrentSource)
                FaultValues[UsesExternalOperatingCurrent ? 4 : 3].Current.Magnitude = PolarizingCurrent.CurrentValue;

			if (UsesExternalOperatingCurrent)
			{
				FaultValues[3].Current.Magnitude = dFaultCurrent;
				FaultValues[3].Current.Angle = OperatingCurrentAngle.CurrentValue;
			}
		}

        private void CalculateI2Or3I2FaultValues(double dPrefaultVoltage, double dPrefltCurrent, double dFaultVoltagePhN, double dFaultAnglePhN,
			double dFaultCurrent)
		{
			// When the relay's negative-sequence setting is 3I2, the test value is split by 3 per
			// phase, e.g. 3 A gives 1 A each; otherwise each phase carries the full value.
			double dFactor = IsNegativeSequenceSetting3I2 ? 3 : 1;
			for (int i = 0; i < 3; i++)
			{
				FaultValues[i].Voltage.Magnitude = i == 0 ? dFaultVoltagePhN : dPrefaultVoltage;
                FaultValues[i].Voltage.Angle = i == 0 ? 0 : i == 1 ? -120 : 120;
                FaultValues[i].Current.Magnitude = dFaultCurrent / dFactor;
                // Phases 1 and 2 are at +120° and -120°, the reverse of the prefault rotation,
                // which makes the currents a negative-sequence set.
                FaultValues[i].Current.Angle = i == 0 ? dFaultAnglePhN : i == 1 ? 120 + dFaultAnglePhN : -120 + dFaultAnglePhN;
			}
		}

		/// <summary>
		/// This static list holds every fault type the step supports, and the constructor registers
		/// each of them in m_cTestFaults.
		/// </summary>
		private static readonly List<EFaultType> s_cTestFaultTypes = new List<EFaultType>() { EFaultType.AN, EFaultType.BN, EFaultType.CN, EFaultType.AB, EFaultType.BC, EFaultType.CA, EFaultType.ABC, EFaultType.ThreeI0, EFaultType.ThreeI2 };
	}
}
