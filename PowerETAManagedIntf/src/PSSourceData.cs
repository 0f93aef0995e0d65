namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one source behind its impedance (per unit on the base MVA).
    /// </summary>
    public class PSSourceData
    {
        public int nSourceNo;
        public int nFromBusNo;
        public double dSpVoltage;
        public double dPscheduleg;
        public double dQmin;
        public double dQmax;
        public double dr1;
        public double dx1;
        public double dr0;
        public double dx0;
    }
}
