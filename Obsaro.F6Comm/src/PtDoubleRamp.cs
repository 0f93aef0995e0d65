/*
 * Parameters for a two-stage pulsed ramp. Both nested PtPulsedRamp fragments serialize in full,
 * followed by the long Wait and two flags, so the layout is Ramp1, Ramp2, Wait, Start2at1,
 * ReverseSenseContacts.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// A protest double ramp.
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
        "Ramp1", this.Ramp1,
        "Ramp2", this.Ramp2,
        "Wait", this.Wait,
        "Start2at1", this.Start2at1,
        "ReverseSenseContacts", this.ReverseSenseContacts
        );
    }
  }
}
