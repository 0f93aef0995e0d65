namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// Gps Satellite Mode.
  /// </summary>
  public enum EGpsSatelliteMode
  {
    Gps		 = 0,
    Utc	     = 1
  }
}
