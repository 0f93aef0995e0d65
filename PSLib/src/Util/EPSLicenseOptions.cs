namespace Obsaro.PSLib.Util
{
    /// <summary>
    /// Used to identify other licensed options beyond what is in the PS license.
    /// </summary>
    public enum EPSLicenseOptions
    {
          /// <summary>
          /// The values are separate bits and can be ORed; lower bits are not used here.
          /// </summary>
          ESCE              = 0x00000008
        , EFieldTest        = 0x00000010
        , EElectrician      = 0x00000020
    }
}
