/*
 * Objects that write themselves to, and read themselves from, a ByteSerializer.
 */
namespace Obsaro.Util
{
	public interface IByteSerializable
	{
		void ByteSerialize(ByteSerializer oSerializer);
		void ByteDeserialize(ByteSerializer oSerializer);
	}
}
