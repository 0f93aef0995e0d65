namespace Obsaro.F6.Protocol
{
  public enum EKeyAction
  {
    KeyInfo = 1,
    KeyTest = 2,
    KeySet  = 3,
    // the key set dialog's names: read the key, write a new one (tested against the CPU id), commit it
    Read        = KeyInfo,
    Write       = KeyTest,
    CommitWrite = KeySet
  }
}
