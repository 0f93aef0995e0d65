using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Establish a communications channel with the instrument. Ths protocol should be called 
	/// before a set of related commands for edownloading Software, transient waveforms or
	/// performing extra large tests are issued.  Note that it is necessary to have the proper
	/// privileges in the Instrument to perform this command.
	/// </summary>
	public class TransientDownloadSessionStart : F6ProtocolBase
	{
        public ETrError Error;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientDownloadSessionStart;
			}
		}

		/// <summary>
		/// The reply holds only a short error code, which is turned into ETrError.
		/// </summary>
		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    // Check Error before issuing the download commands that this session is meant to
		    // bracket.
		    Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
		}
	}
}
