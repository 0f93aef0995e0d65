using System;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.Calculators
{
    /// <summary>
    /// The symmetrical component calculator model data is in here
    /// </summary>
    public class SymmetricalComponentCalcModel : IFormulaOwner
    {
        /// <summary>
        /// The copy direction for a calculator to get data from the test and where to apply to the test
        /// </summary>
        public enum ECopyDirection
        {
            ToTest,
            FromTest,
        }

        /// <summary>
        /// The direction values are being updated
        /// </summary>
        public enum ECalcDirection
        {
            LeftToRight,
            RightToLeft
        }

        /// <summary>
        /// Index 0 holds the voltages and index 1 the currents; the two properties below rely on
        /// this order.
        /// </summary>
        private SymmetricalComponents[] m_aoSymmetricalComponents = new SymmetricalComponents[] { new SymmetricalComponents(), new SymmetricalComponents()};

        /// <summary>
        /// Constructor
        /// </summary>
        public SymmetricalComponentCalcModel()
        {
        }

        /// <summary>
        /// Get or sets the flag to say the sync should be live with the loaded data
        /// </summary>
        [XmlAttribute("live-sync-sequence-calculator")]
        public bool LiveSync
        {
            get;
            set;
        }

        /// <summary>
        /// Get/sets the setting about the autocalc
        /// </summary>
        [XmlAttribute("auto-calc-sequence-calculator")]
        public bool AutoCalc
        {
            get;
            set;
        }

        /// <summary>
        /// Voltage Symmetrical component data
        /// </summary>
        [XmlElement("voltages-sequence-calculator")]
        public SymmetricalComponents SymmetricalVoltages
        {
            get { return m_aoSymmetricalComponents[0]; }
            // Replaces the voltages slot; call SetContext again so the new object gets the
            // context.
            set { m_aoSymmetricalComponents[0] = value; }
        }

        /// <summary>
        /// Current Symmetrical component data
        /// </summary>
        [XmlElement("currents-sequence-calculator")]
        public SymmetricalComponents SymmetricalCurrents
        {
            get { return m_aoSymmetricalComponents[1]; }
            set { m_aoSymmetricalComponents[1] = value; }
        }

        /// <summary>
        /// Not serialized, because the same objects are already written through the voltage and
        /// current elements.
        /// </summary>
        [XmlIgnore]
        public SymmetricalComponents[] SymmetricalComponents
        {
            get { return m_aoSymmetricalComponents; }
        }

        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { SymmetricalCurrents, SymmetricalVoltages });
        }
    }

    /// <summary>
    /// Holds one set of three phase phasors and one set of three sequence phasors, and converts in
    /// either direction.
    /// </summary>
    public class SymmetricalComponents : IFormulaOwner
    {
        private Phasor m_oPhases = new Phasor();
        private Phasor m_oSequences = new Phasor();

        /// <summary>
        /// The doubled "ss" is part of the saved element name; changing it would break loading of
        /// existing files.
        /// </summary>
        [XmlElement("phase-componentss")]
        public Phasor PhaseComponents
        {
            get { return m_oPhases; }
            set { m_oPhases = value; }
        }

        [XmlElement("sequence-componentss")]
        public Phasor SequenceComponents
        {
            get { return m_oSequences; }
            set { m_oSequences = value; }
        }


        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oPhases, m_oSequences });
        }

        /// <summary>
        /// Computes phase values from sequences as Va = V0 + V1 + V2, with the a-operator rotations
        /// applied by Calculate.
        /// </summary>
        public void PhasesFromSequences()
        {
            Calculate(m_oPhases, m_oSequences, false);
        }

        /// <summary>
        /// Computes sequences from phases with the inverse transform, divided by 3.
        /// </summary>
        public void SequencesFromPhases()
        {
            Calculate(m_oSequences, m_oPhases, true);
        }

        private void Calculate(Phasor oDest, Phasor oSource, bool bInverse)
        {
            // For the inverse, dest k rotates source n by 120*k*n degrees. Example: V1 = (Va + Vb
            // at +120 + Vc at +240) / 3.
            double dRotationAmt = bInverse ? 120.0d : 0.0d;
            double dDeltaRotation = bInverse ? 120.0d : -120.0d;
            double dInverseFactor = bInverse ? 3 : 1;

            // In the inverse the first source always starts unrotated; in the forward case phase k
            // starts by rotating the zero sequence by 0, -120 and -240.
            DotProduct(oDest[0], oSource, (bInverse ? 0 : dRotationAmt), dRotationAmt, dInverseFactor);
            dRotationAmt += dDeltaRotation;
            DotProduct(oDest[1], oSource, (bInverse ? 0 : dRotationAmt), dRotationAmt, dInverseFactor);
            dRotationAmt += dDeltaRotation;
            DotProduct(oDest[2], oSource, (bInverse ? 0 : dRotationAmt), dRotationAmt, dInverseFactor);
        }

        private void DotProduct(PhaseValue oDest, Phasor oSource, double dRotate, double dDeltaRotate, double dFactor)
        {
            // Reset all formulas since we are calculating numbers
            oDest.ClearFormulas();

            // Running real (cos) and imaginary (sin) sums of the rotated source phasors.
            double dPhaseA = 0;
            double dPhaseC = 0;
            foreach (PhaseValue oValue in oSource.Component)
            {
                double dRadians = (oValue.Phase.CurrentValue + dRotate) * Math.PI / 180d;
                dPhaseA += oValue.Amplitude.CurrentValue * Math.Cos(dRadians);
                dPhaseC += oValue.Amplitude.CurrentValue * Math.Sin(dRadians);
                // Source n is rotated by dRotate + n*dDeltaRotate, which gives the a and a-squared
                // factors of the transform.
                dRotate += dDeltaRotate;
            }

            // Get the length of the vector
            double dAmplitude = Math.Round(Math.Sqrt((dPhaseA * dPhaseA) + (dPhaseC * dPhaseC)) / dFactor, 8);

            // Get the angle of the vector by arctangent from the components
            double dAngle = 0;
            // A zero magnitude reports angle 0 rather than an Atan2 result from rounding noise.
            if (dAmplitude != 0)
            {
                dAngle = Math.Round(Math.Atan2(dPhaseC, dPhaseA) * 180 / Math.PI, 8);
            }

            // Now populate the result phases
            oDest.Amplitude.CurrentValue = dAmplitude;
            // The angle is normalized into the range used by Polar.Deg, after rounding to 8
            // decimals.
            oDest.Phase.CurrentValue = Obsaro.Util.Complex.Polar.Deg.Normalize(dAngle);
        }

        /// <summary>
        /// Generates the string representation of the phases and sequences
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("Phases: {0} Sequences: {1}", PhaseComponents, SequenceComponents);
        }
    }
}
