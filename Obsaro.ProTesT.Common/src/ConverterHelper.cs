/*
 * Static helpers that classify macro type codes, test plan names, filenames, source and logic
 * names, and worksheet labels against fixed string lists. They also split and check formula text,
 * find whole-token references in formulas, splice replacements in by position, and perform small
 * unit conversions. Every method is static, and the only shared state is five public label arrays.
 * Reference search runs in two stages: a regex collects candidate positions, then
 * CheckForMiddleOfTheStringMatches drops any candidate with a letter, digit or underscore beside
 * it. ActionConditionHasReferences returns the surviving positions in a form that
 * ReplaceActionConditionReference can consume.
 */
using System;
using System.Text.RegularExpressions;
using SPidAppObsaro = Obsaro.Util.StringExtensions;
using System.Collections.Generic;
using System.IO;
using Obsaro.Util;
using System.ComponentModel;
using System.Text;
using System.Linq;

namespace Obsaro.ProTesT.Common
{
    public class ConverterHelper
    {
        /// <summary>
        /// Matches exactly one ASCII letter: "a" is true, while "ab" and "é" are false.
        /// </summary>
        public static bool IsAlphabetic(string strVal)
        {
            Regex reg = new Regex(@"^[a-zA-Z]$");
            return reg.IsMatch(strVal);
        }

        /// <summary>
        /// Tests a one-character string for an ASCII letter, digit or underscore;
        /// CheckForMiddleOfTheStringMatches passes one neighbouring character at a time to decide
        /// token boundaries.
        /// </summary>
        public static bool IsAlphaNumeric(string str)
        {
            Regex reg = new Regex(@"^[a-zA-Z0-9_]$");
            return reg.IsMatch(str);
        }

