namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one load.
    /// </summary>
    public class PSLoadData
    {
        public int nLoadNo;
        public int nFromBusNo;
        public double dRealPower;
        public double dReactivePower;
        public double dnp;
        public double dnq;
        public int nType;
    }
}
