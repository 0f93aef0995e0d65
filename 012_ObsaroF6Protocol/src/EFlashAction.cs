using System;

namespace Obsaro.F6.Protocol
{
  public enum EFlashAction
  {
    Start   = 1,
    Abort   = 2,
    Fill    = 3,
    Test    = 4,
    Do      = 5,
    Verify  = 6,
    Read    = 7,
    Version = 8,
    Reboot  = 9
  }
}
