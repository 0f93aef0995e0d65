using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Messages
{
    /// <summary>
    /// The message types that the multiple-point test gives its messages: its commands go into
    /// the queue, and what the instrument sends back is status data.
    /// </summary>
    internal static class MessageGroup
    {
        internal const EMessageTypes M64 = EMessageTypes.QueuedCommand;
        internal const EMessageTypes Response = EMessageTypes.StatusDataMessage;
    }
}
