namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one governor.
    /// </summary>
    public class PSGovernorData
    {
        public int nGenBusNo;
        public double dDroop;
        public double dT1;
        public double dT2;
        public double dT3;
        public double dPmin;
        public double dPmax;
        public double dPup;
        public double dPdown;
        public double dThp;
        public double dTrh;
        public double dTip;
        public double dTLp;
        public double dK1plusK2;
        public double dK3plusK4;
        public double dK5plusK6;
        public double dK7plusK8;
    }
}
