namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one three-terminal line.
    /// </summary>
    public class PSThreeTerminalLineData
    {
        public int nBranchNo;
        public int nFromBus;
        public int nToBus;
        public int nTerBus;
        public double dlength;
        public double dTerLength;
        public double dtapdistance;
        public double dR1perkm;
        public double dX1perkm;
        public double dB1perkm;
        public double dR0perkm;
        public double dX0perkm;
        public double dB0perkm;
        public double dR1Terperkm;
        public double dX1Terperkm;
        public double dB1Terperkm;
        public double dR0Terperkm;
        public double dX0Terperkm;
        public double dB0Terperkm;
    }
}
