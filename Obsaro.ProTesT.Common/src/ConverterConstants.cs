/*
 * Shared compile-time constants for the converter: ODBC connection-string prefixes, numeric level
 * codes, curve-type names, per-worksheet result counts, spreadsheet-style result formulas and XML
 * tag names. Nothing here holds state or runs code. Every member is a public const, so its value
 * is copied into each caller when that caller compiles, and an assembly built against an older
 * value keeps it until it is rebuilt.
 */
using System;   // Added as convenience utility to scripters to simplify use of C# directives.
using System.Linq;
using System.Data;          // Added as convenience utility to scripters to simplify use of C# directives.
using resx = Obsaro.ProTesT.Common.CommonResource;

namespace Obsaro.ProTesT.Common
{
    public class ConverterConstants
    {
        /// <summary>
        /// The text ends in "databasefile=", so a caller appends the database file path to finish
        /// it. The concatenated pieces fold into one literal at compile time.
        /// </summary>
        public const string DB_CONNECT_DRVR_STR_5 = "Driver={Sybase SQL Anywhere 5.0}" + ";uid=dba;pwd=<password>" +

            ";databasefile=";
        /// <summary>
        /// Same shape as the version 5 string; only the Driver name differs, so the same file-path
        /// suffix completes either one.
        /// </summary>
        public const string DB_CONNECT_DRVR_STR_12 = "Driver={SQL Anywhere 12}" + ";uid=dba;pwd=<password>" +
            ";databasefile=";
        public const string QT_START = ";START=";
        /// <summary>
        /// The leading backslash lets this join straight onto a directory string that has no
        /// trailing separator.
        /// </summary>
        public const string QT_ENG_12 = "\\dbeng12.exe -qi";

        /// <summary>
        /// Ends in "dbq=", so the Access database path is appended by the caller in the same way as
        /// the SQL Anywhere strings.
        /// </summary>
        public const string DB_CONNECT_ACCESS = "Driver={Microsoft Access Driver (*.mdb)};" +
            "uid=admin;pwd=<password>;dbq=";
        public const string LOG_FILE_NAME = "errorLog.txt";

        // -- common level definitions
        public const int INIT_LEVEL = 0;
        public const int NAME_LEVEL = 1;
        public const int DETAIL_LEVEL = 2;

        public const int PATH_LEVEL = 3;
        public const int DB_LEVEL = 4;

        // -- Action Condition Computation status levels
        public const int STATUS_START_LEVEL = 5;
        /// <summary>
        /// The status levels carry on the sequence of the common levels, so INIT_LEVEL through
        /// STATUS_STOP_LEVEL are seven distinct values from 0 to 6 and can share one switch without
        /// collisions.
        /// </summary>
        public const int STATUS_STOP_LEVEL = 6;

        //converter - 15V special cases
        public const string OnToOff_15V = "15V ON->OFF";
        public const string OffToOn_15V = "15V OFF->ON";


        public const string CHARACTERISTIC_TIME = "Time";
        public const string CHARACTERISTIC_IMPEDANCE = "Impedance";

        // The following four constants identify the curve
        // types of the impedance characteristic curves
        public const string IMPEDANCE_MHO = "Mho";
        public const string IMPEDANCE_OMHO = "OMho";
        /// <summary>
        /// Unlike "Mho" and "OMho", the two quad names contain a space, so they do not equal the
        /// EImpedanceCharType member names and cannot be parsed straight into that enum.
        /// </summary>
        public const string IMPEDANCE_QUAD_POLAR = "Quad Polar";	 // point limit = 4
        public const string IMPEDANCE_QUAD_RECT = "Quad Rect";		// point limit = 8



        public const int MAX_ACTION_CONDITIONS = 500;
        /// <summary>
        /// The per-worksheet result counts are all 1 or 2 except EXP_TOL_RES_COUNT, which is 3.
        /// </summary>
        public const int GONOG_WS_RES_COUNT = 1;
        public const int EXP_TOL_RES_COUNT = 3;
        public const int ZPLBOX_WS_RES_COUNT = 1;
        public const int ZPLLRX_WS_RES_COUNT = 1;
        public const int ZPLPRX_WS_RES_COUNT = 1;
        public const int MAXTA_WS_RES_COUNT = 2;
        public const int CLOSEA_WS_RES_COUNT = 2;

        public const int MAX_COLUMN_WIDTH = 200;
        /// <summary>
        /// This is one more than MAX_COLUMN_WIDTH, but it is a separate literal, so changing one
        /// does not change the other.
        /// </summary>
        public const int LENGTH_201 = 201;
        public const int MAX_EXPECTED_ITEMS = 48;

