using System;

namespace Obsaro.Util
{
	/// <summary>
	/// A ProtocolRequestFragment is a fragment of a network protocol REQUEST message that can be 
	/// serialized with a ByteSerializer.
	/// 
	/// Derived classes must override ByteSerialize.  If a derived class is serializable (and not
	/// just part of a structure), it should not override ByteDeserialize.
	/// </summary>
	public abstract class ProtocolRequestFragment : IByteSerializable
	{
		/// <summary>
		/// Override this to provide serialization functionality.  Derived classes should
		/// always serialize their base classes; i.e., immediately call base.ByteSerialize
		/// in its overriding ByteSerialize.
		/// </summary>
		/// <param name="oSerializer">Serializer to use.</param>
		public abstract void ByteSerialize(ByteSerializer oSerializer);

		/// <summary>
		/// Throws an exception.
		/// </summary>
		/// <param name="oSerializer">Serializer to use.</param>
		public void ByteDeserialize(ByteSerializer oSerializer)
		{
			// Request fragments are only ever written, so any attempt to read one fails here.
			throw new Exception("Cannot deserialize a ProtocolRequestFragment.");
		}
	}
}
