/*
 * Builds one impedance test configuration from a database row and three related tables. The
 * constructor passes the row, the test definition id and the ODBC connection to LoadFromDataRow.
 * That method reads scalar settings, formula strings and option codes from the row by column
 * index. It then queries ZTC_Test_Main, ZTC_SourceZ and ZTC_Volt_Curr by the id and copies the
 * first row of each into the same properties. Small switch helpers turn byte and int codes into
 * enum values and pairs of arc-resistance flags, and columns an older row may lack are guarded by
 * a length check and given defaults.
 */
using System;
using System.Data;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Impedance test settings. The values come from the given row and then from three more tables
    /// keyed by the test definition id, so the call order decides which value is kept.
    /// </summary>
    public class F6tZTestConfigData : F6tDbData
    {
        /// <summary>
        /// All loading happens here. With a null row the object keeps zero and false values and
        /// null strings, and each enum property stays at its zero value.
        /// </summary>
        public F6tZTestConfigData(DataRow row, int testDefinitionId, OdbcDb odbcDb)
        {
            // An ObsaroException raised by any of the three queries propagates out of the
            // constructor, so the caller never receives a partly loaded object.
            LoadFromDataRow(row, testDefinitionId, odbcDb);
        }

        /// <summary>
        /// These are the numeric settings. Each has a matching Formula string property further
        /// down, and a value and its formula are read from separate columns of the same row.
        /// </summary>
        public double PrefaultVoltagePhPh { get; set; }
        public double PrefaultCurrent { get; set; }
        public double PrefaultCurrentAngle { get; set; }
        public double LRConstant { get; set; }
        public double FaultInceptionAngle { get; set; }
        public double ToFaultInceptionAngle { get; set; }
        public double AngleSearchAccuracy { get; set; }
        public double ZSearchAccuracy { get; set; }
        public double TestCurrent { get; set; }
        public double TestVoltagePhN { get; set; }
        public double TestVoltagePhPh { get; set; }
        public double ZsMagnitude { get; set; }
        public double ZsAngle { get; set; }
        public double KsMagnitude { get; set; }
        public double KsAngle { get; set; }
        public double AcceptableLimit { get; set; }
        public double MinAcceptableTestCurrent { get; set; }
        public double MinOpCurrentMultiplier { get; set; }
        /// <summary>
        /// The enum and flag settings are not read as such. They are derived from numeric codes in
        /// the row, through the switch helpers or the conditional expressions below.
        /// </summary>
        public EFaultInceptionAngle FaultInceptionType { get; set; }
        public EImpedanceTestMethod TestMethod { get; set; }
        public EVectorMode Coordinates { get; set; }
        public ETimeConstantOption TimeConstantOption { get; set; }
        public bool IgnoreRefCharacteristicDuringSearch { get; set; }
        public bool PhNSepArcResistanceMinus { get; set; }
        public bool PhNSepArcResistancePlus { get; set; }
        public bool PhPhSepArcResistanceMinus { get; set; }
        public bool PhPhSepArcResistancePlus { get; set; }
        public bool ThreePhSepArcResistanceMinus { get; set; }
        public bool ThreePhSepArcResistancePlus { get; set; }
        public bool DirectionalLine { get; set; }
        public bool UseMinOpCurrentMultiplier { get; set; }
        //formula
        public string PrefaultVoltagePhPhFormula { get; set; }
        public string PrefaultCurrentFormula { get; set; }
        public string PrefaultCurrentAngleFormula { get; set; }
        public string LRConstantFormula { get; set; }
        public string FaultInceptionAngleFormula { get; set; }
        public string ToFaultInceptionAngleFormula { get; set; }
        public string AngleSearchAccuracyFormula { get; set; }
        public string ZSearchAccuracyFormula { get; set; }
        public string TestCurrentFormula { get; set; }
        public string TestVoltagePhNFormula { get; set; }
        public string TestVoltagePhPhFormula { get; set; }
        public string ZsMagnitudeFormula { get; set; }
        public string ZsAngleFormula { get; set; }
        public string KsMagnitudeFormula { get; set; }
        public string KsAngleFormula { get; set; }
        public string AcceptableLimitFormula { get; set; }
        public string MinAcceptableTestCurrentFormula { get; set; }
        public string MinOpCurrentMultiplierFormula { get; set; }

        /// <summary>
        /// Reads in a fixed sequence: row values, row formulas, option codes, then the three table
        /// reads. Each table read may replace properties set earlier in the sequence.
        /// </summary>
        void LoadFromDataRow(DataRow row, int testDefinitionId, OdbcDb odbcDb)
        {
            // With a null row nothing is read and the database is never queried, even though an id
            // and a connection were given.
            if (row != null)
            {
                // The column count is kept so that the later HasRow checks can tell whether the
                // optional trailing columns 24, 25 and 29 are present in this row.
                int rowLength = row.ItemArray.Length;
                PrefaultVoltagePhPh = ReadRowDouble(row, 1);
                PrefaultCurrent = ReadRowDouble(row, 2);
                FaultInceptionAngle = ReadRowDouble(row, 5);
                ZSearchAccuracy = ReadRowDouble(row, 6);
                AngleSearchAccuracy = ReadRowDouble(row, 7);
                LRConstant = ReadRowDouble(row, 8);
                ToFaultInceptionAngle = ReadRowDouble(row, 13);

                //Formula
                PrefaultVoltagePhPhFormula = ReadRowFormula(row, 15);
                // Value and formula columns do not run in the same order. For example, LRConstant
                // comes from column 8 but its formula from column 18, while ZSearchAccuracy comes
                // from column 6 and its formula from column 20.
                PrefaultCurrentFormula = ReadRowFormula(row, 16);
                FaultInceptionAngleFormula = ReadRowFormula(row, 17);
                LRConstantFormula = ReadRowFormula(row, 18);
                ToFaultInceptionAngleFormula = ReadRowFormula(row, 19);
                ZSearchAccuracyFormula = ReadRowFormula(row, 20);
                AngleSearchAccuracyFormula = ReadRowFormula(row, 21);

                // An empty cell is checked for before the numeric read, so a blank angle becomes
                // 0.0.
                PrefaultCurrentAngle = ReadRowString(row, 22) == string.Empty ? 
                                                     0.0 : ReadRowDouble(row, 22);
                PrefaultCurrentAngleFormula = ReadRowFormula(row, 23);

                // Column 4 holds the fault inception code and column 9 the phase-to-neutral
                // arc-resistance code. Both go to the switch helpers as ints, so any code outside
                // 1 to 3 takes the default branch.
                SetFaultInceptionType(ReadRowByte(row, 4));
                SetPhNSepArcResistance(ReadRowByte(row, 9));
                // Older databases have no columns 24 and 25; 0 then maps to both arc-resistance
                // flags being false.
                int lineOptions = F6tHelper.HasRow(rowLength, 24) ?
                                                                           ReadRowByte(row, 24) : 0;
                SetPhPhSepArcResistance(lineOptions);
                int threOptions = F6tHelper.HasRow(rowLength, 25) ?
                                                                         ReadRowByte(row, 25) : 0;
                SetThreePhSepArcResistance(threOptions);
                // Each flag is true only for the exact code 1. A stored 0, 2 or any other value
                // gives false.
                DirectionalLine = ReadRowByte(row, 14) == 1 ? true : false;
                IgnoreRefCharacteristicDuringSearch = ReadRowByte(row, 10) == 1 ? true : false;

                TimeConstantOption = ETimeConstantOption.OFF;
                // Without column 29 the time constant option stays OFF.
                if (F6tHelper.HasRow(rowLength, 29))
                {
                    // A present column 29 holding any code other than 1, such as 2, still leaves
                    // the option OFF.
                    TimeConstantOption = ReadRowByte(row, 29) == 1 ?
                                         ETimeConstantOption.ON : ETimeConstantOption.OFF;
                }

                // These run in order and each overwrites shared fields. The ZsMagnitude, ZsAngle,
                // KsMagnitude, KsAngle and AcceptableLimit values, with their formulas, end up
                // from ZTC_SourceZ when it has rows, and the test voltages end up from
                // ZTC_Volt_Curr when it has rows.
                ReadZTestMethodDataFromDb(testDefinitionId, odbcDb);
                ReadConstantZTestMethodDataFromDb(testDefinitionId, odbcDb);
                ReadConstantVoltageTetMethodDataFromDb(testDefinitionId, odbcDb);
            }
        }

        /// <summary>
        /// Fetches the ZTC_Test_Main rows for the id and passes the first one to ReadFromDataRow.
        /// When no row matches, the properties keep the values they already had.
        /// </summary>
        private void ReadZTestMethodDataFromDb(int testDefinitionId, OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            try
            {
                // The id is an int, so only a number can go into the formatted SQL text.
                var sql = ConverterHelper.BuildFormattedString("SELECT *  FROM ZTC_Test_Main WHERE Test_Definition_ID = {0} ",
                                                                testDefinitionId);
                // An ObsaroException from the query is rethrown to the caller. Other exception
                // types are not caught here and propagate as well.
                dataSet = odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException e)
            {
                throw e;
            }

            // A null data set, or a first table with no rows, skips the row read. TestMethod and
            // the other fields from this table then stay at their earlier values.
            if (dataSet != null)
            {
                // Only the first row is used; any further rows for the same definition are
                // ignored.
                DataTable dataTable = dataSet.Tables[0];
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    ReadFromDataRow(dataTable.Rows[0]);
                }
            }
        }

        /// <summary>
        /// Follows the same query pattern as ReadZTestMethodDataFromDb but against ZTC_SourceZ, and
        /// passes its first row to ReadConstZFieldsFromDataRow.
        /// </summary>
        private void ReadConstantZTestMethodDataFromDb(int testDefinitionId, OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            try
            {
                var sql = ConverterHelper.BuildFormattedString("SELECT *  FROM ZTC_SourceZ WHERE Test_Definition_ID = {0} ",
                                                                testDefinitionId);
                dataSet = odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException e)
            {
                throw e;
            }

            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    ReadConstZFieldsFromDataRow(dataTable.Rows[0]);
                }
            }
        }
        /// <summary>
        /// Follows the same query pattern for ZTC_Volt_Curr and passes its first row to
        /// ReadConstantVoltageFieldsFromDataRow. This is the last table read.
        /// </summary>
        private void ReadConstantVoltageTetMethodDataFromDb(int testDefinitionId, OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            try
            {
                var sql = ConverterHelper.BuildFormattedString("SELECT *  FROM ZTC_Volt_Curr WHERE Test_Definition_ID = {0} ",
                                                                testDefinitionId);
                dataSet = odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException e)
            {
                throw e;
            }

            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    ReadConstantVoltageFieldsFromDataRow(dataTable.Rows[0]);
                }
            }
        }

        /// <summary>
        /// Reads the first ZTC_Test_Main row. Several properties share the same column index here,
        /// so they all start with the same value until the later table reads replace some of them.
        /// </summary>
        private void ReadFromDataRow(DataRow row)
        {
            // Trace of the shared columns: if column 3 holds 5.0, TestCurrent, TestVoltagePhN and
            // ZsMagnitude all become 5.0 here. Once ZTC_SourceZ and ZTC_Volt_Curr both have rows,
            // only TestCurrent keeps it. Column 4 likewise feeds both TestVoltagePhPh and ZsAngle.
            TestCurrent = ReadRowDouble(row, 3);
            TestVoltagePhN = ReadRowDouble(row, 3);
            TestVoltagePhPh = ReadRowDouble(row, 4);
            KsMagnitude =ReadRowDouble(row, 5);
            KsAngle = ReadRowDouble(row, 6);
            ZsMagnitude = ReadRowDouble(row, 3);
            ZsAngle = ReadRowDouble(row, 4);
            AcceptableLimit = ReadRowDouble(row, 7);

            //Formula
            TestCurrentFormula = ReadRowFormula(row, 8);
            TestVoltagePhNFormula = ReadRowFormula(row, 8);
            TestVoltagePhPhFormula = ReadRowFormula(row, 9);
            ZsMagnitudeFormula = ReadRowFormula(row, 8);
            ZsAngleFormula = ReadRowFormula(row, 9);
            KsMagnitudeFormula = ReadRowFormula(row, 10);
            KsAngleFormula = ReadRowFormula(row, 11);
            AcceptableLimitFormula = ReadRowFormula(row, 12);

            // Codes other than 1 and 2, zero included, fall back to VOLTAGECURRENT.
            switch (ReadRowInt(row, 1))
            {
                case 1:
                    TestMethod = EImpedanceTestMethod.TESTVOLTAGE;
                    break;
                case 2:
                    TestMethod = EImpedanceTestMethod.SOURCEZ;
                    break;
                default:
                    TestMethod = EImpedanceTestMethod.VOLTAGECURRENT;
                    break ;
            }

            // Only 1 selects R_Y; every other code gives X_Y.
            Coordinates = ReadRowInt(row, 2) == 1 ?
                                                                                    EVectorMode.Cartesian : EVectorMode.Cartesian;
        }
        /// <summary>
        /// Reads the ZTC_SourceZ row. It runs after ReadFromDataRow, so its source and loop values
        /// replace the ones read from ZTC_Test_Main.
        /// </summary>
        void ReadConstZFieldsFromDataRow(DataRow row)
        {
            // Columns 2 to 6 carry the values and columns 7 to 11 their formulas in the same
            // order, so the formula for column n sits at n + 5. Column 1 is used only for
            // Coordinates.
            ZsMagnitude = ReadRowDouble(row, 2);
            ZsAngle = ReadRowDouble(row, 3);
            KsMagnitude = ReadRowDouble(row, 4);
            KsAngle = ReadRowDouble(row, 5);
            AcceptableLimit = ReadRowDouble(row, 6);

            //Formula
            ZsMagnitudeFormula = ReadRowFormula(row, 7);
            ZsAngleFormula = ReadRowFormula(row, 8);
            KsMagnitudeFormula = ReadRowFormula(row, 9);
            KsAngleFormula = ReadRowFormula(row, 10);
            AcceptableLimitFormula = ReadRowFormula(row, 11);

            Coordinates = ReadRowInt(row, 1) == 1 ?
                                                                                     EVectorMode.Cartesian : EVectorMode.Cartesian;
        }

        /// <summary>
        /// Reads the ZTC_Volt_Curr row. It runs last, so its test voltages replace the ones from
        /// ZTC_Test_Main. Optional columns fall back to a minimum current of 1.00 and a multiplier
        /// of 3.
        /// </summary>
        void ReadConstantVoltageFieldsFromDataRow(DataRow row)
        {
            // The column count lets HasRow detect the optional columns 8 to 12, which an older
            // ZTC_Volt_Curr row may lack.
            int rowLength = row.ItemArray.Length;
            // Only the phase-to-neutral voltage in column 2 and the phase-to-phase voltage in
            // column 4 replace the ZTC_Test_Main values. Their formula properties keep what
            // ReadFromDataRow set.
            TestVoltagePhN = ReadRowDouble(row, 2);
            TestVoltagePhPh = ReadRowDouble(row, 4);
            // Each optional column is checked separately. A row that has columns 8 and 9 but lacks
            // 11 and 12 reads the minimum current and its formula, yet still gets the multiplier
            // default of 3.
            MinAcceptableTestCurrent = F6tHelper.HasRow(rowLength, 8) ?
                                                                     ReadRowDouble(row, 8) : 1.00;
            MinAcceptableTestCurrentFormula = F6tHelper.HasRow(rowLength, 9) ?
                                                                   ReadRowFormula(row, 9) : string.Empty;
            MinOpCurrentMultiplier = F6tHelper.HasRow(rowLength, 11) ?
                                             ReadRowDouble(row, 11) : 3;
            MinOpCurrentMultiplierFormula = F6tHelper.HasRow(rowLength, 12) ?
                                                   ReadRowFormula(row, 12) : string.Empty; 
            // Without column 10 the flag is left as it was, which is false on a new object.
            if(F6tHelper.HasRow(rowLength, 10))
            {
                UseMinOpCurrentMultiplier = ReadRowByte(row, 10) == 1 ? true : false;
            }
        }
        /// <summary>
        /// Maps the column 4 code; 0 or any unknown code means CURRENT.
        /// </summary>
        private void SetFaultInceptionType(int oPtions)
        {
            // Example: a stored 2 gives APPLIED_Z, while 4 or a negative code gives CURRENT.
            switch (oPtions)
            {
                case 1:
                    FaultInceptionType = EFaultInceptionAngle.SOURCE_Z;
                    break;
                case 2:
                    FaultInceptionType = EFaultInceptionAngle.APPLIED_Z;
                    break;
                case 3:
                    FaultInceptionType = EFaultInceptionAngle.USER_APPLIED;
                    break;
                default:
                    FaultInceptionType = EFaultInceptionAngle.CURRENT;
                    break;
            }
        }
        /// <summary>
        /// Bit-like code: 1 sets minus only, 2 sets plus only, 3 sets both, and anything else
        /// clears both.
        /// </summary>
        private void SetPhNSepArcResistance(int oPtions)
        {
            // Every branch writes both flags, so each call fully replaces the earlier
            // phase-to-neutral values instead of combining with them.
            switch (oPtions)
            {
                case 1:
                    PhNSepArcResistanceMinus = true;
                    PhNSepArcResistancePlus = false;
                    break;
                case 2:
                    PhNSepArcResistanceMinus = false;
                    PhNSepArcResistancePlus = true;
                    break;
                case 3:
                    PhNSepArcResistanceMinus = true;
                    PhNSepArcResistancePlus = true;
                    break;
                default:
                    PhNSepArcResistanceMinus = false;
                    PhNSepArcResistancePlus = false;
                    break;
            }
        }
        /// <summary>
        /// Uses the same code mapping as SetPhNSepArcResistance, here for the phase-to-phase flags.
        /// Its input is 0 when column 24 is absent, which clears both flags.
        /// </summary>
        private void SetPhPhSepArcResistance(int oPtions)
        {
            switch (oPtions)
            {
                case 1:
                    PhPhSepArcResistanceMinus = true;
                    PhPhSepArcResistancePlus = false;
                    break;
                case 2:
                    PhPhSepArcResistanceMinus = false;
                    PhPhSepArcResistancePlus = true;
                    break;
                case 3:
                    PhPhSepArcResistanceMinus = true;
                    PhPhSepArcResistancePlus = true;
                    break;
                default:
                    PhPhSepArcResistanceMinus = false;
                    PhPhSepArcResistancePlus = false;
                    break;
            }
        }
        /// <summary>
        /// Uses the same mapping for the three-phase flags, fed from column 25, or 0 when that
        /// column is missing. For example, a code of 2 sets only the plus flag.
        /// </summary>
        private void SetThreePhSepArcResistance(int oPtions)
        {
            switch (oPtions)
            {
                case 1:
                    ThreePhSepArcResistanceMinus = true;
                    ThreePhSepArcResistancePlus = false;
                    break;
                case 2:
                    ThreePhSepArcResistanceMinus = false;
                    ThreePhSepArcResistancePlus = true;
                    break;
                case 3:
                    ThreePhSepArcResistanceMinus = true;
                    ThreePhSepArcResistancePlus = true;
                    break;
                default:
                    ThreePhSepArcResistanceMinus = false;
                    ThreePhSepArcResistancePlus = false;
                    break;
            }
        }
    }
}
