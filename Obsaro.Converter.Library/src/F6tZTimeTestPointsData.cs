using System;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using Obsaro.ProTesT.Common;
using Obsaro.Infrastructure;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// This class contains structure of F6tZTime test point
    /// </summary>
    public class F6tZTimeTestPointsData :  F6tDbData
    {
        /// <summary>
        /// Initializes a new instance of the F6tZTimeTestPointsData class.
        /// </summary>
        /// <param name="row">The row which contain data mapped with F6tZTimeTestTableHeader enumeration</param>
        public F6tZTimeTestPointsData(DataRow row, OdbcDb odbcDb, EFunctionType eFunctionType)
        : base()
        {
            // All fields are filled from the row during construction; a null row leaves every
            // property at its default value.
            LoadFromDataRow(row, odbcDb, eFunctionType);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the Impedance for the point.
        /// </summary>
        public Double Impedance { get; set; }

        /// <summary>
        /// Gets or sets the Impedance Angle for the point.
        /// </summary>
        public Double ImpedanceAngle { get; set; }

        /// <summary>
        /// Gets or sets the Expected Time.
        /// </summary>
        public Double NominalTime { get; set; }

        /// <summary>
        /// Gets or sets the Max(+Tolerance) Time.
        /// </summary>
        public Double MaxTime { get; set; }
        
        /// <summary>
        /// Gets or sets the Min(+Tolerance) Time.
        /// </summary>
        public Double MinTime { get; set; }

        /// <summary>
        /// Gets or sets the Actual Time that was measured.
        /// </summary>
        public Double ActualTime { get; set; }        

        /// <summary>
        /// Gets or sets the infeed percent.
        /// </summary>
        public Double PercentageZone { get; set; }

        /// <summary>
        /// Gets or sets the test voltage.
        /// </summary>
        public Double TestVoltage { get; set; }

        /// <summary>
        /// Gets or sets the test current.
        /// </summary>
        public Double TestCurrent { get; set; }

        /// <summary>
        /// Gets or sets the evaluation.
        /// </summary>
        public String Eval { get; set; }

        /// <summary>
        /// Gets or sets the zone name
        /// </summary>
        public String ZoneName { get; set; }

        /// <summary>
        /// Gets or sets the NominalTime Formula   
        /// </summary>
        public String NominalTimeFormula { get; set; }

        /// <summary>
        /// Gets or sets the MaxTime Formula   
        /// </summary>
        public String MaxTimeFormula { get; set; }

        /// <summary>
        /// Gets or sets the MinTime Formula   
        /// </summary>
        public String MinTimeFormula { get; set; }

        /// <summary>
        /// Status of the test point, read from column 20.
        /// </summary>
        public Byte TestStatus { get; set; }

        /// <summary>
        /// Gets or sets the fault type.
        /// </summary>
        public Byte FaultTypeIndex { get; set; }

        /// <summary>
        /// Gets or sets the fault type.
        /// </summary>
        public EFaultType FaultType { get; set; }

        /// <summary>
        /// Fault type of the test point itself, resolved from the column 2 index without the test
        /// type.
        /// </summary>
        public EFaultType TestPointFaultType { get; set; }

        /// <summary>
        /// Gets or sets the actual result operation.
        /// </summary>
        public EResultOperation ResultOperation { get; set; }

        /// <summary>
        /// Gets or sets the expected result operation.
        /// </summary>
        public EResultExpected ResultExpected { get; set; }

        /// <summary>
        /// Gets or sets the minimum time tolerance type.
        /// </summary>
        public EToleranceValueType MinTimeType { get; set; }

        /// <summary>
        /// Gets or sets the maxtime tolerance type.
        /// </summary>
        public EToleranceValueType MaxTimeType { get; set; }

        /// <summary>
        /// Marks whether the point lies at the zone start, at the zone end, or was placed by the
        /// user. See SetPointType.
        /// </summary>
        public ETestPointCreationType TestPointCreationType { get; set; }

        /// <summary>
        /// Gets or sets the is point tested.
        /// </summary>
        public Boolean IsPointTested { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Pasrses result data from data row to Z time test point object.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="odbcDb">The ODBC db.</param>
        private void LoadFromDataRow(DataRow row, OdbcDb odbcDb, EFunctionType eFunctionType)
        {
            if (row != null)
            {
                //Fault Type.
                this.FaultTypeIndex = ReadRowByte(row, 2);
                this.Impedance=ReadRowDouble(row, 3);
                this.ImpedanceAngle = ReadRowDouble(row, 4);
                this.NominalTime = ReadRowDouble(row, 5);
                this.MaxTime = ReadRowDouble(row, 6);
                this.MinTime = ReadRowDouble(row, 7);
                this.ActualTime = ReadRowDouble(row, 9);
                this.Eval = ReadRowString(row, 11);
                this.PercentageZone = ReadRowDouble(row, 12);
                this.NominalTimeFormula = ReadRowFormula(row, 17);
                this.MaxTimeFormula = ReadRowFormula(row, 18);
                this.MinTimeFormula = ReadRowFormula(row, 19);
                this.TestStatus = ReadRowByte(row, 20);
                this.ZoneName = ReadRowString(row, 21);
                // The fault type index is read again as an Int32 from column 2, even though
                // FaultTypeIndex already holds it as a byte.
                this.FaultType = GetTestFaultType(ReadRowInt(row, 2), EF6tTestType.ZTime, eFunctionType);
                this.TestPointFaultType = GetTestPointFaultType(ReadRowInt(row, 2), eFunctionType);

                this.ResultOperation = GetActualResultOperation(Convert.ToInt32(this.ActualTime));               

                // When all three times are zero, none was configured, so each is set to the -1006
                // no-trip code before the expected result and tolerance types are derived from it.
                if (this.NominalTime == 0 && this.MaxTime == 0 && this.MinTime == 0)
                {
                    this.NominalTime = this.MaxTime = this.MinTime = -1006;
                }

                // This must come after the zero check so that a point with no times maps to the
                // no-trip expected result.
                this.ResultExpected = ConvertExpectedResult(Convert.ToInt32(this.NominalTime));               
                                
                this.MaxTimeType = (this.MaxTime == -1006) ? EToleranceValueType.NoTrip : EToleranceValueType.Value;
                this.MinTimeType = (this.MinTime == -1006) ? EToleranceValueType.NoTrip : EToleranceValueType.Value;

                // -999 in the actual time column marks a point that was never tested.
                this.IsPointTested = this.ActualTime == -999 ? false : true;

                // Column 8 holds the zone id, which is used only to classify the point.
                SetPointType(odbcDb, ReadRowInt(row, 8), this.PercentageZone);
            }
        }

        /// <summary>
        /// Classifies the point by comparing its zone percentage, rounded to one decimal, with the
        /// zone's start and end percentages. The default is Custom when the zone is missing.
        /// </summary>
        private void SetPointType(OdbcDb odbcDb, Int32 iZonId, Double dZonePecrecnt)
        {
            DataSet dsRecord = null;
            this.TestPointCreationType = ETestPointCreationType.Custom;
            try
            {
                // ORDER BY has no effect on the outcome, because only the first returned row is
                // used.
                String query = "SELECT Tol_Z_Neg,Tol_Z_Pos FROM Zone WHERE Zone_ID = {0} ORDER BY Order_Number ";
                query = ConverterHelper.BuildFormattedString(query, iZonId);
                dsRecord = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException e)
            {
                throw e;
            }
            if (dsRecord != null)
            {
                DataTable dtRecord = dsRecord.Tables[0];
                if (dtRecord != null && dtRecord.Rows.Count > 0)
                {
                    // For example, with Tol_Z_Neg = 5 the start percentage is round(100 - 5.1, 1)
                    // = 94.9, and with Tol_Z_Pos = 5 the end percentage is round(100.1 + 5, 1) =
                    // 105.1.
                    double dMinPercent = Math.Round((100 - (ReadRowDouble(dtRecord.Rows[0], 0) + 0.1)), 1);
                    double dMaxPercent = Math.Round((100.1 + (ReadRowDouble(dtRecord.Rows[0], 1))), 1);
                    

                    // The comparison uses exact equality after rounding both sides to one decimal;
                    // a percentage matching neither value stays Custom.
                    this.TestPointCreationType = (Math.Round(dZonePecrecnt, 1) == dMinPercent) ? ETestPointCreationType.ZoneStart :
                                                                (Math.Round(dZonePecrecnt, 1) == dMaxPercent) ? ETestPointCreationType.ZoneEnd :
                                                                ETestPointCreationType.Custom;
                    
                }
            }
        }
        #endregion
    }
}
