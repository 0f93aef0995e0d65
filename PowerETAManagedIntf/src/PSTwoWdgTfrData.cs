namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one two-winding transformer.
    /// </summary>
    public class PSTwoWdgTfrData
    {
        public int nTfrNo;
        public int nPrimBusNo;
        public int nSecBusNo;
        public char cPrimConfig;
        public char cSecConfig;
        public int nPhaseShift;
        public double dMVARating;
        public double dPriTapinPU;
        public double dSecTapinPU;
        public double dr1;
        public double dx1;
        public double dr0;
        public double dx0;
        public double drnPrim;
        public double dxnPrim;
        public double drnSec;
        public double dxnSec;
    }
}
