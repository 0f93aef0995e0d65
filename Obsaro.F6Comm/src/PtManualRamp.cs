/*
 * Manual ramp parameters, written as three int fields in the order Offset, Limit, Step.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// A protest manual ramp.
  /// </summary>
  public class PtManualRamp : PtActionBase
  {
    public int Offset;
    public int Limit;
    public int Step;

    public override void ByteSerialize(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed(
        "Offset", this.Offset,
        "Limit", this.Limit,
        "Step", this.Step
        );
    }
  }
}
