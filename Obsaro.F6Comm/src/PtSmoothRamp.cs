/*
 * Smooth ramp parameters: Limit then Rate, both ints; smooth double ramps embed two of these.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// A protest smooth ramp.
  /// </summary>
  public class PtSmoothRamp : PtActionBase
  {
    public int Limit;
    public int Rate;

    public override void ByteSerialize(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed(
        "Limit", this.Limit,
        "Rate", this.Rate
        );
    }
  }
}
