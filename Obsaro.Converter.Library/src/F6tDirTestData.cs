/*
 * Reads one database row into directional test settings: sequence polarizing and operating
 * quantity codes, a reference angle with its formula and option, and the run test elements text.
 */
using System;
using System.Data;
using Obsaro.F6.Model;


namespace Obsaro.Converter.Library
{
  public class F6tDirTestData:F6tDbData
  {
    public F6tDirTestData(DataRow row)
    {
      this.LoadFromDataRow(row);
    }

    #region Properties

    public double ReferenceAngle { get; set;}

    public byte ZeroSeqPolarizingQty { get; set;}

    public byte ZeroSeqOpertaingQty { get; set;}

    public byte NegSeqPolarizingQty { get; set;}

    public byte NegSeqOpertaingQty { get; set;}

    public EReferenceAngleOption ReferenceAngleOption { get; set; }

    public string ReferenceAngleFormula { get; set;}

    public string RunTestElements { get; set;}

    #endregion

    #region Methods

    private void LoadFromDataRow(DataRow row)
    {
      if (row != null)
      {
        // The negative sequence codes come from columns 21 and 22 and the zero sequence codes from
        // 27 and 28, each kept as the raw byte.
        this.NegSeqPolarizingQty = this.ReadRowByte(row, 21);
        this.NegSeqOpertaingQty = this.ReadRowByte(row, 22);
        this.ZeroSeqPolarizingQty = this.ReadRowByte(row, 27);
        this.ZeroSeqOpertaingQty = this.ReadRowByte(row, 28);
        this.ReferenceAngle = this.ReadRowDouble(row, 34);
        this.RunTestElements = this.ReadRowString(row, 35);
        this.ReferenceAngleFormula = this.ReadRowFormula(row, 36);

        // Codes 3, 2 and 1 select a reference angle option, and any other byte gives None.
        switch (this.ReadRowByte(row, 33))
        {
          case 3:
            this.ReferenceAngleOption = EReferenceAngleOption.ActualI1;
            break;
          case 2:
            this.ReferenceAngleOption = EReferenceAngleOption.ActualV1;
            break;
          case 1:
            this.ReferenceAngleOption = EReferenceAngleOption.ManualAngle;
            break;
          default:
            this.ReferenceAngleOption = EReferenceAngleOption.None;
            break;
        }
      }
    }
    #endregion
  }
}
