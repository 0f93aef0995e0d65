/*
 * Holds the request fragments that make up an input report state: source settings, tagged values,
 * actions and output settings. Each fragment writes its fields in a fixed order through
 * ByteSerialize, and larger fragments nest smaller ones. A PtAction writes its source names and
 * type, then the parameter block its constructor chose for that type. The scaled action classes
 * keep their base ramp's layout and append an amplitude scale list after it.
 */
using System;
using System.Collections.Generic;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// State of one source: a label, an on flag and three PtValue settings, written in that order.
    /// </summary>
    public class PtSrcState : ProtocolRequestFragment
    {
        public string FrontPanelLabel;
        /// <summary>
        /// Defaults to true, so a new source state is sent switched on unless it is changed.
        /// </summary>
        public bool SourceOn = true;
        /// <summary>
        /// Amplitude, Phase and Harmonic start as new PtValue objects with the enum's default
        /// ValueType and a Value of 0, so they can be written without being assigned.
        /// </summary>
        public PtValue Amplitude = new PtValue();
        public PtValue Phase = new PtValue();
        public PtValue Harmonic = new PtValue();

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            // FrontPanelLabel must be assigned before writing; it passes through PadString with
            // length 4.
            oSerializer.ByteSerializeAllNamed(
                "FrontPanelLabel", oSerializer.PadString(FrontPanelLabel, 4),
                "SourceOn", SourceOn,
                "Amplitude", Amplitude,
                "Phase", Phase,
                "Harmonic", Harmonic
            );
        }
    }

    /// <summary>
    /// A 32-bit value paired with a type tag, written tag first and then Value.
    /// </summary>
    public class PtValue : ProtocolRequestFragment
    {
        public EPtValueType ValueType;
        public int Value;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "ValueType", ValueType,
                "Value", Value
            );
        }
        /// <summary>
        /// Stores the number and tags it as Set, so Set(500) leaves Value 500 with ValueType Set.
        /// </summary>
        public void Set(int iValue)
        {
            Value = iValue;
            ValueType = EPtValueType.Set;
        }

        /// <summary>
        /// Also clears Value to 0, so an Inherit tag is always written alongside a zero Value
        /// instead of an earlier number.
        /// </summary>
        public void SetInherit()
        {
            Value = 0;
            ValueType = EPtValueType.Inherit;
        }
    }

    /// <summary>
    /// One action within a state: a list of source names, the action type and the parameter block
    /// built for that type.
    /// </summary>
    public class PtAction : ProtocolRequestFragment
    {
        /// <summary>
        /// Written as a ushort count, then the names passed through PadStringArray with length 4.
        /// </summary>
        public List<string> SourceNames = new List<string>();
        public EPtActionType Type;
        /// <summary>
        /// Created by the constructor to match Type. To fill its fields, cast it to the concrete
        /// class the switch chose.
        /// </summary>
        public PtActionBase Action;

        /// <summary>
        /// The type picks the Action class, and several types share one. For example,
        /// AmplitudePulseRamp, PhasePulseRamp and FrequencyPulseRamp all get a PtPulsedRamp, and
        /// the triple ramp types get PtDoubleRamp or PtSmoothDoubleRamp.
        /// AmplitudeFrequencyPulseRamp and any unlisted type throw ArgumentOutOfRangeException, so
        /// construction succeeds only for a mapped type.
        /// </summary>
        public PtAction(EPtActionType eType)
        {
            Type = eType;
            switch (Type)
            {
                case EPtActionType.AmplitudePulseRamp:
                    Action = new PtPulsedRamp();
                    break;
                case EPtActionType.AmplitudeSmoothRamp:
                    Action = new PtSmoothRamp();
                    break;
                case EPtActionType.AmplitudeBinarySearch:
                    Action = new PtBinarySearch();
                    break;
                case EPtActionType.PhasePulseRamp:
                    Action = new PtPulsedRamp();
                    break;
                case EPtActionType.PhaseSmoothRamp:
                    Action = new PtSmoothRamp();
                    break;
                case EPtActionType.FrequencySmoothRamp:
                    Action = new PtSmoothRamp();
                    break;
                case EPtActionType.AmplitudePulseDoubleRamp:
                    Action = new PtDoubleRamp();
                    break;
                case EPtActionType.PhasePulseDoubleRamp:
                    Action = new PtDoubleRamp();
                    break;
                case EPtActionType.FrequencySmoothDoubleRamp:
                    Action = new PtSmoothDoubleRamp();
                    break;
                case EPtActionType.AmplitudeManualRamp:
                    Action = new PtManualRamp();
                    break;
                case EPtActionType.PhaseManualRamp:
                    Action = new PtManualRamp();
                    break;
                case EPtActionType.FrequencyManualRamp:
                    Action = new PtManualRamp();
                    break;
                case EPtActionType.FrequencySmoothRampTime:
                    Action = new PtSmoothRampTime();
                    break;
                case EPtActionType.FrequencyPulseRamp:
                    Action = new PtPulsedRamp();
                    break;
                case EPtActionType.FrequencyPulseDoubleRamp:
                    Action = new PtDoubleRamp();
                    break;
                case EPtActionType.AmplitudePulseTripleRamp:
                    Action = new PtDoubleRamp();
                    break;
                case EPtActionType.PhasePulseTripleRamp:
                    Action = new PtDoubleRamp();
                    break;
                case EPtActionType.FrequencySmoothTripleRamp:
                    Action = new PtSmoothDoubleRamp();
                    break;
                case EPtActionType.FrequencyPulseTripleRamp:
                    Action = new PtDoubleRamp();
                    break;
                case EPtActionType.AmplitudeFrequencyPulseRamp:
                    // This type is listed but has no parameter class, so constructing a PtAction
                    // with it fails.
                    throw new ArgumentOutOfRangeException();
                case EPtActionType.ScaleAmplitudePulseRamp:
                    Action = new PtScaledPulsedRamp();
                    break;
                case EPtActionType.ScaleAmplitudeSmoothRamp:
                    Action = new PtScaledSmoothRamp();
                    break;
                case EPtActionType.ScaleAmplitudeBinarySearch:
                    Action = new PtScaledBinarySearch();
                    break;
                case EPtActionType.ScaleAmplitudePulseDoubleRamp:
                    Action = new PtScaledDoubleRamp();
                    break;
                case EPtActionType.ScaleAmplitudeManualRamp:
                    Action = new PtScaledManualRamp();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Type goes out directly before the Action block whose class the constructor chose from
        /// it.
        /// </summary>
        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "SourceNameCount", (ushort)SourceNames.Count,
                "SourceNames", oSerializer.PadStringArray(SourceNames, 4),
                "Type", Type,
                "Action", Action
            );
        }
    }

    /// <summary>
    /// Common base that lets PtAction hold any parameter block. It declares no fields of its own.
    /// </summary>
    public abstract class PtActionBase : ProtocolRequestFragment
    {
    }

    /// <summary>
    /// Six fields written in declared order, mixing 32-bit ints with 64-bit durations. PtDoubleRamp
    /// nests two of these blocks, and PtScaledPulsedRamp appends its scales after one.
    /// </summary>
    public class PtPulsedRamp : PtActionBase
    {
        public int Limit;
        public int Step;
        public long StepDuration;
        public int Offset;
        public long OffsetDuration;
        public int Initial;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "Limit", Limit,
                "Step", Step,
                "StepDuration", StepDuration,
                "Offset", Offset,
                "OffsetDuration", OffsetDuration,
                "Initial", Initial
            );
        }
    }

    /// <summary>
    /// The smallest parameter block, a limit and a rate. PtSmoothDoubleRamp nests two of them, and
    /// PtScaledSmoothRamp extends it.
    /// </summary>
    public class PtSmoothRamp : PtActionBase
    {
        public int Limit;
        public int Rate;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "Limit", Limit,
                "Rate", Rate
            );
        }
    }

    /// <summary>
    /// Fields are written in declared order. StepDuration, OffsetDuration and RampDeltaTime are
    /// 64-bit longs, and the other six are 32-bit ints.
    /// </summary>
    public class PtBinarySearch : PtActionBase
    {
        public int Limit;
        public long StepDuration;
        public int Offset;
        public long OffsetDuration;
        public int Convergence;
        public int Resolution;
        public int DeltaAtEnd;
        public int RampDeltaValue;
        public long RampDeltaTime;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "Limit", Limit,
                "StepDuration", StepDuration,
                "Offset", Offset,
                "OffsetDuration", OffsetDuration,
                "Convergence", Convergence,
                "Resolution", Resolution,
                "DeltaAtEnd", DeltaAtEnd,
                "RampDeltaValue", RampDeltaValue,
                "RampDeltaTime", RampDeltaTime
            );
        }
    }

    /// <summary>
    /// Two complete pulsed ramp blocks are written first, then a 64-bit Wait and two boolean flags.
    /// Both ramps start as new objects, so neither is null when written.
    /// </summary>
    public class PtDoubleRamp : PtActionBase
    {
        public PtPulsedRamp Ramp1 = new PtPulsedRamp();
        public PtPulsedRamp Ramp2 = new PtPulsedRamp();
        public long Wait;
        public bool Start2at1;
        public bool ReverseSenseContacts;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "Ramp1", Ramp1,
                "Ramp2", Ramp2,
                "Wait", Wait,
                "Start2at1", Start2at1,
                "ReverseSenseContacts", ReverseSenseContacts
            );
        }
    }

    /// <summary>
    /// Like PtDoubleRamp but built from smooth ramps, and Wait here is a 32-bit int rather than a
    /// long, so the two layouts differ beyond their ramps.
    /// </summary>
    public class PtSmoothDoubleRamp : PtActionBase
    {
        public PtSmoothRamp Ramp1 = new PtSmoothRamp();
        public PtSmoothRamp Ramp2 = new PtSmoothRamp();
        public int Wait;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "Ramp1", Ramp1,
                "Ramp2", Ramp2,
                "Wait", Wait
            );
        }
    }

    /// <summary>
    /// Written as Offset, Limit, Step, so Limit is the second field here, whereas it leads in
    /// PtPulsedRamp.
    /// </summary>
    public class PtManualRamp : PtActionBase
    {
        public int Offset;
        public int Limit;
        public int Step;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "Offset", Offset,
                "Limit", Limit,
                "Step", Step
                );
        }
    }

    /// <summary>
    /// Not derived from PtSmoothRamp, so it writes Limit and Rate itself and then TimerStart and a
    /// 64-bit EndDuration.
    /// </summary>
    public class PtSmoothRampTime : PtActionBase
    {
        public int Limit;
        public int Rate;
        public int TimerStart;
        public long EndDuration;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "Limit", Limit,
                "Rate", Rate,
                "TimerStart", TimerStart,
                "EndDuration", EndDuration
                );
        }
    }

    /// <summary>
    /// The full PtPulsedRamp block is written first through the base call, and AmplitudeScales
    /// follows directly after it.
    /// </summary>
    public class PtScaledPulsedRamp : PtPulsedRamp
    {
        /// <summary>
        /// Starts empty, and its entries are written in list order after the base fields.
        /// </summary>
        public List<int> AmplitudeScales = new List<int>();

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            base.ByteSerialize(oSerializer);
            oSerializer.ByteSerializeAllNamed(
                "AmplitudeScales", AmplitudeScales
            );
        }
    }

    /// <summary>
    /// Same pattern as PtScaledPulsedRamp: the two PtSmoothRamp fields come first, then the scale
    /// list.
    /// </summary>
    public class PtScaledSmoothRamp : PtSmoothRamp
    {
        public List<int> AmplitudeScales = new List<int>();

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            base.ByteSerialize(oSerializer);
            oSerializer.ByteSerializeAllNamed(
                "AmplitudeScales", AmplitudeScales
            );
        }
    }

    /// <summary>
    /// Same pattern: all nine PtBinarySearch fields are written through the base call before the
    /// scale list.
    /// </summary>
    public class PtScaledBinarySearch : PtBinarySearch
    {
        public List<int> AmplitudeScales = new List<int>();

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            base.ByteSerialize(oSerializer);
            oSerializer.ByteSerializeAllNamed(
                "AmplitudeScales", AmplitudeScales
            );
        }
    }

    /// <summary>
    /// Same pattern: the whole PtDoubleRamp block, including both nested ramps and its flags, comes
    /// before the scale list.
    /// </summary>
    public class PtScaledDoubleRamp : PtDoubleRamp
    {
        public List<int> AmplitudeScales = new List<int>();

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            base.ByteSerialize(oSerializer);
            oSerializer.ByteSerializeAllNamed(
                "AmplitudeScales", AmplitudeScales
            );
        }
    }

    /// <summary>
    /// Same pattern: the three PtManualRamp fields, Offset first, come before the scale list.
    /// </summary>
    public class PtScaledManualRamp : PtManualRamp
    {
        public List<int> AmplitudeScales = new List<int>();

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            base.ByteSerialize(oSerializer);
            oSerializer.ByteSerializeAllNamed(
                "AmplitudeScales", AmplitudeScales
            );
        }
    }
   
    /// <summary>
    /// Setting for one output: a label passed through PadString with length 4, then the boolean
    /// state.
    /// </summary>
    public class PtOutputSetting : ProtocolRequestFragment
    {
        public string FrontPanelLabel;
        public bool OutputSetting;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "FrontPanelLabel", oSerializer.PadString(FrontPanelLabel, 4),
                "OutputSetting", OutputSetting);
        }
    }
}
