/*
 * Models a three-winding transformer whose settings are mostly FormulaHolder values, extending
 * PowerModelTransformer with tertiary data and the secondary–tertiary and primary–tertiary
 * impedances. Create builds one with default values; CopyToETA first binds every holder to a
 * FormulaContext through SetContext, then reads each CurrentValue into an Eta3Xformer. The
 * primary–secondary values R1PS, X1PS, R0PS and X0PS are not separate holders but wrappers over
 * the base class's R1, X1, R0 and X0.
 */
using System;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Summary description for PowerModel3Xformer.
    /// </summary>
    public class PowerModel3Xformer : PowerModelTransformer
    {

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to rebuild objects, and Create
        /// relies on it as well.
        /// </summary>
        public PowerModel3Xformer()
        {
        }

        /// <summary>
        /// Builds a transformer with the given number and label. Only e3Xfmr.THREE gets the
        /// factory defaults below. Any other type comes back with just TfrNo and Label set, and
        /// every other value left as the field initialisers made it.
        /// </summary>
        public static PowerModel3Xformer Create(int iTfrNo, e3Xfmr type, string sDefaultLabel)
        {
            PowerModel3Xformer oPM3X = new PowerModel3Xformer();
            oPM3X.TfrNo = iTfrNo;
            oPM3X.Label = sDefaultLabel;

            if (type == e3Xfmr.THREE)
            {
                // MVARating, PhaseShift, PrimConfig, SecConfig and the primary and secondary taps
                // belong to the base class; only the tertiary values are declared in this file.
                oPM3X.MVARating.CurrentValue = 100.0;

                oPM3X.PhaseShift.CurrentValue = 3;
                oPM3X.PrimConfig = 'Y';
                oPM3X.SecConfig = 'Y';
                oPM3X.TerConfig = 'Y';
                oPM3X.PriTapinPU.CurrentValue = 1.0;
                oPM3X.SecTapinPU.CurrentValue = 1.0;
                oPM3X.TerTapinPU.CurrentValue = 1.0;

                // These four go through the PS wrappers, so they actually set the base holders R1,
                // X1, R0 and X0 to 0.003, 0.055, 0.003 and 0.055.
                oPM3X.R1PS = .003;
                oPM3X.X1PS = .055;
                oPM3X.R0PS = .003;
                oPM3X.X0PS = .055;

                oPM3X.R1ST.CurrentValue = .003;
                oPM3X.X1ST.CurrentValue = .060;
                oPM3X.R0ST.CurrentValue = .003;
                oPM3X.X0ST.CurrentValue = .060;

                oPM3X.R1PT.CurrentValue = .003;
                oPM3X.X1PT.CurrentValue = .090;
                oPM3X.R0PT.CurrentValue = .003;
                oPM3X.X0PT.CurrentValue = .090;

                // Zero is written into each of the six neutral-impedance holders.
                oPM3X.RnHV.CurrentValue = 0.0;
                oPM3X.XnHV.CurrentValue = 0.0;

                oPM3X.RnLV.CurrentValue = 0.0;
                oPM3X.XnLV.CurrentValue = 0.0;

                oPM3X.RnTV.CurrentValue = 0.0;
                oPM3X.XnTV.CurrentValue = 0.0;
            }
            return oPM3X;
        }

        /// <summary>
        /// Written as the XML attribute ter-bus-id. CopyToETA does not read it; the tertiary bus
        /// number sent to the engine comes from ThreeBusConnection.m_TerBus.
        /// </summary>
        [XmlAttribute("ter-bus-id")]
        public Int32 TerBusId { get; set; }

        /// <summary>
        /// Copied unchanged to Eta3Xformer.TerConfig; Create sets it to 'Y' for e3Xfmr.THREE.
        /// </summary>
        [XmlAttribute("Tertiary-config")]
        public Char TerConfig { get; set; }

        /// <summary>
        /// Tertiary per unit tap in pu.
        /// </summary>
        [XmlElement("Ter-tap-ratio-in-pu")]
        public FormulaHolder<double> TerTapinPU
        {
            get { return m_oTerTapinPU; }
            // The setter calls CopyFrom on the existing holder instead of replacing the reference.
            // A value assigned from outside, including by XmlSerializer, therefore ends up in the
            // same field that SetContext registers.
            set { m_oTerTapinPU.CopyFrom(value); }
        }
        /// <summary>
        /// Created together with the object, so the getter never returns null.
        /// </summary>
        private FormulaHolder<double> m_oTerTapinPU = new FormulaHolder<double>("TerTapinPU", "");

        /// <summary>
        /// Marked XmlIgnore, so this is not written as its own XML item. Reads and writes pass
        /// straight through to R1.CurrentValue, and X1PS, R0PS and X0PS do the same with X1, R0 and
        /// X0.
        /// </summary>
        [XmlIgnore]
        public double R1PS { get { return R1.CurrentValue; } set { R1.CurrentValue = value; } }

        [XmlIgnore]
        public double X1PS { get { return X1.CurrentValue; } set { X1.CurrentValue = value; } }

        [XmlIgnore]
        public double R0PS { get { return R0.CurrentValue; } set { R0.CurrentValue = value; } }

        [XmlIgnore]
        public double X0PS { get { return X0.CurrentValue; } set { X0.CurrentValue = value; } }

        /// <summary>
        /// Every secondary–tertiary and primary–tertiary holder below follows the same pattern as
        /// TerTapinPU: a fixed element name, a field created at construction, and a CopyFrom
        /// setter.
        /// </summary>
        [XmlElement("r1-st")]
        public FormulaHolder<double> R1ST
        {
            get { return m_oR1ST; }
            set { m_oR1ST.CopyFrom(value); }
        }
        private FormulaHolder<double> m_oR1ST = new FormulaHolder<double>("R1ST", "");

        [XmlElement("x1-st")]
        public FormulaHolder<double> X1ST
        {
            get { return m_oX1ST; }
            set { m_oX1ST.CopyFrom(value); }
        }
        private FormulaHolder<double> m_oX1ST = new FormulaHolder<double>("X1ST", "");

        [XmlElement("r0-st")]
        public FormulaHolder<double> R0ST
        {
            get { return m_oR0ST; }
            set { m_oR0ST.CopyFrom(value); }
        }
        private FormulaHolder<double> m_oR0ST = new FormulaHolder<double>("R0ST", "");

        [XmlElement("x0-st")]
        public FormulaHolder<double> X0ST
        {
            get { return m_oX0ST; }
            set { m_oX0ST.CopyFrom(value); }
        }
        private FormulaHolder<double> m_oX0ST = new FormulaHolder<double>("X0ST", "");

        [XmlElement("r1-pt")]
        public FormulaHolder<double> R1PT
        {
            get { return m_oR1PT; }
            set { m_oR1PT.CopyFrom(value); }
        }
        private FormulaHolder<double> m_oR1PT = new FormulaHolder<double>("R1PT", "");

        [XmlElement("x1-pt")]
        public FormulaHolder<double> X1PT
        {
            get { return m_oX1PT; }
            set { m_oX1PT.CopyFrom(value); }
        }
        private FormulaHolder<double> m_oX1PT = new FormulaHolder<double>("X1PT", "");

        [XmlElement("r0-pt")]
        public FormulaHolder<double> R0PT
        {
            get { return m_oR0PT; }
            set { m_oR0PT.CopyFrom(value); }
        }
        private FormulaHolder<double> m_oR0PT = new FormulaHolder<double>("R0PT", "");

        [XmlElement("x0-pt")]
        public FormulaHolder<double> X0PT
        {
            get { return m_oX0PT; }
            set { m_oX0PT.CopyFrom(value); }
        }
        private FormulaHolder<double> m_oX0PT = new FormulaHolder<double>("X0PT", "");

        [XmlElement("rnTV")]
        public FormulaHolder<double> RnTV
        {
            get { return m_oRnTV; }
            set { m_oRnTV.CopyFrom(value); }
        }
        private FormulaHolder<double> m_oRnTV = new FormulaHolder<double>("RnTV", "");

        [XmlElement("xnTV")]
        public FormulaHolder<double> XnTV
        {
            get { return m_oXnTV; }
            set { m_oXnTV.CopyFrom(value); }
        }
        private FormulaHolder<double> m_oXnTV = new FormulaHolder<double>("XnTV", "");

        internal void CopyToETA(ThreeBusConnection cx, Eta3Xformer oEta3Xformer, FormulaContext oContext)
        {
            // SetContext runs first so that every holder is bound to oContext before any
            // CurrentValue below is read.
            SetContext(oContext);
            oEta3Xformer.TfrNo = TfrNo;

            // The bus numbers come from the connection: m_FromBus becomes primary, m_ToBus
            // secondary, and m_TerBus tertiary.
            oEta3Xformer.PrimBusNo = cx.m_FromBus;
            oEta3Xformer.SecBusNo = cx.m_ToBus;
            oEta3Xformer.TerBusNo = cx.m_TerBus;

            oEta3Xformer.PrimConfig = PrimConfig;
            oEta3Xformer.SecConfig = SecConfig;
            oEta3Xformer.TerConfig = TerConfig;

            oEta3Xformer.PhaseShift = PhaseShift.CurrentValue;
            oEta3Xformer.MVARating = MVARating.CurrentValue;
            oEta3Xformer.PriTapinPU = PriTapinPU.CurrentValue;
            oEta3Xformer.SecTapinPU = SecTapinPU.CurrentValue;
            oEta3Xformer.TerTapinPU = TerTapinPU.CurrentValue;

            // These read through the PS wrappers, so the engine gets the base holders' R1, X1, R0
            // and X0 values.
            oEta3Xformer.R1PS = R1PS;
            oEta3Xformer.X1PS = X1PS;
            oEta3Xformer.R0PS = R0PS;
            oEta3Xformer.X0PS = X0PS;

            oEta3Xformer.R1ST = R1ST.CurrentValue;
            oEta3Xformer.X1ST = X1ST.CurrentValue;
            oEta3Xformer.R0ST = R0ST.CurrentValue;
            oEta3Xformer.X0ST = X0ST.CurrentValue;

            oEta3Xformer.R1PT = R1PT.CurrentValue;
            oEta3Xformer.X1PT = X1PT.CurrentValue;
            oEta3Xformer.R0PT = R0PT.CurrentValue;
            oEta3Xformer.X0PT = X0PT.CurrentValue;

            oEta3Xformer.RnHV = RnHV.CurrentValue;
            oEta3Xformer.XnHV = XnHV.CurrentValue;
            oEta3Xformer.RnLV = RnLV.CurrentValue;
            oEta3Xformer.XnLV = XnLV.CurrentValue;
            oEta3Xformer.RnTV = RnTV.CurrentValue;
            oEta3Xformer.XnTV = XnTV.CurrentValue;
        }

        public override void SetContext(FormulaContext oContext)
        {
            // The base holders are bound first; the array below covers the eleven holders declared
            // in this class. A new FormulaHolder field added here must also be added to this
            // array, or it is left without this context.
            base.SetContext(oContext);

            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[]{ 
                m_oTerTapinPU,
                m_oR1ST,
                m_oX1ST,
                m_oR0ST,
                m_oX0ST,
                m_oR1PT,
                m_oX1PT,
                m_oR0PT,
                m_oX0PT,
                m_oRnTV,
                m_oXnTV
            });
        }
    }
}
