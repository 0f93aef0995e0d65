namespace PowerETAManagedIntf
{
    /// <summary>
    /// Secondary waveforms of one CT in service, one sample per record time step.
    /// </summary>
    public class PSCTOutput
    {
        public int nCTNo;
        public PSOutputData[] CTOutputData;
    }
}
