using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// This packet tells the hardware controller what state to run
    /// an input report.
    ///
    /// @exception ProtocolException Client should notify the user.
    ///</summary>
    public class TransientInputReportState : F6ProtocolBase
    {
        ///<summary>
        /// start sample for this state
        ///</summary>
        public int StartSample;

        ///<summary>
        /// number of samples to run. -1 will end the test
        ///</summary>
        public uint NumberOfSamples;

        ///<summary>
        /// next state to run
        ///</summary>
        public short NextState;

        /// <summary>
        /// the next state if a transition occurs
        /// </summary>
        public short TransitionState = -1;

        /// <summary>
        /// the next state if a transition back occurs
        /// </summary>
        public short ReverseTransitionState = -1;

        /// <summary>
        /// TransientInputReport sense check states are not supported
        /// </summary>
        public short SenseCheckState = -1;

        /// <summary>
        /// TransientInputReport not sense check states are not supported
        /// </summary>
        public short NotSenseCheckState = -1;

        ///<summary>
        /// LoopCount
        ///</summary>
        public uint LoopCount;

        /// <summary>
        /// the label for the contact that will trigger the state
        /// </summary>
        public string TransitionLabel=string.Empty;

        /// <summary>
        /// The state of the contact
        /// </summary>
        public EPtSenseContact TransitionContact;

        ///<summary>
        /// Mode for this state transition
        ///</summary>
        public ETransientTransitionMode TransitionMode;


        ///<summary>
        /// Returns a [ETrError] code
        ///</summary>
        public ETrError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientInputReportState; }


        }

        /// <summary>
        /// The -1 defaults in the state fields are sent unchanged when left unset, and the label is
        /// padded to 4 bytes.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "StartSample", StartSample,
                "NumberOfSamples", NumberOfSamples,
                "NextState", NextState,
                "TransitionState", TransitionState,
                "ReverseTransitionState", ReverseTransitionState,
                "SenseCheckState", SenseCheckState,
                "NotSenseCheckState", NotSenseCheckState,
                "LoopCount", LoopCount,
                "TransitionLabel", oSerializer.PadString(TransitionLabel, 4),
                "TransitionContact", TransitionContact,
                "TransitionMode", TransitionMode);
            
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }
    }
}
