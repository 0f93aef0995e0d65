/*
 * Converts raw values from database rows and XML attributes into typed values, and gives each kind
 * of missing value a fixed fallback. The public-facing helpers come in row/XML pairs that pass
 * through to one private reader per type. A flag passed to that reader picks the missing test:
 * DBNull for row cells, and a null or empty string for XML attributes, because GetAttribute
 * returns an empty string when the attribute is absent. Present values go straight to Convert, so
 * malformed text throws instead of falling back. Formula cells are also cut at their first '=' and
 * have old keyword names rewritten.
 */
using System;
using System.Data;
using System.Xml;
using Obsaro.ProTesT.Common;
using Obsaro.Util;

namespace Obsaro.Converter.Library
{
    public class CommonBaseData
    {
        protected const string DefaultLocationName = "LocationName";
        protected const string DefaultRelayName = "RelayName";
        protected const string DefaultTestPlanName = "TestPlanName";
        protected const string DefaultTestName = "TestName";
        protected const string DefaultUserName = "UserName";
        protected const string DefaultFaultName = "Fault";
        /// <summary>
        /// Holds the enum's default value until SetLegacyDBType is called, so IsF6TesTDatabase is
        /// only meaningful after that call.
        /// </summary>
        protected ELegacyDb m_eLegacyDb { get; private set; }

        public CommonBaseData()
        {
        }

        protected bool IsF6TesTDatabase
        {
            get
            {
                return m_eLegacyDb == ELegacyDb.TesTDb;
            }
        }

        /// <summary>
        /// Returns the first descendant with the given tag name, in document order, or null when
        /// there is none; bRequired does not change the result.
        /// </summary>
        protected XmlElement GetSingleElement(XmlElement oNode, string sElementName, bool bRequired)
        {
            XmlNodeList xmlSingeList = oNode.GetElementsByTagName(sElementName);
            if (xmlSingeList.Count > 0)
            {
                return (XmlElement)xmlSingeList[0];
            }
            return null;
        }

        /// <summary>
        /// Missing cells read as int.MinValue, so callers can tell an absent value from a stored 0;
        /// the SetZero variants below fold both into 0.
        /// </summary>
        protected int ReadRowInt(DataRow row, int idx)
        {
            return ReadInt(row[idx], int.MinValue, true);
        }

        protected int ReadXmlInt(XmlElement xml, string attr)
        {
            return ReadInt(xml.GetAttribute(attr), int.MinValue, false);
        }

        protected int ReadRowIntSetZero(DataRow row, int idx)
        {
            return ReadInt(row[idx], 0, true);
        }

        protected int ReadXmlIntSetZero(XmlElement xml, string attr)
        {
            return ReadInt(xml.GetAttribute(attr), 0, false);
        }

        protected string ReadRowString(DataRow row, int idx)
        {
            return ReadString(row[idx], true);
        }

        /// <summary>
        /// Keeps only the text after the first '=', so "X=wdg1TapAmps*2" becomes "wdg1TapAmps*2"
        /// and then "wdg1AmpsSec*2"; a cell without '=' or a missing cell yields an empty string.
        /// </summary>
        protected string ReadRowFormula(DataRow row, int idx)
        {
            string s = ReadRowString(row, idx);
            int i = s != null ? s.IndexOf("=") : -1;
            s = i >= 0 ? s.Substring(i + 1) : string.Empty;
            s = ConvertOldPredefinedKeyword(s);
            return s;
        }

        protected string ReadOrReplaceRowString(DataRow row, int idx, String sReplaceStr, bool bRemoveControlChar)
        {
            return ReadOrReplaceString(row[idx], true, sReplaceStr, bRemoveControlChar);
        }

        protected string ReadXmlString(XmlElement xml, string attr)
        {
            return ReadString(xml.GetAttribute(attr), false);
        }

        //Read Double

        protected double ReadRowDouble(DataRow row, int idx)
        {
            return ReadDouble(row[idx], true);
        }

        protected double ReadXmlDouble(XmlElement xml, string attr)
        {
            return ReadDouble(xml.GetAttribute(attr), false);
        }

        /// <summary>
        /// A missing value gives double.MinValue as a sentinel; text is parsed with the current
        /// culture, so the decimal separator follows the machine settings.
        /// </summary>
        private double ReadDouble(object value, bool db)
        {
            double dbl = double.MinValue;
            if (!(db ? value == DBNull.Value : String.IsNullOrEmpty(value as string)))
                dbl = Convert.ToDouble(value);
            return dbl;
        }

        //Read Char

        protected char ReadRowChar(DataRow row, int idx)
        {
            return ReadChar(row[idx], true);
        }

        protected char ReadXmlChar(XmlElement xml, string attr)
        {
            return ReadChar(xml.GetAttribute(attr), false);
        }

        /// <summary>
        /// Returns the first character of the untrimmed text, so a leading space is returned as '
        /// '; missing or empty values give '\0'.
        /// </summary>
        private char ReadChar(object value, bool db)
        {
            char c = '\0';
            Boolean isNull = db ? value == DBNull.Value : String.IsNullOrEmpty(value as string);
            string s = String.Empty;
            if (!isNull)
            {
                s = value.ToString();
                if (s.Length > 0)
                {
                    c = s[0];
                }
                else
                {
                    c = '\0';
                }
            }
            return c;
        }

