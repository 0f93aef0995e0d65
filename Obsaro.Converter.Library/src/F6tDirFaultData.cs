/*
 * Turns one database row into the fault quantities of a directional test: prefault and fault
 * voltages and currents, angle search accuracy, zero and negative sequence polarizing and
 * operating values, and K0 factors, each with a formula string. LoadFromDataRow reads values from
 * columns 1 to 19 and their formulas from columns 20 to 33 in the same order, through readers
 * inherited from F6tDbData. A null row leaves every property at its default. Nothing is derived or
 * converted; each property holds what its column read returned.
 */
using System;
using System.Data;


namespace Obsaro.Converter.Library
{
  public class F6tDirFaultData:F6tDbData
  {
    public F6tDirFaultData(DataRow row)
    {
      this.LoadFromDataRow(row);
    }

    #region Properties

    public double PrefaultVoltagePhPh { get; set;}

    public double PrefaultVoltagePhN { get; set;}

    public double PrefaultCurrent { get; set;}

    public double FaultVoltagePhPh { get; set;}

    public double FaultVoltagePhN { get; set;}

    public double FaultCurrentPhPh { get; set;}

    public double FaultCurrentPhN { get; set;}

    public double AngleSearchAccuracy { get; set;}

    public double ZeroSeqPolarizingQty { get; set;}

    public double ZeroSeqOperatingCurrent { get; set;}

    public double NegSeqPolarizingQty { get; set;}

    public double NegSeqOperatingCurrent { get; set;}

    public double ZeroSeqK0 { get; set;}

    public double NegSeqK0 { get; set;}

    public string PrefaultVoltagePhPhFormula { get; set;}

    public string PrefaultVoltagePhNFormula { get; set;}

    public string FaultVoltagePhPhFormula { get; set;}

    public string FaultVoltagePhNFormula { get; set;}

    public string PrefaultCurrentFormula { get; set;}

    public string FaultCurrentPhPhFormula { get; set;}

    public string FaultCurrentPhNFormula { get; set;}

    public string AngleSearchAccuracyFormula { get; set;}

    public string ZeroSeqPolarizingQtyFormula { get; set;}

    public string ZeroSeqOpCurrentFormula { get; set;}

    public string NegSeqPolarizingQtyFormula { get; set;}

    public string NegSeqOpCurrentFormula { get; set;}

    public string ZeroSeqK0Formula { get; set;}

    public string NegSeqK0Formula { get; set;}
    #endregion

    #region Methods

    private void LoadFromDataRow(DataRow row)
    {
      if (row != null)
      {
        // Phase-to-neutral comes before phase-to-phase in both the value and the formula columns,
        // the reverse of the order the properties are declared in.
        this.PrefaultVoltagePhN = this.ReadRowDouble(row, 1);
        this.PrefaultVoltagePhPh = this.ReadRowDouble(row, 2);
        this.PrefaultCurrent = this.ReadRowDouble(row, 3);
        this.FaultVoltagePhN = this.ReadRowDouble(row, 4);
        this.FaultVoltagePhPh = this.ReadRowDouble(row, 5);
        this.FaultCurrentPhN = this.ReadRowDouble(row, 6);
        this.FaultCurrentPhPh = this.ReadRowDouble(row, 7);
        // Columns 8, 11, 13, 15 and 17 are skipped; the zero and negative sequence values take
        // every other column from 10 to 16.
        this.AngleSearchAccuracy = this.ReadRowDouble(row, 9);
        this.ZeroSeqPolarizingQty = this.ReadRowDouble(row, 10);
        this.ZeroSeqOperatingCurrent = this.ReadRowDouble(row, 12);
        this.NegSeqPolarizingQty = this.ReadRowDouble(row, 14);
        this.NegSeqOperatingCurrent = this.ReadRowDouble(row, 16);
        // The two K0 factors sit in adjacent columns 18 and 19, just before the formula block.
        this.ZeroSeqK0 = this.ReadRowDouble(row, 18);
        this.NegSeqK0 = this.ReadRowDouble(row, 19);
        // A formula's column is 19 plus its value's position in the reading order above. For
        // example, the fourteenth value, NegSeqK0, has its formula in column 33.
        this.PrefaultVoltagePhNFormula = this.ReadRowFormula(row, 20);
        this.PrefaultVoltagePhPhFormula = this.ReadRowFormula(row, 21);
        this.PrefaultCurrentFormula = this.ReadRowFormula(row, 22);
        this.FaultVoltagePhNFormula = this.ReadRowFormula(row, 23);
        this.FaultVoltagePhPhFormula = this.ReadRowFormula(row, 24);
        this.FaultCurrentPhNFormula = this.ReadRowFormula(row, 25);
        this.FaultCurrentPhPhFormula = this.ReadRowFormula(row, 26);
        this.AngleSearchAccuracyFormula = this.ReadRowFormula(row, 27);
        this.ZeroSeqPolarizingQtyFormula = this.ReadRowFormula(row, 28);
        this.ZeroSeqOpCurrentFormula = this.ReadRowFormula(row, 29);
        this.NegSeqPolarizingQtyFormula = this.ReadRowFormula(row, 30);
        this.NegSeqOpCurrentFormula = this.ReadRowFormula(row, 31);
        this.ZeroSeqK0Formula = this.ReadRowFormula(row, 32);
        this.NegSeqK0Formula = this.ReadRowFormula(row, 33);
      }
    }
    #endregion
  }
}
