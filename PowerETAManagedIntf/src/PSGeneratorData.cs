namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one synchronous generator.
    /// </summary>
    public class PSGeneratorData
    {
        public int nGenNo;
        public int nBusNo;
        public int nNoOfUnits;
        public int nPoles;
        public double dMVARating;
        public double dSpVoltage;
        public double dPscheduleg;
        public double dQmin;
        public double dQmax;
        public double dRa;
        public double dXDdash;
        public double dXQdash;
        public double dXd;
        public double dXq;
        public double dXp;
        public double dXDdoubledash;
        public double dXQdoubledash;
        public double dTdodash;
        public double dTqodash;
        public double dTdodoubledash;
        public double dTqodoubledash;
        public double dInertiaConst;
        public double dDampingfactor;
        public double dRn;
        public double dXn;
    }
}
