namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one voltage transformer.
    /// </summary>
    public class PSVTData
    {
        public int nVTNo;
        public int nVTbusNo;
        public double dPrimkV;
        public double dSeckV;
        public double dR1;
        public double dL1;
        public double dR2;
        public double dl2;
        public double dLmag;
        public double dRbs;
        public double dLbs;
        public double dRbp;
        public char cOpSp;
        public bool bOpStatus;
    }
}
