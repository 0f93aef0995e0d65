/*
 * Models the PMU test types as objects holding formula-backed parameters, turns those parameters
 * into lists of test points, and generates the synthetic sampled waveforms and expected values for
 * each point. Each test class registers its parameters through an InitializeParameters override
 * that calls the base first and then AppendPmuParameter, and its PointsList builds a
 * BasicTestPointList from the parameters' current values. PMUWaveformParametersSimple takes a test
 * type and a point list and maps simulated time onto a point: a pretest period first, then
 * TestTime seconds per point. For that time it yields the expected unit phasor, frequency
 * deviation and ROCOF. PMUWaveformProvider scales the phasor to the nominal amplitude and converts
 * its real part into 16-bit samples normalized by TestMaximum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.PMU;
using Obsaro.FormulaEngine;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
	//Supports PMU Tests with high/low range constraint.
    public class PmuRangeTestBase : PmuTestBase
    {
        /// <summary>
        /// Holds the range constraint. InitializeRanges recomputes range and step count only while
        /// this is C37dot118; any other value keeps whatever range and count were set.
        /// </summary>
        protected EPmuParmConstraint m_eRangeConstraint;
		[XmlAttribute("range-constraint")]
		public EPmuParmConstraint RangeConstraint
		{
			get { return m_eRangeConstraint; }
			set { m_eRangeConstraint = value; }
		}

		
		protected Range m_oRange = new Range();
		[XmlElement("test-range")]
		public Range Range
		{
			get { return m_oRange; }
			// The assignment goes through FormulaContextSupport.UpdateProperty with this test's
			// formula context instead of being stored directly.
			set { FormulaContextSupport.UpdateProperty(ref m_oRange, value, m_oContext); }
		}

		protected FormulaHolder<int> m_oStep = new FormulaHolder<int>("StepCount", "");
		[XmlElement("step-count")]
		public FormulaHolder<int> StepCount
		{
			get { return m_oStep; }
			// Copies into the existing holder rather than replacing it, so the object already
			// registered through AppendPmuParameter stays the live one.
			set { m_oStep.CopyFrom(value); }
		}

		/// <summary>
		/// Minimum and Maximum reach into the Range object; they are ignored by XML serialization
		/// because Range is already written as the test-range element.
		/// </summary>
		[XmlIgnore]
		public FormulaHolder<double> Minimum
		{
			get { return m_oRange.Minimum; }
			set { m_oRange.Minimum = value; }
		}

		[XmlIgnore]
		public FormulaHolder<double> Maximum
		{
			get { return m_oRange.Maximum; }
			set { m_oRange.Maximum = value; }
		}

		/// <summary>
		/// Defaults the constraint, lets the base register its parameters first, and then appends
		/// Minimum, Maximum and StepCount. The units are copied onto both range bounds last, taken
		/// from PmuParamUnits.
		/// </summary>
		protected override void InitializeParameters()
        {
            m_eRangeConstraint = EPmuParmConstraint.C37dot118;
			m_oRange.Minimum.CurrentValue = double.MinValue;
			m_oRange.Minimum.CurrentValue = double.MinValue;

			base.InitializeParameters();
            // The labels come from the virtual GetRangeLoHiText, so subclasses supply their own
            // pair. Index 0 is the low label and index 1 the high label.
            string[] asLoHi = GetRangeLoHiText();
            AppendPmuParameter(m_oRange.Minimum, "Minimum", asLoHi[ 0 ]);
            AppendPmuParameter(m_oRange.Maximum, "Maximum", asLoHi[ 1 ]);
			AppendPmuParameter(m_oStep, "StepCount", SR.PmuParm_StepCount);

			string sUnits = PmuParamUnits;
			m_oRange.Minimum.Units = sUnits;
			m_oRange.Maximum.Units = sUnits;
        }

        public PmuRangeTestBase()
        {
        }

        public PmuRangeTestBase(EPmuTest eTest, double dfResponseTime)
            : base(eTest, dfResponseTime)
        {
        }

		public override TestPointList PointsList
		{
			// A new list is built on every get from the current values. For example, 10 to 200
			// with a step count of 20 gives points 10 apart.
			get { return new BasicTestPointList(Range.Minimum.CurrentValue, Range.Maximum.CurrentValue, StepCount.CurrentValue); }
		}

        /// <summary>
        /// Chooses the low/high label pair by test type; any type not listed here gets null.
        /// </summary>
        protected override string[] GetRangeLoHiText()
        {
            switch (PmuTestType)
            {
                case EPmuTest.SSSteppedPhase:
                    return new string[] { SR.PmuParm_PhLo, SR.PmuParm_PhHi };
                case EPmuTest.SSCurrent:
                    return new string[] { SR.PmuParm_ILo, SR.PmuParm_IHi };
                case EPmuTest.SSVoltage:
                    return new string[] { SR.PmuParm_VLo, SR.PmuParm_VHi };
                case EPmuTest.SSFrequency:
                    return new string[] { SR.PmuParm_FLo, SR.PmuParm_FHi };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Derives the default minimum, maximum and step count from the device class and data rate,
        /// but only under the C37dot118 constraint. A test type with no case here ends up with 0, 0
        /// and a count of 0.
        /// </summary>
        internal void InitializeRanges(EPmuDeviceClass eClass, double dDataRate)
        {
            if (m_eRangeConstraint != EPmuParmConstraint.C37dot118)
            {
                return;
            }

            double dMin = 0.0;
            double dMax = 0.0;
            int iCount = 0;
            switch (PmuTestType)
            {
                case EPmuTest.SSFrequency:
                    // Class P or a rate below 10 gives 2. A rate of 25 or more gives 5, and
                    // anything between gives rate/5; for example, 20 gives 4.
                    dMax =( eClass == EPmuDeviceClass.P || dDataRate < 10.0 ? 2.0
                        : dDataRate >= 25.0 ? 5.0
                        : dDataRate / 5.0
                        );
                    dMin = -dMax;
                    // The count produces half-unit spacing over the symmetric span. For example, a
                    // maximum of 5 gives a span of 10 and 2*10+1 = 21 points.
                    iCount = 2 * (int)Math.Ceiling(dMax - dMin) + 1;
                    break;
                case EPmuTest.SSVoltage:
                    {
                        // Class P starts at 80, giving ceil(40/10)+1 = 5 points. Other classes
                        // start at 10, giving ceil(110/10)+1 = 12 points, 10 apart.
                        dMin = eClass == EPmuDeviceClass.P ? 80 : 10;
                        dMax = 120.0;
                        iCount = (int)Math.Ceiling((dMax - dMin) / 10.0) + 1;
                        break;
                    }
                case EPmuTest.SSCurrent:
                    // Ten to 200 in 20 points gives a step of 10.
                    dMin = 10.0;
                    dMax = 200.0;
                    iCount = 20;
                    break;
                case EPmuTest.SSSteppedPhase:
                    // Minus 180 to 180 in 19 points gives a step of 20; FillTestPhasor treats
                    // these values as degrees.
                    dMin = -180.0;
                    dMax = 180.0;
                    iCount = 19;
                    break;
                case EPmuTest.HarmonicDistortion:
                    // Forty-nine points from 2 to 50 step by 1; FillTestPhasor multiplies each
                    // value by the nominal frequency.
                    dMin = 2;
                    dMax = 50;
                    iCount = 49;
                    break;
                case EPmuTest.OutOfBand:
                    dMin = 10;
                    // With a nominal frequency of 60 the span is 10 to 120, which gives
                    // ceil(110/5)+1 = 23 points, 5 apart. The count becomes 0 for class P or for
                    // rates below 10.
                    dMax = 2 * this.RelayNominalFrequency;
                    iCount = (int)Math.Ceiling((dMax - dMin) / 5.0) + 1;
					if (eClass == EPmuDeviceClass.P || dDataRate < 10.0)
						iCount = 0;
                    break;
                case EPmuTest.PhasePlusAmplitudeBandwidth:
                case EPmuTest.PhaseBandwidth:
                case EPmuTest.AmplitudeBandwidth:
                    dMin = 0.1;
                    // The upper limit is capped by the class. With class P at a rate of 30 it is
                    // min(3, 2) = 2, so the 1.9-wide span is covered in tenths.
                    dMax = eClass == EPmuDeviceClass.P ? Math.Min(dDataRate / 10.0, 2.0) : Math.Min(dDataRate / 5.0, 5.0);
                    iCount = (int)Math.Ceiling((dMax - dMin) * 10.0) + 1;
                    break;
            }
            // The step count is rewritten only when a bound changes or the computed count is zero.
            // If the recomputed range equals the stored one, a step count already set on the test
            // survives. The bounds themselves are assigned every time.
            if (dMin != Range.Minimum.CurrentValue || dMax != Range.Maximum.CurrentValue || iCount == 0)
                StepCount.CurrentValue = iCount;
            Range.Minimum.CurrentValue = dMin;
            Range.Maximum.CurrentValue = dMax;
        }
    }

    // Equipment Calibration & Workmanship
    // Supports Tests: C37.118.2-5.5.2, C37.118.2-5.5.4, C37.118.2-5.5.5
    public class PmuCalibrationTest : PmuRangeTestBase
    {
        public PmuCalibrationTest()
        {
        }

		/// <summary>
		/// Builds a single-point stepped-phase test at 90 degrees, with minimum and maximum equal
		/// and a step count of 1. Both constraints are set to Custom, so InitializeRanges leaves
		/// this range alone.
		/// </summary>
		public PmuCalibrationTest(double dfResponseTime)
			: base(EPmuTest.SSSteppedPhase, dfResponseTime)
		{
			PretestTime.CurrentValue = 2.0;
			ToleranceConstraint = EPmuParmConstraint.Custom;
			RangeConstraint = EPmuParmConstraint.Custom;
			TestTime.CurrentValue = 2.0;
			Minimum.CurrentValue = 90.0;
			Maximum.CurrentValue = 90.0;
			StepCount.CurrentValue = 1;
			Label = SR.PMU_CalibrationTest;
		}
    }

    // Supports Tests: C37.118.2-5.5.6
    public class PmuSmoothPhase : PmuTestBase
    {
        /// <summary>
        /// The frequency offset applied for the whole test, in frequency units.
        /// </summary>
        private FormulaHolder<double> m_oDeltaFreq = new FormulaHolder<double>("DeltaFreq", SR.EActionType_Freq_Units_SYMBOL);
        [XmlElement("delta-frequency")]
        public FormulaHolder<double> DeltaFreq
        {
            get { return m_oDeltaFreq; }
            set { m_oDeltaFreq.CopyFrom(value); }
        }

		protected override void InitializeParameters()
		{
			base.InitializeParameters();
			AppendPmuParameter(m_oDeltaFreq, "DeltaFreq", SR.PmuParm_DeltaFreq);
		}

		public PmuSmoothPhase()
        {
        }

        public PmuSmoothPhase(double dfResponseTime)
            : base(EPmuTest.SSSmoothPhase, dfResponseTime)
        {
        }

		/// <summary>
		/// A single point equal to DeltaFreq. For SSSmoothPhase, FillTestPhasor adds 2π·Δf·t, so
		/// the phasor rotates off nominal by that amount.
		/// </summary>
		public override TestPointList PointsList
		{
			get
			{
				double dfValue = m_oDeltaFreq.CurrentValue;
				return new BasicTestPointList(dfValue, dfValue, 1); ;
			}
		}
	}

    // Harmonic and out-of-band interference
    // Supports Test: C37.118.2-5.5.7
	public abstract class PmuInterference : PmuRangeTestBase
	{
		// Amount of harmonic interference added to primary signal
		// expressed as a percnetage
		protected FormulaHolder<double> m_oInterferencePercent = new FormulaHolder<double>("InterferencePercent", "%");
		/// <summary>
		/// Serialized as the interference-percent element. The setter copies into the existing
		/// holder.
		/// </summary>
		[XmlElement("interference-percent")]
		public FormulaHolder<double> InterferencePercent
		{
			get { return m_oInterferencePercent; }
			set { m_oInterferencePercent.CopyFrom(value); }
		}

		public PmuInterference()
		{
		}

        public PmuInterference(EPmuTest eTest, double dfResponseTime)
            : base(eTest, dfResponseTime)
        {
        }

		protected override void InitializeParameters()
		{
			base.InitializeParameters();
			AppendPmuParameter(m_oInterferencePercent, "InterferencePercent", SR.PmuParm_Interference);
		}
		/// <summary>
		/// Adds the interference percent to the waveform snapshot. TestScale adds percent/100 to
		/// the headroom, and FillTestPhasor uses it as the amplitude of the interfering tone.
		/// </summary>
		protected override PMUWaveformParametersBase GetBasicWaveformParameters()
		{
			PMUWaveformParametersBase oParameters = base.GetBasicWaveformParameters();
			oParameters.Interference = m_oInterferencePercent.CurrentValue;
			return oParameters;
		}
    }

	public class PmuHarmonicDistortion : PmuInterference
	{
		public PmuHarmonicDistortion()
		{
		}

        public PmuHarmonicDistortion(double dfResponseTime)
            : base(EPmuTest.HarmonicDistortion, dfResponseTime)
        {
        }

   		/// <summary>
   		/// Points for this test are harmonic orders, so it uses harmonic labels instead of the
   		/// per-type labels.
   		/// </summary>
   		protected override string[] GetRangeLoHiText()
		{
            return new string[] { SR.PmuParm_HarmLo, SR.PmuParm_HarmHi };
		}
	}

	public class PmuOutOfBand : PmuInterference
	{
		/// <summary>
		/// Points whose frequency lies within this distance of nominal are not evaluated.
		/// </summary>
		private FormulaHolder<double> m_oPassBand = new FormulaHolder<double>("PassBand", SR.EActionType_Freq_Units_SYMBOL);
		[XmlElement("pass-band")]
		public FormulaHolder<double> PassBand
		{
			get { return m_oPassBand; }
			set { m_oPassBand.CopyFrom(value); }
		}
	   
        public PmuOutOfBand()
        {
        }

        public PmuOutOfBand(double dfResponseTime)
            : base(EPmuTest.OutOfBand, dfResponseTime)
        {
        }

        protected override void InitializeParameters()
        {
            base.InitializeParameters();
            AppendPmuParameter(m_oPassBand, "PassBand", SR.PmuParm_Pass);
        }

        /// <summary>
        /// Index -1 is always evaluated. Any other point counts only when its frequency lies at
        /// least PassBand from nominal. For example, with a nominal of 60 and a pass band of 10, a
        /// point at 50 is evaluated and a point at 55 is not.
        /// </summary>
        public override bool IsEvaluated(int ixResult, TestRunPMU oTestRun)
        {
            if (ixResult == -1)
            {
                return true;
            }
            return Math.Abs(PointsList[ixResult] - RelayNominalFrequency)
                    >= m_oPassBand.CurrentValue;
        }

		public override TestPointList PointsList
		{
			get { return base.PointsList; }
		}

		protected override string[] GetRangeLoHiText()
		{
            return new string[] { SR.PmuParm_FLo, SR.PmuParm_FHi };
		}
	}

	/// <summary>
	/// Both modulation factors live in this shared base. Subclasses choose which of them to expose
	/// and serialize, but both are always passed to the waveform.
	/// </summary>
	public abstract class PmuMeasurementBandwidth : PmuRangeTestBase
	{
		// Modulation factors
		// Ksub(x) must be >0 or <1
		protected FormulaHolder<double> m_oAmpModulationFactor = new FormulaHolder<double>("AmpModFactor", "");
		protected FormulaHolder<double> m_oPhaseModulationFactor = new FormulaHolder<double>("PhaseModFactor", "");

		protected PmuMeasurementBandwidth()
		{
		}
		protected PmuMeasurementBandwidth(EPmuTest eTest, double dfResponseTime)
			: base(eTest, dfResponseTime)
		{
		}


		/// <summary>
		/// Attaches both factor holders to the formula context, including a factor the subclass
		/// does not expose.
		/// </summary>
		protected override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			FormulaContextSupport.SetContexts(oContext, m_oAmpModulationFactor, m_oPhaseModulationFactor);
		}

		protected override string[] GetRangeLoHiText()
		{
            return new string[] { SR.PmuParm_FLo, SR.PmuParm_FHi };
		}

		/// <summary>
		/// Copies both factors into the snapshot. FillTestPhasor uses the amplitude factor to
		/// modulate magnitude and the phase factor to modulate angle.
		/// </summary>
		protected override PMUWaveformParametersBase GetBasicWaveformParameters()
		{
			PMUWaveformParametersBase oParameters = base.GetBasicWaveformParameters();
			oParameters.AmpModFactor = m_oAmpModulationFactor.CurrentValue;
			oParameters.PhaseModFactor = m_oPhaseModulationFactor.CurrentValue;
			return oParameters;
		}
	}

    // Supports Test: C37.118.2-5.5.8
	public class PmuPhaseOnlyModulation : PmuMeasurementBandwidth
	{
		[XmlElement("phase-modulation-factor")]
		public FormulaHolder<double> PhaseModFactor
		{
			get { return m_oPhaseModulationFactor; }
			set { m_oPhaseModulationFactor.CopyFrom(value); }
		}

		public PmuPhaseOnlyModulation()
		{
		}

		/// <summary>
		/// Chains to the protected constructor so that PmuPhaseAmpModulation can reuse this class
		/// under a different test type.
		/// </summary>
		public PmuPhaseOnlyModulation(double dfResponseTime)
			: this(EPmuTest.PhaseBandwidth, dfResponseTime)
		{
		}

		protected PmuPhaseOnlyModulation(EPmuTest eTest, double dfResponseTime)
			: base(eTest, dfResponseTime)
		{
		}

		/// <summary>
		/// Appends the phase factor after the range parameters registered by the base.
		/// </summary>
		protected override void InitializeParameters()
		{
			base.InitializeParameters();
			AppendPmuParameter(m_oPhaseModulationFactor, "PhaseModFactor", SR.PmuParm_PhaseModFactor);
		}
	}

    // Supports Test: C37.118.2-5.5.9
	public class PmuAmpOnlyModulation : PmuMeasurementBandwidth
	{
		[XmlElement("amplitude-modulation-factor")]
		public FormulaHolder<double> AmpModFactor
		{
			get { return m_oAmpModulationFactor; }
			set { m_oAmpModulationFactor.CopyFrom(value); }
		}

		public PmuAmpOnlyModulation()
		{
		}

		/// <summary>
		/// Chains to the protected constructor with AmplitudeBandwidth as the test type.
		/// </summary>
		public PmuAmpOnlyModulation(double dfResponseTime)
			: this(EPmuTest.AmplitudeBandwidth, dfResponseTime)
		{
		}
		protected PmuAmpOnlyModulation(EPmuTest eTest, double dfResponseTime)
			: base(eTest, dfResponseTime)
		{
		}

		protected override void InitializeParameters()
		{
			base.InitializeParameters();
			AppendPmuParameter(m_oAmpModulationFactor, "AmpModFactor", SR.PmuParm_AmpModFactor);
		}
	}

    // Supports Test: C37.118.2-5.5.9
	public class PmuPhaseAmpModulation : PmuPhaseOnlyModulation
	{
		public PmuPhaseAmpModulation()
		{
		}

		/// <summary>
		/// Reuses the phase-only class under the PhasePlusAmplitudeBandwidth type.
		/// </summary>
		public PmuPhaseAmpModulation(double dfResponseTime)
			: base(EPmuTest.PhasePlusAmplitudeBandwidth, dfResponseTime)
		{
		}

		[XmlElement("amplitude-modulation-factor")]
		public FormulaHolder<double> AmpModFactor
		{
			get { return m_oAmpModulationFactor; }
			set { m_oAmpModulationFactor.CopyFrom(value); }
		}

		/// <summary>
		/// The base has already appended the phase factor, so this adds the amplitude factor after
		/// it.
		/// </summary>
		protected override void InitializeParameters()
		{
			base.InitializeParameters();
			AppendPmuParameter(m_oAmpModulationFactor, "AmpModFactor", SR.PmuParm_AmpModFactor);
		}
	}


    // Supports Test: C37.118.2-5.5.10
	public class PmuSystemFrequencyRamp : PmuTestBase
	{
		/// <summary>
		/// The ramp rate, in frequency units per second.
		/// </summary>
		private FormulaHolder<double> m_oRampRate = new FormulaHolder<double>("RampRate", SR.Units_PerSec(SR.EActionType_Freq_Units_SYMBOL));
		[XmlElement("ramp-rate-hz-per-sec")]
		public FormulaHolder<double> RampRate
		{
			get { return m_oRampRate; }
			set { m_oRampRate.CopyFrom(value); }
		}

		protected override void InitializeParameters()
		{
			base.InitializeParameters();
			AppendPmuParameter(m_oRampRate, "RampRate", SR.PmuParm_FreqRampRate);
		}

		public PmuSystemFrequencyRamp()
		{
		}

        public PmuSystemFrequencyRamp(double dfResponseTime)
            : base(EPmuTest.SystemFrequencyRamp, dfResponseTime)
        {
        }

		/// <summary>
		/// Two points, the negative and the positive rate; a rate of 1 gives -1 and +1.
		/// FillTestPhasor then ramps the frequency down and then up.
		/// </summary>
		public override TestPointList PointsList
		{
			get
			{
				double dfVal = m_oRampRate.CurrentValue;
				return new BasicTestPointList(-dfVal, dfVal, 2);
			}
		}
	}

    // Supports Test: C37.118.2-5.5.11
    public class PmuDynamicStep : PmuTestBase
    {
        public PmuDynamicStep()
        {
        }

        public PmuDynamicStep(EPmuTest eType, double dfResponseTime)
            : base(eType, dfResponseTime)
        {
        }
    }

	/// <summary>
	/// Holds a numeric snapshot of one test's settings. Subclasses turn a simulated time into the
	/// expected phasor and related quantities.
	/// </summary>
	public abstract class PMUWaveformParametersBase
	{
		protected double m_dNominalCurrent;
		protected double m_dNominalVoltage;
		protected double m_dNominalFrequency;
		protected double m_dResponseTime;
		protected double m_dTestTime;
		protected double m_dPretestTime;
		protected double m_dTimeShift;
		protected double m_dInterference;
		protected double m_dAmpModFactor;
		protected double m_dPhaseModFactor;

		public double NominalCurrent { get { return m_dNominalCurrent; } set { m_dNominalCurrent = value; } }
		public double NominalVoltage { get { return m_dNominalVoltage; } set { m_dNominalVoltage = value; } }
		public double NominalFrequency { get { return m_dNominalFrequency; } set { m_dNominalFrequency = value; } }
		public double ResponseTime_sec { get { return m_dResponseTime; } set { m_dResponseTime = value; } }
		public double TestTime_sec { get { return m_dTestTime; } set { m_dTestTime = value; } }
		public double PretestTime_sec { get { return m_dPretestTime; } set { m_dPretestTime = value; } }
		public double TimeShift_sec { get { return m_dTimeShift; } set { m_dTimeShift = value; } }
		public double Interference { get { return m_dInterference; } set { m_dInterference = value; } }
		public double AmpModFactor { get { return m_dAmpModFactor; } set { m_dAmpModFactor = value; } }
		public double PhaseModFactor { get { return m_dPhaseModFactor; } set { m_dPhaseModFactor = value; } }

		public abstract double TestDuration { get; }
		public abstract TestPointList PointList { get; }

		protected PMUWaveformParametersBase()
		{
		}

		public abstract double TestScale(bool bIsCurrent);

		public abstract double FillTestPhasor(PhasorPolar oPhasor, bool bIsCurrent, double dOffsetAngle, double dTime, double dShiftTime);

		/// <summary>
		/// Picks the nominal current or voltage according to the channel kind.
		/// </summary>
		public double NominalAmplitude(bool bIsCurrent)
		{
			return bIsCurrent ? m_dNominalCurrent : m_dNominalVoltage;
		}

		public abstract int ResultIndex(double dTime);

		/// <summary>
		/// By default there is no expected deviation or ROCOF; PMUWaveformParametersSimple
		/// overrides both.
		/// </summary>
		public virtual double GetExpectedFrequencyDeviation(double dTime, double dAdjustment)
		{
			return 0.0;
		}

		public virtual double GetExpectedROCOF(double dTime, double dAdjustment)
		{
			return 0.0;
		}
	}

	public class PMUWaveformParametersSimple : PMUWaveformParametersBase
	{
		private EPmuTest m_eTestType;
		private TestPointList m_oPoints;

		public PMUWaveformParametersSimple(EPmuTest eTestType, TestPointList oPoints)
		{
			m_eTestType = eTestType;
			m_oPoints = oPoints;
		}

		public override TestPointList PointList { get { return m_oPoints; } }

		/// <summary>
		/// Gives the peak multiple of nominal that a channel can reach. For SSCurrent on a current
		/// channel it is the largest point /100, so a maximum of 200 gives 2.0. Otherwise it is 1
		/// plus interference/100 plus the amplitude factor; for example, 10% and 0.1 give 1.2.
		/// </summary>
		public override double TestScale(bool bIsCurrent)
		{
			double dfScale = 1.0;
			switch (m_eTestType)
			{
				case EPmuTest.SSCurrent:
					if (!bIsCurrent)
						return 1.0;
					return m_oPoints.Max / 100.0;
				case EPmuTest.SSVoltage:
					if (bIsCurrent)
						return 1.0;
					return m_oPoints.Max / 100.0;
				default:
					dfScale += m_dInterference / 100.0;
					dfScale += m_dAmpModFactor;
					return dfScale;
			}
		}

		public override double TestDuration
		{
			// For example, a pretest of 2 s plus 19 points of 2 s each gives 40 s.
			get { return m_dPretestTime + PointList.Count * m_dTestTime; }
		}

		/// <summary>
		/// Returns the index of the result for a given simulated
		/// time. 0 means the first result. A negative or large value
		/// means that the time is not for a result.
		/// </summary>
		/// <param name="dTime">simulated time in sec</param>
		/// <returns>index of result to use or negative if n/a</returns>
		public override int ResultIndex(double dTime)
		{
			if (dTime < 0)  // During offline stable state
				return -2;

			if (dTime < m_dPretestTime)
				return -1; // In pretest transition
			// If test time is zero then all results are from one
			// point
			if (m_dTestTime == 0.0)
				return 0;

			// For example, with a pretest of 2 s and a test time of 5 s, time 13 gives (13-2)/5 =
			// index 2. There is no upper bound here; FillTestPhasor rejects indexes past the list.
			return (int)((dTime - m_dPretestTime) / m_dTestTime);
		}

		/// <summary>
		/// Fills an angle rotating phasor of unit length with the
		/// expected result at the given moment in the PMU test.
		/// </summary>
		/// <returns>interference to subtract from measurement</returns>
		public override double FillTestPhasor(PhasorPolar oPhasor, bool bIsCurrent, double dOffsetAngle,
			double dTime, double dShiftTime)
		{
			int ixResult = ResultIndex(dTime);
			// The base angle rotates at the nominal frequency, offset by the phase angle and
			// shifted by dShiftTime. Before and after the test points the phasor keeps unit
			// magnitude and this plain rotation.
			double dAngle = dOffsetAngle + 2.0 * Math.PI * m_dNominalFrequency * (dTime + dShiftTime);
			double dAmplitude = 1.0;
			double dInterference = 0.0;
			if (ixResult >= 0)
			{
				if (ixResult >= PointList.Count)
					throw new Exception("FillTestPhasor time overrun");
				// From here on, dTime is measured from the start of the current point.
				dTime -= m_dPretestTime;
				dTime -= ixResult * m_dTestTime;

				double dAmount = PointList[ixResult];
				switch (m_eTestType)
				{
					case EPmuTest.SSSteppedPhase:
						// Point values are in degrees and are converted to radians.
						dAngle += dAmount * Math.PI / 180.0;
						break;
					case EPmuTest.SSCurrent:
						if (!bIsCurrent)
							break;
						// The point is a percent of nominal, so 120 gives a magnitude of 1.2. The
						// other channel kind keeps a magnitude of 1.
						dAmplitude = dAmount / 100.0;
						break;
					case EPmuTest.SSVoltage:
						if (bIsCurrent)
							break;
						dAmplitude = dAmount / 100.0;
						break;
					case EPmuTest.SSFrequency:
					case EPmuTest.SSSmoothPhase:
						// Adding 2π·f·t shifts the rotation by the point's frequency offset.
						dAngle += 2.0 * Math.PI * dAmount * dTime;
						break;
					case EPmuTest.HarmonicDistortion:
					case EPmuTest.OutOfBand:
						// Harmonic points are orders, so order 3 at a nominal of 60 gives 180.
						// Out-of-band points are used as frequencies directly.
						double dFreq = dAmount;
						if (m_eTestType == EPmuTest.HarmonicDistortion)
						{
							dFreq *= m_dNominalFrequency;
						}
						// If frequency (dAmount) transitions across zero, then there
						// will be a jump in angle of 180 degrees at zero crossing.
						// This test is time and frequency shifted by the response time
						// (or -dShiftTime when negative). This shift does not compensate
						// for interference, which has a similar frequency on either side
						// of zero. The adjustment removes the discontinuity.
						dInterference = Math.Cos(dOffsetAngle + 2.0 * Math.PI * dFreq * (dTime + dShiftTime)
							- (dFreq / m_dNominalFrequency - 1.0) * Math.PI / 2.0) * m_dInterference / 100.0;
						break;
					case EPmuTest.PhasePlusAmplitudeBandwidth:
					case EPmuTest.PhaseBandwidth:
					case EPmuTest.AmplitudeBandwidth:
						// Modulates at the point's frequency: the magnitude becomes 1 + Ka·cos and
						// the angle is reduced by Kp·cos of the same argument.
						double dCos = 2.0 * Math.PI * dAmount * (dTime + dShiftTime);
						dAmplitude += m_dAmpModFactor * Math.Cos(dCos);
						dAngle -= m_dPhaseModFactor * Math.Cos(dCos);
						break;
					case EPmuTest.SystemFrequencyRamp:
						// Adding π·R·t² makes the frequency climb by R per second from the start
						// of the point.
						dAngle += Math.PI * dAmount * dTime * dTime;
						break;
				}
			}
			oPhasor.AngleValue = dAngle;
			oPhasor.MagnitudeValue = dAmplitude;
			return dInterference;
		}

		/// <summary>
		/// Time is taken from the start of the point minus dAdjustment. Outside the points the
		/// deviation is 0.
		/// </summary>
		public override double GetExpectedFrequencyDeviation(double dTime, double dAdjustment)
		{
			int ixResult = this.ResultIndex(dTime);
			if (ixResult < 0)
				return 0.0;

			dTime -= m_dPretestTime;
			dTime -= ixResult * m_dTestTime;
			dTime -= dAdjustment;
			switch (m_eTestType)
			{
				case EPmuTest.SSFrequency:
				case EPmuTest.SSSmoothPhase:
					// Steady and smooth-phase tests are offset by the point value itself.
					return PointList[ixResult];
				case EPmuTest.PhasePlusAmplitudeBandwidth:
				case EPmuTest.PhaseBandwidth:
				case EPmuTest.AmplitudeBandwidth:
					{
						double res = PointList[ixResult];
						// differentiate angle adjustment for modulation
						return m_dPhaseModFactor * res * Math.Sin(res * 2.0 * Math.PI * dTime);
					}
				// The ramp deviation grows linearly, R·t.
				case EPmuTest.SystemFrequencyRamp:
					return dTime * PointList[ixResult];
				default:
					return 0.0;
			}
		}

		/// <summary>
		/// This is the time derivative of the deviation: the ramp gives the constant rate R, and
		/// modulation gives 2π·Kp·f²·cos(2π·f·t).
		/// </summary>
		public override double GetExpectedROCOF(double dTime, double dAdjustment)
		{
			int ixResult = this.ResultIndex(dTime);
			if (ixResult < 0)
				return 0.0;

			dTime -= m_dPretestTime;
			dTime -= ixResult * m_dTestTime;
			dTime -= dAdjustment;
			switch (m_eTestType)
			{
				case EPmuTest.PhasePlusAmplitudeBandwidth:
				case EPmuTest.PhaseBandwidth:
				case EPmuTest.AmplitudeBandwidth:
					{
						double res = PointList[ixResult];
						return m_dPhaseModFactor * 2.0 * Math.PI * res * res * Math.Cos(res * 2.0 * Math.PI * dTime);
					}
				case EPmuTest.SystemFrequencyRamp:
					return PointList[ixResult];
				default:
					return 0.0;
			}
		}
	}

	public abstract class PMUWaveformParametersDynamicStep : PMUWaveformParametersBase
	{
		protected PMUWaveformParametersDynamicStep()
		{
		}
	}

	// Provides waveforms for voltage and current test channels for low level and calibration C37.118.1 PMU tests
	// Assumes one signal per channel and one global calculator. A PMU with calcuations from multiple signals would
	// require more complicated coodination.
	public class PMUWaveformProvider : IWaveformProvider
	{
		/// <summary>
		/// The snapshot shared by the provider; its TimeShift_sec is used as the shift for every
		/// sample.
		/// </summary>
		PMUWaveformParametersBase m_oParameters;
		bool m_bIsCurrent;
		int m_ixPhase;
		int[] m_aiPhaseAngles;
		double m_dCurrentLagAngle;
		double m_dSampleRate;
		/// <summary>
		/// A scratch phasor overwritten by each GetTestValue call.
		/// </summary>
		PhasorPolar m_oPhasor = new PhasorPolar();

		/// <summary>
		/// Instantiates a PMU waveform provider
		/// </summary>
		/// <param name="oParameters">test parameters</param>
		/// <param name="bIsCurrent">true if provider is for current channels</param>
		/// <param name="ixPhase">index of this channel</param>
		/// <param name="aiPhaseAngles">locations (degrees) of each phase starting with phase A</param>
		/// <param name="dCurrentLagAngle">lag (degrees) of current waveform with respect to voltage</param>
		/// <param name="dSampleRate">samples per sec</param>
		public PMUWaveformProvider(PMUWaveformParametersBase oParameters, bool bIsCurrent, int ixPhase,
			int [] aiPhaseAngles, double dCurrentLagAngle, double dSampleRate)
		{
			m_oParameters = oParameters;
			m_bIsCurrent = bIsCurrent;
			m_ixPhase = ixPhase;
			m_aiPhaseAngles = aiPhaseAngles;
			m_dCurrentLagAngle = dCurrentLagAngle;
			m_dSampleRate = dSampleRate;
		}

		/// <summary>
		/// Fills a polar phasor for a given moment in time
		/// </summary>
		/// <param name="oExpectedPhasor">phasor that will be filled</param>
		/// <param name="dTime">time</param>
		/// <param name="dShiftTime">shift (response) time</param>
		/// <returns>interference to subtract from measurement</returns>
		public double FillExpectedPhasor(PhasorPolar oExpectedPhasor, double dTime, double dShiftTime)
		{
			// find the angle of this phase plus or minus current relationship
			double dAngle = m_aiPhaseAngles[ m_ixPhase ];
			// The current lag is subtracted in degrees before conversion. For example, a phase at
			// 120 with a lag of 30 becomes 90 degrees, or π/2.
			if (m_bIsCurrent)
				dAngle -= m_dCurrentLagAngle;
			dAngle *= Math.PI / 180.0;
			double dInterference = m_oParameters.FillTestPhasor(oExpectedPhasor, m_bIsCurrent, dAngle, dTime, dShiftTime);

			// scale to actual signal levels
			double dAmplitude = m_oParameters.NominalAmplitude(m_bIsCurrent);
			// FillTestPhasor produced a unit-scale magnitude. The magnitude and the interference
			// are both multiplied by the nominal amplitude so they share the same scale.
			oExpectedPhasor.MagnitudeValue *= dAmplitude;
			return dInterference * dAmplitude;
		}

		#region IWaveformProvider Members
		/// <summary>
		/// These interface members carry no type name, channel or units label here and return null.
		/// </summary>
		public string Type
		{
			get { return null; }
		}

		public ChannelBase AsChannelBase
		{
			get { return null; }
		}

		public double TestMaximum
		{
			// Equals √2 times the nominal amplitude times TestScale. For example, a nominal of 100
			// with a scale of 1.2 gives about 169.7. GetTestValue uses this value as full scale.
			get { return Math.Sqrt(2.0) * this.m_oParameters.NominalAmplitude(this.m_bIsCurrent) * this.m_oParameters.TestScale(this.m_bIsCurrent); }
		}

		public string UnitsLabel
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the test value for the given sample
		/// </summary>
		/// <param name="ixSample">sample number for which value is requested</param>
		/// <returns>test data</returns>
		public short GetTestValue(int ixSample)
		{
			// Time of this sample in seconds
			double dTime = ixSample / m_dSampleRate;

			double dInterference = FillExpectedPhasor(m_oPhasor, dTime, m_oParameters.TimeShift_sec);
			// Sum fundamental with interferences.
			// There might some time be some out-of-band interference as well, but it wouldn't
			// make sense for a practical PMU not to filter this somehow before sampling.
			double dSum = m_oPhasor.Real + dInterference;

			// The real part plus the interference is scaled so that TestMaximum maps to
			// short.MaxValue. At a scale of 1, a real part equal to the nominal amplitude reaches
			// 32767.
			return (short)Math.Round(short.MaxValue * dSum * Math.Sqrt(2.0) / TestMaximum);
		}
		#endregion
	}

	/// <summary>
	/// An indexed point list that is also its own enumerator. The single cursor starts at -1, so
	/// the list must be Reset before it is walked again.
	/// </summary>
	public abstract class TestPointList : IEnumerator<double>
	{
		private int m_ixCurrent = -1;

		public double Current
		{
			get
			{
				// Reading Current before MoveNext or after the end throws
				// InvalidOperationException.
				if (m_ixCurrent < 0 || m_ixCurrent >= Count)
					throw new InvalidOperationException();
				return this[ m_ixCurrent ];
			}
		}

		public abstract double this[int i] { get; }

		public abstract int Count { get; }

		public abstract double Max { get; }

		public void Dispose()
		{
		}

		/// <summary>
		/// Gets a format string appropriate for displaying some point normally as in
		/// "87.2 Hz" and assuring that points that are very close together will be
		/// distinguisable, such as "86.66 Hz", "86.67 Hz", "86.68 Hz" instead
		/// of "86.7 Hz", "86.7 Hz", "86.7 Hz" when towards the end of a test.
		/// </summary>
		/// <param name="ixPoint">point number</param>
		/// <returns>format string appropriate for showing this test point</returns>
		public abstract string GetFormat(int ixPoint);

		object System.Collections.IEnumerator.Current { get { return Current; } }

		/// <summary>
		/// Advances only while another point exists, and leaves the cursor on the last point once
		/// the end is reached.
		/// </summary>
		public bool MoveNext()
		{
			if (m_ixCurrent + 1 >= Count)
				return false;
			++m_ixCurrent;
			return true;
		}

		public void Reset()
		{
			m_ixCurrent = -1;
		}
	}

	/// <summary>
	/// Provides a list of test points with independent transient
	/// frequency and discontinuity
	/// </summary>
	public class BasicTestPointList : TestPointList
	{
		private double m_dStart;
		private double m_dEnd;
		private double m_dStep;
		private int m_icDecimals;
		private int m_iCount;

		/// <summary>
		/// Spreads icSteps points evenly from dStart to dEnd; the display decimals are 1 -
		/// (int)log10(step), with a minimum of 0. For example, a step of 0.5 gives 1 decimal and a
		/// step of 20 gives 0.
		/// </summary>
		public BasicTestPointList(double dStart, double dEnd, int icSteps)
		{
			m_dStart = dStart;
			m_dEnd = dEnd;
			double dfSpan = m_dEnd - m_dStart;
			if (icSteps <= 1)
			{
				m_dStep = 0.0;
				m_icDecimals = 0;
			}
			else
			{
				m_dStep = dfSpan / (icSteps - 1);
				m_icDecimals = 1 - (int)Math.Log10(m_dStep);
				if (m_icDecimals < 0)
					m_icDecimals = 0;
			}
			// A step count of 0 gives no points. A positive step gives ceil(span/step)+1, so 10 to
			// 200 in 20 gives 19+1 = 20. A zero step with differing ends, which covers a single
			// step or a descending range, gives 2. Equal ends with a positive count give 1.
			if (icSteps == 0)
			{
				m_iCount = 0;
			}
			else if (m_dStep > 0.0)
			{
				m_iCount = (int)Math.Ceiling(dfSpan / m_dStep) + 1;
			}
			else if (dfSpan != 0.0)
			{
				m_iCount = 2;
			}
			else if (icSteps > 0)
			{
				m_iCount = 1;
			}
		}

		public override double this[int i]
		{
			get
			{
				// A negative index returns double.MinValue instead of throwing.
				if (i < 0)
					return double.MinValue;
				double dfValue = m_dStart + i * m_dStep;
				// Values past the end, and every value when the step is 0, snap to dEnd. Only
				// interior points are rounded. For example, -5 to 5 in 21 points gives -3.5 at
				// index 3.
				if (dfValue > m_dEnd || m_dStep == 0.0)
					dfValue = m_dEnd;
				if (i == 0 || i == m_iCount - 1)
					return dfValue;
				return Math.Round(dfValue, m_icDecimals);
			}
		}

		public override string GetFormat(int ixPoint)
		{
			// The end points show up to five decimals. Interior points use the fixed decimal count
			// computed in the constructor.
			if (ixPoint == 0 || ixPoint == m_iCount - 1)
				return "0.#####";
			// Use the number of decimals for this test (constant).
			return ("0." + new string('0', m_icDecimals));
		}

		public override int Count
		{
			get { return m_iCount; }
		}

		public override double Max
		{
			// Returns the larger end point, which TestScale divides by 100 for steady current and
			// voltage tests.
			get { return Math.Max(m_dStart, m_dEnd); }
		}
	}
}
