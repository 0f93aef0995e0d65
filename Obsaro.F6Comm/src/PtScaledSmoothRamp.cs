/*
 * Extends the smooth ramp with amplitude scales, which are written after Limit and Rate; the list
 * starts empty.
 */
namespace Obsaro.F6.Protocol
{
  using System.Collections.Generic;

  using Obsaro.Util;

  /// <summary>
  /// Protest scaled smooth ramp.
  /// </summary>
  public class PtScaledSmoothRamp : PtSmoothRamp
  {
    public List<int> AmplitudeScales = new List<int>();

    public override void ByteSerialize(ByteSerializer oSerializer)
    {
      base.ByteSerialize(oSerializer);
      oSerializer.ByteSerializeAllNamed(
        "AmplitudeScales", this.AmplitudeScales
        );
    }
  }
}
