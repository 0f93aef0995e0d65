/*
 * Maps two-winding transformer records between the engine's PSTwoWdgTfrData and the
 * XML-serializable Eta2Xformer, and writes a collection back through SetPSTwoWdgTfrData. Every
 * field is copied by value in both directions with no conversion. The constructor and
 * To_GALLEDOR_class must therefore list the same seventeen pairs. CopyIntoGalledorDll converts
 * each transformer in order and sends the array in one call.
 */
using System.Linq;
using PowerETAManagedIntf;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// This class is the transformer equivalent of the class PSTransformer from the ETA library.
    /// </summary>
    public class Eta2Xformer
    {
        [XmlAttribute()]
        public int TfrNo { get; set; }

        [XmlAttribute()]
        public int PrimBusNo { get; set; }

        [XmlAttribute()]
        public int SecBusNo { get; set; }

        /// <summary>
        /// Both winding configurations are single chars passed through unchanged; no allowed
        /// letters are checked here.
        /// </summary>
        [XmlAttribute()]
        public char PrimConfig { get; set; }

        [XmlAttribute()]
        public char SecConfig { get; set; }

        [XmlAttribute()]
        public int PhaseShift { get; set; }

        [XmlAttribute()]
        public double MVARating { get; set; }

        /// <summary>
        /// Both taps are copied as stored, with no per-unit conversion in this class.
        /// </summary>
        [XmlAttribute()]
        public double PriTapinPU { get; set; }

        [XmlAttribute()]
        public double SecTapinPU { get; set; }

        /// <summary>
        /// R1 and X1 are paired with dr1 and dx1, and R0 and X0 with dr0 and dx0.
        /// </summary>
        [XmlAttribute()]
        public double R1 { get; set; }

        [XmlAttribute()]
        public double X1 { get; set; }

        [XmlAttribute()]
        public double R0 { get; set; }

        [XmlAttribute()]
        public double X0 { get; set; }

        /// <summary>
        /// The HV and LV neutral values are paired with the engine's primary and secondary fields:
        /// RnHV with drnPrim, XnHV with dxnPrim, RnLV with drnSec and XnLV with dxnSec.
        /// </summary>
        [XmlAttribute()]
        public double RnHV { get; set; }

        [XmlAttribute()]
        public double XnHV { get; set; }

        [XmlAttribute()]
        public double RnLV { get; set; }

        [XmlAttribute()]
        public double XnLV { get; set; }


        /// <summary>
        /// Leaves all numbers at zero and both config chars at '\0'; XmlSerializer needs this
        /// constructor.
        /// </summary>
        public Eta2Xformer()
            : base()
        { 
        }

        public Eta2Xformer(PSTwoWdgTfrData oData)
            : base()
        {
            this.TfrNo = oData.nTfrNo;
            this.PrimBusNo = oData.nPrimBusNo;
            this.SecBusNo = oData.nSecBusNo;
            this.PrimConfig = oData.cPrimConfig;
            this.SecConfig = oData.cSecConfig;
            this.PhaseShift = oData.nPhaseShift;
            this.MVARating = oData.dMVARating;
            this.PriTapinPU = oData.dPriTapinPU;
            this.SecTapinPU = oData.dSecTapinPU;
            this.R1 = oData.dr1;
            this.X1 = oData.dx1;
            this.R0 = oData.dr0;
            this.X0 = oData.dx0;
            this.RnHV = oData.drnPrim;
            this.XnHV = oData.dxnPrim;
            this.RnLV = oData.drnSec;
            this.XnLV = oData.dxnSec;
        }


        #region Conversion to Galledor dll PSTwoWdgTfrData class

        /// <summary>
        /// Creates a new engine object on every call, using the same HV to primary and LV to
        /// secondary pairing as the constructor.
        /// </summary>
        internal PSTwoWdgTfrData To_GALLEDOR_class()
        {
            PSTwoWdgTfrData oData = new PSTwoWdgTfrData();

            oData.nTfrNo = this.TfrNo;
            oData.nPrimBusNo = this.PrimBusNo;
            oData.nSecBusNo = this.SecBusNo;
            oData.cPrimConfig = this.PrimConfig;
            oData.cSecConfig = this.SecConfig;
            oData.nPhaseShift = this.PhaseShift;
            oData.dMVARating = this.MVARating;
            oData.dPriTapinPU = this.PriTapinPU;
            oData.dSecTapinPU = this.SecTapinPU;
            oData.dr1 = this.R1;
            oData.dx1 = this.X1;
            oData.dr0 = this.R0;
            oData.dx0 = this.X0;
            oData.drnPrim = this.RnHV;
            oData.dxnPrim = this.XnHV;
            oData.drnSec = this.RnLV;
            oData.dxnSec = this.XnLV;

            return oData;
        }

        #endregion
    }


    /// <summary>
    /// This class is the collection of the wrapped eta data
    /// </summary>
    public class Eta2XformerCollection : EtaCircuitComponentCollection
    {
        public Eta2Xformer[] Transformers { get; set; }

        public Eta2XformerCollection()
            : base()
        {
        }

        /// <summary>
        /// Each slot gets a blank transformer, so none are null; a negative count throws
        /// OverflowException.
        /// </summary>
        public Eta2XformerCollection(int icTransformers)
            : base()
        {
            this.Transformers = new Eta2Xformer[icTransformers];

            for (int i = 0; i < icTransformers; i++)
                this.Transformers[i] = new Eta2Xformer();
        }

        /// <summary>
        /// The order of oData is kept; an empty array gives an empty collection.
        /// </summary>
        public Eta2XformerCollection(PSTwoWdgTfrData[] oData)
            : base()
        {
            int icItems = oData.Length;
            this.Transformers = new Eta2Xformer[icItems];

            for (int i = 0; i < icItems; i++)
                this.Transformers[i] = new Eta2Xformer(oData[i]);
        }

        #region Conversion to Galledor dll

        /// <summary>
        /// Transformers must be set first; an empty array returns 0 without calling the wrapper,
        /// otherwise the wrapper's result is returned.
        /// </summary>
        internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
        {
            int icItems = this.Transformers.Length;

            if (icItems > 0)
            {
                PSTwoWdgTfrData[] PSTwoWdgTfrDataCollection = new PSTwoWdgTfrData[icItems];

                for (int i = 0; i < icItems; i++)
                    PSTwoWdgTfrDataCollection[i] = this.Transformers[i].To_GALLEDOR_class();

                return EtaDllWrapper.SetPSTwoWdgTfrData(PSTwoWdgTfrDataCollection);
            }
            else
                return 0;
        }

        #endregion
    }
}
