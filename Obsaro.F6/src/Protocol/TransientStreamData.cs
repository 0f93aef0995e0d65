using Obsaro.Util;

namespace Obsaro.F6.Protocol
{

    ///<summary>
    /// TransientstreamData used to stream modeling values to the transient hardware.
    ///</summary>
    public class TransientStreamData : F6ProtocolBase
    {
        private const int OVERHEAD_BYTES = 11;

        /// <summary>
        /// Counts the two-byte samples that fit after 11 overhead bytes. A 1024-byte message gives
        /// (1024-11)/2 = 506.
        /// </summary>
        public static int MaximumShortsPerPacket(int iMaximumMessageSize)
        {
            //11 bytes of overhead (command bytes, checksum, flush, done, num logic out, 
            // num analog out, num of samples). 2 bytes needed per short sent across
            return (iMaximumMessageSize - OVERHEAD_BYTES) / 2;
        }
        ///<summary>
        /// Flushing mode
        ///</summary>
        public ETrStreamMode Flush;

        ///<summary>
        /// If more data is coming, set to false.  
        /// Set to true only on the last run.
        ///</summary>
        public bool Done;

        ///<summary>
        /// Number of logic States
        ///</summary>
        public ushort NumLogicOut;

        ///<summary>
        /// Number of analog states
        ///</summary>
        public ushort NumAnalogOut;

        ///<summary>
        /// Number of samples being sent.
        ///</summary>
        public ushort NumSamples;

        ///<summary>
        /// array of shorts to stream
        ///</summary>
        public ushort[] Samples;

        ///<summary>
        /// status of the stream
        ///</summary>
        public ETrStreamStatus Status;

        /// <summary>
        /// Returns true if the stream buffer is near full, but not full. It is probably a good idea to slow down the speed at which data is sent to the controller.
        /// </summary>
        public bool FullWarning;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientStreamData; }
        }

        /// <summary>
        /// NumSamples is sent as set rather than taken from Samples.Length, so the two must agree.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "Flush", Flush,
                "Done", Done,
                "NumLogicOut", NumLogicOut,
                "NumAnalogOut", NumAnalogOut,
                "NumSamples", NumSamples,
                "Samples", Samples);
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Status = oSerializer.ByteDeserializeShortEnum<ETrStreamStatus>("Status");
            // Status and this warning are the whole response; on a warning, send more slowly.
            FullWarning = oSerializer.ByteDeserializeBool("FullWarning");
        }
    }
}
