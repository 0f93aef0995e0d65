/*
 * Builds the recording setup request from public fields. The eight ranges are packed into one
 * 16-bit mask, and the remaining fields follow in a fixed order. The reply carries only an error
 * code.
 */
using System.Collections.Generic;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AIMSetChannels : F6ProtocolBase
    {
    	public const int MAX_DIGITAL_RECORDING_CHANNELS = 16;
		public const int MAX_ANALOG_RECORDING_CHANNELS = 8;
        
		/// <summary>
		/// Channel indexes are zero-based, so valid digital channels are 0 to 15 and negative
		/// values are rejected.
		/// </summary>
		public static bool CanRecordDigitalChannel(int iChannel)
		{
			return iChannel >= 0 && iChannel < MAX_DIGITAL_RECORDING_CHANNELS;
		}

		/// <summary>
		/// Valid analog channels are 0 to 7, matching the eight Ranges slots.
		/// </summary>
		public static bool CanRecordAnalogChannel(int iChannel)
		{
			return iChannel >= 0 && iChannel < MAX_ANALOG_RECORDING_CHANNELS;
		}
		
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AimSetChannels; }
        }

        public EAIMRange[] Ranges = new EAIMRange[8];
        public EAIMTriggerSource Trigger;
        public ushort StateNumber;
        public ushort TransitionInput;
        public EInputSense TransitionType;
        public int PreTrig;
        public ushort TrigChannel;
        public string SourceName;
        public int TrigThreshold;
        public ushort AnalogRecordingMask;
        public List<string> SourceRecordingNames = new List<string>();
        public ushort DecimationFactor;
        public ushort LogicInMask;
        public ushort LogicInDry;
        public ushort LogicOutMask;
        public uint SampleSize;
        public EAIMError Error;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            ushort iRangeMask = 0;
            for (int i = 0; i < Ranges.Length; i++)
            {
                // Range i occupies bits 2i and 2i+1, so each value must fit in 0 to 3. For
                // example, Ranges[1]=2 contributes 2<<2 = 0x0008, and eight slots fill all 16
                // bits.
                iRangeMask |= (ushort)(((ushort)(int)Ranges[i]) << (2 * i));
            }

            // The order of the name/value pairs is the wire layout, so reordering them changes the
            // request. SourceName passes through PadString with width 4. The name list passes
            // through PadList with count 12 and then PadStringArray with width 4.
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        "RangeMask", iRangeMask,
                        "Trigger", Trigger,
                        "StateNumber", StateNumber,
                        "TransitionInput", TransitionInput,
                        "TransitionType", TransitionType,
                        "PreTrig", PreTrig,
                        "TrigChannel", TrigChannel,
                        "SourceName", oSerializer.PadString(SourceName, 4),
                        "TrigThreshold", TrigThreshold,
                        "AnalogRecordingMask", AnalogRecordingMask,
                        "SourceRecordingNames", oSerializer.PadStringArray((object[])oSerializer.PadList(SourceRecordingNames, 12), 4),
                        "DecimationFactor", DecimationFactor,
                        "LogicInMask", LogicInMask,
                        "LogicInDry", LogicInDry,
                        "LogicOutMask", LogicOutMask,
                        "SampleSize", SampleSize
                    });
        }

        /// <summary>
        /// Error is the only field in the reply.
        /// </summary>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<EAIMError>("Error");
        }
    }
}
