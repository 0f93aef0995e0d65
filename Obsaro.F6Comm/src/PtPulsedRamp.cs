/*
 * Pulsed ramp parameters, written in declaration order; the two duration fields are longs and the
 * rest are ints, and double ramps embed two of these.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// A protest pulsed ramp.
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
        "Limit", this.Limit,
        "Step", this.Step,
        "StepDuration", this.StepDuration,
        "Offset", this.Offset,
        "OffsetDuration", this.OffsetDuration,
        "Initial", this.Initial
        );
    }
  }
}
