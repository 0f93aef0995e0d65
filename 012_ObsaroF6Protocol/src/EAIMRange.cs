namespace Obsaro.F6.Protocol
{
  public enum EAIMRange
  {
    MV250 = 0,
    V2dot5 = 1,
    V25 = 2,
    V250 = 3
  }
}
