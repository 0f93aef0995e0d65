/*
 * Wraps a header and a MessageData subtype T into one message, exposing the data as T while
 * MessageBase stores it untyped. The text form is the header's ToMessage followed by the data's
 * ToMessage. The binary form joins the header bytes with the data bytes. Every constructor creates
 * the header with this message as its parent, because the header reads its length field back
 * through the message from the data.
 */
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Messages
{
    internal class Message<T> : MessageBase where T : MessageData, new()
    {
        #region Properties
        internal T Data
        {
            // The cast throws if UntypedData was replaced by a MessageData of a different type.
            get { return (T)this.UntypedData; }
        }

        internal string ExtendedHeader
        {
            // Gives the header text plus only the four-digit command code, without any data
            // fields.
            get { return this.Header.ToMessage() + this.Data.HexadecimalCommandCode; }
        }
        #endregion

        #region Constructor
        public Message()
        {
            this.Header = new MessageHeader(this);
            this.UntypedData = new T();
        }

        internal Message(ELogicalNames from, ELogicalNames to, EMessageTypes messageType)
        {
            this.Header = new MessageHeader(this);
            this.Header.From = from;
            this.Header.To = to;
            this.Header.MessageType = messageType;
            this.UntypedData = new T();
        }

        internal Message(ELogicalNames from, ELogicalNames to)
            : this(from, to, EMessageTypes.Command)
        {
        }

        /// <summary>
        /// Defaults the message type to Command and the sender to Computer.
        /// </summary>
        internal Message(ELogicalNames to)
            : this(ELogicalNames.Computer, to, EMessageTypes.Command)
        {
        }

        internal Message(ELogicalNames from, ELogicalNames to, EMessageTypes messageType, T data)
        {
            this.Header = new MessageHeader(this);
            this.Header.From = from;
            this.Header.To = to;
            this.Header.MessageType = messageType;
            this.UntypedData = data;
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            return this.Header.ToMessage() + this.UntypedData.ToMessage();
        }

        internal override byte[] ToBytes()
        {
            List<byte> result = new List<byte>();
            result.AddRange(this.Header.ToBytes());
            result.AddRange(this.UntypedData.ToBytes());
            return result.ToArray();
        }
        #endregion
    }
}
