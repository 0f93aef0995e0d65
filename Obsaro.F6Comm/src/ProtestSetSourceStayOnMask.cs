using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Command Protest to power up a subset of its sources to remain always on. This can be combined
	/// with future detailed configurations if necessary to cause a contactor or steady state relay
	/// to remain on during testing. There is an inherent limitation in the hardware in that only
	/// one voltage source can stay on at a time and only one current source can stay on at a time.
	/// Some contactors also need power on the voltage source to stay on. If an improper combination
	/// is chosen the system will be forced to use its 2nd harmonic to stay on which will return un9expected results.
	/// </summary>
	public class ProtestSetSourceStayOnMask : F6ProtocolBase
	{
		/// <summary>
		/// A mask specifying which of the sources on Protest will stay operating when asked to
		/// do so. Note that it should only have one bit lit for any given type of source (I or V)
		/// or damage may result to the front panel of the instrument.
		/// </summary>
		public ushort SourceStayOnMask;

		/// <summary>
		/// Error responses associated with this Source Stay On command.
		///</summary>
        public uint ErrorResponse;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.ProtestSetSourceStayOnMask;
			}
		}

		/// <summary>
		/// The mask is sent as is, and nothing here checks the rule of one bit per source type.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"SourceStayOnMask",SourceStayOnMask
				);
		}

		/// <summary>
		/// The reply is a raw 32-bit error value with no enum mapping.
		/// </summary>
		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    ErrorResponse = oSerializer.ByteDeserializeUint("ErrorResponse");
		}
	}
}
