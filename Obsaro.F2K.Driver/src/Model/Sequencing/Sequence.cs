/*
 * Builds a queue of packets of instrument messages and then runs it over one connection, returning
 * the messages read back. The Add methods append to CurrentPacket, which StartNewPacket replaces
 * and enqueues, so messages go to whichever packet was started last. Run opens the connection and
 * handles each non-empty packet in turn: SendPacket sends its messages and assigns completion
 * codes, ReceiveOutput reads the reply and marks the codes seen, and the packet's handler can stop
 * the run. Running drains both the packet queue and each packet, so a sequence runs once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.IO;

namespace Obsaro.F2K.Driver.Model.Sequencing
{
    class Sequence : IDisposable
    {
        internal PacketQueue Packets { get; set; }
        internal Packet CurrentPacket { get; set; }

        /// <summary>
        /// Set by ReceiveOutput's raw-line check and turned into an exception by StopIfCancelled.
        /// </summary>
        Boolean _abortedAtFrontPanel;
        /// <summary>
        /// Completion codes assigned in SendPacket count down from 0xFFFF and carry across the
        /// packets of this sequence, while ResponseNotifier counts up from 0, so the two draw from
        /// opposite ends of the range.
        /// </summary>
        UInt16 _currentCompletionCode = 0xFFFF;

        internal Sequence()
        {
            Packets = new PacketQueue();
            _abortedAtFrontPanel = false;
        }

        #region Condition

        /// <summary>
        /// Polled by StopIfCancelled before each packet and after each receive; when set, it is
        /// also handed to the connection in Run.
        /// </summary>
        public Condition IsTestCancelledByUser { get; set; }
        #endregion

        #region AddMessage methods

        /// <summary>
        /// Without a current packet, one is started with a default name and a wait of 500. The null
        /// name in the call below means no new packet is started, so the -1 is never used and the
        /// message joins CurrentPacket.
        /// </summary>
        internal Packet AddMessage(MessageBase msg)
        {
            if (CurrentPacket == null)
            {
                StartNewPacket("No packet description provided.", 500);
            }

            return AddMessage(msg, null, -1, (HandlePacketOutput)null);
        }
        #endregion

        #region AddDelay methods
        /// <summary>
        /// Converts milliseconds with ToF2KCycles and casts the result to short, so this overload
        /// goes to the short overload and never splits the delay the way the int overload does.
        /// </summary>
        internal Packet AddDelay(ELogicalNames to, int milliseconds, int referenceFrequency)
        {
            short cycles = (short)milliseconds.ToF2KCycles(referenceFrequency);

            return AddDelay(to, cycles);
        }

        internal Packet AddDelay(ELogicalNames to, short cycles)
        {
            Message<Delay> m = new Message<Delay>(to);

            m.Data.Cycles = cycles;
            m.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;

            return AddMessage(m);
        }

        /// <summary>
        /// Delays longer than Int16.MaxValue cycles are split into chunks of 32766 cycles. Each
        /// chunk gets its own packet named "Delay" with a wait of chunk / 50 * 1000 - 200 in
        /// integer arithmetic, and one last packet takes the rest. For 70000 cycles, two chunks
        /// with waits of 654800 leave 4468, whose packet waits 4468 / 50 * 1000 - 200 = 88800. The
        /// last packet is returned and stays current, so later messages join it.
        /// </summary>
        internal Packet AddDelay(ELogicalNames to, int cycles)
        {
            if (cycles > Int16.MaxValue)
            {
                int total = cycles;
                Packet p = null;

                // The loop stops once fewer than 32767 cycles remain, so the remainder fits a
                // short.
                while (total >= short.MaxValue)
                {
                    Message<Delay> m = new Message<Delay>(to);
                    m.Data.Cycles = 32766;
                    m.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;

                    // Starting the packet first makes the AddMessage below append the chunk to it.
                    p = StartNewPacket("Delay", 32766 / 50 * 1000 - 200);
                    p = AddMessage(m);

                    total -= m.Data.Cycles;
                }

                if (total > 0)
                {
                    Message<Delay> m = new Message<Delay>(to);
                    m.Data.Cycles = (short)total;
                    m.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;

                    p = StartNewPacket("Delay", total / 50 * 1000 - 200);
                    p = AddMessage(m);
                }

                return p;
            }
            else
            {
                Message<Delay> m = new Message<Delay>(to);

                m.Data.Cycles = (short)cycles;
                m.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;

                return AddMessage(m);
            }
        }
        #endregion

        #region Complete requests
        /// <summary>
        /// This request does not set DoNotUseForSequencing, which leaves its completion code to
        /// SendPacket's rules.
        /// </summary>
        internal Packet AddCompleteRequest(ELogicalNames to)
        {
            Message<CompleteRequest> m = new Message<CompleteRequest>(to);

            return AddMessage(m);
        }
        #endregion

        #region SetSourceState
        internal Packet AddSetSourceStateEnabled(ELogicalNames to)
        {
            Message<SetSourceState> m = new Message<SetSourceState>(to);
            m.Data.SourceState = ESourceStates.Enabled;

            return AddMessage(m);
        }

        internal Packet AddSetSourceStateOn(ELogicalNames to)
        {
            Message<SetSourceState> m = new Message<SetSourceState>(to);
            m.Data.SourceState = ESourceStates.On;

            return AddMessage(m);
        }

        internal Packet AddSetSourceStateOff(ELogicalNames to)
        {
            Message<SetSourceState> m = new Message<SetSourceState>(to);
            m.Data.SourceState = ESourceStates.Off;

            return AddMessage(m);
        }
        #endregion

        #region SetSystemOutput
        internal Packet AddSetSystemOutputOn(ELogicalNames to)
        {
            Message<SetSystemOutput> m = new Message<SetSystemOutput>(to);
            m.Data.OutputState = EOutputStates.On;

            return AddMessage(m);
        }
        #endregion

        #region SendMessages
        /// <summary>
        /// Returns null for null or empty input; otherwise every message goes through
        /// AddMessage(msg) in order, and the packet holding the last one is returned.
        /// </summary>
        internal Packet AddMessages(IEnumerable<MessageBase> messages)
        {
            // If no messages are passed to the sequence, simply return.
            if (messages == null || messages.Count() == 0)
            {
                return null;
            }

            // Initialize our return value.
            Packet packet = null;

            // For each command passed, add it to the existing packet.
            foreach (MessageBase message in messages)
            {
                packet = AddMessage(message);
            }

            // Return the packet as changed.
            return packet;
        }
        #endregion

        /// <summary>
        /// Every StartNewPacket overload replaces CurrentPacket and enqueues the new packet at
        /// once, so it runs in creation order even if it stays empty; Run skips empty packets.
        /// </summary>
        internal Packet StartNewPacket(String name, Int32 timeToWaitForOutput)
        {
            CurrentPacket = new Packet();
            CurrentPacket.Name = name;
            CurrentPacket.TimeToWaitForOutput = timeToWaitForOutput;

            Packets.Enqueue(CurrentPacket);

            return CurrentPacket;
        }

        internal Packet StartNewPacket(String name, Int32 timeToWaitForOutput, String expectedOutput, HandlePacketOutput outputHandler)
        {
            CurrentPacket = new Packet();
            CurrentPacket.Name = name;
            CurrentPacket.TimeToWaitForOutput = timeToWaitForOutput;
            CurrentPacket.PacketOutputHandler = outputHandler;
            CurrentPacket.ExpectedOutput = expectedOutput;

            Packets.Enqueue(CurrentPacket);

            return CurrentPacket;
        }

        /// <summary>
        /// With no expected output, ReceiveOutput builds an end marker from the packet's last
        /// completion code, if it has one.
        /// </summary>
        internal Packet StartNewPacket(String name, Int32 timeToWaitForOutput, ProcessRawOutput outputProcessor, HandlePacketOutput outputHandler)
        {
            CurrentPacket = new Packet();
            CurrentPacket.Name = name;
            CurrentPacket.TimeToWaitForOutput = timeToWaitForOutput;
            CurrentPacket.PacketOutputHandler = outputHandler;
            CurrentPacket.RawOutputProcessor = outputProcessor;
            CurrentPacket.ExpectedOutput = null;

            Packets.Enqueue(CurrentPacket);

            return CurrentPacket;
        }

        /// <summary>
        /// The named overloads start a packet only when packetName differs from CurrentPacket's
        /// name. Consecutive calls with the same name share one packet, and the wait, expected
        /// output and handlers passed to the later calls are ignored.
        /// </summary>
        internal Packet AddMessage(MessageBase msg, String packetName, Int32 timeToWaitForOutput)
        {
            return AddMessage(msg, packetName, timeToWaitForOutput, (ProcessRawOutput)null, (HandlePacketOutput)null);
        }

        internal Packet AddMessage(MessageBase msg, String packetName, Int32 timeToWaitForOutput, String expectedOutput)
        {
            return AddMessage(msg, packetName, timeToWaitForOutput, expectedOutput, (HandlePacketOutput)null);
        }

        internal Packet AddMessage(MessageBase msg, String packetName, Int32 waitFor, ProcessRawOutput processRawData)
        {
            return AddMessage(msg, packetName, waitFor, processRawData, (HandlePacketOutput)null);
        }

        internal Packet AddMessage(MessageBase msg, String packetName, Int32 timeToWaitForOutput, HandlePacketOutput outputHandler)
        {
            return AddMessage(msg, packetName, timeToWaitForOutput, (ProcessRawOutput)null, outputHandler);
        }

        /// <summary>
        /// With a null packetName the message goes to CurrentPacket, which must already exist.
        /// </summary>
        internal Packet AddMessage(MessageBase msg, String packetName, Int32 timeToWaitForOutput, String expectedOutput, HandlePacketOutput outputProcessor)
        {
            if (packetName != null)
            {
                if (CurrentPacket == null || CurrentPacket.Name != packetName)
                {
                    StartNewPacket(packetName, timeToWaitForOutput, expectedOutput, outputProcessor);
                }
            }

            CurrentPacket.Enqueue(msg);

            return CurrentPacket;
        }

        internal Packet AddMessage(MessageBase msg, String packetName, Int32 timeToWaitForOutput, ProcessRawOutput outputProcessor, HandlePacketOutput outputHandler)
        {
            if (packetName != null)
            {
                if (CurrentPacket == null || CurrentPacket.Name != packetName)
                {
                    StartNewPacket(packetName, timeToWaitForOutput, outputProcessor, outputHandler);
                }
            }

            CurrentPacket.Enqueue(msg);

            return CurrentPacket;
        }

        /// <summary>
        /// Moves every packet of value into this sequence's queue, emptying value, and makes the
        /// last moved packet current so later messages join it; a null or empty value changes
        /// nothing.
        /// </summary>
        internal void Append(Sequence value)
        {
           if (value == null || !value.Packets.Any())
           {
               return;
           }

           CurrentPacket = Packets.Add(value.Packets);
        }

        /// <summary>
        /// Opens one connection for the whole run, and the finally block closes and disposes it
        /// whichever way the run ends. Each packet is sent and then, unless its wait is -1, its
        /// reply is read and passed to its handler. Abort throws OutputValidationError, and Fail
        /// returns the messages gathered so far without this packet's list. Complete is called
        /// after each packet that gets that far.
        /// </summary>
        internal List<MessageBase> Run()
        {
            Boolean isLastPacket = false;
            F2KInstrument f2k = new F2KInstrument();
            if (IsTestCancelledByUser != null)
            {
                f2k.Cancelled = IsTestCancelledByUser;
            }

            List<MessageBase> messages = new List<MessageBase>();

            try
            {
                f2k.Open();

                // Loop through the packets, executing each one in turn.
                while (Packets.Count > 0)
                {
                    StopIfCancelled();

                    // Only the final packet gets the extra wait below for missing completion
                    // codes.
                    if (Packets.Count == 1)
                    {
                        isLastPacket = true;
                    }

                    Packet currentPacket = Packets.Dequeue();
                    // Empty packets are skipped. If every remaining packet is empty, the run
                    // ends.
                    while (currentPacket.Count == 0 && Packets.Count > 0)
                    {
                        currentPacket = Packets.Dequeue();
                    }

                    if (currentPacket.Count == 0)
                    {
                        break;
                    }

                    // Sending empties the packet's message queue, so currentPacket.Count is 0 from
                    // here on.
                    SendPacket(f2k, currentPacket);

                    // A wait of -1 means the packet is sent without reading a reply.
                    if (currentPacket.TimeToWaitForOutput != -1)
                    {
                        List<MessageBase> list = ReceiveOutput(f2k, currentPacket);
                        StopIfCancelled();

                        if (currentPacket.PacketOutputHandler != null)
                        {
                            PacketOutputNextAction action = currentPacket.PacketOutputHandler(list);

                            if (action == PacketOutputNextAction.Abort)
                            {
                                throw F2KDriverException.OutputValidationError;
                            }
                            else if (action == PacketOutputNextAction.Fail)
                            {
                                return messages;
                            }
                        }
                        // The list is added only after the handler accepts it, so a Fail result
                        // leaves this packet's messages out.
                        messages.AddRange(list);

                        // When the final packet's reply lacks a completion code that SendPacket
                        // registered, the reply is read once more with a wait of 10000 and handled
                        // the same way; here Fail keeps both lists.
                        if (isLastPacket && currentPacket.CompletionCodes.Values.Contains(false))
                        {
                            currentPacket.TimeToWaitForOutput = 10000;
                            list = ReceiveOutput(f2k, currentPacket);
                            StopIfCancelled();

                            if (currentPacket.PacketOutputHandler != null)
                            {
                                PacketOutputNextAction action = currentPacket.PacketOutputHandler(list);

                                if (action == PacketOutputNextAction.Abort)
                                {
                                    throw F2KDriverException.OutputValidationError;
                                }
                                else if (action == PacketOutputNextAction.Fail)
                                {
                                    messages.AddRange(list);
                                    return messages;
                                }
                            }
                            messages.AddRange(list);
                        }
                    }

                    // OnCompleted, if set, is called only for packets that reach this line; an
                    // exception or an early return skips it.
                    currentPacket.Complete();
                }
            }
            finally
            {
                f2k.Close();
                f2k.Dispose();
            }

            return messages;
        }

        /// <summary>
        /// User cancellation is checked before the front-panel flag, and either one throws,
        /// unwinding Run through its finally block.
        /// </summary>
        private void StopIfCancelled()
        {
            if (IsTestCancelledByUser != null && IsTestCancelledByUser())
            {
                throw F2KDriverException.TestCancelledByUser;
            }

            if (_abortedAtFrontPanel)
            {
                throw F2KDriverException.TestAbortedAtInsturment;
            }
        }

        /// <summary>
        /// Reads the reply to packet p and turns each usable line into a message. The end of the
        /// reply is recognised by ExpectedOutput or, failing that, by the last completion code the
        /// packet registered. autoProcessing watches every raw line for the front-panel abort
        /// marker and passes complete requests to ResponseNotifier while it is active.
        /// </summary>
        private List<MessageBase> ReceiveOutput(F2KInstrument f2k, Packet p)
        {
            List<MessageBase> messages = new List<MessageBase>();

            Int32 timeToWaitForOutput = 1000;
            String expectedOutput = null;

            if (p != null)
            {
                timeToWaitForOutput = p.TimeToWaitForOutput;
                expectedOutput = p.ExpectedOutput;
            }

            // Last takes the final key in the order the dictionary enumerates them, and
            // MessageHelper turns that code into the text to watch for.
            if (String.IsNullOrEmpty(expectedOutput))
            {
                if (p.CompletionCodes.Count > 0)
                {
                    UInt16 k = p.CompletionCodes.Keys.Select(item => item).Last();
                    expectedOutput = MessageHelper.BuildPartialCompleteRequestString(k);
                }
            }

            // A line containing the fixed marker sets _abortedAtFrontPanel and returns false;
            // StopIfCancelled acts on the flag after this method returns. Complete requests seen
            // here while ResponseNotifier is active trigger their callbacks as the line arrives.
            ProcessRawOutput autoProcessing = new ProcessRawOutput((list, s) =>
                {
                    if (s.Contains("CO0006SD0004FP"))
                    {
                        _abortedAtFrontPanel = true;
                        return false;
                    }

                    if (ResponseNotifier.IsActive)
                    {
                        MessageBase message = MessageBase.Create(s);

                        if (message.CommandCode == EMessageType.CompleteRequest)
                        {
                            CompleteRequest cr = message.UntypedData as CompleteRequest;
                            if (cr != null)
                            {
                                ResponseNotifier.Notify(cr.CompletionCode);
                            }
                        }
                    }
                    return true;
                });

            ProcessRawOutput processRawOutput = null;

            if (!String.IsNullOrEmpty(expectedOutput))
            {
                // The predicate turns false at the first line that starts or ends with the
                // expected output.
                processRawOutput = new ProcessRawOutput((list, s) => !s.StartsWith(expectedOutput) && !s.EndsWith(expectedOutput));
            }

            List<String> reception = null;

            // A packet with its own RawOutputProcessor gets the expected-output check only when
            // UseCompletionCodeToStopWaitingForOutput is set. A packet without one always gets it,
            // and the check is null when there is no expected output.
            if (p.RawOutputProcessor != null)
            {
                if (p.UseCompletionCodeToStopWaitingForOutput)
                {
                    reception = f2k.Receive(timeToWaitForOutput, p.IgnoreSourceErrors, p.RawOutputProcessor, processRawOutput, autoProcessing);
                }
                else
                {
                    reception = f2k.Receive(timeToWaitForOutput, p.IgnoreSourceErrors, p.RawOutputProcessor, null, autoProcessing);
                }
            }
            else
            {
                reception = f2k.Receive(timeToWaitForOutput, p.IgnoreSourceErrors, null, processRawOutput, autoProcessing);
            }

            if (reception != null)
            {
                if (reception.Count > 0)
                {
                    foreach (String line in reception)
                    {
                        // Lines of 10 characters or fewer are traced and dropped.
                        if (line.Length > 10)
                        {
                            // An error line goes only to OnSourceError, which throws when the
                            // packet has no SourceError subscriber; otherwise the subscriber gets
                            // the line and it stays out of the returned list.
                            if (F2KInstrument.IsError(line, p.IgnoreSourceErrors))
                            {
                                p.OnSourceError(new EventArgs<String>(line));
                            }
                            else
                            {
                                MessageBase message = MessageBase.Create(line);
                                messages.Add(message);

                                TraceHelper.Trace("ReceiveOutput", "Received: {0}", message.Description);

                                // A completion code registered by this packet is marked seen,
                                // which Run checks on the last packet; any other code is offered
                                // to ResponseNotifier, and a callback already run from
                                // autoProcessing has been removed, so it does not run again.
                                if (message.CommandCode == EMessageType.CompleteRequest)
                                {
                                    CompleteRequest cr = message.UntypedData as CompleteRequest;
                                    if (cr != null)
                                    {
                                        if (p.CompletionCodes.ContainsKey(cr.CompletionCode))
                                        {
                                            p.CompletionCodes[cr.CompletionCode] = true;
                                        }
                                        else
                                        {
                                            if (ResponseNotifier.Notify(cr.CompletionCode))
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            TraceHelper.Trace("ReceiveOutput", "Ignore improperly formatted output: {0}.", line);
                        }
                    }
                }
            }

            return messages;
        }

        /// <summary>
        /// Always throws. Setup errors, source errors and the two transient waveform memory errors
        /// map to their own exceptions carrying the line and the parsed details, and any other
        /// message type ends in ArgumentOutOfRangeException.
        /// </summary>
        internal static void ConvertErrorToException(String line)
        {
            MessageBase m = MessageBase.Create(line);

            if (m.CommandCode == EMessageType.SetUpError)
            {
                Message<SetUpError> s = m as Message<SetUpError>;
                throw new F2KSetupException(line, s.Data.ErrorCode);
            }
            else if (m.CommandCode == EMessageType.SourceError)
            {
                Message<SourceError> e = m as Message<SourceError>;
                throw new F2KSourceException(line, e.Data.ErrorCode);
            }
            else if (m.CommandCode == EMessageType.NotEnoughTransientWaveformMemory)
            {
                Message<NotEnoughTransientWaveformMemory> e = m as Message<NotEnoughTransientWaveformMemory>;
                throw new NotEnoughTransientWaveformMemoryException(line, e.Data.MemoryRequest, e.Data.MemoryAvailable);
            }
            else if (m.CommandCode == EMessageType.TransientWaveformMemoryError)
            {
                Message<TransientWaveformMemoryError> e = m as Message<TransientWaveformMemoryError>;
                throw new TransientWaveFormMemoryException(line, e.Data.ErrorCode);
            }
            else
            {
                throw new ArgumentOutOfRangeException("Unable to convert instrument information into a suitable exception.");
            }
        }

        /// <summary>
        /// Sends a packet's messages in order and commits the packet unless a binary waveform
        /// download cleared SendEndOfTransmission. Messages whose data implements IControlMessage
        /// are dequeued but never sent. Each CompleteRequest not marked DoNotUseForSequencing gets
        /// its completion code here and is registered in CompletionCodes as not yet seen, which
        /// ReceiveOutput and Run rely on.
        /// </summary>
        private void SendPacket(F2KInstrument f2k, Packet p)
        {
            f2k.StartPacket(p.Name);

            MessageBase m = null;
            while (p.Count > 0)
            {
                m = p.Dequeue();

                if (!(m.UntypedData is IControlMessage))
                {
                    // If we are downloading a waveform, we have to 
                    // 1) Send the message
                    // 2) Give the F2K a little time
                    // 3) Not send the end of transmission token
                    if (m.CommandCode == EMessageType.DownloadTransientWaveformBinary)
                    {
                        f2k.Send(m.ToBytes());
                        // The flag stays cleared for the rest of the packet, so no later message
                        // in it restores the commit.
                        p.SendEndOfTransmission = false;
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        if (m.CommandCode == EMessageType.CompleteRequest)
                        {
                            CompleteRequest cr = m.UntypedData as CompleteRequest;
                            if (cr != null)
                            {
                                if (cr.DoNotUseForSequencing == false)
                                {
                                    // A forced code is registered once per packet even if several
                                    // requests share it. Without one, the request takes the
                                    // sequence's counter: two such requests in the first packet
                                    // get 65535 and 65534, and the next packet continues from
                                    // 65533.
                                    if (cr.ForcedCompletionCode.HasValue)
                                    {
                                        cr.CompletionCode = cr.ForcedCompletionCode.Value;

                                        if (!p.CompletionCodes.ContainsKey(cr.CompletionCode))
                                        {
                                            p.CompletionCodes.Add(cr.CompletionCode, false);
                                        }
                                    }
                                    else
                                    {
                                        cr.CompletionCode = _currentCompletionCode;
                                        p.CompletionCodes.Add(_currentCompletionCode, false);
                                        _currentCompletionCode--;
                                    }
                                }
                            }
                        }

                        f2k.Send(m.ToString(), m.Description);
                    }
                }
            }

            if (p.SendEndOfTransmission)
            {
                f2k.CommitPacket();
            }
        }

        public void Dispose()
        {
            // Do absolutely nothing.
        }
    }
}
