/*
 * Talks to a serial-attached instrument through one static SerialPort that every instance shares,
 * configured from a user setting that holds the port name. Text commands go out prefixed with CR
 * LF. Binary payloads go out prefixed with LF CR and padded with zeros. CommitPacket ends a packet
 * with EOT. Replies are read one EOT-terminated chunk at a time, using short 50 ms reads until a
 * deadline, a callback verdict, an error code, an abort or a cancellation. The static IsReceiving
 * and AbortReceiving flags let a text Send on one thread stop a Receive loop on another before it
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace Obsaro.F2K.IO
{
    public class F2KInstrument : IInstrumentIO
    {
        #region Constructors and Destructors
        /// <summary>
        /// Builds the shared port from the stored port name without opening it, and resets the
        /// static receive flags for every instance.
        /// </summary>
        public F2KInstrument() {
            InitializePort(this.ComPort);
            this._descriptionCurrentPacket = string.Empty;
            this._packetIsTerminated = true;
            F2KInstrument.IsReceiving = false;
            F2KInstrument.AbortReceiving = false;
        }
        
        /// <summary>
        /// Later calls rebuild the port from the stored setting only once the shared port has
        /// become null. So "COM1" given here stays in use through Open and Send even when the
        /// setting says "COM4".
        /// </summary>
        public F2KInstrument(string port) {
            InitializePort(port);
            this._descriptionCurrentPacket = string.Empty;
            this._packetIsTerminated = true;
        }

        #endregion

        #region IInstrumentIO Members

        /// <summary>
        /// Creates the port from the setting only when none exists. Calling this on an already open
        /// port does nothing.
        /// </summary>
        public void Open() {
            if (F2KInstrument._port == null) {
                InitializePort(this.ComPort);
            }
            if (! F2KInstrument._port.IsOpen) {
                Trace("Open", "Open port [ThreadId: {0}].", Thread.CurrentThread.ManagedThreadId);
                F2KInstrument._port.Open();
            }
        }

        /// <summary>
        /// Writes only a trace entry. The shared port stays open until Dispose or ReleaseComPort
        /// closes it.
        /// </summary>
        public void Close() {
            Trace("Close", "Close port [ThreadId: {0}].", Thread.CurrentThread.ManagedThreadId);
        }
        
        /// <summary>
        /// Frames the bytes as LF CR plus the payload, then pads with zeros to 510 bytes. Example:
        /// a 100-byte payload is sent as 2 + 100 + 408 = 510 bytes. Payloads longer than 508 bytes
        /// get no padding and are not cut. A null or empty payload writes nothing but is still
        /// traced. Unlike the text Send, this does not wait for a running Receive, and it never
        /// commits.
        /// </summary>
        public void Send(byte[] message) {
            List<byte> lMessage = null;
            // Without a started packet, one is opened with a placeholder description, so
            // CommitPacket has something to trace.
            if (this._packetIsTerminated) {
                this.StartPacket("Not available.");
            }
            if (message != null && message.Length > 0) {
                if (F2KInstrument._port == null) {
                    InitializePort(this.ComPort, true);
                }
                if (! F2KInstrument._port.IsOpen) {
                    F2KInstrument._port.Open();
                }
                lMessage = new List<byte>();
                lMessage.AddRange(Encoding.ASCII.GetBytes(cBinaryStart));
                lMessage.AddRange(message);
                while (lMessage.Count < 510) {
                    lMessage.Add(0);
                }
                F2KInstrument._port.Write(lMessage.ToArray(), 0, lMessage.Count);
                // The 10 ms pause spaces consecutive binary writes at least that far apart.
                Thread.Sleep(10);
            }
            Trace("Send", "Message: {0}", lMessage != null ? lMessage.ToHexDisplay() : string.Empty);
        }

        public void Send(string message) {
            this.Send(message, string.Empty, false);
        }

        public void Send(string message, string description) {
            this.Send(message, description, false);
        }

        /// <summary>
        /// Writes CR LF plus the text, and appends EOT when commitPacket is true. A null or empty
        /// message writes nothing but is still traced and can still be committed.
        /// </summary>
        public void Send(string message, string description, bool commitPacket) {
            if (this._packetIsTerminated) {
                this.StartPacket("Not available.");
            }

            try {
                if (F2KInstrument._port == null) {
                    InitializePort(this.ComPort, true);
                }
                if (!string.IsNullOrEmpty(message)) {
                    //wait before send message
                    while (F2KInstrument.IsReceiving) {
                        // The flag is set again every 60 ms until Receive's finally clears
                        // IsReceiving. Receive's 50 ms read timeout lets it notice the flag within
                        // about one read.
                        F2KInstrument.AbortReceiving = true;
                        Thread.Sleep(60);
                    }

                    if (! F2KInstrument._port.IsOpen) {
                        F2KInstrument._port.Open();
                    }

                    try {
                        F2KInstrument._port.Write(cStart + message);
                    }
                    catch (System.IO.IOException) {
                        // Nulling the field first forces a fresh SerialPort, even when the name
                        // matches. The rebuilt port is opened and the write is tried once more; a
                        // second IOException propagates.
                        F2KInstrument._port = null;
                        InitializePort(this.ComPort, true);
                        F2KInstrument._port.Write(cStart + message);
                    }
                }

            }
            finally {
                // Cleared even when the write throws, so the next Receive isn't ended by a
                // leftover abort request.
                F2KInstrument.AbortReceiving = false;
            }
            
            Trace("Send", "Message: {0} [{1}]", message , description);
            if (commitPacket) {
                CommitPacket();
            }
        }

        /// <summary>
        /// Needs at least 14 characters and checks the 6 characters starting at index 8 against
        /// four codes. Example: "ABCDEFGHSD0007" gives "SD0007", which counts as an error.
        /// </summary>
        private static bool IsError(string message) {
            bool isError = false;
            if (message.Length > 13) {
                string eCode = message.Substring(8, 6);
                switch (eCode) {
                    case "SD0000":
                    case "SD0001":
                    case "SD0007":
                    case "SD0008":
                        isError = true;
                        break;
                }
            }
            return isError;
        }

        /// <summary>
        /// With ignoreErrors set, a matching code is traced and reported as no error.
        /// </summary>
        public static bool IsError(string message, bool ignoreErrors) {
            bool isError = F2KInstrument.IsError(message);
            if ( isError && ignoreErrors) {
                Trace("IsError", "Surpressing instrument error.");
                return false;
            } else {
                return isError;
            }
            
        }

        /// <summary>
        /// Returns null, not an empty list, when another callback-based Receive is already running.
        /// A timeout of 0 becomes 86,400,000 ms (24 hours). Each callback returns true to keep
        /// reading. AbortReceiving set here stays set after return, and only a text Send clears it.
        /// Until then a later Receive stops after its first read or timeout.
        /// </summary>
        public List<string> Receive(int timeout, bool ignoreErrors, ProcessRawOutput customOutputEvaluator, ProcessRawOutput completionCodeCheck, ProcessRawOutput abortCodeCheck) {
            this._ignoreErrors = ignoreErrors;

            //cannot do two receives in parallel, it causes port lock exception
            if (F2KInstrument.IsReceiving) {
                return null;
            }
            List<string> lOutput = new List<string>();
            F2KInstrument.IsReceiving = true;
            try {
                if ( timeout == 0 ) {
                    timeout = 86400000;
                }            

                Trace("Receive", "Waiting for output: {0}ms [ThreadId: {1}].", timeout, Thread.CurrentThread.ManagedThreadId);
                DateTime lTimeout = DateTime.Now.AddMilliseconds(timeout); 
                string lData = null;
                bool continueReceiving = true;
                while (DateTime.Now < lTimeout && continueReceiving) {
                    try {
                        F2KInstrument.IsReceiving = true;
                        F2KInstrument._port.ReadTimeout = 50;
                        // With NewLine set to EOT, ReadLine returns one EOT-terminated chunk
                        // without the EOT.
                        F2KInstrument._port.NewLine = cEot;
                        lData = F2KInstrument._port.ReadLine();
                        // Removes every CR LF pair, not only the trailing one. Example:
                        // "\r\nOK\r\n" becomes "OK".
                        lData = lData.Replace("\r\n", "");
                        // A chunk that is just a lone CR is neither stored nor passed to the
                        // callbacks, but it is still checked for an error code below.
                        if (lData != '\r'.ToString() ) {
                            lOutput.Add(lData);
                            Trace("Receive", "Data: {0}", lData);
                            if ( abortCodeCheck != null ) {
                                continueReceiving = abortCodeCheck.Invoke(lOutput, lData);
                                if (!continueReceiving) {
                                    F2KInstrument.AbortReceiving = true;
                                    Trace("Receive", "Abort code received.");
                                }
                            }
                            if ( customOutputEvaluator != null ) {
                                // The evaluator's result replaces the abort check's verdict. The
                                // loop still stops because AbortReceiving was set.
                                continueReceiving = customOutputEvaluator.Invoke(lOutput, lData);
                            }
                            if ( continueReceiving && completionCodeCheck != null ) {
                                continueReceiving = completionCodeCheck.Invoke(lOutput, lData);
                            }
                            
                        }
                        // The error check runs on every chunk. With ignoreErrors false, a matching
                        // code ends the loop after the chunk is stored.
                        if ( F2KInstrument.IsError(lData, this._ignoreErrors) ) {
                            continueReceiving = false;
                            Trace("Receive", "Data: Error code received.");
                        }
                        if (F2KInstrument.AbortReceiving) {
                            continueReceiving = false;
                        }
                        if (this.IsCancelledByUser()) {
                            continueReceiving = false;
                        }

                    }
                    catch (TimeoutException) {
                        if (F2KInstrument.AbortReceiving) {
                            continueReceiving = false;
                            Trace("Receive", "Aborted waiting for data, data pending to be send.");
                        }
                        if (this.IsCancelledByUser()) {
                            continueReceiving = false;
                        }
                    } catch (Exception lException) {
                        Trace("Receive", "Error receiving data:" + lException.Message);
                        if (F2KInstrument._port == null || !F2KInstrument._port.IsOpen) {
                            continueReceiving = false;
                        }
                    }
                }
            }
            finally {
                // Always cleared, so a waiting text Send can proceed even when a callback throws.
                F2KInstrument.IsReceiving = false;
            }
            return lOutput;
        }

        /// <summary>
        /// A timeout of 0 becomes 120,000 ms. Stops when a chunk starts or ends with
        /// expectedOutput, or carries an error code. With an empty expectedOutput, only an error or
        /// the deadline ends it. This overload neither sets nor checks IsReceiving or
        /// AbortReceiving, and exceptions other than timeouts propagate.
        /// </summary>
        public List<string> Receive(int timeout, bool ignoreErrors, string expectedOutput) {
            this._ignoreErrors = ignoreErrors;
            if (!string.IsNullOrEmpty(expectedOutput)) {
                Trace("Receive", "Expecting output to start or end with: {0}", expectedOutput);
            }

            if (timeout == 0) {
                timeout = 120000;
            }

            Trace("Receive", "Waiting for output: {0} ms.", timeout);
            DateTime lTimeout = DateTime.Now.AddMilliseconds(timeout); 
            string lData = null;
            bool expectedFound = false;
            List<string> lOutput = new List<string>();
            while (DateTime.Now < lTimeout && !expectedFound) {
                try {
                    F2KInstrument._port.ReadTimeout = 50;
                    F2KInstrument._port.NewLine = cEot;
                    lData = F2KInstrument._port.ReadLine();
                    lData = lData.Replace("\r\n", "");
                    if (lData != '\r'.ToString() ) {
                        lOutput.Add(lData);
                        Trace("Receive", "Data: {0}", lData);
                    }
                    if (!string.IsNullOrEmpty(expectedOutput)) {
                        if (lData.StartsWith(expectedOutput) || lData.EndsWith(expectedOutput)) {
                            expectedFound = true;
                        }
                    }
                    if ( F2KInstrument.IsError(lData, this._ignoreErrors) ) {
                        expectedFound = true;
                        Trace("Receive", "Data: Error code received.");
                    }
                } catch (TimeoutException) {
                    //keep waiting until the overall timeout
                }
            }
            return lOutput;
        }

        /// <summary>
        /// Only records the description and marks a packet as open; nothing is written to the port.
        /// </summary>
        public void StartPacket(string description) {
            this._descriptionCurrentPacket = description;
            this._packetIsTerminated = false;
            Trace("StartPacket", "Description: {0}", description);
        }

        /// <summary>
        /// Writes EOT to the shared port. The port is created and opened from the setting only when
        /// none exists.
        /// </summary>
        public void CommitPacket() {
            if (F2KInstrument._port == null) {
                InitializePort(this.ComPort, true);
            }
            F2KInstrument._port.Write(cEot);
            Trace("CommitPacket", "Description: {0}", this._descriptionCurrentPacket);
        }

        /// <summary>
        /// Calls CloseAndDisposePort only when the shared port exists and is open.
        /// </summary>
        public void Dispose() {
            if (F2KInstrument._port != null && F2KInstrument._port.IsOpen) {
                this.CloseAndDisposePort();
            }
        }
        #endregion

        #region Methods

        private void CloseAndDisposePort() {
        }

        /// <summary>
        /// A port with the same name is kept exactly as it is, and autoOpenPort is then ignored.
        /// Example: an existing closed "COM4" asked for again with autoOpenPort true stays closed.
        /// A port with a different name is closed, disposed and replaced.
        /// </summary>
        private void InitializePort(string port, bool autoOpenPort = false) {
            if (F2KInstrument._port != null ) {
                if (F2KInstrument._port.PortName != port) {
                    if (F2KInstrument._port.IsOpen) {
                        Trace("InitializePort", "Instrument closed down on port: {0}", F2KInstrument._port.PortName);
                        F2KInstrument._port.Close();
                    }
                    F2KInstrument._port.Dispose();
                    F2KInstrument._port = null;
                }
                else { 
                    return;
                }
            }

            // New ports use 9600 baud, 8 data bits, no parity, one stop bit and XOn/XOff flow
            // control.
            F2KInstrument._port = new SerialPort(port);
            F2KInstrument._port.BaudRate = 9600;
            F2KInstrument._port.Parity = Parity.None;
            F2KInstrument._port.DataBits = 8;
            F2KInstrument._port.StopBits = StopBits.One;
            F2KInstrument._port.Handshake = Handshake.XOnXOff;
            if (autoOpenPort && ! F2KInstrument._port.IsOpen) {
                F2KInstrument._port.Open();
            }
            
            Trace("InitializePort", "Instrument initialized on port: {0}", port);
        }
        
        private void Trace(string action) {
            F2KInstrument.Trace(action, null, null);
        }

        private static void Trace(string action, string details) {
            F2KInstrument.Trace(action, details, null);
        }

        /// <summary>
        /// Details are formatted only when args is non-null. The two-argument overload passes null,
        /// so braces in its text are written literally. Lines read "timestamp - action # details",
        /// with a 12-hour clock and four fractional-second digits.
        /// </summary>
        private static void Trace(string action, string details, params object[] args) {
            string format = "{0} - {1} # {2}";
            if (details != null && args != null) {
                details = string.Format(details, args);
            }
            System.Diagnostics.Trace.WriteLine(string.Format(format, DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss:ffff tt"), action, details), "Obsaro.F2K.IO.F2KInstrument");
        }

        
        #endregion

        #region static members
        /// <summary>
        /// Saves a non-empty name to the user settings. An existing port keeps its name until the
        /// shared port is nulled, for example by ReleaseComPort, so the next Open or Send builds it
        /// again from the new name.
        /// </summary>
        public static void SetComPort(string port) {
            if (!string.IsNullOrEmpty(port)) {
                Obsaro.F2K.IO.Properties.Settings.Default.ComPort = port;
                Obsaro.F2K.IO.Properties.Settings.Default.Save();
            }
            
        }

        public static string GetComPort() {
            return Obsaro.F2K.IO.Properties.Settings.Default.ComPort;
        }

        /// <summary>
        /// Acts only on an open port. A port that exists but is closed stays assigned.
        /// </summary>
        public static void ReleaseComPort() {
            if (F2KInstrument._port != null && F2KInstrument._port.IsOpen) {
                F2KInstrument._port.Close();
                F2KInstrument._port.Dispose();
                F2KInstrument._port = null;
            }
        }
        #endregion

        #region Private properites
        
        /// <summary>
        /// Reads the stored setting on every access, so changes from SetComPort are seen
        /// immediately.
        /// </summary>
        private string ComPort {
            get {
                return F2KInstrument.GetComPort();
            }
        }
        #endregion

        #region Private members
        /// <summary>
        /// Static, so every instance and thread reads and writes the same port.
        /// </summary>
        static private SerialPort _port;
        private string _descriptionCurrentPacket;
        private bool _packetIsTerminated;

        private bool _ignoreErrors;
        #endregion

        #region Public members
        
        /// <summary>
        /// Receive sets this flag while it reads, and a text Send waits for it to be cleared.
        /// </summary>
        public static bool IsReceiving;
        /// <summary>
        /// A text Send or an abort-code callback sets this flag to end the Receive loop.
        /// </summary>
        public static bool AbortReceiving;
        /// <summary>
        /// Optional callback, polled after each read and each read timeout. Returning true ends
        /// Receive.
        /// </summary>
        public Condition Cancelled;

        #region Handshake caracters

        internal static string cEot;
        internal static string cLf;
        internal static string cCr;
        internal static string cStart;
        internal static string cBinaryStart;

        /// <summary>
        /// CR LF starts text commands, while LF CR, in reverse order, starts binary payloads. EOT
        /// ends packets and separates replies.
        /// </summary>
        static F2KInstrument() {
            cLf = Convert.ToChar(0x000A).ToString();
            cCr = Convert.ToChar(0x000D).ToString();
            cStart = cCr + cLf;
            cBinaryStart = cLf + cCr;
            cEot = Convert.ToChar(0x0004).ToString();
        }
        #endregion

        #endregion

        /// <summary>
        /// Without a callback, the operation is never treated as cancelled.
        /// </summary>
        private bool IsCancelledByUser() {
            return this.Cancelled != null && this.Cancelled();
        }

    }
}
