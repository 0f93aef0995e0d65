using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Terminate a communications channel temporarily established for downloading software,
    /// transient waveforms or performing extralarge tests. This command is always matched up with a
    /// previous TransientDownloadSessionStart command.
	/// </summary>
	public class TransientDownloadSessionEnd : F6ProtocolBase
	{
        public ETrError Error;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientDownloadSessionEnd;
			}
		}

		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    // The reply holds only a short error code; check it before starting another session.
		    Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
		}
	}
}
