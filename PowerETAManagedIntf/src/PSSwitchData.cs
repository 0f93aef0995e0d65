namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for switch resistances.
    /// </summary>
    public class PSSwitchData
    {
        public double dInitialResClosed;
        public double dPIR;
        public double dResOpen;
        public double dResClosed;
        public double dPhAClosingRes;
        public double dPhBClosingRes;
        public double dPhCClosingRes;
        public double dPhAClosingResShorting;
        public double dPhBClosingResShorting;
        public double dPhCClosingResShorting;
    }
}
