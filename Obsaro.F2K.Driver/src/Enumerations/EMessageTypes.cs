namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  ///   Represents the various message types sent to a F2253.
  /// </summary>
  internal enum EMessageTypes : short
  {
    /// <summary>
    /// Values count up from 0 in member order, so any reordering changes the codes.
    /// </summary>
    InstantCommand = 0,
    QueuedCommand,
    StatusDataMessage,
    MiniControllerCommand,
    Immediate = InstantCommand,
    Queued = QueuedCommand,
    Command = QueuedCommand,
    Request = QueuedCommand,
    Action = QueuedCommand,
    Notification = StatusDataMessage,
    TestCompletionCode = StatusDataMessage,
    AbortAndRampComplete = StatusDataMessage
  }
}
