/*
 * Maps circuit breaker records between the engine's PSCircuitBreakerData and the XML-serializable
 * EtaCircuitBreaker, and writes a whole collection back through SetPSCircuitBreakerData. Reading
 * copies each engine field into a property, and To_GALLEDOR_class copies them back into a new
 * engine object. CopyIntoGalledorDll runs that conversion for each breaker in order and passes the
 * array in one call.
 */
using System.Linq;
using PowerETAManagedIntf;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// This class is the circuit breaker equivalent of the class PSCircuitBreaker from the ETA library.
    /// </summary>
    public class EtaCircuitBreaker
    {
        [XmlAttribute()]
        public int CBNo { get; set; }

        [XmlAttribute()]
        public int FromBus { get; set; }

        [XmlAttribute()]
        public int ToBus { get; set; }

        /// <summary>
        /// Status and SinglePoleOpening stay plain integers and pass through unchanged; no codes
        /// are checked in this class.
        /// </summary>
        [XmlAttribute()]
        public int Status { get; set; }

        [XmlAttribute()]
        public int SinglePoleOpening { get; set; }

        /// <summary>
        /// Both times are copied as given, with no unit conversion and no check that closing and
        /// opening are in any order.
        /// </summary>
        [XmlAttribute()]
        public double ClosingTime { get; set; }

        [XmlAttribute()]
        public double OpeningTime { get; set; }


        /// <summary>
        /// Leaves every field at zero; XmlSerializer needs this constructor.
        /// </summary>
        public EtaCircuitBreaker()
            : base()
        { 
        }

        /// <summary>
        /// Field names differ from the engine's (nSinglepoleOpen becomes SinglePoleOpening); the
        /// mapping must stay symmetric with To_GALLEDOR_class.
        /// </summary>
        public EtaCircuitBreaker(PSCircuitBreakerData oData)
            : base()
        {
            this.CBNo = oData.nCBNo;
            this.FromBus = oData.nFromBus;
            this.ToBus = oData.nToBus;
            this.Status = oData.nStatus;
            this.SinglePoleOpening = oData.nSinglepoleOpen;
            this.ClosingTime = oData.dClosingTime;
            this.OpeningTime = oData.dOpeningTime;
        }


        #region Conversion to Galledor dll PSCircuitBreakerData class

        /// <summary>
        /// Returns a new engine object on each call, filled from the seven properties in the same
        /// pairing the constructor uses.
        /// </summary>
        internal PSCircuitBreakerData To_GALLEDOR_class()
        {
            PSCircuitBreakerData oData = new PSCircuitBreakerData();

            oData.nCBNo = this.CBNo;
            oData.nFromBus = this.FromBus;
            oData.nToBus = this.ToBus;
            oData.nStatus = this.Status;
            oData.nSinglepoleOpen = this.SinglePoleOpening;
            oData.dClosingTime = this.ClosingTime;
            oData.dOpeningTime = this.OpeningTime;

            return oData;
        }

        #endregion
    }


    /// <summary>
    /// This class is the collection of the wrapped eta data
    /// </summary>
    public class EtaCircuitBreakerCollection : EtaCircuitComponentCollection
    {
        public EtaCircuitBreaker[] CircuitBreakers { get; set; }

        public EtaCircuitBreakerCollection()
            : base()
        {
        }

        /// <summary>
        /// Creates blank breakers with all fields zero so every slot is usable; a negative count
        /// throws OverflowException.
        /// </summary>
        public EtaCircuitBreakerCollection(int icCBs)
            : base()
        {
            this.CircuitBreakers = new EtaCircuitBreaker[icCBs];

            for (int i = 0; i < icCBs; i++)
                this.CircuitBreakers[i] = new EtaCircuitBreaker();
        }

        /// <summary>
        /// Preserves engine order; an empty array yields an empty collection.
        /// </summary>
        public EtaCircuitBreakerCollection(PSCircuitBreakerData[] oData)
            : base()
        {
            int icItems = oData.Length;
            this.CircuitBreakers = new EtaCircuitBreaker[icItems];

            for (int i = 0; i < icItems; i++)
                this.CircuitBreakers[i] = new EtaCircuitBreaker(oData[i]);
        }

        #region Conversion to Galledor dll

        /// <summary>
        /// CircuitBreakers must be set first; an empty array returns 0 without calling the wrapper,
        /// otherwise the wrapper's result is returned.
        /// </summary>
        internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
        {
            int icItems = this.CircuitBreakers.Length;

            if (icItems > 0)
            {
                PSCircuitBreakerData[] PSCircuitBreakerDataCollection = new PSCircuitBreakerData[icItems];

                for (int i = 0; i < icItems; i++)
                    PSCircuitBreakerDataCollection[i] = this.CircuitBreakers[i].To_GALLEDOR_class();

                return EtaDllWrapper.SetPSCircuitBreakerData(PSCircuitBreakerDataCollection);
            }
            else
                return 0;
        }

        #endregion
    }
}
