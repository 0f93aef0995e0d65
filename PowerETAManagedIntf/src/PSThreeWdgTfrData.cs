namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one three-winding transformer.
    /// </summary>
    public class PSThreeWdgTfrData
    {
        public int nTfrNo;
        public int nPriBusNo;
        public int nSecBusNo;
        public int nTerBusNo;
        public char cPrimconfig;
        public char cSecconfig;
        public char cTerconfig;
        public int nPhaseShift;
        public double dMVARating;
        public double dPriTapPU;
        public double dSecTapPU;
        public double dTerTapPU;
        public double dR1PS;
        public double dX1PS;
        public double dR0PS;
        public double dX0PS;
        public double dR1ST;
        public double dX1ST;
        public double dR0ST;
        public double dX0ST;
        public double dR1PT;
        public double dX1PT;
        public double dR0PT;
        public double dX0PT;
        public double dRnHV;
        public double dXnHV;
        public double dRnLV;
        public double dXnLV;
        public double dRnTV;
        public double dXnTV;
    }
}
