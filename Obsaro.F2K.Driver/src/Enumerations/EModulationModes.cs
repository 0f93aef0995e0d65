namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents how the satellite clock modulates its time code output.
  /// </summary>
  internal enum EModulationModes : short
  {
    Off = 0x0000,
    Baseband = 0x0001
  }
}
