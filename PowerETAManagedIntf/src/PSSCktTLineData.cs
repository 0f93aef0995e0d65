namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one single-circuit transmission line.
    /// </summary>
    public class PSSCktTLineData
    {
        public int nBranchNo;
        public int nFromBus;
        public int nToBus;
        public double dlengthkm;
        public double dR1perkm;
        public double dX1perkm;
        public double dB1perkm;
        public double dR0perkm;
        public double dX0perkm;
        public double dB0perkm;
    }
}
