using System.Collections.Generic;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Contains the configuration for the Name/Value/Comments Grid columns.
    /// </summary>
    public class SettingsFieldInfo
    {
        /// <summary>
        /// Stored but never exposed; it records which setting this layout was built for.
        /// </summary>
        int m_ixSetting;
        int m_ixColName;
        int m_ixColValue;
        int m_ixColComment;
        int m_iWidthName;
        int m_iWidthValue;
        int m_iWidthComment;

        /// <summary>
        /// Column number for the Settings Name Field
        /// </summary>
        public int StartColSettingNameField
        {
            get { return m_ixColName; }
        }
        /// <summary>
        /// Column number for the Settings Value Field
        /// </summary>
        public int StartColSettingValueField
        {
            get { return m_ixColValue; }
        }
        /// <summary>
        /// Column number for the Settings Comment Field
        /// </summary>
        public int StartColSettingCommentField
        {
            get { return m_ixColComment; }
        }
        /// <summary>
        /// Display width for the Name Field. Optional. Default is 0.
        /// </summary>
        public int WidthSettingNameField
        {
            get { return m_iWidthName; }
        }
        /// <summary>
        /// Display width for the Value Field. Optional. Default is 0.
        /// </summary>
        public int WidthSettingValueField
        {
            get { return m_iWidthValue; }
        }
        /// <summary>
        /// Display width for the Comments Field. Optional. Default is 0.
        /// </summary>
        public int WidthSettingsCommentField
        {
            get { return m_iWidthComment; }
        }
        /// <summary>
        /// Controls how the Name Field is displayed when the field length is longer than
        /// the allocated width of the column.
        /// </summary>
        public ESettingsTruncateChar TruncateCharName { get; set; }
        /// <summary>
        /// Controls how the Value Field is displayed when the field length is longer than
        /// the allocated width of the column.
        /// </summary>
        public ESettingsTruncateChar TruncateCharValue { get; set; }
        /// <summary>
        /// Controls how the Comment Field is displayed when the field length is longer than
        /// the allocated width of the column.
        /// </summary>
        public ESettingsTruncateChar TruncateCharComment { get; set; }
        /// <summary>
        /// List of Columns used in a combined Name field
        /// </summary>
        public List<int> CombinedColsNameList { get; set; } = new List<int>();
        /// <summary>
        /// List of Columns used in a combined Value field
        /// </summary>
        public List<int> CombinedColsValueList { get; set; } = new List<int>();
        /// <summary>
        /// List of Columns used in a combined Comment field
        /// </summary>
        public List<int> CombinedColsCommentList { get; set; } = new List<int>();

        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsFieldInfo()
        { }
        /// <summary>
        /// Reads a three row block starting at ixStartingRow: the first row is Name, the second
        /// Value and the third Comment. Column 2 holds the start column, 3 the width, 4 the
        /// combined column list and 5 the truncation style.
        /// </summary>
        public SettingsFieldInfo(int ixSetting, BoundGrid oGrid, int ixStartingRow)
        {
            m_ixSetting = ixSetting;
            // A missing or non-numeric start column becomes -1, meaning "no column". A missing
            // width becomes 0, which matches the documented default.
            m_ixColName = ParseCell(oGrid, ixStartingRow, 2, -1);
            m_ixColValue = ParseCell(oGrid, ixStartingRow + 1, 2, -1);
            m_ixColComment = ParseCell(oGrid, ixStartingRow + 2, 2, -1);
            m_iWidthName = ParseCell(oGrid, ixStartingRow, 3, 0);
            m_iWidthValue = ParseCell(oGrid, ixStartingRow + 1, 3, 0);
            m_iWidthComment = ParseCell(oGrid, ixStartingRow + 2, 3, 0);
            // Unlike the numeric cells, truncation cells have no default. A blank or unknown name
            // throws from Enum.Parse and stops the whole constructor.
            TruncateCharName = ParseCell(oGrid, ixStartingRow, 5);
            TruncateCharValue = ParseCell(oGrid, ixStartingRow + 1, 5);
            TruncateCharComment = ParseCell(oGrid, ixStartingRow + 2, 5);
            // The combined column lists are appended to, not replaced, so each list is filled only
            // once, here.
            ParseCombinedColsCell(oGrid, CombinedColsNameList, ixStartingRow, 4);
            ParseCombinedColsCell(oGrid, CombinedColsValueList, ixStartingRow + 1, 4);
            ParseCombinedColsCell(oGrid, CombinedColsCommentList, ixStartingRow + 2, 4);
        }
        private int ParseCell(BoundGrid oGrid, int ixRow, int ixCol, int iDefValue)
        {
            // The cast assumes BoundGrid derives from Syncfusion GridControl, so it can use that
            // type's [row, col] indexer.
            string stext = ((GridControl)oGrid)[ixRow, ixCol].Text;
            return ParseIntegerValue(stext, iDefValue);
        }
        /// <summary>
        /// Parse the specified string as an integer,
        /// returning the default value when it is not a number
        /// </summary>
        /// <param name="sString"></param>
        /// <param name="iDefValue"></param>
        /// <returns></returns>
        private static int ParseIntegerValue(string sString, int iDefValue)
        {
            int iResult;
            if (int.TryParse(sString, out iResult))
                return iResult;
            else
                return iDefValue;
        }
        private ESettingsTruncateChar ParseCell(BoundGrid oGrid, int ixRow, int ixCol)
        {
            string sCellText = ((GridControl)oGrid)[ixRow, ixCol].Text;
            // Enum.Parse is case sensitive. It also accepts a numeric string such as "7", even if
            // no member has that value.
            return (ESettingsTruncateChar)(System.Enum.Parse(typeof(ESettingsTruncateChar), sCellText));
        }
        private void ParseCombinedColsCell(BoundGrid oGrid, List<int> olInt, int ixRow, int ixCol)
        {
            string sCellText = ((GridControl)oGrid)[ixRow, ixCol].Text;

            // An empty cell leaves the list empty, meaning no combined columns.
            if (string.IsNullOrEmpty(sCellText))
                return;

            // For example, "3, 5,x,-1" gives [3, 5]. int.TryParse allows the space before 5, "x"
            // fails and turns into -1, and an explicit -1 is dropped as well. Any other negative
            // number would be kept.
            string[] asParts = sCellText.Split(',');
            int iValue;
            foreach (string sPart in asParts)
            {
                iValue = ParseIntegerValue(sPart, -1);
                if (iValue != -1)
                    olInt.Add(iValue);
            }
        }
    }
}
