namespace Obsaro.FormulaEngine.Properties
{

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-$$+$$*$$/$$^$$&$$|$$<$$>$$=$$<=$$>=$$<>$$!$$xor$$if$$then$$else")]
        public string SupportedOperators
        {
            get
            {
                return ((string)(this["SupportedOperators"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ABS;ACOS;ACOSH;AND;ASIN;ASINH;ATAN;ATAN2;ATANH;AVEDEV;AVERAGE;AVERAGEA;AVG;BIN" +
            "OMDIST;CEILING;CHIDIST;CHIINV;CHITTEST;COMBIN;CONCATENATE;CONFIDENCE;CORREL;COS;" +
            "COSH;COUNT;COUNTA;COUNTBLANK;COUNTIF;COVAR;CRITBINOM;DATE;DATEVALUE;DAY;DAYS360;" +
            "DB;DDB;DEGREES;DEVSQ;EVEN;EXP;EXPONDIST;FACT;FDIST;FISHER;FISHERINV;FLOOR;FORECA" +
            "ST;GAMMADIST;GAMMALN;GEOMEAN;HARMEAN;HLOOKUP;HOUR;HYPEGEOMDIST;IF;INT;INTERCEPT;" +
            "IPMT;IRR;ISERROR;ISNUMBER;ISPMT;KURT;LARGE;LEFT;LN;LEN;LOG;LOG10;LOGINV;LOGNORMD" +
            "IST;MAX;MAXA;MEDIAN;MID;MIN;MINA;MINUTE;MIRR;MOD;MODE;MONTH;NEGBINOMDIST;NORMDIS" +
            "T;NORMINV;NOT;NOW;NPER;NPV;ODD;OR;PEARSON;PERCENTILE;PERCENTRANK;PI;PMT;POISSON;" +
            "POWER;PPMT;PROB;PRODUCT;PV;QUARTILE;RADIANS;RAND;RANK;RATE;RIGHT;ROUND;ROUNDDOWN;" +
            "ROUNDUP;RSQ;SECOND;SIGN;SIN;SINH;SKEW;SLN;SLOPE;SMALL;SQRT;STANDARDIZE;STDEV;STD" +
            "EVA;STDEVP;STDEVPA;SUBSTITUTE;STEYX;SUMPRODUCT;SUMSQ;SUMX2MY2;SUMX2PY2;SYD;TAN;T" +
            "ANH;TEXT;TIME;TIMEVALUE;TODAY;TRIMMEAN;TRUNC;VARPA;VDB;VLOOKUP;WEEKDAY" +
            ";YEAR;ZTEST")]
        public string SupportedFunctions
        {
            get
            {
                return ((string)(this["SupportedFunctions"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsCaseSensitive
        {
            get
            {
                return ((bool)(this["IsCaseSensitive"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c:\\temp\\")]
        public string LogGeneratedCodeToDiskPath
        {
            get
            {
                return ((string)(this["LogGeneratedCodeToDiskPath"]));
            }
        }
    }
}
