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
    Reboot  = 9,
    // the firmware update's and the embedded content upload's names
    GetVersions  = Version,
    StartProgram = Reboot,      // starts the programmed image: the processor reboots
    Write        = 10,
    EraseFlash   = 11,
    eFLASH_ACTION_ERASE    = EraseFlash,
    eFLASH_ACTION_WRITE    = Write,
    eFLASH_ACTION_FINALIZE = 12    // closes a written area and computes its flash checksum
  }
}
