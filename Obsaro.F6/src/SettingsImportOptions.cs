/*
 * Holds the XML-serializable options for importing settings and the per-column field layout built
 * from them. SettingsImportOptionsInfo carries the parsing choices and selected column names, and
 * GetDefaultSettingsFieldInfoForColumns turns those names into a SettingsFieldInfo with one
 * FieldRowItem per column. The grid constructor of SettingsFieldInfo instead reads each row's
 * combined columns, width, truncate text and truncate enum from a BoundGrid. FieldRowItem keeps
 * its truncate text and ESettingsTruncateChar in step through ResolveStringAndEnum, and
 * GetTruncateString yields the literal character to cut at.
 */
using Obsaro.Infrastructure;
using Obsaro.UI.Grid;
using System.Collections.Generic;
using System.Xml.Serialization;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.Model;

namespace Obsaro.F6
{
    /// <summary>
    /// This class contains the options used to import settings.
    /// </summary>
    public class SettingsImportOptionsInfo
    {
        [XmlAttribute("is-delimited-file")]
        public bool IsDelimitedFile { get; set; }

        [XmlAttribute("delimiter")]
        public EDelimiter Delimiter { get; set; }

        [XmlAttribute("is-text-quoted")]
        public bool IsTextQuoted { get; set; }

        [XmlAttribute("are-columns-combined")]
        public bool Obs_AreColumnsCombined { get => false; set => value = false; }

        [XmlAttribute("settings-per-line")]
        public int SettingsPerLine { get; set; }

        [XmlAttribute("start-line")]
        public int StartLine { get; set; }

        [XmlAttribute("ignore-comments")]
        public bool IgnoreComments { get; set; }

        [XmlAttribute("comment-tokens")]
        public string[] CommentTokens { get; set; }

        [XmlAttribute("force-legal-symbols")]
        public bool ForceLegalSymbols { get; set; }

        /// <summary>
        /// Defaults to true through the property initializer, which the constructor leaves
        /// untouched.
        /// </summary>
        [XmlAttribute("is-value-invariant")]
        public bool IsValueInvariant { get; set; } = true;

        [XmlAttribute("space-convert-to")]
        public string SpaceConvertTo { get; set; }

        [XmlAttribute("force-protest-rules")]
        public bool ForceProtestRules { get; set; }

        [XmlAttribute("clear-existing")]
        public bool ClearExisting { get; set; }

        [XmlArray("setting-columns")]
        [XmlArrayItem("column")]
        public List<string> SelectedColumns { get; set; } = new List<string>();

        [XmlArray("field-infos")]
        [XmlArrayItem("field-info")]
        public List<SettingsFieldInfo> FieldInfo { get; set; } = new List<SettingsFieldInfo>();

        public SettingsImportOptionsInfo()
        {
            IsDelimitedFile = true;
            StartLine = 1;
            SettingsPerLine = 1;
            IsTextQuoted = true;
            Delimiter = EDelimiter.Comma;
            CommentTokens = new[] { "%", "#", "'" };
            SpaceConvertTo = "_";
        }

        /// <summary>
        /// Builds one FieldRowItem per selected column, in list order, each mapped to a single
        /// source column numbered upward from iStartCol; for example, columns A, B, C with
        /// iStartCol 2 get combined columns [2], [3] and [4], width 0 and no truncation, and an
        /// empty SelectedColumns gives an empty FieldRowList.
        /// </summary>
        public SettingsFieldInfo GetDefaultSettingsFieldInfoForColumns(int iStartCol)
        {
            SettingsFieldInfo oInfo = new SettingsFieldInfo();
            int iCol = iStartCol;
            foreach (string s in SelectedColumns)
            {
                FieldRowItem rowItem = new FieldRowItem();
                rowItem.ColumnName = s;
                rowItem.ColumnWidth = 0;
                rowItem.CombinedColsList.Add(iCol++);
                rowItem.TruncateString = string.Empty;
                rowItem.TruncateChar = ESettingsTruncateChar.None;
                oInfo.FieldRowList.Add(rowItem);
            }

            return oInfo;
        }
    }

    public class SettingsFieldInfo
    {
        private int m_ixSetting = 0;

        public List<FieldRowItem> FieldRowList = new List<FieldRowItem>();

        public SettingsFieldInfo()
        {

        }

