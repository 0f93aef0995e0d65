/*
 * Defines the exceptions the instrument driver raises, in two separate families under
 * ApplicationException. F2KDriverException covers driver-side failures and offers fixed-message
 * ready-made instances through internal static properties. Its subclass F2KTestCancelledException
 * marks a cancelled test. F2KInstrumentException carries an error code reported by the instrument
 * and an origin string, and its subclasses cover setup, source and transient waveform memory
 * errors, the last also carrying requested and available byte counts. The two families share no
 * base below ApplicationException, so a handler for one does not catch the other.
 */
using System;
using System.Runtime.Serialization;

namespace Obsaro.F2K.Driver.Exceptions
{
    /// <summary>
    /// Exception class for all the exception thrown by the F2K instrument driver.
    /// Includes exceptions thrown by the instrument driver itself and any exceptions from
    /// the underlying protocols (e.g. TCP) 
    /// </summary>
    [Serializable]
    public class F2KDriverException : ApplicationException
    {
        #region predefined exceptions
        /// <summary>
        /// Each predefined property builds a new exception on every get, so no instance is shared
        /// between throws and each stack trace is filled in where it is thrown; the caller must put
        /// the result in a throw statement for anything to happen.
        /// </summary>
        internal static F2KDriverException InitializationUnsuccesfulInstrumentDoesNotRespond
        {
            get { return new F2KDriverException("Unable to initialize instrument. Instrument does not respond."); }
        }

        internal static F2KDriverException InitializationUnsuccesfulUnexpectedResponseFromInstrument
        {
            get { return new F2KDriverException("Unable to initialize instrument. Unexpected response from instrument."); }
        }

        internal static F2KDriverException UnableToObtainConfigurationInformationFromInstrument
        {
            get { return new F2KDriverException("Instrument did not respond to request for configuration information."); }
        }

        internal static F2KDriverException UnableToObtainConfigurationInformationFromBattery
        {
            get { return new F2KDriverException("Battery did not respond to request for configuration information."); }
        }

        internal static F2KDriverException ReceivedUnknownCompletionCodeFromInstrument
        {
            get { return new F2KDriverException("Received an unknown completion code from the instrument."); }
        }

        internal static F2KDriverException NotAllCompleteRequestsHaveBeenProcessed
        {
            get { return new F2KDriverException("Not all complete requests have been processed by the instrument."); }
        }

        internal static F2KDriverException OutputValidationError
        {
            get { return new F2KDriverException("Validation of instrument output error."); }
        }

        internal static F2KDriverException NoInstrumentFound
        {
            get { return new F2KDriverException("No instrument found."); }
        }

        internal static F2KDriverException InstrumentNotSupported
        {
            get { return new F2KDriverException("Instrument not supported."); }
        }

        internal static F2KDriverException MultipleInstrumentsNotSupported
        {
            get { return new F2KDriverException("Multiple instruments not supported."); }
        }

        internal static F2KDriverException InvalidMessageLength
        {
            get { return new F2KDriverException("Invalid message length."); }
        }

        internal static F2KDriverException ChannelIdCannotBeMappedToSource
        {
            get { return new F2KDriverException("ChannelId cannot be mapped to a source."); }
        }

        internal static F2KDriverException NoTestCompletionAfterGoNoGo
        {
            get { return new F2KDriverException("No test completion received from instrument after Go/No Go."); }
        }

        internal static F2KDriverException UnableToDeterminePrimarySource
        {
            get {return new F2KDriverException("No action source defined (unable to determine primary source).");}
        }

        internal static F2KDriverException ActionSourceNotOnMaster
        {
            get {return new F2KDriverException("Action Source is not on the Master.");}
        }

