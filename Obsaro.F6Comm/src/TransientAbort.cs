using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Command the F6 test set to abort the transient currently running.
	/// </summary>
	public class TransientAbort : F6ProtocolBase
	{
        /// <summary>
        /// Determines if the DC power supply is turned off or not.
        /// </summary>
		public bool TurnOffBattery;

        public ETrError Error;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientAbortTransientRun;
			}
		}

		/// <summary>
		/// The only request field is whether to turn off the battery along with the abort.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"TurnOffBattery",TurnOffBattery
				);
		}

		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
		}
	}
}
