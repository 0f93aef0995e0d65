/*
 * Holds a governor's parameters as sixteen formula holders plus a label, bus id and number, saved
 * through XmlSerializer with the identifiers as attributes and the holders as elements. Create
 * builds an instance and gives every holder a default only for eGovernor.GOV1. CopyToETA sets a
 * FormulaContext on all holders through SetContext and then copies each CurrentValue into the
 * matching field of an EtaGovernor, so the context is in place before any value is read. Property
 * setters copy into the existing holder objects, which are created once with the instance.
 */
using System.Runtime;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

using Obsaro;
using Obsaro.FormulaEngine;


namespace Obsaro.ETAModel
{
    public class PowerModelGovernor
    {
        /// <summary>
        /// No field is reassigned after construction; assignments through the properties go through
        /// CopyFrom, so SetContext always reaches the same holders that callers get from the
        /// getters.
        /// </summary>
        private FormulaHolder<double> m_oDroop = new FormulaHolder<double>();
        private FormulaHolder<double> m_oT1 = new FormulaHolder<double>();
        private FormulaHolder<double> m_oT2 = new FormulaHolder<double>();
        private FormulaHolder<double> m_oT3 = new FormulaHolder<double>();
        private FormulaHolder<double> m_oPmin = new FormulaHolder<double>();
        private FormulaHolder<double> m_oPmax = new FormulaHolder<double>();
        private FormulaHolder<double> m_oPup = new FormulaHolder<double>();
        private FormulaHolder<double> m_oPdown = new FormulaHolder<double>();
        private FormulaHolder<double> m_oThp = new FormulaHolder<double>();
        private FormulaHolder<double> m_oTrh = new FormulaHolder<double>();
        private FormulaHolder<double> m_oTip = new FormulaHolder<double>();
        private FormulaHolder<double> m_oTLp = new FormulaHolder<double>();
        private FormulaHolder<double> m_oK1plusK2 = new FormulaHolder<double>();
        private FormulaHolder<double> m_oK3plusK4 = new FormulaHolder<double>();
        private FormulaHolder<double> m_oK5plusK6 = new FormulaHolder<double>();
        private FormulaHolder<double> m_oK7plusK8 = new FormulaHolder<double>();

        [XmlAttribute("label")]
        public string Label { get; set; }

        /// <summary>
        /// Not set by Create and not read by CopyToETA, which takes the bus from the connection;
        /// its value only travels through XML and callers.
        /// </summary>
        [XmlAttribute("bus-id")]
        public int BusId { get; set; }

        /// <summary>
        /// The attribute name is part of the saved format; a file using another name leaves
        /// GovernorNo at 0 when it is read.
        /// </summary>
        [XmlAttribute("Governor-number")]
        public int GovernorNo { get; set; }

        [XmlElement("droop")]
        public FormulaHolder<double> Droop
        {
            get { return m_oDroop; }
            // CopyFrom keeps m_oDroop as the same object, so references taken earlier from the
            // getter still point at the live holder.
            set { m_oDroop.CopyFrom(value); }
        }

        [XmlElement("T-1")]
        public FormulaHolder<double> T1
        {
            get { return m_oT1; }
            set { m_oT1.CopyFrom(value); }
        }

        [XmlElement("T-2")]
        public FormulaHolder<double> T2
        {
            get { return m_oT2; }
            set { m_oT2.CopyFrom(value); }
        }
        
        [XmlElement("T-3")]
        public FormulaHolder<double> T3
        {
            get { return m_oT3; }
            set { m_oT3.CopyFrom(value); }
        }

        [XmlElement("min-power")]
        public FormulaHolder<double> Pmin
        {
            get { return m_oPmin; }
            set { m_oPmin.CopyFrom(value); }
        }

        [XmlElement("max-power")]
        public FormulaHolder<double> Pmax
        {
            get { return m_oPmax; }
            set { m_oPmax.CopyFrom(value); }
        }

        [XmlElement("p-up")]
        public FormulaHolder<double> Pup
        {
            get { return m_oPup; }
            set { m_oPup.CopyFrom(value); }
        }

        [XmlElement("p-down")]
        public FormulaHolder<double> Pdown
        {
            get { return m_oPdown; }
            set { m_oPdown.CopyFrom(value); }
        }

        [XmlElement("T-high-pressure")]
        public FormulaHolder<double> Thp
        {
            get { return m_oThp; }
            set { m_oThp.CopyFrom(value); }
        }

        [XmlElement("T-re-heater")]
        public FormulaHolder<double> Trh
        {
            get { return m_oTrh; }
            set { m_oTrh.CopyFrom(value); }
        }

        [XmlElement("T-intermed-pressure")]
        public FormulaHolder<double> Tip
        {
            get { return m_oTip; }
            set { m_oTip.CopyFrom(value); }
        }

        [XmlElement("T-low-pressure")]
        public FormulaHolder<double> TLp
        {
            get { return m_oTLp; }
            set { m_oTLp.CopyFrom(value); }
        }

