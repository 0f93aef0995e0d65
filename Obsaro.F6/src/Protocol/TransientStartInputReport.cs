using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// This packet tells the hardware controller that it should begin transferring
    /// data to the client.
    ///
    /// @exception ProtocolException Client should notify the user.
    ///</summary>

    public class TransientStartInputReport : F6ProtocolBase
    {

        ///<summary>
        /// number of states
        ///</summary>
        public ushort NumberOfStates;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientStartInputReport; }


        }

        /// <summary>
        /// The request is only the state count; each state is then sent with
        /// TransientInputReportState.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "NumberOfStates", NumberOfStates); 
        }

    }
}
