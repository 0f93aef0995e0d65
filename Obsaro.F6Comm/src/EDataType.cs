/*
 * Data type codes; shortInt is another name for IntType and shares its value 2.
 */
namespace Obsaro.F6.Protocol
{
  public enum EDataType
  {
    ByteType = 1,
    IntType = 2,
    LongType = 4,

    // The calibration's names.
    shortInt = IntType
  }
}
