/*
 * Turns received text into a typed Message<T> and gives the header access to the data's
 * description, command code and lengths. Create reads the command code and asks MessageDataFactory
 * for the matching data object. It then uses reflection to build Message<T> closed over that
 * object's runtime type, and attaches a header parsed from the same text. Each property falls back
 * to an empty string, Unknown or zero when no data is set.
 */
using System;
using Obsaro.F2K.Driver;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Messages
{
    internal abstract class MessageBase
    {
        /// <summary>
        /// The open Message&lt;&gt; definition is taken once from a closed instance, so Create can
        /// close it over any data type at runtime.
        /// </summary>
        private static readonly System.Type genericType = new Message<CompleteRequest>().GetType().GetGenericTypeDefinition();

        #region Properties
        internal string Description
        {
            get
            {
                if (UntypedData != null)
                    return UntypedData.Description;
                else
                    return string.Empty;
            }
        }
        internal EMessageType CommandCode
        {
            get
            {
                if (UntypedData != null)
                    return UntypedData.CommandCode;
                else
                    return EMessageType.Unknown;
            }
        }
        
        /// <summary>
        /// Counts the characters of the data's text form, which MessageHeader writes as the text
        /// length field.
        /// </summary>
        internal int DataLength
        {
            get
            {
                if (UntypedData != null)
                    return UntypedData.ToMessage().Length;
                else
                    return 0;
            }
        }

        internal int BinaryDataLength
        {
            get
            {
                if (UntypedData != null)
                    return UntypedData.ToBytes().Length;
                else
                    return 0;
            }
        }

        internal MessageHeader Header { get; set; }

        internal MessageData UntypedData { get; set; }
        #endregion
        #region Constructor

        internal static MessageBase Create(string message)
        {
            // Text of 13 characters or fewer cannot hold the command code at positions 10 to 13,
            // so null is returned.
            if (message.Length > 13)
            {
                string fromTo = message.Substring(8, 2);

                short commandCode = Convert.ToInt16(message.Substring(10, 4), 16);

                // When characters 8 and 9 read SD (in any case) and the code is below decimal 10,
                // 30000 is added. For example, 0003 becomes 30003, which MessageData renders back
                // as 0003 through OutputToString.
                if (fromTo.ToUpper() == "SD" && commandCode < 10)
                {
                    commandCode += 30000;
                }

                MessageData temp = MessageDataFactory.GetMessageData(commandCode, message);

                MessageBase result = (MessageBase)Activator.CreateInstance(genericType.MakeGenericType(new Type[] { temp.GetType() }));
                result.UntypedData = temp;

                // The header parses sender, receiver and type from the same text. Its length is
                // not stored but recomputed from the data.
                result.Header = new MessageHeader(result, message);
                return result;

            }
            return null;
        }
        #endregion

        #region Methods

        internal virtual byte[] ToBytes()
        {
            return null;
        }

        #endregion
    }
}
