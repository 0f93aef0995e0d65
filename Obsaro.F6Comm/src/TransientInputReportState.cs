using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Add an individual sense check report test state.
	/// </summary>
	public class TransientInputReportState : F6ProtocolBase
	{
        /// <summary>
        /// This is the delay from the end of the previous state to the beginning of this state in number of samples.
        /// It is nessessary to allow the contacts to gently close. Typical values would be 10,000 or more since the
        /// test set cycles through the states every 10,000 samples when these commands are executed.
        /// </summary>
		public int StartSample;

        /// <summary>
        /// The numer of samples to hold this state for. For best results, this should be at least 10,000 more than
        /// StartSample.
        /// </summary>
		public uint NumberOfSamples;

        /// <summary>
        /// The state to jump to when the NumberOfSamples elapses. Valid entries are from 0-27 and 100-127. -1 denotes
        /// the next state in the sequence. The first 27 defined states are intended to be defined as normal sense
        /// states. The states 100-127 define as reverse states. Users should complete all the other states before
        /// starting one of the reverse states. The reverse states are designed to quickly take the rotating
        /// sense check switch around the same contacts it was on in reverse order quickly, returning the contacts
        /// to the non sensed position. Once these contacts are activated, they maybe skipped over using NextState
        /// by directing control to a state of >= 99 to complete the 'non reverse' state sequence or they
        /// can be run by setting NextState to -1.
        /// </summary>
        public short NextState;

        /// <summary>
        /// This defines the state to transition to when the transition contact closes. -1 denotes no transition.
        /// </summary>
        public short TransitionState = -1;

        /// <summary>
        /// This defines the state to transition to if this state entered from a transition state. -1 denotes no transition.
        /// This should always be one of the 'reverse transition states'.
        /// </summary>
        public short ReverseTransitionState = -1;

        /// <summary>
        /// This defines a state to transition to if the sense check succeeds while in this state. In other words, if
        /// this state is designed to sense a particular element of the rotating device, transmitting a state to go to
        /// will cause the test set to monitor that element closing and then pick a state to go to after that definitely
        /// happens. -1 denotes no transition.
        /// </summary>
        public short SenseCheckState = -1;

        /// <summary>
        /// This defines a state to transition to if the sens check fails while in this state. In other words, does the
        /// originally sensed element NOT close in the number of samples to run? -1 denotes no transition.
        /// </summary>
        public short NotSenseCheckState = -1;

        /// <summary>
        /// Times how many times to enter this state. Used for edge triggered transitions. A level triggered
        /// transition looks for the closure (and thus entry in the state) and stays in the state until it expires
        /// at the value defined by NumberOfSamples. The edge triggered state always enters the state and stays in
        /// until NumberOfLoops are completed. LoopCount is more likely to be used from the reverse transition states
        /// when "clearing" the contact it was detecting. If LoopCount is equal to zero, the state will  loop continually
        /// until a new state is selected with the input used for sensing.
        /// </summary>
		public uint LoopCount;

        /// <summary>
        /// If a transition is to be used to select this state set a more descriptive label. Typically, this will
        /// follow the format used by the FirstContactLabel field of TestSequenceState
        /// </summary>
        public string TransitionLabel = string.Empty;

        /// <summary>
        /// If a transition is to be used to select this state, the user may define the contact used in the sense
        /// of the transition.
        /// </summary>
		public EPtSenseContact TransitionContact;

        /// <summary>
        /// If a transition is to be used to select this state this field selects which transition involving
        /// the logic input port is used. Valid entries are PSCM_DISABLED, PSCM_ROTATING, and PSCM_STATIONARY.
        /// When enabled, the input is armed, the state machine jumps to the TransitionInput and waits for the
        /// Transition condition to occur before clearing to sense and jumping to the defined state.
        /// </summary>
		public ETransientTransitionMode TransitionMode;

        public ETrError Error;
		
		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientInputReportState;
			}
		}

		/// <summary>
		/// The four transition fields default to -1, meaning no transition, so only the ones
		/// actually used need to be set.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			// TransitionLabel is padded to 4 characters. It defaults to empty rather than null, so
			// padding always has a string to work with.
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
                "TransitionMode", TransitionMode
				);
		}

        /// <summary>
        /// The reply holds only a short error code for this one state.
        /// </summary>
        override protected void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }
	}
}
