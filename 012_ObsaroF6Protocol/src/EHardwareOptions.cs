using System;

namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// Hardware option identifiers. Each option is a power of two.  Therefore
  /// hardware options may be manipulated as bitfields.
  /// </summary>
  [Flags]
  public enum EHardwareOptions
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
    F6871 = 0x40000000
  }
}
