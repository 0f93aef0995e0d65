/*
 * Carries one progress report: a status, a message, and the waveform, coefficient and state
 * indices being worked on. The message-only constructor marks the report Running. The full
 * constructor takes an explicit status. The parameterless one leaves Status at its default,
 * Running, as the first enum member, and leaves Message null. No constructor sets CurrentState, so
 * it stays 0 until assigned.
 */
namespace Obsaro.F2K.Driver.Model
{
    internal class ProgressInformation
    {
        internal enum EStatus : short { Running, WaveformUpload, Done, Error, Info };

        internal ProgressInformation() { }

        internal ProgressInformation(string message)
        {
            Status = EStatus.Running;
            Message = message;
        }

        internal ProgressInformation(string message, int currentWaveform, int currentCoefficient, EStatus status)
        {
            Status = status;
            Message = message;
            CurrentWaveform = currentWaveform;
            CurrentCoefficient = currentCoefficient;
        }

        internal string Message { get; set; }
        /// <summary>
        /// At this stage this indexes a waveform within a report, not the state within the macro
        /// </summary>
        internal int CurrentState { get; set; }
        internal int CurrentWaveform { get; set; }
        internal int CurrentCoefficient { get; set; }
        internal EStatus Status { get; set; }
    }
}