        /// <summary>
        /// True when an a or A appears anywhere in the text, not just at the start, so "A1" and
        /// "Band" both qualify. An empty string returns false, and a null string throws when Length
        /// is read.
        /// </summary>
        public static bool IsAction(string strVal)
        {
            if (strVal.Length > 0)
            {
                string checkPatternA = @"a";

                if (Regex.Matches(strVal, checkPatternA, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture).Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same test as IsAction, using the letter p in either case.
        /// </summary>
        public static bool IsPreset(string strVal)
        {
            if (strVal.Length > 0)
            {
                string checkPatternP = @"p";

                if (Regex.Matches(strVal, checkPatternP, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture).Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Splits a source quantity entry into a function name and its expression. A parenthesis
        /// takes priority; without one, the split character depends on the quantity type. Text that
        /// matches no split and is not numeric becomes the whole name. All outputs start empty or
        /// false, so a plain number such as "120" yields an empty name and an empty expression.
        /// </summary>
        public static void GetSrcFormulaExpression(string strVal, ESrcQuantityType enumSrcQtyType, out string funcName, out string funcExpression, out bool bParenthesis)
        {
            funcName = string.Empty;
            funcExpression = string.Empty;
            bParenthesis = false;

            int len = strVal.Length;
            if (len > 0)
            {
                int ind = strVal.IndexOf('(');
                if (ind > -1)   // open bracket found
                {
                    bParenthesis = true;
                    // The outputs are filled only when '(' is not the first character and ')' ends
                    // the string. For "sin(x+1)" the name is "sin" and the expression is "x+1"
                    // (start 4, length 8-3-2=3). For "(x)" bParenthesis is still true but both
                    // strings stay empty. For "f(g(x))" the inner parentheses are kept, giving
                    // "g(x)".
                    if (strVal[len - 1] == ')' && ind > 0 && ind < len - 1)
                    {
                        funcName = strVal.Substring(0, ind);
                        funcExpression = strVal.Substring(ind + 1, len - ind - 2);
                    }
                }
                else
                {
                    // Source Magnitude or Frequency
                    if (enumSrcQtyType == ESrcQuantityType.Magnitude || enumSrcQtyType == ESrcQuantityType.Frequency)
                    {
                        // Magnitude and frequency split at the first '*' and drop it, so "I1*2"
                        // gives "I1" and "2". Without a '*', control falls through to the numeric
                        // check.
                        if ((ind = strVal.IndexOfAny(new char[] { '*' })) > -1)
                        {
                            funcName = strVal.Substring(0, ind);
                            funcExpression = strVal.Substring(ind + 1, len - ind - 1);
                            return;
                        }
                    }
                    if (enumSrcQtyType == ESrcQuantityType.Phase)
                    {
                        // Phase splits at the first sign but keeps the sign in the expression, so
                        // "A1-120" gives "A1" and "-120". A leading sign, as in "-30", gives an
                        // empty name and "-30".
                        if ((ind = strVal.IndexOfAny(new char[] { '+', '-' })) > -1)
                        {
                            funcName = strVal.Substring(0, ind);
                            funcExpression = strVal.Substring(ind, len - ind);
                            return;
                        }
                    }
                    // Reached when no split applied, which includes every other quantity type;
                    // text that StringHelper.IsInvariantNumeric rejects is kept whole as the name.
                    if (!StringHelper.IsInvariantNumeric(strVal))
                    {
                        funcName = strVal;
                    }
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against six ZPL codes.
        /// </summary>
        public static bool IsZplMacro(string sMacroType)
        {
            if (sMacroType == "ZPLBOI" || sMacroType == "ZPLBOV" || sMacroType == "ZPLLRI" ||
                sMacroType == "ZPLLRV" || sMacroType == "ZPLPRI" || sMacroType == "ZPLPRV")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes OrdinalIgnoreCase to the StringExtensions helper, whereas the two methods below
        /// use the ordinal, case-sensitive string.Contains.
        /// </summary>
        public static bool DoesTestPlanNameContainFunction(string sTestPlanName)
        {
            return SPidAppObsaro.Contains(sTestPlanName, "FUNCTION", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Because string.Contains is case-sensitive, "Sat" or "station" returns false here; the
        /// same holds for "OLD" in DoesRelayNameContainOld.
        /// </summary>
        public static bool DoesTestPlanNameContainSatOrStation(string sTestPlanName)
        {
            return sTestPlanName.Contains("SAT") || sTestPlanName.Contains("STATION");
        }

        public static bool DoesRelayNameContainOld(string sRelayName)
        {
               return sRelayName.Contains("OLD");
        }

        /// <summary>
        /// Any one of the three fragments is enough, and the same test also excludes a name from
        /// DoesFilenameContainsBKString.
        /// </summary>
        public static bool DoesFilenameContainBELRAVELString(string sFilename)
        {
            return SPidAppObsaro.Contains(sFilename, "HAA", StringComparison.OrdinalIgnoreCase) ||
                SPidAppObsaro.Contains(sFilename, "C30", StringComparison.OrdinalIgnoreCase) ||
                SPidAppObsaro.Contains(sFilename, "SP", StringComparison.OrdinalIgnoreCase);
        }

        public static bool DoesFilenameContainsBKString(string sFilename)
        {
            // A name matching the BELRAVEL strings is never treated as BK, even if it contains "BK".
            return SPidAppObsaro.Contains(sFilename, "BK", StringComparison.OrdinalIgnoreCase) && !DoesFilenameContainBELRAVELString(sFilename);
        }

        public static bool DoesFilenameContainsRFL(string sFilename)
        {
            return SPidAppObsaro.Contains(sFilename, "RFL", StringComparison.OrdinalIgnoreCase);
        }

        public static bool DoesFilenameContainsBusTie(string sFilename)
        {
            // Both fragments must be found, but neither their order nor their adjacency is checked
            // here.
            return SPidAppObsaro.Contains(sFilename, "BUS", StringComparison.OrdinalIgnoreCase) && 
                SPidAppObsaro.Contains(sFilename, "TIE", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the formula unchanged when its parentheses balance by count and an empty string
        /// otherwise. Null or empty input counts as balanced and is returned as is, so null comes
        /// back as null.
        /// </summary>
        public static String GetParenthesisCheckedFormula(string sFormula)
        {
            if(! DoesParenthesisMatch(sFormula))
            {
                return string.Empty;
            }
            else
            {
                return sFormula;
            }
        }

        public static String GetBELRAVELFaultTypeFormula(string sFormula)
        {
            string sNewFormula = string.Empty;

            if (!string.IsNullOrEmpty(sFormula))
            {
                // "FaultType".ToUpper() yields FAULTTYPE, and Replace is ordinal and
                // case-sensitive, so only the all-caps spelling is renamed. "IF(FAULTTYPE=1,..."
                // becomes "IF(PS_Converter_FaultType=1,...", while a mixed-case "FaultType" stays
                // as it is.
                sNewFormula = sFormula.Replace("FaultType".ToUpper(), "PS_Converter_FaultType");
            }

            return sNewFormula;
        }

        public static bool DoesParenthesisMatch(string sFormula)
        {
            if(string.IsNullOrEmpty(sFormula))
            {
                return true;
            }

            // Only the totals of '(' and ')' are compared, not their order, so ")(" counts as
            // matching.
            int leftCnt = sFormula.Count(c => c == '(');
            int rightCnt = sFormula.Count(c => c == ')');

            if (leftCnt == rightCnt)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Yields either a number or text, never both. Text that IsInvariantNumeric accepts is
        /// parsed with the invariant culture and strVal stays empty; anything else goes to strVal
        /// with dblValue left at 0.
        /// </summary>
        public static void GetFormulaExpressionValue(string expression, out double dblValue, out string strVal)
        {
            dblValue = 0;
            strVal = string.Empty;
            if (StringHelper.IsInvariantNumeric(expression))
            {
                dblValue = Convert.ToDouble(expression, System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                strVal = expression;
            }
        }

        /// <summary>
        /// True when '#' appears anywhere in the string; an empty string gives false and null
        /// throws when Length is read.
        /// </summary>
        public static bool HasRelativeReference(string sInString)
        {
            bool bRelativeRef = false;

            if (sInString.Length > 0 && sInString.IndexOf('#') >= 0)
            {
                bRelativeRef = true;
            }
            return bRelativeRef;
        }
        /// <summary>
        /// Looks for any subPattern item followed by any integer from nRangeLow to nRangeHigh
        /// inclusive; for example, "R" with 1..9 tries R1 through R9. It stops at the first hit
        /// that survives the boundary check. An empty input, an empty subPattern, or nRangeLow
        /// above nRangeHigh returns false.
        /// </summary>
        public static bool FormulaHasReferences(string sInString, int nRangeLow, int nRangeHigh, params Object[] subPattern)
        {
            bool bStrContainsReference = false;
            int subPatternCount = subPattern.Length;

            if (sInString.Length > 0)
            {
                // The text is upper-cased and the regex ignores case, but the IndexOf below is
                // case-sensitive, so subPattern items are expected in upper case for the positions
                // to line up.
                string sDist = sInString.ToUpper();
                int i, j;

                for (i = 0; i < subPatternCount; i++)
                {
                    for (j = nRangeLow; j <= nRangeHigh; j++)
                    {
                        string textToFind = subPattern[i] + j.ToString();
                        // The '+' applies only to the last character of textToFind, and the
                        // surrounding classes may match nothing, so the regex alone does not
                        // enforce token boundaries; the later boundary check does.
                        string checkPattern = @"[^a-zA-Z0-9_]*" + textToFind + "+[^a-zA-Z0-9_]*";
                        MatchCollection mc;
                        if ((mc = Regex.Matches(sDist, checkPattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture)).Count > 0)
                        {
                            List<int> matchIndexList = new List<int>();

                            // A match can begin with leading separators, so the offset of
                            // textToFind inside the match is added. In "(R1+2)" the match "(R1+"
                            // starts at 0 and the reference itself at 1.
                            foreach (Match match in mc)
                            {
                                string subStr = match.ToString();
                                // get start index of symbol in substring 
                                int subIndex = subStr.IndexOf(textToFind, 0);

                                // get start index of symbol in whole string
                                int index = match.Index + subIndex;
                                matchIndexList.Add(index);
                            }

                            if (matchIndexList.Count > 0)
                            {
                                int refStrLen = textToFind.Length;
                                // Drops hits that touch a word character, so R1 is not reported
                                // inside IR10 or R12.
                                CheckForMiddleOfTheStringMatches(matchIndexList, refStrLen, sDist);
                            }

                            // Checked again because the boundary check may have removed every hit.
                            if(matchIndexList.Count > 0)
                            {
                                bStrContainsReference = true;
                                break;
                            }
                        }
                    }   // for loop
                    if (bStrContainsReference)
                    {
                        break;
                    }
                }
            }

            return bStrContainsReference;
        }

        /// <summary>
        /// Returns the start positions of whole B-plus-sNum tokens in the upper-cased text, in the
        /// ascending order that ReplaceActionConditionReference needs. For sNum "1" and the text
        /// "B1 AND B12", only 0 survives, because B12 fails the boundary check. Empty input or an
        /// empty sNum gives an empty list.
        /// </summary>
        public static List<int> ActionConditionHasReferences(string sInString, string sNum)
        {
            List<int> matchIndexList = new List<int>();

            if (sInString.Length > 0 && sNum.Length > 0)
            {
                string textToFind = "B" + sNum;
                string sDist = sInString.ToUpper();
                string checkPattern = @"[^a-zA-Z0-9_]*" + textToFind + "+[^a-zA-Z0-9_]*";
                MatchCollection mc;
                if ((mc = Regex.Matches(sDist, checkPattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture)).Count > 0)
                {
                    foreach (Match match in mc)
                    {
                        string subStr = match.ToString();
                        // get start index of symbol in substring 
                        int subIndex = subStr.IndexOf(textToFind, 0);

                        // get start index of symbol in whole string
                        int index = match.Index + subIndex;
                        matchIndexList.Add(index);
                    }
                }

                if (matchIndexList.Count > 0)
                {
                    int refStrLen = textToFind.Length;
                    CheckForMiddleOfTheStringMatches(matchIndexList, refStrLen, sDist);
                }
            }

            return matchIndexList;
        }

        /// <summary>
        /// Edits matchIndexList in place. A hit at the start is dropped when the character after it
        /// is a word character, a hit that ends the string when the character before it is, and any
        /// other hit when either neighbour is. When the whole text is the reference, nothing is
        /// removed.
        /// </summary>
        private static void CheckForMiddleOfTheStringMatches(List<int> matchIndexList, int refStrLen, string sInStr)
        {
            if (matchIndexList.Count > 0 && refStrLen > 0)
            {
                List<int> refToRemove = new List<int>();

                for (int i = 0; i < matchIndexList.Count; i++)
                {
                    int matchIndex = matchIndexList[i];

                    if (matchIndex == 0 && sInStr.Length > refStrLen)
                    {
                        if (IsAlphaNumeric(sInStr[refStrLen].ToString()))
                        {
                            refToRemove.Add(matchIndex);
                        }
                    }
                    else if (matchIndex + refStrLen == sInStr.Length && sInStr.Length > refStrLen)
                    {
                        if (IsAlphaNumeric(sInStr[matchIndex - 1].ToString()))
                        {
                            refToRemove.Add(matchIndex);
                        }
                    }
                    else if (sInStr.Length > refStrLen && (IsAlphaNumeric(sInStr[matchIndex - 1].ToString()) || IsAlphaNumeric(sInStr[matchIndex + refStrLen].ToString())))
                    {
                        refToRemove.Add(matchIndex);
                    }
                }

                // remove refToRemove from matchIndexList
                for (int rem = 0; rem < refToRemove.Count; rem++)
                {
                    // Positions are distinct, so removing by value drops exactly the flagged
                    // entries.
                    if (matchIndexList.Contains(refToRemove[rem]))
                    {
                        matchIndexList.Remove(refToRemove[rem]);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the text by copying the spans between positions and writing replaceString where
        /// each lenPattern-long reference stood. Indexes must be ascending and at least lenPattern
        /// apart, or Substring gets a negative length and throws. For "B1 AND B1" with indexes 0
        /// and 7, lenPattern 2 and replacement "X", the result is "X AND X". An empty list returns
        /// a copy of the input.
        /// </summary>
        public static string ReplaceActionConditionReference(string sInString, string replaceString, List<int> indexes, int lenPattern)
        {
            string sDist = string.Empty;
            string sWrk = string.Empty;
            int replaceStrLen = replaceString.Length;
            int first = 0;

            for (int i = 0; i < indexes.Count; i++)
            {
                sWrk += sInString.Substring(first, indexes[i] - first);
                sWrk += replaceString;
                first = indexes[i] + lenPattern;
            }
            sWrk += sInString.Substring(first);

            sDist = sWrk;
            return sDist;
        }

        public static bool IsOp(String strVal)
        {
            return strVal.Equals("OP", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The numeric overloads use exact equality with -998 here and -999 in IsNoOp, so a value
        /// such as -998.0000001 does not match.
        /// </summary>
        public static bool IsOp(double dVal)
        {
            return dVal == -998;
        }

        public static bool IsNoOp(String strVal)
        {
            return strVal.Equals("NO OP", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsNoOp(double dVal)
        {
            return dVal == -999;
        }

        /// <summary>
        /// Pass and fail checks ignore case; a null strVal throws on Equals.
        /// </summary>
        public static bool IsPass(string strVal)
        {
            return strVal.Equals("PASS", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsFail(string strVal)
        {
            return strVal.Equals("FAIL", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsTimeTest(string macroType)
        {
            // Eight exact, case-sensitive codes; IsTimeVariableUnits reuses this list.
            if (macroType == "TOCPLT" || macroType == "TIMEI" ||
                macroType == "TOVPLT" || macroType == "TIMEV" ||
                macroType == "TFRPLT" || macroType == "TIMEF" ||
                macroType == "TPHPLT" || macroType == "TIMEPH")
            {
                return true;
            }
            return false;
        }

        public static bool IsPlotTest(string macroType)
        {
            if(macroType == "PLOTII" || macroType == "PLOTVV")
            {
                return true;
            }
            return false;
        }

        public static string MakeValidFilename(string filename)
        {
            // Each character that Path.GetInvalidFileNameChars reports for the running platform
            // becomes '_', and surrounding whitespace is trimmed afterwards. On a platform where
            // '/' is invalid, "a/b " becomes "a_b".
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                filename = filename.Replace(c, '_');
            }
            return filename.Trim();
        }

        public static double ConvertMSecToSec(double mSecVal)
        {
            // Plain division, so 1500 ms gives 1.5 s.
            return mSecVal / 1000;
        }

        public static double ConvertCyclesToSec(double cyclesVal, double frequencyVal)
        {
            // Seconds equal cycles divided by hertz, so 30 cycles at 60 Hz gives 0.5 s. Because
            // this is double division, a zero frequency yields infinity or NaN rather than an
            // exception.
            return cyclesVal / frequencyVal;
        }

        public static string ConvertSteadyStateSenseSource(string senseSource)
        {
            // Keeps a valid LN or GN logic input name and replaces anything else with LN1: "GN3"
            // stays, while "IN1" becomes "LN1".
            if(IsValidLogicInputName(senseSource))
            {
                return senseSource;
            }
            return "LN1";
        }

        public static bool IsValidSourceName(string srcName)
        {
            bool bIsValidName = false;

            // True only when the name is neither an F2 current source nor an F2 voltage source; an
            // empty name fails both tests and so counts as valid.
            if (!ConverterHelper.IsF2CurrentSource(srcName) && !ConverterHelper.IsF2VoltageSource(srcName))
            {
                bIsValidName = true;
            }

            return bIsValidName;
        }
        public static bool IsF2CurrentSource(string srcName)
        {
            bool bIsF2Current = false;

            if (srcName.Length > 0)
            {
                // Only the first character is checked against H, L, G, K and J, so any name
                // starting with one of them counts, for example "LN1". Other names must be exactly
                // "IM" or "TM". The test is case-sensitive, and an empty name gives false.
                switch (srcName[0])
                {
                    case 'H':
                    case 'L':
                    case 'G':
                    case 'K':
                    case 'J':
                        bIsF2Current = true;
                        break;
                    default:
                        if (srcName == "IM" || srcName == "TM")
                        {
                            bIsF2Current = true;
                        }
                        break;
                }
            }

            return bIsF2Current;
        }

        public static bool IsF2VoltageSource(string srcName)
        {
            bool bIsF2Voltage = false;

            if (srcName.Length > 0)
            {
                // A first character of 'U' or exactly "VM"; the Length guard keeps the index into
                // srcName in range.
                if (srcName[0] == 'U' || srcName == "VM")
                {
                    bIsF2Voltage = true;
                }
            }

            return bIsF2Voltage;
        }

        public static bool IsValidLogicOutputName(string srcName)
        {
            bool bIsValidName = false;
            string chkStr = string.Empty;
            string sNumber = string.Empty;

            // Requires more than two characters, an LP or GP prefix, and a remainder that
            // StringHelper.IsInvariantNumeric accepts, so "LP" alone is rejected by length.
            if (srcName.Length > 2)
            {
                chkStr = srcName.Substring(0, 2);
                sNumber = srcName.Substring(2, srcName.Length - 2);

                if ((chkStr == "LP" || chkStr == "GP") && StringHelper.IsInvariantNumeric(sNumber))
                {
                    bIsValidName = true;
                }
            }
            return bIsValidName;
        }

        public static bool IsValidLogicInputName(string srcName)
        {
            // Same shape as IsValidLogicOutputName, using the LN and GN prefixes.
            if (srcName.Length > 2)
            {
                string sNumber = srcName.Substring(2);

                string chkStr = srcName.Substring(0, 2);

                if ((chkStr == "LN" || chkStr == "GN") && StringHelper.IsInvariantNumeric(sNumber))
                {
                    return true;
                }
            }
            return false;
        }

        public static EPWinChannelType GetChannelType(int channelKey)
        {
            EPWinChannelType ePWinChannelType = EPWinChannelType.Undefined;

            byte[] byteArr = new byte[4];
            // The int's four bytes, in BitConverter order (the machine's byte order), are read as
            // four ASCII characters and compared with five four-letter tags; any other result
            // leaves the type Undefined.
            byteArr = BitConverter.GetBytes(channelKey);
            String asciiStr = Encoding.ASCII.GetString(byteArr);

            switch (asciiStr)
            {
                case "ANLG":
                    ePWinChannelType = EPWinChannelType.Analog;
                    break;

                case "DIGL":
                    ePWinChannelType = EPWinChannelType.Digital;
                    break;

                case "MOTN":
                    ePWinChannelType = EPWinChannelType.Motion;
                    break;

                case "DUAL":
                    ePWinChannelType = EPWinChannelType.Dual;
                    break;

                case "COMP":
                    ePWinChannelType = EPWinChannelType.Compressed;
                    break;
            }
            return ePWinChannelType;
        }


        // When the data styles (color or italics) are set for a label, that indicates that the user selected
        // a special relay quantity value (typically one of the Scale Factor Converter (BELRAVEL) Relays).
        // This function will return true to indicate that the corresponding BELRAVEL name should be displayed in the results.
        public static bool IsPopulatedWsLabel(string label)
        {
            // Upper-casing makes the comparison case-insensitive across the eight labels.
            switch (label.ToUpper())
            {
                case "PT_RATIO":
                case "CT_RATIO":
                case "RATEDVOLTAGE":
                case "FAULTTYPE":
                case "PT_CONNECT":
                case "SYSTEMROTATION":
                case "SRCSELECTION":
                case "VOLTORIENTATION":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a comma-separated list of substr calls over colName in 200-character chunks,
        /// always ending with an open-ended call and a trailing ", ". For count 3 and colName "C"
        /// the result is "substr(C, 0, 200), substr(C, 201, 200), substr(C, 401), ". A count of 1
        /// or less yields only "substr(C, 0), ".
        /// </summary>
        public static string GetSubStringExpression(int count, string colName)
        {
            string sDist = string.Empty;
            int startInd = 0;
            int lenStr = 0;
            int strLenPlusOne = 200;

            startInd = 0;
            lenStr = strLenPlusOne;
            for (int i = 1; i < count; i++)
            {
                sDist += "substr(";
                sDist += colName;
                sDist += ", " + startInd.ToString() + ", " + strLenPlusOne.ToString() + "), ";
                startInd = lenStr + 1;
                lenStr = strLenPlusOne * (i + 1);
            }

            sDist += "substr(" + colName + ", " + startInd.ToString() + "), ";
            return sDist;
        }

        public static String BuildFormattedString(String Message, params object[] arguments)
        {
            StringBuilder Builder = new StringBuilder();
            // AppendFormat treats Message as a composite format string, so a placeholder index
            // beyond the supplied arguments throws FormatException.
            Builder.AppendFormat(Message, arguments);
            return Builder.ToString();
        }

        // If R# is used in C..Z, it is invalid.  Only R1..R9 and IR are available for use in results equations
        // when the more than 1 meas points are used in the script.
        public static bool InvalidReferencesInResult(string formula)
        {
            // The $ anchor limits the check to the end of the formula: "R#" is flagged, but "R# +
            // 1" and "A#" are not.
            Regex reg = new Regex("[c-zC-Z]#$");
            return reg.IsMatch(formula);
        }

        public static bool IsTimeVariableUnits(string macroType)
        {
            // The eight IsTimeTest codes plus FRRMPT, SSIMUL and TRANS.
            if (IsTimeTest(macroType) ||
                macroType == "FRRMPT" ||
                macroType == "SSIMUL" ||
                macroType == "TRANS")
            {
                return true;
            }
            return false;
        }

        public static void GetValueOrFormula(string inStr, out string val, out string formula)
        {
            val = string.Empty;
            formula = string.Empty;
            // A leading '=' marks a formula: the rest goes to formula and val stays empty, so
            // "=A1*2" gives formula "A1*2". Anything else, including an empty string, goes to val,
            // and a lone "=" leaves both outputs empty.
            if (inStr.Length > 0 && inStr[0] == '=')
            {
                formula = inStr.Substring(1);
            }
            else
            {
                val = inStr;
            }
        }

        public static bool IsToleranceAbsolute(string macroType)
        {
            bool bIsInstantaneous = false;

            // Ten exact codes return true and all others return false. FRDRMP and LRAMPF are also
            // the two codes for which ActualLabelSimple.SetError uses no percent unit.
            switch (macroType)
            {
                case "ASYNCH":
                case "CLOSEA":
                case "CREEPF":
                case "FRDRMP":
                case "LRAMPF":
                case "LRMPFS":
                case "MAXTAI":
                case "MAXTAV":
                case "PHROTI":
                case "PHROTV":
                    bIsInstantaneous = true;
                    break;
            }

            return bIsInstantaneous;
        }

        // These are the labels that contain references that we should track so
        // we don't overwrite the reference when the results are calcualted.
        public static bool IsSuppressedWsLabel(string label)
        {
            // Case-insensitive over thirteen labels; FAULTTYPE also appears in IsPopulatedWsLabel
            // and ACTIONCOMPANGLE in IsDuplicateWsLabel. A null label throws on Equals.
            return label.Equals("SENSESIGNAL", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("SENSECONTACT", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("SENSEDELAY", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("SENSEDURATION", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("SENSESOURCE", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("ZEROCROSSING", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("TIMEUNITS", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("FAULTTYPE", StringComparison.OrdinalIgnoreCase) ||    // FaultType (string)
                   label.Equals("FAULTEQUATION", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("FAULTVOLTAGE", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("ACTIONCOMPANGLE", StringComparison.OrdinalIgnoreCase) ||   // ActionCompAngle (double)
                   label.Equals("KFACTOR", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("BETWEENPULSES", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Exact text comparison with the built-in default formulas. The BELRAVEL form differs only in
        /// its final fallback value (-30 instead of 0). A non-BELRAVEL formula matching the default is
        /// also accepted with bIsBELRAVEL true.
        /// </summary>
        public static bool IsDefaultActionCompFormula(string formula, bool bIsBELRAVEL)
        {
            // With bIsBELRAVEL false, only the text ending in the 0 fallback is accepted, so the
            // -30 form returns false. Any difference in spacing, quoting or case also returns
            // false.
            if (bIsBELRAVEL && formula == "if(FaultType=\"A-B-C\",0,if(PT_Connect=\"Wye\",if(FaultType=\"A-G\",0,if(FaultType=\"B-G\",if(SystemRotation=\"ABC\",-120,-240),if(FaultType=\"C-G\",if(SystemRotation=\"ABC\",-240,-120),if(FaultType=\"A-B\",if(SystemRotation=\"ABC\",-330,-150),if(FaultType=\"B-C\",if(SystemRotation=\"ABC\",-90,-270),if(FaultType=\"C-A\",if(SystemRotation=\"ABC\",-210,-30),-30)))))),if(FaultType=\"A-B\",if(SystemRotation=\"ABC\",-330,-150),if(FaultType=\"B-C\",if(SystemRotation=\"ABC\",-90,-270),if(FaultType=\"C-A\",if(SystemRotation=\"ABC\",-210,-30),-30)))))")
            {
                return true;
            }
            else if (formula == "if(FaultType=\"A-B-C\",0,if(PT_Connect=\"Wye\",if(FaultType=\"A-G\",0,if(FaultType=\"B-G\",if(SystemRotation=\"ABC\",-120,-240),if(FaultType=\"C-G\",if(SystemRotation=\"ABC\",-240,-120),if(FaultType=\"A-B\",if(SystemRotation=\"ABC\",-330,-150),if(FaultType=\"B-C\",if(SystemRotation=\"ABC\",-90,-270),if(FaultType=\"C-A\",if(SystemRotation=\"ABC\",-210,-30),0)))))),if(FaultType=\"A-B\",if(SystemRotation=\"ABC\",-330,-150),if(FaultType=\"B-C\",if(SystemRotation=\"ABC\",-90,-270),if(FaultType=\"C-A\",if(SystemRotation=\"ABC\",-210,-30),0)))))")
            {
                return true;
            }
            return false;
        }

        public static bool IsDuplicateWsLabel(string label)
        {
            // Three labels, compared case-insensitively; ACTIONCOMPANGLE is also listed in
            // IsSuppressedWsLabel.
            return label.Equals("MAXTIMEVALUE", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("MAXEXPECTEDVALUE", StringComparison.OrdinalIgnoreCase) ||
                   label.Equals("ACTIONCOMPANGLE", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsWorkerCancelled(BackgroundWorker worker)
        {
            // A null worker is treated as not cancelled, so callers without a BackgroundWorker can
            // pass null.
            return (null == worker) ? false : worker.CancellationPending;
        }

        public static string RemoveAllControlCharacters(string sCleanup)
        {
            // Drops every char for which char.IsControl is true, such as tab, CR and LF, so
            // "a\tb\r\n" becomes "ab". A null input throws in Where.
            return new string((sCleanup.Where(c => (!char.IsControl(c)))).ToArray());
        }

        /// <summary>
        /// TimeDelay is the last entry of every label array except TimeLabels.
        /// </summary>
        public static string[] TimeLabels = { "TimeDial", "TapValue" };
        public static string[] MhoLabels = { "FReach", "MTA", "TimeDelay" };
        public static string[] OMhoLabels = { "FReach", "MTA", "RReach", "RMTA", "TimeDelay" };
        public static string[] QuadPolarLabels = { "Reach1", "Angle1", "Reach2", "Angle2", "Reach3", "Angle3", "Reach4", "Angle4", "TimeDelay" };
        public static string[] QuadRectangularLabels = { "Res1", "React1", "Res2", "React2", "Res3", "React3", "Res4", "React4", "TimeDelay" };
    }
}
