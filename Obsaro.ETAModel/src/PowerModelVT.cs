/*
 * Describes a voltage transformer at a measurement point and transfers its settings to an EtaVT
 * for the engine. Each electrical value is a FormulaHolder<double> field built once with a name.
 * The properties hand out that holder, and the setters copy into it rather than replacing it, so
 * the object built with its name stays in place. Create fills preset VT1 or VT2 values, and
 * SetContext binds the base class holders and then these ten holders to a FormulaContext.
 * CopyToETA calls SetContext before it reads any CurrentValue, and Key exposes Location so the VT
 * can be looked up by measurement point.
 */
using System.Xml.Serialization;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;
using Obsaro.ETAModel.LocalizedStrings;

namespace Obsaro.ETAModel
{
    public class PowerModelVT : PowerModelInstrumentTransformer, Obsaro.Util.IKeyHolder<EMeasurementPoint>
    {
        //
        // XML Serialized variables
        //

        // VT number.
        [XmlAttribute("VT-id")]
        public int VTNo
        {
            get;
            set;
        }

        // Explicit property name used to maintain backwards compatibility.
        [XmlElement("prim-kV")]
        public FormulaHolder<double> Sec_kV
        {
            get { return m_oPrimkV; }
            // Assigning a holder copies its contents into the existing field, so the caller's
            // holder is not shared with this VT.
            set { m_oPrimkV.CopyFrom(value); }
        }

        // Explicit property name used to maintain backwards compatibility.
        [XmlElement("sec-kV")]
        public FormulaHolder<double> Prim_kV
        {
            get { return m_oSeckV; }
            set { m_oSeckV.CopyFrom(value); }
        }

        [XmlElement("R1-ohm")]
        public FormulaHolder<double> R1_ohm
        {
            get { return m_oR1; }
            set { m_oR1.CopyFrom(value); }
        }

        [XmlElement("L1-henry")]
        public FormulaHolder<double> L1_henry
        {
            get { return m_oL1; }
            set { m_oL1.CopyFrom(value); }
        }

        [XmlElement("R2-ohm")]
        public FormulaHolder<double> R2_ohm
        {
            get { return m_oR2; }
            set { m_oR2.CopyFrom(value); }
        }

        [XmlElement("L2-henry")]
        public FormulaHolder<double> L2_henry
        {
            get { return m_oL2; }
            set { m_oL2.CopyFrom(value); }
        }

        [XmlElement("Lmag-ohm")]
        public FormulaHolder<double> Lmag_ohm
        {
            get { return m_oLmag; }
            set { m_oLmag.CopyFrom(value); }
        }

        [XmlElement("Rbs-ohm")]
        public FormulaHolder<double> Rbs_ohm
        {
            get { return m_oRbs; }
            set { m_oRbs.CopyFrom(value); }
        }

        [XmlElement("Lbs-henry")]
        public FormulaHolder<double> Lbs_henry
        {
            get { return m_oLbs; }
            set { m_oLbs.CopyFrom(value); }
        }

        [XmlElement("Rbp-ohm")]
        public FormulaHolder<double> Rbp_ohm
        {
            get { return m_oRbp; }
            set { m_oRbp.CopyFrom(value); }
        }

        /// <summary>
        /// Every holder starts with an empty formula string; only the VT1 and VT2 presets in Create
        /// give them current values.
        /// </summary>
        private FormulaHolder<double> m_oPrimkV = new FormulaHolder<double>("Prim_kV", "");
        private FormulaHolder<double> m_oSeckV = new FormulaHolder<double>("Sec_kV", "");
        private FormulaHolder<double> m_oR1 = new FormulaHolder<double>("R1_ohm", "");
        private FormulaHolder<double> m_oL1 = new FormulaHolder<double>("L1_henry", "");
        private FormulaHolder<double> m_oR2 = new FormulaHolder<double>("R2_ohm", "");
        private FormulaHolder<double> m_oL2 = new FormulaHolder<double>("L2_henry", "");
        private FormulaHolder<double> m_oLmag = new FormulaHolder<double>("Lmag_ohm", "");
        private FormulaHolder<double> m_oRbs = new FormulaHolder<double>("Rbs_ohm", "");
        private FormulaHolder<double> m_oLbs = new FormulaHolder<double>("Lbs_henry", "");
        private FormulaHolder<double> m_oRbp = new FormulaHolder<double>("Rbp_ohm", "");

        public PowerModelVT()
        {
        }

        /// <summary>
        /// Create the generic case.
        /// </summary>
        public static PowerModelVT Create(EMeasurementPoint eLocation, eVT type, string sDefaultLabel)
        {
            // Delegates to the numbered overload with -1 as the VT number, then overrides its
            // result: it sets the location, turns OpStatus and Preview on, although the preset had
            // set OpStatus to false, and replaces the empty label.
            PowerModelVT oVT = Create(-1, type);
            oVT.Location = eLocation;
            oVT.OpStatus.CurrentValue = true;
            oVT.Preview.CurrentValue = true;
            oVT.Label = sDefaultLabel;

            return oVT;
        }

