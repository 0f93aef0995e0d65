using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Abort the loading of the transient waveform and reclaim the file space allocated for
	/// the loading operation. 
	/// </summary>
	public class TransientWaveformAbort : F6ProtocolBase
	{
        public ETrError Error;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientWaveformAbort;
			}
		}

		/// <summary>
		/// The reply holds only a short error code.
		/// </summary>
		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
		}
	}
}
