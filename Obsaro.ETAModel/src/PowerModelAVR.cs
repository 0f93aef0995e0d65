/*
 * Holds an AVR's parameters as fifteen formula holders plus a label, bus id and number, saved
 * through XmlSerializer with the three identifiers as attributes and each holder as an element.
 * Create builds an instance and fills every holder with a fixed default only for eAVR.AVR1.
 * CopyToETA first attaches a FormulaContext to all holders through SetContext, then reads each
 * CurrentValue into the matching field of an EtaAVR, so SetContext must run before any of those
 * reads. The holder fields are created once with the instance and are never reassigned.
 */
using System.Runtime;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Obsaro;
using Obsaro.FormulaEngine;


namespace Obsaro.ETAModel
{
    /// <summary>
    /// Description: AVR model.
    /// </summary>
    public class PowerModelAVR : IFormulaOwner 
    {
        /// <summary>
        /// Each holder lives as long as the instance; the property setters copy into it instead of
        /// replacing it, so SetContext and any caller holding the getter's reference see the same
        /// object.
        /// </summary>
        private FormulaHolder<double> m_oKa = new FormulaHolder<double>();
        private FormulaHolder<double> m_oTa = new FormulaHolder<double>();
        private FormulaHolder<double> m_oKe = new FormulaHolder<double>();
        private FormulaHolder<double> m_oTe = new FormulaHolder<double>();
        private FormulaHolder<double> m_oKf = new FormulaHolder<double>();
        private FormulaHolder<double> m_oTf = new FormulaHolder<double>();
        private FormulaHolder<double> m_oTrec = new FormulaHolder<double>();
        private FormulaHolder<double> m_oVrmax = new FormulaHolder<double>();
        private FormulaHolder<double> m_oVrmin = new FormulaHolder<double>();
        private FormulaHolder<double> m_oEfdmin = new FormulaHolder<double>();
        private FormulaHolder<double> m_oEfdmax = new FormulaHolder<double>();
        private FormulaHolder<double> m_oEfd1 = new FormulaHolder<double>();
        private FormulaHolder<double> m_oSEfd1 = new FormulaHolder<double>();
        private FormulaHolder<double> m_oEfd2 = new FormulaHolder<double>();
        private FormulaHolder<double> m_oSEfd2 = new FormulaHolder<double>();

        [XmlAttribute("label")]
        public string Label { get; set; }

        /// <summary>
        /// BusId is only filled from XML or by callers; Create leaves it at 0, and CopyToETA takes
        /// the bus number from the connection instead.
        /// </summary>
        [XmlAttribute("bus-id")]
        public int BusId { get; set; }

        /// <summary>
        /// The attribute name is part of the saved format; if it changes, the serializer no longer
        /// matches it in existing files and AVRNo stays 0 when they are read.
        /// </summary>
        [XmlAttribute("AVR-number")]
        public int AVRNo { get; set; }

        /// <summary>
        /// These holders are serialized as XML elements, as the governor's are; a
        /// saved file depends on which form each class uses, so changing it breaks reading existing
        /// files.
        /// </summary>
        [XmlElement("amplifier-gain")]
        public FormulaHolder<double> Ka
        {
            get { return m_oKa; }
            // Copying rather than assigning keeps m_oKa as the same object, so references handed
            // out earlier by the getter stay live after an assignment.
            set { m_oKa.CopyFrom(value); }
        }

        [XmlElement("amplifier-time-constant")]
        public FormulaHolder<double> Ta
        {
            get { return m_oTa; }
            set { m_oTa.CopyFrom(value); }
        }

        [XmlElement("exciter-gain")]
        public FormulaHolder<double> Ke
        {
            get { return m_oKe; }
            set { m_oKe.CopyFrom(value); }
        }

        [XmlElement("exciter-time-constant")]
        public FormulaHolder<double> Te
        {
            get { return m_oTe; }
            set { m_oTe.CopyFrom(value); }
        }

        [XmlElement("gain-of-rate-feedback")]
        public FormulaHolder<double> Kf
        {
            get { return m_oKf; }
            set { m_oKf.CopyFrom(value); }
        }

        [XmlElement("feedback-time-constant")]
        public FormulaHolder<double> Tf
        {
            get { return m_oTf; }
            set { m_oTf.CopyFrom(value); }
        }

        [XmlElement("transducer-time-constant")]
        public FormulaHolder<double> Trec
        {
            get { return m_oTrec; }
            set { m_oTrec.CopyFrom(value); }
        }

        [XmlElement("max-amplifier-output")]
        public FormulaHolder<double> Vrmax
        {
            get { return m_oVrmax; }
            set { m_oVrmax.CopyFrom(value); }
        }

        [XmlElement("min-amplifier-output")]
        public FormulaHolder<double> Vrmin
        {
            get { return m_oVrmin; }
            set { m_oVrmin.CopyFrom(value); }
        }

