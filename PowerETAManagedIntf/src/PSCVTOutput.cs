namespace PowerETAManagedIntf
{
    /// <summary>
    /// Secondary waveforms of one CVT in service, one sample per record time step.
    /// </summary>
    public class PSCVTOutput
    {
        public int nCVTNo;
        public PSOutputData[] CVTOutputData;
    }
}
