namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one fault.
    /// </summary>
    public class PSConstFaultData
    {
        public int nFaultFromBusNo;
        public int nFaultToBusNo;
        public int nFaultType;
        public double dFaultlocation;
        public double dFaultOccuringTime;
        public double dFaultClearingTime;
        public double dFaultResNeutralGround;
        public double dFaultResPhaseNeutral;
        public double dTolerancePhaseAOpening;
        public double dTolerancePhaseBOpening;
        public double dTolerancePhaseCOpening;
        public double dFaultInceptionAngle;
    }
}
