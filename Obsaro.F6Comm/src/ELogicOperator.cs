namespace Obsaro.F6.Protocol
{
  public enum ELogicOperator
  {
    OrAndOr = 0,
    AndOrAnd = 1,

    // The calibration's names.
    eLOGIC_OP_NONE = 2
  }
}
