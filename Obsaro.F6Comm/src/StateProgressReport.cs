using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Report state progress information. 
	/// </summary>
	public class StateProgressReport:F6ProtocolBase
	{
		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.StateProgressReport;
			}
		}

		/// <summary>
		/// The request carries no payload fields, only the command itself.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				);
		}

		/// <summary>
		/// The reply carries no fields, so nothing is read back.
		/// </summary>
		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		}
	}

}
