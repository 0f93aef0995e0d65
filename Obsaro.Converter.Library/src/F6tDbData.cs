/*
 * Shared base for the row wrappers, with helpers that translate numeric codes from the source
 * database into the target model's enums and display strings, plus a few database lookups. Most
 * helpers are pure switch tables with a fallback default, so an unknown code never throws but maps
 * to a default value. GetManufacturerName and GetCharacteristicName build a SQL string, run it
 * through OdbcDb.ExecuteDataSet and read the first row of the first table, leaving empty values
 * when nothing matches. GetKeywordNames splits a formula into identifiers, using IsOperator to
 * find token boundaries.
 */
using System;
using System.Data;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;
using Obsaro.Util;
namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Derived classes read columns with the inherited ReadRow helpers and pass the raw values
    /// through these protected converters.
    /// </summary>
    public abstract class F6tDbData : CommonBaseData
    {
        public F6tDbData()
        {
        }

        /// <summary>
        /// Maps a sense-condition code to its transition text. Codes 1 to 12 and 101 to 112 give
        /// the same text, so the offset of 100 is ignored; for example, both 3 and 103 give
        /// "O-&gt;C-&gt;O". Any other value, including 0, falls back to "O-&gt;C".
        /// </summary>
        protected string GetSenseCondition(int senseCondition)
        {
            string condition;
            switch (senseCondition)
            {
                case 1: //Contacts
                case 101:
                    condition = "O->C";
                    break;
                case 2:
                case 102:
                    condition = "C->O";
                    break;
                case 3:
                case 103:
                    condition = "O->C->O";
                    break;
                case 4:
                case 104:
                    condition = "C->O->C";
                    break;
                // Codes 5 to 8 give the plain OFF/ON forms, and codes 9 to 12 give the same forms
                // prefixed with "15V".
                case 5:
                case 105:
                    condition = "OFF->ON";
                    break;
                case 6:
                case 106:
                    condition = "ON->OFF";
                    break;
                case 7:
                case 107:
                    condition = "OFF->ON->OFF";
                    break;
                case 8:
                case 108:
                    condition = "ON->OFF->ON";
                    break;
                case 9:
                case 109:
                    condition = "15V OFF->ON";
                    break;
                case 10:
                case 110:
                    condition = "15V ON->OFF";
                    break;
                case 11:
                case 111:
                    condition = "15V OFF->ON->OFF";
                    break;
                case 12:
                case 112:
                    condition = "15V ON->OFF->ON";
                    break;
                default:
                    condition = "O->C";
                    break;
            }
            return condition;
        }
        /// <summary>
        /// Ramp variant that keeps only the first transition of each three-step condition: 3 maps
        /// like 1 to "O-&gt;C", 4 like 2 to "C-&gt;O", 7 like 5 to "OFF-&gt;ON", 11 like 9 to "15V
        /// OFF-&gt;ON", and so on. It has the same 101 to 112 aliasing and the same "O-&gt;C"
        /// default, and because it takes a byte, only 0 to 255 can reach it.
        /// </summary>
        protected string GetSenseConditionRamp(byte senseCondition)
        {
            string condition;
            switch (senseCondition)
            {
                case 1: //Contacts
                case 3:
                case 101:
                case 103:
                    condition = "O->C"; 
                    break;
                case 2: 
                case 4:
                case 102:
                case 104:
                    condition = "C->O"; 
                    break;
                case 5:
                case 7:
                case 105:
                case 107:
                    condition = "OFF->ON"; 
                    break;
                case 6: 
                case 8:
                case 106:
                case 108:
                    condition = "ON->OFF"; 
                    break;
                case 9:
                case 11:
                case 109:
                case 111:
                    condition = condition = "15V OFF->ON"; 
                    break;
                case 10:
                case 12:
                case 110:
                case 112:
                    condition = "15V ON->OFF"; 
                    break;
                default:
                    condition = "O->C"; 
                    break;
            }
            return condition;
        }
        /// <summary>
        /// Builds an input or output label by appending a 1-based number to wiredName or gooseName,
        /// chosen by the numeric range of triggerIndex. Traced: "5" gives wiredName+"5", "0" gives
        /// wiredName+"1", "150" gives wiredName+"50", "1200" gives gooseName+"200" and "6000" gives
        /// gooseName+"1000". A null or empty index, or any value above 7000, gives wiredName+"1".
        /// </summary>
        protected string GetLIOrLOName(string triggerIndex, string wiredName, string gooseName, bool bIsF6TesTVer4)
        {
            string strIndex = "";
            // Upper bound of the first goose range and base of the second one. With bIsF6TesTVer4
            // set, "2500" falls in the first range and becomes gooseName+"1500"; without it,
            // "2500" falls in the second range and becomes gooseName+"500".
            int gooseStartIndex = bIsF6TesTVer4 ? 3000 : 2000;
            
            if (!string.IsNullOrEmpty(triggerIndex))
            {
                try
                {
                    // Values up to 100, negatives included, take the lower else branch, where only
                    // 0 is raised to 1; for example, "-3" gives wiredName+"-3".
                    if (Convert.ToInt32(triggerIndex) > 100)
                    {
                        //USER DEFINED 101-1000
                        if (Convert.ToInt32(triggerIndex) > 100 && Convert.ToInt32(triggerIndex) <= 1000)
                            strIndex = wiredName + (Convert.ToInt32(triggerIndex) - 100).ToString();
                        else if (Convert.ToInt32(triggerIndex) > 1000 && Convert.ToInt32(triggerIndex) <= gooseStartIndex)
                            strIndex = gooseName + (Convert.ToInt32(triggerIndex) - 1000).ToString();
                        else if (Convert.ToInt32(triggerIndex) > gooseStartIndex && Convert.ToInt32(triggerIndex) <= 5000)
                            strIndex = gooseName + (Convert.ToInt32(triggerIndex) - gooseStartIndex).ToString();
                        // GOOSE SV 5001-7000
                        else if (Convert.ToInt32(triggerIndex) > 5000 && Convert.ToInt32(triggerIndex) <= 7000)
                            strIndex = gooseName + (Convert.ToInt32(triggerIndex) - 5000).ToString();
                        else
                            strIndex = wiredName + "1";
                    }
                    else
                        strIndex = wiredName + (Convert.ToInt32(triggerIndex) == 0 ? 1 : Convert.ToInt32(triggerIndex)).ToString();
                }
                catch
                {
                    // Convert.ToInt32 throws on non-numeric text or text outside the int range,
                    // and any such failure ends here with the default label wiredName+"1".
                    strIndex = wiredName + "1";
                }
            }
            else
                strIndex = wiredName + "1";

            return strIndex;
        }
        /// <summary>
        /// Maps an actual-result code to an EResultOperation. Only the listed negative sentinel
        /// codes select a specific mechanism; every other value, including any ordinary
        /// non-negative number, maps to CONTACTS.
        /// </summary>
        protected EResultOperation ConvertActualResult(int value)
        {
            EResultOperation eResult = EResultOperation.None;
            switch (value)
            {
                case -999999:   //F6t_NotAvailable    
                case -999:      //F6t_BlankField
                case -405:      //F6t_TestMechanism_Unknown     
                    eResult = EResultOperation.None;
                    break;
                case -1011:     //F6t_TestMechanism_None        
                    eResult = EResultOperation.None;
                    break;
                case -1010:     //F6t_TestMechanism_TimedReset  
                case -1009:     //F6t_TestMechanism_TimedBD     
                    eResult = EResultOperation.TIMED;
                    break;
                case -1008:     //F6t_TestMechanism_LessSensing 
                    eResult = EResultOperation.LESS_OP;
                    break;
                case -1007:
                    eResult = EResultOperation.CONTACTS;
                    break;
                case -1006:
                    eResult = EResultOperation.OPEN;
                    break;
                case -1005:     //F6t_TestMechanism_15V        
                    // No value is assigned here, so -1005 returns the initial None.
                    break;
                case -1004:     //F6t_TestMechanism_GooseOnly  
                case -1003:     //F6t_TestMechanism_ActiveHigh
                    eResult = EResultOperation.LESS_OP;
                    break;
                case -1002:     //F6t_TestMechanism_NotInstantaneous    
                case -1001:     //F6t_TestMechanism_NotReset           
                case -1000:     //F6t_TestMechanism_ActiveLow
                    eResult = EResultOperation.MANUAL   ;
                    break;
                default:
                    eResult = EResultOperation.CONTACTS;
                    break;
            }
            return eResult;
        }
        /// <summary>
        /// Second mapping of the same sentinel codes with a finer split than ConvertActualResult:
        /// -1011 gives UsrDef10, -1008 gives OPERATED, -1005 to -1001 give the GOOSE variants, and
        /// only -1000 gives MANUAL. Blank, unavailable and unknown codes give None, and all other
        /// values again default to CONTACTS.
        /// </summary>
        protected EResultOperation GetActualResultOperation(int value)
        {
            EResultOperation eOperation = EResultOperation.None;
            switch (value)
            {
                case -999999:
                case -999:
                case -405:
                    eOperation = EResultOperation.None;
                    break;
                case -1011:
                    eOperation = EResultOperation.UsrDef10;
                    break;
                case -1010:
                case -1009:
                    eOperation = EResultOperation.TIMED;
                    break;
                case -1008:
                    eOperation = EResultOperation.OPERATED;
                    break;
                case -1007:
                    eOperation = EResultOperation.CONTACTS;
                    break;
                case -1006:
                    eOperation = EResultOperation.OPEN;
                    break;
                case -1005:
                    eOperation = EResultOperation.GOOSE_RT;
                    break;
                case -1004:
                case -1003:
                    eOperation = EResultOperation.GOOSE_DROPOUT;
                    break;
                case -1002:
                    eOperation = EResultOperation.GOOSE_PICKUP;
                    break;
                case -1001:
                    eOperation = EResultOperation.GOOSE_ONLY;
                    break;
                case -1000:
                    eOperation = EResultOperation.MANUAL;
                    break;
                default:
                    eOperation = EResultOperation.CONTACTS;
                    break;
            }
            return eOperation;
        }
        /// <summary>
        /// The blank, unavailable and unknown sentinels give Pickup, -1007 gives OpenSensing and
        /// -1006 gives CloseSensing. Every other value, including any real measurement, gives Trip.
        /// </summary>
        protected EResultExpected ConvertExpectedResult(int value)
        {
            EResultExpected eResult = EResultExpected.Pickup;
            switch (value)
            {
                case -999999:   //F6t_NotAvailable    
                case -999:      //F6t_BlankField
                case -405:      //F6t_TestMechanism_Unknown     
                    eResult = EResultExpected.Pickup;
                    break;
                case -1007:
                    eResult = EResultExpected.OpenSensing;
                    break;  
                case -1006:
                    eResult = EResultExpected.CloseSensing;
                    break;
                default:
                    eResult = EResultExpected.Trip;
                    break;
            }
            return eResult;
        }
        /// <summary>
        /// Returns 0 for a tolerance that holds one of the listed sentinel codes and returns every
        /// other value unchanged. Convert.ToInt32 rounds to the nearest integer first, so -999.4 is
        /// treated as the blank code and becomes 0, while 0.5 rounds to 0 but is still returned as
        /// 0.5. NaN, or a value outside the int range, makes Convert.ToInt32 throw.
        /// </summary>
        protected double ConvertTolerance(double value)
        {
            double dResult = value;
            int iCheckValue = Convert.ToInt32(value);
            switch (iCheckValue)
            {
                case -999999:   //F6t_NotAvailable    
                case -999:      //F6t_BlankField
                case -405:      //F6t_TestMechanism_Unknown     
                case -1007:
                case -1006:
                    dResult = 0;
                    break;
            }
            return dResult;
        }
        /// <summary>
        /// Classifies a sense-condition text by exact, case-sensitive match. The OFF/ON and 15V
        /// forms give "AC VOLTS", and the contact forms give "CONTACTS". Any text not listed, such
        /// as "C-&gt;O-&gt;C" from GetSenseCondition, or a null value, reaches the default and is
        /// also "CONTACTS".
        /// </summary>
        protected string GetInputType(string senseCond)
        {
            switch (senseCond)
            {
                case "O->C":
                case "C->O":
                case "O->C-O":
                case "O->C->O":
                    return "CONTACTS";
                case "OFF->ON":
                case "ON->OFF":
                case "OFF->ON->OFF":
                case "ON->OFF->ON":
                case "15V OFF->ON":
                case "15V ON->OFF":
                case "15V OFF->ON->OFF":
                case "15V ON->OFF->ON":
                    return "AC VOLTS";
                default:
                    return "CONTACTS";
            }
        }
        /// <summary>
        /// True for the nine characters - + * / &lt; &gt; = , and ^. Parentheses are not counted
        /// here; GetKeywordNames tests them separately.
        /// </summary>
        private bool IsOperator(char fromulaOperator)
        {
            if ((((((((fromulaOperator == '-') || (fromulaOperator == '+')) || (fromulaOperator == '*')) 
                || (fromulaOperator == '/')) || (fromulaOperator == '<')) || (fromulaOperator == '>')) 
                || (fromulaOperator == '=')) || (fromulaOperator == ',') || (fromulaOperator == '^'))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Collects identifiers from a formula. Characters build up in pendingToken until an
        /// operator or parenthesis ends it, and the token is kept only if it is not numeric and not
        /// followed by "(". Traced: "SQRT(X)" yields "X", because "SQRT" is dropped at "(" and
        /// overwritten. The array is as long as the formula, so unused slots stay null, and an
        /// empty formula gives an empty array. Spaces are not delimiters and become part of tokens.
        /// </summary>
        protected string[] GetKeywordNames(string formula)
        {
            int i = 0, index = 0;
            string[] strKeywordNames = new string[formula.Length];
            string currentChar = string.Empty;
            string pendingToken = string.Empty;
            i = 0;
            for (; i < formula.Length; i++)
            {
                currentChar = formula.Substring(i, 1);
                if ((IsOperator(Convert.ToChar(currentChar)) || currentChar == "(") || currentChar == ")")
                {
                    if (pendingToken != string.Empty)
                    {
                        // A token ended by "(" is treated as a function name and discarded, as is
                        // a numeric token; neither advances index.
                        if ((currentChar != "(") && !pendingToken.IsInvariantNumeric() && pendingToken.Substring(0, 1) != string.Empty)
                        {
                            strKeywordNames[index] = pendingToken;
                            index++;
                            pendingToken = string.Empty;
                        }
                        else
                            pendingToken = string.Empty;
                    }
                }
                else
                    pendingToken += currentChar;

                // Stores the partial token in the current slot after every character, so the last
                // token is kept even without a trailing operator. A discarded token's text stays
                // in its slot until a later token overwrites it; "A*2" therefore yields "A" and
                // "2", while "A*2+B" yields "A" and "B".
                if (pendingToken != string.Empty)
                    strKeywordNames[index] = pendingToken;
            }

            return strKeywordNames;
        }
        /// <summary>
        /// Returns true only for source indexes 4 to 9, each combined with the listed test types;
        /// any other srcIndex gives false. For example, srcIndex 7 is true for every test type
        /// except Directional and DiffChar.
        /// </summary>
        protected bool InstIs6300(byte srcIndex, EF6tTestType testType)
        {
            bool bSts = false;
            switch (srcIndex)
            {
                case 4:
                    bSts = (testType == EF6tTestType.Wavesim);
                    break;
                case 5:
                    bSts = (testType == EF6tTestType.Wavesim || testType == EF6tTestType.Directional);
                    break;
                case 6:
                    bSts = (testType == EF6tTestType.Directional);
                    break;
                case 7:
                    bSts = (testType != EF6tTestType.Directional && testType != EF6tTestType.DiffChar);
                    break;
                case 8:
                    bSts = (testType != EF6tTestType.Directional && testType != EF6tTestType.Wavesim);
                    break;
                case 9:
                    bSts = (testType == EF6tTestType.DiffChar);
                    break;
            }
            return bSts;
        }
        /// <summary>
        /// Looks up the manufacturer name for the given id and returns an empty string when no row
        /// matches. A failing query's ObsaroException is thrown on to the caller.
        /// </summary>
        protected string GetManufacturerName(int MfcrId, OdbcDb odbcDb)
        {
            string mfrName = string.Empty;
            DataSet dataSet = null;
            try
            {
                string strSql = ConverterHelper.BuildFormattedString("SELECT Manufacturer_Name FROM Manufacturer WHERE Mfcr_Id = {0}",
                    MfcrId);
                dataSet = odbcDb.ExecuteDataSet(strSql);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                // Only column 0 of the first row is read; further matches are ignored.
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    mfrName = ReadRowString(dataTable.Rows[0], 0);
                }
            }
            return mfrName;
        }
        /// <summary>
        /// Bytes 2 to 7 map to specific characteristics, and any other value, including 0 and 1,
        /// gives Harmonic, so Harmonic doubles as the fallback.
        /// </summary>
        protected ECharacteristic GetFunctionType(byte funType)
        {
            switch (funType)
            {
                case 2:
                    return ECharacteristic.Harmonic;
                case 3:
                    return ECharacteristic.Percentage;
                case 4:
                    return ECharacteristic.TimeDial;
                case 5:
                    return ECharacteristic.Ramp;
                case 6:
                    return ECharacteristic.TOC_Type;
                case 7:
                    return ECharacteristic.Constant;
                default:
                    return ECharacteristic.Harmonic;
            }
        }
        /// <summary>
        /// Fault Type convertion from F6tester to F6
        /// </summary>
        /// <param name="faultType">faulttype</param>
        /// <param name="eTestType">test data type</param>
        /// <param name="eFunctionType">function type</param>
        /// <returns>test data fault type in F6</returns>
        protected EFaultType GetTestFaultType(int faultType, EF6tTestType eTestType, EFunctionType eFunctionType)
        {
            // DiffChar and DiffTime are passed to F6tHelper.GetDiffCharFaultType, and VFChar
            // depends on the function type. Every other test type uses the table in the default
            // branch.
            switch (eTestType)
            {
                case EF6tTestType.DiffChar:
                case EF6tTestType.DiffTime:
                    return F6tHelper.GetDiffCharFaultType(faultType);
                case EF6tTestType.VFChar:
                    {
                        if (eFunctionType == EFunctionType.Harmonic)         //Harmonic Restraint
                        {
                            return EFaultType.None;
                        }
                        else if (eFunctionType == EFunctionType.NonTripSV)   //Non-Trip Test
                        {
                            switch (faultType)
                            {
                                case 0:
                                    return EFaultType.Diff_Pickup;
                                case 3:
                                    return EFaultType.Diff_KneeSlope;
                                default:
                                    return EFaultType.None;
                            }
                        }
                        else
                        {
                            // In this table, codes 7 to 13 repeat codes 0 to 6; for example, both
                            // 2 and 9 give CVGround. Unknown codes fall back to AVGround rather
                            // than None.
                            switch (faultType)
                            {
                                case 0:
                                case 7:
                                    return EFaultType.AVGround;
                                case 1:
                                case 8:
                                    return EFaultType.BVGround;
                                case 2:
                                case 9:
                                    return EFaultType.CVGround;
                                case 3:
                                case 10:
                                    return EFaultType.AAAGround;
                                case 4:
                                case 11:
                                    return EFaultType.BBBGround;
                                case 5:
                                case 12:
                                    return EFaultType.CCCGround;
                                case 6:
                                case 13:
                                    return EFaultType.ABCGround;
                                case 14:
                                case 15:
                                    return EFaultType.RollForward_SOTF;
                                case 16:
                                case 17:
                                    return EFaultType.RollOff;
                                default:
                                    return EFaultType.AVGround;
                            }

                        }

                    }
                // VFChar never falls through to this branch, because each of its inner branches
                // returns. Here only codes 0 to 8 are known: 7 and 8 give Diff_HighSlope and
                // Diff_TAP, and anything else gives None.
                default:
                    switch (faultType)
                    {
                        case 0:
                            return EFaultType.AVGround;
                        case 1:
                            return EFaultType.BVGround;
                        case 2:
                            return EFaultType.CVGround;
                        case 3:
                            return EFaultType.AAAGround;
                        case 4:
                            return EFaultType.BBBGround;
                        case 5:
                            return EFaultType.CCCGround;
                        case 6:
                            return EFaultType.ABCGround;
                        case 7:
                            return EFaultType.Diff_HighSlope;
                        case 8:
                            return EFaultType.Diff_TAP;
                        default:
                            return EFaultType.None;
                    }
            }
        }
        /// <summary>
        /// For DiffPercent, codes 0 to 2 and 7 to 9 give Diff_Pickup, 3 to 5 and 10 to 12 give
        /// Diff_KneeSlope, 6 and 13 give Diff_LowSlope, 14 and 15 give RollForward_SOTF, and 16 and
        /// 17 give RollOff. Harmonic always gives None, and any other function type uses a 0 to 8
        /// table. Unknown codes give None in both tables.
        /// </summary>
        protected EFaultType GetTestPointFaultType(int faultType, EFunctionType eFunctionType)
        {
            if (eFunctionType == EFunctionType.DiffPercent) // Differential
            {
                switch (faultType)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 7:
                    case 8:
                    case 9:
                        return EFaultType.Diff_Pickup;
                    case 3:
                    case 4:
                    case 5:
                        return EFaultType.Diff_KneeSlope;
                    case 10:
                    case 11:
                    case 12:
                        return EFaultType.Diff_KneeSlope;
                    case 6:
                    case 13:
                        return EFaultType.Diff_LowSlope;
                    case 14:
                    case 15:
                        return EFaultType.RollForward_SOTF;
                    case 16:
                    case 17:
                        return EFaultType.RollOff;
                    default:
                        return EFaultType.None;
                }
            }
            else if (eFunctionType == EFunctionType.Harmonic)
                return EFaultType.None;
            else
            {
                switch (faultType)
                {
                    case 0:
                    case 1:
                    case 2:
                        return EFaultType.Diff_Pickup;
                    case 3:
                    case 4:
                    case 5:
                        return EFaultType.Diff_KneeSlope;
                    case 6:
                        return EFaultType.Diff_LowSlope;
                    case 7:
                        return EFaultType.Diff_HighSlope;
                    case 8:
                        return EFaultType.Diff_TAP;
                    default:
                        return EFaultType.None;
                }
            }
        }
        /// <summary>
        /// Looks up a characteristic by id and returns its manufacturer id, name and description
        /// through the out parameters. These are first set to empty strings and 0, so they keep
        /// those values when no row matches.
        /// </summary>
        protected void GetCharacteristicName(int CharId, OdbcDb odbcDb, out string charName, out string charDesc, out int mfrId)
        {
            charName = string.Empty;
            charDesc = string.Empty;
            mfrId = 0;

            DataSet dataSet = null;
            try
            {
                string strSql = ConverterHelper.BuildFormattedString("SELECT Mfcr_Id,Char_Name,Char_des FROM Characteristics WHERE Char_ID = {0}",
                    CharId);
                dataSet = odbcDb.ExecuteDataSet(strSql);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                // Only the first matching row is read, by columns 0, 1 and 2 in the order of the
                // SELECT list.
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    mfrId = ReadRowInt(dataTable.Rows[0], 0);
                    charName = ReadRowString(dataTable.Rows[0], 1);
                    charDesc = ReadRowString(dataTable.Rows[0], 2);
                }
            }
        }
    }
}
