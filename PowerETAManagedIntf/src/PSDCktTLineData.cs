namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one double-circuit transmission line.
    /// </summary>
    public class PSDCktTLineData
    {
        public double dlengthkm;
        public int n2cktTransno;
        public int nFromBus1ckt;
        public int nToBus1ckt;
        public int nFromBus2ckt;
        public int nToBus2ckt;
        public double[,] dR1perkm;
        public double[,] dX1perkm;
        public double[,] dB1perkm;
    }
}