        [XmlElement("min-field-voltage")]
        public FormulaHolder<double> Efdmin
        {
            get { return m_oEfdmin; }
            set { m_oEfdmin.CopyFrom(value); }
        }

        [XmlElement("max-field-voltage")]
        public FormulaHolder<double> Efdmax
        {
            get { return m_oEfdmax; }
            set { m_oEfdmax.CopyFrom(value); }
        }

        [XmlElement("Efd-1")]
        public FormulaHolder<double> Efd1
        {
            get { return m_oEfd1; }
            set { m_oEfd1.CopyFrom(value); }
        }

        [XmlElement("S-Efd-1")]
        public FormulaHolder<double> SEfd1
        {
            get { return m_oSEfd1; }
            set { m_oSEfd1.CopyFrom(value); }
        }

        [XmlElement("Efd-2")]
        public FormulaHolder<double> Efd2
        {
            get { return m_oEfd2; }
            set { m_oEfd2.CopyFrom(value); }
        }

        [XmlElement("S-Efd-2")]
        public FormulaHolder<double> SEfd2
        {
            get { return m_oSEfd2; }
            set { m_oSEfd2.CopyFrom(value); }
        }
        

        /// <summary>
        /// CONSTRUCTORS
        /// </summary>
        public PowerModelAVR() { }

        /// <summary>
        /// DATA METHODS
        /// </summary>
        public static PowerModelAVR Create(int iAVRNo, eAVR type, string sDefaultLabel)
        {
            PowerModelAVR oAVR = new PowerModelAVR();
            oAVR.AVRNo = iAVRNo;
            oAVR.Label = sDefaultLabel;
            // Any other eAVR value returns an instance with only the number and label set and
            // every holder as newly constructed.
            if (type == eAVR.AVR1)
            {
                oAVR.Ka.CurrentValue = 100;
                oAVR.Ta.CurrentValue = 0.1;
                oAVR.Ke.CurrentValue = 0.5;
                oAVR.Te.CurrentValue = 0.01;
                oAVR.Kf.CurrentValue = 0.05;
                oAVR.Tf.CurrentValue = 0.5;
                oAVR.Trec.CurrentValue = 0.05;
                // Vrmax 3 and Vrmin -3 make a symmetric default range for max- and
                // min-amplifier-output, as Efdmin -7 and Efdmax 7 do for the field voltage.
                oAVR.Vrmax.CurrentValue = 3;
                oAVR.Vrmin.CurrentValue = -3;
                oAVR.Efdmin.CurrentValue = -7;
                oAVR.Efdmax.CurrentValue = 7;
                // The two point pairs default to Efd1 3.1 with SEfd1 0.33 and Efd2 2.3 with SEfd2
                // 0.33, so both S values start equal.
                oAVR.Efd1.CurrentValue = 3.1;
                oAVR.SEfd1.CurrentValue = 0.33;
                oAVR.Efd2.CurrentValue = 2.3;
                oAVR.SEfd2.CurrentValue = 0.33;
            };
            return oAVR;
        }

        internal void CopyToETA(OneBusConnection cx, EtaAVR oAVR, FormulaContext oContext)
        {
            // Must come first: every CurrentValue read below then happens with the context already
            // set on all fifteen holders.
            SetContext(oContext);
            // The generator bus number comes from the connection's m_FromBus, not from BusId, so a
            // BusId loaded from XML does not reach the EtaAVR.
            oAVR.GenBusNo = cx.m_FromBus;
            // Each value is read once at this moment; a holder changed afterwards is not seen by
            // oAVR until CopyToETA runs again.
            oAVR.Ka = this.Ka.CurrentValue;
            oAVR.Ta = this.Ta.CurrentValue;
            oAVR.Ke = this.Ke.CurrentValue;
            oAVR.Te = this.Te.CurrentValue;
            oAVR.Kf = this.Kf.CurrentValue;
            oAVR.Tf = this.Tf.CurrentValue;
            oAVR.Trec = this.Trec.CurrentValue;
            oAVR.Vrmax = this.Vrmax.CurrentValue;
            oAVR.Vrmin = this.Vrmin.CurrentValue;
            oAVR.Efdmin = this.Efdmin.CurrentValue;
            oAVR.Efdmax = this.Efdmax.CurrentValue;
            oAVR.Efd1 = this.Efd1.CurrentValue;
            oAVR.SEfd1 = this.SEfd1.CurrentValue;
            oAVR.Efd2 = this.Efd2.CurrentValue;
            oAVR.SEfd2 = this.SEfd2.CurrentValue;
        }

        /// <summary>
        /// Passes all fifteen holders in one call; a holder added to the class must also be listed
        /// here and in CopyToETA, and in Create if it needs a default, or it keeps no context.
        /// </summary>
        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, m_oKa, m_oTa, m_oKe, m_oTe,
                            m_oKf, m_oTf, m_oTrec, m_oVrmax, m_oVrmin, m_oEfdmin, m_oEfdmax, m_oEfd1,
                            m_oSEfd1, m_oEfd2, m_oSEfd2);
        }
    }
}
