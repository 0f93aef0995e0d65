namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the various completion status codes.
  /// </summary>
  internal enum ECompletionStatusCodes : short
  {
    /// <summary>
    /// Explicit numbers keep each status code fixed regardless of the member order.
    /// </summary>
    Sense = 0x0000,
    NoSense = 0x0001,
    TestAborted = 0x0002,
    SearchComplete = 0x0003,
    Error = 0x0004,
    Normal = Sense
  }
}
