namespace PowerETAManagedIntf
{
    /// <summary>
    /// Secondary waveforms of one VT in service, one sample per record time step.
    /// </summary>
    public class PSVTOutput
    {
        public int nVTNo;
        public PSOutputData[] VTOutputData;
    }
}
