/*
 * Loads one notebook record (ids, exclude flags, originator and user notes, user name and time
 * stamp) either from the database or from an XML element. On the database path, the first row
 * supplies the two note lengths, which set how many 200-character pieces each note is fetched in.
 * SetSqlStatement then builds a query that fits the schema version and notebook level, and
 * ReadFromDataRow reads the first result row by column position, joining the pieces back into
 * whole notes. On the XML path, named values are read directly with no splitting. On both paths,
 * an exclude flag read as the null character becomes 'N'.
 */
using System;
using System.Data;
using System.Xml;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Object to represent the Notebook Table object in the ProTesT database
    /// </summary>
    public class NotebookData : CommonBaseData
    {
        // Internal data used to build dynamic query to retrieve correct notebook data
        private int _originatorNotesLength;
        private int _userNotesLength;
        /// <summary>
        /// The counts are the number of 200-character pieces each note is fetched in. They decide
        /// both the columns SetSqlStatement asks for and how many columns ReadFromDataRow consumes,
        /// so the two must stay in step.
        /// </summary>
        private int _originatorNotesCount;
        private int _userNotesCount;
        private int _dbVersion;
        private ENotebookLevel _enumNotebookLevel;

        /// <summary>
        /// Ids start at Int32.MinValue and keep it until a load assigns them.
        /// </summary>
        private int _notebookId = Int32.MinValue;
        public int NotebookId
        {
            get { return _notebookId; }
            set { _notebookId = value; }
        }
        private int _testPlanId = Int32.MinValue;
        public int TestPlanId
        {
            get { return _testPlanId; }
            set { _testPlanId = value; }
        }
        private int _testId = Int32.MinValue;
        public int TestId
        {
            get { return _testId; }
            set { _testId = value; }
        }
        /// <summary>
        /// Both exclude flags default to 'N', and loads put 'N' back whenever a flag reads as the
        /// null character.
        /// </summary>
        char _excludeOrigNotebook = 'N';
        public char ExcludeOrigNotebook
        {
            get { return _excludeOrigNotebook; }
            set { _excludeOrigNotebook = value; }
        }
        char _excludeUserNotebook = 'N';
        public char ExcludeUserNotebook
        {
            get { return _excludeUserNotebook; }
            set { _excludeUserNotebook = value; }
        }
        string _originatorNotes = string.Empty;
        public string OriginatorNotes
        {
            get { return _originatorNotes; }
            set { _originatorNotes = value; }
        }
        string _userNotes = string.Empty;
        public string UserNotes
        {
            get { return _userNotes; }
            set { _userNotes = value; }
        }
        string _userName = string.Empty;
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        DateTime _timeStamp = DateTime.MinValue;
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
        
        /// <summary>
        /// Holds a format string with a {0} placeholder that LoadFromDataRow fills with the id. At
        /// EPlanLevel the id is matched against Test_Id; at any other level it is matched against
        /// Test_Plan_Id with Test_Id = 0.
        /// </summary>
        string _sqlStatement = string.Empty;
        
        /// <summary>
        /// Constructor that loads the notebook from the database
        /// </summary>
        public NotebookData(DataRow row, int id, OdbcDb odbcDb, int dbVersion, ENotebookLevel enumNbLevel)
        {
            // _dbVersion and the level must be set before loading, because SetSqlStatement chooses
            // the query from these fields rather than from its dbVersion argument.
            _dbVersion = dbVersion;
            _enumNotebookLevel = enumNbLevel;
            this.LoadFromDataRow(row, id, odbcDb, dbVersion);
        }
        public NotebookData(XmlElement oNotebookElemnt, ENotebookLevel enumNbLevel)
        {
            // The XML path never builds a query, so _dbVersion and the piece counts keep their
            // defaults here.
            _enumNotebookLevel = enumNbLevel;
            this.LoadFromXml(oNotebookElemnt);
        }

        public void LoadFromDataRow(DataRow row, int id, OdbcDb odbcDb, int dbVersion)
        {
            // Read defined values such as length
            if (row != null)
            {
                // If row is null, the lengths keep their current values, which are zero on a new
                // object.
                _originatorNotesLength = this.ReadRowIntSetZero(row, 0);
                _userNotesLength = this.ReadRowIntSetZero(row, 1);
            }

            // If the notebook enterings exceed the length of the Access memo data type
            // we have to break them up.
            if ((_originatorNotesLength > 200) || (_userNotesLength > 200))
            {
                // Once either note exceeds 200, both counts are computed. For example, lengths 450
                // and 30 give 450/200+1 = 3 and 30/200+1 = 1. A length of exactly 400 also gives
                // 3, so the last piece is empty.
                _originatorNotesCount = _originatorNotesLength / 200 + 1;
                _userNotesCount = _userNotesLength / 200 + 1;
            }
            else
            {
                _originatorNotesCount = 1;
                _userNotesCount = 1;
            }
            this.SetSqlStatement(dbVersion);

            if (_sqlStatement.Length > 0)
            {
                DataSet dataSet = null;
                string sqlStatement = ConverterHelper.BuildFormattedString(_sqlStatement, id);
                dataSet = odbcDb.ExecuteDataSet(sqlStatement);

                if (dataSet != null)
                {
                    // Only the first row of the first table is read; any further matching rows are
                    // ignored.
                    DataTable dataTable = dataSet.Tables[0];
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        ReadFromDataRow(dataTable.Rows[0]);
                    }
                }
            }
        }

        public void LoadFromXml(XmlElement oNotebookElemnt)
        {
            ReadFromXml(oNotebookElemnt);
        }

        private void SetSqlStatement(int dbVersion)
        {
            // Verify that the user notes can be displayed
            if ((_originatorNotesCount == 1) && (_userNotesCount == 1))
            {
                // With one piece each, schema version 44 uses select *, so the table's own column
                // order must match the positions ReadFromDataRow reads. Other versions list the
                // columns and put literal 'N' values in the flag positions.
                if (_dbVersion == PtDbConstants.DB_SCHEMA_VERSION_44)
                {
                    if (_enumNotebookLevel == ENotebookLevel.EPlanLevel)
                    {
                        _sqlStatement = "select * from ProTesT.Notebook where Test_Id = {0}";
                    }
                    else
                    {
                        _sqlStatement = "select * from ProTesT.Notebook where Test_Plan_Id = {0} and Test_Id = 0";
                    }
                }
                else
                {
                    if (_enumNotebookLevel == ENotebookLevel.EPlanLevel)
                    {
                        _sqlStatement = "select Notebook_Id, Test_Plan_Id, Test_Id, 'N', 'N', Originator_Notes, User_Notes, User_Name, Time_Stamp from ProTesT.Notebook where Test_Id = {0}";
                    }
                    else
                    {
                        _sqlStatement = "select Notebook_Id, Test_Plan_Id, Test_Id, 'N', 'N', Originator_Notes, User_Notes, User_Name, Time_Stamp from ProTesT.Notebook where Test_Plan_Id = {0} and Test_Id = 0";
                    }
                }
            }
            else
            {
                string origSubStringExp    = string.Empty;
                string userSubStringExp    = string.Empty;

                // Schema version 44 reads the real exclude columns; other versions select literal
                // 'N' values in their place, so the column positions are the same either way.
                if (_dbVersion == PtDbConstants.DB_SCHEMA_VERSION_44)
                {
                    _sqlStatement = "select notebook_Id, test_plan_Id, test_id, Exclude_Orig_Notebook, Exclude_User_Notebook,";
                }
                else
                {
                    _sqlStatement = "select notebook_Id, test_plan_id, test_id, 'N','N',";
                }
                // ReadFromDataRow expects, after the flags, _originatorNotesCount originator
                // columns and then _userNotesCount user columns. The expressions appended here
                // must produce that many columns, in that order.
                origSubStringExp = ConverterHelper.GetSubStringExpression(_originatorNotesCount, "originator_notes");
                userSubStringExp = ConverterHelper.GetSubStringExpression(_userNotesCount, "user_notes");

                _sqlStatement += origSubStringExp;
                _sqlStatement += userSubStringExp;
                
                _sqlStatement += " user_name, time_stamp from ProTesT.Notebook ";

                if (_enumNotebookLevel == ENotebookLevel.EPlanLevel)
                {
                    _sqlStatement += " where Test_Id = {0}";
                }
                else
                {
                    _sqlStatement += " where Test_Plan_Id = {0} and Test_Id = 0";
                }
            }
        }
        private void ReadFromDataRow(DataRow row)
        {
            // Load the notebook with the Access DB row data
            if (row != null)
            {
                // Column layout: 0 notebook id, 1 plan id, 2 test id, 3 and 4 the flags, then the
                // note pieces, then user name and time stamp. For example, with counts 3 and 1 the
                // originator pieces are 5 to 7, the user piece is 8, the user name is 9 and the
                // time stamp is 10.
                int c = 0;
                _notebookId = ReadRowInt(row, c); ++c;
                _testPlanId = ReadRowInt(row, c); ++c;
                _testId = ReadRowInt(row, c); ++c;

                _excludeOrigNotebook = ReadRowChar(row, c);
                if (_excludeOrigNotebook == '\0')
                    _excludeOrigNotebook = 'N'; ++c;

                // The ++c at the end of the line above is outside the if, so c is 4 here whatever
                // the first flag held.
                _excludeUserNotebook = ReadRowChar(row, c);
                if (_excludeUserNotebook == '\0')
                    _excludeUserNotebook = 'N';

                string origNotes = string.Empty;
                // c is incremented before each read, which moves it from the second flag at 4 to
                // the first piece at 5.
                for (int j = 0; j < _originatorNotesCount; j++) // each substring limited to 200 (Access limitation)
                {
                    ++c;
                    // Null pieces are skipped, so a missing piece adds nothing and an all-null
                    // note stays empty.
                    if (row[c] != System.DBNull.Value)
                        origNotes += ReadRowString(row, c);
                }
                _originatorNotes = origNotes;

                string userNotes = string.Empty;
                for (int j = 0; j < _userNotesCount; j++) // each substring limited to 200 (Access limitation)
                {
                    ++c;
                    if (row[c] != System.DBNull.Value)
                        userNotes += ReadRowString(row, c);
                }
                _userNotes = userNotes;

                // c steps past the last user-note piece to the user name and then to the time
                // stamp, the final two columns.
                ++c; _userName = ReadOrReplaceRowString(row, c, DefaultUserName, true);
                ++c; _timeStamp = ReadRowDateTime(row, c);
            }
        }

        private void ReadFromXml(XmlElement oElement)
        {
            // Load the notebook with the Xml File Node data
            _notebookId = ReadXmlInt(oElement, "notebookId");
            _testPlanId = ReadXmlInt(oElement, "testPlanId");
            _testId     = ReadXmlInt(oElement, "testId");

            _excludeOrigNotebook = ReadXmlChar(oElement, "excludeOrigNotebook");
            if (_excludeOrigNotebook == '\0')
                _excludeOrigNotebook = 'N';

            _excludeUserNotebook = ReadXmlChar(oElement, "excludeUserNotebook");
            if (_excludeUserNotebook == '\0')
                _excludeUserNotebook = 'N';

            // In XML each note is stored whole, so no piece counts or joining are needed.
            _originatorNotes = ReadXmlString(oElement, "originatorNotes");

            _userNotes = ReadXmlString(oElement, "userNotes");

            _userName = ReadXmlString(oElement, "userName");
            _timeStamp = ReadXmlDateTime(oElement, "timeStamp");
        }
    }
}
