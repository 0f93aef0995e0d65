/*
 * Names the outcome codes of an AIM recording, with zero meaning no error.
 */
namespace Obsaro.F6.Protocol
{
  public enum EAIMError
  {
    NoError = 0,
    RecordingMemoryNotAvailable,
    SourceNameNotConfigured,
    SpecifiedTriggerChannelNotRecorded,
    RecordingAborted,
  }
}