        public static PowerModelVT Create(int iVTNo, eVT type)
        {
            PowerModelVT oVT = new PowerModelVT();
            oVT.VTNo = iVTNo;
            oVT.Label = "";

            // Only VT1 and VT2 are handled; any other type leaves the holders as constructed and
            // the base class settings untouched, apart from the number and the empty label. Both
            // presets step down to 0.11 kV, from 130 kV for VT1 and from 20 kV for VT2, and both
            // use the Linear model.
            switch (type)
            {
                case eVT.VT1:
                    oVT.Prim_kV.CurrentValue = 130.0;
                    oVT.Sec_kV.CurrentValue = 0.11;
                    oVT.R1_ohm.CurrentValue = 69834.71;
                    oVT.L1_henry.CurrentValue = 656.4460;
                    oVT.R2_ohm.CurrentValue = 0.15;
                    oVT.L2_henry.CurrentValue = 0.00047;
                    oVT.Lmag_ohm.CurrentValue = 6560000.0;
                    oVT.Rbs_ohm.CurrentValue = 1840.0;
                    oVT.Lbs_henry.CurrentValue = 0.00;
                    // Both presets use Rbp = 1e9 ohm and Lbs = 0 henry.
                    oVT.Rbp_ohm.CurrentValue = 1000000000.0;
                    oVT.Model = ECtVtModel.Linear;
                    oVT.OpStatus.CurrentValue = false;
                    break;
                case eVT.VT2:
                    oVT.Prim_kV.CurrentValue = 20.0;
                    oVT.Sec_kV.CurrentValue = 0.11;
                    oVT.R1_ohm.CurrentValue = 1650.0;
                    oVT.L1_henry.CurrentValue = 15.5;
                    oVT.R2_ohm.CurrentValue = 0.15;
                    oVT.L2_henry.CurrentValue = 0.00047;
                    oVT.Lmag_ohm.CurrentValue = 1550.0;
                    oVT.Rbs_ohm.CurrentValue = 1840.0;
                    oVT.Lbs_henry.CurrentValue = 0.00;
                    oVT.Rbp_ohm.CurrentValue = 1000000000.0;
                    oVT.Model = ECtVtModel.Linear;
                    oVT.OpStatus.CurrentValue = false;
                    break;
            }
            return oVT;
        }

        // Transfer the current state to PowerETA and the underlying ETA engine.
        internal void CopyToETA(OneBusConnection cx, EtaVT oEtaVT, FormulaContext oContext)
        {
            // The context is bound first, so every CurrentValue read below, including OpStatus
            // from the base class, is evaluated against oContext.
            SetContext(oContext);
            oEtaVT.VTnum = VTNo;
            // A one-bus connection supplies only m_FromBus, which becomes the VT's bus.
            oEtaVT.VTBus = cx.m_FromBus;
            oEtaVT.Prim_kV = Prim_kV.CurrentValue;
            oEtaVT.Sec_kV = Sec_kV.CurrentValue;
            oEtaVT.R1_ohm = R1_ohm.CurrentValue;
            oEtaVT.L1_henry = L1_henry.CurrentValue;
            oEtaVT.R2_ohm = R2_ohm.CurrentValue;
            oEtaVT.L2_henry = L2_henry.CurrentValue;
            oEtaVT.Lmag_ohm = Lmag_ohm.CurrentValue;
            oEtaVT.Rbs_ohm = Rbs_ohm.CurrentValue;
            oEtaVT.Lbs_henry = Lbs_henry.CurrentValue;
            oEtaVT.Rbp_ohm = Rbp_ohm.CurrentValue;
            // The engine takes a single character: 's' only for Nonlinear, and 'p' for Linear or
            // any other model value.
            oEtaVT.OpSp = Model == ECtVtModel.Nonlinear ? 's' : 'p';
            oEtaVT.OpStatus = OpStatus.CurrentValue;
        }

        #region IKeyHolder<EMeasurementPoint> Members

        /// <summary>
        /// The key is the measurement point, so two VTs at the same Location have the same key.
        /// </summary>
        public EMeasurementPoint Key
        {
            get { return Location; }
        }

        #endregion

        public override void SetContext(FormulaContext oContext)
        {
            // The base class holders are bound first, then these ten; CopyToETA relies on both
            // sets being bound before it reads values.
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[]
            {
                m_oPrimkV,
                m_oSeckV,
                m_oR1,
                m_oL1,
                m_oR2,
                m_oL2,
                m_oLmag,
                m_oRbs,
                m_oLbs,
                m_oRbp
            });
        }
    }
}
