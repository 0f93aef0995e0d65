/*
 * Two smooth ramps, each writing Limit and Rate, followed by Wait, which here is an int rather
 * than the long used by the pulsed double ramp.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// A protest smooth double ramp.
  /// </summary>
  public class PtSmoothDoubleRamp : PtActionBase
  {
    public PtSmoothRamp Ramp1 = new PtSmoothRamp();
    public PtSmoothRamp Ramp2 = new PtSmoothRamp();
    public int Wait;

    public override void ByteSerialize(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed(
        "Ramp1", this.Ramp1,
        "Ramp2", this.Ramp2,
        "Wait", this.Wait
        );
    }
  }
}
