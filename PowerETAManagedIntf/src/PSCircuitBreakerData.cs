namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for one circuit breaker.
    /// </summary>
    public class PSCircuitBreakerData
    {
        public int nCBNo;
        public int nFromBus;
        public int nToBus;
        public int nStatus;
        public int nSinglepoleOpen;
        public double dClosingTime;
        public double dOpeningTime;
    }
}
