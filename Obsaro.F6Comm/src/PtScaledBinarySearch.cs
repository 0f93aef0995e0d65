/*
 * Extends the binary search parameters with amplitude scales, which are written after all base
 * fields; the list starts empty.
 */
namespace Obsaro.F6.Protocol
{
  using System.Collections.Generic;

  using Obsaro.Util;

  /// <summary>
  /// Protest scaled binary search.
  /// </summary>
  public class PtScaledBinarySearch : PtBinarySearch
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
