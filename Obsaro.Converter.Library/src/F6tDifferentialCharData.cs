/*
 * Turns one database row into the settings of a differential characteristic test: prefault values,
 * test current limits, search angle and their formulas, plus a test method, two windings and two
 * flags decoded from codes. LoadFromDataRow reads each column by fixed position through readers
 * inherited from F6tDbData. Its last step adjusts the maximum test current, which must come after
 * both current values are read. A null row leaves every property at its default.
 */
using System;
using System.Data;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
  public class F6tDifferentialCharData:F6tDbData
  {
    public F6tDifferentialCharData(DataRow row)
    {
      this.LoadFromDataRow(row);
    }

    #region Properties

    public double PrefaultVoltage { get; set;}

    public double MaxTestCurrentIn { get; set;}

    public double MaxTestCurrentAmpere { get; set;}

    public double PrefaultLoadCurrent { get; set;}

    public double CharSearchAngle { get; set;}

    public string PrefaultVoltageFormula { get; set;}

    public string CharSearchAngleFormula { get; set;}

    public string MaxTestCurrentInFormula { get; set;}

    public string MaxTestCurrentAmpereFormula { get; set;}

    public string PrefaultLoadCurrentFormula { get; set;}

    public bool IgnoreCharSearchAngle { get; set;}

    public bool UseVoltage { get; set;}

    public EDiffTestMethod TestMethod { get; set;}

    public EWinding PrimaryWindingNumber { get; set;}

    public EWinding SecondaryWindingNumber { get; set;}

    #endregion

    #region Methods

    private void LoadFromDataRow(DataRow row)
    {
      if (row != null)
      {
        this.CharSearchAngle = this.ReadRowDouble(row, 2);
        this.MaxTestCurrentIn = this.ReadRowDouble(row, 3);
        this.PrefaultLoadCurrent = this.ReadRowDouble(row, 4);
        this.PrefaultVoltage = this.ReadRowDouble(row, 6);
        this.CharSearchAngleFormula = this.ReadRowFormula(row, 16);
        this.MaxTestCurrentInFormula = this.ReadRowFormula(row, 17);
        this.MaxTestCurrentAmpere = this.ReadRowDouble(row, 18);
        this.MaxTestCurrentAmpereFormula = this.ReadRowFormula(row, 19);
        this.PrefaultLoadCurrentFormula = this.ReadRowFormula(row, 20);
        this.PrefaultVoltageFormula = this.ReadRowFormula(row, 22);

        // Codes 1 to 4 select a test method, and any other byte gives None.
        switch (this.ReadRowByte(row, 5))
        {
          case 1:
            this.TestMethod = EDiffTestMethod.AutomatedHB2;
            break;
          case 2:
            this.TestMethod = EDiffTestMethod.AutomatedHB5;
            break;
          case 3:
            this.TestMethod = EDiffTestMethod.Manual;
            break;
          case 4:
            this.TestMethod = EDiffTestMethod.AutomatedHB5Single;
            break;
          default:
            this.TestMethod = EDiffTestMethod.None;
            break;
        }
        // Any non-zero byte in column 7 sets IgnoreCharSearchAngle.
        this.IgnoreCharSearchAngle = this.ReadRowByte(row, 7) == 0 ? false : true;
        this.PrimaryWindingNumber = F6tHelper.GetWindingName(this.ReadRowByte(row, 8));
        this.SecondaryWindingNumber = F6tHelper.GetWindingName(this.ReadRowByte(row, 9));
        // UseVoltage is read as a double, and any value other than exactly 0 turns it on.
        this.UseVoltage = this.ReadRowDouble(row, 21) == 0 ? false : true;
        // The ratio is taken before the adjustment so MaxTestCurrentIn can be rescaled to keep it.
        // If MaxTestCurrentIn is 0, the double division gives infinity rather than throwing, and
        // the rescaled value comes out 0.
        double MaximumCurrentRatio = this.MaxTestCurrentAmpere / this.MaxTestCurrentIn;

        // Example: MaxTestCurrentAmpere 70 with MaxTestCurrentIn 14 gives a ratio of 5, then 60
        // and 60 / 5 = 12; 35 becomes 30 the same way. Any other value is kept as read.
        if (this.MaxTestCurrentAmpere == 70.0 || this.MaxTestCurrentAmpere == 35.0)
        {
          this.MaxTestCurrentAmpere = this.MaxTestCurrentAmpere == 70.0 ? 60 : 30;
          this.MaxTestCurrentIn = this.MaxTestCurrentAmpere / MaximumCurrentRatio;
        }
      }
    }
    #endregion
  }
}