        /// <summary>
        /// Although listed among the driver exceptions, these two return F2KTestCancelledException.
        /// Since that type derives from F2KDriverException, a catch for F2KDriverException placed
        /// before one for F2KTestCancelledException would swallow cancellations.
        /// </summary>
        internal static F2KTestCancelledException TestCancelledByUser
        {
            get { return new F2KTestCancelledException("Test cancelled by user."); }
        }
        /// <summary>
        /// Both cancellation properties yield the same type, so code can tell a front-panel abort
        /// from a user cancellation only by the message text.
        /// </summary>
        internal static F2KTestCancelledException TestAbortedAtInsturment
        {
            get { return new F2KTestCancelledException("Test aborted at front panel."); }
        }

        #endregion predefined exceptions


        #region constructors
        /// <summary>
        /// The four constructors follow the standard exception pattern; the protected one lets the
        /// type be rebuilt from serialized data, which the Serializable attribute relies on.
        /// </summary>
        public F2KDriverException() : base() { }
        public F2KDriverException(string message) : base(message) { }
        public F2KDriverException(string message, Exception inner) : base(message, inner) { }
        protected F2KDriverException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }


    /// <summary>
    /// Exception class for all exceptions raised by the instrument itself.
    /// </summary>
    [Serializable]
    public class F2KInstrumentException : ApplicationException
    {
        /// <summary>
        /// Raw error code reported by the instrument. The factories and derived constructors set it
        /// after the message has been built; it stays 0 when only a message constructor is used.
        /// </summary>
        public short InstrumentError { get; set; }
        /// <summary>
        /// Free-form text saying where the error came from; F2KSourceException reads its first two
        /// characters as the source name.
        /// </summary>
        public string Origin { get; set; }

        /// <summary>
        /// Both factories return the base F2KInstrumentException, not F2KSetupException or
        /// F2KSourceException, so handlers that catch only those subclasses do not see errors built
        /// here. The object initializer fills InstrumentError and Origin after the message is
        /// built: error 12 gives "Instrument reports setup error: 12".
        /// </summary>
        internal static F2KInstrumentException SetupError(string origin, short error)
        {
            return new F2KInstrumentException("Instrument reports setup error: " + error)
                       {
                           InstrumentError = error,
                           Origin = origin
                       };
        }

        /// <summary>
        /// Same shape as SetupError, differing only in the message prefix; the message embeds the
        /// numeric code, not the origin.
        /// </summary>
        internal static F2KInstrumentException SourceError(string origin, short error)
        {
            return new F2KInstrumentException("Instrument reports source error: " + error)
                       {
                           InstrumentError = error,
                           Origin = origin
                       };
        }

        #region constructors
        public F2KInstrumentException() : base() { }
        public F2KInstrumentException(string message) : base(message) { }
        public F2KInstrumentException(string message, Exception inner) : base(message, inner) { }
        protected F2KInstrumentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }


    /// <summary>
    /// Exception class for all exceptions raised by the instrument itself due to setup errors.
    /// </summary>
    [Serializable]
    public class F2KSetupException : F2KInstrumentException
    {
        #region constructors
        public F2KSetupException() : base() { }
        public F2KSetupException(string message) : base(message) { }
        /// <summary>
        /// Chains to the message constructor first and then records the code and origin, so the
        /// text and InstrumentError agree for instances built this way; the text is the same as
        /// that produced by the SetupError factory.
        /// </summary>
        public F2KSetupException(string origin, short error)
            : this("Instrument reports setup error: " + error)
        {
            InstrumentError = error;
            Origin = origin;
        }
        public F2KSetupException(string message, Exception inner) : base(message, inner) { }
        protected F2KSetupException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }

    /// <summary>
    /// Exception class for all exceptions raised by the instrument itself due to source errors.
    /// </summary>
    [Serializable]
    public class F2KSourceException : F2KInstrumentException
    {