        [XmlElement("K1+K2")]
        public FormulaHolder<double> K1plusK2
        {
            get { return m_oK1plusK2; }
            set { m_oK1plusK2.CopyFrom(value); }
        }

        [XmlElement("K3+K4")]
        public FormulaHolder<double> K3plusK4
        {
            get { return m_oK3plusK4; }
            set { m_oK3plusK4.CopyFrom(value); }
        }

        [XmlElement("K5+K6")]
        public FormulaHolder<double> K5plusK6
        {
            get { return m_oK5plusK6; }
            set { m_oK5plusK6.CopyFrom(value); }
        }

        [XmlElement("K7+K8")]
        public FormulaHolder<double> K7plusK8
        {
            get { return m_oK7plusK8; }
            set { m_oK7plusK8.CopyFrom(value); }
        }

        /// <summary>
        /// CONSTRUCTORS
        /// </summary>
        public PowerModelGovernor() { }

        /// <summary>
        /// DATA METHODS
        /// </summary>
        public static PowerModelGovernor Create(int iGovNo, eGovernor type, string sDefaultLabel)
        {
            PowerModelGovernor oGovernor = new PowerModelGovernor();
            oGovernor.GovernorNo = iGovNo;
            oGovernor.Label = sDefaultLabel;
            // Any other eGovernor value returns an instance with only the number and label set and
            // the holders as newly constructed.
            if (type == eGovernor.GOV1)
            {
                oGovernor.Droop.CurrentValue = 0.05;
                oGovernor.T1.CurrentValue = 0.1;
                oGovernor.T2.CurrentValue = 0.03;
                oGovernor.T3.CurrentValue = 0.04;
                // Pmin 0 and Pmax 1 give the default min-power to max-power range, with Pup 0.1
                // and Pdown -1 as the p-up and p-down values.
                oGovernor.Pmin.CurrentValue = 0;
                oGovernor.Pmax.CurrentValue = 1;
                oGovernor.Pup.CurrentValue = 0.1;
                oGovernor.Pdown.CurrentValue = -1;
                oGovernor.Thp.CurrentValue = 0.26;
                oGovernor.Trh.CurrentValue = 8;
                oGovernor.Tip.CurrentValue = 0.5;
                oGovernor.TLp.CurrentValue = 999;
                // The four K sums default to 0.27, 0.324, 0.4 and 0, which total 0.994.
                oGovernor.K1plusK2.CurrentValue = 0.27;
                oGovernor.K3plusK4.CurrentValue = 0.324;
                oGovernor.K5plusK6.CurrentValue = 0.4;
                oGovernor.K7plusK8.CurrentValue = 0;
            };
            return oGovernor;
        }

        internal void CopyToETA(OneBusConnection cx, EtaGovernor oGovernor, FormulaContext oContext)
        {
            // Must run before the reads below, so every CurrentValue is taken with this context
            // set on all sixteen holders.
            SetContext(oContext);
            // The bus number comes from cx.m_FromBus; BusId is not used here, so its loaded value
            // does not reach the EtaGovernor.
            oGovernor.GenBusNo = cx.m_FromBus; 
            // Values are read once at this moment; a holder changed later is not seen by oGovernor
            // until CopyToETA is called again.
            oGovernor.Droop = this.Droop.CurrentValue;
            oGovernor.T1 = this.T1.CurrentValue;
            oGovernor.T2 = this.T2.CurrentValue;
            oGovernor.T3 = this.T3.CurrentValue;
            oGovernor.Pmin = this.Pmin.CurrentValue;
            oGovernor.Pmax = this.Pmax.CurrentValue;
            oGovernor.Pup = this.Pup.CurrentValue;
            oGovernor.Pdown = this.Pdown.CurrentValue;
            oGovernor.Thp = this.Thp.CurrentValue;
            oGovernor.Trh = this.Trh.CurrentValue;
            oGovernor.Tip = this.Tip.CurrentValue;
            oGovernor.TLp = this.TLp.CurrentValue;
            oGovernor.K1plusK2 = this.K1plusK2.CurrentValue;
            oGovernor.K3plusK4 = this.K3plusK4.CurrentValue;
            oGovernor.K5plusK6 = this.K5plusK6.CurrentValue;
            oGovernor.K7plusK8 = this.K7plusK8.CurrentValue;
        }

        /// <summary>
        /// Lists all sixteen holders; a new holder must be added here and in CopyToETA, or it keeps
        /// no context and its value is not passed on.
        /// </summary>
        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, m_oDroop, m_oT1, m_oT2, m_oT3, m_oPmin,
                            m_oPmax, m_oPup, m_oPdown, m_oThp, m_oTrh, m_oTip, m_oTLp, m_oK1plusK2,
                            m_oK3plusK4, m_oK5plusK6, m_oK7plusK8);
        }
    }
}
