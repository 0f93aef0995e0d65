/*
 * Maps capacitor voltage transformer records between the engine's PSCVTData and the
 * XML-serializable EtaCVT, and lets a collection of them be written back to the engine in one
 * SetPSCVTData call. The constructor that takes PSCVTData and To_GALLEDOR_class are mirror images,
 * so a record read in and written out keeps its values only while both lists stay in step. The
 * collection can be built from an engine array or from a count of blank entries, then pushed out
 * with CopyIntoGalledorDll.
 */
using System.Linq;
using System.Xml.Serialization;
using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// This class is the capacitor voltage transformer equivalent of the class PSCVTData from the ETA library.
    /// </summary>
    public class EtaCVT
    {
        [XmlAttribute()]
        public int CVTnum { get; set; }

        [XmlAttribute()]
        public int FromBus { get; set; }

        /// <summary>
        /// The four CapDiv_ values are read from dcR1ohm, dC1f, dcR2ohm and dC2f and written back
        /// to the same engine fields with no unit conversion.
        /// </summary>
        [XmlAttribute()]
        public double CapDiv_R1_ohm { get; set; }

        [XmlAttribute()]
        public double CapDiv_C1_farad { get; set; }

        [XmlAttribute()]
        public double CapDiv_R2_ohm { get; set; }

        [XmlAttribute()]
        public double CapDiv_C2_farad { get; set; }

        [XmlAttribute()]
        public double Tune_Rle_ohm { get; set; }

        [XmlAttribute()]
        public double Tune_Lle_henry { get; set; }

        [XmlAttribute()]
        public double Prim_kV { get; set; }

        [XmlAttribute()]
        public double Sec_kV { get; set; }

        [XmlAttribute()]
        public double Rp_ohm { get; set; }

        [XmlAttribute()]
        public double Lp_henry { get; set; }

        [XmlAttribute()]
        public double Rs_ohm { get; set; }

        [XmlAttribute()]
        public double Ls_henry { get; set; }

        [XmlAttribute()]
        public double Rmag_ohm { get; set; }

        [XmlAttribute()]
        public double Lmag_ohm { get; set; }

        [XmlAttribute()]
        public double Filter_Rlf_ohm { get; set; }

        [XmlAttribute()]
        public double Filter_Lf_henry { get; set; }

        [XmlAttribute()]
        public double Filter_Rcf_ohm { get; set; }

        [XmlAttribute()]
        public double Filter_Cf_farad { get; set; }

        /// <summary>
        /// Filter_Rf_ohm is paired with the engine field dRcomfohm, not with a field named after
        /// Rf.
        /// </summary>
        [XmlAttribute()]
        public double Filter_Rf_ohm { get; set; }

        /// <summary>
        /// The three Load_ values are paired with the engine burden fields: Load_Rlo_ohm with
        /// dRsburdenohm, Load_Lo_henry with dLsburdenHenery and Load_Ro_ohm with dRpburdenohm.
        /// </summary>
        [XmlAttribute()]
        public double Load_Rlo_ohm { get; set; }

        [XmlAttribute()]
        public double Load_Lo_henry { get; set; }

        [XmlAttribute()]
        public double Load_Ro_ohm { get; set; }

        /// <summary>
        /// Copied as a single char in both directions; no allowed set of values is checked here.
        /// </summary>
        [XmlAttribute()]
        public char OpSp { get; set; }

        [XmlAttribute()]
        public bool OpStatus { get; set; }


        /// <summary>
        /// Leaves every number at zero, OpSp at '\0' and OpStatus false; XmlSerializer needs this
        /// constructor to create instances.
        /// </summary>
        public EtaCVT()
            : base()
        { 
        }

        /// <summary>
        /// Copies all 26 engine fields; the names differ heavily, so any change must be mirrored
        /// line for line in To_GALLEDOR_class.
        /// </summary>
        public EtaCVT(PSCVTData oData)
            : base()
        {
            this.CVTnum = oData.nCVT;
            this.FromBus = oData.nFromBusno;
            this.CapDiv_R1_ohm = oData.dcR1ohm;
            this.CapDiv_C1_farad = oData.dC1f;
            this.CapDiv_R2_ohm = oData.dcR2ohm;
            this.CapDiv_C2_farad = oData.dC2f;
            this.Tune_Rle_ohm = oData.dtuneReohm;
            this.Tune_Lle_henry = oData.dtuneLehenry;
            this.Prim_kV = oData.dprimkV;
            this.Sec_kV = oData.dseckV;
            this.Rp_ohm = oData.dRpohm;
            this.Lp_henry = oData.dLphenry;
            this.Rs_ohm = oData.dRsohm;
            this.Ls_henry = oData.dLshenry;
            this.Rmag_ohm = oData.dRmagohm;
            this.Lmag_ohm = oData.dLmagohm;
            this.Filter_Rlf_ohm = oData.dRlfohm;
            this.Filter_Lf_henry = oData.dLlfhenry;
            this.Filter_Rcf_ohm = oData.dRcfohm;
            this.Filter_Cf_farad = oData.dCcffarad;
            this.Filter_Rf_ohm = oData.dRcomfohm;
            this.Load_Rlo_ohm = oData.dRsburdenohm;
            this.Load_Lo_henry = oData.dLsburdenHenery;
            this.Load_Ro_ohm = oData.dRpburdenohm;
            this.OpSp = oData.cOpSp;
            this.OpStatus = oData.bOpStatus;
        }

        #region Conversion to Galledor dll PSCVTData class

        /// <summary>
        /// Creates a fresh PSCVTData on each call, and every assignment pairs with one line of the
        /// constructor above. For example, a Load_Ro_ohm of 50 read from dRpburdenohm goes back to
        /// dRpburdenohm.
        /// </summary>
        internal PSCVTData To_GALLEDOR_class()
        {
            PSCVTData oData = new PSCVTData();

            oData.nCVT = this.CVTnum;
            oData.nFromBusno = this.FromBus;
            oData.dcR1ohm = this.CapDiv_R1_ohm;
            oData.dC1f = this.CapDiv_C1_farad;
            oData.dcR2ohm = this.CapDiv_R2_ohm;
            oData.dC2f = this.CapDiv_C2_farad;
            oData.dtuneReohm = this.Tune_Rle_ohm;
            oData.dtuneLehenry = this.Tune_Lle_henry;
            oData.dprimkV = this.Prim_kV;
            oData.dseckV = this.Sec_kV;
            oData.dRpohm = this.Rp_ohm;
            oData.dLphenry = this.Lp_henry;
            oData.dRsohm = this.Rs_ohm;
            oData.dLshenry = this.Ls_henry;
            oData.dRmagohm = this.Rmag_ohm;
            oData.dLmagohm = this.Lmag_ohm;
            oData.dRlfohm = this.Filter_Rlf_ohm;
            oData.dLlfhenry = this.Filter_Lf_henry;
            oData.dRcfohm = this.Filter_Rcf_ohm;
            oData.dCcffarad = this.Filter_Cf_farad;
            oData.dRcomfohm = this.Filter_Rf_ohm;
            oData.dRsburdenohm = this.Load_Rlo_ohm;
            oData.dLsburdenHenery = this.Load_Lo_henry;
            oData.dRpburdenohm = this.Load_Ro_ohm;
            oData.cOpSp = this.OpSp;
            oData.bOpStatus = this.OpStatus;

            return oData;
        }

        #endregion
    }


    /// <summary>
    /// This class is the collection of the wrapped eta data
    /// </summary>
    public class EtaCVTCollection : EtaCircuitComponentCollection
    { 
        public EtaCVT[] CapVoltageTransformers { get; set; }

        public EtaCVTCollection()
            : base()
        {
        }

        /// <summary>
        /// Every slot gets a blank EtaCVT, so the array holds no nulls; a negative count throws
        /// OverflowException.
        /// </summary>
        public EtaCVTCollection(int icCVTs)
            : base()
        {
            this.CapVoltageTransformers = new EtaCVT[icCVTs];

            for (int i = 0; i < icCVTs; i++)
                this.CapVoltageTransformers[i] = new EtaCVT();
        }

        /// <summary>
        /// Index i of the result always comes from oData[i]; an empty array gives an empty
        /// collection, which CopyIntoGalledorDll then skips.
        /// </summary>
        public EtaCVTCollection(PSCVTData[] oData)
            : base()
        {
            int icItems = oData.Length;
            this.CapVoltageTransformers = new EtaCVT[icItems];

            for (int i = 0; i < icItems; i++)
                this.CapVoltageTransformers[i] = new EtaCVT(oData[i]);
        }

        #region Conversion to Galledor dll

        /// <summary>
        /// CapVoltageTransformers must be set before this is called; an empty array returns 0
        /// without touching the wrapper, otherwise the result of SetPSCVTData is returned as is.
        /// </summary>
        internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
        {
            int icItems = this.CapVoltageTransformers.Length;

            if (icItems > 0)
            {
                PSCVTData[] PSCVTDataCollection = new PSCVTData[icItems];

                for (int i = 0; i < icItems; i++)
                    PSCVTDataCollection[i] = this.CapVoltageTransformers[i].To_GALLEDOR_class();

                return EtaDllWrapper.SetPSCVTData(PSCVTDataCollection);
            }

            else
                return 0;
        }

        #endregion
    }
}
