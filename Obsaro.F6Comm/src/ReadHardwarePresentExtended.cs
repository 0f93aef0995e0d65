/*
 * Reads the base hardware reply, then the extended fields: an option int, four fixed-width strings
 * and 16 reserved bytes. After that, FirmwareVersion is replaced by the version parsed from the
 * marketing-ID string.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  public class ReadHardwarePresentExtended : ReadHardwarePresent
  {
    public int F6005Option;
    public string FirmwareMktId;
    public string FirmwareVersionRev;
    public string FirmwareVersionDate;
    public string FullModelId;

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      base.DeserializeResponse(oSerializer);

      this.F6005Option = oSerializer.ByteDeserializeInt("F6005Option");
      this.FirmwareMktId = oSerializer.ByteDeserializeString("FirmwareMktId", 16);
      this.FirmwareVersionRev = oSerializer.ByteDeserializeString("FirmwareVersionRev", 8);
      this.FirmwareVersionDate = oSerializer.ByteDeserializeString("FirmwareVersionDate", 8);
      this.FullModelId = oSerializer.ByteDeserializeString("FullModelID", 16);
      oSerializer.ByteDeserializeByteArray("Reserved", 16);

      // Overrides the base result; a string with no parsable trailing run of digits and dots
      // yields 0.0.0.
      this.FirmwareVersion = GetMarketingIdentifier.ParseMarketingIdentifier(this.FirmwareMktId);
    }

    internal void ParseInfo(ByteSerializer oSerializer)
    {

      DeserializeResponse(oSerializer);
    }
  }
}
