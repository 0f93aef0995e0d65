/*
 * Holds, as compile-time constants, the SQL text the converter sends to the ProTesT and
 * Characteristic schemas, along with schema version numbers, spreadsheet-style characteristic
 * formula strings and a few numeric and string settings. Queries that contain {0} or {1} are
 * composite-format templates, so the caller must fill in the key values before running them. Many
 * tables come as two or three variants: explicit column lists padded with NULL or literal columns,
 * and a plain select *. Most *_LENGTH_SQL queries return an id with column lengths, and that id
 * keys a companion single-row query. The class has no state and no methods, so no call order
 * applies. Because every member is const, C# copies the values into each assembly that references
 * them, and any change needs those callers rebuilt.
 */
using System;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// The class has only const members, which are read through the type name. It is not static, so
    /// it can be instantiated, but an instance carries nothing.
    /// </summary>
    public class PtDbConstants
    {
        #region sql statements and version constants
        /*
         * SYSTEMTABLE_SQL
         * Returns rows if the database is ouput from new protest 
         * (Obsaro.ETA._2012.Release_4_3)
         */
        public const string SYSTEMTABLE_SQL = "select * from sys.systable where table_name = 'Worksheet_Worktable'";

        /*
         * DB_VERSION_SQL
         * select the database version number.
         */
        public const string DB_VERSION_SQL = "select version_number from ProTesT.Db_Version";

        /// <summary>
        /// Lists the columns by name instead of using select *. Seventeen named columns come first,
        /// Test_Id through Jumpers, then six NULL literals fill positions 18 to 23. User_Name and
        /// Latest_Time therefore land at positions 24 and 25 (1-based), 25 columns in all. Rows
        /// come back in order_number order within the test plan passed as {0}.
        /// </summary>
        public const string TEST_OLD_SQL = "select Test_Id, " +
                   "Test_Plan_Id, " +
                   "Order_Number, " +
                   "Name, " +
                   "Macro_Type, " +
                   "Comments, " +
                   "Time_Stamp, " +
                   "Zero_Crossing, " +
                   "Battery_Voltage, " +
                   "Sense_Delay, " +
                   "Sense_Duration, " +
                   "Alternate_Source_Name, " +
                   "Alternate_Clock_Driver, " +
                   "Main_Clock_Driver, " +
                   "Exec_Type, " +
                   "Sense, " +
                   "Jumpers, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "User_Name, " +
                   "Latest_Time " +
                   "from ProTesT.Test where Test_Plan_Id = {0} order by order_number";

        /// <summary>
        /// This select * form of the test query returns whatever columns ProTesT.Test currently
        /// has. It uses the same Test_Plan_Id filter and order_number sort as TEST_OLD_SQL.
        /// </summary>
        public const string TEST_SQL = "select * from ProTesT.Test where Test_Plan_Id = {0} order by order_number";

        /// <summary>
        /// Pulls 17 named columns from Test_Summary for one Test_Result_Id, Test_Result_Id through
        /// Jumpers, and then appends two NULL literals as positions 18 and 19. The trailing NULLs
        /// keep a reader that expects 19 columns from stepping past the end.
        /// </summary>
        public const string SUMMARY_TEST_OLD_SQL = "select " +
                    "Test_Result_Id, " +
                   "Test_Plan_Description, " +
                   "Test_Plan_Originator, " +
                   "Test_Plan_Revision, " +
                   "Test_Name, " +
                   "Macro_Type, " +
                   "Comments, " +
                   "Zero_Crossing, " +
                   "Battery_Voltage, " +
                   "Sense_Delay, " +
                   "Sense_Duration, " +
                   "Alternate_Source_Name, " +
                   "Alternate_Clock_Driver, " +
                   "Main_Clock_Driver, " +
                   "Exec_Type, " +
                   "Sense, " +
                   "Jumpers, " +
                   "NULL, " +
                   "NULL " +
                   "from ProTesT.Test_Summary where Test_Result_Id = {0}";

        /// <summary>
        /// This select * counterpart of SUMMARY_TEST_OLD_SQL has the same Test_Result_Id filter. It
        /// has no order by, which is not needed when the key matches a single summary row.
        /// </summary>
        public const string SUMMARY_TEST_SQL = "select * from ProTesT.Test_Summary where Test_Result_Id = {0}";

        /// <summary>
        /// The first piece is "select" with no trailing space, so the second piece has to begin
        /// with a space. Without it the text would read selectRelay_Id. The query returns 14
        /// columns: NULL literals sit at positions 11 and 12, where RELAY_ALL_43_SQL reads
        /// Relay_Firmware_Version and Relay_FW_Change_Date.
        /// </summary>
        public const string RELAY_ALL_OLD_SQL = "select" +
                    " Relay_Id, " +
                   "Location_Id, " +
                   "Order_Number, " +
                   "Label, " +
                   "Serial_Number, " +
                   "Manufacturer, " +
                   "Time_Stamp, " +
                   "Originator, " +
                   "Relay_Function, " +
                   "Relay_Asset_Code, " +
                   "NULL, " +
                   "NULL, " +
                   "User_Name, " +
                   "Latest_Time " +
                   "from ProTesT.Relay " +
                   "order by Location_Id, Order_Number";

        /// <summary>
        /// Has the same 14-column shape and order as RELAY_ALL_OLD_SQL, but positions 11 and 12
        /// read the firmware version and firmware change date columns. The 43 in the name matches
        /// DB_SCHEMA_VERSION_43 below. The query has no placeholder and returns every relay,
        /// ordered first by location and then by order within the location.
        /// </summary>
        public const string RELAY_ALL_43_SQL = "select" +
                    " Relay_Id, " +
                   "Location_Id, " +
                   "Order_Number, " +
                   "Label, " +
                   "Serial_Number, " +
                   "Manufacturer, " +
                   "Time_Stamp, " +
                   "Originator, " +
                   "Relay_Function, " +
                   "Relay_Asset_Code, " +
                   "Relay_Firmware_Version, " +
                   "Relay_FW_Change_Date, " +
                   "User_Name, " +
                   "Latest_Time " +
                   "from ProTesT.Relay " +
                   "order by Location_Id, Order_Number";

        /// <summary>
        /// Returns every relay with all columns and has no filter or placeholder. It uses the same
        /// Location_Id, Order_Number sort as the two explicit-column relay queries, so relays from
        /// one location come out together.
        /// </summary>
        public const string RELAY_ALL_SQL = "select * from ProTesT.Relay order by Location_Id, Order_Number ";
 
        /// <summary>
        /// Fetches one location row by its id. The id is inserted unquoted, so the argument
        /// formatted into {0} is placed in the SQL text exactly as it prints.
        /// </summary>
        public const string LOCATION_SQL = "select * from ProTesT.Location where Location_Id = {0}";

        /// <summary>
        /// The subquery finds the largest level value in the whole Location table, and the outer
        /// query returns every location at that level. If several locations share the maximum
        /// level, all of them are returned. An empty table yields no rows.
        /// </summary>
        public const string LOCATION_MAX_LEVEL = "select * from ProTesT.Location where level = (select max(level) from protest.location)";

        /// <summary>
        /// Returns the test plans of one relay, ordered by Order_number. This query and TEST_SQL
        /// together walk down from relay to test plan to test.
        /// </summary>
        public const string TP_SQL = "select * from ProTesT.Test_Plan where Relay_Id = {0} order by Order_number";

        #region Macro Statements
        /// <summary>
        /// Returns each macro id of one test with the length of its Action_Conditions column,
        /// aliased Action_Conditions_Length. The text of the column itself is not read. The caller
        /// can compare that length against a limit such as MAX_ACTION_CONDITIONS before fetching
        /// the full row.
        /// </summary>
        public const string MACRO_LENGTH_SQL = "select " +
                    "Macro_Id, " +
                   "Length(Action_Conditions) as Action_Conditions_Length " +
                   "from ProTesT.Macro where Test_Id = {0}";
 
        /// <summary>
        /// Selects 99 columns in a fixed order. Macro_Id, Test_Id and Order_Number come first (3).
        /// Then come six fields for each of twelve sources (72, total 75), four battery fields
        /// (79), four fields for each of two DC sources (87), and eight sense and timing fields
        /// (95). action_conditions is column 96, followed by Use_Prefault, User_Name and
        /// Time_Stamp.
        /// </summary>
        public const string MACRO_SQL = "select " +
                    "Macro_Id, " +
                   "Test_Id, " +
                   "Order_Number, " +
                   "Source1_Name, " +
                   "Source1_High, " +
                   "Source1_Low, " +
                   "Source1_Amplitude, " +
                   "Source1_Phase, " +
                   "Source1_Frequency, " +
                   "Source2_Name, " +
                   "Source2_High, " +
                   "Source2_Low, " +
                   "Source2_Amplitude, " +
                   "Source2_Phase, " +
                   "Source2_Frequency, " +
                   "Source3_Name, " +
                   "Source3_High, " +
                   "Source3_Low, " +
                   "Source3_Amplitude, " +
                   "Source3_Phase, " +
                   "Source3_Frequency, " +
                   "Source4_Name, " +
                   "Source4_High, " +
                   "Source4_Low, " +
                   "Source4_Amplitude, " +
                   "Source4_Phase, " +
                   "Source4_Frequency, " +
                   "Source5_Name, " +
                   "Source5_High, " +
                   "Source5_Low, " +
                   "Source5_Amplitude, " +
                   "Source5_Phase, " +
                   "Source5_Frequency, " +
                   "Source6_Name, " +
                   "Source6_High, " +
                   "Source6_Low, " +
                   "Source6_Amplitude, " +
                   "Source6_Phase, " +
                   "Source6_Frequency, " +
                   "Source7_Name, " +
                   "Source7_High, " +
                   "Source7_Low, " +
                   "Source7_Amplitude, " +
                   "Source7_Phase, " +
                   "Source7_Frequency, " +
                   "Source8_Name, " +
                   "Source8_High, " +
                   "Source8_Low, " +
                   "Source8_Amplitude, " +
                   "Source8_Phase, " +
                   "Source8_Frequency, " +
                   "Source9_Name, " +
                   "Source9_High, " +
                   "Source9_Low, " +
                   "Source9_Amplitude, " +
                   "Source9_Phase, " +
                   "Source9_Frequency, " +
                   "Source10_Name, " +
                   "Source10_High, " +
                   "Source10_Low, " +
                   "Source10_Amplitude, " +
                   "Source10_Phase, " +
                   "Source10_Frequency, " +
                   "Source11_Name, " +
                   "Source11_High, " +
                   "Source11_Low, " +
                   "Source11_Amplitude, " +
                   "Source11_Phase, " +
                   "Source11_Frequency, " +
                   "Source12_Name, " +
                   "Source12_High, " +
                   "Source12_Low, " +
                   "Source12_Amplitude, " +
                   "Source12_Phase, " +
                   "Source12_Frequency, " +
                   "Battery_Name, " +
                   "Battery_High, " +
                   "Battery_Low, " +
                   "Battery_Amplitude, " +
                   "DC_Source1_Name, " +
                   "DC_Source1_High, " +
                   "DC_Source1_Low, " +
                   "DC_Source1_Amplitude, " +
                   "DC_Source2_name, " +
                   "DC_Source2_High, " +
                   "DC_Source2_Low, " +
                   "DC_Source2_Amplitude, " +
                   "Sense_Source, " +
                   "Time_Units, " +
                   "Pre_Del, " +
                   "Pre_Zero, " +
                   "Act_Del, " +
                   "Act_Zero, " +
                   "Sense_Delay, " +
                   "Sense_Duration, " +
                   "action_conditions, " +
                   "Use_Prefault, " +
                   "User_Name, " +
                   "Time_Stamp " +
                   "from ProTesT.Macro where Test_Id = {0}";

        /// <summary>
        /// Repeats the first 95 columns of MACRO_SQL, Macro_Id through Sense_Duration, and ends
        /// with a comma and a space. It has no further columns and no from clause. The string is
        /// not a complete statement on its own: the caller must append at least one more column
        /// expression and a from clause before it can run.
        /// </summary>
        public const string MACRO_PREFIX_SQL = "select " +
                    "Macro_Id, " +
                   "Test_Id, " +
                   "Order_Number, " +
                   "Source1_Name, " +
                   "Source1_High, " +
                   "Source1_Low, " +
                   "Source1_Amplitude, " +
                   "Source1_Phase, " +
                   "Source1_Frequency, " +
                   "Source2_Name, " +
                   "Source2_High, " +
                   "Source2_Low, " +
                   "Source2_Amplitude, " +
                   "Source2_Phase, " +
                   "Source2_Frequency, " +
                   "Source3_Name, " +
                   "Source3_High, " +
                   "Source3_Low, " +
                   "Source3_Amplitude, " +
                   "Source3_Phase, " +
                   "Source3_Frequency, " +
                   "Source4_Name, " +
                   "Source4_High, " +
                   "Source4_Low, " +
                   "Source4_Amplitude, " +
                   "Source4_Phase, " +
                   "Source4_Frequency, " +
                   "Source5_Name, " +
                   "Source5_High, " +
                   "Source5_Low, " +
                   "Source5_Amplitude, " +
                   "Source5_Phase, " +
                   "Source5_Frequency, " +
                   "Source6_Name, " +
                   "Source6_High, " +
                   "Source6_Low, " +
                   "Source6_Amplitude, " +
                   "Source6_Phase, " +
                   "Source6_Frequency, " +
                   "Source7_Name, " +
                   "Source7_High, " +
                   "Source7_Low, " +
                   "Source7_Amplitude, " +
                   "Source7_Phase, " +
                   "Source7_Frequency, " +
                   "Source8_Name, " +
                   "Source8_High, " +
                   "Source8_Low, " +
                   "Source8_Amplitude, " +
                   "Source8_Phase, " +
                   "Source8_Frequency, " +
                   "Source9_Name, " +
                   "Source9_High, " +
                   "Source9_Low, " +
                   "Source9_Amplitude, " +
                   "Source9_Phase, " +
                   "Source9_Frequency, " +
                   "Source10_Name, " +
                   "Source10_High, " +
                   "Source10_Low, " +
                   "Source10_Amplitude, " +
                   "Source10_Phase, " +
                   "Source10_Frequency, " +
                   "Source11_Name, " +
                   "Source11_High, " +
                   "Source11_Low, " +
                   "Source11_Amplitude, " +
                   "Source11_Phase, " +
                   "Source11_Frequency, " +
                   "Source12_Name, " +
                   "Source12_High, " +
                   "Source12_Low, " +
                   "Source12_Amplitude, " +
                   "Source12_Phase, " +
                   "Source12_Frequency, " +
                   "Battery_Name, " +
                   "Battery_High, " +
                   "Battery_Low, " +
                   "Battery_Amplitude, " +
                   "DC_Source1_Name, " +
                   "DC_Source1_High, " +
                   "DC_Source1_Low, " +
                   "DC_Source1_Amplitude, " +
                   "DC_Source2_name, " +
                   "DC_Source2_High, " +
                   "DC_Source2_Low, " +
                   "DC_Source2_Amplitude, " +
                   "Sense_Source, " +
                   "Time_Units, " +
                   "Pre_Del, " +
                   "Pre_Zero, " +
                   "Act_Del, " +
                   "Act_Zero, " +
                   "Sense_Delay, " +
                   "Sense_Duration, ";

        /// <summary>
        /// The summary counterpart of MACRO_LENGTH_SQL. It reports the Action_Conditions length for
        /// the macro summary of one test result, keyed by Test_Result_Id, because summary rows
        /// carry no Macro_Id.
        /// </summary>
        public const string SUMMARY_MACRO_LENGTH_SQL = "select " +
                    "Test_Result_Id, " +
                   "Length(Action_Conditions) as Action_Conditions_Length " +
                   "from ProTesT.Macro_Summary where Test_Result_Id = {0}";

        /// <summary>
        /// Selects 95 columns from Macro_Summary: Test_Result_Id, then the same 92 source, battery,
        /// DC, sense and timing columns as MACRO_SQL (positions 2 to 93), then action_conditions
        /// (94) and Use_Prefault (95). It does not read Macro_Id, Test_Id, Order_Number, User_Name
        /// or Time_Stamp, so positions after column 1 are shifted by two compared with MACRO_SQL.
        /// </summary>
        public const string SUMMARY_MACRO_SQL = "select " +
                    "Test_Result_Id, " +
                   "Source1_Name, " +
                   "Source1_High, " +
                   "Source1_Low, " +
                   "Source1_Amplitude, " +
                   "Source1_Phase, " +
                   "Source1_Frequency, " +
                   "Source2_Name, " +
                   "Source2_High, " +
                   "Source2_Low, " +
                   "Source2_Amplitude, " +
                   "Source2_Phase, " +
                   "Source2_Frequency, " +
                   "Source3_Name, " +
                   "Source3_High, " +
                   "Source3_Low, " +
                   "Source3_Amplitude, " +
                   "Source3_Phase, " +
                   "Source3_Frequency, " +
                   "Source4_Name, " +
                   "Source4_High, " +
                   "Source4_Low, " +
                   "Source4_Amplitude, " +
                   "Source4_Phase, " +
                   "Source4_Frequency, " +
                   "Source5_Name, " +
                   "Source5_High, " +
                   "Source5_Low, " +
                   "Source5_Amplitude, " +
                   "Source5_Phase, " +
                   "Source5_Frequency, " +
                   "Source6_Name, " +
                   "Source6_High, " +
                   "Source6_Low, " +
                   "Source6_Amplitude, " +
                   "Source6_Phase, " +
                   "Source6_Frequency, " +
                   "Source7_Name, " +
                   "Source7_High, " +
                   "Source7_Low, " +
                   "Source7_Amplitude, " +
                   "Source7_Phase, " +
                   "Source7_Frequency, " +
                   "Source8_Name, " +
                   "Source8_High, " +
                   "Source8_Low, " +
                   "Source8_Amplitude, " +
                   "Source8_Phase, " +
                   "Source8_Frequency, " +
                   "Source9_Name, " +
                   "Source9_High, " +
                   "Source9_Low, " +
                   "Source9_Amplitude, " +
                   "Source9_Phase, " +
                   "Source9_Frequency, " +
                   "Source10_Name, " +
                   "Source10_High, " +
                   "Source10_Low, " +
                   "Source10_Amplitude, " +
                   "Source10_Phase, " +
                   "Source10_Frequency, " +
                   "Source11_Name, " +
                   "Source11_High, " +
                   "Source11_Low, " +
                   "Source11_Amplitude, " +
                   "Source11_Phase, " +
                   "Source11_Frequency, " +
                   "Source12_Name, " +
                   "Source12_High, " +
                   "Source12_Low, " +
                   "Source12_Amplitude, " +
                   "Source12_Phase, " +
                   "Source12_Frequency, " +
                   "Battery_Name, " +
                   "Battery_High, " +
                   "Battery_Low, " +
                   "Battery_Amplitude, " +
                   "DC_Source1_Name, " +
                   "DC_Source1_High, " +
                   "DC_Source1_Low, " +
                   "DC_Source1_Amplitude, " +
                   "DC_Source2_name, " +
                   "DC_Source2_High, " +
                   "DC_Source2_Low, " +
                   "DC_Source2_Amplitude, " +
                   "Sense_Source, " +
                   "Time_Units, " +
                   "Pre_Del, " +
                   "Pre_Zero, " +
                   "Act_Del, " +
                   "Act_Zero, " +
                   "Sense_Delay, " +
                   "Sense_Duration, " +
                   "action_conditions, " +
                   "Use_Prefault " +
                   "from ProTesT.Macro_Summary where Test_Result_Id = {0}";

        /// <summary>
        /// Repeats the first 93 columns of SUMMARY_MACRO_SQL and stops after "Sense_Duration, "
        /// with a trailing comma. The caller must append the remaining column expressions and the
        /// from clause for Macro_Summary before running it.
        /// </summary>
        public const string SUMMARY_MACRO_PREFIX_SQL = "select " +
                    "Test_Result_Id, " +
                   "Source1_Name, " +
                   "Source1_High, " +
                   "Source1_Low, " +
                   "Source1_Amplitude, " +
                   "Source1_Phase, " +
                   "Source1_Frequency, " +
                   "Source2_Name, " +
                   "Source2_High, " +
                   "Source2_Low, " +
                   "Source2_Amplitude, " +
                   "Source2_Phase, " +
                   "Source2_Frequency, " +
                   "Source3_Name, " +
                   "Source3_High, " +
                   "Source3_Low, " +
                   "Source3_Amplitude, " +
                   "Source3_Phase, " +
                   "Source3_Frequency, " +
                   "Source4_Name, " +
                   "Source4_High, " +
                   "Source4_Low, " +
                   "Source4_Amplitude, " +
                   "Source4_Phase, " +
                   "Source4_Frequency, " +
                   "Source5_Name, " +
                   "Source5_High, " +
                   "Source5_Low, " +
                   "Source5_Amplitude, " +
                   "Source5_Phase, " +
                   "Source5_Frequency, " +
                   "Source6_Name, " +
                   "Source6_High, " +
                   "Source6_Low, " +
                   "Source6_Amplitude, " +
                   "Source6_Phase, " +
                   "Source6_Frequency, " +
                   "Source7_Name, " +
                   "Source7_High, " +
                   "Source7_Low, " +
                   "Source7_Amplitude, " +
                   "Source7_Phase, " +
                   "Source7_Frequency, " +
                   "Source8_Name, " +
                   "Source8_High, " +
                   "Source8_Low, " +
                   "Source8_Amplitude, " +
                   "Source8_Phase, " +
                   "Source8_Frequency, " +
                   "Source9_Name, " +
                   "Source9_High, " +
                   "Source9_Low, " +
                   "Source9_Amplitude, " +
                   "Source9_Phase, " +
                   "Source9_Frequency, " +
                   "Source10_Name, " +
                   "Source10_High, " +
                   "Source10_Low, " +
                   "Source10_Amplitude, " +
                   "Source10_Phase, " +
                   "Source10_Frequency, " +
                   "Source11_Name, " +
                   "Source11_High, " +
                   "Source11_Low, " +
                   "Source11_Amplitude, " +
                   "Source11_Phase, " +
                   "Source11_Frequency, " +
                   "Source12_Name, " +
                   "Source12_High, " +
                   "Source12_Low, " +
                   "Source12_Amplitude, " +
                   "Source12_Phase, " +
                   "Source12_Frequency, " +
                   "Battery_Name, " +
                   "Battery_High, " +
                   "Battery_Low, " +
                   "Battery_Amplitude, " +
                   "DC_Source1_Name, " +
                   "DC_Source1_High, " +
                   "DC_Source1_Low, " +
                   "DC_Source1_Amplitude, " +
                   "DC_Source2_name, " +
                   "DC_Source2_High, " +
                   "DC_Source2_Low, " +
                   "DC_Source2_Amplitude, " +
                   "Sense_Source, " +
                   "Time_Units, " +
                   "Pre_Del, " +
                   "Pre_Zero, " +
                   "Act_Del, " +
                   "Act_Zero, " +
                   "Sense_Delay, " +
                   "Sense_Duration, ";
        #endregion

        #region Prefault Statements
        /// <summary>
        /// Returns the prefault rows that belong to one macro id. The id can come from the Macro_Id
        /// column of MACRO_SQL or MACRO_LENGTH_SQL.
        /// </summary>
        public const string PREFAULT_SQL = "select * from protest.prefault where macro_id = {0}";

        /// <summary>
        /// The summary form of PREFAULT_SQL, keyed by Test_Result_Id instead of macro id, since
        /// macro summary rows carry no Macro_Id.
        /// </summary>
        public const string SUMMARY_PREFAULT_SQL = "select * from protest.Prefault_Summary where Test_Result_Id = {0}";
        #endregion

        #region result statements
        /// <summary>
        /// Returns 17 columns from Test_Result_Summary, with NULL at position 8 and at positions 11
        /// to 16. Latest, Outdated and Latest_Time are real columns at positions 9, 10 and 17. The
        /// 37 in the name matches DB_SCHEMA_VERSION_37.
        /// </summary>
        public const string RESULT_37_SQL = "select " +
                    "Test_Result_Id, " +
                   "Test_Id, " +
                   "Order_Number, " +
                   "User_Name, " +
                   "Result, " +
                   "Comments, " +
                   "Time_Stamp, " +
                   "NULL, " +
                   "Latest, " +
                   "Outdated, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "Latest_Time " +
                   "from ProTesT.Test_Result_Summary where Test_Id = {0} order by order_number";

        /// <summary>
        /// Identical to RESULT_37_SQL except at position 8, which reads Gps_Time_Stamp instead of a
        /// NULL literal. Both keep the 17-column layout, so code that reads by position handles
        /// either query. The 38 in the name matches DB_SCHEMA_VERSION_38.
        /// </summary>
        public const string RESULT_38_SQL = "select " +
                    "Test_Result_Id, " +
                   "Test_Id, " +
                   "Order_Number, " +
                   "User_Name, " +
                   "Result, " +
                   "Comments, " +
                   "Time_Stamp, " +
                   "Gps_Time_Stamp, " +
                   "Latest, " +
                   "Outdated, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "NULL, " +
                   "Latest_Time " +
                   "from ProTesT.Test_Result_Summary where Test_Id = {0} order by order_number";

        /// <summary>
        /// Reads every column of Test_Result_Summary for one test, in the same order_number order
        /// that the 37 and 38 variants use.
        /// </summary>
        public const string RESULT_SQL = "select * from ProTesT.Test_Result_Summary where Test_Id = {0} order by order_number";
        #endregion

        #region individual result statements
        /// <summary>
        /// Returns 16 named columns, from Individual_Test_Result_Id through Op_NoOp, and a NULL
        /// literal as column 17. Rows are ordered by order_number within the test result given as
        /// {0}.
        /// </summary>
        public const string INDIV_RESULT_OLD_SQL = "select " +
                    "Individual_Test_Result_Id, " +
                   "Test_Result_Id, " +
                   "Order_Number, " +
                   "Label, " +
                   "Evaluation, " +
                   "Value_1, " +
                   "Value_2, " +
                   "Value_3, " +
                   "Value_4, " +
                   "Value_5, " +
                   "Expected_Value, " +
                   "Expected_Value_Units, " +
                   "Plus_Tolerance, " +
                   "Minus_Tolerance, " +
                   "Tolerance_Units, " +
                   "Op_NoOp, " +
                   "NULL " +
                   "from ProTesT.Individual_Test_Result where Test_Result_Id = {0} order by order_number";

        /// <summary>
        /// The select * form of INDIV_RESULT_OLD_SQL, with the same filter and the same sort.
        /// </summary>
        public const string INDIV_RESULT_SQL = "select * from ProTesT.Individual_Test_Result where Test_Result_Id = {0} order by order_number";

        /// <summary>
        /// Looks up result labels by macro type. {0} is inserted as is, so if Macro_Type holds
        /// text, the formatted argument must already carry whatever quoting the SQL needs.
        /// </summary>
        public const string INDIV_RESULT_LABEL_SQL = "select * from ProTesT.Individual_Test_Result_Labels where Macro_Type = {0}";

        /// <summary>
        /// The file extension string, leading dot included, so it can be appended directly to a
        /// base file name.
        /// </summary>
        public const string FILE_EXTENSION = ".psx";
        #endregion

        #region Notebook statements
        /// <summary>
        /// Returns only the two note lengths, aliased Originator_notes_length and
        /// user_notes_length, for the notebook rows of one test. The note text itself is not read.
        /// </summary>
        public const string TEST_NOTEBOOK_LENGTH_SQL = "select length(Originator_notes) as Originator_notes_length, length(user_notes) as user_notes_length from ProTest.Notebook where Test_Id = {0}";

        /// <summary>
        /// Reads every column of the notebook rows that belong to one test.
        /// </summary>
        public const string TEST_NOTEBOOK_SQL = "select * from ProTesT.Notebook where Test_Id = {0}";

        /// <summary>
        /// Returns nine columns. Positions 4 and 5 are the string literal 'N' instead of table
        /// columns, so every row carries 'N' in both places. The note texts follow at positions 6
        /// and 7, then User_Name and Time_Stamp.
        /// </summary>
        public const string TEST_NOTEBOOK_OLD_SQL = "select " +
                    "Notebook_Id, " +
                   "Test_Plan_Id, " +
                   "Test_Id, " +
                   "'N', " +
                   "'N', " +
                   "Originator_Notes, " +
                   "User_Notes, " +
                   "User_Name, " +
                   "Time_Stamp " +
                   "from ProTesT.Notebook where Test_Id = {0}";

        /// <summary>
        /// The extra Test_Id = 0 condition limits the result to notebook rows attached to the test
        /// plan itself. Rows attached to a particular test under that plan carry a nonzero Test_Id
        /// and are left out.
        /// </summary>
        public const string TEST_PLAN_NOTEBOOK_LENGTH_SQL = "select length(Originator_notes) as Originator_notes_length, length(user_notes) as user_notes_length from ProTesT.Notebook where Test_Plan_Id = {0} and Test_Id = 0";

        /// <summary>
        /// Unlike the plan-level length and OLD queries, this one does not add Test_Id = 0. It
        /// returns every notebook row under the plan, test-level rows included.
        /// </summary>
        public const string TEST_PLAN_NOTEBOOK_SQL = "select * from ProTesT.Notebook where Test_Plan_Id = {0}";

        /// <summary>
        /// Has the same nine-column layout and 'N' literals as TEST_NOTEBOOK_OLD_SQL, but keeps
        /// only plan-level rows through Test_Id = 0.
        /// </summary>
        public const string TEST_PLAN_NOTEBOOK_OLD_SQL = "select " +
                    "Notebook_Id, " +
                   "Test_Plan_Id, " +
                   "Test_Id, " +
                   "'N', " +
                   "'N', " +
                   "Originator_Notes, " +
                   "User_Notes, " +
                   "User_Name, " +
                   "Time_Stamp " +
                   "from ProTesT.Notebook where Test_Plan_Id = {0} and Test_Id = 0";
        #endregion

        #region Settings statements
      /// <summary>
      /// Fetches one settings row by Setting_Id. Setting ids can come from the first column of
      /// SETTINGS_LENGTH_SQL.
      /// </summary>
      public const string SETTINGS_SQL = "select * from ProTesT.Settings where Setting_Id = {0}";

        /// <summary>
        /// Returns setting_id and then 14 length expressions for the settings of one relay.
        /// Positions 2 to 4 are the protection label, value and comments, 5 to 10 the two
        /// calculated settings, 11 to 14 the characteristic table fields and 15 the filename. None
        /// of the length expressions has an alias, so only their position identifies them.
        /// </summary>
        public const string SETTINGS_LENGTH_SQL = "select setting_id, " +
                    "length(protection_setting_label), " +
                    "length(protection_setting_value), " +
                    "length(protection_setting_comments), " +
                    "length(calculated_setting_label1), " +
                    "length(calculated_setting_value1), " +
                    "length(calculated_setting_comments1), " +
                    "length(calculated_setting_label2), " +
                    "length(calculated_setting_value2), " +
                    "length(calculated_setting_comments2), " +
                    "length(characteristic_table_type), " +
                    "length(characteristic_table_name), " +
                    "length(characteristic_table_mfr), " +
                    "length(characteristic_curve), " +
                    "length(filename) from ProTesT.Settings where Relay_Id = {0}";
        #endregion

        #region Characteristic Data Statements
        /// <summary>
        /// Needs two arguments: {0} is the setting id and {1} is the characteristic table row.
        /// Supplying only one to string.Format throws a FormatException.
        /// </summary>
        public const string CHARACTERISTIC_DATA_SQL = "select * from ProTesT.Characteristic_Data where Setting_Id = {0} and Characteristic_Table_Row = {1}";

        /// <summary>
        /// Returns the two key columns, then the lengths of characteristic_data_label and
        /// characteristic_data_value (unaliased, positions 3 and 4), for the same setting and row
        /// pair as CHARACTERISTIC_DATA_SQL.
        /// </summary>
        public const string CHARACTERISTIC_DATA_LENGTH_SQL = "select Setting_id, characteristic_table_row, length(characteristic_data_label), length(characteristic_data_value) from ProTesT.Characteristic_Data where Setting_Id = {0} and Characteristic_Table_Row = {1}";
        #endregion

        #region state statements
        /// <summary>
        /// Lists the state ids of one test in Order_Number order, with each state's Filename length
        /// aliased Filename_Length. Each State_Id returned fits STATE_SQL.
        /// </summary>
        public const string STATE_LENGTH_SQL = "select State_Id, " +
                    "Length(Filename) as Filename_Length from ProTest.State where test_id = {0} order by Order_Number";

        /// <summary>
        /// Fetches a single state row by state id.
        /// </summary>
        public const string STATE_SQL = "select * from ProTesT.State where state_id = {0}";
        #endregion

        #region source and source_value statements 
        /// <summary>
        /// Returns the sources of one test in Order_Number order.
        /// </summary>
        public const string SOURCE_SQL = "select * from ProTesT.Source where test_id = {0} order by Order_Number";

        /// <summary>
        /// The filter fixes State_Id to one value, so the first sort key is the same on every row.
        /// In effect the values come back sorted by source_Id alone.
        /// </summary>
        public const string SOURCE_VALUE_SQL = "select * from ProTesT.Source_Value where State_Id = {0} order by state_id, source_Id";
        #endregion

        #region timer statements
        /// <summary>
        /// As in SOURCE_VALUE_SQL, the state_id sort key is constant under the filter, so rows are
        /// ordered by order_number alone.
        /// </summary>
        public const string TIMER_SQL = "select * from ProTesT.Timer where State_Id = {0} order by state_id, order_number";

        /// <summary>
        /// Joins Timer to State, so select * returns the columns of both tables, State_Id included
        /// from each. The result covers the timers of every state in the test. b.Test_Id is fixed
        /// by the filter, so timers are ordered by their own Order_Number across all states, not
        /// grouped state by state.
        /// </summary>
        public const string TEST_TIMER_SQL = "Select * from ProTest.Timer a, ProTesT.State b where a.State_Id = b.State_Id and b.Test_Id = {0} order by b.Test_Id, a.Order_Number";
        #endregion

        #region transition statements
        /// <summary>
        /// Returns the transitions of one state. The state_id sort key is constant under the
        /// filter, so order_number decides the order.
        /// </summary>
        public const string TRANSITION_SQL = "select * from ProTesT.Transition where State_Id = {0} order by state_id, order_number";
        #endregion

        #region logic_out statements
        /// <summary>
        /// Returns the logic outputs of one state, in order_number order, since the State_Id sort
        /// key is fixed by the filter.
        /// </summary>
        public const string LOGIC_OUT_SQL = "select * from ProTesT.Logic_Out where State_Id = {0} order by State_Id, order_number";
        #endregion

        #region Summary Statements
        #region ************** state statements **************
        /// <summary>
        /// Returns Test_Result_Id, State_Id and the Filename length for every state summary of a
        /// result. It has no order by, so the row order is whatever the database returns.
        /// </summary>
        public const string SUMMARY_STATE_LENGTH_SQL = "select Test_Result_Id, State_Id, " +
                    "Length(Filename) as Filename_Length from ProTest.State_Summary where test_result_id = {0}";

        /// <summary>
        /// Needs both keys, {0} the test result id and {1} the state id. The state id alone is not
        /// used to pick a summary state row.
        /// </summary>
        public const string SUMMARY_STATE_SQL = "select * from ProTesT.State_Summary where test_Result_id = {0} and state_id = {1}";
        #endregion
        #region ************** source and source_value statements **************
        /// <summary>
        /// Returns the source summaries of one test result in Order_Number order.
        /// </summary>
        public const string SUMMARY_SOURCE_SQL = "select * from ProTesT.Source_Summary where test_result_id = {0} order by Order_Number";

        /// <summary>
        /// Takes the test result id as {0} and the state id as {1}. With both fixed, the first sort
        /// key is constant and the rows come out in source_Id order.
        /// </summary>
        public const string SUMMARY_SOURCE_VALUE_SQL = "select * from ProTesT.Source_Value_Summary where Test_Result_Id = {0} and State_Id = {1} order by state_id, source_Id";
        #endregion
        #region ************** timer statements **************
        /// <summary>
        /// Same two-key pattern as SUMMARY_SOURCE_VALUE_SQL. Rows come out in order_number order
        /// for the one state selected.
        /// </summary>
        public const string SUMMARY_TIMER_SQL = "select * from ProTesT.Timer_Summary where Test_Result_Id = {0} and State_Id = {1} order by state_id, order_number";

        /// <summary>
        /// The join matches both State_Id and Test_Result_Id, as SUMMARY_STATE_SQL does. Without
        /// the Test_Result_Id condition, a timer row could be paired with a state summary row from
        /// a different result that has the same State_Id. Rows are ordered by timer Order_Number
        /// across every state of the result.
        /// </summary>
        public const string SUMMARY_RESULT_TIMER_SQL = "select * from ProTesT.Timer_Summary a, ProTest.State_Summary b where a.State_Id = b.State_Id and a.Test_Result_Id = b.Test_Result_Id and b.Test_Result_Id = {0} order by b.Test_Result_Id, a.Order_Number";
        #endregion
        #region ************** transition statements **************
        /// <summary>
        /// Uses the same {0} result id and {1} state id as the other summary per-state queries, in
        /// order_number order.
        /// </summary>
        public const string SUMMARY_TRANSITION_SQL = "select * from ProTesT.Transition_Summary where Test_Result_Id = {0} and State_Id = {1} order by state_id, order_number";
        #endregion
        #region ************** logic_out statements **************
        /// <summary>
        /// Returns the logic output summaries of one state within one test result, in order_number
        /// order.
        /// </summary>
        public const string SUMMARY_LOGIC_OUT_SQL = "select * from ProTesT.Logic_Out_Summary where Test_Result_Id = {0} and State_Id = {1} order by State_Id, order_number";
        #endregion
        #endregion

        #region Characteristic Statements
        /// <summary>
        /// Reads the version number of the Characteristic schema. Its value can be checked against
        /// CHAR_DB_SCHEMA_VERSION and CHAR_DB_DATA_VERSION below.
        /// </summary>
        public const string CHAR_VERSION_SQL = "select version_number from Characteristic.Characteristic_Version";

        /// <summary>
        /// Joins the characteristic list to the manufacturer list on characteristic_id and keeps
        /// only list rows whose Manufacturer column equals the lowercase literal 'y'. A scalar
        /// subquery supplies Manufacturer_Name, which is NULL when no Manufacturer row has that id.
        /// Ten columns come back, sorted by that name and then by curve.
        /// </summary>
        public const string CHAR_LIST_SQL = "select a.Characteristic_ID, b.Characteristic_Curve, b.Manufacturer_Id, " +
       " (select Manufacturer_Name from characteristic.Manufacturer where Manufacturer_Id = b.Manufacturer_Id) as Manufacturer_Name, " +
       "b.Auto_Lookup_String, a.Characteristic_Type, a.Characteristic_Source, a.Exact_Or_Interpolation, a.User_Name, a.Time_Stamp from characteristic.characteristic_list a, characteristic.characteristic_manufacturer_list b where a.characteristic_id = b.characteristic_id and a.Manufacturer = 'y' order by Manufacturer_Name, b.Characteristic_Curve";

        /// <summary>
        /// Returns every manufacturer id and name pair. It has no filter or placeholder.
        /// </summary>
        public const string CHAR_MFR_SQL = "select Manufacturer_ID, Manufacturer_Name from characteristic.Manufacturer";

        /// <summary>
        /// Returns the formula ids and formula texts of one characteristic.
        /// </summary>
        public const string CHAR_FORMULA_SQL = "select Formula_ID, Formula from characteristic.Characteristic_formula where Characteristic_Id = {0}";

        /// <summary>
        /// Returns 12 variable columns for one characteristic, ordered by Variable_Id. Rows whose
        /// pre_defined column is NULL are excluded.
        /// </summary>
        public const string CHAR_FORMULA_VAR_SQL = "select Variable_Id, Variable_Name, Variable_Type, Pre_Defined, Intermediate_Formula_Id, Initial_Value, Minimum_Value, Maximum_Value, Step_Value, Variable_Units, User_Name, Time_Stamp from characteristic.Formula_Variables where characteristic_id = {0} and pre_defined IS NOT NULL order by Variable_Id";

        /// <summary>
        /// The cast to float makes the sort numeric instead of textual. For example '2', '10',
        /// '0.5' come back as 0.5, 2, 10, where a text sort would give '0.5', '10', '2'. distinct
        /// drops repeated time dial values.
        /// </summary>
        public const string CHAR_TIME_DIAL_SQL = "select distinct(variable1_value) from characteristic.Table_Based_Value where characteristic_id = {0} order by (cast(variable1_value as float))";

        /// <summary>
        /// {1} takes a variable1_value such as one returned by CHAR_TIME_DIAL_SQL. It is inserted
        /// unquoted, so any quoting must come with the formatted argument. The rows pair each
        /// variable2_value with its table_based_value and are sorted numerically by variable2_value
        /// through the float cast.
        /// </summary>
        public const string CHAR_TIME_TAP_VALUE_SQL = "select variable2_value, table_based_value from characteristic.Table_Based_Value where characteristic_id = {0} and variable1_value = {1} order by (cast(variable2_value as float))";
        #endregion

        #region Worksheet Worktable Statements
        /// <summary>
        /// Fetches the worktable row of one worksheet. It is keyed by work_sheet_Id, while its
        /// length query is keyed by Test_Id.
        /// </summary>
        public const string WS_WORKTABLE_SQL = "select * from ProTesT.WorkSheet_Worktable where work_sheet_Id = {0}";

        /// <summary>
        /// Returns work_sheet_id and then 21 unaliased length expressions, 22 columns in all. They
        /// cover seven groups of label, value and comments: two pre-characteristic groups, two
        /// post-characteristic groups, the sense parameters and two user-defined groups. Only the
        /// position identifies each length.
        /// </summary>
        public const string WS_WORKTABLE_LENGTH_SQL = "select work_sheet_id, " +
                    "length(Pre_Char_Name_Label1), " +
                    "length(Pre_Char_Name_Value1), " +
                    "length(Pre_Char_Name_Comments1), " +
                    "length(Pre_Char_Name_Label2), " +
                    "length(Pre_Char_Name_Value2), " +
                    "length(Pre_Char_Name_Comments2), " +
                    "length(Post_Char_Name_Label1), " +
                    "length(Post_Char_Name_Value1), " +
                    "length(Post_Char_Name_Comments1), " +
                    "length(Post_Char_Name_Label2), " +
                    "length(Post_Char_Name_Value2), " +
                    "length(Post_Char_Name_Comments2), " +
                    "length(Sense_Parameters_Label), " +
                    "length(Sense_Parameters_Value), " +
                    "length(Sense_Parameters_Comments), " +
                    "length(User_Defined_Label1), " +
                    "length(User_Defined_Value1), " +
                    "length(User_Defined_Comments1), " +
                    "length(User_Defined_Label2), " +
                    "length(User_Defined_Value2), " +
                    "length(User_Defined_Comments2) " +
                    "from ProTesT.WorkSheet_Worktable where Test_Id = {0}";
        #endregion

        #region Worksheet Macro Statements
        /// <summary>
        /// Fetches one worksheet macro row by Ws_Macro_Id, the first column of WS_MACRO_LENGTH_SQL.
        /// </summary>
        public const string WS_MACRO_SQL = "select * from ProTesT.Worksheet_Macro where Ws_Macro_Id = {0}";

        /// <summary>
        /// Returns Ws_Macro_Id and 41 unaliased lengths, 42 columns in all. The first 36 are
        /// amplitude, phase and frequency for each of twelve sources, followed by battery, the two
        /// DC amplitudes, action_conditions and expected_result. It has no order by, so the row
        /// order within the test is not defined.
        /// </summary>
        public const string WS_MACRO_LENGTH_SQL = "select Ws_Macro_Id, " +
                    "length(source1_amplitude), " +
                    "length(source1_phase), " +
                    "length(source1_frequency), " +
                    "length(source2_amplitude), " +
                    "length(source2_phase), " +
                    "length(source2_frequency), " +
                    "length(source3_amplitude), " +
                    "length(source3_phase), " +
                    "length(source3_frequency), " +
                    "length(source4_amplitude), " +
                    "length(source4_phase), " +
                    "length(source4_frequency), " +
                    "length(source5_amplitude), " +
                    "length(source5_phase), " +
                    "length(source5_frequency), " +
                    "length(source6_amplitude), " +
                    "length(source6_phase), " +
                    "length(source6_frequency), " +
                    "length(source7_amplitude), " +
                    "length(source7_phase), " +
                    "length(source7_frequency), " +
                    "length(source8_amplitude), " +
                    "length(source8_phase), " +
                    "length(source8_frequency), " +
                    "length(source9_amplitude), " +
                    "length(source9_phase), " +
                    "length(source9_frequency), " +
                    "length(source10_amplitude), " +
                    "length(source10_phase), " +
                    "length(source10_frequency), " +
                    "length(source11_amplitude), " +
                    "length(source11_phase), " +
                    "length(source11_frequency), " +
                    "length(source12_amplitude), " +
                    "length(source12_phase), " +
                    "length(source12_frequency), " +
                    "length(battery_amplitude), " +
                    "length(dc_source1_amplitude), " +
                    "length(dc_source2_amplitude), " +
                    "length(action_conditions), " +
                    "length(expected_result) " +
                    "from ProTesT.Worksheet_Macro where Test_Id = {0}";
        #endregion

        #region State_Simulation_Worksheet Statements
        /// <summary>
        /// Reads every column of the state simulation worksheet rows of one test.
        /// </summary>
        public const string SS_WORKSHEET_SQL = "select * from ProTesT.State_Simulation_Worksheet where Test_Id = {0}";
        #endregion

        #region State_Simulation_Worksheet_Variable Statements
        /// <summary>
        /// Returns each variable's id, its worksheet id and the length of its value, in
        /// Order_Number order for one worksheet. Each Variable_Id returned fits
        /// SS_WORKSHEET_VARIABLE_SQL.
        /// </summary>
        public const string SS_WORKSHEET_VARIABLE_LENGTH_SQL = "select Variable_Id, Work_Sheet_Id, length(value) " +
                    "from ProTesT.State_Simulation_WorkTable_Variable where Work_Sheet_Id = {0} order by Order_Number";

        /// <summary>
        /// Fetches one state simulation worktable variable by Variable_Id.
        /// </summary>
        public const string SS_WORKSHEET_VARIABLE_SQL = "select * from ProTesT.State_Simulation_Worktable_Variable where Variable_Id = {0}";
        #endregion

        #region Worksheet_Source Statements
        /// <summary>
        /// Lists the sources of one worksheet in Order_Number order, with the Frequency length at
        /// position 3. Each Source_Id returned feeds WS_SOURCE_SQL.
        /// </summary>
        public const string WS_SOURCE_LENGTH_SQL = "select Source_Id, Work_Sheet_Id, length(Frequency) " +
                    "from ProTesT.Worksheet_Source where Work_Sheet_Id = {0} order by Order_Number";

        /// <summary>
        /// Fetches one worksheet source by Source_Id.
        /// </summary>
        public const string WS_SOURCE_SQL = "select * from ProTesT.Worksheet_Source where Source_Id = {0}";
        #endregion

        #region Worksheet_State Statements
        /// <summary>
        /// Lists the worksheet's states in Order_Number order, with two unaliased lengths, Filename
        /// at position 3 and Time_Constant at position 4.
        /// </summary>
        public const string WS_STATE_LENGTH_SQL = "select State_Id, Work_Sheet_Id, length(Filename), length(Time_Constant) " +
                    "from ProTesT.Worksheet_State where Work_Sheet_Id = {0} order by Order_Number";

        /// <summary>
        /// Fetches one worksheet state by State_Id. The same id can be passed as {0} to the source
        /// value and transition length queries.
        /// </summary>
        public const string WS_STATE_SQL = "select * from ProTesT.Worksheet_State where State_Id = {0}";
        #endregion

        #region Worksheet_Source_Value Statements
        /// <summary>
        /// Unlike its siblings, this query orders by Source_Id, not Order_Number. It returns
        /// Source_Value_Id with the amplitude and phase lengths for one state.
        /// </summary>
        public const string WS_SOURCE_VALUE_LENGTH_SQL = "select Source_Value_Id, length(amplitude), length(phase) " +
                    "from ProTesT.Worksheet_Source_Value where State_Id = {0} order by Source_Id";

        /// <summary>
        /// Fetches one worksheet source value by Source_Value_Id.
        /// </summary>
        public const string WS_SOURCE_VALUE_SQL = "select * from ProTesT.Worksheet_Source_Value where Source_Value_Id = {0}";
        #endregion

        #region Worksheet_Transition Statements
        /// <summary>
        /// Lists the transitions of one worksheet state in Order_Number order, with the Delay
        /// length at position 3 and the Duration length at position 4.
        /// </summary>
        public const string WS_TRANSITION_LENGTH_SQL = "select Transition_Id, State_Id, length(Delay), length(Duration) " +
                    "from ProTesT.Worksheet_Transition where State_Id = {0} order by Order_Number";

        /// <summary>
        /// Fetches one worksheet transition by Transition_Id.
        /// </summary>
        public const string WS_TRANSITION_SQL = "select * from ProTesT.Worksheet_Transition where Transition_Id = {0}";
        #endregion

        #region Worksheet_Timer Statements
        /// <summary>
        /// Reaches the timers from a worksheet id through a three-table join: timer to state on
        /// State_Id, then state to worksheet on Work_Sheet_Id. The result has five columns, the
        /// last three being expected value and tolerance lengths. When the id matches one worksheet
        /// row, c.Test_Id is a single value and the sort reduces to timer Order_Number across all
        /// states.
        /// </summary>
        public const string WS_TIMER_LENGTH_SQL = "select a.Timer_Id, a.State_Id, length(a.Expected_Value), length(a.Plus_Tolerance), length(a.Minus_Tolerance) " +
                    "from ProTesT.Worksheet_Timer a, ProTesT.Worksheet_State b, ProTesT.State_Simulation_WorkSheet c where a.State_Id = b.State_Id and b.Work_Sheet_Id = c.Work_Sheet_Id and c.Work_Sheet_Id = {0} order by c.Test_Id, a.Order_Number";

        /// <summary>
        /// Fetches one worksheet timer by Timer_Id.
        /// </summary>
        public const string WS_TIMER_SQL = "select * from ProTesT.Worksheet_Timer where Timer_Id = {0}";
        #endregion
        #endregion

        #region database version
        /*
         *  Constants for db schema versions and schema data versions from the ProTest_05.5 release.
         *  This is used to check if the given database has been upgraded to ProTest_05.5, which
         *  concludes the F6Test to PowerTest name change and the startup database change from
         *  ProTest_04.9 to ProTest_05.0.  The database version constant is based on the 
         *  script version the database was created from.  
         *  
         *  References:
         *  1. PowerTest 05.5 Test Data Base Documentation_20100202.doc
         *  
         *  a. For the Protest.Db_Schema database script.  Doc referenced above used version numbers 36 and version date
         *      January 28, 2010.  The active script version number is available after connecting to the Db_Schema database
         *      by executing the following sql statement:
         *      
         *      select * from db_schema.db_schema_version_no
         *      
         *  b. For the Protest.Data Schema database script.  Doc referenced above used version numbers 6809, 6810, and version date
         *      January 28, 2010.  The active script version numbers are available after connecting to the Data_Schema database
         *      by executing the following sql statement:
         *      
         *      select * from data_schema.data_schema_version_no
         *      
         */


        public const int DB_SCHEMA_VERSION_37 = 37;
        /// <summary>
        /// The schema version numbers defined here jump from 39 to 42, so no constants exist for 40
        /// or 41.
        /// </summary>
        public const int DB_SCHEMA_VERSION_38 = 38;
        /// <summary>
        /// Each DB_SCHEMA_VERSION_nn constant holds the number in its own name, here 39.
        /// </summary>
        public const int DB_SCHEMA_VERSION_39 = 39;
        /// <summary>
        /// The RESULT_37_SQL, RESULT_38_SQL and RELAY_ALL_43_SQL names carry numbers that appear
        /// among these version constants.
        /// </summary>
        public const int DB_SCHEMA_VERSION_42 = 42;
        /// <summary>
        /// Holds 43, the number carried in the RELAY_ALL_43_SQL name.
        /// </summary>
        public const int DB_SCHEMA_VERSION_43 = 43;
        /// <summary>
        /// Holds 44, the highest schema version listed.
        /// </summary>
        public const int DB_SCHEMA_VERSION_44 = 44;
        /// <summary>
        /// Set to the same value as DB_SCHEMA_VERSION_44, not defined by reference to it. If a
        /// newer version constant is added, this literal has to be raised by hand to stay in step.
        /// </summary>
        public const int DB_SCHEMA_CURRENT = 44;

       #region CHARACTERISTIC
       /*
        *  CHARACTERISTIC_DATABASE_VERSION
        *  constant defining the version number of 
                    ProTesT database version (05.4.3).
        *  
       */
       public const int CHAR_DB_SCHEMA_VERSION = 1;
       /// <summary>
       /// This data version, 3, is paired with CHAR_DB_SCHEMA_VERSION, 1. Both are plain literals
       /// with no link to the value that CHAR_VERSION_SQL reads.
       /// </summary>
       public const int CHAR_DB_DATA_VERSION = 3;
       #endregion 
       #endregion

       #region Standard_Characteristic_Formula Statements
       /* OLD_STANDARD_CHAR_FORMULA
        * used to represent the formula for 
         * standard characteristics.
        */
       public const string OLD_STANDARD_CHAR_FORMULA =
           "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap))," +
           "((R*TimeDial-S)/V*(B+A/(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)^P-C)+D/" +
           "(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-C)^2+E/(MIN(if(TestUnits=\"X Tap\"," +
           "TestPointN,(TestPointN/TapValue)),MaxTap)-C)^3)+K)*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=" +
           "\"mSec\",1000,1))),\"\")";

       /* OLD_POLYNOMIAL3_FORMULA
        * used to represent the formula for 
         * polynomial3 characteristic.
        */
       public const string OLD_POLYNOMIAL3_FORMULA =
           "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)" +
           ">=MinTap)),(TimeDial*(TERM_1+(TERM_2/((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap" +
           ")^TERM_3)-TERM_4))))*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")";

       /* OLD_POLYNOMIAL4_FORMULA
        * used to represent the formula for 
         * polynomial4 characteristic.
        */
       public const string OLD_POLYNOMIAL4_FORMULA =
           "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"" +
           "&(TestPointN/TapValue)>=MinTap)),(TERM_1*TimeDial/((MIN(if(TestUnits=\"X Tap\",TestPointN," +
           "(TestPointN/TapValue)),MaxTap)^TERM_2)-TERM_3))*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\"" +
           ",1000,1))),\"\")";

       /* OLD_POLYNOMIAL5_FORMULA
        * used to represent the formula for 
         * polynomial5.
        */
       public const string OLD_POLYNOMIAL5_FORMULA =
           "if(ISBLANK(TestPointN)=0,(TERM_1*TimeDial)*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")";

       /* OLD_POLYNOMIAL6_FORMULA
        * used to represent the formula for 
         * polynomial6.
        */
       public const string OLD_POLYNOMIAL6_FORMULA =
           "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)" +
           ">=MinTap)),if(TestUnits=\"X Tap\"&TestPointN>1&TestPointN<1.5,(TERM_1/(MIN(TestPointN,MaxTap)-1))*TimeDial/24000" +
           "*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),if(TestUnits=\"X Tap\"&TestPointN>=1.5,(TERM_2" +
           "+(TERM_3/((MIN(TestPointN,MaxTap)-TERM_4)^TERM_5)))*TimeDial/24000*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=" +
           "\"mSec\",1000,1))),if(TestUnits=\"Ampl\"&(TestPointN/TapValue)>1&(TestPointN/TapValue)<1.5,(TERM_1/(MIN((TestPointN/TapValue)," +
           "MaxTap)-1))*TimeDial/24000*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),if(TestUnits=\"Ampl\"" +
           "&(TestPointN/TapValue)>=1.5,(TERM_2+(TERM_3/((MIN((TestPointN/TapValue),MaxTap)-TERM_4)^TERM_5)))*TimeDial/24000*" +
           "(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")))),\"\")";

       /* OLD_POLYNOMIAL8_FORMULA
        * used to represent the formula for 
         * polynomial8.
        */
       public const string OLD_POLYNOMIAL8_FORMULA =
           "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)" +
           ">=MinTap)),(TERM_1*TimeDial/((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)^TERM_2" +
           ")-TERM_3)/TERM_4)*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")";

       /* OLD_POLYNOMIAL9_FORMULA
        * used to represent the formula for 
         * polynomial9.
        */
       public const string OLD_POLYNOMIAL9_FORMULA =
           "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)" +
           "|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),((TERM_1*TimeDial-" +
           "TERM_2)/(((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)" +
           "^TERM_3))-TERM_4)+(TERM_5*TimeDial)-TERM_6)*(if(TimeUnits=\"Cycles\",BaseFrequency," +
           "if(TimeUnits=\"mSec\",1000,1))),\"\")";

       /* OLD_POLYNOMIAL10_FORMULA
        * used to represent the formula for 
         * polynomial10.
        */
       public const string OLD_POLYNOMIAL10_FORMULA =
           "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)" +
           ">=MinTap)),(((TERM_1*TimeDial)-TERM_2)*LN(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap" +
           ")/(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-1.0))+(TERM_3*TimeDial)-TERM_4)*" +
           "(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")";

       /* OLD_POLYNOMIAL11_FORMULA
        * used to represent the formula for 
         * polynomial11.
        */
       public const string OLD_POLYNOMIAL11_FORMULA =
           "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),(TimeDial*(TERM_1-TERM_2*LN(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)))+TERM_3)*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")";

       /* OLD_POLYNOMIAL12_FORMULA
        * used to represent the formula for 
         * polynomial12.
        */
       public const string OLD_POLYNOMIAL12_FORMULA =
           "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),(TimeDial*(TERM_1+TERM_2/(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-TERM_3)+TERM_4/((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-TERM_3)^2)+TERM_5/((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-TERM_3)^3)))*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")";

       /* OLD_POLYNOMIAL13_FORMULA
        * used to represent the formula for 
         * polynomial13.
        */
       public const string OLD_POLYNOMIAL13_FORMULA =
           "if(ISBLANK(TestPointN)=0&((TestUnits=\"X Tap\"&TestPointN>=MinTap)|(TestUnits=\"Ampl\"&(TestPointN/TapValue)>=MinTap)),TimeDial*((TERM_1+TERM_2)/(MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)-TERM_3)+TERM_4/((MIN(if(TestUnits=\"X Tap\",TestPointN,(TestPointN/TapValue)),MaxTap)^2)-TERM_3))*(if(TimeUnits=\"Cycles\",BaseFrequency,if(TimeUnits=\"mSec\",1000,1))),\"\")";

       /* STANDARD_CHAR_FORMULA
        * used to represent the formula for 
         * standard characteristics in Publisher.
        */
       public const string STANDARD_CHAR_FORMULA =
           "(R*T-S)/V*(B+A/(M^P-C)+D/(M-C)^2+ E/(M-C)^3)+K";

       /* POLYNOMIAL3_FORMULA
        * used to represent the formula for 
         * polynomial3 characteristic.
        */
       public const string POLYNOMIAL3_FORMULA =
           "T*(TERM_1+(TERM_2/((M^TERM_3)-TERM_4)))";

       /* POLYNOMIAL4_FORMULA
        * used to represent the formula for 
         * polynomial4.
        */
       public const string POLYNOMIAL4_FORMULA =
           "TERM_1*T/(M^TERM_2-TERM_3)";

       /* POLYNOMIAL5_FORMULA
        * used to represent the formula for 
         * polynomial5.
        */
       public const string POLYNOMIAL5_FORMULA =
           "TERM_1*T";

       /* POLYNOMIAL6_FORMULA
        * used to represent the formula for 
         * polynomial6.
        */
       public const string POLYNOMIAL6_FORMULA =
           "IF(M<1.5,(TERM_1/(M-1))*T/24000,(TERM_2+(TERM_3/((M-TERM_4)^TERM_5)))*T/24000)";

       /* POLYNOMIAL8_FORMULA
        * used to represent the formula for 
         * polynomial8.
        */
       public const string POLYNOMIAL8_FORMULA =
           "TERM_1*T/((M^TERM_2)-TERM_3)/TERM_4";

       /* POLYNOMIAL9_FORMULA
        * used to represent the formula for 
         * polynomial9.
        */
       public const string POLYNOMIAL9_FORMULA =
           "(TERM_1*T-TERM_2)/((M^TERM_3)-TERM_4)+(TERM_5*T)-TERM_6";

       /* POLYNOMIAL10_FORMULA
        * used to represent the formula for 
         * polynomial10.
        */
       public const string POLYNOMIAL10_FORMULA =
           "((TERM_1*T)-TERM_2)*LN(M/(M-1.0))+(TERM_3*T)-TERM_4";

       /* POLYNOMIAL11_FORMULA
        * used to represent the formula for 
         * polynomial11.
        */
       public const string POLYNOMIAL11_FORMULA =
           "T*(TERM_1-TERM_2*LN(M))+TERM_3";

       /* POLYNOMIAL12_FORMULA
        * used to represent the formula for 
         * polynomial12.
        */
       public const string POLYNOMIAL12_FORMULA =
           "T*(TERM_1+TERM_2/(M-TERM_3)+TERM_4/((M-TERM_3)^2)+TERM_5/((M-TERM_3)^3))";

       /* POLYNOMIAL13_FORMULA
        * used to represent the formula for 
         * polynomial13.
        */
       public const string POLYNOMIAL13_FORMULA =
           "T*((TERM_1+TERM_2)/(M-TERM_3)+TERM_4/((M^2)-TERM_3))";
       #endregion

       /// <summary>
       /// An upper bound of 500 on action conditions. The code here does not show whether it counts
       /// characters or entries.
       /// </summary>
       public const int MAX_ACTION_CONDITIONS = 500;
       /// <summary>
       /// A threshold of 200. It is smaller than MAX_ACTION_CONDITIONS, so any length at or below
       /// 200 also falls within the 500 limit.
       /// </summary>
       public const int LENGTH_THRESHOLD = 200;
       /// <summary>
       /// A tolerance of 0.00001 suits a test of the form Math.Abs(a - b) &lt; DOUBLE_ACCURACY.
       /// Under that test, 1.000004 and 1.0 differ by 0.000004 and count as equal, while 1.00002
       /// and 1.0 differ by 0.00002 and do not.
       /// </summary>
       public const double DOUBLE_ACCURACY = .00001;

        /// <summary>
        /// One of two mode strings, with EXTERN_REPLACE. Any comparison against them has to match
        /// this upper-case spelling exactly unless the caller compares without regard to case.
        /// </summary>
        public const string EXTERN_APPEND = "APPEND";
        /// <summary>
        /// The counterpart of EXTERN_APPEND. The two values are distinct strings, so a caller can
        /// tell the modes apart by plain string comparison.
        /// </summary>
        public const string EXTERN_REPLACE = "REPLACE";

        //*************** Plot type constants
        public const string PLOT_180_OUT_OF_PHASE = "180_Out_Of_Phase";
        /// <summary>
        /// The two plot type strings contain underscores instead of spaces, and the first one
        /// begins with digits.
        /// </summary>
        public const string PLOT_IN_PHASE = "In_Phase";
        #region Transient file constants

        /// <summary>
        /// 16 bits make 2 bytes, the same figure as SAMPLESIZE below, so one packed value of this
        /// width fills exactly one sample.
        /// </summary>
        public const int PACKEDBITS = 16;
        /// <summary>
        /// A growth step of 32. If a buffer grows by this amount, holding 33 items needs two steps,
        /// a capacity of 64.
        /// </summary>
        public const int RESIZEINCREMENT = 32;
        /// <summary>
        /// The transient file extension includes its leading dot, like FILE_EXTENSION, so it can be
        /// appended directly to a base name.
        /// </summary>
        public const string TRANS_FILE_EXT = ".clp";
        /// <summary>
        /// A sample size of 2. Read as bytes, this matches the 16 bits of PACKEDBITS, so a byte
        /// count divided by SAMPLESIZE gives the sample count: 1024 bytes give 512 samples.
        /// </summary>
        public const int SAMPLESIZE = 2;
        #endregion

    }
}
