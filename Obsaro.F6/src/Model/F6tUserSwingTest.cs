/*
 * Defines a user power swing test that expands its simulation points into ramp and fixed-impedance
 * segments, then plays them as sampled three-phase voltages and currents. GetSimulationPoints
 * turns each enabled PSBSimulationPoint into up to two segments with sample counts, and
 * GetSampleCount, FindMaxCurrentAndDuration and GenerateAllSignals all work from that list.
 * GetSourceVoltage scales the prefault voltage using the first stored point, and each sample
 * drives that source voltage through Zs plus the swing impedance. PSBSimulationPoint holds one
 * point's formula-backed settings, and its converters are assigned by AddSimulationPoint and again
 * by PostProcessDeserialization after loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.F6.Protocol;
using Obsaro.F6.Util;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Units;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// User-defined power swing test built from a list of simulation points.
    /// </summary>
    public class F6tUserSwingTest : F6tSwingTestBase
    {
        private FormulaHolderPriSec m_oPrefualtVoltagePhN = new FormulaHolderPriSec();

        private FormulaHolderPriSec m_oMaxTestCurrent = new FormulaHolderPriSec();

        private FormulaHolderTime m_oSimulationDuration = new FormulaHolderTime();

        /// <summary>
        /// Each stored point can become zero, one or two played segments, depending on its enabled
        /// flag, its delta impedance rate and its duration.
        /// </summary>
        private FormulaOwnerCollection<PSBSimulationPoint> m_cSimulationPoint = new FormulaOwnerCollection<PSBSimulationPoint>();

        /// <summary>
        /// One played segment: the target impedance Zp, the source impedance Zs, its sample count
        /// and, for ramps only, the impedance step added on each sample.
        /// </summary>
        internal class Point
        {
            public Complex ZP { get; set; }
            public Complex ZS { get; set; }
            public int iSamples { get; set; }
            public DoubleVector oDeltaZPerSample { get; set; } = new DoubleVector();
        };

        public override EPSTestStepType TestType
        {
            get { return EPSTestStepType.UserSwing; }
        }

        /// <summary>
        /// Gets or sets the PSB prefault voltage. 
        /// </summary>
        /// 
        [XmlElement("prefault-voltage-phn")]
        public FormulaHolderPriSec PrefaultVoltagePhN
        {
            get { return (m_oPrefualtVoltagePhN); }
            set { m_oPrefualtVoltagePhN = value;  }
        }

        /// <summary>
        /// Gets or sets the PSB max test current.. 
        /// </summary>
        /// 
        [XmlElement("max-test-current")]
        public FormulaHolderPriSec MaxTestCurrent
        {
            get { return (m_oMaxTestCurrent); }
            set { m_oMaxTestCurrent= value; }
        }

        /// <summary>
        /// Gets or sets the PPSB duration time. 
        /// </summary>
        /// 
        [XmlElement("simulation-duration")]
        public FormulaHolderTime SimulationDuration
        {
            get { return (m_oSimulationDuration); }
            // CopyFrom keeps the same holder object, so the instance SetContext reached stays in
            // place.
            set { m_oSimulationDuration.CopyFrom(value); }
        }

        /// <summary>
        /// Gets the simulation points. 
        /// </summary>
        /// 
        [XmlArray("simulation-points")]
        [XmlArrayItem("simulation-point")]
        public FormulaOwnerCollection<PSBSimulationPoint> SimulationPoint
        {
            // Read-only, so on load XmlSerializer adds the deserialized points to this existing
            // collection.
            get { return (m_cSimulationPoint); }
        }

        /// <summary>
        /// Gives every formula holder, including each point in the collection, the test's formula
        /// context so their formulas can be evaluated.
        /// </summary>
        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, m_oPrefualtVoltagePhN, m_oMaxTestCurrent,
                                              m_oSimulationDuration, m_cSimulationPoint);
        }

        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            base.InitializeNewTest(oRelay, oCloneTest);
            // No impedance function is passed, so the prefault voltage defaults to the relay's
            // rated line-to-neutral voltage.
            SetDefaultValues(oRelay, null);
        }

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);
            foreach (PSBSimulationPoint oPoint in SimulationPoint)
            {
                // Converters is internal and has no XML attribute, so XmlSerializer never restores
                // it and each loaded point must get it here.
                oPoint.Converters = Converters;
            }
        }

        /// <summary>
        /// Recomputes the derived MaxTestCurrent and SimulationDuration from the current points at
        /// the instrument sample rate, and leaves both untouched when the list is empty.
        /// </summary>
        public void FindMaxCurrentAndDuration()
        {
            int iTotalSamples;

            if (SimulationPoint.Count > 0)
            {
                List<Point> cPoints = GetSimulationPoints(InstrumentSampleRate);
                double dVoltage = GetSourceVoltage();
                MaxTestCurrent.CurrentValue = GetMaxCurrent(dVoltage, cPoints);

                iTotalSamples = 0;
                for (int i = 0; i < cPoints.Count; i++)
                {
                    iTotalSamples += cPoints[i].iSamples;
                }

                // Duration is total samples over the sample rate: for example, 2000 samples at
                // 4000 samples per second give 0.5 s.
                SimulationDuration.SetCurrentValueInUnits(((double)iTotalSamples / InstrumentSampleRate), EDisplayUnitsTime.Seconds);
            }
        }

        public void RemoveSimulationPointAt(int ixPos)
        {
            SimulationPoint.RemoveAt(ixPos);
        }

        public void RemoveSimulationPoints()
        {
            SimulationPoint.Clear();
        }

        /// <summary>
        /// Appends a forward load point at Zp = dX + jY, using the test's positive-sequence
        /// impedance as Zs and a rate of zero, so it never produces a ramp segment.
        /// </summary>
        public void AddSimulationPoint(double dX, double dY)
        {
            PSBSimulationPoint oSimPoint = new PSBSimulationPoint();
            oSimPoint.Enabled.CurrentValue = true;
            oSimPoint.SimType = ESimulationPointType.Load;
            oSimPoint.Direction = ESimulationPointDirection.Forward;
            oSimPoint.ImpedanceZp.SetCurrentValueAndClearFormula(EVectorMode.Cartesian, dX, dY);
            oSimPoint.ImpedanceZs = PositiveSequenceImpedance;
            oSimPoint.KFactorKs = KNL;
            oSimPoint.DeltaImpedanceRate.CurrentValue = 0.0;
            oSimPoint.Converters = Converters;

            if (SimulationPoint.Count == 0)
            {
                // Only the first point gets an explicit 0.5 s duration; later points keep whatever
                // default Duration holds, and a zero duration produces no fixed segment.
                oSimPoint.Duration.SetCurrentValueInUnits(0.5, EDisplayUnitsTime.Seconds);
                oSimPoint.Remarks = SR.F6TSwing_Initialload;

            }
            SimulationPoint.Add(oSimPoint);
        }

        public override void SetDefaultValues(Relay oRelay, RelayFunctionImpedance oFunction)
        {
            base.SetDefaultValues(oRelay, oFunction);

            // An impedance function, when given, takes precedence over the relay's rated voltage,
            // and the formula name is set alongside the value.
            if (oFunction != null)
            {
                PrefaultVoltagePhN.CurrentValue = oFunction.NominalVoltagePhN.CurrentValue;
                PrefaultVoltagePhN.InvariantFormula = "VnPhN_Z";
            }
            else
            {
                PrefaultVoltagePhN.CurrentValue = oRelay.NominalLineNeutralVoltage;
                PrefaultVoltagePhN.InvariantFormula = "RatedLNVoltage";
            }       
        }

        /// <summary>
        /// Returns the sum of all segment sample counts, or 0 when there are no points or none is
        /// enabled.
        /// </summary>
        protected override int GetSampleCount(uint iSampleRate)
        {
            List<Point> cOutputPoints;
            int iSamples = 0;
            int iTotalSamples;

            if (SimulationPoint.Count > 0)
            {
                cOutputPoints = GetSimulationPoints(iSampleRate);
                iTotalSamples = 0;
                for (int i = 0; i < cOutputPoints.Count; i++)
                {
                    iTotalSamples += cOutputPoints[i].iSamples;
                }
                iSamples = iTotalSamples;
            }
            return iSamples;
        }

        /// <summary>
        /// Returns null on success, or a localized message when there are no points.
        /// </summary>
        protected override string GenerateAllSignals(uint iSampleRate)
        {
            int iTotalSamples = 0;
            double dVolatge;
            double dFrequency;
            double dSqrt2 = Math.Sqrt(2);
            Complex oVector, oZFault;
            Complex oFaultCurrent, oFaultVoltage;
            List<Point> cPoints;

            if (SimulationPoint.Count == 0)
            {
                return SR.F6TSwing_NoPoints;
            }

            // Angular frequency in radians per second, 2π times the relay's nominal frequency.
            double PI3 = 2.0 * Math.PI * Relay.NominalFrequency.CurrentValue;

            cPoints = GetSimulationPoints(iSampleRate);
            dVolatge = GetSourceVoltage();

            iTotalSamples = 0;
            // Called once before the loop, ahead of any sample being appended to m_oSamples.
            InitializeObject();

            for (int ixPoint = 0; ixPoint < cPoints.Count; ixPoint++)
            {
                Complex oZSource = cPoints[ixPoint].ZS;
                Complex oDeltaImpedancePerSample = Complex.FromPolarDeg(0.0, 0.0);

                // A Zp of zero fails this test, so the swing impedance stays 0 and the full
                // source voltage drives Zs alone.
                if ((cPoints[ixPoint].ZP.cartesian.dX != 0) || (cPoints[ixPoint].ZP.cartesian.dY != 0))
                {
                    oDeltaImpedancePerSample = cPoints[ixPoint].ZP;
                }

                // Ramp segments carry a non-zero step and start from the previous segment's Zp.
                // Segments are accumulated in order, so the first segment must not be a ramp. A
                // step with both components zero fails this test, so that segment is played as a
                // fixed impedance.
                if ((cPoints[ixPoint].oDeltaZPerSample.Real != 0) || (cPoints[ixPoint].oDeltaZPerSample.Imaginary != 0))
                {
                    oDeltaImpedancePerSample = cPoints[ixPoint - 1].ZP;
                }

                // The index i runs over the global sample position, so the phase angle keeps
                // advancing across segments with no jump at segment boundaries.
                for (int i = iTotalSamples; i < iTotalSamples + cPoints[ixPoint].iSamples; i++)
                {
                    if ((cPoints[ixPoint].oDeltaZPerSample.Real != 0) || (cPoints[ixPoint].oDeltaZPerSample.Imaginary != 0))
                    {
                        // The step is added before the sample is computed, so the first sample is
                        // already one step in and the last lands on this segment's Zp: for
                        // example, a ramp of 5 Ω at 90° over 100 samples adds 0.05 Ω at 90° each
                        // time, moving 10 Ω to 10 + j5 Ω.
                        oDeltaImpedancePerSample += Complex.FromPolarDeg(cPoints[ixPoint].oDeltaZPerSample.Magnitude, cPoints[ixPoint].oDeltaZPerSample.Angle);
                    }

                    // The loop impedance is the source impedance in series with the current swing
                    // impedance.
                    oZFault = oZSource + oDeltaImpedancePerSample;

                    dFrequency = (PI3 * i) / iSampleRate;
                    // A phasor of fixed source magnitude rotating by the sample's phase angle.
                    oVector = Complex.FromPolarRad(dVolatge, dFrequency);
                    oFaultCurrent = oVector / oZFault;
                    // The relay-side voltage is the source minus the drop across Zs, which equals
                    // the current times the swing impedance.
                    oFaultVoltage = oVector - oFaultCurrent * oZSource;
                    // Scales both phasors by √2, from RMS to peak values.
                    oFaultCurrent *= dSqrt2;
                    oFaultVoltage *= dSqrt2;

                    // Phase A is the sampled sine of the phasor; phases B and C use the same
                    // magnitude shifted by −120° and +120°.
                    m_oSamples.Voltage[0].Add(oFaultVoltage.Magnitude * Math.Sin(oFaultVoltage.AngleDeg * RAD));
                    m_oSamples.Voltage[1].Add(oFaultVoltage.Magnitude * Math.Sin((oFaultVoltage.AngleDeg + -120) * RAD));
                    m_oSamples.Voltage[2].Add(oFaultVoltage.Magnitude * Math.Sin((oFaultVoltage.AngleDeg + 120) * RAD));

                    m_oSamples.Current[0].Add(oFaultCurrent.Magnitude * Math.Sin(oFaultCurrent.AngleDeg * RAD));
                    m_oSamples.Current[1].Add(oFaultCurrent.Magnitude * Math.Sin((oFaultCurrent.AngleDeg + -120) * RAD));
                    m_oSamples.Current[2].Add(oFaultCurrent.Magnitude * Math.Sin((oFaultCurrent.AngleDeg + 120) * RAD));

                }
                // Advances the global sample offset so the next segment continues where this one
                // ended.
                iTotalSamples += cPoints[ixPoint].iSamples;
            }

            return null;
        }

        /// <summary>
        /// Expands enabled points in list order: a non-zero rate adds a ramp segment from the
        /// previous segment's Zp, then a non-zero duration adds a fixed segment holding this
        /// point's Zp.
        /// </summary>
        private List<Point> GetSimulationPoints(uint iSampleRate)
        {
            int iSamples;
            Complex oDeltaImpedance = Complex.FromPolarDeg(0.0, 0.0);
            Complex oImpedance;
            double dTimePerSecond = TimeUnitsConverter.Instance.UnitsFactor(EDisplayUnitsTime.Seconds);
            List<Point> cPoints = new List<Point>();

            for (int i = 0; i < SimulationPoint.Count; i++)
            {
                if (SimulationPoint[i].Enabled.CurrentValue == true)
                {
                    if (SimulationPoint[i].DeltaImpedanceRate.CurrentValue != 0)
                    {
                        Point oPoint = new Point();

                        oPoint.ZP = SimulationPoint[i].ImpedanceZp.ComplexValue;
                        oPoint.ZS = SimulationPoint[i].ImpedanceZs.ComplexValue;

                        // A ramp starts from the previous segment's Zp. With no previous segment
                        // it starts at this point's Zp, so the step is zero.
                        oImpedance = (cPoints.Count > 0) ? cPoints[cPoints.Count - 1].ZP : oPoint.ZP;
                        oDeltaImpedance = oPoint.ZP - oImpedance;

                        // Samples = |ΔZ| / rate, converted to seconds and multiplied by the sample
                        // rate; Convert.ToInt32 rounds to the nearest integer, with halves going
                        // to the even one.
                        iSamples = Convert.ToInt32((oDeltaImpedance.Magnitude / SimulationPoint[i].DeltaImpedanceRate.CurrentValue) * dTimePerSecond * iSampleRate);

                        // For an integer this holds when the count is zero or negative, such as a
                        // zero-length step; one sample keeps the division below defined.
                        if (iSamples < 0.01)
                        {
                            iSamples = 1;
                        }

                        oPoint.iSamples = iSamples;
                        // The step magnitude is the total change spread evenly over the samples,
                        // in the direction of ΔZ.
                        oPoint.oDeltaZPerSample.Magnitude = oDeltaImpedance.Magnitude / iSamples;
                        oPoint.oDeltaZPerSample.Angle = oDeltaImpedance.AngleDeg;

                        cPoints.Add(oPoint);

                    }
                    if (SimulationPoint[i].Duration.CurrentValue != 0)
                    {
                        Point oPoint = new Point();

                        oPoint.ZP = SimulationPoint[i].ImpedanceZp.ComplexValue;
                        oPoint.ZS = SimulationPoint[i].ImpedanceZs.ComplexValue;
                        // For example, a 0.5 s duration at 4000 samples per second gives 2000
                        // samples.
                        iSamples = oPoint.iSamples = Convert.ToInt32(SimulationPoint[i].Duration.CurrentValueInSeconds * iSampleRate);

                        cPoints.Add(oPoint);
                    }
                }
            }

            return cPoints;
        }

        /// <summary>
        /// Returns the source magnitude |Vprefault| × |1 + Zs/Zp| from the first stored point,
        /// whether or not it is enabled. This makes the relay-side voltage V·Zp/(Zs + Zp) match the
        /// prefault voltage at that point: for Zs = 2 Ω and Zp = 8 Ω the fraction is 0.25, so the
        /// source is 1.25 × Vprefault.
        /// </summary>
        private double GetSourceVoltage()
        {
            Complex oZSource, oZLoad;
            Complex oFraction, oNum;
            double dFractionMagnitude;
            double dSourceVoltage;

            oZSource = SimulationPoint[0].ImpedanceZs.ComplexValue;
            oZLoad = SimulationPoint[0].ImpedanceZp.ComplexValue;
            oFraction = oZSource / oZLoad;

            oNum = oFraction;

            // The magnitude of 1 + Zs/Zp, computed from its Cartesian parts.
            dFractionMagnitude = Math.Sqrt(Math.Pow((1 + oNum.cartesian.dX), 2) + Math.Pow(oNum.cartesian.dY, 2));

            dSourceVoltage = PrefaultVoltagePhN.CurrentValue * dFractionMagnitude;

            return dSourceVoltage;
        }

        /// <summary>
        /// Returns the largest source voltage / |Zp + Zs| over all segments, evaluated at each
        /// segment's Zp only; it is 0.0 for an empty list.
        /// </summary>
        private double GetMaxCurrent(double dVolatge, List<Point> cPoints)
        {
            double dMaxCurrent = 0.0;


            for (int i = 0; i < cPoints.Count; i++)
            {
                Complex oTemp = cPoints[i].ZP + cPoints[i].ZS;
                dMaxCurrent = Math.Max(dMaxCurrent, dVolatge / oTemp.Magnitude);
            }

            return dMaxCurrent;
        }
    }

    /// <summary>
    /// A single point of a user-defined power swing simulation.
    /// </summary>
    public class PSBSimulationPoint : IFormulaOwner
    {
        private string m_sRemarks;
        private ESimulationPointDirection eDirection;
        private ESimulationPointType eSimType;
        private VectorFormulaImpedance m_oImpedanceZp = new VectorFormulaImpedance("Zp");
        private VectorFormulaImpedance m_oImpedanceZs = new VectorFormulaImpedance("Zs");
        private VectorFormulaImpedance m_oKFactorKs = new VectorFormulaImpedance("Ks");
        private FormulaHolderTime m_oDuration = new FormulaHolderTime();
        private FormulaHolder<double> m_oKsMagnitude = new FormulaHolder<double>();
        private FormulaHolder<double> m_oKsAngle = new FormulaHolder<double>();
        private FormulaHolder<double> m_oDeltaImpedanceRate = new FormulaHolder<double>();
        private FormulaHolder<bool> m_oEnabled = new FormulaHolder<bool>();

        /// <summary>
        /// Write-only: Zp and Zs get the impedance converter and Ks the unitless one; a null value
        /// would throw when its members are read.
        /// </summary>
        internal CombinedConverters Converters
        {
            set
            {
                m_oImpedanceZp.PSConverter = value.ImpedanceConverter;
                m_oImpedanceZs.PSConverter = value.ImpedanceConverter;
                m_oKFactorKs.PSConverter = value.UnitlessConverter;
            }
        }
        /// <summary>
        /// /// Gets or sets the type of the simulation point.
        /// </summary>
        [XmlAttribute("type")]
        public ESimulationPointType SimType 
        {
            get { return (eSimType); }
            set { eSimType = value;  }
        }

        /// <summary>
        /// /// Gets or sets the simulation direction.
        /// </summary>
        [XmlAttribute("direction")]
        public ESimulationPointDirection Direction
        {
            get { return (eDirection); }
            set { eDirection = value; }
        }

        /// <summary>
        /// /// Gets or sets the simulation impedance.
        /// </summary>
        [XmlElement("impedance")]
        public VectorFormulaImpedance ImpedanceZp
        { 
            get { return (m_oImpedanceZp); } 
            set { m_oImpedanceZp = value;  }
        }

        /// <summary>
        /// /// Gets or sets the simulation source impedance.
        /// </summary>
        [XmlElement("source-impedance")]
        public VectorFormulaImpedance ImpedanceZs
        {
            get { return (m_oImpedanceZs); }
            set { m_oImpedanceZs = value; }
        }

        /// <summary>
        /// /// Gets or sets the simulation K factor.
        /// </summary>
        public VectorFormulaImpedance KFactorKs
        {
            get { return (m_oKFactorKs); }
            set { m_oKFactorKs = value; }
        }

        /// <summary>
        /// /// Gets or sets the simulation delta impedance rate.
        /// </summary>
        [XmlElement("delta-Impedance-rate")]
        public FormulaHolder<double> DeltaImpedanceRate
        {
            get { return (m_oDeltaImpedanceRate); }
            set { m_oDeltaImpedanceRate.CopyFrom(value); } 
        }

        /// <summary>
        /// /// Gets or sets the simulation duration.
        /// </summary>
        [XmlElement("duration")]
        public FormulaHolderTime Duration
        {
            get { return (m_oDuration); }
            set { m_oDuration.CopyFrom(value); } 
        }

        /// <summary>
        /// /// Gets or sets the enabled flag.
        /// </summary>
        [XmlElement("enabled")]
        public FormulaHolder<bool> Enabled
        {
            get { return (m_oEnabled); }
            set { m_oEnabled.CopyFrom(value); } 
        }

        /// <summary>
        /// /// Gets or sets the remarks field.
        /// </summary>
        [XmlAttribute("remarks")]
        public String Remarks 
        { 
            get { return (m_sRemarks); }
            set { m_sRemarks = value; } 
        }

        /// <summary>
        /// Passes the context to the impedances, rate, duration and enabled flag that
        /// GetSimulationPoints reads.
        /// </summary>
        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, m_oImpedanceZp, m_oImpedanceZs,m_oKFactorKs, 
                                              m_oDeltaImpedanceRate, m_oDuration, Enabled);
        }
    }
}
