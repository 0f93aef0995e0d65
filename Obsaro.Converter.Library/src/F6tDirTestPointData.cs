/*
 * Turns one database row into a directional test point with expected and actual MTA, lead and lag
 * angles, tolerance, formulas and status. Element and fault types are looked up through F6tHelper.
 * The fault type lookup takes the element type, so ElementFaultType must be assigned first. The
 * result operation and tested flag come from ActualMTAAngle, and the lead and lag tolerance types
 * from the expected lead and lag.
 */
using System;
using System.Data;
using Obsaro.F6.Model;


namespace Obsaro.Converter.Library
{
  public class F6tDirTestPointData:F6tDbData
  {
    public F6tDirTestPointData(DataRow row)
    {
      this.LoadFromDataRow(row);
    }

    #region Properties

    public EFaultType ElementFaultType { get; set; }

    public EFaultType FaultType { get; set;}

    public EResultOperation ResultOperation{ get; set;}

    public EToleranceValueType ActualLeadType { get; set;}

    public EToleranceValueType ActualLagType { get; set;}

    public double ExpectedMTAAngle { get; set;}

    public double ExpectedLead { get; set;}

    public double ExpectedLag { get; set;}

    public double ActualMTAAngle { get; set;}

    public double ActualLead { get; set;}

    public double ActualLag { get; set;}

    public double Tolerance { get; set;}
    
    public string ExpectedMTAAngleFormula { get; set;}

    public string ExpectedLeadFormula { get; set;}

    public string ExpectedLagFormula { get; set;}

    public string ToleranceFormula { get; set;}

    public byte TestStatus { get; set;}

    public bool Enabled { get; set;}

    public bool IsPointTested { get; set;}

    #endregion

    #region Methods

    private void LoadFromDataRow(DataRow row)
    {
      if (row != null)
      { 
        this.ExpectedMTAAngle = this.ReadRowDouble(row, 5);
        this.ExpectedLead = this.ReadRowDouble(row, 6);
        this.ExpectedLag = this.ReadRowDouble(row, 7);
        this.ActualMTAAngle = this.ReadRowDouble(row, 8);
        this.ActualLead = this.ReadRowDouble(row, 9);
        this.ActualLag = this.ReadRowDouble(row, 10);
        this.Tolerance = this.ReadRowDouble(row, 11);
        this.ExpectedMTAAngleFormula = this.ReadRowFormula(row, 16);
        this.ExpectedLeadFormula = this.ReadRowFormula(row, 17);
        this.ExpectedLagFormula = this.ReadRowFormula(row, 18);
        this.ToleranceFormula = this.ReadRowFormula(row, 19);
        this.TestStatus = this.ReadRowByte(row, 20);
        this.ElementFaultType = F6tHelper.GetDirectionalElement(this.ReadRowInt (row, 3));
        // The second character of column 14 is parsed as a number and reduced by 1, so text like
        // "x3" gives 2. The text needs at least two characters, the second a digit, or Substring
        // or Convert.ToInt16 throws.
        this.FaultType = F6tHelper.GetDirectionalFaultType (Convert.ToInt16(this.ReadRowString(row, 14).Substring(1, 1)) - 1, this.ElementFaultType);
        // Convert.ToInt32 rounds halves to even and throws OverflowException for angles outside
        // the Int32 range.
        this.ResultOperation = this.GetActualResultOperation(Convert.ToInt32(this.ActualMTAAngle));
        // Only an int of exactly 1 in column 4 enables the point.
        this.Enabled = this.ReadRowInt(row, 4) == 1 ? true : false;
        // Example: ExpectedLead -1005.0 gives Block, -99.0 gives OFF, and any other value gives
        // TolSingle. The actual lead and lag types are decided from the expected values, and the
        // lag uses the same mapping.
        this.ActualLeadType = this.ExpectedLead == -1005.0 ? EToleranceValueType.Block : (this.ExpectedLead == -99.0 ? EToleranceValueType.OFF : EToleranceValueType.TolSingle);
        this.ActualLagType = this.ExpectedLag == -1005.0 ? EToleranceValueType.Block : (this.ExpectedLag == -99.0 ? EToleranceValueType.OFF : EToleranceValueType.TolSingle);
        // -999.0 in ActualMTAAngle is the only value that marks the point untested.
        this.IsPointTested = this.ActualMTAAngle == -999.0 ? false : true;
      }
    }
    #endregion
  }
}
