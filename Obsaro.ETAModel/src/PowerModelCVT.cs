/*
 * Holds one CVT's electrical parameters as 22 formula holders, exposes them as XML-serialized
 * properties, builds typical instances and hands the current values to an EtaCVT. The
 * measurement-point Create calls the numbered Create with -1 and then sets location, status,
 * preview and label on the result. CopyToETA first calls SetContext, which gives one
 * FormulaContext to the base holders and then to every parameter holder, and only after that reads
 * each CurrentValue into the engine object. Because the setters copy into holders built with the
 * object, the holder instances stay the same for the object's whole life.
 */
using Obsaro.FormulaEngine;
using Obsaro.Util;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Parameter set for one CVT, with each value held as a FormulaHolder so it can be a constant
    /// or a formula. It is keyed by its measurement point through IKeyHolder.
    /// </summary>
    public class PowerModelCVT : PowerModelInstrumentTransformer, IKeyHolder<EMeasurementPoint>
    {
        #region Serialization Elements

        /// <summary>
        /// The measurement-point Create leaves this at -1, and CopyToETA passes it unchanged to
        /// CVTnum.
        /// </summary>
        [XmlAttribute("CVT-id")]
        public int CVTNo { get; set; }

        /// <summary>
        /// The setter copies into the existing holder instead of replacing it, so the holder keeps
        /// its name and any context already attached. XmlSerializer goes through this setter on
        /// load.
        /// </summary>
        [XmlElement("capdiv-R1-ohm")]
        public FormulaHolder<double> CapDiv_R1_ohm
        {
            get
            {
                // The getter hands out the live holder, so code that sets CurrentValue on it, as
                // Create does, changes this CVT directly. Only assigning a whole holder goes
                // through the copying setter.
                return m_oCapDivR1Ohm;
            }
            set
            {
                m_oCapDivR1Ohm.CopyFrom(value);
            }
        }

        [XmlElement("capdiv-C1-farad")]
        public FormulaHolder<double> CapDiv_C1_farad
        {
            get
            {
                return m_oCapDivC1Farad;
            }
            set
            {
                m_oCapDivC1Farad.CopyFrom(value);
            }
        }

        [XmlElement("capdiv-R2-ohm")]
        public FormulaHolder<double> CapDiv_R2_ohm
        {
            get
            {
                return m_oCapDivR2Ohm;
            }
            set
            {
                m_oCapDivR2Ohm.CopyFrom(value);
            }
        }

        [XmlElement("capdiv-C2-farad")]
        public FormulaHolder<double> CapDiv_C2_farad
        {
            get
            {
                return m_oCapDivC2Farad;
            }
            set
            {
                m_oCapDivC2Farad.CopyFrom(value);
            }
        }

        [XmlElement("tune-Rle-ohm")]
        public FormulaHolder<double> Tune_Rle_ohm
        {
            get
            {
                return m_oTuneRleOhm;
            }
            set
            {
                m_oTuneRleOhm.CopyFrom(value);
            }
        }

        [XmlElement("tune-Lle-henry")]
        public FormulaHolder<double> Tune_Lle_henry
        {
            get
            {
                return m_oTuneLleHenry;
            }
            set
            {
                m_oTuneLleHenry.CopyFrom(value);
            }
        }

        /// <summary>
        /// The property Sec_kV is backed by m_oPrimkV and is written to XML as prim-kV.
        /// </summary>
        [XmlElement("prim-kV")]
        public FormulaHolder<double> Sec_kV
        {
            get
            {
                return m_oPrimkV;
            }
            set
            {
                m_oPrimkV.CopyFrom(value);
            }
        }

        /// <summary>
        /// The property Prim_kV is backed by m_oSeckV and is written to XML as sec-kV. For example,
        /// Create sets Prim_kV to 22, which stores 22 in m_oSeckV and saves it under sec-kV.
        /// CopyToETA then reads the same property, so the engine's Prim_kV still receives 22.
        /// </summary>
        [XmlElement("sec-kV")]
        public FormulaHolder<double> Prim_kV
        {
            get
            {
                return m_oSeckV;
            }
            set
            {
                m_oSeckV.CopyFrom(value);
            }
        }

        [XmlElement("Rp-ohm")]
        public FormulaHolder<double> Rp_ohm
        {
            get
            {
                return m_oRpOhm;
            }
            set
            {
                m_oRpOhm.CopyFrom(value);
            }
        }

        [XmlElement("Lp-henry")]
        public FormulaHolder<double> Lp_henry
        {
            get
            {
                return m_oLpHenry;
            }
            set
            {
                m_oLpHenry.CopyFrom(value);
            }
        }

        [XmlElement("Rs-ohm")]
        public FormulaHolder<double> Rs_ohm
        {
            get
            {
                return m_oRsOhm;
            }
            set
            {
                m_oRsOhm.CopyFrom(value);
            }
        }

        [XmlElement("Ls-henry")]
        public FormulaHolder<double> Ls_henry
        {
            get
            {
                return m_oLsHenry;
            }
            set
            {
                m_oLsHenry.CopyFrom(value);
            }
        }

        [XmlElement("Rmag-ohm")]
        public FormulaHolder<double> Rmag_ohm
        {
            get
            {
                return m_oRmagOhm;
            }
            set
            {
                m_oRmagOhm.CopyFrom(value);
            }
        }

        [XmlElement("Lmag-ohm")]
        public FormulaHolder<double> Lmag_ohm
        {
            get
            {
                return m_oLmagOhm;
            }
            set
            {
                m_oLmagOhm.CopyFrom(value);
            }
        }

        [XmlElement("filter-Rlf-ohm")]
        public FormulaHolder<double> Filter_Rlf_ohm
        {
            get
            {
                return m_oFilterRlfOhm;
            }
            set
            {
                m_oFilterRlfOhm.CopyFrom(value);
            }
        }

        [XmlElement("filter-Lf-henry")]
        public FormulaHolder<double> Filter_Lf_henry
        {
            get
            {
                return m_oFilterLfHenry;
            }
            set
            {
                m_oFilterLfHenry.CopyFrom(value);
            }
        }

        [XmlElement("filter-Rcf-ohm")]
        public FormulaHolder<double> Filter_Rcf_ohm
        {
            get
            {
                return m_oFilterRcfOhm;
            }
            set
            {
                m_oFilterRcfOhm.CopyFrom(value);
            }
        }

        [XmlElement("filter-cf-ohm")]
        public FormulaHolder<double> Filter_Cf_farad
        {
            get
            {
                return m_oFilterCfFarad;
            }
            set
            {
                m_oFilterCfFarad.CopyFrom(value);
            }
        }

        [XmlElement("filter-Rf-henry")]
        public FormulaHolder<double> Filter_Rf_ohm
        {
            get
            {
                return m_oFilterRfOhm;
            }
            set
            {
                m_oFilterRfOhm.CopyFrom(value);
            }
        }

        [XmlElement("load-Rlo-ohm")]
        public FormulaHolder<double> Load_Rlo_ohm
        {
            get
            {
                return m_oLoadRloOhm;
            }
            set
            {
                m_oLoadRloOhm.CopyFrom(value);
            }
        }

        [XmlElement("load-Lo-henry")]
        public FormulaHolder<double> Load_Lo_henry
        {
            get
            {
                return m_oLoadLoHenry;
            }
            set
            {
                m_oLoadLoHenry.CopyFrom(value);
            }
        }

        [XmlElement("load-Ro-ohm")]
        public FormulaHolder<double> Load_Ro_ohm
        {
            get
            {
                return m_oLoadRoOhm;
            }
            set
            {
                m_oLoadRoOhm.CopyFrom(value);
            }
        }

        #endregion

        #region Runtime Parameters

        /// <summary>
        /// Every holder is created with the object, so the getters never return null and the
        /// copying setters always have a target.
        /// </summary>
        private FormulaHolder<double> m_oCapDivR1Ohm = new FormulaHolder<double>("CapDiv_R1_ohm", "");
        private FormulaHolder<double> m_oCapDivC1Farad = new FormulaHolder<double>("CapDiv_C1_farad", "");
        private FormulaHolder<double> m_oCapDivR2Ohm = new FormulaHolder<double>("CapDiv_R2_ohm", "");
        private FormulaHolder<double> m_oCapDivC2Farad = new FormulaHolder<double>("CapDiv_C2_farad", "");
        private FormulaHolder<double> m_oTuneRleOhm = new FormulaHolder<double>("Tune_Rle_ohm", "");
        private FormulaHolder<double> m_oTuneLleHenry = new FormulaHolder<double>("Tune_Lle_henry", "");
        /// <summary>
        /// This field backs the Sec_kV property, and m_oSeckV on the next line backs Prim_kV.
        /// </summary>
        private FormulaHolder<double> m_oPrimkV = new FormulaHolder<double>("Prim_kV", "");
        private FormulaHolder<double> m_oSeckV = new FormulaHolder<double>("Sec_kV", "");
        private FormulaHolder<double> m_oRpOhm = new FormulaHolder<double>("Rp_ohm", "");
        private FormulaHolder<double> m_oLpHenry = new FormulaHolder<double>("Lp_henry", "");
        private FormulaHolder<double> m_oRsOhm = new FormulaHolder<double>("Rs_ohm", "");
        private FormulaHolder<double> m_oLsHenry = new FormulaHolder<double>("Ls_henry", "");
        private FormulaHolder<double> m_oRmagOhm = new FormulaHolder<double>("Rmag_ohm", "");
        private FormulaHolder<double> m_oLmagOhm = new FormulaHolder<double>("Lmag_ohm", "");
        private FormulaHolder<double> m_oFilterRlfOhm = new FormulaHolder<double>("Filter_Rlf_ohm", "");
        private FormulaHolder<double> m_oFilterLfHenry = new FormulaHolder<double>("Filter_Lf_henry", "");
        private FormulaHolder<double> m_oFilterRcfOhm = new FormulaHolder<double>("Filter_Rcf_ohm", "");
        private FormulaHolder<double> m_oFilterCfFarad = new FormulaHolder<double>("Filter_Cf_farad", "");
        private FormulaHolder<double> m_oFilterRfOhm = new FormulaHolder<double>("Filter_Rf_ohm", "");
        private FormulaHolder<double> m_oLoadRloOhm = new FormulaHolder<double>("Load_Rlo_ohm", "");
        private FormulaHolder<double> m_oLoadLoHenry = new FormulaHolder<double>("Load_Lo_henry", "");
        private FormulaHolder<double> m_oLoadRoOhm = new FormulaHolder<double>("Load_Ro_ohm", "");

        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. It leaves CVTNo at 0 and sets
        /// no parameter values beyond the holders' own defaults.
        /// </summary>
        public PowerModelCVT()
        {
        }

        /// <summary>
        /// Creates a CVT for a measurement point. CVTNo is -1 here, and the default label replaces
        /// the empty one set by the numbered overload.
        /// </summary>
        public static PowerModelCVT Create(EMeasurementPoint eLocation, eCVT type, string sDefaultLabel)
        {
            // For CVT1 this call already fills the typical values and sets Model to Linear. Any
            // other type comes back with the holders' defaults and Model as it was.
            var oRetval = Create(-1, type);
            // Location is what Key returns, so this value decides which measurement point the CVT
            // is stored under.
            oRetval.Location = eLocation;
            // This must come after Create(-1, type), because the CVT1 defaults switch OpStatus off
            // and this turns it back on.
            oRetval.OpStatus.CurrentValue = true;
            // Preview is turned on for every type, not only for CVT1.
            oRetval.Preview.CurrentValue = true;
            // This replaces the empty label that the numbered overload set.
            oRetval.Label = sDefaultLabel;

            return oRetval;
        }

        /// <summary>
        /// Only CVT1 gets typical values. Any other type keeps the holders' own defaults, and Model
        /// is left unchanged.
        /// </summary>
        public static PowerModelCVT Create(int iCVTNo, eCVT type)
        {
            // The label starts as an empty string, and the measurement-point overload later
            // replaces it.
            var oRetval = new PowerModelCVT();
            oRetval.CVTNo = iCVTNo;
            oRetval.Label = "";

            // When the type is not CVT1, the whole block is skipped. OpStatus is then left
            // untouched here as well.
            if (type == eCVT.CVT1)
            {
                // The typical ratio is 22 kV to 0.11 kV, which is 22 / 0.11 = 200.
                oRetval.Prim_kV.CurrentValue = 22;
                // Through the property, this writes to m_oPrimkV and is saved under prim-kV.
                oRetval.Sec_kV.CurrentValue = .11;
                oRetval.CapDiv_R1_ohm.CurrentValue = 1;
                // C1 is 2.2 nF and C2 is 37.8 nF, so C1 / (C1 + C2) = 2.2 / 40 = 0.055.
                oRetval.CapDiv_C1_farad.CurrentValue = 2.2e-9;
                oRetval.CapDiv_R2_ohm.CurrentValue = 1;
                oRetval.CapDiv_C2_farad.CurrentValue = 37.8e-9;
                oRetval.Tune_Rle_ohm.CurrentValue = 7910;
                oRetval.Tune_Lle_henry.CurrentValue = 253;
                oRetval.Rp_ohm.CurrentValue = 1400;
                oRetval.Lp_henry.CurrentValue = 1.2;
                // In this notation, 125e-3 is 0.125 ohm and the next line's 123e-6 is 0.000123
                // henry.
                oRetval.Rs_ohm.CurrentValue = 125e-3;
                oRetval.Ls_henry.CurrentValue = 123e-6;
                // 10e6 means 1.0e7, which is ten million ohm. Load_Ro_ohm below uses 1e6, which is
                // one million.
                oRetval.Rmag_ohm.CurrentValue = 10e6;
                oRetval.Lmag_ohm.CurrentValue = 50000;
                oRetval.Filter_Rcf_ohm.CurrentValue = 0.5;
                oRetval.Filter_Cf_farad.CurrentValue = 9.6e-6;
                oRetval.Filter_Rlf_ohm.CurrentValue = 0.5;
                oRetval.Filter_Lf_henry.CurrentValue = 1.005;
                oRetval.Filter_Rf_ohm.CurrentValue = 37.5;
                oRetval.Load_Rlo_ohm.CurrentValue = 14.6;
                oRetval.Load_Ro_ohm.CurrentValue = 1e6;
                oRetval.Load_Lo_henry.CurrentValue = .0802;
                // In CopyToETA, Linear falls through to the 'p' branch of OpSp.
                oRetval.Model = ECtVtModel.Linear;
                // A numbered CVT1 starts out of service. The measurement-point overload sets
                // OpStatus to true afterwards.
                oRetval.OpStatus.CurrentValue = false;
            }

            return oRetval;
        }
        #endregion Constructors

        #region Interface

        /// <summary>
        /// Copies the current values and the bus into the engine object. SetContext is called
        /// before any value is read, so those reads use the given context.
        /// </summary>
        internal void CopyToETA(
            OneBusConnection cx,
            EtaCVT oEtaCVT,
            FormulaContext oContext)
        {
            // No earlier context is restored afterwards, so every holder stays bound to oContext
            // once this method returns.
            SetContext(oContext);
            // A CVT made by the measurement-point overload sends -1 here unless CVTNo was changed
            // afterwards.
            oEtaCVT.CVTnum = CVTNo;
            // Only m_FromBus is taken from the connection.
            oEtaCVT.FromBus = cx.m_FromBus;
            oEtaCVT.CapDiv_R1_ohm = CapDiv_R1_ohm.CurrentValue;
            oEtaCVT.CapDiv_C1_farad = CapDiv_C1_farad.CurrentValue;
            oEtaCVT.CapDiv_R2_ohm = CapDiv_R2_ohm.CurrentValue;
            oEtaCVT.CapDiv_C2_farad = CapDiv_C2_farad.CurrentValue;
            oEtaCVT.Tune_Rle_ohm = Tune_Rle_ohm.CurrentValue;
            oEtaCVT.Tune_Lle_henry = Tune_Lle_henry.CurrentValue;
            // Prim_kV reads m_oSeckV and the next line's Sec_kV reads m_oPrimkV. Each engine field
            // therefore gets the value that was last set through the property of the same name.
            oEtaCVT.Prim_kV = Prim_kV.CurrentValue;
            oEtaCVT.Sec_kV = Sec_kV.CurrentValue;
            oEtaCVT.Rp_ohm = Rp_ohm.CurrentValue;
            oEtaCVT.Lp_henry = Lp_henry.CurrentValue;
            oEtaCVT.Rs_ohm = Rs_ohm.CurrentValue;
            oEtaCVT.Ls_henry = Ls_henry.CurrentValue;
            oEtaCVT.Rmag_ohm = Rmag_ohm.CurrentValue;
            oEtaCVT.Lmag_ohm = Lmag_ohm.CurrentValue;
            oEtaCVT.Filter_Rlf_ohm = Filter_Rlf_ohm.CurrentValue;
            oEtaCVT.Filter_Lf_henry = Filter_Lf_henry.CurrentValue;
            oEtaCVT.Filter_Rcf_ohm = Filter_Rcf_ohm.CurrentValue;
            oEtaCVT.Filter_Cf_farad = Filter_Cf_farad.CurrentValue;
            oEtaCVT.Filter_Rf_ohm = Filter_Rf_ohm.CurrentValue;
            oEtaCVT.Load_Rlo_ohm = Load_Rlo_ohm.CurrentValue;
            oEtaCVT.Load_Lo_henry = Load_Lo_henry.CurrentValue;
            // Label, Preview and Location are not passed to oEtaCVT in this method.
            oEtaCVT.Load_Ro_ohm = Load_Ro_ohm.CurrentValue;
            // Only Nonlinear maps to 's'. Every other model, Linear included, maps to 'p'.
            oEtaCVT.OpSp = Model == ECtVtModel.Nonlinear ? 's' : 'p';
            // OpStatus is a base holder, so base.SetContext has already been called on it when
            // this line reads it.
            oEtaCVT.OpStatus = OpStatus.CurrentValue;
        }

        #endregion Interface

        #region IKeyHolder Implementation
        /// <summary>
        /// The key is the location, so two CVTs at the same measurement point have equal keys.
        /// </summary>
        public EMeasurementPoint Key
        {
            // Location comes from the base class, and this getter performs no check on it.
            get { return Location; }
        }
        #endregion IKeyHolder Implementation

        /// <summary>
        /// The base holders are given the context first, then this class's own parameter holders.
        /// </summary>
        public override void SetContext(FormulaContext oContext)
        {
            // The base runs first so its holders, among them OpStatus and Preview, are set before
            // this class's parameter holders.
            base.SetContext(oContext);
                // Each of the 22 parameter fields appears here once, although not in declaration
                // order. A holder added to the class but left out of this list would keep its
                // previous context, and CopyToETA would read it under that context.
                FormulaContextSupport.SetContexts(oContext,
                    m_oCapDivR1Ohm,
                    m_oCapDivC1Farad,
                    m_oCapDivR2Ohm,
                    m_oCapDivC2Farad,
                    m_oPrimkV,
                    m_oSeckV,
                    m_oTuneRleOhm,
                    m_oTuneLleHenry,
                    m_oRpOhm,
                    m_oLpHenry,
                    m_oRsOhm,
                    m_oLsHenry,
                    m_oRmagOhm,
                    m_oLmagOhm,
                    m_oFilterRlfOhm,
                    m_oFilterLfHenry,
                    m_oFilterRcfOhm,
                    m_oFilterCfFarad,
                    m_oFilterRfOhm,
                    m_oLoadRloOhm,
                    m_oLoadRoOhm,
                    m_oLoadLoHenry
                    );
            
        }
    }
}
