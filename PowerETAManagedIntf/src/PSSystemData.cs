namespace PowerETAManagedIntf
{
    /// <summary>
    /// Engine input for system-wide data: frequency, base MVA, time steps and the number of each element.
    /// </summary>
    public class PSSystemData
    {
        public double dFrequency;
        public double dBaseMVA;
        public double dSimStep;
        public double dMaxSimTime;
        public int nMaxBusNo;
        public int nNoOfBus;
        public int nNoOfSources;
        public int nNoOfLoads;
        public int nNoOfSyncGenerators;
        public int nNoOfZigZagTrafo;
        public int nNoOfMagBranch;
        public int nNoOfCB;
        public int nNoOfTwoWdgTfr;
        public int nNoOfAutoTrafo;
        public int nNoOfThreeeWdgTfr;
        public int nNoOfAutowithTerTrafo;
        public int nNoOfTwoWdgZigZagTf;
        public int nNoOfScottTTf;
        public int nNoOfSCktTLine;
        public int nNoOf3TerminalLines;
        public int nNoOfDCktTLine;
        public int nNoOfMulTapLine;
        public int nNoOfCTs;
        public int nNoOfVTs;
        public int nNoOfCVTs;
        public int nNoOfAVRs;
        public int nNoOfGovernors;
        public int nNoOfFaults;
        public int nSwitchIndex;
        public uint nFlags;
        public int nNoOfRelays;
        public int nNoOfVMeasurePoints;
        public int nNoOfIMeasurePoints;
        public double dRecordTimeStep;
    }
}