        public F2KSourceException() : base() { }
        public F2KSourceException(string message) : base(message) { }
        /// <summary>
        /// Unlike the setup variant, the message names the source rather than the code. Origin
        /// "TA3" produces "Instrument reports setup/source error: TA", while a null or
        /// one-character origin concatenates as an empty name. The code is kept only in
        /// InstrumentError.
        /// </summary>
        public F2KSourceException(string origin, short error)
            : this("Instrument reports setup/source error: " + GetSourceName(origin))
        {
            InstrumentError = error;
            Origin = origin;
        }
        public F2KSourceException(string message, Exception inner) : base(message, inner) { }
        protected F2KSourceException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Worked out from Origin on every read rather than cached, so it follows later changes to
        /// Origin and is null when Origin has fewer than two characters.
        /// </summary>
        public string SourceName
        {
            get { return GetSourceName(Origin); }
        }

        /// <summary>
        /// For a given string that is supposed to indicate source TV, TA, TB or TC -
        /// return the name of the source "TV", "TA", "TB" or "TC".
        /// </summary>
        /// <param name="origin">string containing source TV, TA, TB or TC</param>
        /// <returns>The source indicated in the string origin</returns>
        private static string GetSourceName(string origin)
        {
            // Check for null or empty
            if (string.IsNullOrEmpty(origin))
                return null;

            // Check for too short strings.
            if (origin.Length < 2)
                return null;

            // return first two characters
            return origin.Substring(0, 2);
        }
    }


    /// <summary>
    /// An exception representing an error with the Transient Waveform Memory of the instrument
    /// </summary>
    [Serializable]
    public class TransientWaveFormMemoryException : F2KInstrumentException
    {
        #region constructors
        public TransientWaveFormMemoryException() : base() { }
        public TransientWaveFormMemoryException(string message) : base(message) { }
        /// <summary>
        /// Records the code and origin after the message is built, and the message includes the
        /// code: error 5 yields a text ending in "transient waveform memory error: 5".
        /// </summary>
        public TransientWaveFormMemoryException(string origin, short error)
            : this("Instrument reports transient waveform memory error: " + error)
        {
            InstrumentError = error;
            Origin = origin;
        }
        public TransientWaveFormMemoryException(string message, Exception inner) : base(message, inner) { }
        protected TransientWaveFormMemoryException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }


    /// <summary>
    /// An exception representing a lack of Transient Waveform Memory of the instrument
    /// </summary>
    [Serializable]
    public class NotEnoughTransientWaveformMemoryException : F2KInstrumentException
    {
        /// <summary>
        /// The requested memory in bytes.
        /// </summary>
        public int RequestedMemory { get; set; }

        /// <summary>
        /// The available memory in bytes.
        /// </summary>
        public int AvailableMemory { get; set; }

        #region constructors
        public NotEnoughTransientWaveformMemoryException() : base() { }
        public NotEnoughTransientWaveformMemoryException(string message) : base(message) { }
        /// <summary>
        /// The message embeds both byte counts: requested 4096 and available 1024 give "...
        /// Requested memory: 4096. Available memory: 1024". No check is made that the requested
        /// amount exceeds the available one.
        /// </summary>
        public NotEnoughTransientWaveformMemoryException(string origin, int requested, int available)
            : this("Instrument reports not enough transient waveform memory error. Requested memory: " + requested + ". Available memory: " + available)
        {
            InstrumentError = 0; //Not available
            Origin = origin;
            // The counts are also stored as properties, so handlers can act on the numbers without
            // parsing the message.
            RequestedMemory = requested;
            AvailableMemory = available;
        }
        public NotEnoughTransientWaveformMemoryException(string message, Exception inner) : base(message, inner) { }
        protected NotEnoughTransientWaveformMemoryException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }


    /// <summary>
    /// Exception class for all exceptions raised specifically because of user's
    /// request to cancel the test.
    /// </summary>
    [Serializable]
    public class F2KTestCancelledException : F2KDriverException
    {
        #region constructors
        /// <summary>
        /// Adds no members of its own; the type alone marks a cancellation, so handlers can
        /// separate it from other driver failures by catching it before F2KDriverException.
        /// </summary>
        public F2KTestCancelledException() : base() { }
        public F2KTestCancelledException(string message) : base(message) { }
        public F2KTestCancelledException(string message, Exception inner) : base(message, inner) { }
        protected F2KTestCancelledException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }

}
