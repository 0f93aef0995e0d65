/*
 * Describes a current transformer for the ETA solver: burden and secondary impedances and primary
 * and secondary ratings as formula holders, plus an excitation curve made of matching voltage,
 * current and remnant-flux arrays. The Create overloads fill these from fixed presets per ECT
 * type, and the location-based overload then switches the unit on for operation and preview.
 * CopyToETA hands the formula context to the inherited holders and to these six before reading any
 * CurrentValue, then writes the values, a derived ratio and copies of the curve arrays into an
 * EtaCT.
 */
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.ETAModel.LocalizedStrings;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Definition of a CT
    /// </summary>
    public class PowerModelCT : PowerModelInstrumentTransformer
    {
        /// <summary>
        /// Actual consecutive CT index
        /// </summary>
        [XmlAttribute("CT-id")]
        public int CTNo { get; set; }

        /// <summary>
        /// Preset curve for ECT.CT1, where index i of the voltage, current and remnant-flux tables
        /// forms one sample; Create reads indices 0 to 7, so each table needs at least eight
        /// entries.
        /// </summary>
        private static double[] CT1_Voltages = { 76.0, 114.0, 136.0, 144.0, 148.0, 150.3, 150.7, 151.0 };
        private static double[] CT1_Currents = { 0.005, 0.010, 0.022, 0.050, 0.100, 0.200, 0.500, 1.000 };
        private static double[] CT1_Rm = { 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0 };

        /// <summary>
        /// Six-point curve used by ECT.CT2 and reused unchanged by CT3 and MI; Create reads indices
        /// 0 to 5 of each table.
        /// </summary>
        private static double[] CT2_Voltages = { 85.0, 105.0, 140.0, 150.0, 160.0, 175.0 };
        private static double[] CT2_Currents = { 0.04, 0.05, 0.1, 0.2, 1.0, 10.0 };
        private static double[] CT2_Rm = { 100.0, 100.0, 100.0, 100.0, 100.0, 100.0 };

        /// <summary>
        /// Each holder is created once per instance and the property setters only copy into it, so
        /// the instances passed to SetContext are the ones the properties expose.
        /// </summary>
        private FormulaHolder<double> m_oBrRes = new FormulaHolder<double>("BrRes", "".SRInterfaces(SR.EUnits_Ohms));
        private FormulaHolder<double> m_oBrReac = new FormulaHolder<double>("BrReac", "".SRInterfaces(SR.EUnits_Ohms));
        private FormulaHolder<double> m_oSecRes = new FormulaHolder<double>("SecRes", "".SRInterfaces(SR.EUnits_Ohms));
        private FormulaHolder<double> m_oSecReac = new FormulaHolder<double>("SecReac", "".SRInterfaces(SR.EUnits_Ohms));
        private FormulaHolder<double> m_oPrimkV = new FormulaHolder<double>("Prim_kV", "".SRInterfaces(SR.EUnits_kV));
        private FormulaHolder<double> m_oSeckV = new FormulaHolder<double>("Sec_kV", "".SRInterfaces(SR.EUnits_kV));

        [XmlElement("burden-res")]
        public FormulaHolder<double> BrRes
        {
            get { return m_oBrRes; }
            set
            {
                m_oBrRes.CopyFrom(value);
            }
        }

        [XmlElement("burden-reac")]
        public FormulaHolder<double> BrReac
        {
            get { return m_oBrReac; }
            set
            {
                m_oBrReac.CopyFrom(value);
            }
        }

        [XmlElement("secondary-res")]
        public FormulaHolder<double> SecRes
        {
            get { return m_oSecRes; }
            set
            {
                m_oSecRes.CopyFrom(value);
            }
        }

        [XmlElement("secondary-reac")]
        public FormulaHolder<double> SecReac
        {
            get { return m_oSecReac; }
            set
            {
                m_oSecReac.CopyFrom(value);
            }
        }

        /// <summary>
        /// Number of curve samples; CopyToETA copies exactly this many entries, so Rm, Current and
        /// Voltage must each hold at least Samples values, or indexing throws
        /// IndexOutOfRangeException, or NullReferenceException when an array is null.
        /// </summary>
        [XmlAttribute("num-samples")]
        public int Samples
        {
            get;
            set;
        }

        [XmlArray("remnant-flux")]
        [XmlArrayItem("d")]
        public double[] Rm
        {
            get;
            set;
        }

        [XmlArray("current")]
        [XmlArrayItem("d")]
        public double[] Current
        {
            get;
            set;
        }

        [XmlArray("voltage")]
        [XmlArrayItem("d")]
        public double[] Voltage
        {
            get;
            set;
        }


        [XmlElement("prim-kV")]
        public FormulaHolder<double> Sec_kV
        {
            get { return m_oPrimkV; }
            set
            {
                m_oPrimkV.CopyFrom(value);
            }
        }

        [XmlElement("sec-kV")]
        public FormulaHolder<double> Prim_kV
        {
            get { return m_oSeckV; }
            set
            {
                m_oSeckV.CopyFrom(value);
            }
        }

        public PowerModelCT()
        {
        }

        /// <summary>
        /// Builds the preset with CTNo -1, then sets OpStatus to true, overriding the false that
        /// every preset case assigns, and turns Preview on.
        /// </summary>
        public static PowerModelCT Create(EMeasurementPoint eLocation, ECT type, string sDefaultLabel)
        {
            PowerModelCT oModel = Create(-1, type);
            oModel.Location = eLocation;
            oModel.OpStatus.CurrentValue = true;
            oModel.Preview.CurrentValue = true;
            oModel.Label = sDefaultLabel;
            return oModel;
        }

        /// <summary>
        /// Each case sets impedances, ratings and a Linear model, leaves OpStatus false, and
        /// allocates the three arrays at Samples length before copying the preset tables. A type
        /// matching no case returns a model with only CTNo and an empty Label set, Samples 0 and
        /// null arrays; CopyToETA still works on it because its copy loop never runs.
        /// </summary>
        public static PowerModelCT Create(int iCTNo, ECT type)
        {
            PowerModelCT oModel = new PowerModelCT();
            oModel.CTNo = iCTNo;
            oModel.Label = "";

            switch (type)
            {
                case ECT.CT1:
                    oModel.BrRes.CurrentValue = 10.0;
                    oModel.BrReac.CurrentValue = 0.0;
                    oModel.SecRes.CurrentValue = 5;
                    oModel.SecReac.CurrentValue = 0.0;
                    // Together with Sec_kV = 1 on the next line this gives CopyToETA a CTRatio of
                    // 1000 / 1 = 1000.
                    oModel.Prim_kV.CurrentValue = 1000;
                    oModel.Sec_kV.CurrentValue = 1;
                    oModel.Model = ECtVtModel.Linear;

                    oModel.OpStatus.CurrentValue = false;
                    oModel.Samples = 8;
                    oModel.Rm = new double[oModel.Samples];
                    oModel.Current = new double[oModel.Samples];
                    oModel.Voltage = new double[oModel.Samples];

                    for (int i = 0; i < oModel.Samples; i++)
                    {
                        oModel.Voltage[i] = CT1_Voltages[i];
                        oModel.Current[i] = CT1_Currents[i];
                        oModel.Rm[i] = CT1_Rm[i];
                    }
                    break;
                case ECT.CT2:
                    oModel.BrRes.CurrentValue = 0.253;
                    oModel.BrReac.CurrentValue = 0.0;
                    oModel.SecRes.CurrentValue = 0.40;
                    oModel.SecReac.CurrentValue = 0.175;
                    // With Sec_kV = 1 the ratio sent is 100 / 1 = 100, shared by CT2, CT3 and MI.
                    oModel.Prim_kV.CurrentValue = 100;
                    oModel.Sec_kV.CurrentValue = 1;
                    oModel.Model = ECtVtModel.Linear;

                    oModel.OpStatus.CurrentValue = false;
                    oModel.Samples = 6;
                    oModel.Rm = new double[oModel.Samples];
                    oModel.Current = new double[oModel.Samples];
                    oModel.Voltage = new double[oModel.Samples];

                    for (int i = 0; i < oModel.Samples; i++)
                    {
                        oModel.Voltage[i] = CT2_Voltages[i];
                        oModel.Current[i] = CT2_Currents[i];
                        oModel.Rm[i] = CT2_Rm[i];
                    }
                    break;
                // CT3 keeps CT2's ratings and curve but uses different burden and secondary
                // impedance values.
                case ECT.CT3:
                    oModel.BrRes.CurrentValue = 4.00;
                    oModel.BrReac.CurrentValue = 0.175;
                    oModel.SecRes.CurrentValue = 0.253;
                    oModel.SecReac.CurrentValue = 0.0;
                    oModel.Prim_kV.CurrentValue = 100;
                    oModel.Sec_kV.CurrentValue = 1;
                    oModel.Model = ECtVtModel.Linear;

                    oModel.OpStatus.CurrentValue = false;
                    oModel.Samples = 6;
                    oModel.Rm = new double[oModel.Samples];
                    oModel.Current = new double[oModel.Samples];
                    oModel.Voltage = new double[oModel.Samples];

                    for (int i = 0; i < oModel.Samples; i++)
                    {
                        oModel.Voltage[i] = CT2_Voltages[i];
                        oModel.Current[i] = CT2_Currents[i];
                        oModel.Rm[i] = CT2_Rm[i];
                    }
                    break;
                // MI uses CT2's burden resistance and secondary reactance with a 4.00 ohm
                // secondary resistance, on the same curve and ratings.
                case ECT.MI:
                    oModel.BrRes.CurrentValue = 0.253;
                    oModel.BrReac.CurrentValue = 0.0;
                    oModel.SecRes.CurrentValue = 4.00;
                    oModel.SecReac.CurrentValue = 0.175;
                    oModel.Prim_kV.CurrentValue = 100;
                    oModel.Sec_kV.CurrentValue = 1;
                    oModel.Model = ECtVtModel.Linear;

                    oModel.OpStatus.CurrentValue = false;
                    oModel.Samples = 6;
                    oModel.Rm = new double[oModel.Samples];
                    oModel.Current = new double[oModel.Samples];
                    oModel.Voltage = new double[oModel.Samples];

                    for (int i = 0; i < oModel.Samples; i++)
                    {
                        oModel.Voltage[i] = CT2_Voltages[i];
                        oModel.Current[i] = CT2_Currents[i];
                        oModel.Rm[i] = CT2_Rm[i];
                    }
                    break;
            }

            return oModel;
        }

        internal void CopyToETA(TwoBusConnection cx, EtaCT oEtaCT, FormulaContext oContext)
        {
            SetContext(oContext);
            oEtaCT.CTNo = CTNo;
            // The bus endpoints come from the TwoBusConnection, not from this object.
            oEtaCT.FromBus = cx.m_FromBus;
            oEtaCT.ToBus = cx.m_ToBus;
            oEtaCT.BrRes = BrRes.CurrentValue;
            oEtaCT.BrReac = BrReac.CurrentValue;
            oEtaCT.SecRes = SecRes.CurrentValue;
            oEtaCT.SecReac = SecReac.CurrentValue;
            // If Sec_kV.CurrentValue is 0 the double division gives infinity, or NaN when both are
            // 0, rather than throwing.
            oEtaCT.CTRatio = Prim_kV.CurrentValue / Sec_kV.CurrentValue;
            // Only ECtVtModel.Nonlinear maps to 's'; every other model value, including the Linear
            // that each preset sets, sends 'p'.
            oEtaCT.OpSp = Model == ECtVtModel.Nonlinear ? 's' : 'p';
            oEtaCT.Samples = Samples;
            oEtaCT.OpStatus = OpStatus.CurrentValue;

            // Fresh arrays are allocated and filled element by element, so later edits to Rm,
            // Current or Voltage do not reach an EtaCT already filled.
            oEtaCT.Rm = new double[Samples];
            oEtaCT.Current = new double[Samples];
            oEtaCT.Voltage = new double[Samples];

            for (int i = 0; i < Samples; i++)
            {
                oEtaCT.Rm[i] = this.Rm[i];
                oEtaCT.Current[i] = this.Current[i];
                oEtaCT.Voltage[i] = this.Voltage[i];
            }
        }

        public override void SetContext(FormulaContext oContext)
        {
            // The base runs first so the inherited holders get the context too, then the six CT
            // holders are registered together.
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[]
            {
                m_oBrRes,
                m_oBrReac,
                m_oSecRes,
                m_oSecReac,
                m_oPrimkV,
                m_oSeckV
            });
        }
    }
}
