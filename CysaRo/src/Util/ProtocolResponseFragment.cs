using System;

namespace Obsaro.Util
{
	/// <summary>
	/// A ProtocolResponseFragment is a fragment of a network protocol RESPONSE message that can be 
	/// deserialized with a ByteSerializer.
	/// 
	/// Derived classes must override ByteDeserialize.  If a derived class is serializable (and not
	/// just part of a structure), it should not override ByteSerialize.
	/// </summary>
	public abstract class ProtocolResponseFragment : IByteSerializable
	{
		/// <summary>
		/// Throws an exception.  DON'T override this, as it doesn't make sense to serialize
		/// network protocol responses.
		/// </summary>
		/// <param name="oSerializer">Serializer to use.</param>
		public void ByteSerialize(ByteSerializer oSerializer)
		{
			// Response fragments are only ever read; writing one always throws.
			throw new Exception("Cannot serialize a ProtocolResponseFragment.");
		}

		/// <summary>
		/// Override this to provide deserialization functionality.  Derived classes should
		/// usually not deserialize their base classes since they're not instantiable anyway.  
		/// The top derived class (the
		/// instantiable one) should deserialize the base classes; i.e., immediately call base.ByteDeserialize
		/// in its overriding method.
		/// </summary>
		/// <param name="oSerializer">Serializer to use.</param>
		public abstract void ByteDeserialize(ByteSerializer oSerializer);
	}
}