        protected DateTime ReadOrReplaceRowDateTime(DataRow row, int idx, DateTime dtReplace)
        {
            DateTime dt = ReadRowDateTime(row, idx);
            // ReadRowDateTime uses DateTime.MinValue as its missing marker, so a stored value that
            // really equals MinValue is replaced as well.
            if (dt == DateTime.MinValue)
                dt = dtReplace;
            return dt;
        }

        protected DateTime ReadRowDateTime(DataRow row, int idx)
        {
            return ReadDateTime(row[idx], true);
        }

        protected DateTime ReadXmlDateTime(XmlElement xml, string attr)
        {
            return ReadDateTime(xml.GetAttribute(attr), false);
        }

        protected void SetLegacyDBType(ELegacyDb eLegacyDb)
        {
            m_eLegacyDb = eLegacyDb;
        }

        protected byte ReadRowByte(DataRow row, int idx)
        {
            return ReadByte(row[idx], true);
        }

        /// <summary>
        /// Convert.ToByte throws OverflowException for numbers outside 0 to 255 instead of clamping
        /// them.
        /// </summary>
        private byte ReadByte(object value, bool db)
        {
            byte b = 0;
            if (!(db ? value == DBNull.Value : String.IsNullOrEmpty(value as string)))
                b = Convert.ToByte(value);
            return b;
        }

        private int ReadInt(object value, int defaultvalue, bool db)
        {
            int i = defaultvalue;
            if (!(db ? value == DBNull.Value : String.IsNullOrEmpty(value as string)))
                i = Convert.ToInt32(value);
            return i;
        }

        private string ReadString(object value, bool db)
        {
            string s = string.Empty;
            if (!(db ? value == DBNull.Value : String.IsNullOrEmpty(value as string)))
                s = value.ToString().Trim();
            return s;
        }

        /// <summary>
        /// Whitespace-only text is trimmed to empty and then replaced as well, so "   " becomes
        /// sReplaceStr. Control characters are stripped after that choice, so they are removed from
        /// the replacement string too.
        /// </summary>
        private string ReadOrReplaceString(object value, bool db, String sReplaceStr, bool bRemoveControlChar)
        {
            String s = sReplaceStr;
            if (!(db ? value == DBNull.Value : String.IsNullOrEmpty(value as string)))
            {
                s = value.ToString().Trim();
                if (s.Length < 1)
                {
                    s = sReplaceStr;
                }
            }
            else
            {
                s = sReplaceStr;
            }

            if (bRemoveControlChar)
            {
                s = ConverterHelper.RemoveAllControlCharacters(s);
            }
            return s;
        }

        private DateTime ReadDateTime(object value, bool db)
        {
            DateTime dt = DateTime.MinValue;
            if (!(db ? value == DBNull.Value : String.IsNullOrEmpty(value as string)))
                dt = Convert.ToDateTime(value);
            return dt;
        }

        protected bool ReadRowBoolean(DataRow row, int idx)
        {
            return ReadBoolean(row[idx], true);
        }

        /// <summary>
        /// Numeric cells convert as nonzero meaning true; string values must be "True" or "False"
        /// in any case, or Convert throws.
        /// </summary>
        private bool ReadBoolean(object value, bool db)
        {
            bool result = false;
            if (!(db ? value == DBNull.Value : String.IsNullOrEmpty(value as string)))
                result = Convert.ToBoolean(value);
            return result;
        }

        /// <summary>
        /// Renames old predefined names in place, matching case-insensitively but writing the new
        /// name in the casing shown, so "WDG2TAPAMPS" becomes "wdg2AmpsSec". Each group's Contains
        /// check skips its replacements when no old name can be present. Only windings 1 to 6 and
        /// OC1 to OC5 are covered.
        /// </summary>
        private string ConvertOldPredefinedKeyword(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                if (s.Contains("TapAmps", StringComparison.OrdinalIgnoreCase))
                {
                    s = s.Replace("wdg1TapAmps", "wdg1AmpsSec", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("wdg2TapAmps", "wdg2AmpsSec", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("wdg3TapAmps", "wdg3AmpsSec", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("wdg4TapAmps", "wdg4AmpsSec", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("wdg5TapAmps", "wdg5AmpsSec", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("wdg6TapAmps", "wdg6AmpsSec", StringComparison.OrdinalIgnoreCase);
                }
                if (s.Contains("_3I2set", StringComparison.OrdinalIgnoreCase))
                {
                    s = s.Replace("OC1_3I2set", "OC1_I2set", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("OC2_3I2set", "OC2_I2set", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("OC3_3I2set", "OC3_I2set", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("OC4_3I2set", "OC4_I2set", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("OC5_3I2set", "OC5_I2set", StringComparison.OrdinalIgnoreCase);
                }
                if (s.Contains("_3I2Td", StringComparison.OrdinalIgnoreCase))
                {
                    s = s.Replace("OC1_3I2Td", "OC1_I2Td", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("OC2_3I2Td", "OC2_I2Td", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("OC3_3I2Td", "OC3_I2Td", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("OC4_3I2Td", "OC4_I2Td", StringComparison.OrdinalIgnoreCase);
                    s = s.Replace("OC5_3I2Td", "OC5_I2Td", StringComparison.OrdinalIgnoreCase);
                }
            }
            return s;
        }
    }
}
