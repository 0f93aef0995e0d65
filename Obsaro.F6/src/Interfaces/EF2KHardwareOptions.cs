using System;

namespace Obsaro.F6.Interfaces
{
    [Flags]
    public enum EF2KHardwareOptions
    {
        Unknown = 0,
        DCT = 0x1,
        Dynamic = 0x2,
        EuropeanReferenceDesignation = 0x4,
        FaultRotate = 0x8,
        MultiSourceManipulationMode = 0x10,
        PhaseInterfaceBoard = 0x20,
        PrecisionCrystalHardware = 0x40,
        ProTest = 0x80,
        SatelliteBoard = 0x100,
        SecondSlaveBoard = 0x200,
        SoftwarePhaseInterface = 0x400,
        STG = 0x800,
        TWG = 0x1000,
        TWG1MegDRAM = 0x2000
    }
}
