namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one automatic voltage regulator.
    /// </summary>
    public class PSAVRData
    {
        public int nGenBusNo;
        public double dKa;
        public double evroVia;
        public double dKe;
        public double dTe;
        public double dKf;
        public double dTf;
        public double dTrec;
        public double dVrmax;
        public double dVrmin;
        public double dEfdmin;
        public double dEfdmax;
        public double dEfd1;
        public double dSEfd1;
        public double dEfd2;
        public double dSEfd2;
    }
}
