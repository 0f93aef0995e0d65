/*
 * Holds an on/off choice for ignoring source errors as a message body that also implements
 * IControlMessage. Both text renderings are empty, and (short)-1 is below 29999, so ToMessage
 * yields only the command code taken from the ParametersToString branch.
 */
using System.CodeDom.Compiler;
using Obsaro.F2K.Driver.Collections;

namespace Obsaro.F2K.Driver.Messages
{
    internal class IgnoreSourcErrorMessage : MessageData,IControlMessage
    {
        public IgnoreSourcErrorMessage()
            : base((EMessageType)(-1), "Ignore Sourc Error Message")
        {

        }
        public IgnoreSourcErrorMessage(EOnOff ignore)
            : base((EMessageType)(-1), "Ignore Sourc Error Message")
        {
            this.IgnoreSourceError = ignore;
        }

        public EOnOff IgnoreSourceError { get; set; }

        protected override string ParametersToString()
        {
            return string.Empty;
        }

        internal override string OutputToString()
        {
            return string.Empty;
        }
    }

}
