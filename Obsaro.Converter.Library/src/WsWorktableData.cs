/*
 * Loads one worksheet worktable record into plain settable properties, either from the database or
 * from an XML element. The database path runs entirely inside the DataRow constructor.
 * LoadFromDataRow reads the worksheet id and twenty-one stored text lengths from a first row and
 * turns the lengths into piece counts. SetSqlStatement then builds a select template from those
 * counts, the query runs through OdbcDb, and ReadFromDataRow reads the first result row by
 * position. The counts are the state the select builder and the positional reader share, so both
 * must walk the fields in the same order. The XML path fills only the ids, flags, user name and
 * time stamp, using read helpers inherited from CommonBaseData.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Xml;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// For reading data from the legacy worksheet worktable.
    /// </summary>
    public class WsWorktableData : CommonBaseData
    {
        /// <summary>
        /// int.MinValue marks an id that was never read.
        /// </summary>
        private int _workSheetId = int.MinValue;
        /// <summary>
        /// Neither id appears in the first row, so on the database path _settingId and _testId keep
        /// int.MinValue unless the worktable query returns a row.
        /// </summary>
        private int _settingId = int.MinValue;
        private int _testId = int.MinValue;
        /// <summary>
        /// 'N' is also the fallback whenever a read returns char.MinValue.
        /// </summary>
        private char _autoApply = 'N';
        /// <summary>
        /// These three flags start as char.MinValue, and neither reader replaces that value
        /// afterwards. Unlike AutoApply, they can still be char.MinValue after loading.
        /// </summary>
        private char _expectedToggleIorV = char.MinValue;
        private char _displayPrimaryValue = char.MinValue;
        private char _highlightExactMatch = char.MinValue;
     
        /// <summary>
        /// These are stored lengths in characters, read from the first row. A null column reads as
        /// zero.
        /// </summary>
        private int _preCharNameLabel1Length = 0;
        /// <summary>
        /// The lengths are read once in LoadFromDataRow and used only to derive the piece counts.
        /// Nothing else in the class reads them, and no property exposes them.
        /// </summary>
        private int _preCharNameValue1Length = 0;
        private int _preCharNameComments1Length = 0;
        private int _preCharNameLabel2Length = 0;
        private int _preCharNameValue2Length = 0;
        private int _preCharNameComments2Length = 0;

        /// <summary>
        /// Only ReadFromDataRow fills these, by joining each field's pieces. The XML path and a
        /// query that finds no row both leave them at string.Empty.
        /// </summary>
        private string _preCharNameLabel1 = string.Empty;
        private string _preCharNameValue1 = string.Empty;
        private string _preCharNameComments1 = string.Empty;
        private string _preCharNameLabel2 = string.Empty;
        private string _preCharNameValue2 = string.Empty;
        private string _preCharNameComments2 = string.Empty;

        /// <summary>
        /// These three have no stored length and no count, so they never take part in splitting.
        /// They sit between the pre and post groups as exactly one column each, in both the select
        /// and the reader.
        /// </summary>
        private string _charNameLabel = string.Empty;
        private string _charNameValue = string.Empty;
        private string _charNameComments = string.Empty;

        /// <summary>
        /// Positions 7 to 12 of the first row feed the post lengths. They follow the Label1,
        /// Value1, Comments1, Label2, Value2, Comments2 order that every six-field group keeps in
        /// both the select and the reader.
        /// </summary>
        private int _postCharNameLabel1Length = 0;
        private int _postCharNameValue1Length = 0;
        private int _postCharNameComments1Length = 0;
        private int _postCharNameLabel2Length = 0;
        private int _postCharNameValue2Length = 0;
        private int _postCharNameComments2Length = 0;

        private string _postCharNameLabel1 = string.Empty;
        private string _postCharNameValue1 = string.Empty;
        private string _postCharNameComments1 = string.Empty;
        private string _postCharNameLabel2 = string.Empty;
        private string _postCharNameValue2 = string.Empty;
        private string _postCharNameComments2 = string.Empty;

        /// <summary>
        /// There is only one set of sense fields, so this group takes three positions of the first
        /// row, 13 to 15, instead of six.
        /// </summary>
        private int _senseParametersLabelLength = 0;
        private int _senseParametersValueLength = 0;
        private int _senseParametersCommentsLength = 0;

        private string _senseParametersLabel = string.Empty;
        private string _senseParametersValue = string.Empty;
        private string _senseParametersComments = string.Empty;

        /// <summary>
        /// The user-defined lengths take the last six positions of the first row, 16 to 21, which
        /// is why that row must have at least 22 columns.
        /// </summary>
        private int _userDefinedLabel1Length = 0;
        private int _userDefinedValue1Length = 0;
        private int _userDefinedComments1Length = 0;
        private int _userDefinedLabel2Length = 0;
        private int _userDefinedValue2Length = 0;
        private int _userDefinedComments2Length = 0;

        private string _userDefinedLabel1 = string.Empty;
        private string _userDefinedValue1 = string.Empty;
        private string _userDefinedComments1 = string.Empty;
        private string _userDefinedLabel2 = string.Empty;
        private string _userDefinedValue2 = string.Empty;
        private string _userDefinedComments2 = string.Empty;

        /// <summary>
        /// These are the number of 200-character pieces selected and read for each field. They are
        /// always at least 1 after LoadFromDataRow.
        /// </summary>
        private int _preCharNameLabel1Count = 0;
        /// <summary>
        /// A count of 3 for a field means ReadFromDataRow advances iCol three times for it and
        /// expects three consecutive columns from the select. Changing a count without a matching
        /// select fragment therefore shifts every read that follows.
        /// </summary>
        private int _preCharNameValue1Count = 0;
        private int _preCharNameComments1Count = 0;
        private int _preCharNameLabel2Count = 0;
        private int _preCharNameValue2Count = 0;
        private int _preCharNameComments2Count = 0;

        private int _postCharNameLabel1Count = 0;
        private int _postCharNameValue1Count = 0;
        private int _postCharNameComments1Count = 0;
        private int _postCharNameLabel2Count = 0;
        private int _postCharNameValue2Count = 0;
        private int _postCharNameComments2Count = 0;

        private int _senseParametersLabelCount = 0;
        private int _senseParametersValueCount = 0;
        private int _senseParametersCommentsCount = 0;

        private int _userDefinedLabel1Count = 0;
        private int _userDefinedValue1Count = 0;
        private int _userDefinedComments1Count = 0;
        private int _userDefinedLabel2Count = 0;
        private int _userDefinedValue2Count = 0;
        private int _userDefinedComments2Count = 0;

        /// <summary>
        /// Both stay at these defaults when the worktable query returns no row. On the XML path
        /// they come from the element instead.
        /// </summary>
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;

        /// <summary>
        /// Holds a format string with a {0} placeholder for the worksheet id. The placeholder is
        /// filled just before the query runs.
        /// </summary>
        private string _sqlStatement = string.Empty;

        /// <summary>
        /// Loads the lengths from the given row, then queries the full worktable row for that
        /// worksheet through odbcDb.
        /// </summary>
        public WsWorktableData(DataRow row, OdbcDb odbcDb)
        {
            // Building the object therefore issues a database query. odbcDb is used even when row
            // is null, because the query runs in that case too.
            LoadFromDataRow(row, odbcDb);
        }

        /// <summary>
        /// Fills only the scalar properties from the element. The text fields are left empty.
        /// </summary>
        public WsWorktableData(XmlElement oWsWorktableElement)
        {
            // No database access happens here. The lengths and piece counts keep their initial 0
            // because nothing on this path sets them.
            LoadFromXml(oWsWorktableElement );
        }

        /// <summary>
        /// Setting WorksheetId after construction only changes the value held here. No query is
        /// rerun, and the text fields keep what was read earlier.
        /// </summary>
        public int WorksheetId
        {
            get { return _workSheetId; }
            set { _workSheetId = value; }
        }

        public int SettingId
        {
            get { return _settingId; }
            set { _settingId = value; }
        }

        public int TestId
        {
            get { return _testId; }
            set { _testId = value; }
        }

        public char AutoApply
        {
            get { return _autoApply; }
            set { _autoApply = value; }
        }

        public char ExpectedToggleIorV
        {
            get { return _expectedToggleIorV; }
            set { _expectedToggleIorV = value; }
        }

        public char DisplayPrimaryValue
        {
            get { return _displayPrimaryValue; }
            set { _displayPrimaryValue = value; }
        }

        public char HighlightExactMatch
        {
            get { return _highlightExactMatch; }
            set { _highlightExactMatch = value; }
        }

        /// <summary>
        /// The text setters replace the joined text directly. They do not touch the stored lengths
        /// or counts, which only describe how the text was read.
        /// </summary>
        public string PreCharNameLabel1
        {
            get { return _preCharNameLabel1; }
            set { _preCharNameLabel1 = value; }
        }

        public string PreCharNameValue1
        {
            get { return _preCharNameValue1; }
            set { _preCharNameValue1 = value; }
        }

        public string PreCharNameComments1
        {
            get { return _preCharNameComments1; }
            set { _preCharNameComments1 = value; }
        }

        public string PreCharNameLabel2
        {
            get { return _preCharNameLabel2; }
            set { _preCharNameLabel2 = value; }
        }

        public string PreCharNameValue2
        {
            get { return _preCharNameValue2; }
            set { _preCharNameValue2 = value; }
        }

        public string PreCharNameComments2
        {
            get { return _preCharNameComments2; }
            set { _preCharNameComments2 = value; }
        }

        public string CharNameLabel
        {
            get { return _charNameLabel; }
            set { _charNameLabel = value; }
        }

        public string CharNameValue
        {
            get { return _charNameValue; }
            set { _charNameValue = value; }
        }

        public string CharNameComments
        {
            get { return _charNameComments; }
            set { _charNameComments = value; }
        }

        public string PostCharNameLabel1
        {
            get { return _postCharNameLabel1; }
            set { _postCharNameLabel1 = value; }
        }

        public string PostCharNameValue1
        {
            get { return _postCharNameValue1; }
            set { _postCharNameValue1 = value; }
        }

        public string PostCharNameComments1
        {
            get { return _postCharNameComments1; }
            set { _postCharNameComments1 = value; }
        }

        public string PostCharNameLabel2
        {
            get { return _postCharNameLabel2; }
            set { _postCharNameLabel2 = value; }
        }

        public string PostCharNameValue2
        {
            get { return _postCharNameValue2; }
            set { _postCharNameValue2 = value; }
        }

        public string PostCharNameComments2
        {
            get { return _postCharNameComments2; }
            set { _postCharNameComments2 = value; }
        }

        public string SenseParametersLabel
        {
            get { return _senseParametersLabel; }
            set { _senseParametersLabel = value; }
        }

        public string SenseParametersValue
        {
            get { return _senseParametersValue; }
            set { _senseParametersValue = value; }
        }

        public string SenseParametersComments
        {
            get { return _senseParametersComments; }
            set { _senseParametersComments = value; }
        }

        public string UserDefinedLabel1
        {
            get { return _userDefinedLabel1; }
            set { _userDefinedLabel1 = value; }
        }

        public string UserDefinedValue1
        {
            get { return _userDefinedValue1; }
            set { _userDefinedValue1 = value; }
        }

        public string UserDefinedComments1
        {
            get { return _userDefinedComments1; }
            set { _userDefinedComments1 = value; }
        }

        public string UserDefinedLabel2
        {
            get { return _userDefinedLabel2; }
            set { _userDefinedLabel2 = value; }
        }

        public string UserDefinedValue2
        {
            get { return _userDefinedValue2; }
            set { _userDefinedValue2 = value; }
        }

        public string UserDefinedComments2
        {
            get { return _userDefinedComments2; }
            set { _userDefinedComments2 = value; }
        }

        /// <summary>
        /// On the row path this holds whatever ReadOrReplaceRowString returned. On the XML path it
        /// holds the ReadXmlString value as is.
        /// </summary>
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

        /// <summary>
        /// The first row holds only the worksheet id and the stored length of each long text field,
        /// in fixed column positions 0 to 21. These lengths decide how the full worktable row is
        /// queried and read back.
        /// </summary>
        private void LoadFromDataRow(DataRow row, OdbcDb odbcDb)
        {
            if (row != null)
            {
                // This id is the one formatted into the worktable query. ReadFromDataRow later
                // overwrites it with the id column of the returned row.
                _workSheetId = ReadRowInt(row, 0);

                // The six pre lengths sit at positions 1 to 6, in the same field order as their
                // fragments in the select.
                _preCharNameLabel1Length = ReadRowIntSetZero(row, 1);
                _preCharNameValue1Length = ReadRowIntSetZero(row, 2);
                _preCharNameComments1Length = ReadRowIntSetZero(row, 3);
                _preCharNameLabel2Length = ReadRowIntSetZero(row, 4);
                _preCharNameValue2Length = ReadRowIntSetZero(row, 5);
                _preCharNameComments2Length = ReadRowIntSetZero(row, 6);

                _postCharNameLabel1Length = ReadRowIntSetZero(row, 7);
                _postCharNameValue1Length = ReadRowIntSetZero(row, 8);
                _postCharNameComments1Length = ReadRowIntSetZero(row, 9);
                _postCharNameLabel2Length = ReadRowIntSetZero(row, 10);
                _postCharNameValue2Length = ReadRowIntSetZero(row, 11);
                _postCharNameComments2Length = ReadRowIntSetZero(row, 12);

                _senseParametersLabelLength = ReadRowIntSetZero(row, 13);
                _senseParametersValueLength = ReadRowIntSetZero(row, 14);
                _senseParametersCommentsLength = ReadRowIntSetZero(row, 15);

                _userDefinedLabel1Length = ReadRowIntSetZero(row, 16);
                _userDefinedValue1Length = ReadRowIntSetZero(row, 17);
                _userDefinedComments1Length = ReadRowIntSetZero(row, 18);
                _userDefinedLabel2Length = ReadRowIntSetZero(row, 19);
                _userDefinedValue2Length = ReadRowIntSetZero(row, 20);
                _userDefinedComments2Length = ReadRowIntSetZero(row, 21);
            }

            // Every text field is split into as many 200-character pieces as its length needs, but
            // only when at least one length is over 200. For any other mix of lengths,
            // every field is read as a single piece. With one field over 200, a field of length 450
            // gets 450 / 200 + 1 = 3 pieces and a field of length 150 gets 1.
            if (_preCharNameLabel1Length > 200 || _preCharNameValue1Length > 200 || _preCharNameComments1Length > 200 ||
                _preCharNameLabel2Length > 200 || _preCharNameValue2Length > 200 || _preCharNameComments2Length > 200 ||
                _postCharNameLabel1Length > 200 || _postCharNameValue1Length > 200 || _postCharNameComments1Length > 200 ||
                _postCharNameLabel2Length > 200 || _postCharNameValue2Length > 200 || _postCharNameComments2Length > 200 ||
                _senseParametersLabelLength > 200 || _senseParametersValueLength > 200 || _senseParametersCommentsLength > 200 ||
                _userDefinedLabel1Length > 200 || _userDefinedValue1Length > 200 || _userDefinedComments1Length > 200 ||
                _userDefinedLabel2Length > 200 || _userDefinedValue2Length > 200 || _userDefinedComments2Length > 200 )
            {
                // Integer division plus one gives the piece count for each field. A length of 201
                // gives 2 and a length of 0 gives 1, so every field always has at least one piece.
                // A length of exactly 400 gives 3.
                _preCharNameLabel1Count = (_preCharNameLabel1Length / 200) + 1;
                // C# integer division truncates toward zero, so a negative stored length also
                // gives 0 + 1 = 1 piece, the same as a length of 0.
                _preCharNameValue1Count = (_preCharNameValue1Length / 200) + 1;
                _preCharNameComments1Count = (_preCharNameComments1Length / 200) + 1;
                _preCharNameLabel2Count = (_preCharNameLabel2Length / 200) + 1;
                _preCharNameValue2Count = (_preCharNameValue2Length / 200) + 1;
                _preCharNameComments2Count = (_preCharNameComments2Length / 200) + 1;

                // The test above needs a length strictly greater than 200, so a field of exactly
                // 200 on its own keeps the plain select. Once another field passes 200, that same
                // field gets 200 / 200 + 1 = 2 pieces.
                _postCharNameLabel1Count = (_postCharNameLabel1Length / 200) + 1;
                _postCharNameValue1Count = (_postCharNameValue1Length / 200) + 1;
                _postCharNameComments1Count = (_postCharNameComments1Length / 200) + 1;
                _postCharNameLabel2Count = (_postCharNameLabel2Length  / 200) + 1;
                _postCharNameValue2Count = (_postCharNameValue2Length / 200) + 1;
                _postCharNameComments2Count = (_postCharNameComments2Length / 200) + 1;

                _senseParametersLabelCount = (_senseParametersLabelLength / 200) + 1;
                _senseParametersValueCount = (_senseParametersValueLength / 200) + 1;
                _senseParametersCommentsCount = (_senseParametersCommentsLength / 200) + 1;

                _userDefinedLabel1Count = (_userDefinedLabel1Length / 200) + 1;
                _userDefinedValue1Count = (_userDefinedValue1Length / 200) + 1;
                _userDefinedComments1Count = (_userDefinedComments1Length / 200) + 1;
                _userDefinedLabel2Count = (_userDefinedLabel2Length / 200) + 1;
                _userDefinedValue2Count = (_userDefinedValue2Length / 200) + 1;
                _userDefinedComments2Count = (_userDefinedComments2Length / 200) + 1;
            }
            else
            {
                // With a count of 1 for every field, SetSqlStatement uses the plain select and
                // each text field is read from one column.
                _preCharNameLabel1Count = 1;
                // These literal 1s are exactly what the all-ones test in SetSqlStatement checks,
                // so this branch always leads to the select * statement.
                _preCharNameValue1Count = 1;
                _preCharNameComments1Count = 1;
                _preCharNameLabel2Count = 1;
                _preCharNameValue2Count = 1;
                _preCharNameComments2Count = 1;

                _postCharNameLabel1Count = 1;
                _postCharNameValue1Count = 1;
                _postCharNameComments1Count = 1;
                _postCharNameLabel2Count = 1;
                _postCharNameValue2Count = 1;
                _postCharNameComments2Count = 1;

                _senseParametersLabelCount = 1;
                _senseParametersValueCount = 1;
                _senseParametersCommentsCount = 1;

                _userDefinedLabel1Count = 1;
                _userDefinedValue1Count = 1;
                _userDefinedComments1Count = 1;
                _userDefinedLabel2Count = 1;
                _userDefinedValue2Count = 1;
                _userDefinedComments2Count = 1;
            }

            // The counts must all be set before this call. The statement's shape depends on them,
            // and ReadFromDataRow later relies on the same counts to find each column.
            SetSqlStatement();

            // _sqlStatement is never empty after SetSqlStatement, so the query always runs. If row
            // was null, the lengths stay 0, the counts are 1, and the id placed in the query is
            // still int.MinValue.
            if (_sqlStatement.Length > 0)
            {
                // Only this local copy holds the id. _sqlStatement keeps its {0} placeholder as a
                // template and is not overwritten with the formatted text.
                string sqlStatement = ConverterHelper.BuildFormattedString(_sqlStatement, _workSheetId); 
                // If ExecuteDataSet returns null, every field stays as it was before the query.
                // That includes the id read from row and the counts computed above.
                DataSet ds = odbcDb.ExecuteDataSet( sqlStatement);

                if (ds != null)
                {
                    
                    // Only the first table is used, and below only its first row, so any further
                    // rows returned for the same worksheet id are ignored.
                    DataTable wsWorktabledt = ds.Tables[0];

                    // When no worktable row matches, every field keeps its initial value, for
                    // example AutoApply 'N' and WorksheetId as read from the row.
                    if (wsWorktabledt != null && wsWorktabledt.Rows.Count > 0)
                    {
                        ReadFromDataRow(wsWorktabledt.Rows[0]);
                    }
                }
            }
        }

        private void LoadFromXml(XmlElement oWsWorktableElement)
        {
            // XML loading is a single step that involves no lengths, counts or query.
            ReadFromXml(oWsWorktableElement);
        }

        /// <summary>
        /// The choice depends only on the 21 counts, and no other state is read. With all of them 1
        /// the statement is select *. Any single count above 1 switches the whole statement to the
        /// explicit column list, including fields that still have one piece.
        /// </summary>
        private void SetSqlStatement()
        {
            // Each text field's count in the split select must equal the number of columns that
            // ReadFromDataRow consumes for that field. Otherwise every later column is read from
            // the wrong position.
            if (_preCharNameLabel1Count == 1 && _preCharNameValue1Count == 1 && _preCharNameComments1Count == 1 &&
                _preCharNameLabel2Count == 1 && _preCharNameValue2Count == 1 && _preCharNameComments2Count == 1 &&
                _postCharNameLabel1Count == 1 && _postCharNameValue1Count == 1 && _postCharNameComments1Count == 1 &&
                _postCharNameLabel2Count == 1 && _postCharNameValue2Count == 1 && _postCharNameComments2Count == 1 &&
                _senseParametersLabelCount == 1 && _senseParametersValueCount == 1 && _senseParametersCommentsCount == 1 &&
                _userDefinedLabel1Count == 1 && _userDefinedValue1Count == 1 && _userDefinedComments1Count == 1 &&
                _userDefinedLabel2Count == 1 && _userDefinedValue2Count == 1 && _userDefinedComments2Count == 1)
            {
                // This single-piece path relies on the table's own column order. It must match the
                // order read in ReadFromDataRow: the ids, the four flags, the pre fields, the char
                // name fields, the post, sense and user-defined fields, then the user name and
                // time stamp.
                _sqlStatement = "select * from ProTesT.WorkSheet_Worktable where work_sheet_Id = {0}";
            }
            else
            {
                // Each local holds one field's fragment between the helper call and its append to
                // _sqlStatement. Each is assigned exactly once below.
                string preCharNameLabel1 = string.Empty;
                string preCharNameValue1 = string.Empty;
                string preCharNameComments1 = string.Empty;
                string preCharNameLabel2 = string.Empty;
                string preCharNameValue2 = string.Empty;
                string preCharNameComments2 = string.Empty;
                string postCharNameLabel1 = string.Empty;
                string postCharNameValue1 = string.Empty;
                string postCharNameComments1 = string.Empty;
                string postCharNameLabel2 = string.Empty;
                string postCharNameValue2 = string.Empty;
                string postCharNameComments2 = string.Empty;
                string senseParametersLabel = string.Empty;
                string senseParametersValue = string.Empty;
                string senseParametersComments = string.Empty;
                string userDefinedLabel1 = string.Empty;
                string userDefinedValue1 = string.Empty;
                string userDefinedComments1 = string.Empty;
                string userDefinedLabel2 = string.Empty;
                string userDefinedValue2 = string.Empty;
                string userDefinedComments2 = string.Empty;
                
                // Fragments are appended in the same order ReadFromDataRow reads them. Reordering
                // any block here without changing the reader shifts every following value. Each
                // substring fragment is followed directly by the next piece of text, so it is
                // expected to end with its own separator.
                _sqlStatement = "select work_sheet_id, setting_Id, test_id, ";
                // These seven columns line up with the first seven reads in ReadFromDataRow. They
                // are the three ids, then AutoApply, ExpectedToggleIorV, DisplayPrimaryValue and
                // HighlightExactMatch.
                _sqlStatement += " autoApply, Expected_Toggle_IorV, Display_PrimaryValue, Highlight_exact_match, ";
                // Each helper call receives a field's count and its column name. A count of 3 for
                // Pre_Char_Name_Label1 must therefore yield three columns, which ReadFromDataRow
                // joins from first to last.
                preCharNameLabel1 = ConverterHelper.GetSubStringExpression(_preCharNameLabel1Count, "Pre_Char_Name_Label1");
                preCharNameValue1 = ConverterHelper.GetSubStringExpression(_preCharNameValue1Count, "Pre_Char_Name_Value1");
                preCharNameComments1 = ConverterHelper.GetSubStringExpression(_preCharNameComments1Count, "Pre_Char_Name_Comments1");
                preCharNameLabel2 = ConverterHelper.GetSubStringExpression(_preCharNameLabel2Count, "Pre_Char_Name_Label2");
                preCharNameValue2 = ConverterHelper.GetSubStringExpression(_preCharNameValue2Count, "Pre_Char_Name_Value2");
                preCharNameComments2 = ConverterHelper.GetSubStringExpression(_preCharNameComments2Count, "Pre_Char_Name_Comments2");
                // The pre fragments are appended in the same order as the six loops that begin the
                // text reads in ReadFromDataRow.
                _sqlStatement += preCharNameLabel1;
                _sqlStatement += preCharNameValue1;
                _sqlStatement += preCharNameComments1;
                _sqlStatement += preCharNameLabel2;
                _sqlStatement += preCharNameValue2;
                _sqlStatement += preCharNameComments2;
                
                // The char name fields are never split, and each is read as exactly one column.
                _sqlStatement += "Char_Name_Label, Char_Name_Value, Char_Name_Comments, ";

                // The post block follows the three char name columns. This matches the reader,
                // which starts the post loops right after Char_Name_Comments.
                postCharNameLabel1 = ConverterHelper.GetSubStringExpression(_postCharNameLabel1Count, "Post_Char_Name_Label1");
                postCharNameValue1 = ConverterHelper.GetSubStringExpression(_postCharNameValue1Count, "Post_Char_Name_Value1");
                postCharNameComments1 = ConverterHelper.GetSubStringExpression(_postCharNameComments1Count, "Post_Char_Name_Comments1");
                postCharNameLabel2 = ConverterHelper.GetSubStringExpression(_postCharNameLabel2Count, "Post_Char_Name_Label2");
                postCharNameValue2 = ConverterHelper.GetSubStringExpression(_postCharNameValue2Count, "Post_Char_Name_Value2");
                postCharNameComments2 = ConverterHelper.GetSubStringExpression(_postCharNameComments2Count, "Post_Char_Name_Comments2");
                _sqlStatement += postCharNameLabel1;
                _sqlStatement += postCharNameValue1;
                _sqlStatement += postCharNameComments1;
                _sqlStatement += postCharNameLabel2;
                _sqlStatement += postCharNameValue2;
                _sqlStatement += postCharNameComments2;

                // The three sense fragments come next and are read by the three sense loops that
                // follow the post fields.
                senseParametersLabel = ConverterHelper.GetSubStringExpression(_senseParametersLabelCount, "Sense_Parameters_Label");
                senseParametersValue = ConverterHelper.GetSubStringExpression(_senseParametersValueCount, "Sense_Parameters_Value");
                senseParametersComments = ConverterHelper.GetSubStringExpression(_senseParametersCommentsCount, "Sense_Parameters_Comments");
                _sqlStatement += senseParametersLabel;
                _sqlStatement += senseParametersValue;
                _sqlStatement += senseParametersComments;

                // The user-defined fragments are the last split fields. Only the user name and
                // time stamp follow them.
                userDefinedLabel1 = ConverterHelper.GetSubStringExpression(_userDefinedLabel1Count, "User_Defined_Label1");
                userDefinedValue1 = ConverterHelper.GetSubStringExpression(_userDefinedValue1Count, "User_Defined_Value1");
                userDefinedComments1 = ConverterHelper.GetSubStringExpression(_userDefinedComments1Count, "User_Defined_Comments1");
                userDefinedLabel2 = ConverterHelper.GetSubStringExpression(_userDefinedLabel2Count, "User_Defined_Label2");
                userDefinedValue2 = ConverterHelper.GetSubStringExpression(_userDefinedValue2Count, "User_Defined_Value2");
                userDefinedComments2 = ConverterHelper.GetSubStringExpression(_userDefinedComments2Count, "User_Defined_Comments2");
                _sqlStatement += userDefinedLabel1;
                _sqlStatement += userDefinedValue1;
                _sqlStatement += userDefinedComments1;
                _sqlStatement += userDefinedLabel2;
                _sqlStatement += userDefinedValue2;
                _sqlStatement += userDefinedComments2;
                
                // The {0} placeholder is filled with the worksheet id by
                // ConverterHelper.BuildFormattedString in LoadFromDataRow.
                _sqlStatement += " User_Name, Time_Stamp from ProTesT.Worksheet_Worktable ";
                _sqlStatement += " where work_sheet_Id = {0}";
            }
        }

        /// <summary>
        /// The columns are read strictly by position, with iCol advanced before each read. The
        /// layout must match the select built by SetSqlStatement, and the piece counts must already
        /// be set.
        /// </summary>
        private void ReadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // With every count 1 the reads land on columns 0 to 32: ids and flags 0 to 6, pre
                // fields 7 to 12, char name fields 13 to 15, post 16 to 21, sense 22 to 24,
                // user-defined 25 to 30, user name 31 and time stamp 32. A count of 3 for
                // PreCharNameLabel1 moves everything after it two columns right, so the time stamp
                // lands on 34.
                int iCol = 0; 
                              
                // The where clause filters on this column, so the value read here matches the id
                // that was formatted into the query.
                _workSheetId = ReadRowInt(row, iCol);
                iCol++;
                _settingId = ReadRowInt(row, iCol);
                iCol++;
                _testId = ReadRowInt(row, iCol);
                iCol++;
                _autoApply = ReadRowChar(row, iCol);
                // A missing auto-apply flag falls back to 'N', the same value the field starts
                // with.
                if (_autoApply == char.MinValue)
                {
                    _autoApply = 'N';
                }
                iCol++;
                _expectedToggleIorV = ReadRowChar(row, iCol);
                iCol++;
                _displayPrimaryValue = ReadRowChar(row, iCol);
                iCol++;
                _highlightExactMatch = ReadRowChar(row, iCol);

                // Each long field is rebuilt by joining its pieces in column order. A DBNull piece
                // adds nothing, so an all-null field becomes an empty string rather than null.
                int i = 0;
                // Each loop advances iCol before reading. After the loop, iCol sits on this
                // field's last piece, so the next block's first increment lands on the following
                // field.
                string strPreCharNameLabel1 = string.Empty;
                for (i = 0; i < _preCharNameLabel1Count; i++)
                {
                    iCol++;
                    // iCol moves on whether or not the piece is null, so a null piece never shifts
                    // the columns of later fields.
                    if (row[iCol] != System.DBNull.Value)
                    {
                        // Pieces are appended with nothing between them, so for a count of 3 the
                        // result is the text of the first, second and third piece end to end.
                        strPreCharNameLabel1 += row[iCol].ToString();
                    }
                }
                // The member is assigned once, after the loop, so it receives the fully joined
                // text and never a partial one.
                _preCharNameLabel1 = strPreCharNameLabel1;

                string strPreCharNameValue1 = string.Empty;
                for (i = 0; i < _preCharNameValue1Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strPreCharNameValue1 += row[iCol].ToString();
                    }
                }
                _preCharNameValue1 = strPreCharNameValue1;

                string strPreCharNameComments1 = string.Empty;
                for (i = 0; i < _preCharNameComments1Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strPreCharNameComments1 += row[iCol].ToString();
                    }
                }
                _preCharNameComments1 = strPreCharNameComments1;

                string strPreCharNameLabel2 = string.Empty;
                for (i = 0; i < _preCharNameLabel2Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strPreCharNameLabel2 += row[iCol].ToString();
                    }
                }
                _preCharNameLabel2 = strPreCharNameLabel2;

                string strPreCharNameValue2 = string.Empty;
                for (i = 0; i < _preCharNameValue2Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strPreCharNameValue2 += row[iCol].ToString();
                    }
                }
                _preCharNameValue2 = strPreCharNameValue2;

                string strPreCharNameComments2 = string.Empty;
                for (i = 0; i < _preCharNameComments2Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strPreCharNameComments2 += row[iCol].ToString();
                    }
                }
                _preCharNameComments2 = strPreCharNameComments2;

                // The three char name fields take one column each, whatever the counts are.
                iCol++;
                // These columns follow the last piece of PreCharNameComments2, so a wrong pre
                // count shifts these three reads as well.
                _charNameLabel = ReadRowString(row, iCol);
                iCol++;
                _charNameValue = ReadRowString(row, iCol);
                iCol++;
                _charNameComments = ReadRowString(row, iCol);

 
                // The post loops start right after Char_Name_Comments, where the select places the
                // post fragments.
                string strPostCharNameLabel1 = string.Empty;
                for (i = 0; i < _postCharNameLabel1Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strPostCharNameLabel1 += row[iCol].ToString();
                    }
                }
                _postCharNameLabel1 = strPostCharNameLabel1;

                string strPostCharNameValue1 = string.Empty;
                for (i = 0; i < _postCharNameValue1Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strPostCharNameValue1 += row[iCol].ToString();
                    }
                }
                _postCharNameValue1 = strPostCharNameValue1;

                string strPostCharNameComments1 = string.Empty;
                for (i = 0; i < _postCharNameComments1Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strPostCharNameComments1 += row[iCol].ToString();
                    }
                }
                _postCharNameComments1 = strPostCharNameComments1;

                string strPostCharNameLabel2 = string.Empty;
                for (i = 0; i < _postCharNameLabel2Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strPostCharNameLabel2 += row[iCol].ToString();
                    }
                }
                _postCharNameLabel2 = strPostCharNameLabel2;

                string strPostCharNameValue2 = string.Empty;
                for (i = 0; i < _postCharNameValue2Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strPostCharNameValue2 += row[iCol].ToString();
                    }
                }
                _postCharNameValue2 = strPostCharNameValue2;

                string strPostCharNameComments2 = string.Empty;
                for (i = 0; i < _postCharNameComments2Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strPostCharNameComments2 += row[iCol].ToString();
                    }
                }
                _postCharNameComments2 = strPostCharNameComments2;

                
                // With all counts 1, the three sense fields are read from columns 22 to 24.
                string strSenseParametersLabel = string.Empty;
                for (i = 0; i < _senseParametersLabelCount; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strSenseParametersLabel += row[iCol].ToString();
                    }
                }
                _senseParametersLabel = strSenseParametersLabel;

                string strSenseParametersValue = string.Empty;
                for (i = 0; i < _senseParametersValueCount; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strSenseParametersValue += row[iCol].ToString();
                    }
                }
                _senseParametersValue = strSenseParametersValue;

                string strSenseParametersComments = string.Empty;
                for (i = 0; i < _senseParametersCommentsCount; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strSenseParametersComments += row[iCol].ToString();
                    }
                }
                _senseParametersComments = strSenseParametersComments;

                // With all counts 1, the six user-defined fields are read from columns 25 to 30.
                string strUserDefinedLabel1 = string.Empty;
                for (i = 0; i < _userDefinedLabel1Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strUserDefinedLabel1 += row[iCol].ToString();
                    }
                }
                _userDefinedLabel1 = strUserDefinedLabel1;


                string strUserDefinedValue1 = string.Empty;
                for (i = 0; i < _userDefinedValue1Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strUserDefinedValue1 += row[iCol].ToString();
                    }
                }
                _userDefinedValue1 = strUserDefinedValue1;


                string strUserDefinedComments1 = string.Empty;
                for (i = 0; i < _userDefinedComments1Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strUserDefinedComments1 += row[iCol].ToString();
                    }
                }
                _userDefinedComments1 = strUserDefinedComments1;

                string strUserDefinedLabel2 = string.Empty;
                for (i = 0; i < _userDefinedLabel2Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strUserDefinedLabel2 += row[iCol].ToString();
                    }
                }
                _userDefinedLabel2 = strUserDefinedLabel2;

                string strUserDefinedValue2 = string.Empty;
                for (i = 0; i < _userDefinedValue2Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strUserDefinedValue2 += row[iCol].ToString();
                    }
                }
                _userDefinedValue2 = strUserDefinedValue2;

                string strUserDefinedComments2 = string.Empty;
                for (i = 0; i < _userDefinedComments2Count; i++)
                {
                    iCol++;
                    if (row[iCol] != System.DBNull.Value)
                    {
                        strUserDefinedComments2 += row[iCol].ToString();
                    }
                }
                _userDefinedComments2 = strUserDefinedComments2;

                // The user name and time stamp are the last two columns, after every piece of the
                // user-defined fields. DefaultUserName replaces the stored value under
                // ReadOrReplaceRowString's rule.
                iCol++;
                // DefaultUserName and the true flag are passed straight through. Which value ends
                // up in _userName is decided inside ReadOrReplaceRowString.
                _userName = ReadOrReplaceRowString(row, iCol, DefaultUserName, true);
                iCol++;
                // The time stamp is the last column read, so each extra piece of any split field
                // moves it one column further right.
                _timeStamp = ReadRowDateTime(row, iCol);
            }
        }
        
        /// <summary>
        /// Only the ids, the flags, the user name and the time stamp come from XML. Every label,
        /// value and comment property keeps its empty-string default.
        /// </summary>
        private void ReadFromXml(XmlElement oWsWorktableElement)
        {
            // No query follows on this path, so the id read here is the final value. Nothing
            // replaces it later, as ReadFromDataRow does on the row path.
            _workSheetId = ReadXmlInt(oWsWorktableElement, "worksheetId");
            _settingId = ReadXmlInt(oWsWorktableElement, "settingId");
            _testId = ReadXmlInt(oWsWorktableElement, "testId");
            _autoApply = ReadXmlChar(oWsWorktableElement, "autoApply");
            // This matches the row reader, so a missing or empty autoApply attribute gives 'N'.
            if (_autoApply == char.MinValue)
            {
                _autoApply = 'N';
            }
            // The names here differ from the column names, for example expectedToggle for
            // Expected_Toggle_IorV and displayPrimary for Display_PrimaryValue. None of these
            // three flags gets a fallback.
            _expectedToggleIorV = ReadXmlChar(oWsWorktableElement, "expectedToggle");
            _displayPrimaryValue = ReadXmlChar(oWsWorktableElement, "displayPrimary");
            _highlightExactMatch = ReadXmlChar(oWsWorktableElement, "highlightExactMatch");

            // The user name is taken as ReadXmlString returns it. No DefaultUserName argument is
            // passed, unlike on the row path through ReadOrReplaceRowString.
            _userName = ReadXmlString(oWsWorktableElement, "userName");
            _timeStamp = ReadXmlDateTime(oWsWorktableElement, "timeStamp");
        }

    }
}
