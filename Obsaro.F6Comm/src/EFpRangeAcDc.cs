namespace Obsaro.F6.Protocol
{
  /// <summary>
  /// This is the source flag of AC or DC polarity.
  /// </summary>
  public enum EFpRangeAcDc
  {
  	AC       = 0,
    DCPlus   = 1,
    DCMinus  = 2,

    // The calibration's names.
    eFP_AC = AC,
    eFP_DC = DCPlus
  }
}
