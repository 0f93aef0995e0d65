/// <summary>
/// Three stream status codes: 0 accepted, 1 buffer full, 2 under-run.
/// </summary>
public enum ETrStreamStatus
{
  Accepted = 0,

  BufferFull = 1,

  UnderRun = 2
}
