/*
 * Maps current transformer records between the engine's PSCTData and the XML-serializable EtaCT,
 * including three sample arrays whose length is governed by Samples. Reading from the engine sizes
 * the local arrays from nSamples and copies that many values, and To_GALLEDOR_class does the
 * reverse. The collection converts every CT in order and sends the array to SetPSCTData in one
 * call.
 */
using System.Linq;
using PowerETAManagedIntf;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// This class is the current transformer equivalent of the class PSCurrentTransformerData from the ETA library.
    /// </summary>
    public class EtaCT
    {
        [XmlAttribute()]
        public int CTNo { get; set; }

        [XmlAttribute()]
        public int FromBus { get; set; }

        [XmlAttribute()]
        public int ToBus { get; set; }

        [XmlAttribute()]
        public double BrRes { get; set; }

        [XmlAttribute()]
        public double BrReac { get; set; }

        [XmlAttribute()]
        public double SecRes { get; set; }

        [XmlAttribute()]
        public double SecReac { get; set; }

        [XmlAttribute()]
        public double CTRatio { get; set; }

        [XmlAttribute()]
        public char OpSp { get; set; }

        /// <summary>
        /// Samples sets how many entries of Rm, Current and Voltage are copied in both directions;
        /// changing it without resizing the arrays breaks the copy.
        /// </summary>
        [XmlAttribute()]
        public int Samples { get; set; }

        [XmlAttribute()]
        public bool OpStatus { get; set; }

        [XmlAttribute()]
        public double[] Rm { get; set; }

        [XmlAttribute()]
        public double[] Current { get; set; }

        [XmlAttribute()]
        public double[] Voltage { get; set; }


        /// <summary>
        /// Leaves Samples at zero and the three arrays null.
        /// </summary>
        public EtaCT()
            : base()
        { 
        }

        public EtaCT(PSCTData oData)
            : base()
        {
            this.CTNo = oData.nCTNo;
            this.FromBus = oData.nFromBus;
            this.ToBus = oData.nToBus;
            this.BrRes = oData.dBrRes;
            this.BrReac = oData.dBrReac;
            this.SecRes = oData.dSecRes;
            this.SecReac = oData.dSecReac;
            this.CTRatio = oData.dCTRatio;
            this.OpSp = oData.cOpSp;
            this.Samples = oData.nSamples;
            this.OpStatus = oData.bOpStatus;
            // The local arrays are sized from nSamples, not from the engine arrays. With nSamples
            // 3 and a drm of length 5, only the first three values are kept, and an engine array
            // shorter than nSamples throws IndexOutOfRangeException.
            this.Rm = new double[this.Samples];
            this.Current = new double[this.Samples];
            this.Voltage = new double[this.Samples];

            for (int i = 0; i < this.Samples; i++)
            {
                this.Rm[i] = oData.drm[i];
                this.Current[i] = oData.dCurrent[i];
                this.Voltage[i] = oData.dVoltage[i];
            }
        }


        #region Conversion to Galledor dll PSCTData class

        /// <summary>
        /// Rm, Current and Voltage must each hold at least Samples entries; the engine arrays are
        /// always created with exactly Samples entries, so any extra local values are dropped.
        /// </summary>
        internal PSCTData To_GALLEDOR_class()
        {
            PSCTData oData = new PSCTData();

            oData.nCTNo = this.CTNo;
            oData.nFromBus = this.FromBus;
            oData.nToBus = this.ToBus;
            oData.dBrRes = this.BrRes;
            oData.dBrReac = this.BrReac;
            oData.dSecRes = this.SecRes;
            oData.dSecReac = this.SecReac;
            oData.dCTRatio = this.CTRatio;
            oData.cOpSp = this.OpSp;
            oData.nSamples = this.Samples;
            oData.bOpStatus = this.OpStatus;
            oData.drm = new double[this.Samples];
            oData.dCurrent = new double[this.Samples];
            oData.dVoltage = new double[this.Samples];

            for (int i = 0; i < this.Samples; i++)
            {
                oData.drm[i] = this.Rm[i];
                oData.dCurrent[i] = this.Current[i];
                oData.dVoltage[i] = this.Voltage[i];
            }

            return oData;
        }

        #endregion
    }


    /// <summary>
    /// This class is the collection of the wrapped eta data
    /// </summary>
    public class EtaCTCollection : EtaCircuitComponentCollection
    {
        public EtaCT[] CurrentTransformers { get; set; }

        public EtaCTCollection()
            : base()
        {
        }

        /// <summary>
        /// Default CTs have Samples 0 and null arrays, which To_GALLEDOR_class handles because the loop
        /// does not run.
        /// </summary>
        public EtaCTCollection(int icCTs)
            : base()
        {
            this.CurrentTransformers = new EtaCT[icCTs];

            for (int i = 0; i < icCTs; i++)
                this.CurrentTransformers[i] = new EtaCT();
        }

        /// <summary>
        /// Keeps engine order; each CT copies its own sample arrays, so the result does not share
        /// those arrays with oData.
        /// </summary>
        public EtaCTCollection(PSCTData[] oData)
            : base()
        {
            int icItems = oData.Length;
            this.CurrentTransformers = new EtaCT[icItems];

            for (int i = 0; i < icItems; i++)
                this.CurrentTransformers[i] = new EtaCT(oData[i]);
        }

        #region Conversion to Galledor dll

        /// <summary>
        /// CurrentTransformers must be set first; an empty array returns 0 without calling the
        /// wrapper, otherwise SetPSCTData's result is returned.
        /// </summary>
        internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
        {
            int icItems = this.CurrentTransformers.Length;

            if (icItems > 0)
            {
                PSCTData[] PSCTDataCollection = new PSCTData[icItems];

                for (int i = 0; i < icItems; i++)
                    PSCTDataCollection[i] = this.CurrentTransformers[i].To_GALLEDOR_class();

                return EtaDllWrapper.SetPSCTData(PSCTDataCollection);
            }

            else
                return 0;
        }
        #endregion
    }
}
