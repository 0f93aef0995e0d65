namespace PowerETAManagedIntf
{
    /// <summary>
    /// One output sample of an instrument transformer: phases A, B, C and N.
    /// </summary>
    public struct PSOutputData
    {
        public double dPhaseA;
        public double dPhaseB;
        public double dPhaseC;
        public double dPhaseN;
    }
}
