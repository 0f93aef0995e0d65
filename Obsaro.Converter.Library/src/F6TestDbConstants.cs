/*
 * Holds the schema version thresholds, test-type names and SQL text used to read a legacy F6Test
 * database over ODBC. Most queries carry composite-format placeholders such as {0} and {1} that
 * callers fill before running them, as F6tCharacteristics does through
 * ConverterHelper.BuildFormattedString with a characteristic id. The queries are grouped by area:
 * locations and relays, relay functions and their elements, test plans and definitions,
 * per-test-type detail tables, characteristics and tag data. Every member is a compile-time
 * constant, so the class keeps no state, and changing a value means rebuilding every caller that
 * references it.
 */
using System;
using System.Linq;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Members are const and therefore implicitly static, so they are read through the type name,
    /// as in F6TestDataConverter.CheckDbVersion with MDB_SCHEMA_VERSION_3_12.
    /// </summary>
    public class F6TestDbConstants
    {
        #region Constants
        //Version Identifiers
        public const int MDB_SCHEMA_VERSION_3_12 = 82;
        /// <summary>
        /// CheckDbVersion takes the third dot-separated part of Version_No as the schema version
        /// and accepts a database only when it is at least MDB_SCHEMA_VERSION_3_12. For example, a
        /// Version_No of "x.y.83" gives 83 and passes, while "x.y.81" is rejected; this 4.0
        /// threshold is not compared there.
        /// </summary>
        public const int MDB_SCHEMA_VERSION_4_0 = 83;

        //test identifiers 
        public const string SSIMUL = "Ssimul";
        /// <summary>
        /// Being plain strings, these values are matched as exact text, so any change in spelling
        /// or case changes every match made against them.
        /// </summary>
        public const string RAMP = "Ramp";
        public const string WAVESIM = "Wavesim";
        public const string ICHAR = "IChar";
        public const string DIRECTIONAL = "Directional";
        public const string DIFFERENTIAL = "Differentail";

        /// <summary>
        /// Returns a single value; CheckDbVersion runs the same text through ExecuteScalar and
        /// expects a string with at least three dot-separated parts.
        /// </summary>
        public const string MDB_VERSION_SQL = "SELECT Version_No FROM Version_Master";

        //Main SQL statements
        public const string LOCATION_MAX_LEVEL = "SELECT * FROM Location WHERE level_number = (SELECT MAX(level_number) FROM location)";
        /// <summary>
        /// LOCATION_MAX_LEVEL above returns every location sharing the greatest level_number, or no
        /// rows on an empty table because MAX is then NULL; this query fetches a single location by
        /// its id.
        /// </summary>
        public const string LOCATION_SQL = "SELECT * FROM Location WHERE Location_Id = {0}";

        /// <summary>
        /// F6TestDataConverter.SetRelaySqlStatement returns this same unfiltered text.
        /// </summary>
        public const string RELAY_ALL_SQL = "SELECT * FROM Relay";

        /// <summary>
        /// Ordering by Relay_Setting_ID returns a relay's settings in id order rather than in
        /// whatever order the driver yields.
        /// </summary>
        public const string RELAY_SETTING_SQL = "SELECT * FROM RELAY_SETTING WHERE Relay_ID = {0} ORDER BY Relay_Setting_ID";
        /// <summary>
        /// Returns a relay's functions in their Order_Number sequence.
        /// </summary>
        public const string RELAY_FUNCTIONS_SQL = "SELECT * FROM Relay_Functions WHERE Relay_ID = {0} ORDER BY Order_Number";
        public const string RELAY_FUNCTION_SQL = "SELECT * FROM Relay_Functions WHERE Relay_Fn_ID = {0} ";
        /// <summary>
        /// Names its columns explicitly, so Function_Name, Function_Type and Relay_Type are always
        /// the first three columns.
        /// </summary>
        public const string RELAY_FUNCTION_NAME_SQL = "SELECT Function_Name,Function_Type,Relay_Type FROM Relay_Functions WHERE Relay_Fn_ID = {0}";
        /// <summary>
        /// Same as RELAY_FUNCTION_NAME_SQL with the VT and CT primary and secondary columns
        /// appended, so the first three columns keep the same positions in both queries.
        /// </summary>
        public const string RELAY_FUNCTION_VER4_SQL = "SELECT Function_Name,Function_Type,Relay_Type,VT_Primary,VT_Secondary,CT_Primary,CT_Secondary FROM Relay_Functions WHERE Relay_Fn_ID = {0}";
        /// <summary>
        /// Can return several RelayCompSetting rows for one function, and with no ORDER BY their
        /// order is not fixed; RELAY_COMP_SETTING_SQL reads the same rows sorted by Wdg_No.
        /// </summary>
        public const string DIFF_WDG_CURRENT_SQL = "SELECT NomCurrent,CTCurrentPrimary FROM RelayCompSetting WHERE Relay_Fn_ID = {0}";

        // for elements
        public const string ELEMENTS_SQL = "SELECT * FROM Elements WHERE Relay_Fn_ID = {0} ";

        // for directional function
        public const string DIRECTIONAL_DEF_SQL = "SELECT * FROM Directional_def WHERE Relay_Fn_ID = {0} ORDER BY Directional_Element";

        // for differential function
        public const string DIFFERENTIAL_FUNCTION_SQL = "SELECT * FROM Differential_Function WHERE Relay_Fn_ID = {0} ORDER BY IDiff_Type";
        /// <summary>
        /// Reads the same table as DIFF_WDG_CURRENT_SQL, but with all columns and sorted by winding
        /// number.
        /// </summary>
        public const string RELAY_COMP_SETTING_SQL = "SELECT * FROM RelayCompSetting WHERE Relay_Fn_ID = {0} ORDER BY Wdg_No";
        /// <summary>
        /// Points hang off an IDiff_ID from Differential_Function rather than a relay function id,
        /// so the argument must be an IDiff_ID.
        /// </summary>
        public const string DIFFERENTIAL_FUNCTION_POINTS_SQL = "SELECT * FROM Differential_Function_Points WHERE IDiff_ID = {0} ORDER BY Order_Number";
        public const string VECTOR_COMP_DESC_SQL = "SELECT VectorCompDesc FROM VectorComp WHERE VectorComp_ID = {0}";
        /// <summary>
        /// The IDiff_Type = 0 filter limits the result to the type-0 rows of the function.
        /// </summary>
        public const string DIFF_CHAR_TYPE_SQL = "SELECT Char_Name,Char_type FROM Differential_Function WHERE Relay_Fn_ID = {0} AND IDiff_Type = 0";

        // for zone
        public const string ZONE_SQL = "SELECT * FROM Zone WHERE Relay_Fn_ID = {0} ORDER BY Order_Number ";
        /// <summary>
        /// Keyed by a Zone_ID taken from ZONE_SQL rows, not by the relay function id.
        /// </summary>
        public const string MHO_TABLE_SQL = "SELECT * FROM MhoTable WHERE Zone_ID = {0}";
        public const string ZONE_CHAR_ELEMENTS_SQL = "SELECT * FROM Zone_Char_Elements WHERE Zone_ID = {0} ORDER BY Order_Number";
        /// <summary>
        /// IMP_TOL_SQL and ZONE_TOL_SQL differ only in the ORDER BY clause.
        /// </summary>
        public const string IMP_TOL_SQL = "SELECT Tol_Z_Neg,Tol_Z_Pos FROM Zone WHERE Zone_ID = {0} ";
        public const string ZONE_TOL_SQL = "SELECT Tol_Z_Neg,Tol_Z_Pos FROM Zone WHERE Zone_ID = {0} ORDER BY Order_Number ";

        // sv parameter
        public const string SV_PARAMETER_SQL = "SELECT * FROM SV_Output_Parameters WHERE Relay_ID = {0}";

        // Test settings function SQL statements
        public const string TP_SQL = "SELECT * FROM Test_Plan WHERE Relay_Id = {0} ORDER BY Order_number";
        /// <summary>
        /// TP_SQL, TEST_SQL and TEST_DEFINITION_SQL form the chain relay, test plan, test, test
        /// definition, each query keyed by the parent's id.
        /// </summary>
        public const string TEST_SQL = "SELECT * FROM Test WHERE Test_Plan_Id = {0} ORDER BY Order_number";
        /// <summary>
        /// {0} takes the Test_ID and {1} the status value; formatting with 12 and 1 gives WHERE
        /// Test_ID = 12 AND Test_Definition_Status = 1 ORDER BY Test_Definition_ID.
        /// ALL_TEST_DEFINITION_SQL drops both the status filter and the ordering.
        /// </summary>
        public const string TEST_DEFINITION_SQL = "SELECT * FROM Test_Definition_Main WHERE Test_ID = {0} AND Test_Definition_Status = {1} ORDER BY Test_Definition_ID";
        public const string ALL_TEST_DEFINITION_SQL = "SELECT * FROM Test_Definition_Main WHERE Test_ID = {0}";

        // SSIMUL function SQL statements
        public const string SSIMUL_MAIN_SQL = "SELECT * FROM Ssimul_Main WHERE Test_Definition_ID = {0} ORDER BY SSimul_ID";
        /// <summary>
        /// The Ssimul chain runs from Ssimul_Main by definition id to Ssimul_Detail by SSimul_ID,
        /// then to Ssimul_Detail_Source by SSimul_State_ID.
        /// </summary>
        public const string SSIMUL_DETAIL_SQL = "SELECT * FROM Ssimul_Detail WHERE SSimul_ID = {0} ORDER BY SSimul_State_ID";
        /// <summary>
        /// Sorting by state and then Source_Id keeps the sources of each state in source order.
        /// </summary>
        public const string SSIMUL_SOURCE_SQL = "SELECT * FROM Ssimul_Detail_Source WHERE SSimul_State_ID = {0} ORDER BY SSimul_State_ID,Source_Id";
        public const string SSIMUL_MEASUREMENT_SQL = "SELECT * FROM Ssimul_Measurement_View WHERE Test_Definition_ID = {0}";
        /// <summary>
        /// Joins main and detail through the WHERE clause and returns one scalar, the highest
        /// State_No across all simulations of the definition, or NULL when there are none.
        /// </summary>
        public const string SSIMUL_MAX_STATE_SQL = "SELECT MAX(State_No) FROM Ssimul_Main,Ssimul_Detail WHERE Ssimul_Main.SSimul_ID = Ssimul_Detail.SSimul_ID AND Test_Definition_ID = {0}";

        // Ramp function SQL statements
        public const string RAMP_MAIN_SQL = "SELECT * FROM Ramp_Main WHERE Test_Definition_ID = {0} ORDER BY Ramp_Main_ID";
        /// <summary>
        /// The Ramp chain runs from Ramp_Main by definition id to Ramp_Details by main id, and then
        /// to Ramp_Analog and Ramp_Results by detail id.
        /// </summary>
        public const string RAMP_DETAIL_SQL = "SELECT * FROM Ramp_Details WHERE Ramp_Main_ID = {0} ORDER BY Ramp_Detail_ID";
        public const string RAMP_SOURCE_SQL = "SELECT * FROM Ramp_Analog WHERE Ramp_Detail_ID = {0} ORDER BY SourceTerminal";
        public const string RAMP_RESULT_SQL = "SELECT * FROM Ramp_Results WHERE Ramp_Detail_ID = {0}";
        public const string RAMP_MAIN_ID_SQL = "SELECT RAMP_MAIN_ID FROM Ramp_Main WHERE Test_Definition_ID = {0}";

        //worksheet
        public const string NOTEBOOK_SQL = "SELECT * FROM Notebook WHERE R_T_Id = {0} AND R_T_Type = {1}";
        public const string NOTEBOOK_FILE_SQL = "SELECT * FROM NoteBook_File WHERE Notebook_ID = {0}";

        //LP GP
        public const string DIGITAL_OUTPUT_SQL = "SELECT * FROM Test_Digital_Outputs WHERE Test_Definition_ID = {0} AND Digital_Stat > 0 ORDER BY Digital_Index";
        /// <summary>
        /// The text puts no quotes around {1}, so a Signal_Name argument must carry its own quoting
        /// to form valid SQL.
        /// </summary>
        public const string DO_LP_NO_SQL = "SELECT F6_Output_No FROM Digital_Outputs_Connections WHERE  Relay_ID = {0} AND Signal_Name = {1}";
        public const string DO_LP_NAME_SQL = "SELECT Signal_Name FROM Digital_Outputs_Connections WHERE Relay_ID = {0} AND  TrNo = {1}";
        /// <summary>
        /// Takes three values in order: relay id, Goose_ID and the InputOutputFlag value.
        /// </summary>
        public const string GOOSE_GP_NAME_SQL = "SELECT Signal_Name FROM Goose_Subscriptions WHERE Relay_ID = {0} AND Goose_ID = {1} AND InputOutputFlag = {2}";

        //generic function
        public const string GENERIC_FUNCTION_SQL = "SELECT * FROM Generic_Functions WHERE Relay_ID = {0} AND Relay_Fn_ID = {1} ";

        //WORKSHEET
        public const string WORKSHEET_SQL = "SELECT * FROM Worksheet WHERE Test_Definition_ID = {0}";        
        /// <summary>
        /// Same as WORKSHEET_SQL with an extra Ws_Level filter filled from {1}.
        /// </summary>
        public const string WORKSHEET_LEVEL_SQL = "SELECT * FROM Worksheet WHERE Test_Definition_ID = {0} AND Ws_Level ={1} ";

        // Test Elements
        public const string TEST_ELEMENTS_SQL = "SELECT DISTINCT Relay_Functions.Relay_ID ,Test_Elements.Relay_Fn_ID,Element_Id,Fault_Type,Function_Type,Function_Name " +
                                           "FROM Test_Elements,Relay_Functions WHERE Relay_Functions.Relay_Fn_ID = Test_Elements.Relay_Fn_ID AND Test_Definition_ID = {0}";

        // Tag Data
        public const string MANUFACTURER_NAME_SQL = "SELECT Manufacturer_Name FROM Manufacturer WHERE Mfcr_Id = {0}";
        public const string MODEL_NUMBER_SQL = "SELECT Model_Number FROM Model WHERE Model_ID = {0}";
        /// <summary>
        /// {0} appears twice and both places receive the same relay id. The subquery picks that
        /// relay's largest Relay_Firmware_ID, so only its latest firmware row is returned.
        /// </summary>
        public const string RELAY_FIRMWARE_SQL = "SELECT Firmware_No,Firmware_Changed FROM Relay_Firmware WHERE Relay_ID = {0} AND " +
                                                 "Relay_Firmware_ID = (SELECT MAX(Relay_Firmware_ID) FROM Relay_Firmware WHERE Relay_ID = {0})";
        public const string HARDWARE_SQL = "SELECT * FROM F6XHardware WHERE F6XHardware_Id = {0}";
        public const string TYPE_OF_SIM_SQL = "SELECT Type_Of_Simulation FROM Wavesim_Test_Config WHERE Test_Definition_ID = {0}";
        /// <summary>
        /// The only query here with no placeholder; it matches the fixed parameter name text
        /// exactly, including the ampersand and spaces.
        /// </summary>
        public const string PHASE_NAME_SQL = "SELECT Parameter_Value FROM Test_Defaults WHERE Parameter_Name ='Phase Rotation & Names'";
        public const string STATION_NAME_SQL = "SELECT Station_Name FROM Station_Names WHERE Station_Id = {0}";
        public const string APPARATUS_TYPE_SQL = "SELECT Apparatus_Name FROM Apparatus_Type WHERE Apparatus_Id = {0}";
        public const string TEST_LT_DATE_SQL = "SELECT Last_Tested FROM Test WHERE Test_Id = {0}";

        //WAVESIM FUNCTIONS
        public const string WAVESIM_MAIN_SQL = "SELECT * FROM Wavesim_Test_Config WHERE Test_Definition_ID = {0} ORDER BY Wavesim_Test_Config_Id";
        /// <summary>
        /// Sorted by Wavesim_Test_Config_Id, the same key as WAVESIM_MAIN_SQL.
        /// </summary>
        public const string WAVESIM_TEST_MAIN_SQL = "SELECT * FROM Wavesim_Test_Main WHERE Test_Definition_ID = {0} ORDER BY Wavesim_Test_Config_Id";
        public const string PSB1_PARAMETERS_SQL = "SELECT * FROM PSB1_Parameters WHERE Test_Definition_ID = {0} ORDER BY PSB1_Parameter_Id";
        public const string PSB2_PARAMETERS_SQL = "SELECT * FROM PSB2_Parameters WHERE Test_Definition_ID = {0} ORDER BY PSB2_Parameter_Id";
        public const string TGF_CONFIG_SQL = "SELECT * FROM TGF_Test_Config WHERE Test_Definition_ID = {0} ORDER BY TGF_Test_Config_Id";
        // the Test_Definition_Tested_Faults table is joined in this query in order to get the FaultType.
        public const string TGF_PARAMETERS_SQL = "SELECT * FROM TGF_Parameters,Test_Definition_Tested_Faults WHERE TGF_Parameters.Test_Definition_Id = Test_Definition_Tested_Faults.Test_Definition_Id AND TGF_Parameters.Test_Definition_Id = {0} ORDER BY TGF_Parameter_Id";
        public const string WAVESIM_MEASUREMENT_SQL = "SELECT * FROM PSB_Measurement WHERE Test_Definition_ID = {0} ORDER BY PSB_Measurement_ID "; // get result
        public const string WAVESIM_ACTUAL_SQL = "SELECT * FROM PSB_Actual WHERE Test_Definition_ID = {0} ORDER BY PSB_Actual_ID "; // get reason for skipping

        //CURRENT & VOLTAGE
        public const string SOURCE_SQL = "SELECT * FROM Sources WHERE Test_Definition_ID = {0}";

        // merging unit
        public const string USED_SV_SET_SQL = "SELECT * FROM Test_Merging_Unit WHERE Test_Definition_ID = {0}";

        // test binaries External I/O (Resource Sample Test)
        public const string EXTERN_SQL = "SELECT * FROM Extern WHERE Test_Definition_ID = {0}";

        //CHARACTERISTICS
        // get characteristics from Characteristics table, does not tell you id of the equation used if it's formula 
        public const string CHARACTERISTICS_SQL = "SELECT * FROM Characteristics ORDER BY Char_ID ";       

        // get the characteristics from the characteristics table
        public const string CHARACTERISTIC_SQL = "SELECT * FROM Characteristics WHERE Char_ID = {0} ";

        // get the characteristics name
        public const string CHARACTERISTIC_NAME_SQL = "SELECT Mfcr_Id,Char_Name,Char_des FROM Characteristics WHERE Char_ID = {0}";   
            
        // to get the time overcurrent equation func type(CO) equation ID and equation name, equation type(FORMULA or CO)
        public const string ALL_EQUATION_SQL = "SELECT * FROM Equation Equation_ID"; 
        
        // to get the time overcurrent equation if the equation id and functoin type are available
        public const string EQUATION_SQL = "SELECT * FROM Equation WHERE Equation_ID = {0} AND Function_Type = {1}";
        
        // to get the constant data from the constants table
        public const string CONSTANT_SQL = "SELECT * FROM Constants WHERE Char_Id = {0} ORDER BY Constant_ID";
       
        // to get the time overcurrent characteristic equation
        public const string TIME_DIAL_SQL = "SELECT * FROM Time_Dial WHERE  Char_Id = {0} ORDER BY Time_Dial,I_V_F_Value";
        
        // to get the differential characteristics from the characteristics table using the characteristics id
        public const string DIFF_CHAR_SQL = "SELECT * FROM DiffChar WHERE Char_ID = {0} ORDER BY Sl_No";

        // test characteristics
        // test common charactersitics to get iMinPickup and diffSlope
        public const string TEST_COMMON_CHRA_SQL = "SELECT * FROM Test_Common_Char WHERE Test_Definition_ID = {0} ORDER BY Test_Definition_ID";//only 1 row

        public const string TEST_ICHRA_SQL = "SELECT * FROM IChar WHERE Test_Definition_ID = {0} ";
        public const string TEST_GRAPH_SCALE_SQL = "SELECT * FROM GraphScale WHERE Test_Definition_ID = {0} ";

        // to get the fault type and element type from the relay functions,elements and ivf elements
        public const string TEST_IVF_ELEMENTS_SQL = "SELECT Elements.Fault_Type,Elements.Element_Type,Relay_Functions.Function_Type " + 
              "FROM IVF_Elements,Elements,Relay_Functions WHERE Test_Definition_ID = {0} AND Elements.Element_ID = IVF_Elements.Elements_Diff_ID AND Elements.Relay_Fn_ID = Relay_Functions.Relay_Fn_ID ";
        public const string TEST_TESTED_FAULTS_SQL = "SELECT * FROM Test_Definition_Tested_Faults WHERE Test_Definition_Id = {0} ";
        public const string TEST_IVF_COMMON_CHAR_SQL = "SELECT * FROM IVF_Common_Char WHERE Test_Definition_Id = {0} ";
        
        // constant voltage test settings
        public const string VF_CHAR_SQL = "SELECT * FROM VF_Char WHERE Test_Definition_Id = {0} ";
        public const string VF_TEST_METHODS_SQL = "SELECT * FROM VfTestMethods WHERE Test_Definition_Id = {0} ";

        // Differential Test Settings
        public const string DIFFERENTIAL_CHRA_SQL = "SELECT * FROM Differential_Char WHERE Test_Definition_ID = {0} "; 
        /// <summary>
        /// Neither of these point queries has ORDER BY, so row order is whatever the driver
        /// returns.
        /// </summary>
        public const string DIFFERENTIAL_CHRA_TEST_POINTS_SQL = "SELECT * FROM Differential_Char_Test_Points WHERE Test_Definition_ID = {0} ";  
        public const string DIFFERENTIAL_TIME_TEST_POINTS_SQL = "SELECT * FROM Differential_Time_Test_Points WHERE Test_Definition_ID = {0} "; 

        // to get the relay functions using the elementds diff id
        public const string DIFF_ELEMENT_SQL = "SELECT IDiff_Type FROM Diff_Element,Differential_Function WHERE Diff_Element.Elements_Diff_ID = Differential_Function.IDiff_ID AND Test_Definition_ID = {0} ";

        // For Impedance Characteristic
        // to get the fault type and element type from the relay functions,elements and ztc elements
        public const string ZTC_ELEMENTS_SQL = "SELECT Zone.Zone_Name,Zone.Fault_Type,Relay_Functions.Function_Type " +
                                  "FROM ZTC_Elements,Zone,Relay_Functions WHERE Test_Definition_ID = {0} AND ZTC_Elements.Zone_ID = Zone.Zone_ID AND Zone.Relay_Fn_ID = Relay_Functions.Relay_Fn_ID ";

        // zTC Characteristic
        public const string ZTC_MAIN_SQL = "SELECT *  FROM ZTC_Main WHERE Test_Definition_ID = {0} "; 
        public const string ZTC_TEST_MAIN_SQL = "SELECT *  FROM ZTC_Test_Main WHERE Test_Definition_ID = {0} "; 
        public const string ZTC_VOLT_CURR_SQL = "SELECT *  FROM ZTC_Volt_Curr WHERE Test_Definition_ID = {0} ";  
        public const string ZTC_SOURCEZ_SQL = "SELECT *  FROM ZTC_SourceZ WHERE Test_Definition_ID = {0} "; 
        public const string ZCHAR_ELEMENTS_SQL = "SELECT *  FROM ZChar_Elements WHERE Test_Definition_ID = {0} ";  
        /// <summary>
        /// Radial and user points are keyed by ZChar_Elem_ID from ZChar_Elements, not by the
        /// definition id.
        /// </summary>
        public const string ZCHAR_RADIAL_POINT_SQL = "SELECT *  FROM ZChar_Radial_Point WHERE ZChar_Elem_ID = {0} "; 
        public const string ZCHAR_USER_POINT_SQL = "SELECT *  FROM ZChar_User_Point WHERE ZChar_Elem_ID = {0} ";

        /// <summary>
        /// Test points come back in ZChar_TP_ID order for one characteristic element.
        /// </summary>
        public const string ZCHAR_TEST_POINTS_SQL = "SELECT *  FROM ZChar_Test_Points WHERE ZChar_Elem_ID = {0} ORDER BY ZChar_TP_ID "; 
        public const string ZTIME_TEST_POINTS_SQL = "SELECT *  FROM Ztime_Test_Points WHERE Test_Definition_ID = {0} ORDER BY ZT_TP_ID  "; 
        public const string ZMTA_TEST_LINES_SQL = "SELECT *  FROM ZMTA_Test_Lines WHERE Test_Definition_ID = {0} ";  
        public const string DIRECTIONAL_FAULT_CLAC_SQL = "SELECT *  FROM Directional_FaultCalc WHERE Test_Definition_ID = {0} ";
        public const string DIRECTIONAL_TEST_VALUES_SQL = "SELECT *  FROM Directional_TestValues WHERE Test_Definition_ID = {0} ";
        public const string DIRECTIONAL_TEST_ELEMENT_SQL = "SELECT *  FROM Directional_Test_Element WHERE Test_Definition_ID = {0} ";
        public const string DIRECTIONAL_TEST_ELEMENT_VALUES_SQL = "SELECT *  FROM Directional_Test_Element_Values WHERE Test_Definition_ID = {0} ";

        // relay setting
        public const string RELAY_SETTING_MAX_GROUPS_SQL = "SELECT MAX(GROUP_NUMBER) FROM RELAY_SETTING WHERE Relay_ID = {0} ";
        #endregion
    }
}
