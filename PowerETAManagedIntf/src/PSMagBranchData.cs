namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one magnetizing branch.
    /// </summary>
    public class PSMagBranchData
    {
        public double dMVARating;
        public double dQa;
        public double dQb;
        public double dQc;
        public double dXbyR;
        public int nBusNo;
        public int nsamples;
        public int ntype;
        public double[] drm;
        public double[] dCurrent;
        public double[] dVoltage;
    }
}
