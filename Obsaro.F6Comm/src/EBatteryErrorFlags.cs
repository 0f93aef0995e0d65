/*
 * Bit flags for battery limits, so power and current limit can combine as 3.
 */
using System;

namespace Obsaro.F6.Protocol
{
  [Flags()]
  public enum EBatteryErrorFlags
  {
    None = 0,
    PowerLimit = 1,
    CurrentLimit = 2
  }
}
