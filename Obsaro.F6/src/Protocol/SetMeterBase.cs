using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	///<summary>
	/// Base class for Set Meter commands
	///</summary>
	public abstract class SetMeterBase : F6ProtocolBase
	{
		/// <summary>
		/// Runs after a meter response's fields are read and only consumes pad bytes; every derived
		/// meter response must call it last or the trailing bytes stay unread.
		/// </summary>
		protected void MeteringProtocolAdjustment(ByteSerializer oSerializer)
		{
			// Because controllers are running on Win32, they should use 4 byte alignment.  Since the 
			// protocol was created for an F1/F3 controller, 2 byte alignment was used.  We must add 
			// extra bytes for meter protocol packets here to account for the 4 byte alignment.
			oSerializer.ByteDeserializeByte("MeteringPadByte");

			// Serial links add three pad bytes after the one all links get, four in total.
			if( m_bIsSerial )	// Serial small extra bytes of 2,3,4
			{
				// serial packets need extra zeros at the end of all meter protocol packets
				oSerializer.ByteDeserializeByte("MeteringPadByte");
				oSerializer.ByteDeserializeByte("MeteringPadByte");
				oSerializer.ByteDeserializeByte("MeteringPadByte");
			}
		}
	}
}
