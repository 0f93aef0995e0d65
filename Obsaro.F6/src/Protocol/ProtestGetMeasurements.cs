/*
 * Reads protest measurements: a timer value and status, then an array of PtActionResult records,
 * each of which fills itself through ByteDeserialize. The timer result fragments declared beside
 * it each have their own field order, and ProtestGetMeasurements itself does not read them.
 */
using Obsaro.Util;
using System.Xml.Serialization;

namespace Obsaro.F6.Protocol
{
    public class ProtestGetMeasurements : F6ProtocolBase
    {
        public ulong TimerValue;
        public EPtTimerStatus TimerStatus;
        public PtActionResult[] ActionResults;

        protected override EF6CommandNumber CommandNumber => EF6CommandNumber.ProtestGetMeasurements;

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // TimerValue is read as an unsigned 64-bit value, followed by the status short.
            TimerValue = oSerializer.ByteDeserializeUlong("TimerValue");
            TimerStatus = oSerializer.ByteDeserializeShortEnum<EPtTimerStatus>("TimerStatus");

            ActionResults = oSerializer.ByteDeserializeArray<PtActionResult>("ActionResults");
            // When the array is empty, one more PtActionResult-shaped block is read and discarded,
            // which moves the reader past it. ActionResults itself stays empty.
            if (ActionResults.Length == 0)
            {
                oSerializer.ByteDeserializeObject<PtActionResult>("Dummy");
            }
        }
    }

    /// <summary>
    /// Basic timer record: a four-character sense source string, a 64-bit timer value and a status
    /// short, read in that order.
    /// </summary>
    public class PtTimerResult : ProtocolResponseFragment
    {
        public string SenseSource;
        public ulong TimerValue;
        public EPtTimerStatus TimerStatus;

        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            SenseSource = oSerializer.ByteDeserializeString("SenseSource", 4);
            TimerValue = oSerializer.ByteDeserializeUlong("TimerValue");
            TimerStatus = oSerializer.ByteDeserializeShortEnum<EPtTimerStatus>("TimerStatus");
        }

    }

    /// <summary>
    /// Replaces the whole read instead of calling the base, because EnableState and SenseContact
    /// sit between SenseSource and TimerValue in this layout.
    /// </summary>
    public class PtTimerResultExtended : PtTimerResult
    {
        public short EnableState;
        public EPtTimerSenseContact SenseContact;

        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            SenseSource = oSerializer.ByteDeserializeString("SenseSource", 4);
            EnableState = oSerializer.ByteDeserializeShort("EnableState");
            SenseContact = oSerializer.ByteDeserializeShortEnum<EPtTimerSenseContact>("SenseContact");
            TimerValue = oSerializer.ByteDeserializeUlong("TimerValue");
            TimerStatus = oSerializer.ByteDeserializeShortEnum<EPtTimerStatus>("TimerStatus");
        }
    }

    /// <summary>
    /// Uses the same pattern as PtTimerResultExtended, with a StartSample uint right after
    /// SenseSource. Reading the fields in any other order would shift every later value.
    /// </summary>
    public class TrTimerResultExtended : PtTimerResult
    {
        public uint StartSample;
        public short EnableState;
        public ETrTimerSenseContact SenseContact;

        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            SenseSource = oSerializer.ByteDeserializeString("SenseSource", 4);
            StartSample = oSerializer.ByteDeserializeUint("StartSample");
            EnableState = oSerializer.ByteDeserializeShort("EnableState");
            SenseContact = oSerializer.ByteDeserializeShortEnum<ETrTimerSenseContact>("SenseContact");
            TimerValue = oSerializer.ByteDeserializeUlong("TimerValue");
            TimerStatus = oSerializer.ByteDeserializeShortEnum<EPtTimerStatus>("TimerStatus");
        }
    }


    /// <summary>
    /// One action result record: a four-character label, two 32-bit ints, a 64-bit duration and a
    /// boolean, read in that order.
    /// </summary>
    public class PtActionResult : ProtocolResponseFragment
    {
        public string ActionSourceLabel;
        public int InitialValue;
        public int FinalValue;
        public long Duration;

        public bool SenseOccured;

        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            ActionSourceLabel = oSerializer.ByteDeserializeString("ActionSourceLabel", 4);
            InitialValue = oSerializer.ByteDeserializeInt("InitialValue");
            FinalValue = oSerializer.ByteDeserializeInt("FinalValue");
            Duration = oSerializer.ByteDeserializeLong("Duration");
            SenseOccured = oSerializer.ByteDeserializeBool("SenseOccured");
        }
    }
}
