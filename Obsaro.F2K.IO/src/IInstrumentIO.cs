/*
 * Declares the operations for talking to the instrument: opening, packet framing, sending and two
 * forms of receiving. It also declares the two callback delegates that Receive polls.
 */
using System;
using System.Collections.Generic;

namespace Obsaro.F2K.IO
{
    public delegate bool Condition();
    /// <summary>
    /// Receives all chunks collected so far plus the newest one, and returns true to keep
    /// receiving.
    /// </summary>
    public delegate bool ProcessRawOutput(List<string> currentOutputBatch, string output);
    
    public interface IInstrumentIO : IDisposable
    {
        void Open();
        void Close();
        void StartPacket(string description);
        void Send(string message);
        void CommitPacket();
        List<string> Receive(int timeout, bool ignoreErrors, string expectedOutput);
        List<string> Receive(int timeout, bool ignoreErrors
                ,   ProcessRawOutput outputProcessor
                ,   ProcessRawOutput completionCodeCheck
                ,   ProcessRawOutput abortCodeCheck);

    }
}
