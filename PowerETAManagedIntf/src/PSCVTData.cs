namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one capacitor voltage transformer.
    /// </summary>
    public class PSCVTData
    {
        public int nCVT;
        public int nFromBusno;
        public double dcR1ohm;
        public double dC1f;
        public double dcR2ohm;
        public double dC2f;
        public double dtuneReohm;
        public double dtuneLehenry;
        public double dprimkV;
        public double dseckV;
        public double dRpohm;
        public double dLphenry;
        public double dRsohm;
        public double dLshenry;
        public double dRmagohm;
        public double dLmagohm;
        public double dRlfohm;
        public double dLlfhenry;
        public double dRcfohm;
        public double dCcffarad;
        public double dRcomfohm;
        public double dRsburdenohm;
        public double dLsburdenHenery;
        public double dRpburdenohm;
        public char cOpSp;
        public bool bOpStatus;
    }
}
