using System;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// An exception raised by a protocol driver.
    /// </summary>
    public class ProtocolException : Exception
    {
        #region Construction

        /// <summary>
        /// Creates the exception with just a message.
        /// </summary>
        public ProtocolException(string sMessage) : base(sMessage)
        {
             // Nothing special right now.
        }
        #endregion

    }
}
