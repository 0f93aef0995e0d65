namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one bus.
    /// </summary>
    public class PSBusData
    {
        public double dNominalVoltage;
        public int nBusNo;
        public string sBusName;
    }
}
