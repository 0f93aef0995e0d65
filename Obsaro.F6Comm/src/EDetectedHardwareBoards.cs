/*
 * Each member is a distinct single bit, so several boards combine with bitwise OR into one int,
 * and Unknown (0) means no bit is set. For example, PowerSupply | LogicIO | AnalogIO gives 0x7,
 * and testing (value & IAmplifier2) != 0 tells whether that bit is set.
 */
using System;

namespace Obsaro.F6.Protocol
{
  [Flags]
  public enum EDetectedHardwareBoards
  {
    Unknown               = 0x00000000,
    PowerSupply           = 0x00000001,
    LogicIO               = 0x00000002,
    AnalogIO              = 0x00000004,
    IAmplifier1           = 0x00000008,
    IAmplifier2           = 0x00000010,
    IAmplifier3           = 0x00000020,
    VIAmplifier1          = 0x00000040,
    VIAmplifier2          = 0x00000080,
    VIAmplifier3          = 0x00000100,
    IAmplifier4           = 0x00000200,
    IAmplifier5           = 0x00000400,
    IAmplifier6           = 0x00000800,
    AnalogInputMeasurement= 0x00002000,
    NoErr                 = 0x00004000,
    Auto                  = 0x00008000,
    VariableBatterySimulator = 0x00010000,
    SVPublication         = 0x00020000,
    SVSubscription        = 0x00040000,
    AnalogIO3             = 0x00080000
  };
}
