/*
 * A packet is a queue of messages sent to the instrument as one unit, together with the settings
 * that control how its reply is awaited and checked. Sequence fills the queue and drains it while
 * sending. It records in CompletionCodes each completion code it gives a request and marks each
 * code true as the reply for it is read. Complete then reports CompletionInfo to OnCompleted.
 */
using System;
using System.Collections.Generic;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.IO;

namespace Obsaro.F2K.Driver.Model.Sequencing
{
    internal class Packet : Queue<MessageBase>
    {
        internal Packet()
        {
            CompletionCodes = new Dictionary<ushort, bool>();
            IgnoreSourceErrors = false;
            SendEndOfTransmission = true;
            UseCompletionCodeToStopWaitingForOutput = false;
        }

        internal int Id { get; set; }
        internal string Name { get; set; }
        public bool SendEndOfTransmission { get; set; }
        internal int TimeToWaitForOutput { get; set; }
        internal bool IgnoreSourceErrors { get; set; }

        internal event EventHandler<EventArgs<string>> SourceError;

        /// <summary>
        /// With no SourceError subscriber the line goes to Sequence.ConvertErrorToException, which
        /// always throws, so an unhandled source error ends the receive.
        /// </summary>
        internal void OnSourceError(EventArgs<string> e)
        {
            EventHandler<EventArgs<string>> handler = SourceError;

            if (handler != null)
            {
                handler(this, e);
            }
            else
            {
                Sequence.ConvertErrorToException(e.Value);
            }
        }

        public bool UseCompletionCodeToStopWaitingForOutput { get; set; }

        internal Dictionary<UInt16, bool> CompletionCodes { get; private set; }

        internal String ExpectedOutput { get; set; }
        internal ProcessRawOutput RawOutputProcessor { get; set; }
        internal HandlePacketOutput PacketOutputHandler { get; set; }
         
        internal ProgressInformation CompletionInfo { get; set; }
        internal ReportProgress OnCompleted;
        internal void Complete()
        {
            if (OnCompleted != null)
            {
                OnCompleted(CompletionInfo);
            }
        }
    }
}
