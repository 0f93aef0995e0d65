namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the various clock drivers on the F2253 serial interface.
  /// </summary>
  internal enum EClockDrivers : short
  {
    /// <summary>
    /// The values are assigned explicitly from 0 through 6, so each one keeps its code if members
    /// are moved.
    /// </summary>
    Crystal = 0x0,
    LineSynchronization = 0x1,
    VariableFrequency = 0x2,
    ExternalSine = 0x3,
    ExternalTransient = 0x4,
    SatelliteSine = 0x5,
    SatelliteTransient = 0x6
  }
}
