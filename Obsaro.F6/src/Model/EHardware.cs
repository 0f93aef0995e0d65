using System;
using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// The amplifier boards of the hardware mask (EDetectedHardwareBoards), three to a bank, in
    /// the order of the mask's bits.
    /// </summary>
    [Flags]
    public enum EHardware
    {
        LeftVI0 = (int)EDetectedHardwareBoards.IAmplifier1,
        LeftVI1 = (int)EDetectedHardwareBoards.IAmplifier2,
        LeftVI2 = (int)EDetectedHardwareBoards.IAmplifier3,
        RightVI0 = (int)EDetectedHardwareBoards.VIAmplifier1,
        RightVI1 = (int)EDetectedHardwareBoards.VIAmplifier2,
        RightVI2 = (int)EDetectedHardwareBoards.VIAmplifier3
    }
}
