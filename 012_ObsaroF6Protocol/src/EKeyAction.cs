namespace Obsaro.F6.Protocol
{
  public enum EKeyAction
  {
    KeyInfo = 1,
    KeyTest = 2,
    KeySet  = 3
  }
}
