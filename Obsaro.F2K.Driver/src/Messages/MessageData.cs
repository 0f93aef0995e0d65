/*
 * The base for every message body: it stores the command code and description and renders the body
 * as four hex digits of command code followed by fields. Subclasses supply ParametersToString for
 * the fields of commands and OutputToString for the fields of replies. ToMessage uses
 * OutputToString for codes above 29999 and ParametersToString otherwise, while ToString always
 * uses ParametersToString. ToBytes returns null unless a subclass builds a binary form.
 */
using System.CodeDom.Compiler;
using Obsaro.F2K.Driver;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Converters.Endian;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Collections;

namespace Obsaro.F2K.Driver.Messages
{
    internal abstract class MessageData
    {
        protected abstract string ParametersToString();

        private string _description;

        #region Members

        internal virtual string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        internal EMessageType CommandCode { get; set; }

        internal string HexadecimalCommandCode
        {
            get
            {
                // Codes above 29999 carry the 30000 added in MessageBase.Create, which is removed
                // here before formatting. For example, 30004 gives 0004, while 4117 falls through
                // and gives 1015.
                if ((short)CommandCode > 29999)
                {
                    short value = (short)CommandCode;
                    value = (short)(value - 30000);
                    
                    return value.ToString("X").PadLeft(4, '0');
                }
                else
                {
                    return CommandCode.ToString("X").PadLeft(4, '0');
                }

            }
        }
        #endregion

        #region constructor
        protected MessageData(short commandCode, string description)
        {
            this.CommandCode = (EMessageType)commandCode;
            this.Description = description;
        }

        protected MessageData(EMessageType commandCode, string description)
        {
            this.CommandCode = commandCode;
            this.Description = description;
        }

        #endregion

        #region Methods
        public override string ToString()
        {

            return HexadecimalCommandCode + ParametersToString();

        }

        /// <summary>
        /// For example, AbortStatus (30004) renders 0004 followed by its reason symbol, whereas
        /// Delay (8192) renders 2000 followed by its cycles and cycle type.
        /// </summary>
        internal string ToMessage()
        {
            if ((short)CommandCode > 29999)
            {
                return HexadecimalCommandCode + OutputToString();
            }
            return HexadecimalCommandCode + ParametersToString();
        }

        internal abstract string OutputToString();

        internal virtual byte[] ToBytes()
        {
            return null;
        }

        #endregion
    }
}
