namespace Obsaro.F6.Protocol
{
  public enum ELogicOperator
  {
    OrAndOr = 0,
    AndOrAnd = 1
  }
}
