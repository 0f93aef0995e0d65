/*
 * One output setting for a request: the front-panel label padded to four characters, followed by
 * the boolean setting.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// Protest output setting.
  /// </summary>
  public class PtOutputSetting : ProtocolRequestFragment
  {
    public string FrontPanelLabel;
    public bool OutputSetting;

    public override void ByteSerialize(ByteSerializer oSerializer)
    {
      oSerializer.ByteSerializeAllNamed("FrontPanelLabel", oSerializer.PadString(this.FrontPanelLabel, 4), "OutputSetting", this.OutputSetting);
    }
  }
}
