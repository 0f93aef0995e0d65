/*
 * Formats and parses the routing prefix of a message: sender and receiver symbols, a four-digit
 * hex length and a message-type symbol. The length is never stored but read through the parent
 * MessageBase. Text output therefore uses the character count of the data's text form, and binary
 * output uses the byte count of the data's binary form. The parsing constructor reads only sender,
 * receiver and type, skipping the length characters.
 */
using System.Text;
using Obsaro.F2K.Driver;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Messages
{
    internal class MessageHeader
    {
        #region Constructor
        /// <summary>
        /// Private, so headers are only built with a parent, which Length and
        /// BinaryLengthAsHexString dereference.
        /// </summary>
        private MessageHeader()
        {

        }


        internal MessageHeader(MessageBase parent)
        {
            this._message = parent;
        }

        internal MessageHeader(MessageBase parent, string message)
        {
            this._message = parent;
            // Layout: positions 0-1 hold the sender, 2-3 the receiver, 4-7 the length (not read
            // here) and 8-9 the type.
            From = Obsaro.F2K.Driver.Converters.LogicalNamesConverter.FromString(message.Substring(0, 2));
            To = Obsaro.F2K.Driver.Converters.LogicalNamesConverter.FromString(message.Substring(2, 2));
            MessageType = Obsaro.F2K.Driver.Converters.MessageTypesConverter.FromString(message.Substring(8, 2));
        }
        #endregion

        #region Fields
        private MessageBase _message;
        #endregion

        #region Properties

        internal ELogicalNames From { get; set; }

        private string FromAsString
        {
            get { return Obsaro.F2K.Driver.Converters.LogicalNamesConverter.ToSymbol(this.From); }
        }

        internal ELogicalNames To { get; set; }

        private string ToAsString
        {
            get { return Obsaro.F2K.Driver.Converters.LogicalNamesConverter.ToSymbol(this.To); }
        }

        internal short Length
        {
            get { return (short)this._message.DataLength; }
        }

        private string LengthAsHexString
        {
            get
            {
                return this.Length.ToString("X").PadLeft(4, '0');
            }
        }

        private string BinaryLengthAsHexString
        {
            get
            {
                return this._message.BinaryDataLength.ToString("X").PadLeft(4, '0');
            }
        }

        internal EMessageTypes MessageType { get; set; }

        private string MessageTypeAsString
        {
            get { return Obsaro.F2K.Driver.Converters.MessageTypesConverter.ToSymbol(this.MessageType); }
        }

        #endregion

        #region Methods
        internal string ToMessage()
        {

            // For example, sender XX, receiver YY and 22 data characters give XXYY0016 followed by
            // the type symbol.
            return string.Format("{0}{1}{2}{3}", this.FromAsString, this.ToAsString, this.LengthAsHexString, this.MessageTypeAsString);


        }

        internal byte[] ToBytes()
        {
            string result = string.Format("{0}{1}{2}{3}", this.FromAsString, this.ToAsString, this.BinaryLengthAsHexString, this.MessageTypeAsString);
            
            // Only the header is ASCII text here, and its length field counts binary data bytes
            // rather than characters.
            return ASCIIEncoding.ASCII.GetBytes(result);


        }

        #endregion
    }
}
