/*
 * Model identifiers. F6150E and F6151E take 8 and 9, the values right after F6350 = 7, while F2253
 * sits apart at 5000.
 */
namespace Obsaro.F6.Protocol
{
  public enum EModelId
  {
    Unknown = 0,
    F6150   = 1,
    F6150A  = 2,
    F6150B  = 3,
    F6150C  = 4,
    F6150S  = 5,
    F6300   = 6,
    F6350   = 7,
    F2253   = 5000,

    // Models the calibration tells apart.
    F6150E = 8,
    F6151E = 9
  }
}
