using System;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// This is a structure used for each log message.  It store the type
    /// of message, the message itself, and other info about where
    /// it came from.
    /// </summary>
    public class ConversionMessageData
    {
        private EMessageType _enumMessageType;
        private EMessageSource _enumMessageSource;
        private string _message = string.Empty;

        /// <summary>
        /// Construtor initializes all members to NULL and Zero
        /// </summary>
        public ConversionMessageData()
        {
        }

        /// <summary>
        /// Message Type
        /// </summary>
        public EMessageType EnumMessageType
        {
            get { return _enumMessageType; }
            set { _enumMessageType = value; }
        }

        /// <summary>
        /// Message Source  (what object wrote the message)
        /// </summary>
        public EMessageSource EnumMessageSource
        {
            get { return _enumMessageSource; }
            set { _enumMessageSource = value; }
        }
        
        /// <summary>
        /// Text of the message that was written
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
