/*
 * Converts bus records between the engine's PSBusData and the XML-serializable EtaBus, and groups
 * buses into a collection that can be written back to the engine. Data comes in through the
 * constructors that take PSBusData, which copy each field by value. Data goes out through
 * CopyIntoGalledorDll, which builds fresh PSBusData objects with To_GALLEDOR_class and hands the
 * whole array to SetPSBusData in one call. The parameterless constructors let XmlSerializer create
 * instances when reading XML.
 */
using System.Linq;
using PowerETAManagedIntf;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// This class is the bus equivalent of the class PSBus from the ETA library.
    /// </summary>
    public class EtaBus
    {
        [XmlAttribute()]
        public int BusNo { get; set; }

        [XmlAttribute()]
        public string BusName { get; set; }

        [XmlAttribute()]
        public double NominalVoltage { get; set; }


        /// <summary>
        /// Leaves BusName null and both numbers at zero; XmlSerializer and the count constructor of
        /// the collection rely on it.
        /// </summary>
        public EtaBus()
            : base()
        { 
        }

        public EtaBus(PSBusData oData)
            : base()
        {
            this.NominalVoltage = oData.dNominalVoltage;
            this.BusNo = oData.nBusNo;
            this.BusName = oData.sBusName;
        }


        #region Conversion to Galledor dll PSBusData class

        /// <summary>
        /// Builds a new engine object on every call, so later changes to this bus do not alter an
        /// object already returned.
        /// </summary>
        internal PSBusData To_GALLEDOR_class()
        {
            PSBusData oData = new PSBusData();

            oData.dNominalVoltage = this.NominalVoltage;
            oData.nBusNo = this.BusNo;
            oData.sBusName = this.BusName;

            return oData;
        }

        #endregion
    }


    /// <summary>
    /// This class is the collection of the wrapped eta data
    /// </summary>
    public class EtaBusCollection : EtaCircuitComponentCollection
    {
        public EtaBus[] Buses { get; set; }

        public EtaBusCollection()
            : base()
        {
        }

        /// <summary>
        /// Fills every slot with a default bus so callers can set fields without null checks; a
        /// negative count throws OverflowException.
        /// </summary>
        public EtaBusCollection(int icBuses)
            : base()
        {
            this.Buses = new EtaBus[icBuses];

            for (int i = 0; i < icBuses; i++)
                this.Buses[i] = new EtaBus();
        }

        /// <summary>
        /// Keeps the engine order, so Buses[i] always comes from oData[i]; an empty array gives an
        /// empty collection.
        /// </summary>
        public EtaBusCollection(PSBusData[] oData)
            : base()
        {
            int icItems = oData.Length;
            this.Buses = new EtaBus[icItems];

            for (int i = 0; i < icItems; i++)
                this.Buses[i] = new EtaBus(oData[i]);
        }

        #region Conversion to Galledor dll

        /// <summary>
        /// Buses must be set first, either by a non-default constructor or by deserialization; an
        /// empty array returns 0 without calling the wrapper, otherwise the wrapper's own result is
        /// returned.
        /// </summary>
        internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
        {
            int icItems = this.Buses.Length;

            if (icItems > 0)
            {
                PSBusData[] PSBusDataCollection = new PSBusData[icItems];

                for (int i = 0; i < icItems; i++)
                    PSBusDataCollection[i] = this.Buses[i].To_GALLEDOR_class();

                return EtaDllWrapper.SetPSBusData(PSBusDataCollection);
            }

            else
                return 0;
        }

        #endregion
    }
}
