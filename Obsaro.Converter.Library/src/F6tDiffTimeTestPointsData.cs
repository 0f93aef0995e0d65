/*
 * Turns one database row into a differential time test point, reading currents, times, formulas
 * and codes by fixed column position through readers inherited from F6tDbData. The constructor
 * calls LoadFromDataRow once, and a null row leaves every property at its default. Several
 * properties are derived from values read earlier: the result operation and tested flag from Tact,
 * the expected result from Texp, and the tolerance types from Tmin and Tmax.
 */
using System;
using System.Data;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
  public class F6tDiffTimeTestPointsData:F6tDbData
  {
    public F6tDiffTimeTestPointsData(DataRow row)
    {
      this.LoadFromDataRow(row);
    }

    #region Properties

    public double Ibias { get; set;}

    public double Idiff { get; set;}

    public double Texp { get; set;}

    public double Tact { get; set;}

    public double Tmin { get; set;}

    public double Tmax { get; set;}

    public string Eval { get; set;}

    public string IbiasFormula { get; set;}

    public string IdiffFormula { get; set;}

    public string TexpFormula { get; set;}

    public string TmaxFormula { get; set;}

    public string TminFormula { get; set;}

    public byte TestStatus { get; set;}

    public byte FaultIndex { get; set;}

    public EFaultType FaultType { get; set;}

    public EDiffPlot PlotType { get; set;}

    public EResultOperation ResultOperation { get; set;}

    public EResultExpected ResultExpected { get; set;}

    public EToleranceValueType TminType { get; set;}

    public EToleranceValueType TmaxType { get; set;}

    public EDiffPointGrid PointGrid { get; set;}

    public bool IsPointTested { get; set;}

    #endregion

    #region Methods

    private void LoadFromDataRow(DataRow row)
    {
      if (row != null)
      {
        this.FaultIndex = this.ReadRowByte(row, 2);
        this.Ibias = this.ReadRowDouble(row, 4);
        this.Idiff = this.ReadRowDouble(row, 5);
        this.Texp = this.ReadRowDouble(row, 10);
        this.Tact = this.ReadRowDouble(row, 11);
        this.Eval = this.ReadRowString(row, 13);
        this.Tmin = this.ReadRowDouble(row, 14);
        this.Tmax = this.ReadRowDouble(row, 15);
        this.TexpFormula = this.ReadRowFormula(row, 18);
        this.TminFormula = this.ReadRowFormula(row, 19);
        this.TmaxFormula = this.ReadRowFormula(row, 20);
        this.TestStatus = this.ReadRowByte(row, 21);
        this.IbiasFormula = this.ReadRowFormula(row, 22);
        this.IdiffFormula = this.ReadRowFormula(row, 23);
        this.FaultType = F6tHelper.GetDiffCharFaultType(this.ReadRowInt(row, 2));
        // Convert.ToInt32 rounds Tact to the nearest integer with halves to even, and throws
        // OverflowException for values outside the Int32 range.
        this.ResultOperation = this.GetActualResultOperation(Convert.ToInt32(this.Tact));
        // Only the exact text "U" in column 16 gives Unpartitioned; anything else gives
        // Partitioned.
        this.PointGrid = this.ReadRowString(row, 16) == "U" ? EDiffPointGrid.Unpartitioned : EDiffPointGrid.Partitioned;
        // -999.0 in Tact is the only value that marks the point untested.
        this.IsPointTested = this.Tact == -999.0 ? false : true;
        // The plot code comes from column 3 here, not column 15 as for characteristic points;
        // codes other than 1 and 2 give UnPartitionedStabilized.
        switch (this.ReadRowByte(row, 3))
        {
          case 1:
            this.PlotType = EDiffPlot.HarmonicRestraint;
            break;
          case 2:
            this.PlotType = EDiffPlot.PartitionedStabilized;
            break;
          default:
            this.PlotType = EDiffPlot.UnPartitionedStabilized;
            break;
        }
        // Texp goes through the same Convert.ToInt32 rounding before ConvertExpectedResult
        // receives it.
        this.ResultExpected = this.ConvertExpectedResult(Convert.ToInt32(this.Texp));
        // Example: Tmax -1006.0 gives TolUp, -1007.0 gives FromCharEq, and any other value, such
        // as 0.5, gives TolSingle. Tmin is mapped the same way on the next line.
        this.TmaxType = this.Tmax == -1006.0 ? EToleranceValueType.TolUp : (this.Tmax == -1007.0 ? EToleranceValueType.FromCharEq : EToleranceValueType.TolSingle);
        this.TminType = this.Tmin == -1006.0 ? EToleranceValueType.TolUp : (this.Tmin == -1007.0 ? EToleranceValueType.FromCharEq : EToleranceValueType.TolSingle);
      }
    }
    #endregion
  }
}
