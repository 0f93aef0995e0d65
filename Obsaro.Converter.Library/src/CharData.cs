/*
 * Loads one characteristic-data record in two steps. The constructor's row supplies the setting
 * id, the table row and the stored lengths of the label and value text, and those lengths decide
 * between a plain select and a query that fetches the text in 200-character SUBSTR segments. The
 * query runs through the OdbcDb and only its first row is parsed: segments are joined, then label
 * and value text are split on tabs into CharDataLabelValueFormula entries, where a value starting
 * with '=' becomes a formula. FindByLabel looks entries up by label. SetSqlStatement and
 * ReadFromDataRow both use the segment counts set in LoadFromDataRow to lay out and read columns,
 * so the counts must not change between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Class for capturing global characteristic data from the Characteristic_Data table
    /// </summary>
    public class CharData : CommonBaseData
    {
        /// <summary>
        /// Ids stay int.MinValue until the constructor's row or the query result sets them.
        /// </summary>
        private int _settingId = int.MinValue;
        private int _relayId = int.MinValue;
        private int _cdRow = int.MinValue;
        /// <summary>
        /// Character lengths of the stored label and value text, read from columns 2 and 3 of the
        /// constructor's row; either one above 200 switches to the segmented query.
        /// </summary>
        private int _cdLabelLength;
        private int _cdValueLength;
        /// <summary>
        /// Number of columns the query returns for the label and for the value; both are 1 for the
        /// plain select * query, and ReadFromDataRow reads exactly this many columns for each.
        /// </summary>
        private int _cdLabelCount;
        private int _cdValueCount;
        /// <summary>
        /// Entries parsed from the tab-separated label and value text; ReadFromDataRow appends to
        /// this list without clearing it.
        /// </summary>
        private List<CharDataLabelValueFormula> _charDataLabelValueFormulaList = new List<CharDataLabelValueFormula>();
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;
        private string _sqlStatement = string.Empty;

#region constructors

        /// <summary>
        /// Constructor that reads in a user supplied DataRow with Characteristic_Data fields
        /// </summary>
        /// <param name="row">DataRow to read</param>
        public CharData(DataRow row, OdbcDb odbcDb)
        {
            // Reading the row also runs the query, so the OdbcDb must be usable when the object is
            // built.
            LoadFromDataRow(row, odbcDb);
        }

        public CharData()
        {

        }

#endregion constructors

#region public properties

        public int SettingId
        {
            get { return _settingId; }
            set { _settingId = value; }
        }

        public int RelayId
        {
            get { return _relayId; }
            set { _relayId = value; }
        }

        public int CdRow
        {
            get { return _cdRow; }
            set { _cdRow = value; }
        }

        public List<CharDataLabelValueFormula> CharDataLabelValueFormulaList
        {
            get { return _charDataLabelValueFormulaList; }
            // Copies the given items into the existing list instead of replacing it, so a list
            // obtained earlier from the getter sees the new contents.
            set
            {
                _charDataLabelValueFormulaList.Clear();
                _charDataLabelValueFormulaList.AddRange(value);
            }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

#endregion public properties

#region private methods

        /// <summary>
        /// Loads Characteristic_Data table values from a DataRow, 
        /// or if larger than 200 bytes, from long sql statement
        /// </summary>
        /// <param name="row"></param>
        /// <param name="odbcDb"></param>
        private void LoadFromDataRow(DataRow row, OdbcDb odbcDb)
        {
            if (row != null)
            {
                // Layout of the constructor's row: 0 setting id, 1 table row, 2 label length, 3
                // value length. With a null row these keep their defaults, both lengths stay 0,
                // and the plain query is still built and run with the current ids.
                _settingId = ReadRowInt(row, 0);
                _cdRow = ReadRowInt(row, 1);
                _cdLabelLength = ReadRowIntSetZero(row, 2);
                _cdValueLength = ReadRowIntSetZero(row, 3);
            }
            // If either text is longer than 200, both counts become length / 200 + 1: a label of
            // 450 and a value of 150 give 3 label segments and 1 value segment. A length of
            // exactly 200 stays on the plain query, while 400 gives 3 segments.
            if(_cdLabelLength > 200 || _cdValueLength > 200)
            {
                _cdLabelCount = (_cdLabelLength / 200) + 1;
                _cdValueCount = (_cdValueLength / 200) + 1;
            }
            else
            {
                _cdLabelCount = 1;
                _cdValueCount = 1;
            }

            SetSqlStatement();
            if(_sqlStatement.Length > 0)
            {
                DataSet ds = null;
                // The {0} and {1} placeholders are filled with the setting id and the table row.
                string sqlStatement = ConverterHelper.BuildFormattedString(_sqlStatement, _settingId, _cdRow);

                ds = odbcDb.ExecuteDataSet(sqlStatement);

                if (ds != null)
                {
                    // Only the first row of the first table is parsed, and any further rows are
                    // ignored.
                    DataTable dtCharData = ds.Tables[0];
                    if (dtCharData != null)
                    {
                        if (dtCharData.Rows.Count > 0)
                        {
                            ReadFromDataRow((DataRow)dtCharData.Rows[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the sql statement using fields and SUBSTR() SQL functions
        /// </summary>
        private void SetSqlStatement()
        {
            //if not a long statement
            if (_cdLabelCount == 1 && _cdValueCount == 1)
            {
                _sqlStatement = "select * from ProTesT.Characteristic_Data " +
                                    "where Setting_Id = {0} and Characteristic_Table_Row = {1}";
                return;
            }

            //if a long statement is required
            string cdLabel = string.Empty;
            string cdValue = string.Empty;
            int pos = 0;
            int len = 200;

            int index = 0;

            _sqlStatement = "select setting_id, relay_id, characteristic_table_row, ";
            for (index = 1; index < _cdLabelCount; index++)
            {
                cdLabel += "substr(Characteristic_Data_Label, " + pos.ToString();
                cdLabel += ", " + 200 + "), ";
                pos = len + 1;
                len = 200 * (index + 1);
            }
            cdLabel += "substr(Characteristic_Data_Label, " +
                pos.ToString() + "), ";

            // Value segments are built the same way, starting again from position 0.
            pos = 0;
            len = 200;
            for (index = 1; index < _cdValueCount; index++)
            {
                cdValue += "substr(Characteristic_Data_Value, " + pos.ToString();
                cdValue += ", " + 200 + "), ";
                pos = len + 1;
                len = 200 * (index + 1);
            }
            cdValue += "substr(Characteristic_Data_Value, " + 
                pos.ToString() + "), ";
            
            // The segmented result's column order is setting_id, relay_id,
            // characteristic_table_row, the label segments, the value segments, user_name,
            // time_stamp, and ReadFromDataRow reads by exactly this order.
            _sqlStatement += cdLabel;
            _sqlStatement += cdValue;
            _sqlStatement += " user_name, time_stamp from ProTesT.Characteristic_Data ";
            _sqlStatement += " where Setting_Id = {0} and Characteristic_Table_Row = {1}";
        }

        /// <summary>
        /// Reads the DataRow of values
        /// </summary>
        /// <param name="row"></param>
        private void ReadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                //temporary string to hold long label
                string label = string.Empty;

                //temporary string to hold long value
                string value = string.Empty;

                // Columns 0 to 2 are read as setting id, relay id and table row in both query
                // forms.
                int idx = 0;
                _settingId = ReadRowInt(row, idx++);
                _relayId = ReadRowInt(row, idx++);
                _cdRow = ReadRowInt(row, idx++);
                //the long statement selects the first label segment right after the row column
                if (_cdLabelCount != 1 || _cdValueCount != 1)
                {
                    // Each loop below increments idx before reading. Without this step back, the
                    // plain select * result is read with column 3 skipped: label from 4, value
                    // from 5, then user name from 6 and time stamp from 7.
                    idx--;
                }

                //label and value are a single string in the db
                //so read all into a temp string
                for (int i = 0; i < _cdLabelCount; i++)
                {
                    idx++;
                    // Null segments are skipped, so a text that is shorter than its segment count
                    // simply ends early.
                    if (row[idx] != DBNull.Value)
                    {
                        label += row[idx].ToString();
                    }
                }

                //read all value segments into a temp string
                for (int i = 0; i < _cdValueCount; i++)
                {
                    idx++;
                    if (row[idx] != DBNull.Value)
                    {
                        value += row[idx].ToString();
                    }
                }

                // Steps past the last value column to the user name; with 3 label and 1 value
                // segments, user name is column 7 and time stamp is column 8.
                idx++;
                _userName = ReadOrReplaceRowString(row, idx++, DefaultUserName, true);
                _timeStamp = ReadRowDateTime(row, idx);

                //split lables and values on tab
                string[] labelArr = label.Split('\t');
                string[] valueArr = value.Split('\t');

                int labelCount = labelArr.Length;
                int valueCount = valueArr.Length;

                for (int i = 0; i < labelCount; i++)
                {
                    CharDataLabelValueFormula cd = new CharDataLabelValueFormula();
                    // Labels and values are paired by position, and an empty label drops its slot
                    // without shifting the values. Label "A\t\tB" with value "1\t=x+1\t2" gives A
                    // with value 1 and B with value 2. A label with no value at its index gets
                    // neither a value nor a formula.
                    if (labelArr[i].Length > 0)
                    {
                        cd.CdLabel = labelArr[i];
                        if (valueCount > i)
                        {
                            // A leading '=' marks a formula and is stripped, so "=x+1" becomes
                            // formula "x+1"; an empty value string is stored as an empty value.
                            if (valueArr[i].Length > 0 && valueArr[i][0] == '=')
                            {
                                cd.CdFormula = valueArr[i].Substring(1);
                            }
                            else
                            {
                                cd.CdValue = valueArr[i];
                            }
                        }
                        _charDataLabelValueFormulaList.Add(cd);
                    }
                }
            }
        }
#endregion private methods
#region public methods

        /// <summary>
        /// Returns a char data value by finding the label
        /// </summary>
        /// <param name="label">Label to find</param>
        /// <returns>CharData with label</returns>
        public CharDataLabelValueFormula FindByLabel(string label)
        {
            CharDataLabelValueFormula result = null;
            if (_charDataLabelValueFormulaList.Count > 0)
            {
                // Comparison is ordinal and ignores case. Every match overwrites result, so the
                // last matching entry is returned, and null when nothing matches or the list is
                // empty.
                foreach (CharDataLabelValueFormula cdValue in _charDataLabelValueFormulaList.Where(cdValue => cdValue.CdLabel.Equals(label, StringComparison.OrdinalIgnoreCase)))
                {
                    result = cdValue;
                }
            }
            return result;
        }

#endregion public methods
    }
}
