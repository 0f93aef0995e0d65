/*
 * Turns one database row into a differential characteristic test point, reading values, formulas
 * and codes by fixed column position through readers inherited from F6tDbData. The constructor
 * does all the work through one LoadFromDataRow call, and a null row leaves every property at its
 * default. For an unknown characteristic, the expected differential value is set to
 * double.MinValue instead of being read. Depending on the point grid, either Ip or Is is also set
 * to double.MinValue.
 */
using System;
using System.Data;
using Obsaro.F6.Model;


namespace Obsaro.Converter.Library
{
  public class F6tDiffCharTestPointsData:F6tDbData
  {
    public F6tDiffCharTestPointsData(DataRow row, bool bIsUnknownChar)
    {
      this.LoadFromDataRow(row, bIsUnknownChar);
    }

    #region Properties

    public double ExpectedIbias { get; set;}

    public double ExpectedIdiff { get; set;}

    public double Actual { get; set;}

    public double ActualIdiff { get; set;}

    public double Ip { get; set;}

    public double Is { get; set;}

    public double MinIdiffIpIs { get; set;}

    public double MaxIdiffIpIs { get; set;}

    public double ActualIpIs { get; set;}

    public double ActualIp1Is1 { get; set;}

    public double ActualIdiffIpIs { get; set;}

    public double Error { get; set;}

    public string Eval { get; set;}

    public string ExpectedIdiffFormula { get; set;}

    public string MinIdiffFormula { get; set;}

    public string MaxIdiffFormula { get; set;}

    public string IpFormula { get; set;}

    public string MinIpFormula { get; set;}

    public string MaxIpFormula { get; set;}

    public byte TestStatus { get; set;}

    public byte FaultIndex { get; set;}

    public EFaultType FaultType { get; set;}

    public EScale Scale { get; set;}

    public EDiffPlot PlotType { get; set;}

    public EResultOperation ResultOperation { get; set;}

    public EDiffPointGrid PointGrid { get; set;}

    public bool IsPointTested { get; set;}

    #endregion

    #region Methods

    /// <summary>
    /// Order matters: ResultOperation and IsPointTested use ActualIdiffIpIs, and Ip and Is use
    /// PointGrid, so those are assigned first.
    /// </summary>
    private void LoadFromDataRow(DataRow row, bool bIsUnknownChar)
    {
      if (row != null)
      {
        this.FaultIndex = this.ReadRowByte(row, 2);
        this.ExpectedIbias = this.ReadRowDouble(row, 3);
        this.Actual = this.ReadRowDouble(row, 7);
        this.Error = this.ReadRowDouble(row, 8);
        this.Eval = this.ReadRowString(row, 9);
        this.ActualIdiff = this.ReadRowDouble(row, 11);
        this.ActualIpIs = this.ReadRowDouble(row, 12);
        this.ActualIp1Is1 = this.ReadRowDouble(row, 13);
        this.ExpectedIdiffFormula = this.ReadRowFormula(row, 16);
        this.MinIdiffFormula = this.ReadRowFormula(row, 17);
        this.MaxIdiffFormula = this.ReadRowFormula(row, 18);
        this.IpFormula = this.ReadRowFormula(row, 19);
        this.MinIpFormula = this.ReadRowFormula(row, 20);
        this.MaxIpFormula = this.ReadRowFormula(row, 21);
        this.TestStatus = this.ReadRowByte(row, 22);
        this.MinIdiffIpIs = this.ReadRowDouble(row, 25);
        this.MaxIdiffIpIs = this.ReadRowDouble(row, 26);
        this.ActualIdiffIpIs = this.ReadRowDouble(row, 27);
        // Column 2 is read twice: once as a byte for FaultIndex and once as an int to look up the
        // fault type.
        this.FaultType = F6tHelper.GetDiffCharFaultType(this.ReadRowInt(row, 2));
        // double.MinValue is swapped for -999.0 before conversion because Convert.ToInt32 throws
        // OverflowException outside the Int32 range. Other values are rounded to the nearest
        // integer with halves to even, so 2.5 becomes 2.
        this.ResultOperation = this.GetActualResultOperation(Convert.ToInt32(this.ActualIdiffIpIs == double.MinValue ? -999.0 : this.ActualIdiffIpIs));
        // Only the exact text "U" in column 10 gives Unpartitioned; any other text gives
        // Partitioned.
        this.PointGrid = this.ReadRowString(row, 10) == "U" ? EDiffPointGrid.Unpartitioned : EDiffPointGrid.Partitioned;
        // A zero byte in column 14 gives Clsd, and every other value gives Open.
        this.Scale = this.ReadRowByte(row, 14) == (byte)0 ? EScale.Clsd : EScale.Open;
        this.ExpectedIdiff = bIsUnknownChar ? double.MinValue : this.ReadRowDouble(row, 4);
        // Example: an unknown characteristic with an unpartitioned grid gets Ip = double.MinValue
        // but reads Is from column 6. With a partitioned grid, it reads Ip from column 5 and sets
        // Is to double.MinValue.
        this.Ip = bIsUnknownChar && this.PointGrid == EDiffPointGrid.Unpartitioned ? double.MinValue : this.ReadRowDouble(row, 5);
        this.Is = bIsUnknownChar && this.PointGrid == EDiffPointGrid.Partitioned ? double.MinValue : this.ReadRowDouble(row, 6);
        // A point counts as untested only when ActualIdiffIpIs equals -999.0 exactly.
        this.IsPointTested = this.ActualIdiffIpIs == -999.0 ? false : true;

        // Codes 1 and 2 select their plot types, and any other byte, including 0, falls back to
        // UnPartitionedStabilized.
        switch (this.ReadRowByte(row, 15))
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
      }
    }
    #endregion
  }
}
