/*
 * Holds the keyword strings, numeric limits and enums used to read and write RIO files, and builds
 * lookup tables of known block names and the parameter names each block accepts. The static
 * constructor fills a list of block names and a dictionary that maps a block tag to its parameter
 * list. isValidBlock checks the block list, and isValidParameter finds the block's list in the
 * dictionary and checks the parameter against it. Both checks match exact strings, so case and
 * spelling must agree. Four block names (TESTOBJECT, ZONE-OVERREACH, DIFFERENTIAL, OVERCURRENT)
 * pass isValidBlock but have no parameter list, so isValidParameter returns false for every
 * parameter inside them.
 */
using System.Collections.Generic;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// The purpose of this class is to provide a central location for all
    /// RIO definitions (used for import and export) to avoid duplicating
    /// information at different places in the source code.
    /// </summary>
    public static class RIO_DEFINES
    {
        /// <summary>
        /// Angles are bounded to one full turn in either direction, from -360 to +360, with 0 as
        /// the neutral value. These limits are mutable static fields rather than constants, so a
        /// change made at run time is seen by every reader.
        /// </summary>
        public static double MIN_ANGLE = -360.0;
        public static double ZERO_ANGLE = 0.0;
        public static double MAX_ANGLE = +360.0;

        /// <summary>
        /// Infinite bounds mean a plain double value has no limit in either direction.
        /// </summary>
        public static double MIN_DOUBLE_VAL = double.NegativeInfinity;
        public static double MAX_DOUBLE_VAL = double.PositiveInfinity;
        public static double ZERO_DOUBLE_VAL = 0.0;

        /// <summary>
        /// The int bounds are stored as doubles. They convert exactly (for example int.MinValue
        /// becomes -2147483648.0), so comparing a parsed double against them gives the same result
        /// as comparing in int.
        /// </summary>
        public static double MIN_INTEGER_VAL = int.MinValue;
        public static double MAX_INTEGER_VAL = int.MaxValue;
        public static double ZERO_INTEGER_VAL = 0.0;

        // Minimum tolerance percentage value
        public static double MIN_DOUBLE_TOLERANCE_VAL = 0.0;

        // Maximum tolerance percentage value
        public static double MAX_DOUBLE_TOLERANCE_VAL = 100.0;

        /// <summary>
        /// Trip times are bounded from 0 to 1200, in the same unit as the values being checked.
        /// </summary>
        public static double MIN_DOUBLE_TRIP_TIME = 0.00;
        public static double MAX_DOUBLE_TRIP_TIME = 1200.00;

        /// <summary>
        /// Each enum's underlying numbers follow member order starting at 0, so BUS is 0 and LINE
        /// is 1. Reordering members changes any value stored or cast as a number.
        /// </summary>
        public enum RIO_Bus_Line_Enum { BUS, LINE };
        public enum RIO_Test_Mode_Enum { CONSTCURR, CONSTVOLT, CONSTSOURCEIMP };
        public enum RIO_Time_Reference_Enum { FAULT, START };
        public enum RIO_Fault_Inc_Mode_Enum { RANDOM, ZERO, FIXED, MAXOFFSET };

        /// <summary>
        /// Reversed pairs are separate members, so L1L3 (4) and L3L1 (6) do not compare equal. The
        /// members after L1L2L3 continue the numbering, giving LN 10, LL 11, LLL 12 and ALL 13.
        /// </summary>
        public enum RIO_Fault_Loop_Enum { L1N, L2N, L3N, L1L2, L1L3, L2L3, L3L1, L3L2, L2L1, L1L2L3,
            LN, LL, LLL, ALL };

        public enum RIO_Shape_Inclusion_Direction_Enum { LEFT, RIGHT };

        public enum RIO_Arc_Direction_Enum { CW, CCW }; // direction for arc shapes

        public enum RIO_Zone_Type_Enum { TRIPPING, STARTING, EXTENDED, NONTRIPPING };

        /// <summary>
        /// RIO file blocks names
        /// </summary>
        public const string BLOCK_START = "BEGIN";
        /// <summary>
        /// BLOCK_START and BLOCK_END pair up around a block. Neither they nor the comment markers
        /// below appear in any lookup table, so isValidBlock("BEGIN") returns false.
        /// </summary>
        public const string BLOCK_END = "END";
        public const string COMMENT_LINE = "REM";
        public const string COMMENT_LINE_CLINE = "//";
        public const string COMMENT_LINE_CBLOCK_START = "/*";
        public const string COMMENT_LINE_CBLOCK_END = "*/";
        /// <summary>
        /// Of the tags from here to OVERCURRENT, only these fourteen make up the block name list
        /// built in the static constructor. Being constants, they are compiled into calling code,
        /// so reading them does not run the static constructor.
        /// </summary>
        public const string TESTOBJECT_TAG = "TESTOBJECT";
        public const string DEVICE_TAG = "DEVICE";
        public const string DISTANCE_TAG = "DISTANCE";
        public const string ZONE_TAG = "ZONE";
        public const string SHAPE_TAG = "SHAPE";
        public const string MHO_SHAPE_TAG = "MHOSHAPE";
        public const string LENSTOMATO_SHAPE_TAG = "LENSTOMATOSHAPE";
        public const string DEFAULTS_TAG = "DEFAULTS";
        public const string PROTDEVICE_TAG = "PROTECTIONDEVICE";
        public const string TRIPCHAR_TAG = "TRIPCHAR";
        /// <summary>
        /// TRIPCHAR-EARTH is a separate dictionary key from TRIPCHAR, even though both get the same
        /// four parameter names.
        /// </summary>
        public const string TRIPCHARE_TAG = "TRIPCHAR-EARTH";
        /// <summary>
        /// This tag has no _TAG suffix but is still registered as a block name.
        /// </summary>
        public const string ZONE_OVERREACH = "ZONE-OVERREACH";
        public const string DIFFERENTIAL_TAG = "DIFFERENTIAL";
        public const string OVERCURRENT_TAG = "OVERCURRENT";

        /// <summary>
        /// General use RIO file constants
        /// </summary>
        public const string NAME = "NAME";
        /// <summary>
        /// These general keys are used as DEVICE block parameters, together with AC_FLAG and VAUX,
        /// which are added at the end of that list.
        /// </summary>
        public const string MANUFACTURER = "MANUFACTURER";
        public const string SERIALNO = "SERIALNO";
        public const string DEVICE_TYPE = "DEVICE-TYPE";
        public const string DEVICE_ADDRESS = "DEVICE-ADDRESS";
        public const string SUBSTATION = "SUBSTATION";
        public const string SUBSTATION_ADDRESS = "SUBSTATION-ADDRESS";
        public const string BAY = "BAY";
        public const string BAY_ADDRESS = "BAY-ADDRESS";
        public const string PROTECTED_OBJECT_NAME = "PROTECTED-OBJECT-NAME";
        public const string ADDITIONAL_INFO2 = "ADDITIONAL-INFO2";
        public const string AC_FLAG = "AC-FLAG";
        public const string VAUX = "VAUX";

        /// <summary>
        /// Relay and Distance Function params
        /// </summary>
        public const string PHASES = "PHASES";
        /// <summary>
        /// Several of these keys (ACTIVE, the TTOL and ZTOL keys, KL, RERL_XEXL, Z0Z1) are accepted
        /// in both the DISTANCE and ZONE blocks, because each block keeps its own list.
        /// </summary>
        public const string VNOM = "VNOM";
        public const string VMAX_LL = "VMAX-LL";
        public const string VPRIM_LL = "VPRIM-LL";
        public const string INOM = "INOM";
        public const string IMAX = "IMAX";
        public const string IPRIM = "IPRIM";
        public const string FNOM = "FNOM";
        public const string DEGLITCHTIME = "DEGLITCHTIME";
        public const string DEBOUNCETIME = "DEBOUNCETIME";
        public const string ININOM = "ININOM";
        public const string VLNVN = "VLNVN";
        public const string ACTIVE = "ACTIVE";
        public const string LINEANGLE = "LINEANGLE";
        public const string PTCONN = "PTCONN";
        public const string CTSTARPOINT = "CTSTARPOINT";
        public const string IMPCORR = "IMPCORR";
        public const string IMPPRIM = "IMPPRIM";
        public const string IMPRIM = "IMPRIM";
        public const string ARCRES = "ARCRES";
        public const string TTOLPLUS = "TTOLPLUS";
        public const string TTOLMINUS = "TTOLMINUS";
        public const string TTOLREL = "TTOLREL";
        public const string ZTOLREL = "ZTOLREL";
        public const string ZTOLABS = "ZTOLABS";
        public const string KL = "KL";
        public const string INHOPTIME = "INHOPTIME";
        public const string DIRANGTOL = "DIRANGTOL";
        /// <summary>
        /// The underscore form is what the DISTANCE and ZONE lists accept. The PROTECTIONDEVICE
        /// list instead uses the literal strings "RE/RL" and "XE/XL", which do not match this key.
        /// </summary>
        public const string RERL_XEXL = "RERL_XEXL";
        public const string Z0Z1 = "Z0Z1";
        public const string KM = "KM";
        public const string RMRL_XMXL = "RMRL_XMXL";
        public const string Z0MZ1 = "Z0MZ1";
        public const string TCBTRIP = "TCBTRIP";
        public const string TCBCLOSE = "TCBCLOSE";
        public const string PERC52A = "PERC52A";
        public const string PERC52B = "PERC52B";
        public const string LINELENGTH = "LINELENGTH";
        /// <summary>
        /// Both LINELENGTH and LINELENGHT are registered for the DISTANCE block, so a file that
        /// uses either spelling passes isValidParameter.
        /// </summary>
        public const string LINELENGHT = "LINELENGHT";
        public const string TYPE = "TYPE";
        public const string FAULTLOOP = "FAULTLOOP";
        public const string LABEL = "LABEL";
        public const string TRIPTIME = "TRIPTIME";
        public const string INDEX = "INDEX";
        public const string CHARANGLE = "CHARANGLE";
        public const string INVERT = "INVERT";
        /// <summary>
        /// LINE and ARC are shared by the SHAPE and TRIPCHAR lists. LINEP and ARCP are accepted
        /// only in SHAPE.
        /// </summary>
        public const string LINE = "LINE";
        public const string LINEP = "LINEP";
        public const string ARC = "ARC";
        public const string ARCP = "ARCP";
        public const string AUTOCLOSE = "AUTOCLOSE";
        public const string ANGLE = "ANGLE";
        public const string REACH = "REACH";
        public const string OFFSET = "OFFSET";
        public const string WIDTH = "WIDTH";
        public const string AB = "AB";
        public const string TESTMODE = "TESTMODE";
        public const string ITEST = "ITEST";
        public const string VTEST = "VTEST";
        public const string TPREFAULT = "TPREFAULT";
        public const string TMAXFAULT = "TMAXFAULT";
        public const string TPOSTFAULT = "TPOSTFAULT";
        public const string FAULTINCMODE = "FAULTINCMODE";
        public const string FAULTINCANGLE = "FAULTINCANGLE";
        public const string DCOFFSET = "DCOFFSET";
        public const string TREF = "TREF";
        public const string ALLOWRED = "ALLOWRED";
        public const string ZS = "ZS";
        public const string KS = "KS";
        public const string KSISKL = "KSISKL";


        /// <summary>
        /// Lookup tables used for identifying the various RIO file blocks
        /// and their parameters
        /// </summary>
        private static List<string> BLOCK_NAME_LOOKUP = new List<string> ();
        /// <summary>
        /// These per-block lists are private and reachable only through ALL_BLOCK_PARAMETERS, which
        /// stores references to them.
        /// </summary>
        private static List<string> DEVICE_BLOCK_PARAMETER_NAME_LOOKUP = new List<string>();
        private static List<string> DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP = new List<string>();
        private static List<string> ZONE_BLOCK_PARAMETER_NAME_LOOKUP = new List<string>();
        private static List<string> SHAPE_BLOCK_PARAMETER_NAME_LOOKUP = new List<string>();
        private static List<string> MHOSHAPE_BLOCK_PARAMETER_NAME_LOOKUP = new List<string>();
        private static List<string> LENSTOMATO_BLOCK_PARAMETER_NAME_LOOKUP = new List<string>();

        /// <summary>
        /// Maps a block tag to its accepted parameter names; ten tags get an entry. Dictionary.Add
        /// throws on a duplicate key, so registering a tag twice makes the static constructor fail.
        /// After that, every use of the class's static members raises a
        /// TypeInitializationException.
        /// </summary>
        private static Dictionary<string, List<string>> ALL_BLOCK_PARAMETERS = new Dictionary<string, List<string>>();

       

        /// <summary>
        /// Runs once, before the first access to a static field or method. The list fields are
        /// already created by their initializers when this body runs, so the Add calls have a
        /// target.
        /// </summary>
        static RIO_DEFINES()
        {
            BLOCK_NAME_LOOKUP.Add(TESTOBJECT_TAG);
            BLOCK_NAME_LOOKUP.Add(DEVICE_TAG);
            BLOCK_NAME_LOOKUP.Add(DISTANCE_TAG);
            BLOCK_NAME_LOOKUP.Add(ZONE_TAG);
            BLOCK_NAME_LOOKUP.Add(SHAPE_TAG);
            BLOCK_NAME_LOOKUP.Add(MHO_SHAPE_TAG);
            BLOCK_NAME_LOOKUP.Add(LENSTOMATO_SHAPE_TAG);
            BLOCK_NAME_LOOKUP.Add(DEFAULTS_TAG);
            BLOCK_NAME_LOOKUP.Add(PROTDEVICE_TAG);
            BLOCK_NAME_LOOKUP.Add(TRIPCHAR_TAG);
            BLOCK_NAME_LOOKUP.Add(TRIPCHARE_TAG);
            BLOCK_NAME_LOOKUP.Add(ZONE_OVERREACH);
            BLOCK_NAME_LOOKUP.Add(DIFFERENTIAL_TAG);
            BLOCK_NAME_LOOKUP.Add(OVERCURRENT_TAG);

            // The DEVICE block accepts these twenty-five names.
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(NAME);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(MANUFACTURER);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(SERIALNO);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(DEVICE_TYPE);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(DEVICE_ADDRESS);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(SUBSTATION);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(SUBSTATION_ADDRESS);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(BAY);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(BAY_ADDRESS);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(PROTECTED_OBJECT_NAME);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ADDITIONAL_INFO2);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(PHASES);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(VNOM);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(VMAX_LL);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(VPRIM_LL);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(INOM);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(IMAX);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(IPRIM);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(FNOM);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(DEGLITCHTIME);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(DEBOUNCETIME);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ININOM);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(VLNVN);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(AC_FLAG);
            DEVICE_BLOCK_PARAMETER_NAME_LOOKUP.Add(VAUX);

            // Because the dictionary stores the list reference, any later Add to this list would
            // also show up in lookups.
            ALL_BLOCK_PARAMETERS.Add(DEVICE_TAG, DEVICE_BLOCK_PARAMETER_NAME_LOOKUP);

            // The DISTANCE block accepts these twenty-seven names, including both line-length
            // spellings.
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ACTIVE);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(LINEANGLE);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(PTCONN);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(CTSTARPOINT);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(IMPCORR);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(IMPPRIM);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(IMPRIM);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(DIRANGTOL);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ARCRES);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(TTOLPLUS);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(TTOLMINUS);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(TTOLREL);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ZTOLREL);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ZTOLABS);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(KL);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(RERL_XEXL);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(Z0Z1);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(INHOPTIME);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(KM);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(RMRL_XMXL);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(Z0MZ1);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(TCBTRIP);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(TCBCLOSE);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(PERC52A);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(PERC52B);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(LINELENGTH);
            DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP.Add(LINELENGHT);

            ALL_BLOCK_PARAMETERS.Add(DISTANCE_TAG, DISTANCE_BLOCK_PARAMETER_NAME_LOOKUP);

            // The ZONE block accepts eighteen names. TIME1 and TIMEM are plain literals with no
            // matching constant, so a search for a constant will not find them.
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(TYPE);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(FAULTLOOP);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(LABEL);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(TRIPTIME);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ACTIVE);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(TTOLPLUS);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(TTOLMINUS);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(TTOLREL);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(INDEX);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ZTOLABS);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ZTOLREL);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(CHARANGLE);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(KL);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(RERL_XEXL);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(Z0Z1);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add(NAME);
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add("TIME1");
            ZONE_BLOCK_PARAMETER_NAME_LOOKUP.Add("TIMEM");

            ALL_BLOCK_PARAMETERS.Add(ZONE_TAG, ZONE_BLOCK_PARAMETER_NAME_LOOKUP);

            // A SHAPE block is built from LINE, LINEP, ARC and ARCP segments and also accepts
            // INVERT and AUTOCLOSE.
            SHAPE_BLOCK_PARAMETER_NAME_LOOKUP.Add(LINE);
            SHAPE_BLOCK_PARAMETER_NAME_LOOKUP.Add(LINEP);
            SHAPE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ARC);
            SHAPE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ARCP);
            SHAPE_BLOCK_PARAMETER_NAME_LOOKUP.Add(INVERT);
            SHAPE_BLOCK_PARAMETER_NAME_LOOKUP.Add(AUTOCLOSE);

            ALL_BLOCK_PARAMETERS.Add(SHAPE_TAG, SHAPE_BLOCK_PARAMETER_NAME_LOOKUP);

            // MHOSHAPE accepts four names. LENSTOMATOSHAPE accepts the same ones plus WIDTH and
            // AB.
            MHOSHAPE_BLOCK_PARAMETER_NAME_LOOKUP.Add(ANGLE);
            MHOSHAPE_BLOCK_PARAMETER_NAME_LOOKUP.Add(REACH);
            MHOSHAPE_BLOCK_PARAMETER_NAME_LOOKUP.Add(OFFSET);
            MHOSHAPE_BLOCK_PARAMETER_NAME_LOOKUP.Add(INVERT);

            ALL_BLOCK_PARAMETERS.Add(MHO_SHAPE_TAG, MHOSHAPE_BLOCK_PARAMETER_NAME_LOOKUP);

            LENSTOMATO_BLOCK_PARAMETER_NAME_LOOKUP.Add(ANGLE);
            LENSTOMATO_BLOCK_PARAMETER_NAME_LOOKUP.Add(REACH);
            LENSTOMATO_BLOCK_PARAMETER_NAME_LOOKUP.Add(OFFSET);
            LENSTOMATO_BLOCK_PARAMETER_NAME_LOOKUP.Add(WIDTH);
            LENSTOMATO_BLOCK_PARAMETER_NAME_LOOKUP.Add(AB);
            LENSTOMATO_BLOCK_PARAMETER_NAME_LOOKUP.Add(INVERT);

            ALL_BLOCK_PARAMETERS.Add(LENSTOMATO_SHAPE_TAG, LENSTOMATO_BLOCK_PARAMETER_NAME_LOOKUP);

            // This list, and the three below, are locals rather than fields, so the dictionary is
            // the only reference to them.
            List<string> DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP = new List<string>();

            // The DEFAULTS block accepts these fourteen names.
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(TESTMODE);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(ITEST);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(VTEST);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(TPREFAULT);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(TMAXFAULT);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(TPOSTFAULT);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(FAULTINCMODE);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(FAULTINCANGLE);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(DCOFFSET);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(TREF);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(ALLOWRED);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(ZS);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(KS);
            DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP.Add(KSISKL);

            ALL_BLOCK_PARAMETERS.Add(DEFAULTS_TAG, DEFAULTS_BLOCK_PARAMETER_NAME_LOOKUP);

            // The PROTECTIONDEVICE list has twenty names. It mixes constants with literals
            // containing symbols such as "I>>" and "TOL-T", and it includes "DEVICE" as a
            // parameter name, so isValidParameter("PROTECTIONDEVICE", "DEVICE") is true.
            List<string> PROTECTIONDEVICE_NAME_LOOKUP = new List<string>()
            {
                DEVICE_TAG, SUBSTATION, "FEEDER", "RATING", "MAX", "I>>", "IE>>", "TOL-T", "TOL-Z", "CURRGROUND", LINEANGLE, "RE/RL", "XE/XL",
                KS, ZS, "TIME0MAX", IMPCORR, "DIRCHAR", ITEST, "TIMEREF"
            };

            ALL_BLOCK_PARAMETERS.Add(PROTDEVICE_TAG, PROTECTIONDEVICE_NAME_LOOKUP);

            // The four names here are START, LINE, CLOSE and ARC.
            List<string> TRIPCHAR_NAME_LOOKUP = new List<string>()
            {
                "START", LINE, "CLOSE", ARC
            };
            ALL_BLOCK_PARAMETERS.Add(TRIPCHAR_TAG, TRIPCHAR_NAME_LOOKUP);

            // This list is a separate object with the same contents, so changing one trip
            // characteristic list does not affect the other.
            List<string> TRIPCHARE_NAME_LOOKUP = new List<string>()
            {
                "START", LINE, "CLOSE", ARC
            };
            ALL_BLOCK_PARAMETERS.Add(TRIPCHARE_TAG, TRIPCHARE_NAME_LOOKUP);

        }

        /// <summary>
        /// Returns true only when the block has a registered list and that list contains the
        /// parameter exactly. For example, ("ZONE", "TIME1") is true, ("TESTOBJECT", "NAME") is
        /// false because that block has no list, and ("zone", "TYPE") is false because keys are
        /// case-sensitive.
        /// </summary>
        public static bool isValidParameter(string block, string param)
        {
            // Looks the key up twice, once to test and once to index. A null block makes
            // ContainsKey throw ArgumentNullException, while a null param just returns false
            // because no list holds null.
            if (ALL_BLOCK_PARAMETERS.ContainsKey(block))
                return ALL_BLOCK_PARAMETERS[block].Contains(param);
            else
                return false;
        }

        /// <summary>
        /// Does a linear, case-sensitive scan of the fourteen names and returns false for null. A
        /// block accepted here may still have no parameter list for isValidParameter to check
        /// against.
        /// </summary>
        public static bool isValidBlock(string block)
        {
            return BLOCK_NAME_LOOKUP.Contains(block);
        }

    }

}
