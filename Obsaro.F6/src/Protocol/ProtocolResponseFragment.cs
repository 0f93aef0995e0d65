using System;
using Obsaro.F6.Protocol;
using Obsaro.Util;


namespace Obsaro.F6.Protocol
{
    /// <remarks>
    /// Response fragments are only deserialized; serializing one throws an exception.
    /// </remarks>
    public abstract class ProtocolResponseFragment : IByteSerializable
    {

        #region IByteSerializable Members

        public abstract void ByteDeserialize(ByteSerializer oSerializer);

        public void ByteSerialize(ByteSerializer oSerializer)
        {
            // Response fragments only arrive from the instrument, so serializing one always
            // throws.
            throw new Exception("Cannot serialize a ProtocolResponseFragment.");
        }


        #endregion

    }


}
