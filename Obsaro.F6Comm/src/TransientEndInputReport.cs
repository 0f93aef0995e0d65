using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// End a group of sense check tests and start the execution of the sense check report.
	/// </summary>
	public class TransientEndInputReport : F6ProtocolBase
	{
        public ETrError Error;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientEndInputReport;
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
