/*
 * Base for outgoing protocol fragments: subclasses write themselves to bytes, while deserializing
 * any fragment always throws.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public abstract class ProtocolRequestFragment : IByteSerializable
    {
        public abstract void ByteSerialize( ByteSerializer oSerializer );

        public void ByteDeserialize( ByteSerializer oSerializer )
        {
            throw new Exception( "Cannot deserialize a ProtocolRequestFragment." );
        }
    }
}
