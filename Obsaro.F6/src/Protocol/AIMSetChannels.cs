/*
 * Builds the AIM set-channels request from public fields and reads back a single error code. The
 * eight per-channel ranges are packed two bits apiece into one 16-bit mask. The source name and
 * recording names are padded to fixed widths, and all values are written in the order listed. Two
 * static helpers check channel indices against the digital and analog channel limits.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AIMSetChannels : F6ProtocolBase
    {
        public const int MAX_DIGITAL_RECORDING_CHANNELS = 16; // This is implicit in the protocol
        public const int MAX_ANALOG_RECORDING_CHANNELS  =  8; // ibid

        /// <summary>
        /// Holds one entry per analog channel; SerializeRequest packs entry i into bits 2i and 2i+1
        /// of RangeMask, so eight entries fill all 16 bits.
        /// </summary>
        public EAIMRange[] Ranges = new EAIMRange[8];
        public EAIMTriggerSource Trigger;
        public UInt16 StateNumber;
        public UInt16 TransitionInput;
        public EInputSense TransitionType;
        public Int32 PreTrig;
        public UInt16 TrigChannel;
        public String SourceName;
        public Int32 TrigThreshold;
        public UInt16 AnalogRecordingMask;
        public System.Collections.Generic.List<String> SourceRecordingNames = new System.Collections.Generic.List<string>();
        public UInt16 DecimationFactor;
        public UInt16 LogicInMask;
        public UInt16 LogicInDry;
        public UInt16 LogicOutMask;
        public UInt32 SampleSize;
        public EAIMError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AimSetChannels; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
			ushort RangeMask = 0;
			for(int i = 0; i < Ranges.Length; ++i)
			{
				// Each range value must fit in two bits or it spills into the next channel's slot;
				// with underlying values 1 for channel 0 and 2 for channel 1, the mask is 1 | (2
				// << 2) = 9.
				RangeMask |= (ushort)((ushort)Ranges[i] << (2*i));
			}
                
            // The serializer is given alternating name and value pairs, and the order of the pairs
            // is the order of the fields in the request.
            oSerializer.ByteSerializeAllNamed(
                new Object[]
                {
                    "RangeMask",            RangeMask,
                    "Trigger",              Trigger,
                    "StateNumber",          StateNumber,
                    "TransitionInput",      TransitionInput,
                    "TransitionType",       TransitionType,
                    "PreTrig",              PreTrig,
                    "TrigChannel",          TrigChannel,
                    "SourceName",           oSerializer.PadString(SourceName, 4),
                    "TrigThreshold",        TrigThreshold,
                    "AnalogRecordingMask",  AnalogRecordingMask,
                    "SourceRecordingNames", oSerializer.PadStringArray((object[])oSerializer.PadList(SourceRecordingNames, 12), 4),
                    "DecimationFactor",     DecimationFactor,
                    "LogicInMask",          LogicInMask,
                    "LogicInDry",           LogicInDry,
                    "LogicOutMask",         LogicOutMask,
                    "SampleSize",           SampleSize
                });
        }

        /// <summary>
        /// Only the error code is read back; none of the configured fields are echoed in the reply.
        /// </summary>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<EAIMError>("Error");
        }

        /// <summary>
        /// Returns true only for indices 0 through 15; negative indices are rejected.
        /// </summary>
        public static bool CanRecordDigitalChannel(int iChannel)
        {
            return iChannel >= 0 && iChannel < MAX_DIGITAL_RECORDING_CHANNELS;
        }

        /// <summary>
        /// Returns true only for indices 0 through 7, matching the eight entries in Ranges.
        /// </summary>
        public static bool CanRecordAnalogChannel(int iChannel)
        {
            return iChannel >= 0 && iChannel < MAX_ANALOG_RECORDING_CHANNELS;
        }
    }
}