        /// <summary>
        /// Formula text, not C#. A# is a placeholder inside it, and the value here is only stored.
        /// If A# is blank the result is "". If it normalizes to MTA the result is FReach. Inside
        /// the Limit1 to Limit2 span it is the cosine of the angle difference times FReach. For
        /// example, MTA 75 and an angle normalizing to 45 give cos(30°)×FReach, about 0.866×FReach.
        /// Outside the span the result is "".
        /// </summary>
        public const string MHO_RESULT = "if(not(isblank(A#)),if(MTA=normalize(A#),FReach,if(normalize(A#-Limit1)<=Limit2-Limit1,cos(radians(MTA-normalize(A#)))*FReach,\"\")),\"\")";
        /// <summary>
        /// The nested ifs first handle cases where AngZC lines up with MTA or RMTA at 0° or 180°,
        /// returning FReach or RReach directly. Only then does it fall to the general sine-rule
        /// expression, which is used when MagZC&lt;RMho or the angle lies within the limits;
        /// otherwise it returns "".
        /// </summary>
        public const string OMHO_RESULT = "if(isblank(A#)=0,if(abs(normalize(RMTA)-normalize(MTA))=180&FReach=RReach,FReach,if(normalize(AngZC)-normalize(A#)=0&normalize(AngZC)=normalize(RMTA),RReach,if(round(abs(normalize(AngZC)-normalize(A#)),0)=180&normalize(AngZC)=normalize(RMTA),FReach,if(normalize(AngZC)-normalize(A#)=0&normalize(AngZC)=normalize(MTA),FReach,if(round(abs(normalize(AngZC)-normalize(A#)),0)=180&normalize(AngZC)=normalize(MTA),RReach,if(MagZC<RMho|normalize(A#-Limit1)<=Limit2-Limit1,sin(radians(180-(AngZC-normalize(A#))-degrees(asin(MagZC/RMho*sin(radians(AngZC-normalize(A#)))))))/(MagZC/RMho*sin(radians(AngZC-normalize(A#))))*MagZC,\"\")))))),\"\")";
        /// <summary>
        /// The angle is tested against four sectors bounded by Angle1 to Angle4. Each sector
        /// returns sqrt(x²+y²) for the matching boundary line, using the b and m pairs, with
        /// special branches at 90° and 270° where tan is not used. The last sector wraps past 360
        /// through the ±360 offsets. Angles outside every sector yield "".
        /// </summary>
        public const string QUAD_RESULT = "if(isblank(A#)=0,if(Angle2>normalize(A#)&normalize(A#)>=Angle1,sqrt(if(normalize(A#)<>90,(b12/(tan(radians(normalize(A#)))-m12)),0)^2+if(normalize(A#)<>90,(tan(radians(normalize(A#)))*b12/(tan(radians(normalize(A#)))-m12)),b12)^2),if(Angle3>normalize(A#)&normalize(A#)>=Angle2,sqrt(if(Res2<>Res3,(b23/(tan(radians(normalize(A#)))-m23)),Res2)^2+(tan(radians(normalize(A#)))*if(Res2<>Res3,b23/(tan(radians(normalize(A#)))-m23),Res2))^2),if(Angle4>normalize(A#)&normalize(A#)>=Angle3,sqrt((b34/(tan(radians(normalize(A#)))-m34))^2+if(normalize(A#)<>270,(tan(radians(normalize(A#)))*b34/(tan(radians(normalize(A#)))-m34)),b34)^2),if((normalize(A#)<270&Angle1>normalize(A#)&normalize(A#)>=(Angle4-360))|(normalize(A#)>=270&(Angle1+360)>normalize(A#)&normalize(A#)>=Angle4),sqrt(if(Res1<>Res4,(b41/(tan(radians(normalize(A#)))-m41)),Res1)^2+(tan(radians(normalize(A#)))*if(Res1<>Res4,b41/(tan(radians(normalize(A#)))-m41),Res1))^2),\"\")))),\"\")";

        public const string OpFunction = "Op()";
        public const string NoOpFunction = "NoOp()";

        ///////////////////////////////////////////////////////////////////////
        // PSL special GetResult functions
        ///////////////////////////////////////////////////////////////////////
        public const string LBL_MAX_VOLTAGE = "MaxVoltage";
        public const string LBL_MAX_CURRENT = "MaxCurrent";
        public const string LBL_FAULT_TYPE = "FaultType";
        public const string LBL_PT_FAULT_TYPE = "PS_Converter_FaultType";

        public const double ACCURACY_DEF = 0.0001;  

        //for handling data from sources
        public const string MESSAGE_XML = "message";
        /// <summary>
        /// MSG_XML and MESSAGE_XML are different tokens, "msg" and "message", and compare unequal
        /// as exact strings.
        /// </summary>
        public const string MSG_XML = "msg";
        public const string MESSAGE_TYPE_XML = "messageType";
        public const string MESSAGE_SOURCE_XML = "messageSource";
        public const string TEST_NAME_XML = "testName";
        public const string MACRO_TYPE_XML = "macroType";
        public const string TEST_COMMENTS_XML = "testComments";
        public const string TEST_XML = "test";
        public const string TEST_PLAN_XML = "testPlan";
        public const string TEST_PLAN_NAME_XML = "testPlanName";
        public const string RELAY_XML = "relay";
        public const string RELAY_NAME_XML = "relayName";
        public const string SERIAL_NUMBER_XML = "serialNumber";
        public const string MFR_XML = "mfr";
        public const string RELAY_FUNCTION_XML = "relayFunction";
        public const string RELAY_ASSET_CODE_XML = "relayAssetCode";
        public const string CONVERTER_ERRORS_XML = "converterErrors";
        public const string CONVERTER_MESSAGES_XML = "converterMessages";
        public const string DB_FILENAME_XML = "dbFilename";
    }
}
