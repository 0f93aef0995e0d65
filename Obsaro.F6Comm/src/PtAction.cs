/*
 * Describes one test action for a request. The constructor picks the parameter object for the
 * action type, and that object's fields are set through Action. Serialization then writes the
 * source names, the type and those parameters.
 */
namespace Obsaro.F6.Protocol
{
  using System.Collections.Generic;

  using Obsaro.Util;

  /// <summary>
  /// A protest action.
  /// </summary>
  public class PtAction : ProtocolRequestFragment
  {
    /// <summary>
    /// Each name is padded to four characters on the wire, and the count is sent ahead of them as a
    /// 16-bit value.
    /// </summary>
    public List<string> SourceNames = new List<string>();

    public EPtActionType Type;
    /// <summary>
    /// Its concrete class is fixed by the constructor, so setting parameters requires casting it to
    /// that class.
    /// </summary>
    public PtActionBase Action;

    public PtAction(EPtActionType eType)
    {
      this.Type = eType;
      // Several types share one parameter class. The amplitude, phase and frequency pulse ramps
      // all use PtPulsedRamp, and the triple ramps reuse the double-ramp classes, so
      // PhasePulseTripleRamp gets a PtDoubleRamp.
      switch (this.Type)
      {
        case EPtActionType.AmplitudePulseRamp: this.Action = new PtPulsedRamp(); break;
        case EPtActionType.AmplitudeSmoothRamp: this.Action = new PtSmoothRamp(); break;
        case EPtActionType.AmplitudeBinarySearch: this.Action = new PtBinarySearch(); break;
        case EPtActionType.PhasePulseRamp: this.Action = new PtPulsedRamp(); break;
        case EPtActionType.PhaseSmoothRamp: this.Action = new PtSmoothRamp(); break;
        case EPtActionType.FrequencySmoothRamp: this.Action = new PtSmoothRamp(); break;
        case EPtActionType.AmplitudePulseDoubleRamp: this.Action = new PtDoubleRamp(); break;
        case EPtActionType.PhasePulseDoubleRamp: this.Action = new PtDoubleRamp(); break;
        case EPtActionType.FrequencySmoothDoubleRamp: this.Action = new PtSmoothDoubleRamp(); break;
        case EPtActionType.AmplitudeManualRamp: this.Action = new PtManualRamp(); break;
        case EPtActionType.PhaseManualRamp: this.Action = new PtManualRamp(); break;
        case EPtActionType.FrequencyManualRamp: this.Action = new PtManualRamp(); break;
        case EPtActionType.FrequencySmoothRampTime: this.Action = new PtSmoothRampTime(); break;
        case EPtActionType.FrequencyPulseRamp: this.Action = new PtPulsedRamp(); break;
        case EPtActionType.FrequencyPulseDoubleRamp: this.Action = new PtDoubleRamp(); break;
        case EPtActionType.AmplitudePulseTripleRamp: this.Action = new PtDoubleRamp(); break;
        case EPtActionType.PhasePulseTripleRamp: this.Action = new PtDoubleRamp(); break;
        case EPtActionType.FrequencySmoothTripleRamp: this.Action = new PtSmoothDoubleRamp(); break;
        case EPtActionType.FrequencyPulseTripleRamp: this.Action = new PtDoubleRamp(); break;
        case EPtActionType.AmplitudeFrequencyPulseRamp: this.Action = new PtDoubleRamp(); break;
        case EPtActionType.ScaleAmplitudePulseRamp: this.Action = new PtScaledPulsedRamp(); break;
        case EPtActionType.ScaleAmplitudeSmoothRamp: this.Action = new PtScaledSmoothRamp(); break;
        case EPtActionType.ScaleAmplitudeBinarySearch: this.Action = new PtScaledBinarySearch(); break;
        case EPtActionType.ScaleAmplitudePulseDoubleRamp: this.Action = new PtScaledDoubleRamp(); break;
        case EPtActionType.ScaleAmplitudeManualRamp: this.Action = new PtScaledManualRamp(); break;
        // Transient and any type not listed throw ArgumentOutOfRangeException, so no action of
        // such a type can be built.
        case EPtActionType.Transient:
        default:
          throw new System.ArgumentOutOfRangeException();
      }
    }

    public override void ByteSerialize(ByteSerializer oSerializer)
    {
      // Fields go out in this order: count, padded names, type, then the nested parameters, which
      // serialize themselves. For two names, the count 2 is followed by two four-character
      // entries.
      oSerializer.ByteSerializeAllNamed(
        "SourceNameCount", (ushort)this.SourceNames.Count,
        "SourceNames", oSerializer.PadStringArray(this.SourceNames, 4),
        "Type", this.Type,
        "Action", this.Action
        );
    }
  }
}
