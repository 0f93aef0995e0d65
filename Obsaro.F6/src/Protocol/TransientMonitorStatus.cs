using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Monitors Transient Status
    /// Protocol allows for results polling at up to 4 - 10 Hz.  Polling time should
    /// be evenly divisible by the machine sample rate to make conversion calculations
    /// as accurate as possible.
    /// MUST CALL TransientMonitorStart() BEFORE THIS.
    ///
    /// @exception ProtocolException Client should notify the user.
    ///</summary>
    public class TransientMonitorStatus : F6ProtocolBase
    {
        ///<summary>
        /// Run status of Transient
        ///</summary>
        public EPtRunStatus RunStatus;

        ///<summary>
        /// Sample Count
        ///</summary>
        public int SampleCount;

        ///<summary>
        /// Transient RunTimer.  Every Count = 200ns
        ///</summary>
        public ulong RunTimer;

        ///<summary>
        /// Returns the values of the relay modules (See Transient documentation for which ones)
        ///</summary>
        public ushort LogicOutputs;

        ///<summary>
        /// Returns the values of the logic inputs
        ///</summary>
        public ushort LogicInputs;

        ///<summary>
        /// Returns source errors. (Optional for client) [PTestSourceErrors]
        ///</summary>
        public PtSrcError[] SourceErrors;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientMonitorStatus; }
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            RunStatus = oSerializer.ByteDeserializeShortEnum<EPtRunStatus>("RunStatus");
            SampleCount = oSerializer.ByteDeserializeInt("SampleCount");
            // One count equals 200 ns, so 5,000,000 counts make one second.
            RunTimer = oSerializer.ByteDeserializeUlong("RunTimer");
            LogicOutputs = oSerializer.ByteDeserializeUshort("LogicOutputs");
            LogicInputs = oSerializer.ByteDeserializeUshort("LogicInputs");
            SourceErrors = oSerializer.ByteDeserializeArray<PtSrcError>("SourceErrors");
        }

    }
}
