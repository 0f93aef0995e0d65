/*
 * Maps constant fault definitions between the engine's PSConstFaultData and the XML-serializable
 * EtaConstFault, and writes a collection of them back through SetPSConstFaultData. Each record is
 * copied field by field in both directions with no validation, so the values reach the engine
 * exactly as set here. The collection can come from an engine array, from a count of blank faults,
 * or from XML. CopyIntoGalledorDll then converts every entry in order and sends the array in one
 * call.
 */
using System.Linq;
using PowerETAManagedIntf;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// This class is the constant fault equivalent of the class PSConstFault from the ETA library.
    /// </summary>
    public class EtaConstFault
    {
        /// <summary>
        /// Both bus numbers are copied to and from nFaultFromBusNo and nFaultToBusNo, with no check
        /// that the buses exist in any bus collection.
        /// </summary>
        [XmlAttribute()]
        public int FaultFromBusNo { get; set; }

        [XmlAttribute()]
        public int FaultToBusNo { get; set; }

        /// <summary>
        /// Kept as a plain integer and passed through unchanged; this class does not interpret the
        /// code.
        /// </summary>
        [XmlAttribute()]
        public int FaultType { get; set; }

        /// <summary>
        /// Filled from the engine field dFaultlocation; no range check applies, so a value outside
        /// 0 to 100 passes straight through.
        /// </summary>
        [XmlAttribute()]
        public double FaultLocation_Percent { get; set; }

        [XmlAttribute()]
        public double FaultOccuringTime { get; set; }

        [XmlAttribute()]
        public double FaultClearingTime { get; set; }

        [XmlAttribute()]
        public double FaultResNeutralGround { get; set; }

        [XmlAttribute()]
        public double FaultResPhaseNeutral { get; set; }

        /// <summary>
        /// The three phase tolerances are copied separately, so each phase can carry its own value.
        /// </summary>
        [XmlAttribute()]
        public double TolerancePhaseAOpening { get; set; }

        [XmlAttribute()]
        public double TolerancePhaseBOpening { get; set; }

        [XmlAttribute()]
        public double TolerancePhaseCOpening { get; set; }

        [XmlAttribute()]
        public double FaultInceptionAngle { get; set; }


        /// <summary>
        /// Leaves every value at zero, which includes both bus numbers and the fault type;
        /// XmlSerializer needs this constructor.
        /// </summary>
        public EtaConstFault()
            : base()
        { 
        }

        /// <summary>
        /// Copies all twelve engine fields; adding a field here needs the matching line in
        /// To_GALLEDOR_class or it will be lost when written back.
        /// </summary>
        public EtaConstFault(PSConstFaultData oData)
            : base()
        {
            this.FaultFromBusNo = oData.nFaultFromBusNo;
            this.FaultToBusNo = oData.nFaultToBusNo;
            this.FaultType = oData.nFaultType;
            this.FaultLocation_Percent = oData.dFaultlocation;
            this.FaultOccuringTime = oData.dFaultOccuringTime;
            this.FaultClearingTime = oData.dFaultClearingTime;
            this.FaultResNeutralGround = oData.dFaultResNeutralGround;
            this.FaultResPhaseNeutral = oData.dFaultResPhaseNeutral;
            this.TolerancePhaseAOpening = oData.dTolerancePhaseAOpening;
            this.TolerancePhaseBOpening = oData.dTolerancePhaseBOpening;
            this.TolerancePhaseCOpening = oData.dTolerancePhaseCOpening;
            this.FaultInceptionAngle = oData.dFaultInceptionAngle;
        }


        #region Conversion to Galledor dll PSConstFaultData class

        /// <summary>
        /// Builds a new engine object on every call, mirroring the constructor's twelve assignments
        /// one for one.
        /// </summary>
        internal PSConstFaultData To_GALLEDOR_class()
        {
            PSConstFaultData oData = new PSConstFaultData();

            oData.nFaultFromBusNo = this.FaultFromBusNo;
            oData.nFaultToBusNo = this.FaultToBusNo;
            oData.nFaultType = this.FaultType;
            oData.dFaultlocation = this.FaultLocation_Percent;
            oData.dFaultOccuringTime = this.FaultOccuringTime;
            oData.dFaultClearingTime = this.FaultClearingTime;
            oData.dFaultResNeutralGround = this.FaultResNeutralGround;
            oData.dFaultResPhaseNeutral = this.FaultResPhaseNeutral;
            oData.dTolerancePhaseAOpening = this.TolerancePhaseAOpening;
            oData.dTolerancePhaseBOpening = this.TolerancePhaseBOpening;
            oData.dTolerancePhaseCOpening = this.TolerancePhaseCOpening;
            oData.dFaultInceptionAngle = this.FaultInceptionAngle;

            return oData;
        }

        #endregion
    }


    /// <summary>
    /// This class is the collection of the wrapped eta data
    /// </summary>
    public class EtaConstFaultCollection : EtaCircuitComponentCollection
    { 
        public EtaConstFault[] ConstFaults { get; set; }

        public EtaConstFaultCollection()
            : base()
        {
        }

        /// <summary>
        /// Every slot receives a blank fault, so no entry is null; a negative count throws
        /// OverflowException.
        /// </summary>
        public EtaConstFaultCollection(int icFaults)
            : base()
        {
            this.ConstFaults = new EtaConstFault[icFaults];

            for (int i = 0; i < icFaults; i++)
                this.ConstFaults[i] = new EtaConstFault();
        }

        /// <summary>
        /// Order is kept, so ConstFaults[i] always comes from oData[i]; an empty array gives an
        /// empty collection.
        /// </summary>
        public EtaConstFaultCollection(PSConstFaultData[] oData)
            : base()
        {
            int icItems = oData.Length;
            this.ConstFaults = new EtaConstFault[icItems];

            for (int i = 0; i < icItems; i++)
                this.ConstFaults[i] = new EtaConstFault(oData[i]);
        }

        #region Conversion to Galledor dll

        /// <summary>
        /// ConstFaults must be set before the call; an empty array returns 0 and skips the wrapper,
        /// otherwise SetPSConstFaultData's result is returned.
        /// </summary>
        internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
        {
            int icItems = this.ConstFaults.Length;

            if (icItems > 0)
            {
                PSConstFaultData[] PSConstFaultDataCollection = new PSConstFaultData[icItems];

                for (int i = 0; i < icItems; i++)
                    PSConstFaultDataCollection[i] = this.ConstFaults[i].To_GALLEDOR_class();

                return EtaDllWrapper.SetPSConstFaultData(PSConstFaultDataCollection);
            }

            else
                return 0;
        }

        #endregion
    }
}
