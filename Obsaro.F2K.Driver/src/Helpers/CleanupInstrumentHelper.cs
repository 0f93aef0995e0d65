/* FILE:   CleanupInstrumentHelper.cs
 * ------
 * 
 * OVERVIEW:
 * ---------
 * This static class cleans up the instrument to bring the 
 * instrument back to an Okay state.
 */

using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;

namespace Obsaro.F2K.Driver.Helpers
{
    internal static class CleanupInstrumentHelper
    {
        /// <summary>
        /// Builds two phases, each closed by the same completion request to the master: an
        /// immediate abort sent to all units, then queued timer-mode and system-mode resets. With
        /// executeImmediatly true (the default) the sequence runs here and null is returned, so
        /// callers must check for null before using the result.
        /// </summary>
        internal static Model.Sequencing.Sequence Cleanup(Test test, bool executeImmediatly = true)
        {
            var sequence = new Model.Sequencing.Sequence();

            // Marked Immediate, while both reset messages below are Queued; its abort type also
            // flushes the queue.
            var abortMessage = new Message<Messages.Abort>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Immediate);
            abortMessage.Data.Condition = EAbortConditions.Always;
            abortMessage.Data.AbortType = EAbortTypes.NotBatteryAndFlushQueue;

            var meowMessage = new Message<Messages.CompleteRequest>(Driver.Enumerations.ELogicalNames.Master);
            
            sequence.AddMessage(abortMessage, "Finalize - Abort.", 500);
            sequence.AddMessage(meowMessage); 

            var timerMode = new Message<Messages.SetTimerMode>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Queued);
            timerMode.Data.TimerMode = ETimerModes.SenseRamp;

            var systemModeMessage = new Message<Messages.SetSystemMode>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Queued);
            systemModeMessage.Data.Mode = ESystemModes.LocalFrontPanel;

            sequence.AddMessage(timerMode, "Finalize - Reset.", 500);
            sequence.AddMessage(systemModeMessage);
            // Reuses the completion-request instance that closes the abort phase rather than
            // building a new one.
            sequence.AddMessage(meowMessage); 

            if (executeImmediatly)
            {
                sequence.Run();
                return null;
            }
            return sequence;
            
        }
    }
}
