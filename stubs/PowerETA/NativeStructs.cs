// Stands in for the C header of the native transient engine PowerETA.dll: the records that the
// managed wrapper (022 PowerETAManagedIntf) fills and hands to the engine, and the library handle.
// Field names are those of the wrapper's managed types; only the fields the stand-in engine reads
// are declared, and the records of elements it does not model are empty.

public struct HINSTANCE__
{
    public int unused;
}

public struct sPSSystemData
{
    public double dFrequency;
    public double dBaseMVA;
    public double dMaxSimTime;
    public double dRecordTimeStep;
    public int nNoOfBus;
    public int nNoOfSources;
    public int nNoOfLoads;
    public int nNoOfSyncGenerators;
    public int nNoOfMagBranch;
    public int nNoOfCB;
    public int nNoOfTwoWdgTfr;
    public int nNoOfThreeeWdgTfr;
    public int nNoOfSCktTLine;
    public int nNoOf3TerminalLines;
    public int nNoOfDCktTLine;
    public int nNoOfCTs;
    public int nNoOfVTs;
    public int nNoOfCVTs;
    public int nNoOfAVRs;
    public int nNoOfGovernors;
    public int nNoOfFaults;
    public double dCalcNoOfOutages;
    public double dNoOfMonitoredElements;
    public double dNoOfMonitoredQuantities;
}

public struct sPSBus
{
    public int nBusNo;
    public double dNominalVoltage;
}

public struct sPSSource
{
    public int nFromBusNo;
    public double dSpVoltage;
    public double dr1, dx1, dr0, dx0;
}

public struct sPSGenerator
{
    public int nBusNo;
    public int nNoOfUnits;
    public double dMVARating;
    public double dSpVoltage;
    public double dRa;
    public double dXDdoubledash;
}

public struct sPSLoad
{
    public int nFromBusNo;
    public double dRealPower;
    public double dReactivePower;
}

public struct sPSCircuitBreaker
{
    public int nFromBus;
    public int nToBus;
    public int nStatus;
    public double dClosingTime;
    public double dOpeningTime;
}

public struct sPSTwoWdgTfr
{
    public int nPrimBusNo, nSecBusNo;
    public char cPrimConfig, cSecConfig;
    public double dMVARating;
    public double dr1, dx1, dr0, dx0;
}

public struct sPSThreeWdgTfr
{
    public int nPriBusNo, nSecBusNo, nTerBusNo;
    public char cPrimconfig, cSecconfig, cTerconfig;
    public double dMVARating;
    public double dR1PS, dX1PS, dR0PS, dX0PS;
    public double dR1ST, dX1ST, dR0ST, dX0ST;
    public double dR1PT, dX1PT, dR0PT, dX0PT;
}

public struct sPSSCktTLine
{
    public int nFromBus, nToBus;
    public double dlengthkm;
    public double dR1perkm, dX1perkm, dR0perkm, dX0perkm;
}

public struct sThreeTerminalLine
{
    public int nFromBus, nToBus, nTerBus;
    public double dlength, dTerLength, dtapdistance;
    public double dR1perkm, dX1perkm, dR0perkm, dX0perkm;
    public double dR1Terperkm, dX1Terperkm, dR0Terperkm, dX0Terperkm;
}

public unsafe struct sPSDCktTLine
{
    public int nFromBus1ckt, nToBus1ckt, nFromBus2ckt, nToBus2ckt;
    public double dlengthkm;
    /// <summary>
    /// 6 by 6 phase matrices per km, row by row: phases a, b, c of circuit 1, then of circuit 2.
    /// </summary>
    public fixed double dR1perkm[36];
    public fixed double dX1perkm[36];
}

public struct sPSCT
{
    public int nCTNo;
    public int nFromBus, nToBus;
    public double dCTRatio;
    public bool bOpStatus;
}

public struct sPSVT
{
    public int nVTNo;
    public int nVTbusNo;
    public double dPrimkV, dSeckV;
    public bool bOpStatus;
}

public struct sPSCVT
{
    public int nCVT;
    public int nFromBusno;
    public double dC1f, dC2f, dprimkV, dseckV;
    public bool bOpStatus;
}

public struct sPSConstFaultData
{
    public int nFaultFromBusNo, nFaultToBusNo;
    public int nFaultType;
    public double dFaultlocation;
    public double dFaultOccuringTime, dFaultClearingTime;
    public double dFaultResNeutralGround, dFaultResPhaseNeutral;
}

public struct sPSSwitchData { }
public struct sPSMagBranch { }
public struct sPSZigZagTfr { }
public struct sPSAutoTrafo { }
public struct sPSAutowithTerTrafo { }
public struct sPSTwoWdgZigZagTf { }
public struct sPSScottTTf { }
public struct sPSMultiTappedLine { }
public struct sPSAVR { }
public struct sPSGovernor { }
public struct sPSRelay { }
public struct sPrimaryVInput { }
public struct sPrimaryIInput { }
