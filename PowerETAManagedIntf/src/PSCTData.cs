namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one current transformer.
    /// </summary>
    public class PSCTData
    {
        public int nCTNo;
        public int nFromBus;
        public int nToBus;
        public double dBrRes;
        public double dBrReac;
        public double dSecRes;
        public double dSecReac;
        public double dCTRatio;
        public char cOpSp;
        public int nSamples;
        public bool bOpStatus;
        public double[] drm;
        public double[] dCurrent;
        public double[] dVoltage;
    }
}
