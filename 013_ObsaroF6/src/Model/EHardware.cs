using System;

namespace Obsaro.F6.Model
{
    [Flags]
    public enum EHardware
    {
        LeftVI0 = 0x1,
        LeftVI1 = 0x2,
        LeftVI2 = 0x4,
        RightVI0 = 0x8,
        RightVI1 = 0x10,
        RightVI2 = 0x20
    }
}