        /// <summary>
        /// Rebuilds FieldRowList from oOption.SelectedColumns and reads one grid row per column
        /// from ixStartingRow on: column 2 holds comma-separated combined column numbers, column 3
        /// the width (0 if not an integer), column 4 the truncate text and column 5 an
        /// ESettingsTruncateChar name; for example, three columns with ixStartingRow 10 read rows
        /// 10, 11 and 12.
        /// </summary>
        public SettingsFieldInfo(int ixSetting, BoundGrid oGrid, int ixStartingRow, SettingsImportOptionsInfo oOption)
        {
            var isDelimited = oOption.IsDelimitedFile;
            m_ixSetting = ixSetting;
            // Parse grid row
            var iCount = oOption.SelectedColumns.Count;
            InitializeFieldRows(oOption.SelectedColumns);
            for (var i = 0; i < iCount; i++)
            {
                var fieldRow = FieldRowList[i];
                ParseCombinedColsCell(oGrid, fieldRow.CombinedColsList, ixStartingRow + i, 2);
                fieldRow.ColumnWidth = ParseCell(oGrid, ixStartingRow + i, 3, 0);
                // Truncate text is read only for delimited files; other imports keep an empty
                // string and rely on the enum cell alone.
                fieldRow.TruncateString = isDelimited ? ParseCell(oGrid, ixStartingRow + i, 4) : string.Empty;
                fieldRow.TruncateChar = ParseEnumCell(oGrid, ixStartingRow + i, 5);
                // Delimited rows then reconcile text and enum, which can overwrite the enum just
                // read from column 5 with None when the text matches no enum.
                if (isDelimited)
                {
                    fieldRow.ResolveStringAndEnum();
                }
            }
        }

        /// <summary>
        /// Clears any existing rows and adds one FieldRowItem per name, so index i in the
        /// constructor loop addresses the same column as SelectedColumns[i].
        /// </summary>
        void InitializeFieldRows(List<string> slColumns)
        {
            if (FieldRowList.Count > 0)
            {
                FieldRowList.Clear();
            }
            foreach (string sItem in slColumns)
            {
                var oRowItem = new FieldRowItem();
                oRowItem.ColumnName = sItem;
                FieldRowList.Add(oRowItem);
            }
        }

        /// <summary>
        /// Returns iDefValue whenever the cell text is not an integer, including empty or null
        /// text.
        /// </summary>
        int ParseCell(BoundGrid oGrid, int ixRow, int ixCol, int iDefValue)
        {
            string sText = oGrid[ixRow, ixCol].Text;
            return ParseIntegerValue(sText, iDefValue);
        }

        static int ParseIntegerValue(string sString, int iDefValue)
        {
            int iResult;
            if (int.TryParse(sString, out iResult))
                return iResult;
            else
                return iDefValue;
        }

        /// <summary>
        /// Trims non-empty text; null or empty text is returned unchanged.
        /// </summary>
        string ParseCell(BoundGrid oGrid, int ixRow, int ixCol)
        {
            string sText = oGrid[ixRow, ixCol].Text;
            if (string.IsNullOrEmpty(sText) == false)
            {
                sText = sText.Trim();
            }
            return sText;
        }

        /// <summary>
        /// Empty or null text gives None; any other text must be an exact, case-sensitive enum
        /// name, otherwise Enum.Parse throws and the exception leaves the constructor.
        /// </summary>
        ESettingsTruncateChar ParseEnumCell(BoundGrid oGrid, int ixRow, int ixCol)
        {
            var eTruncateChar = ESettingsTruncateChar.None;
            string sText = oGrid[ixRow, ixCol].Text;
            if (string.IsNullOrEmpty(sText))
            {
                return eTruncateChar;
            }
            eTruncateChar = (ESettingsTruncateChar)System.Enum.Parse(typeof(ESettingsTruncateChar), sText);
            return eTruncateChar;
        }

        /// <summary>
        /// This function reads ixRow and ixCol in oGrid to parse comma-separated string of integers. Then it populates olInt with the integers.
        /// </summary>
        void ParseCombinedColsCell(BoundGrid oGrid, List<int> olInt, int ixRow, int ixCol)
        {
            string sText = oGrid[ixRow, ixCol].Text;

            if (string.IsNullOrEmpty(sText))
            {
                return;
            }

            // Values are appended without clearing olInt, and entries that are not integers are
            // skipped, as is a literal -1 since it doubles as the failure marker; for example "1,
            // x,3" adds 1 and 3.
            string[] sInts = sText.Split(',');
            int iInt = -1;
            foreach (string sInt in sInts)
            {
                iInt = ParseIntegerValue(sInt, -1);
                if (iInt != -1)
                {
                    olInt.Add(iInt);
                }
            }
        }
    }

    /// <summary>
    /// Describes one imported column: its name, width, the source columns combined into it and
    /// where its value is cut, given as truncate text, as an ESettingsTruncateChar, or both.
    /// </summary>
    public class FieldRowItem
    {
        [XmlAttribute("column-name")]
        public string ColumnName { get; set; } = string.Empty;

