/*
 * Request fragments that each write a short label padded to four bytes, followed by their fixed
 * fields, in the order listed in the ByteSerializeAllNamed call. TrTimerCfg adds a sense contact,
 * start sample and enable state. TrDetailedSrcCfg adds range, AC/DC selection and amplitude.
 * TrLogicOutState adds a boolean mode. None of them read a response.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /*
     * TrTimerCfg command
     */
    public class TrTimerCfg : ProtocolRequestFragment
    {
        public string TimerLabel;
        public EPtSenseContact SenseContact;
        public uint StartSample;
        public ushort TimerEnableState;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            // The argument order is the byte order on the wire, so reordering these pairs changes
            // the packet layout.
            oSerializer.ByteSerializeAllNamed(

                "TimerLabel", oSerializer.PadString(TimerLabel, 4),
                "SenseContact", SenseContact,
                "StartSample", StartSample,
                "TimerEnableState", TimerEnableState);
        }
    }

    /*
     * TrDetailedSrcCfg command
     */
    public class TrDetailedSrcCfg : ProtocolRequestFragment
    {
        public string FrontPanelLabel;
        public int Range;
        public EPtRangeAcDc RangeAcDc;
        public int Amplitude;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                //
                "FrontPanelLabel", oSerializer.PadString(FrontPanelLabel, 4),
                "Range", Range,
                "RangeAcDc", RangeAcDc,
                "Amplitude", Amplitude
                //
            );
        }
    }

    public class TrLogicOutState : ProtocolRequestFragment
    {
        public string LogicOutLabel;
        public bool Mode;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                //
                "LogicOutLabel", oSerializer.PadString(LogicOutLabel, 4),
                "Mode", Mode);
        }
    }
}
