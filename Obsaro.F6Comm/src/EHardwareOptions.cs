using System;

namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// Hardware option identifiers. Each option is a power of two.  Therefore
  /// hardware options may be manipulated as bitfields.
  /// </summary>
  [Flags]
  public enum EHardwareOptions : long
  {
    /// <summary>
    /// Option not identified.
    /// </summary>
    Unknown       = 0x00000000,
    /// <summary>
    /// Only the first 6 current sources are available.
    /// </summary>
    F6810         = 0x00000001,
    /// <summary>
    /// 11 voltage amplifiers.
    /// </summary>
    F6885         = 0x00000002,
    /// <summary>
    /// 3 low power current amplifiers.
    /// </summary>
    F6895         = 0x00000004,
    /// <summary>
    /// Extra global memory is available on the SDIO WiFi option module.
    /// </summary>
    F6909         = 0x00000008,
    /// <summary>
    /// All 8 current amplifiers
    /// </summary>
    F6910         = 0x00000010,
    /// <summary>
    /// Frequency set to Vector Shift
    /// </summary>
    F6865         = 0x00000020,
    /// <summary>
    /// Protective Relay tests
    /// </summary>
    F6920         = 0x00000040,
    /// <summary>
    /// Vector sensing
    /// </summary>
    F6800         = 0x00000080,
    /// <summary>
    /// 100 micro-Volt input measurement
    /// </summary>
    F6812         = 0x00000100,
    /// <summary>
    /// 250 micro-Volt input measurement
    /// </summary>
    F6816         = 0x00000200,
    /// <summary>
    /// 6 Current amplifiers
    /// </summary>
    F6020         = 0x00000400,
    /// <summary>
    /// 6 Current sources
    /// </summary>
    F6010         = 0x00000800,
    /// <summary>
    /// 2 Current sources
    /// </summary>
    F6002         = 0x00001000,
    /// <summary>
    /// 1 Current sources
    /// </summary>
    F6001         = 0x00002000,
    /// <summary>
    /// Sold power off -used to test voltage presence
    /// </summary>
    F6820         = 0x00004000,
    /// <summary>
    /// Low Power IxF2000
    /// </summary>
    F6825 = 0x00008000,
    /// <summary>
    /// Network Breaker MU protection test
    /// </summary>
    F6875         = 0x00010000,
    /// <summary>
    /// 6 - 2000W Power Amplifier for F6002 Ampl PCB
    /// </summary>
    F6842         = 0x00020000,
    /// <summary>
    /// 2 - 1000W Power Amplifier for F6002 Ampl PCB
    /// </summary>
    F6860         = 0x00040000,

    /// <summary>
    /// 1 - 1000W Power Amplifier for F6002 Ampl PCB
    /// </summary>
    F6841 = 0x00080000,

    /// <summary>
    /// 3 - 2000W Power Amplifier for F6002 Ampl PCB
    /// </summary>
    F6843 = 0x00100000,

    /// <summary>
    /// 4 - 2000W Power Amplifier for F6002 Ampl PCB
    /// </summary>
    F6844 = 0x00200000,

    /// <summary>
    /// 5 - 2000W Power Amplifier for F6002 Ampl PCB
    /// </summary>
    F6845 = 0x00400000,

    /// <summary>
    /// Supports network bus jerk tests.
    /// </summary>
    F6870 = 0x00800000,

    ///<summary>
    /// Supports clock synchronization.
    ///</summary>
    F6835 = 0x01000000, //F6835 and F6875 was originally designated as {0x00010000, 0x00080000}. Removed and replaced with 0x01000000 before finishing the product.

    /// <summary>
    /// Unified digital amplifier
    ///</summary>
    F6005 = 0x02000000,

    /// <summary>
    /// Three current sources
    ///</summary>
    F6003 = 0x04000000,

    /// <summary>
    /// Three unified amplifiers (current and voltage)
    ///</summary>
    F6803 = 0x08000000,

    /// <summary>
    /// 11 unified F6005 amplifiers (current and voltage)
    ///</summary>
    F6011 = 0x10000000,

    /// <summary>
    /// Adds frequency, phase, amplitude ramping and stair stepping
    /// capability to the timing test card for the F6351.
    ///</summary>
    F6351 = 0x20000000,

    /// <summary>
    /// Sync Check
    ///</summary>
    F6871 = 0x40000000,

    // Options that the model names but the 32-bit capability word of this protocol has no bit
    // for. They lie above that word, so an instrument never reports them and they read as
    // not installed; the options listed in an instrument description come first, one bit each.
    DCT = 1L << 32,
    DCPulse = 1L << 33,
    Dynamic = 1L << 34,
    EuropeanReferenceDesignation = 1L << 35,
    FaultRotateMode = 1L << 36,
    InstrumentProtection = 1L << 37,
    MultiSourceManipulationMode = 1L << 38,
    PrecisionCrystalHardware = 1L << 39,
    ProtectionTest = 1L << 40,
    PulseMode = 1L << 41,
    SecondProtectionBoard = 1L << 42,
    SecondSlaveBoard = 1L << 43,
    SerialAnalysisPort = 1L << 44,
    STG = 1L << 45,
    SuperBoost = 1L << 46,
    TWG = 1L << 47,
    TWG1MegDRAM = 1L << 48,
    UseFrequency2Queue = 1L << 49,
    UseVoltageQueue = 1L << 50,
    Waveform = 1L << 51,
    WaveformPP = 1L << 52,
    SoftwarePhaseInterface = 1L << 53,
    InstantmediaFoundationOnly = 1L << 54,
    WaveformConvert = 1L << 55,
    DirectTestForceCancelReset = 1L << 56,
    OneCal = 1L << 57,
    OverDriveForArclean = 1L << 58,
    MultispeedA = 1L << 59,
    PTRatioTest = 1L << 60,
    MultispeedB = 1L << 61,
    MultispeedC = 1L << 62,
    AIM = 1L << 63,
    AIM3000_F6 = 1L << 32,
    AIMDownloadDry = 1L << 33,
    AdvancedIO = 1L << 34,
    BATTERY_VOLTAGE_SET = 1L << 35,
    CPU100 = 1L << 36,
    CPU200 = 1L << 37,
    CPU2Present = 1L << 38,
    CPU3PresentStorage = 1L << 39,
    DC = 1L << 40,
    DCMeter = 1L << 41,
    EXTCLK = 1L << 42,
    EXTERNAL_PROBE_OPTION = 1L << 43,
    EXTGPS = 1L << 44,
    EXTMOD = 1L << 45,
    EXTPROC = 1L << 46,
    EXTSIOE = 1L << 47,
    EXTSIOP = 1L << 48,
    EnhancedAmplifiers = 1L << 49,
    ExtendedTimerCommands = 1L << 50,
    F6150 = 1L << 51,
    FPGA = 1L << 52,
    INTCLK = 1L << 53,
    INTGPS = 1L << 54,
    INTMOD = 1L << 55,
    INTSIOE = 1L << 56,
    INTSIOP = 1L << 57,
    IsEnhanced = 1L << 58,
    IsMeteringCapable = 1L << 59,
    LARGE_HCAMP = 1L << 60,
    LARGE_HVAMP = 1L << 61,
    LowCurrentConverter = 1L << 62,
    MED_HCAMP = 1L << 63,
    MED_HVAMP = 1L << 32,
    NEW_IP_CASS = 1L << 33,
    PROTESTR_IP = 1L << 34,
    PROTEST_R_5R = 1L << 35,
    SATELLITE_OPTION = 1L << 36,
    SIO3OPTION = 1L << 37,
    SMALL_HCAMP = 1L << 38,
    SatelliteReceiverPresent = 1L << 39,
    TRANSIENT_RECORDING = 1L << 40,
    _300VTest = 1L << 41
  }
}
