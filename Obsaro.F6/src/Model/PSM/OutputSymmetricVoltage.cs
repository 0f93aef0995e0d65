/*
 * Holds the symmetrical components of an output as magnitude and angle pairs keyed by component,
 * and converts each pair to rectangular form. OutputSymmetricVoltage keeps one dictionary. The six
 * named properties are the XML view of that dictionary, and setComponent is the code path into it,
 * so both write the same entries. Every write stores a fresh OutputVoltageComponent, so the stored
 * instance is never one a caller passed in.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.Model.PSM;
using Obsaro.F6.Model.Wizard;
using System.Xml;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.PSM
{
    public class OutputSymmetricVoltage
    {
        /// <summary>
        /// Starts empty. Each named getter throws KeyNotFoundException until its component has been
        /// written through setComponent or the matching setter.
        /// </summary>
        private Dictionary<ESymmetricComponent, OutputVoltageComponent> m_oComponents = new Dictionary<ESymmetricComponent, OutputVoltageComponent>();

        [XmlIgnore]
        public Dictionary<ESymmetricComponent, OutputVoltageComponent> Components
        {
            get { return m_oComponents; }
        }

        [XmlElement("symmetric-v0", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent V0
        {
            get { return m_oComponents[ESymmetricComponent.V0]; }
            // Stores a copy made by the copy constructor, so later edits to value do not reach the
            // dictionary. A null value throws inside that constructor.
            set { m_oComponents[ESymmetricComponent.V0] = new OutputVoltageComponent(value); }
        }

        [XmlElement("symmetric-v1", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent V1
        {
            get { return m_oComponents[ESymmetricComponent.V1]; }
            set { m_oComponents[ESymmetricComponent.V1] = new OutputVoltageComponent(value); }
        }

        [XmlElement("symmetric-v2", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent V2
        {
            get { return m_oComponents[ESymmetricComponent.V2]; }
            set { m_oComponents[ESymmetricComponent.V2] = new OutputVoltageComponent(value); }
        }

        [XmlElement("symmetric-i0", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent I0
        {
            get { return m_oComponents[ESymmetricComponent.I0]; }
            set { m_oComponents[ESymmetricComponent.I0] = new OutputVoltageComponent(value); }
        }

        [XmlElement("symmetric-i1", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent I1
        {
            get { return m_oComponents[ESymmetricComponent.I1]; }
            set { m_oComponents[ESymmetricComponent.I1] = new OutputVoltageComponent(value); }
        }

        [XmlElement("symmetric-i2", typeof(OutputVoltageComponent))]
        public OutputVoltageComponent I2
        {
            get { return m_oComponents[ESymmetricComponent.I2]; }
            set { m_oComponents[ESymmetricComponent.I2] = new OutputVoltageComponent(value); }
        }

        /// <summary>
        /// Replaces any existing entry for the component, so calling it twice for the same
        /// component simply overwrites the first value.
        /// </summary>
        public void setComponent(ESymmetricComponent inComponentID, double dMag, double dAng)
        {
            m_oComponents[inComponentID] = new OutputVoltageComponent(dMag, dAng);
        }
    }

    public class OutputVoltageComponent
    {
        private double m_oMag;
        private double m_oAng;

        [XmlAttribute("voltage-mag")]
        public double Magnitude
        {
            get { return m_oMag; }
            set { m_oMag = value; }
        }

        [XmlAttribute("voltage-ang")]
        public double Angle
        {
            get { return m_oAng; }
            set { m_oAng = value; }
        }

        [XmlIgnore]
        public double Real
        {
            // Angle is held in degrees and converted to radians here. Magnitude 2 at 60 degrees
            // gives a real part of 2 × cos(π/3) = 1.
            get { return m_oMag * Math.Cos(m_oAng * Math.PI / 180.0); }
        }

        [XmlIgnore]
        public double Imaginary
        {
            // Uses the same degree conversion as Real. Magnitude 2 at 60 degrees gives 2 ×
            // sin(π/3) ≈ 1.732, and at 90 degrees gives 2.
            get { return m_oMag * Math.Sin(m_oAng * Math.PI / 180.0); }
        }

        /// <summary>
        /// Leaves magnitude and angle at 0, which is a zero phasor. XmlSerializer needs a
        /// parameterless constructor to build instances before it fills the attributes.
        /// </summary>
        public OutputVoltageComponent()
        {
        }

        public OutputVoltageComponent(double dMag, double dAng)
        {
            Magnitude = dMag;
            Angle = dAng;
        }

        public OutputVoltageComponent(OutputVoltageComponent inComponent)
        {
            Magnitude = inComponent.Magnitude;
            Angle = inComponent.Angle;
        }
    }
}
