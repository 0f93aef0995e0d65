/*
 * Holds binary-search action parameters and writes all nine in declaration order, mixing ints with
 * longs for the duration and time fields; the scaled variant appends its scales after these.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// A protest binary search.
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
        "Limit", this.Limit,
        "StepDuration", this.StepDuration,
        "Offset", this.Offset,
        "OffsetDuration", this.OffsetDuration,
        "Convergence", this.Convergence,
        "Resolution", this.Resolution,
        "DeltaAtEnd", this.DeltaAtEnd,
        "RampDeltaValue", this.RampDeltaValue,
        "RampDeltaTime", this.RampDeltaTime);
    }
  }
}
