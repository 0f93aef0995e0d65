using System;
using System.Linq;
using System.Data;
using Obsaro.ProTesT.Common;
using System.Data.Odbc;
using Obsaro.Infrastructure;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// A maximum-torque-angle test point read from one result row. Unlike the Z char and Z time
    /// points, it needs no database lookup.
    /// </summary>
    public class F6tZMTATestPointsData :  F6tDbData
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the F6tZMTATestPointsData class.
        /// </summary>
        /// <param name="row">The row which contain data mapped with F6tZMTATestTableHeader enumeration</param>
        public F6tZMTATestPointsData(DataRow row, EFunctionType eFunctionType)
           : base()
        {
            // All fields are filled from the row during construction; a null row leaves every
            // property at its default value.
            LoadFromDataRow(row, eFunctionType);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Expected MTA.
        /// </summary>
        public Double ExpectedMTA { get; set; }

        /// <summary>
        /// Among with the expected, we get the LeadMTA Degrees.
        /// </summary>
        public Double LeadMTA { get; set; }

        /// <summary>
        /// Among with the expected, we get the LagMTA Degrees.
        /// </summary>
        public Double LagMTA { get; set; }

        /// <summary>
        /// The amount of percentage (+/- Tolerance %) we added to the nominal value.
        /// </summary>
        public Double Tolerance { get; set; }
        
        /// <summary>
        /// The actual measured MTA value.
        /// </summary>
        public Double ActualMTA { get; set; }

        /// <summary>
        /// The test voltage.
        /// </summary>
        public Double TestVoltage { get; set; }

        /// <summary>
        /// The test current.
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
        /// Gets or sets the tolerance formula
        /// </summary>
        public String ToleranceFormula { get; set; }

        /// <summary>
        /// Gets or sets the status of test point
        /// </summary>
        public Byte TestStatus { get; set; }

        /// <summary>
        /// Gets or sets the fault type.
        /// </summary>
        public EFaultType FaultType { get; set; }

        /// <summary>
        /// Fault type of the test point itself, resolved from the column 10 index without the test
        /// type.
        /// </summary>
        public EFaultType TestPointFaultType { get; set; }

        /// <summary>
        /// Gets or sets the actual result operation.
        /// </summary>
        public EResultOperation ResultOperation { get; set; }

        /// <summary>
        /// Gets or sets the value type of lead MTA.
        /// </summary>
        public EToleranceValueType LeadMTAType { get; set; }

        /// <summary>
        /// Gets or sets the value type of lag MTA.
        /// </summary>
        public EToleranceValueType LagMTAType { get; set; }

        /// <summary>
        /// Gets or sets the is point tested.
        /// </summary>
        public Boolean IsPointTested { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Pasrses result data from data row to Z MTA test point object.
        /// </summary>
        /// <param name="row">The row.</param>
        private void LoadFromDataRow(DataRow row, EFunctionType eFunctionType)
        {
            if (row != null)
            {
                // Column 8 is not read. The fault type index sits in column 10, after the
                // evaluation text in column 9.
                this.ExpectedMTA = ReadRowDouble(row, 3);
                this.Tolerance = ReadRowDouble(row, 4);
                this.LeadMTA =  ReadRowDouble(row, 5);
                this.LagMTA = ReadRowDouble(row, 6);
                this.ActualMTA = ReadRowDouble(row, 7);
                this.Eval = ReadRowString(row, 9);
                
                this.TestVoltage = ReadRowDouble(row, 11);
                this.TestCurrent = ReadRowDouble(row, 12);
                this.TestStatus = ReadRowByte(row, 13);
                this.ZoneName = ReadRowString(row, 14);
                this.ToleranceFormula = ReadRowFormula(row, 15);

                this.FaultType = GetTestFaultType(ReadRowInt(row, 10), EF6tTestType.ZMTA, eFunctionType);
                this.TestPointFaultType = GetTestPointFaultType(ReadRowInt(row, 10), eFunctionType);

                // The actual MTA is truncated to an integer so that sentinel codes such as -999
                // can be matched.
                this.ResultOperation = GetActualResultOperation(Convert.ToInt32(this.ActualMTA));

                // -1005 marks a failed infeed test and -999 marks a lead limit with no value; any
                // other value is a real limit.
                this.LeadMTAType = (this.LeadMTA == -1005) ? EToleranceValueType.InfeedTestFailed
                                    : ((this.LeadMTA == -999) ? EToleranceValueType.None : EToleranceValueType.Value);
                // Lag uses the same codes as lead: -1005 for a failed infeed test and -999 for no
                // value.
                this.LagMTAType = (this.LagMTA == -1005) ? EToleranceValueType.InfeedTestFailed
                                    : ((this.LagMTA == -999) ? EToleranceValueType.None : EToleranceValueType.Value);                
                // -999 in the actual MTA column marks a point that was never tested.
                this.IsPointTested = this.ActualMTA == -999 ? false : true;

            }
        }

        #endregion
    }
}
