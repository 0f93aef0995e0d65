/*
 * Smooth ramp parameters with timing fields, written as the Limit, Rate and TimerStart ints
 * followed by the long EndDuration.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;
  
  /// <summary>
  /// A protest smooth time ramp.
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
        "Limit", this.Limit,
        "Rate", this.Rate,
        "TimerStart", this.TimerStart,
        "EndDuration", this.EndDuration
        );
    }
  }
}
