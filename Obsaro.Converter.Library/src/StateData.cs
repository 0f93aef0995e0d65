/*
 * Loads one state record from the State table or from XML. The constructor's row gives the state
 * id and the stored file name length. A length above 200 makes SetSqlStatement select the file
 * name as several SUBSTR columns built by ConverterHelper; otherwise a plain select * is used. The
 * first row of the result is parsed. StateDataBase.ReadFromDataRow reads the shared columns
 * through a pre-incremented Idx cursor and joins FileNameCount columns into one file name, while
 * StateData positions the cursor, reads the ids before and reads user name and time stamp after.
 * FileNameCount must be set before both the query and the read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Holds the state fields and the lists of source values, transitions and logic outputs; the
    /// row and XML readers in this class fill only the scalar fields.
    /// </summary>
    public class StateDataBase : CommonBaseData
    {
        private int _stateId = int.MinValue;
        private double _orderNumber = double.MinValue;
        private string _label = string.Empty;
        private string _fileName = string.Empty;
        private string _alternateFrequency = string.Empty;
        private string _systemFrequency = string.Empty;
        private string _senseOperation = string.Empty;
        private string _senseSource = string.Empty;
        private double _timeConstant = double.MinValue;
        /// <summary>
        /// Stored file name length and the number of columns the name is split over; StateData sets
        /// both before the query is built and read.
        /// </summary>
        private int _fileNameLength;
        private int _fileNameCount;
        /// <summary>
        /// Child lists start empty and are replaced in place by the property setters.
        /// </summary>
        List<SourceValueDataBase> _sourceValueList = new List<SourceValueDataBase>();
        List<TransitionDataBase> _transitionList = new List<TransitionDataBase>();
        List<LogicOutDataBase> _logicOutList = new List<LogicOutDataBase>();
        private string _sqlStatement = string.Empty;
        private int _idx = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        public StateDataBase()
        {

        }

        public int StateId
        {
            get { return _stateId; }
            set { _stateId = value; }
        }

        public double OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Filename
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string AlternateFrequency
        {
            get { return _alternateFrequency; }
            set { _alternateFrequency = value; }
        }

        public string SystemFrequency
        {
            get { return _systemFrequency; }
            set { _systemFrequency = value; }
        }

        public string SenseOperation
        {
            get { return _senseOperation; }
            set { _senseOperation = value; }
        }

        public string SenseSource
        {
            get { return _senseSource; }
            set { _senseSource = value; }
        }

        public double TimeConstant
        {
            get { return _timeConstant; }
            set { _timeConstant = value; }
        }

        public List<SourceValueDataBase> SourceValueList
        {
            get { return _sourceValueList; }
            // Copies the given items into the existing list, so a list obtained earlier from the
            // getter sees the new contents.
            set
            {
                _sourceValueList.Clear();
                _sourceValueList.AddRange(value);
            }
        }

        public List<TransitionDataBase> TransitionList
        {
            get { return _transitionList; }
            set
            {
                _transitionList.Clear();
                _transitionList.AddRange(value);
            }
        }

        public List<LogicOutDataBase> LogicOutList
        {
            get { return _logicOutList; }
            set
            {
                _logicOutList.Clear();
                _logicOutList.AddRange(value);
            }
        }

        protected int FileNameLength
        {
            get { return _fileNameLength; }
            set { _fileNameLength = value; }
        }

        protected int FileNameCount
        {
            get { return _fileNameCount; }
            set { _fileNameCount = value; }
        }

        protected string SqlStatement
        {
            get { return _sqlStatement; }
            set { _sqlStatement = value; }
        }

        protected int Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        /// <summary>
        /// Idx is incremented before each read, so on entry it must be the column before order
        /// number. With Idx at 1 and one file name column, order number is column 2, label 3, file
        /// name 4, and alternate frequency through time constant are columns 5 to 9.
        /// </summary>
        protected virtual void ReadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                OrderNumber = ReadRowDouble(row, ++Idx);
                _label = ReadRowString(row, ++Idx);
                string filename = string.Empty;
                // Joins FileNameCount consecutive columns in order and skips nulls, so a name
                // split over SUBSTR columns is rebuilt as one string.
                for (int i = 0; i < FileNameCount; i++)
                {
                    Idx++;
                    if (row[Idx] != DBNull.Value)
                    {
                        filename += row[Idx].ToString();
                    }
                }
                _fileName = filename;
                // Control characters are stripped from the joined name on this path; the XML path
                // keeps the name as read.
                _fileName = ConverterHelper.RemoveAllControlCharacters(_fileName);
                _alternateFrequency = ReadRowString(row, ++Idx);
                _systemFrequency = ReadRowString(row, ++Idx);
                _senseOperation = ReadRowString(row, ++Idx);
                _senseSource = ReadRowString(row, ++Idx);
                _timeConstant = ReadRowDouble(row, ++Idx);
            }
        }

        protected virtual void ReadFromXml(XmlElement oNode)
        {
            OrderNumber = ReadXmlDouble(oNode, "orderNumber");
            _label = ReadXmlString(oNode, "label");
            _fileName = ReadXmlString(oNode, "fileName");
            _alternateFrequency = ReadXmlString(oNode, "alternateFrequency");
            _systemFrequency = ReadXmlString(oNode, "systemFrequency");
            _senseOperation = ReadXmlString(oNode, "senseOperation");
            _senseSource = ReadXmlString(oNode, "senseSource");
            _timeConstant = ReadXmlDouble(oNode, "timeConstant");
        }
    }

    public class StateData : StateDataBase
    {
        private int _testId = int.MinValue;
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;

        #region constructors

        public StateData(DataRow row, int testId, OdbcDb odbcDb)
        {
            LoadFromDataRow(row, testId, odbcDb);
        }

        public StateData(XmlElement oNode, int testId)
        {
            LoadFromXml(oNode, testId);
        }

        #endregion constructors

        #region public properties

        public int TestId
        {
            get { return _testId; }
            set { _testId = value; }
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

        private void LoadFromDataRow(DataRow row, int testId, OdbcDb odbcDb)
        {
            if (row != null)
            {
                StateId = ReadRowInt(row, 0);
                // Columns of the constructor's row: 0 state id, 1 file name length. With a null
                // row the length stays 0 and the plain query is still built and run with the
                // current StateId.
                FileNameLength = ReadRowIntSetZero(row, 1);
            }
            // A length of 650 gives 650 / 200 + 1 = 4 file name columns, and 200 or less gives 1.
            if (FileNameLength > 200)
            {
                FileNameCount = (FileNameLength / 200) + 1;            
            }
            else
            {
                FileNameCount = 1;
            }
            SetSqlStatement();
            if(SqlStatement.Length > 0)
            {
                DataSet ds = null;
                // The {0} placeholder is filled with the state id.
                string sqlStatement = ConverterHelper.BuildFormattedString(SqlStatement, StateId);

                ds = odbcDb.ExecuteDataSet(sqlStatement);

                if (ds != null)
                {
                    // Only the first row of the first table is parsed.
                    DataTable dtData = ds.Tables[0];
                    if (dtData != null)
                    {
                        if (dtData.Rows.Count > 0)
                        {
                            ReadFromDataRow((DataRow)dtData.Rows[0]);
                        }
                    }
                }
            }
        }

        private void LoadFromXml(XmlElement oNode, int testId)
        {
            // Sets StateId and then calls the virtual ReadFromXml, which in StateData reads
            // stateId again along with every other field.
            StateId = ReadXmlInt(oNode, "stateId");

            ReadFromXml(oNode);
        }

        /// <summary>
        /// Sets the sql statement using fields and SUBSTR() SQL functions
        /// </summary>
        private void SetSqlStatement()
        {
            //if not a long statement
            if (FileNameCount == 1)
            {
                // The reader takes columns by position, so this form relies on the table's column
                // order matching the explicit list below.
                SqlStatement = "select * from ProTesT.State " +
                                    "where state_id = {0}";
                return;
            }

            //if a long statement is required
            SqlStatement = "select state_id, test_id, order_number, label, ";

            string fileNames = string.Empty;
            fileNames = ConverterHelper.GetSubStringExpression(FileNameCount, "Filename");
            SqlStatement += fileNames;
            SqlStatement += "alternate_frequency, system_frequency, ";
            SqlStatement += "sense_operation, sense_source, time_constant, ";
            SqlStatement += "user_name, time_stamp from ProTesT.State ";
            SqlStatement += "where state_id = {0}";
        }

        protected override void ReadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // Layout: 0 state id, 1 test id, then the base columns. With one file name column,
                // user name is column 10 and time stamp column 11, and each extra file name column
                // shifts both by one.
                Idx = 0;
                StateId = ReadRowInt(row, Idx);
                _testId = ReadRowInt(row, ++Idx);

                base.ReadFromDataRow(row);

                // User name goes through ReadOrReplaceRowString with DefaultUserName as the
                // replacement value.
                _userName = ReadOrReplaceRowString(row, ++Idx, DefaultUserName, true);
                _timeStamp = ReadRowDateTime(row, ++Idx);
            }
        }

        protected override void ReadFromXml(XmlElement oNode)
        {
            StateId = ReadXmlInt(oNode, "stateId");
            _testId = ReadXmlInt(oNode, "testId");

            base.ReadFromXml(oNode);

            _userName = ReadXmlString(oNode, "userName");
            _timeStamp = ReadXmlDateTime(oNode, "timeStamp");
        }

        #endregion private methods
    }
}
