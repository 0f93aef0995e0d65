/*
 * Reads one database row into a directional element, mapping a numeric code stored as text in
 * column 1 to one of five three-phase directional fault types.
 */
using System;
using System.Data;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
  public class F6tDirElementData:F6tDbData
  {
    public F6tDirElementData(DataRow row)
    {
      this.LoadFromDataRow(row);
    }

    #region Properties
    public EFaultType DirElementFaultType { get; set;}

    #endregion

    #region Methods

    private void LoadFromDataRow(DataRow row)
    {
      if (row != null)
      {
        // Convert.ToInt16 parses the text, so non-numeric text throws FormatException; codes
        // outside 0 to 4 match no case and leave DirElementFaultType at its default.
        switch (Convert.ToInt16(this.ReadRowString(row, 1)))
        {
          case 0:
            this.DirElementFaultType = EFaultType.ThreePhaseDirAB;
            break;
          case 1:
            this.DirElementFaultType = EFaultType.ThreePhaseDirBC;
            break;
          case 2:
            this.DirElementFaultType = EFaultType.ThreePhaseDirCA;
            break;
          case 3:
            this.DirElementFaultType = EFaultType.ThreePhaseDirA;
            break;
          case 4:
            this.DirElementFaultType = EFaultType.ThreePhaseDirB;
            break;
        }
      }
    }
    #endregion
  }
}
