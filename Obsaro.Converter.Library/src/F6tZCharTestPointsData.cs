using System;
using System.Linq;
using System.Data.Odbc;
using System.Data;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// This class contains structure of F6tZChar tests point.
    /// </summary>
    public class F6tZCharTestPointsData :  F6tDbData
    {
        /// <summary>
        /// Initializes a new instance of the F6tZCharTestPointsData class.
        /// </summary>
        /// <param name="odbcDb">The Odbc Db.</param>
        /// <param name="row">The row which contain data mapped with F6tZCharTestTableHeader enumeration</param>
        /// <param name="faultTypeIndex">The fault type index.</param>
        public F6tZCharTestPointsData(OdbcDb odbcDb, DataRow row, int faultTypeIndex, EFunctionType eFunctionType)
            : base()
        {
            // All fields are filled from the row during construction; a null row leaves every
            // property at its default value.
            LoadFromDataRow(odbcDb, row, faultTypeIndex, eFunctionType);        
        }

        #region Properties

        /// <summary>
        /// Gets or sets the point to which the value is associated to.
        /// </summary>
        /// <value>Z Point value.</value>
        public Int32 ZoneId { get; set; }

        /// <summary>
        /// Gets or sets the expected Z.
        /// </summary>
        public Double ZExpected { get; set; }

        /// <summary>
        /// Gets or sets the expected Angle of Z.
        /// </summary>
        public Double ZExpectedAngle { get; set; }

        /// <summary>
        /// Gets or sets the maximum value of Z.
        /// </summary>
        public Double ZMax { get; set; }

        /// <summary>
        /// Gets or sets the maximum value of Z Angle.
        /// </summary>
        public Double ZMaxAngle { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of Z.
        /// </summary>
        public Double ZMin { get; set; }

        /// <summary>
        /// Gets or sets the minimum value of Z Angle.
        /// </summary>
        public Double ZMinAngle { get; set; }

        /// <summary>
        /// Gets or sets the actual value of Z.
        /// </summary>
        public Double ZActual { get; set; }

        /// <summary>
        /// Gets or sets the actual value of Z Angle.
        /// </summary>
        public Double ZActualAngle { get; set; }

        /// <summary>
        /// Gets or sets the voltage at which the step was tested.
        /// </summary>
        public Double TestVoltage { get; set; }

        /// <summary>
        /// Gets or sets the current at which the step was tested.
        /// </summary>
        public Double TestCurrent { get; set; }

        /// <summary>
        /// Gets or sets the maximum percentage(+ Tolerance) error allowed for z value.
        /// </summary>
        public Double TolerancePlus { get; set; }

        /// <summary>
        /// Gets or sets the negative percentage(- Tolerance) error allowed for impedance.
        /// </summary>
        public Double ToleranceMinus { get; set; }

        /// <summary>
        /// Gets or sets the R user line start.
        /// </summary>
        public Double RUserLineStart { get; set; }

        /// <summary>
        /// Gets or sets the X user line start.
        /// </summary>
        public Double XUserLineStart { get; set; }

        /// <summary>
        /// Gets or sets the R user line end.
        /// </summary>
        public Double RUserLineEnd { get; set; }

        /// <summary>
        /// Gets or sets the X user line end.
        /// </summary>
        public Double XUserLineEnd { get; set; }

        /// <summary>
        /// Gets or sets the evaluation of test point.
        /// </summary>
        public String Eval { get; set; }

        /// <summary>
        /// Gets or sets the zone name
        /// </summary>
        public String ZoneName { get; set; }

        /// <summary>
        /// Gets or sets the calculated formula for the expected Z.  If null then no formula was found or formulas were disabled. 
        /// </summary>
        public String ZExpectedFormula { get; set; }

        /// <summary>
        /// Gets or sets the formula of expeted Z Angle
        /// </summary>
        public String ZExpectedAngleFormula { get; set; }

        /// <summary>
        /// Gets or sets the zmax formula
        /// </summary>
        public String ZMaxFormula { get; set; }

        /// <summary>
        /// Gets or sets the zmax angle formula
        /// </summary>
        public String ZMaxAngleFormula { get; set; }

        /// <summary>
        /// Gets or sets the zmin formula
        /// </summary>
        public String ZMinFormula { get; set; }

        /// <summary>
        /// Gets or sets the zmin angle formula
        /// </summary>
        public String ZMinAngleFormula { get; set; }

        /// <summary>
        /// Gets or sets the status of test point
        /// </summary>
        public Byte TestStatus { get; set; }

        /// <summary>
        /// Index of the fault type for this point, taken from column 30 when the row has it,
        /// otherwise from the index passed to the constructor.
        /// </summary>
        public Int32 FultTypeIndex { get; set; }

        /// <summary>
        /// Gets or sets the test line.
        /// </summary>
        public ETestLine TestLine { get; set; }

        /// <summary>
        /// Gets or sets the type of the fault.
        /// </summary>
        public EFaultType FaultType { get; set; }

        /// <summary>
        /// Fault type of the test point itself, resolved from the same index as FaultType but
        /// without the test type.
        /// </summary>
        public EFaultType TestPointFaultType { get; set; }

        /// <summary>
        /// Gets or sets the result operation.
        /// </summary>
        public EResultOperation ResultOperation { get; set; }

        /// <summary>
        /// Gets or sets the is point tested.
        /// </summary>
        public Boolean IsPointTested { get; set; }

        #endregion

        #region Private Method

        /// <summary>
        /// Pasrses result data from data row to Z char test point object.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="faultTypeIndex">Index of the fault type.</param>
        private void LoadFromDataRow(OdbcDb odbcDb, DataRow row, Int32 faultTypeIndex, EFunctionType eFunctionType)
        {
            // A null row is skipped silently, so the point keeps zero values and null strings, and
            // no tolerance query is run.
            if (row != null)
            {
                this.ZoneId = ReadRowInt(row, 2);
                // Angles are normalized as they are read so that later comparisons see one
                // canonical range; the magnitudes are stored as read.
                this.ZExpectedAngle = Obsaro.Util.Complex.Polar.Deg.Normalize(ReadRowDouble(row, 3));
                this.ZExpected = ReadRowDouble(row, 4);
                this.ZMax = ReadRowDouble(row, 5);
                this.ZMin = ReadRowDouble(row, 6);
                //Actual Z
                this.ZActual = ReadRowDouble(row, 7);
                // Column 8 is never read, and the user line columns skip from 16 to 20 because 17
                // to 19 hold the min, max and actual angles.
                this.Eval = ReadRowString(row, 9);
                this.TestVoltage = ReadRowDouble(row, 11);
                this.TestCurrent = ReadRowDouble(row, 12);
                this.RUserLineStart = ReadRowDouble(row, 15);
                this.XUserLineStart = ReadRowDouble(row, 16);
                this.RUserLineEnd = ReadRowDouble(row, 20);
                this.XUserLineEnd = ReadRowDouble(row, 21);
                this.ZMinAngle = Obsaro.Util.Complex.Polar.Deg.Normalize(ReadRowDouble(row, 17));
                this.ZMaxAngle = Obsaro.Util.Complex.Polar.Deg.Normalize(ReadRowDouble(row, 18));
                this.ZActualAngle = Obsaro.Util.Complex.Polar.Deg.Normalize(ReadRowDouble(row, 19));

                // Columns 22 to 27 alternate magnitude and angle formulas in the order expected,
                // min, max, which differs from the order of the value columns.
                this.ZExpectedFormula = ReadRowFormula(row, 22);
                this.ZExpectedAngleFormula = ReadRowFormula(row, 23);
                this.ZMinFormula = ReadRowFormula(row, 24);
                this.ZMinAngleFormula = ReadRowFormula(row, 25);
                this.ZMaxFormula = ReadRowFormula(row, 26);
                this.ZMaxAngleFormula = ReadRowFormula(row, 27);
                this.TestStatus = ReadRowByte(row, 28);
                this.ZoneName = ReadRowString(row, 29);

                // Older tables have no column 30, so its presence is checked before reading it,
                // and the caller's fault type index is used instead.
                this.FultTypeIndex = F6tHelper.HasRow(row.ItemArray.Length, 30) ? ReadRowByte(row, 30) : faultTypeIndex;
                //Fault Type.
                this.FaultType = GetTestFaultType(this.FultTypeIndex, EF6tTestType.ZChar, eFunctionType);
                this.TestPointFaultType = GetTestPointFaultType(this.FultTypeIndex, eFunctionType);
                // The actual Z is truncated to an integer so that sentinel codes such as -999 can
                // be matched; for example 12.7 becomes 13 through Convert rounding.
                this.ResultOperation = GetActualResultOperation(Convert.ToInt32(ZActual));
                // Only the value 1 selects test line B; any other value, including 0, selects line
                // A.
                this.TestLine = ReadRowByte(row, 10) == 1 ? ETestLine.B : ETestLine.A;
                // -999 in the actual Z column marks a point that was never tested.
                this.IsPointTested = ZActual == -999 ? false : true;
                //Get Zone Tolerance
                GetTolerance(this.ZoneId, odbcDb);
            }            
        }

        /// <summary>
        /// load Tolerances for the Z tests
        /// </summary>
        /// <param name="ZoneId">The test zone id</param>
        private void GetTolerance(Int32 ZoneId, OdbcDb odbcDb)
        {
            // Loads the negative and positive Z tolerance for the zone. If the zone row is
            // missing, both tolerances keep their current values.
            DataSet dsRecord = null;
            try
            {
                String query = "SELECT Tol_Z_Neg,Tol_Z_Pos FROM Zone WHERE Zone_ID = {0} ";
                query = ConverterHelper.BuildFormattedString(query, ZoneId);
                dsRecord = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException e)
            {
                // Rethrowing with "throw e" resets the stack trace to this method. Exceptions that
                // are not ObsaroException pass through without being caught here.
                throw e;
            }
            if (dsRecord != null)
            {
                DataTable dtRecord = dsRecord.Tables[0];
                if (dtRecord != null && dtRecord.Rows.Count > 0)
                {
                    // Column 0 is Tol_Z_Neg and column 1 is Tol_Z_Pos, matching the order in the
                    // SELECT list rather than the order of the property names.
                    this.ToleranceMinus = ReadRowDouble(dtRecord.Rows[0], 0);
                    this.TolerancePlus = ReadRowDouble(dtRecord.Rows[0], 1);
                }
            }
        }

        #endregion
    }
}
