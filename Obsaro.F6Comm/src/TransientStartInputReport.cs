using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Start a sense check input report test sequence, which may consist of any number of individual
	/// state cuhecks.
	/// </summary>
	public class TransientStartInputReport : F6ProtocolBase
	{
        /// <summary>
        /// Indicates how many sense check states follow within this 'test'. The users should select how many
        /// neccessary to determine if a particular rotating device contacts toggle properly during the rotation.
        /// After transferring this number, Protest will expect the number of TransientInputReportState messages
        /// to be equal to the NumberOfStates.
        /// </summary>
		public ushort NumberOfStates;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientStartInputReport;
			}
		}

		/// <summary>
		/// After this, the instrument expects exactly NumberOfStates TransientInputReportState
		/// messages before TransientEndInputReport.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"NumberOfStates",NumberOfStates
				);
		}
	}
}
