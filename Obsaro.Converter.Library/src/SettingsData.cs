/*
 * Loads one relay setting record from the ProTesT.Settings table over ODBC and turns its
 * tab-separated text fields into lists of protection settings, calculated settings and
 * characteristic curves. LoadFromDataRow takes a row holding the setting id and fourteen text
 * lengths, and from them works out how many 200-character chunk columns each field needs.
 * SetSqlStatement then builds a select with that column layout, the query is run, and
 * ReadFromDataRow rebuilds each field from its chunks, so the query's column order and the reading
 * order must stay in step. TranslateSettingsData is called afterwards to split the rebuilt strings
 * by tab into ProtectionSettingsData and CalculatedSettingsData entries, merged by
 * case-insensitive label, and into CurveData entries that each query their own characteristic
 * data. The remaining classes are property holders for those entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Holds one setting record's raw text fields and the entry lists built from them; the
    /// row-reading helpers (ReadRowInt, ReadRowIntSetZero, ReadOrReplaceRowString, ReadRowDateTime)
    /// and DefaultUserName come from CommonBaseData.
    /// </summary>
    public class SettingsData:CommonBaseData
    {
        /// <summary>
        /// Stays Int32.MinValue until a row is read; it fills the {0} placeholder of the settings
        /// query and is passed to every curve's characteristic query.
        /// </summary>
        private int _settingId;
        /// <summary>
        /// Set only by ReadFromDataRow, from column 1 of the detail query.
        /// </summary>
        private int _relayId;

        /// <summary>
        /// Raw text of the protection setting group; each may hold several entries separated by tab
        /// characters, matched across label, value and comments by position.
        /// </summary>
        private string _protectionSettingLabel;
        private string _protectionSettingValue;
        private string _protectionSettingComments;

        /// <summary>
        /// Text lengths reported in columns 1 to 3 of the row given to LoadFromDataRow; they are
        /// used only to derive the chunk counts below.
        /// </summary>
        private int _protectionSettingLabelLength;
        private int _protectionSettingValueLength;
        private int _protectionSettingCommentsLength;

        /// <summary>
        /// First calculated setting group, split and matched by position like the protection group;
        /// a value starting with '=' is treated as a formula.
        /// </summary>
        private string _calculatedSettingLabel1;
        private string _calculatedSettingValue1;
        private string _calculatedSettingComments1;

        /// <summary>
        /// Reported lengths for the first calculated group, columns 4 to 6 of the incoming row.
        /// </summary>
        private int _calculatedSettingLabel1Length;
        private int _calculatedSettingValue1Length;
        private int _calculatedSettingComments1Length;

        /// <summary>
        /// Second calculated group; it is translated after the first, so its entries overwrite
        /// first-group entries with the same label.
        /// </summary>
        private string _calculatedSettingLabel2;
        private string _calculatedSettingValue2;
        private string _calculatedSettingComments2;

        /// <summary>
        /// Reported lengths for the second calculated group, columns 7 to 9 of the incoming row.
        /// </summary>
        private int _calculatedSettingLabel2Length;
        private int _calculatedSettingValue2Length;
        private int _calculatedSettingComments2Length;

        /// <summary>
        /// Characteristic table text; type, name and curve are split by tab, while the manufacturer
        /// string is copied whole onto every curve.
        /// </summary>
        private string _characteristicTableType;
        private string _characteristicTableName;
        private string _characteristicTableMfr;
        private string _characteristicCurve;

        /// <summary>
        /// Reported lengths for the characteristic fields, columns 10 to 13 of the incoming row.
        /// </summary>
        private int _characteristicTableTypeLength;
        private int _characteristicTableNameLength;
        private int _characteristicTableMfrLength;
        private int _characteristicCurveLength;

        /// <summary>
        /// File name text and its reported length from column 14; the name is read but not used by
        /// TranslateSettingsData.
        /// </summary>
        private string _fileName;
        private int _filenameLength;

        /// <summary>
        /// Read from the last two columns of the detail query, after all chunked text columns.
        /// </summary>
        private string _userName;
        private DateTime _timeStamp;

        /// <summary>
        /// Filled by TranslateSettingsData and handed out by the getters below as the same list
        /// instances, so callers see later additions and removals.
        /// </summary>
        private List<ProtectionSettingsData> _protectionSettingList;
        private List<CalculatedSettingsData> _calculatedSettingList;
        private List<CurveData> _characteristicCurveList;

        /// <summary>
        /// Number of consecutive query columns each text field spans; all stay 0 until
        /// LoadFromDataRow sets them to at least 1.
        /// </summary>
        private int _protectionSettingLabelCount;
        private int _protectionSettingValueCount;
        private int _protectionSettingCommentsCount;
        private int _calculatedSettingLabel1Count;
        private int _calculatedSettingValue1Count;
        private int _calculatedSettingComments1Count;
        private int _calculatedSettingLabel2Count;
        private int _calculatedSettingValue2Count;
        private int _calculatedSettingComments2Count;
        private int _characteristicTableTypeCount;
        private int _characteristicTableNameCount;
        private int _characteristicTableMfrCount;
        private int _characteristicCurveCount;
        private int _filenameCount;

        /// <summary>
        /// Query text with a {0} placeholder for the setting id, rebuilt on each LoadFromDataRow
        /// call.
        /// </summary>
        private string _sqlStatement;


        /// <summary>
        /// Sets every text field to an empty string, every length and count to zero and the ids to
        /// Int32.MinValue, and creates empty entry lists, so a not-yet-loaded instance can be
        /// translated without null checks.
        /// </summary>
        public SettingsData()
        {
            _settingId = Int32.MinValue;
            _relayId = Int32.MinValue;
            _protectionSettingLabel = String.Empty;
            _protectionSettingValue = String.Empty;
            _protectionSettingComments = String.Empty;
            _protectionSettingLabelLength = 0;
            _protectionSettingValueLength = 0;
            _protectionSettingCommentsLength = 0;
            _calculatedSettingLabel1 = String.Empty;
            _calculatedSettingValue1 = String.Empty;
            _calculatedSettingComments1 = String.Empty;
            _calculatedSettingLabel1Length = 0;
            _calculatedSettingValue1Length = 0;
            _calculatedSettingComments1Length = 0;
            _calculatedSettingLabel2 = String.Empty;
            _calculatedSettingValue2 = String.Empty;
            _calculatedSettingComments2 = String.Empty;
            _calculatedSettingLabel2Length = 0;
            _calculatedSettingValue2Length = 0;
            _calculatedSettingComments2Length = 0;
            _characteristicTableType = String.Empty;
            _characteristicTableName = String.Empty;
            _characteristicTableMfr = String.Empty;
            _characteristicCurve = String.Empty;
            _characteristicTableTypeLength = 0;
            _characteristicTableNameLength = 0;
            _characteristicTableMfrLength = 0;
            _characteristicCurveLength = 0;
            _fileName = String.Empty;
            _filenameLength = 0;
            _userName = String.Empty;
            _timeStamp = DateTime.MinValue;
            _protectionSettingList = new List<ProtectionSettingsData>();
            _calculatedSettingList = new List<CalculatedSettingsData>();
            _characteristicCurveList = new List<CurveData>();
            _protectionSettingLabelCount = 0;
            _protectionSettingValueCount = 0;
            _protectionSettingCommentsCount = 0;
            _calculatedSettingLabel1Count = 0;
            _calculatedSettingValue1Count = 0;
            _calculatedSettingComments1Count = 0;
            _calculatedSettingLabel2Count = 0;
            _calculatedSettingValue2Count = 0;
            _calculatedSettingComments2Count = 0;
            _characteristicTableTypeCount = 0;
            _characteristicTableNameCount = 0;
            _characteristicTableMfrCount = 0;
            _characteristicCurveCount = 0;
            _filenameCount = 0;
            _sqlStatement = string.Empty;
        }

        /// <summary>
        /// Chains to the default constructor so all fields have their defaults before loading; note
        /// that loading runs a database query through odbcDb.
        /// </summary>
        public SettingsData(DataRow row, OdbcDb odbcDb) : this()
        {
            LoadFromDataRow(row, odbcDb);
        }

        /// <summary>
        /// Returns the live list rather than a copy; it is empty until TranslateSettingsData runs.
        /// </summary>
        public List<ProtectionSettingsData> ProtectionSettingsList
        {
            get { return _protectionSettingList; }
        }

        public List<CalculatedSettingsData> CalculatedSettingsList
        {
            get { return _calculatedSettingList; }
        }
        
        public List<CurveData> CharacteristicCurvesList
        {
            get { return _characteristicCurveList; }
        }

        /// <summary>
        /// Works in two stages: first the given row supplies the setting id and the reported text
        /// lengths, then a second query is built from those lengths and its first row supplies the
        /// actual text, user name and time stamp through ReadFromDataRow.
        /// </summary>
        public void LoadFromDataRow(DataRow row, OdbcDb odbcDb)
        {
            // With a null row nothing is read, so lengths keep their current values (0 after
            // construction), every count becomes 1 and the query runs with the current _settingId.
            if (row != null)
            {
                // Column 0 is the id and columns 1 to 14 hold lengths in the same field order that
                // SetSqlStatement and ReadFromDataRow use.
                _settingId = ReadRowInt(row, 0);
                _protectionSettingLabelLength = ReadRowIntSetZero(row, 1);
                _protectionSettingValueLength = ReadRowIntSetZero(row, 2);
                _protectionSettingCommentsLength = ReadRowIntSetZero(row, 3);
                _calculatedSettingLabel1Length = ReadRowIntSetZero(row, 4);
                _calculatedSettingValue1Length = ReadRowIntSetZero(row, 5);
                _calculatedSettingComments1Length = ReadRowIntSetZero(row, 6); ;
                _calculatedSettingLabel2Length = ReadRowIntSetZero(row, 7);
                _calculatedSettingValue2Length = ReadRowIntSetZero(row, 8);
                _calculatedSettingComments2Length = ReadRowIntSetZero(row, 9);
                _characteristicTableTypeLength = ReadRowIntSetZero(row, 10);
                _characteristicTableNameLength = ReadRowIntSetZero(row, 11);
                _characteristicTableMfrLength = ReadRowIntSetZero(row, 12);
                _characteristicCurveLength = ReadRowIntSetZero(row, 13);
                _filenameLength = ReadRowIntSetZero(row, 14);
            }
            // Chunked reading is switched on only when at least one reported length exceeds 200;
            // otherwise every field is read as a single column.
            if (_protectionSettingLabelLength > 200 || _protectionSettingValueLength > 200 ||
                _protectionSettingCommentsLength > 200 || _calculatedSettingLabel1Length > 200 ||
                _calculatedSettingValue1Length > 200 || _calculatedSettingComments1Length > 200 ||
                _calculatedSettingLabel2Length > 200 || _calculatedSettingValue2Length > 200 ||
                _calculatedSettingComments2Length > 200 || _characteristicTableTypeLength > 200 ||
                _characteristicTableNameLength > 200 || _characteristicTableMfrLength > 200 ||
                _characteristicCurveLength > 200 || _filenameLength > 200)
            {
                // Each field spans length / 200 + 1 columns: 450 gives 2 + 1 = 3, 0 gives 1, and
                // exactly 200 gives 2. This formula applies to every field once any one field
                // exceeds 200, so a 150-character field still gets 1 while a 200-character field
                // gets 2.
                _protectionSettingLabelCount = (_protectionSettingLabelLength / 200) + 1;
                _protectionSettingValueCount = (_protectionSettingValueLength / 200) + 1;
                _protectionSettingCommentsCount = (_protectionSettingCommentsLength / 200) + 1;
                _calculatedSettingLabel1Count = (_calculatedSettingLabel1Length / 200) + 1;
                _calculatedSettingValue1Count = (_calculatedSettingValue1Length / 200) + 1;
                _calculatedSettingComments1Count = (_calculatedSettingComments1Length / 200) + 1;
                _calculatedSettingLabel2Count = (_calculatedSettingLabel2Length / 200) + 1;
                _calculatedSettingValue2Count = (_calculatedSettingValue2Length / 200) + 1;
                _calculatedSettingComments2Count = (_calculatedSettingComments2Length / 200) + 1;
                _characteristicTableTypeCount = (_characteristicTableTypeLength / 200) + 1;
                _characteristicTableNameCount = (_characteristicTableNameLength / 200) + 1;
                _characteristicTableMfrCount = (_characteristicTableMfrLength / 200) + 1;
                _characteristicCurveCount = (_characteristicCurveLength / 200) + 1;
                _filenameCount = (_filenameLength / 200) + 1;
            }
            else
            {
                // Every field fits in one column, which makes SetSqlStatement choose the plain
                // select.
                _protectionSettingLabelCount = 1;
                _protectionSettingValueCount = 1;
                _protectionSettingCommentsCount = 1;
                _calculatedSettingLabel1Count = 1;
                _calculatedSettingValue1Count = 1;
                _calculatedSettingComments1Count = 1;
                _calculatedSettingLabel2Count = 1;
                _calculatedSettingValue2Count = 1;
                _calculatedSettingComments2Count = 1;
                _characteristicTableTypeCount = 1;
                _characteristicTableNameCount = 1;
                _characteristicTableMfrCount = 1;
                _characteristicCurveCount = 1;
                _filenameCount = 1;
            }
            // SetSqlStatement reads the counts just set, so it must run after them and before the
            // query.
            SetSqlStatement();
            // SetSqlStatement always leaves a non-empty statement, so this branch is taken on
            // every call.
            if (_sqlStatement.Length > 0)
            {
                DataSet detailDataSet = null;
                // Fills the {0} placeholder with the setting id read above.
                string formattedSqlStatement = ConverterHelper.BuildFormattedString(_sqlStatement, _settingId);
                detailDataSet = odbcDb.ExecuteDataSet(formattedSqlStatement);
                if (detailDataSet != null)
                {
                    // Only the first row of the first table is used; extra rows are ignored, and
                    // with no rows the text fields keep their previous values.
                    DataTable rowTable = detailDataSet.Tables[0];
                    if (rowTable != null && rowTable.Rows.Count > 0)
                    {
                        ReadFromDataRow(rowTable.Rows[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the query shape from the chunk counts; whichever shape is chosen,
        /// ReadFromDataRow reads it by position as Setting_Id, Relay_Id, the fourteen text fields,
        /// user_name, time_stamp.
        /// </summary>
        private void SetSqlStatement()
        {
            // When every count is 1, select * is used, which relies on the table's own column
            // order matching the positional reading in ReadFromDataRow.
            if (_protectionSettingLabelCount == 1 && _protectionSettingValueCount == 1 &&
                _protectionSettingCommentsCount == 1 && _calculatedSettingLabel1Count == 1 &&
                _calculatedSettingValue1Count == 1 && _calculatedSettingComments1Count == 1 &&
                _calculatedSettingLabel2Count == 1 && _calculatedSettingValue2Count == 1 &&
                _calculatedSettingComments2Count == 1 && _characteristicTableTypeCount == 1 &&
                _characteristicTableNameCount == 1 && _characteristicTableMfrCount == 1 &&
                _characteristicCurveCount == 1 && _filenameCount == 1)
            {
                // The {0} is later filled by ConverterHelper.BuildFormattedString with the setting
                // id.
                _sqlStatement = "select * from ProTesT.Settings where Setting_Id = {0}";
                return;
            }
            // Column fragments for the chunked query, one per text field, built in the same order
            // they are appended.
            string provLabelSubStr = string.Empty;
            string pvSubStr = string.Empty;
            string pcSubStr = string.Empty;
            string csL1SubStr = string.Empty;
            string csV1SubStr = string.Empty;
            string csC1SubStr = string.Empty;
            string csL2SubStr = string.Empty;
            string csV2SubStr = string.Empty;
            string csC2SubStr = string.Empty;
            string ctTypeSubStr = string.Empty;
            string ctNameSubStr = string.Empty;
            string ctMfrSubStr = string.Empty;
            string ctCurveSubStr = string.Empty;
            string fileNameSubStr = string.Empty;

            // Id columns first, so ReadFromDataRow can read them at positions 0 and 1.
            _sqlStatement = "select Setting_Id, Relay_Id, ";                              // settingId
            // Each expression is built from the field's chunk count and column name;
            // ReadFromDataRow consumes exactly that many columns for the field, so the helper's
            // output must produce that many.
            provLabelSubStr = ConverterHelper.GetSubStringExpression(_protectionSettingLabelCount, "Protection_Setting_Label");
            pvSubStr = ConverterHelper.GetSubStringExpression(_protectionSettingValueCount, "Protection_Setting_Value");
            pcSubStr = ConverterHelper.GetSubStringExpression(_protectionSettingCommentsCount, "Protection_Setting_Comments");
            csL1SubStr = ConverterHelper.GetSubStringExpression(_calculatedSettingLabel1Count, "Calculated_Setting_Label1");
            csV1SubStr = ConverterHelper.GetSubStringExpression(_calculatedSettingValue1Count, "Calculated_Setting_Value1");
            csC1SubStr = ConverterHelper.GetSubStringExpression(_calculatedSettingComments1Count, "Calculated_Setting_Comments1");
            csL2SubStr = ConverterHelper.GetSubStringExpression(_calculatedSettingLabel2Count, "Calculated_Setting_Label2");
            csV2SubStr = ConverterHelper.GetSubStringExpression(_calculatedSettingValue2Count, "Calculated_Setting_Value2");
            csC2SubStr = ConverterHelper.GetSubStringExpression(_calculatedSettingComments2Count, "Calculated_Setting_Comments2");
            ctTypeSubStr = ConverterHelper.GetSubStringExpression(_characteristicTableTypeCount, "Characteristic_Table_Type");
            ctNameSubStr = ConverterHelper.GetSubStringExpression(_characteristicTableNameCount, "Characteristic_Table_Name");
            ctMfrSubStr = ConverterHelper.GetSubStringExpression(_characteristicTableMfrCount, "Characteristic_Table_Mfr");
            ctCurveSubStr = ConverterHelper.GetSubStringExpression(_characteristicCurveCount, "Characteristic_Curve");
            fileNameSubStr = ConverterHelper.GetSubStringExpression(_filenameCount, "Filename");
            // Fragments are appended with no separator added here, in the exact order
            // ReadFromDataRow consumes them; reordering any line shifts every later column.
            _sqlStatement += provLabelSubStr;                       // Protection_Setting_Label
            _sqlStatement += pvSubStr;                              // Protection_Setting_Value
            _sqlStatement += pcSubStr;                              // Protection_Setting_Comments
            _sqlStatement += csL1SubStr;                            // Calculated_Setting_Label1
            _sqlStatement += csV1SubStr;                            // Calculated_Setting_Value1
            _sqlStatement += csC1SubStr;                            // Calculated_Setting_Comments1
            _sqlStatement += csL2SubStr;                            // Calculated_Setting_Label2
            _sqlStatement += csV2SubStr;                            // Calculated_Setting_Value2
            _sqlStatement += csC2SubStr;                            // Calculated_Setting_Comments2
            _sqlStatement += ctTypeSubStr;                          // Characteristic_Table_Type
            _sqlStatement += ctNameSubStr;                          // Characteristic_Table_Name
            _sqlStatement += ctMfrSubStr;                           // Characteristic_Table_Mfr
            _sqlStatement += ctCurveSubStr;                         // Characteristic_Curve
            _sqlStatement += fileNameSubStr;                        // Filename
            // User name and time stamp come last, so they sit right after the final file name
            // chunk.
            _sqlStatement += " user_name, time_stamp from ProTesT.Settings ";
            _sqlStatement += " where setting_id = {0}";
        }

        /// <summary>
        /// Reads the detail row by position using rowIndex as a cursor that is advanced before each
        /// read, so after any loop it points at the last column consumed.
        /// </summary>
        private void ReadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // Starts at column 0 for the setting id; the id read here replaces the one taken
                // from the first row.
                int rowIndex = 0;
                _settingId = ReadRowInt(row, rowIndex);
                rowIndex++;
                _relayId = ReadRowInt(row, rowIndex);
                int cnt = 0;
                string pLabel = string.Empty;
                // Concatenates this field's chunk columns in order, skipping null chunks: with a
                // count of 3, columns 2, 3 and 4 are joined and the next field starts at column 5.
                for (cnt = 0; cnt < _protectionSettingLabelCount; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        pLabel += row[rowIndex].ToString();
                }
                // Assigned even when every chunk was null, leaving an empty string rather than the
                // previous value.
                _protectionSettingLabel = pLabel;
                string pValue = string.Empty;
                // Same chunk reassembly for each remaining field; each loop consumes exactly its
                // field's count so the cursor stays aligned for the next one.
                for (cnt = 0; cnt < _protectionSettingValueCount; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        pValue += row[rowIndex].ToString();
                }
                _protectionSettingValue = pValue;
                string pComments = string.Empty;
                for (cnt = 0; cnt < _protectionSettingCommentsCount; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        pComments += row[rowIndex].ToString();
                }
                _protectionSettingComments = pComments;
                string cs1Label = string.Empty;
                for (cnt = 0; cnt < _calculatedSettingLabel1Count; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        cs1Label += row[rowIndex].ToString();
                }
                _calculatedSettingLabel1 = cs1Label;
                string cs1Value = string.Empty;
                for (cnt = 0; cnt < _calculatedSettingValue1Count; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        cs1Value += row[rowIndex].ToString();
                }
                _calculatedSettingValue1 = cs1Value;
                string cs1Comment = string.Empty;
                for (cnt = 0; cnt < _calculatedSettingComments1Count; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        cs1Comment += row[rowIndex].ToString();
                }
                _calculatedSettingComments1 = cs1Comment;
                string cs2Label = string.Empty;
                for (cnt = 0; cnt < _calculatedSettingLabel2Count; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        cs2Label += row[rowIndex].ToString();
                }
                _calculatedSettingLabel2 = cs2Label;
                string cs2Value = string.Empty;
                for (cnt = 0; cnt < _calculatedSettingValue2Count; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        cs2Value += row[rowIndex].ToString();
                }
                _calculatedSettingValue2 = cs2Value;
                string cs2Comment = string.Empty;
                for (cnt = 0; cnt < _calculatedSettingComments2Count; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        cs2Comment += row[rowIndex].ToString();
                }
                _calculatedSettingComments2 = cs2Comment;
                string charTableType = string.Empty;
                for (cnt = 0; cnt < _characteristicTableTypeCount; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        charTableType += row[rowIndex].ToString();
                }
                _characteristicTableType = charTableType;
                string charTableName = string.Empty;
                for (cnt = 0; cnt < _characteristicTableNameCount; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        charTableName += row[rowIndex].ToString();
                }
                _characteristicTableName = charTableName;
                string charTableMfr = string.Empty;
                for (cnt = 0; cnt < _characteristicTableMfrCount; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        charTableMfr += row[rowIndex].ToString();
                }
                _characteristicTableMfr = charTableMfr;
                string charTableCurve = string.Empty;
                for (cnt = 0; cnt < _characteristicCurveCount; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        charTableCurve += row[rowIndex].ToString();
                }
                _characteristicCurve = charTableCurve;
                string filename = string.Empty;
                for (cnt = 0; cnt < _filenameCount; cnt++)
                {
                    rowIndex++;
                    if (row[rowIndex] != DBNull.Value)
                        filename += row[rowIndex].ToString();
                }
                // The file name is the last chunked field, so the two columns after it are user
                // name and time stamp.
                _fileName = filename;
                rowIndex++;
                // Falls back to DefaultUserName from the base class when the column cannot be used
                // as read.
                _userName = ReadOrReplaceRowString(row, rowIndex, DefaultUserName, true);
                rowIndex++;
                // Final column of the detail query.
                _timeStamp = ReadRowDateTime(row, rowIndex);
            }
        }

        /// <summary>
        /// Splits the loaded text fields on tab characters and builds the entry lists; it must be
        /// called after loading and queries the database once for each characteristic curve it
        /// creates.
        /// </summary>
        public void TranslateSettingsData(OdbcDb odbcDb)
        {
            int cnt = 0;
            int idx = 0;
            // Split always yields one more element than there are tabs, so "A\tB" gives two
            // entries and an empty string gives a single empty entry, which the label length check
            // then skips.
            string[] pLabels = _protectionSettingLabel.Split('\t');
            string[] pValues = _protectionSettingValue.Split('\t');
            string[] pComments = _protectionSettingComments.Split('\t');
            
            int pLabelCnt = pLabels.Length;
            int pValueCnt = pValues.Length;
            int pCommentCnt = pComments.Length;
            
            // Trimming removes spaces and line breaks around each piece, so a label of only
            // whitespace becomes empty and is skipped.
            for (idx = 0; idx < pLabelCnt; idx++)
            {
                pLabels[idx] = pLabels[idx].Trim();                         //remove whitespace from split entries
            }
            for (idx = 0; idx < pValueCnt; idx++)
            {
                pValues[idx] = pValues[idx].Trim();                         //remove whitespace from split entries
            }
            for (idx = 0; idx < pCommentCnt; idx++)
            {
                pComments[idx] = pComments[idx].Trim();                     //remove whitespace from split entries
            }
            if (pLabelCnt > 0)
            {
                ProtectionSettingsData psData = null;
                for (cnt = 0; cnt < pLabelCnt; cnt++)
                {
                    // An empty label is skipped but the index still advances, so values and
                    // comments stay matched by position: labels "A\t\tC" with values "1\t2\t3"
                    // give A = 1 and C = 3.
                    if (pLabels[cnt].Length > 0)
                    {
                        psData = new ProtectionSettingsData();
                        psData.PtLabel = pLabels[cnt];
                        // When the value list is shorter than the label list, the entry keeps its
                        // empty default value; comments are handled the same way.
                        if (pValueCnt > cnt)
                        {
                            psData.PtValue = pValues[cnt];
                        }
                        if (pCommentCnt > cnt)
                        {
                            psData.PtComments = pComments[cnt];
                        }
                        // Merges by label: a later entry with the same label, compared
                        // case-insensitively, overwrites the earlier one instead of adding a
                        // duplicate.
                        AddProtectionSettingsData(psData);
                    }
                }
            }
            // Calculated groups are translated after protection settings so that
            // AddCalculatedSettingsData can remove protection entries with the same label.
            string[] csLabels1 = _calculatedSettingLabel1.Split('\t');
            string[] csValues1 = _calculatedSettingValue1.Split('\t');
            string[] csComments1 = _calculatedSettingComments1.Split('\t');

            int csLabelCnt1 = csLabels1.Length;
            int csValueCnt1 = csValues1.Length;
            int csCommentCnt1 = csComments1.Length;

            for (idx = 0; idx < csLabelCnt1; idx++)
            {
                csLabels1[idx] = csLabels1[idx].Trim();                         //remove whitespace from split entries
            }
            for (idx = 0; idx < csValueCnt1; idx++)
            {
                csValues1[idx] = csValues1[idx].Trim();                         //remove whitespace from split entries
            }
            for (idx = 0; idx < csCommentCnt1; idx++)
            {
                csComments1[idx] = csComments1[idx].Trim();                     //remove whitespace from split entries
            }
            if (csLabelCnt1 > 0)
            {
                CalculatedSettingsData csData = null;
                for (cnt = 0; cnt < csLabelCnt1; cnt++)
                {
                    if (csLabels1[cnt].Length > 0)
                    {
                        csData = new CalculatedSettingsData();
                        csData.CsLabel = csLabels1[cnt];
                        if (csValueCnt1 > cnt)
                        {
                            //string can be value or formula
                            string vOrF = csValues1[cnt];
                            // A leading '=' marks a formula: "=X*2" sets CsFormula to "X*2" and
                            // leaves CsValue empty. A lone "=" gives an empty formula, and with no
                            // value the entry is then dropped.
                            if (vOrF.Length > 0 && vOrF[0] == '=')
                            {
                                //if formula, remove '=' and store as formula
                                csData.CsFormula = vOrF.Substring(1);
                            }
                            else
                            {
                                csData.CsValue = vOrF;
                            }
                        }
                        if (csCommentCnt1 > cnt)
                        {
                            csData.CsComments = csComments1[cnt];
                        }
                        // Entries with neither a value nor a formula are dropped here, so a label
                        // with an empty value never reaches the list.
                        AddCalculatedSettingsData(csData);
                    }
                }
            }
            // Processed after the first group, so a label present in both groups ends up with the
            // second group's value, formula and comments.
            string[] csLabels2 = _calculatedSettingLabel2.Split('\t');
            string[] csValues2 = _calculatedSettingValue2.Split('\t');
            string[] csComments2 = _calculatedSettingComments2.Split('\t');

            int csLabelCnt2 = csLabels2.Length;
            int csValueCnt2 = csValues2.Length;
            int csCommentCnt2 = csComments2.Length;

            for (idx = 0; idx < csLabelCnt2; idx++)
            {
                csLabels2[idx] = csLabels2[idx].Trim();                         //remove whitespace from split entries
            }
            for (idx = 0; idx < csValueCnt2; idx++)
            {
                csValues2[idx] = csValues2[idx].Trim();                         //remove whitespace from split entries
            }
            for (idx = 0; idx < csCommentCnt2; idx++)
            {
                csComments2[idx] = csComments2[idx].Trim();                     //remove whitespace from split entries
            }
            if (csLabelCnt2 > 0)
            {
                CalculatedSettingsData csData = null;
                for (cnt = 0; cnt < csLabelCnt2; cnt++)
                {
                    if (csLabels2[cnt].Length > 0)
                    {
                        csData = new CalculatedSettingsData();
                        csData.CsLabel = csLabels2[cnt];
                        if (csValueCnt2 > cnt)
                        {
                            //string can be value or formula
                            string vOrF = csValues2[cnt];
                            if (vOrF.Length > 0 && vOrF[0] == '=')
                            {
                                //if formula, remove '=' and store as formula
                                csData.CsFormula = vOrF.Substring(1);
                            }
                            else
                            {
                                csData.CsValue = vOrF;
                            }
                        }
                        if (csCommentCnt2 > cnt)
                        {
                            csData.CsComments = csComments2[cnt];
                        }
                        AddCalculatedSettingsData(csData);
                    }
                }
            }
            // The manufacturer field is not split; it is applied whole to each curve below.
            string[] charTableTypes = _characteristicTableType.Split('\t');
            string[] charTableNames = _characteristicTableName.Split('\t');
            string[] charTableCurves = _characteristicCurve.Split('\t');

            int charTableTypeCnt = charTableTypes.Length;
            int charTableNameCnt = charTableNames.Length;
            int charTableCurveCnt = charTableCurves.Length;

            for (idx = 0; idx < charTableTypeCnt; idx++)
            {
                charTableTypes[idx] = charTableTypes[idx].Trim();                         //remove whitespace from split entries
            }
            for (idx = 0; idx < charTableNameCnt; idx++)
            {
                charTableNames[idx] = charTableNames[idx].Trim();                         //remove whitespace from split entries
            }
            for (idx = 0; idx < charTableCurveCnt; idx++)
            {
                charTableCurves[idx] = charTableCurves[idx].Trim();                         //remove whitespace from split entries
            }
            if (charTableTypeCnt > 0)
            {
                CurveData ctData = null;

                for (cnt = 0; cnt < charTableTypeCnt; cnt++)
                {
                    // Curves are created only for non-empty types; a missing name or curve at the
                    // same position leaves the property empty.
                    if (charTableTypes[cnt].Length > 0 && charTableNames.Length > 0)
                    {
                        ctData = new CurveData();
                        ctData.CtType = charTableTypes[cnt];
                        if (charTableNameCnt > cnt)
                        {
                            ctData.CtName = charTableNames[cnt];
                        }
                        // Every curve gets the same manufacturer text.
                        ctData.CtMfr = _characteristicTableMfr;
                        if (charTableCurveCnt > cnt)
                        {
                            //string can be value or formula
                            string vOrF = charTableCurves[cnt];
                            // Same '=' formula convention as the calculated settings, stored in
                            // CtFormula instead of CtCurve.
                            if (vOrF.Length > 0 && vOrF[0] == '=')
                            {
                                //if formula, remove '=' and store as formula
                                ctData.CtFormula = vOrF.Substring(1);
                            }
                            else
                            {
                                ctData.CtCurve = vOrF;
                            }
                        }
                        // cnt is the type's position in the split array, counting skipped empty
                        // types, and is used as the characteristic table row number; each call
                        // runs a database query.
                        ctData.ReadCharacteristicData(odbcDb, _settingId, cnt);
                        // Curves are appended without any duplicate check, so calling
                        // TranslateSettingsData again adds them a second time, unlike the
                        // label-merged setting lists.
                        _characteristicCurveList.Add(ctData);
                    }
                }
            }
        }

        /// <summary>
        /// Finds a protection entry by ordinal case-insensitive label match; if several match, the
        /// last one in the list is returned, and null is returned when none match.
        /// </summary>
        private ProtectionSettingsData CheckProtectionSettingsData(string label)
        {
            //should be only one match
            ProtectionSettingsData matchPsData = null;
            if (_protectionSettingList.Count > 0)
            {
                foreach (ProtectionSettingsData ps in _protectionSettingList.Where(ps => ps.PtLabel.Equals(label, StringComparison.OrdinalIgnoreCase)))
                {
                    matchPsData = ps;
                }
            }
            return matchPsData;
        }

        /// <summary>
        /// Same lookup over the calculated list, returning the last case-insensitive match or null.
        /// </summary>
        private CalculatedSettingsData CheckCalculatedSettingsData(string label)
        {
            //should be only one match
            CalculatedSettingsData matchCsData = null;
            if (_calculatedSettingList.Count > 0)
            {
                foreach (CalculatedSettingsData cs in _calculatedSettingList.Where(cs => cs.CsLabel.Equals(label, StringComparison.OrdinalIgnoreCase)))
                {
                    matchCsData = cs;
                }
            }
            return matchCsData;
        }

        /// <summary>
        /// Updates an existing entry with the same label, copying value and comments even when they
        /// are empty, so a later duplicate with no value clears the earlier value.
        /// </summary>
        private void AddProtectionSettingsData(ProtectionSettingsData psData)
        {
            ProtectionSettingsData existingItem = CheckProtectionSettingsData(psData.PtLabel);
            if (existingItem != null)
            {
                existingItem.PtValue = psData.PtValue;
                existingItem.PtComments = psData.PtComments;
            }
            else
            {
                // Only entries with a non-empty label are added.
                if (psData.PtLabel != null && psData.PtLabel.Length > 0)
                {
                    _protectionSettingList.Add(psData);
                }
            }
        }

        /// <summary>
        /// Adds or updates a calculated entry only when it has a label and either a value or a
        /// formula; a calculated setting takes precedence over a protection setting with the same
        /// label.
        /// </summary>
        private void AddCalculatedSettingsData(CalculatedSettingsData csData)
        {
            if (csData.CsLabel != null && csData.CsLabel.Length > 0)
            {
                if ((csData.CsValue != null && csData.CsValue.Length > 0) ||
                    (csData.CsFormula != null && csData.CsFormula.Length > 0))
                {
                    // Removes the same-named protection entry so a label never appears in both
                    // lists after translation; this relies on protection settings being translated
                    // first.
                    ProtectionSettingsData existingPsItem = CheckProtectionSettingsData(csData.CsLabel);
                    if (existingPsItem != null)
                    {
                        _protectionSettingList.Remove(existingPsItem);
                    }
                    CalculatedSettingsData existingCsItem = CheckCalculatedSettingsData(csData.CsLabel);
                    if (existingCsItem != null)
                    {
                        // Value and formula are both overwritten: an earlier value "5" followed by
                        // a formula "X" leaves CsValue empty and CsFormula "X".
                        existingCsItem.CsValue = csData.CsValue;
                        existingCsItem.CsFormula = csData.CsFormula;
                        existingCsItem.CsComments = csData.CsComments;
                    }
                    else
                    {
                        _calculatedSettingList.Add(csData);
                    }
                }
            }
        }
    }

    /// <summary>
    /// One protection setting entry; all three strings default to empty so unset positions read as
    /// empty rather than null.
    /// </summary>
    public class ProtectionSettingsData
    {
        private string _ptLabel = String.Empty;
        private string _ptValue = String.Empty;
        private string _ptComments = String.Empty;

        public ProtectionSettingsData()
        {

        }

        public string PtLabel
        {
            get { return _ptLabel; }
            set { _ptLabel = value; }
        }

        public string PtValue
        {
            get { return _ptValue; }
            set { _ptValue = value; }
        }

        public string PtComments
        {
            get { return _ptComments; }
            set { _ptComments = value; }
        }
    }

    /// <summary>
    /// One calculated setting entry; TranslateSettingsData sets either CsValue or CsFormula
    /// (without the leading '='), leaving the other empty.
    /// </summary>
    public class CalculatedSettingsData
    {
        private string _csLabel = String.Empty;
        private string _csValue = String.Empty;
        private string _csFormula = String.Empty;
        private string _csComments = String.Empty;

        public CalculatedSettingsData()
        {

        }

        public string CsLabel
        {
            get { return _csLabel; }
            set { _csLabel = value; }
        }

        public string CsValue
        {
            get { return _csValue; }
            set { _csValue = value; }
        }

        public string CsFormula
        {
            get { return _csFormula; }
            set { _csFormula = value; }
        }

        public string CsComments
        {
            get { return _csComments; }
            set { _csComments = value; }
        }
        
    }

    /// <summary>
    /// One characteristic curve entry built from a single tab position of the type, name and curve
    /// fields, plus the characteristic data loaded for that table row.
    /// </summary>
    public class CurveData
    {
        /// <summary>
        /// Stays null until ReadCharacteristicData finds at least one row.
        /// </summary>
        private CharData _charData;
        private string _ctType = String.Empty;
        private string _ctName = String.Empty;
        private string _ctMfr = String.Empty;
        private string _ctCurve = String.Empty;
        /// <summary>
        /// Holds the curve text after its leading '=' when the curve field is a formula; otherwise
        /// it stays empty and CtCurve is used.
        /// </summary>
        private string _ctFormula = String.Empty;

        public CurveData()
        {

        }

        public string CtType
        {
            get { return _ctType; }
            set { _ctType = value; }
        }

        public string CtName
        {
            get { return _ctName; }
            set { _ctName = value; }
        }

        public string CtMfr
        {
            get { return _ctMfr; }
            set { _ctMfr = value; }
        }

        public string CtCurve
        {
            get { return _ctCurve; }
            set { _ctCurve = value; }
        }
        public string CtFormula
        {
            set { _ctFormula = value; }
            get { return _ctFormula; }
        }

        /// <summary>
        /// Read-only; may be null when no characteristic data row was found.
        /// </summary>
        public CharData CharData
        {
            get { return _charData; }
        }

        /// <summary>
        /// Queries the characteristic data lengths for one setting id and table row and builds a
        /// CharData from the result; with several rows, each one replaces the previous CharData, so
        /// only the last is kept.
        /// </summary>
        public void ReadCharacteristicData(OdbcDb odbcDb, int settingId, int rowNumber)
        {
            DataSet detailDataSet = null;
            try
            {
                // Selects the lengths of the label and value columns rather than their text; {0}
                // and {1} are filled with the setting id and the table row.
                string sqlStatement = "select Setting_id, characteristic_table_row, length(characteristic_data_label), " +
                                    "length(characteristic_data_value) " +
                                    "from ProTesT.Characteristic_Data " +
                                    "where Setting_Id = {0} and Characteristic_Table_Row = {1}";
                
                // settingId fills {0} and rowNumber fills {1}.
                string formattedSqlStatement = ConverterHelper.BuildFormattedString(sqlStatement, settingId, rowNumber);
                detailDataSet = odbcDb.ExecuteDataSet(formattedSqlStatement);
            }
            catch (ObsaroException ex)
            {
                // The caught ObsaroException is thrown again and other exception types are not
                // caught, so every query failure reaches the caller.
                throw ex;
            }

            if (detailDataSet != null)
            {
                DataTable rowTable = detailDataSet.Tables[0];
                if (rowTable != null)
                {
                    // With no rows, _charData keeps whatever it held before, null on a new
                    // instance.
                    foreach (DataRow row in rowTable.Rows)
                    {
                        _charData = new CharData(row, odbcDb);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds a label, value and formula for one characteristic data entry, each defaulting to an
    /// empty string.
    /// </summary>
    public class CharDataLabelValueFormula
    {
        private string _cdLabel = String.Empty;
        private string _cdValue = String.Empty;
        private string _cdFormula = String.Empty;

        public CharDataLabelValueFormula()
        {

        }

        public string CdLabel
        {
            get { return _cdLabel; }
            set { _cdLabel = value; }
        }

        public string CdValue
        {
            get { return _cdValue; }
            set { _cdValue = value; }
        }

        public string CdFormula
        {
            get { return _cdFormula; }
            set { _cdFormula = value; }
        }
    }
}
