/*
 * Queries the installed hardware. The request is a single zero short, and the reply is decoded in
 * order into the board mask, page, model, capability flags, firmware, wet-input mask and CPU ID.
 * Firmware decoding depends on the capability flags, so Capability must be read before the
 * firmware word.
 */
namespace Obsaro.F6.Protocol
{
  using System;

  using Obsaro.Util;

  /// <summary>
  /// Read hardware present protocol.
  /// </summary>
  public class ReadHardwarePresent : F6ProtocolBase
  {
    /// <summary>
    /// The hardware detection data.
    /// </summary>
    public EDetectedHardwareBoards HardwareMask;

    /// <summary>
    /// The model ID.
    /// </summary>
    public EModelId ModelID;

    /// <summary>
    /// The processor resource usage.
    /// </summary>
    public int Page;

    public EHardwareOptions Capability;

    public int FirmwareBuild;

    /// <summary>
    /// Only valid if the test set does not have an F6835.
    /// </summary>
    public Version FirmwareVersion;

    public short LogicInWetMask;

    public int CPUID;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.ReadHardwarePresent; }
    }

    protected override void SerializeRequest(ByteSerializer oSerializer)
    {
      //padding
      oSerializer.ByteSerialize("Code", (short)0);
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      this.HardwareMask = (EDetectedHardwareBoards)oSerializer.ByteDeserializeUint("HardwareMask");
      this.Page = oSerializer.ByteDeserializeInt("Page");
      // Model codes that are not recognized become EModelId.Unknown instead of failing.
      ModelID = ParseModelID(oSerializer.ByteDeserializeInt("ModelID"));
      this.Capability = (EHardwareOptions)oSerializer.ByteDeserializeUint("Capability");
      // Must follow the Capability read, because ParseFirmwareVersion calls HasCapability.
      this.ParseFirmwareVersion(oSerializer.ByteDeserializeInt("FirmwareVersion"));
      this.LogicInWetMask = oSerializer.ByteDeserializeShort("LogicInWetMask");
      // A 16-bit reserved field is read and dropped so that the following int lines up.
      oSerializer.ByteDeserializeShort("Reserved");
      this.CPUID = oSerializer.ByteDeserializeInt("SerialNumber");
    }

    private static EModelId ParseModelID(int iModelId)
    {
      switch (iModelId)
      {
        case 1175979520: return EModelId.F6150;
        case 1175979585: return EModelId.F6150A;
        case 1175979586: return EModelId.F6150B;
        case 1175979587: return EModelId.F6150C;
        case 1175979603: return EModelId.F6150S;
        case 1176017920: return EModelId.F6300;
        case 1176030720: return EModelId.F6350;
        default: return EModelId.Unknown;
      }
    }

    private void ParseFirmwareVersion(int iFirmwareVersion)
    {
      // The build format is chosen when the F6835 option is present or the byte in bits 16–23 is
      // at least 3; the top byte is never used.
      if (this.HasCapability(EHardwareOptions.F6835) || ((iFirmwareVersion & 0xff0000) >> 16) >= 3)
      {
        int iMajorBuild = (iFirmwareVersion & 0xff0000) >> 16;
        int iMinorBuild = (iFirmwareVersion & 0xff00) >> 8;
        // For 0x030102, major 3 and minor 1 give build 3 * 256 + 1 = 769, and FirmwareVersion is
        // cleared.
        this.FirmwareBuild = iMajorBuild * 256 + iMinorBuild;
        this.FirmwareVersion = null;
      }
      else
      {
        // only valid when f6835 is not available.
        int iMajor = (iFirmwareVersion & 0xff0000) >> 16;
        int iMinor = (iFirmwareVersion & 0xff00) >> 8;
        int iRevision = iFirmwareVersion & 0xff;
        // For 0x020105 without the F6835 option, the result is version 2.1.5 and FirmwareBuild is
        // reset to 0.
        this.FirmwareVersion = new Version(iMajor, iMinor, iRevision);
        this.FirmwareBuild = 0;
      }
    }

    public string FirmwareVersionString
    {
      get
      {
        // A nonzero build wins; otherwise the three-part version is returned, or an empty string
        // when neither was set.
        if (FirmwareBuild != 0)
          return FirmwareBuild.ToString();
        else if (FirmwareVersion != null)
          return FirmwareVersion.ToString(3);
        else return String.Empty;
      }
    }

    public bool HasCapability(EHardwareOptions eHardwareOptions)
    {
      // True when any bit of the argument is also set in Capability.
      return (this.Capability & eHardwareOptions) != 0;
    }
  }
}