        [XmlAttribute("column-width")]
        public int ColumnWidth { get; set; }

        [XmlArray("combined-cols")]
        [XmlArrayItem("combined-col")]
        public List<int> CombinedColsList { get; set; } = new List<int>();

        [XmlAttribute("truncate-char")]
        public ESettingsTruncateChar TruncateChar { get; set; }

        [XmlAttribute("truncate-at")]
        public string TruncateString
        {
            get => m_sTruncateString;
            set => m_sTruncateString = value;
        }
        private string m_sTruncateString = string.Empty;

        /// <summary>
        /// None maps to an empty string; other values map to their localized enum text from
        /// F6Shared.Localizer, which is the text TruncateString is matched against.
        /// </summary>
        public string GetTruncateStringFromTruncateChar(ESettingsTruncateChar eTruncateChar)
        {
            if (eTruncateChar == ESettingsTruncateChar.None)
            {
                return string.Empty;
            }
            return F6Shared.Localizer.EnumString(typeof(ESettingsTruncateChar), eTruncateChar);
        }

        /// <summary>
        /// Searches every enum value for one whose localized text equals the stored text exactly;
        /// blank text or no match gives None.
        /// </summary>
        ESettingsTruncateChar GetTruncateCharFromTruncateString()
        {
            if (string.IsNullOrWhiteSpace(m_sTruncateString))
            {
                return ESettingsTruncateChar.None;
            }
            foreach (ESettingsTruncateChar eTruncateChar in System.Enum.GetValues(typeof(ESettingsTruncateChar)))
            {
                if (GetTruncateStringFromTruncateChar(eTruncateChar) == m_sTruncateString)
                {
                    return eTruncateChar;
                }
            }
            return ESettingsTruncateChar.None;
        }

        /// <summary>
        /// Reconciles first, so calling it can change TruncateChar and TruncateString, then returns
        /// the literal character for a non-None enum, for example Colon gives ":", and otherwise
        /// the stored text.
        /// </summary>
        public string GetTruncateString()
        {
            ResolveStringAndEnum();
            if (TruncateChar != ESettingsTruncateChar.None)
            {
                switch (TruncateChar)
                {
                    case ESettingsTruncateChar.Tab:
                        return "\t";
                    case ESettingsTruncateChar.Space:
                        return " ";
                    case ESettingsTruncateChar.Exclamation:
                        return "!";
                    case ESettingsTruncateChar.Hash:
                        return "#";
                    case ESettingsTruncateChar.Dollar:
                        return "$";
                    case ESettingsTruncateChar.Asterisk:
                        return "*";
                    case ESettingsTruncateChar.Comma:
                        return ",";
                    case ESettingsTruncateChar.Hyphen:
                        return "-";
                    case ESettingsTruncateChar.FullStop:
                        return ".";
                    case ESettingsTruncateChar.Colon:
                        return ":";
                    case ESettingsTruncateChar.Semicolon:
                        return ";";
                    case ESettingsTruncateChar.Underscore:
                        return "_";
                    case ESettingsTruncateChar.VerticalBar:
                        return "|";
                    case ESettingsTruncateChar.Tilde:
                        return "~";
                    case ESettingsTruncateChar.SectionMark:
                        return "§";
                    default:
                        return string.Empty;
                }
            }
            return m_sTruncateString;
        }

        /// <summary>
        /// Three cases: empty text with a non-None enum fills the text from the enum's localized
        /// name; text exactly equal to some enum's localized name sets that enum; any other text,
        /// or empty text with None, sets TruncateChar to None and keeps the text.
        /// </summary>
        public void ResolveStringAndEnum()
        {
            if (string.IsNullOrEmpty(m_sTruncateString) && TruncateChar != ESettingsTruncateChar.None)
            {
                m_sTruncateString = GetTruncateStringFromTruncateChar(TruncateChar);
                return;
            }
            var eTruncateChar = GetTruncateCharFromTruncateString();
            // The comparison ignores case, but since the lookup above needs an exact match, text
            // differing only in case still ends as None.
            if (!string.IsNullOrEmpty(m_sTruncateString) && !CompareString(m_sTruncateString, GetTruncateStringFromTruncateChar(eTruncateChar)))
            {
                TruncateChar = ESettingsTruncateChar.None;
            }
            else
            {
                TruncateChar = eTruncateChar;
            }
        }

        public bool CompareString(string sLeft, string sRight)
        {
            return string.Compare(sLeft, sRight, true) == 0;
        }
    }
}
