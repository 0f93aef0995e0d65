/*
 * Describes one state of an input report and sends it as a single request. The reply is only an
 * Error flag. Each list goes out as a ushort count followed by its items. Both frequencies are
 * PtValue blocks, and the sense source name passes through PadString with length 4.
 */
using System;
using System.Collections.Generic;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class ProtestInputReportState : F6ProtocolBase
    {
        public ulong Duration;
        public short NextState;
        /// <summary>
        /// The four branch state fields start at -1 and are sent as they are, so any that are left
        /// unset go out as -1.
        /// </summary>
        public short TransitionState = -1;
        public short NotTransitionState = -1;
        public short SenseCheckState = -1;
        public short NotSenseCheckState = -1;
        public List<PtSrcState> SourceStates = new List<PtSrcState>();
        public List<PtAction> ActionDefinitions = new List<PtAction>();
        /// <summary>
        /// Both frequencies start as new PtValue objects, so they can be serialized without being
        /// assigned first.
        /// </summary>
        public PtValue BaseFrequency = new PtValue();
        public PtValue AlternateFrequency = new PtValue();
        public List<PtOutputSetting> OutputSettings = new List<PtOutputSetting>();

        public int LRFactor;    // [1.0 e2048] e32767 - LoopControl is applied
        public int LRScale;     // [1.0 e2048] e32767 - current loop control results are linearly
                                        // scaled and added to existing do action level

        public string SenseSourceName = String.Empty;
        public EPtSenseContact SenseContact; // Ignore states until Sense Contact is correct

        public bool Error;

        protected override EF6CommandNumber CommandNumber => EF6CommandNumber.ProtestInputReportState;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // The argument order here is the wire layout. Each count is written directly before
            // its list, so the three lists and their counts must stay paired in this order.
            oSerializer.ByteSerializeAllNamed(
                "Duration", Duration,
                "NextState", NextState,
                "TransitionState", TransitionState,
                "NotTransitionState", NotTransitionState,
                "SenseCheckState", SenseCheckState,
                "NotSenseCheckState", NotSenseCheckState,

                "SourceStateCount", (ushort)SourceStates.Count,
                "SourceStates", SourceStates,

                "ActionDefinitionCount", (ushort)ActionDefinitions.Count,
                "ActionDefinitions", ActionDefinitions,

                "BaseFrequency", BaseFrequency,
                "AlternateFrequency", AlternateFrequency,

                "OutputSettingCount", (ushort)OutputSettings.Count,
                "OutputSettings", OutputSettings,

                "LRFactor", LRFactor,
                "LRScale", LRScale,

                "SenseSourceName", oSerializer.PadString(SenseSourceName, 4),
                "SenseContact", SenseContact
                );
        }
        protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
        {
            // Error is the only reply field and is set from a single boolean.
            Error = oSerializer.ByteDeserializeBool("Error");
        }
    }
}
