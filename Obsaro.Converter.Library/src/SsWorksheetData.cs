/*
 * Loads a state simulation worksheet and its child records from the ProTesT schema over ODBC,
 * building the whole object tree from the constructor. SsWorksheetData reads its own row, then
 * uses its worksheet id to query worktable variables, sources, states and timers, creating one
 * object per returned key row. Each shown child class gets a key row with its id and the lengths
 * of its long text columns. It works out how many 200-character pieces each column needs and
 * builds a select that returns every piece as its own column. It then reads the full record by
 * position and joins the pieces. Text starting with '=' is stored as a formula without the '='.
 * WsStateData repeats this pattern one level down for its source values and transitions.
 */
using System;
using System.Data;
using Obsaro.ProTesT.Common;
using System.Collections.Generic;
using Obsaro.Util;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Holds one worksheet row plus four child lists. Each child constructor runs its own database
    /// queries, so building one instance issues many round trips.
    /// </summary>
    public class SsWorksheetData : CommonBaseData
    {
        #region Constructors
        public SsWorksheetData( DataRow row, OdbcDb odbcDb )
        {
            LoadFromDataRow( row, odbcDb );
        }
        #endregion

        #region Data members
        private int _workSheetId = int.MinValue;
        private int _settingId = int.MinValue;
        private int _testId = int.MinValue;
        private int _execType = int.MinValue;
        /// <summary>
        /// 'N' is also written back when the auto apply column is null.
        /// </summary>
        private char _autoApply = 'N';
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;
        /// <summary>
        /// These lists are created once and never replaced. The list setters below copy items into
        /// them.
        /// </summary>
        private List<SsWorktableVariableData> _stateSimulWorktableVariableList = new List<SsWorktableVariableData>();
        private List<WsStateData> _wsStateList = new List<WsStateData>();
        private List<WsSourceData> _wsSourceList = new List<WsSourceData>();
        private List<WsTimerData> _wsTimerList = new List<WsTimerData>();
        /// <summary>
        /// Set only when a source named BT is loaded; otherwise it stays empty.
        /// </summary>
        private string m_sBatteryAmplitude = string.Empty;

        /// <summary>
        /// These are auto-properties, so unlike the other string fields they stay null unless a BT
        /// source sets them.
        /// </summary>
        public string BatteryHi { get; set; }
        public string BatteryLo { get; set; }
        #endregion

        #region Properties
        #region Public
        public int ExecType
        {
            get { return _execType; }
            set { _execType = value; }
        }
        public char AutoApply
        {
            get { return _autoApply; }
            set { _autoApply = value; }
        }

        public List<SsWorktableVariableData> StateSimulationWorktableVariableList
        {
            get { return _stateSimulWorktableVariableList; }
            // Clearing and refilling keeps the same list instance, so references already taken
            // from the getter see the new items.
            set
            {
                _stateSimulWorktableVariableList.Clear();
                _stateSimulWorktableVariableList.AddRange( value );
            }
        }
        public List<WsSourceData> WsSourceList
        {
            get { return _wsSourceList; }
            set
            {
                _wsSourceList.Clear();
                _wsSourceList.AddRange( value );
            }
        }
        public List<WsStateData> WsStateList
        {
            get { return _wsStateList; }
            set
            {
                _wsStateList.Clear();
                _wsStateList.AddRange( value );
            }
        }
        public List<WsTimerData> WsTimerList
        {
            get { return _wsTimerList; }
            set
            {
                _wsTimerList.Clear();
                _wsTimerList.AddRange( value );
            }
        }

        /// <summary>
        /// Read-only; its only writer is LoadWsSourceFromDb.
        /// </summary>
        public string BatteryAmplitude
        {
            get { return m_sBatteryAmplitude; }
        }
        #endregion
        #endregion		

        #region Private methods
        /// <summary>
        /// Reads columns 0 to 6 by position: worksheet id, setting id, test id, exec type, auto
        /// apply, user name, time stamp. The caller's row must follow this order. A null row skips
        /// both the field reads and the child loads.
        /// </summary>
        private void LoadFromDataRow( DataRow row, OdbcDb odbcDb )
        {
            if ( row != null )
            {
                if ( row[0] != DBNull.Value )
                {
                    _workSheetId = Convert.ToInt32( row[0] );
                }
                else
                {
                    _workSheetId = int.MinValue;
                }
                if ( row[1] != DBNull.Value )
                {
                    _settingId = Convert.ToInt32( row[1] );
                }
                else
                {
                    _settingId = int.MinValue;
                }
                if ( row[2] != DBNull.Value )
                {
                    _testId = Convert.ToInt32( row[2] );
                }
                else
                {
                    _testId = int.MinValue;
                }
                if ( row[3] != DBNull.Value )
                {
                    _execType = Convert.ToInt32( row[3] );
                }
                else
                {
                    // A null exec type becomes 0, not int.MinValue as the id columns do.
                    _execType = 0;
                }
                if ( row[4] != DBNull.Value )
                {
                    // Only the first character of the column text is kept, e.g. "Yes" gives 'Y'.
                    string sValue = row[4].ToString();
                    _autoApply = sValue[0];
                }
                else
                {
                    _autoApply = 'N';
                }
                if ( row[5] != DBNull.Value )
                {
                    _userName = row[5].ToString();
                }
                else
                {
                    // Falls back to the inherited DefaultUserName when the column is null.
                    _userName = DefaultUserName;
                }
                if ( row[6] != DBNull.Value )
                {
                    _timeStamp = Convert.ToDateTime( row[6] );
                }
                else
                {
                    _timeStamp = DateTime.MinValue;
                }

                // Runs last because every child query filters on _workSheetId, which must be set
                // first.
                LoadChildren( odbcDb );
            }
        }
        #endregion

        #region Private load child lists
        /// <summary>
        /// Each loader appends to its own list, and only the source loader also sets the battery
        /// values.
        /// </summary>
        private void LoadChildren( OdbcDb odbcDb )
        {
            LoadWorktableVariableFromDb( odbcDb );
            LoadWsSourceFromDb( odbcDb );
            LoadWsStateFromDb( odbcDb );
            LoadWsTimerFromDb( odbcDb );
        }

        private void LoadWorktableVariableFromDb( OdbcDb odbcDb )
        {
            DataSet rsData = null;
            try
            {
                // Fetches only the id, worksheet id and value length of each variable, ordered by
                // Order_Number so the list keeps that order. Each SsWorktableVariableData then
                // queries its own full row.
                string sql = ConverterHelper.BuildFormattedString( "select Variable_Id, Work_Sheet_Id, length(value) from ProTesT.State_Simulation_WorkTable_Variable where Work_Sheet_Id = {0} order by Order_Number", _workSheetId );
                rsData = odbcDb.ExecuteDataSet( sql );
            }
            catch ( ObsaroException ex )
            {
                // An ObsaroException from the query goes back to the caller before any item is
                // added to the list.
                throw ex;
            }
            if ( rsData != null )
            {
                DataTable table = rsData.Tables[0];
                if ( table != null )
                {
                    SsWorktableVariableData worktableVariableData = null;
                    foreach ( DataRow row in table.Rows )
                    {
                        worktableVariableData = null;

                        worktableVariableData = new SsWorktableVariableData( row, odbcDb, _workSheetId );

                        // Variables with an empty label are dropped, so the list can be shorter
                        // than the result set.
                        if ( worktableVariableData != null && worktableVariableData.Label.Length > 0 )
                        {
                            _stateSimulWorktableVariableList.Add( worktableVariableData );
                        }
                    }
                }
            }
        }

        private void LoadWsSourceFromDb( OdbcDb odbcDb )
        {
            DataSet rsData = null;
            try
            {
                // The key row carries the source id, worksheet id and Frequency length that
                // WsSourceData needs to size its second query.
                string sql = ConverterHelper.BuildFormattedString( "select Source_Id, Work_Sheet_Id, length(Frequency) from ProTesT.Worksheet_Source where Work_Sheet_Id = {0} order by Order_Number", _workSheetId );
                rsData = odbcDb.ExecuteDataSet( sql );
            }
            catch ( ObsaroException ex )
            {
                throw ex;
            }
            if ( rsData != null )
            {
                DataTable table = rsData.Tables[0];
                if ( table != null )
                {
                    WsSourceData wsSourceData = null;
                    foreach ( DataRow row in table.Rows )
                    {
                        wsSourceData = null;

                        wsSourceData = new WsSourceData( row, odbcDb, _workSheetId );

                        if ( wsSourceData != null )
                        {
                            // The match is exact and case-sensitive. When several sources are
                            // named BT, the last one in Order_Number order sets the battery
                            // values.
                            if ( wsSourceData.SourceName == "BT" )
                            {
                                // A numeric Frequency is used as is; otherwise the formula text is
                                // used. A frequency stored with a leading '=' lands only in
                                // FrequencyFormula, leaving Frequency empty, so such a source
                                // always yields its formula.
                                m_sBatteryAmplitude = wsSourceData.Frequency.IsInvariantNumeric() ? wsSourceData.Frequency : wsSourceData.FrequencyFormula;
                                BatteryHi = wsSourceData.High;
                                BatteryLo = wsSourceData.Low;
                            }

                            // BT sources are still added to the list like any other source.
                            _wsSourceList.Add( wsSourceData );
                        }
                    }
                }
            }
        }

        private void LoadWsStateFromDb( OdbcDb odbcDb )
        {
            DataSet rsData = null;
            try
            {
                // The key row carries the lengths of both Filename and Time_Constant, since
                // WsStateData may have to split either one.
                string sql = ConverterHelper.BuildFormattedString( "select State_Id, Work_Sheet_Id, length(Filename), length(Time_Constant) from ProTesT.Worksheet_State where Work_Sheet_Id = {0} order by Order_Number", _workSheetId );
                rsData = odbcDb.ExecuteDataSet( sql );
            }
            catch ( ObsaroException ex )
            {
                throw ex;
            }
            if ( rsData != null )
            {
                DataTable table = rsData.Tables[0];
                if ( table != null )
                {
                    WsStateData wsStateData = null;
                    foreach ( DataRow row in table.Rows )
                    {
                        wsStateData = null;

                        // Each state constructor also loads its own source values and transitions,
                        // so every pass of this loop runs further queries.
                        wsStateData = new WsStateData( row, odbcDb, _workSheetId );

                        if ( wsStateData != null )
                        {
                            _wsStateList.Add( wsStateData );
                        }
                    }
                }
            }
        }
        private void LoadWsTimerFromDb( OdbcDb odbcDb )
        {
            DataSet rsData = null;
            try
            {
                // Timers belong to states, so the query joins timer to state to worksheet to
                // collect the timers of every state in this worksheet. When the worksheet id
                // matches one worksheet row, Test_Id is the same on every row. The effective order
                // is then the timer Order_Number across all states, not grouped by state.
                string sql = ConverterHelper.BuildFormattedString( "select a.Timer_Id, a.State_Id, length(a.Expected_Value), length(a.Plus_Tolerance), length(a.Minus_Tolerance) from ProTesT.Worksheet_Timer a, ProTesT.Worksheet_State b, ProTesT.State_Simulation_WorkSheet c where a.State_Id = b.State_Id and b.Work_Sheet_Id = c.Work_Sheet_Id and c.Work_Sheet_Id = {0} order by c.Test_Id, a.Order_Number", _workSheetId );
                rsData = odbcDb.ExecuteDataSet( sql );
            }
            catch ( ObsaroException ex )
            {
                throw ex;
            }
            if ( rsData != null )
            {
                DataTable table = rsData.Tables[0];
                if ( table != null )
                {
                    WsTimerData wsTimerData = null;
                    foreach ( DataRow row in table.Rows )
                    {
                        wsTimerData = null;
                        // Unlike the other children, no worksheet id is passed; the key row
                        // carries the timer id and state id.
                        wsTimerData = new WsTimerData( row, odbcDb );
                        if ( wsTimerData != null )
                        {
                            _wsTimerList.Add( wsTimerData );
                        }
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// One worktable variable whose value text may be longer than 200 characters. It is loaded in
    /// two steps: the key row gives the id and length, then a second select returns the value in
    /// pieces.
    /// </summary>
    public class SsWorktableVariableData : CommonBaseData
    {
        #region Constructor
        public SsWorktableVariableData( DataRow row, OdbcDb odbcDb, int wsId )
        {
            LoadFromDataRow( row, odbcDb, wsId );
        }
        #endregion

        #region Data members
        private int _variableId = int.MinValue;
        private int _workSheetId = int.MinValue;
        private double _orderNumber = double.MinValue;
        private string _label = string.Empty;
        private string _value = string.Empty;
        private string _valueFormula = string.Empty;
        private string _comments = string.Empty;
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;
        /// <summary>
        /// Set from length(value) in the key row. It decides _valueCount, the number of
        /// 200-character pieces SetSqlStatement asks for.
        /// </summary>
        private int _valueLength = 0;
        private int _valueCount = 0;
        /// <summary>
        /// A format string with {0} standing for the variable id.
        /// </summary>
        private string _sqlStatement = string.Empty;
        #endregion
        #region Properties
        public int VariableId
        {
            get { return _variableId; }
            set { _variableId = value; }
        }

        public int WorksheetId
        {
            get { return _workSheetId; }
            set { _workSheetId = value; }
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

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string ValueFormula
        {
            get { return _valueFormula; }
            set { _valueFormula = value; }
        }
        public string Comments
        {
            get { return _comments; }
            set { _comments = value; }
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


        #endregion

        #region Private Methods
        /// <summary>
        /// The key row from the parent supplies the id and the value length. Once the piece count
        /// is known, a second query fetches the full record. A length that reads as 0 leaves one
        /// piece, as does any length up to 200.
        /// </summary>
        private void LoadFromDataRow( DataRow row, OdbcDb odbcDb, int wsId )
        {
            if ( row != null )
            {
                _variableId = ReadRowInt( row, 0 );
                _workSheetId = ReadRowInt( row, 1 );
                //NOTE - find full length of value
                _valueLength = ReadRowIntSetZero( row, 2 );
            }
            //NOTE - calc how many 200 character pieces we need to load
            if ( _valueLength > 200 )
            {
                // Only a length over 200 gives more than one piece, e.g. 201 / 200 + 1 = 2. Every
                // other length, including 0, uses one piece.
                _valueCount = ( _valueLength / 200 ) + 1;
            }
            else
            {
                _valueCount = 1;
            }
            //NOTE - we have to set the sql so we can get all the pieces of the
            //       fields
            SetSqlStatement();

            if ( _sqlStatement.Length > 0 )
            {
                DataSet rsData = null;
                // The variable id fills the {0} placeholder in the stored statement.
                string sql = ConverterHelper.BuildFormattedString( _sqlStatement, _variableId );
                rsData = odbcDb.ExecuteDataSet( sql );
                if ( rsData != null )
                {
                    DataTable table = rsData.Tables[0];
                    // When no row comes back, every field except the two ids from the key row
                    // keeps its default.
                    if ( table != null && table.Rows.Count > 0 )
                    {
                        ReadFromDataRow( table.Rows[0] );
                    }
                }
            }
        }
        /// <summary>
        /// A count of 1 uses select *, which works only when the table's columns come in the order
        /// ReadFromDataRow reads them: id, worksheet id, order number, label, value, comments, user
        /// name, time stamp. Otherwise the explicit list places _valueCount piece columns between
        /// label and Comments.
        /// </summary>
        private void SetSqlStatement()
        {
            if ( _valueCount == 1 )
            {
                _sqlStatement = "select * from ProTesT.State_Simulation_Worktable_Variable where Variable_Id = {0}";
                return;
            }

            string stringExpression = string.Empty;

            _sqlStatement = "select variable_Id, work_sheet_id, order_number, ";
            _sqlStatement += " label, ";
            // Since " Comments" is appended right after, the expression must give exactly
            // _valueCount columns and end with a comma.
            stringExpression = ConverterHelper.GetSubStringExpression( _valueCount, "value" );
            _sqlStatement += stringExpression;
            _sqlStatement += " Comments, User_Name, Time_Stamp ";
            _sqlStatement += " from ProTesT.State_Simulation_Worktable_Variable where Variable_Id = {0}";
        }

        /// <summary>
        /// Reads by position, with idx always on the column just read. With _valueCount 2 the
        /// layout is: 0 id, 1 worksheet id, 2 order number, 3 label, 4 and 5 value pieces, 6
        /// comments, 7 user name, 8 time stamp.
        /// </summary>
        private void ReadFromDataRow( DataRow row )
        {
            if ( row != null )
            {
                //NOTE - we cant call today because we dont put all the
                //       columns in the select
                int idx = 0;
                _variableId = ReadRowInt( row, idx );
                idx++;
                _workSheetId = ReadRowInt( row, idx );
                idx++;
                _orderNumber = ReadRowDouble( row, idx );
                idx++;
                _label = ReadRowString( row, idx );
                //NOTE - we need to check if the value is a formula or not
                string sValue = string.Empty;
                // Null pieces are skipped, and the rest are joined in column order to rebuild the
                // full text.
                for ( int i = 0; i < _valueCount; i++ )
                {
                    idx++;
                    if ( row[idx] != DBNull.Value )
                    {
                        sValue += row[idx].ToString();
                    }
                }
                // An empty result leaves both _value and _valueFormula empty. With a leading '=',
                // e.g. "=A+1", the text "A+1" goes to _valueFormula and _value stays empty.
                if ( sValue.Length > 0 )
                {
                    //NOTE - we have to dtremine whether
                    //       the value is a formula or be
                    if ( sValue[0] == '=' )
                    {
                        _valueFormula = sValue.Substring( 1 );
                    }
                    else
                    {
                        _value = sValue;
                    }
                }
                idx++;
                _comments = ReadRowString( row, idx );
                idx++;
                // DefaultUserName is passed in as the replacement value for this column.
                _userName = ReadOrReplaceRowString( row, idx, DefaultUserName, true );
                idx++;
                _timeStamp = ReadRowDateTime( row, idx );
            }
        }
        #endregion
    }

    /// <summary>
    /// One worksheet source, loaded like a worktable variable but with Frequency as the long,
    /// piece-wise column.
    /// </summary>
    public class WsSourceData : CommonBaseData
    {
        #region Constructors
        public WsSourceData( DataRow row, OdbcDb odbcDb, int wsId )
        {
            LoadFromDataRow( row, odbcDb, wsId );
        }
        #endregion

        #region Data members
        private int _sourceId = int.MinValue;
        private int _workSheetId = int.MinValue;
        private double _orderNumber = double.MinValue;
        private string _sourceName = string.Empty;
        private string _frequency = string.Empty;
        private string _frequencyFormula = string.Empty;
        private string _high = string.Empty;
        private string _low = string.Empty;
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;
        /// <summary>
        /// Set from length(Frequency) in the key row; it decides _frequencyCount.
        /// </summary>
        private int _frequencyLength = 0;
        private int _frequencyCount = 0;
        private string _sqlStatement = string.Empty;
        #endregion
        #region Properties
        public int SourceId
        {
            get { return _sourceId; }
            set { _sourceId = value; }
        }

        public int WorksheetId
        {
            get { return _workSheetId; }
            set { _workSheetId = value; }
        }

        public double OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }

        public string SourceName
        {
            get { return _sourceName; }
            set { _sourceName = value; }
        }

        public string Frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        public string FrequencyFormula
        {
            get { return _frequencyFormula; }
            set { _frequencyFormula = value; }
        }

        public string High
        {
            get { return _high; }
            set { _high = value; }
        }

        public string Low
        {
            get { return _low; }
            set { _low = value; }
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
        #endregion

        #region Private Methods
        /// <summary>
        /// Here the piece count and the second query run only for a non-null row.
        /// </summary>
        private void LoadFromDataRow( DataRow row, OdbcDb odbcDb, int wsId )
        {
            if ( row != null )
            {
                _sourceId = ReadRowInt( row, 0 );
                _workSheetId = ReadRowInt( row, 1 );
                //NOTE - find full length of Freqeuncy
                _frequencyLength = ReadRowIntSetZero( row, 2 );
                //NOTE - calc how many 200 character pieces we need to load
                if ( _frequencyLength > 200 )
                {
                    // E.g. 201 / 200 + 1 = 2 pieces. A length of 200 or less gives 1.
                    _frequencyCount = ( _frequencyLength / 200 ) + 1;
                }
                else
                {
                    _frequencyCount = 1;
                }
                //NOTE - we have to set the sql so we can get all the pieces of the
                //       fields
                SetSqlStatement();

                if ( _sqlStatement.Length > 0 )
                {
                    DataSet rsData = null;
                    // The source id fills the {0} placeholder in the stored statement.
                    string sql = ConverterHelper.BuildFormattedString( _sqlStatement, _sourceId );
                    rsData = odbcDb.ExecuteDataSet( sql );
                    if ( rsData != null )
                    {
                        DataTable table = rsData.Tables[0];
                        if ( table != null && table.Rows.Count > 0 )
                        {
                            ReadFromDataRow( table.Rows[0] );
                        }
                    }
                }
            }
        }
        /// <summary>
        /// select * works only when the table's columns come in this order: id, worksheet id, order
        /// number, name, frequency, high, low, user name, time stamp.
        /// </summary>
        private void SetSqlStatement()
        {
            if ( _frequencyCount == 1 )
            {
                _sqlStatement = "select * from ProTesT.Worksheet_Source where Source_Id = {0}";
                return;
            }

            string stringExpression = string.Empty;

            _sqlStatement = "select source_Id, work_sheet_Id, ";
            _sqlStatement += " Order_Number, Name, ";
            // The Frequency pieces sit between Name and high, so the expression must end with a
            // comma.
            stringExpression = ConverterHelper.GetSubStringExpression( _frequencyCount, "Frequency" );
            _sqlStatement += stringExpression;
            _sqlStatement += " high, low, user_name, time_stamp from ProTesT.Worksheet_Source ";
            _sqlStatement += " where Source_Id = {0}";
        }

        /// <summary>
        /// With _frequencyCount 1, column 4 is frequency, 5 high, 6 low, 7 user name and 8 time
        /// stamp. Each extra piece moves the later columns up by one.
        /// </summary>
        private void ReadFromDataRow( DataRow row )
        {
            if ( row != null )
            {
                //NOTE - we cant call today because we dont put all the
                //       columns in the select
                int idx = 0;
                _sourceId = ReadRowInt( row, idx );
                idx++;
                _workSheetId = ReadRowInt( row, idx );
                idx++;
                _orderNumber = ReadRowDouble( row, idx );
                idx++;
                _sourceName = ReadRowString( row, idx );
                //NOTE - we need to check if the value is a formula or not
                string sValue = string.Empty;
                for ( int i = 0; i < _frequencyCount; i++ )
                {
                    idx++;
                    if ( row[idx] != DBNull.Value )
                    {
                        sValue += row[idx].ToString();
                    }
                }
                // Same split as worktable values: a leading '=' sends the rest to
                // _frequencyFormula, and any other text goes to _frequency.
                if ( sValue.Length > 0 )
                {
                    //NOTE - we have to dtremine whether
                    //       the value is a formula or be
                    if ( sValue[0] == '=' )
                    {
                        _frequencyFormula = sValue.Substring( 1 );
                    }
                    else
                    {
                        _frequency = sValue;
                    }
                }
                idx++;
                _high = ReadRowString( row, idx );
                idx++;
                _low = ReadRowString( row, idx );
                idx++;
                _userName = ReadOrReplaceRowString( row, idx, DefaultUserName, true );
                idx++;
                _timeStamp = ReadRowDateTime( row, idx );
            }
        }
        #endregion
    }

    /// <summary>
    /// One worksheet state with two long text columns, Filename and Time_Constant, plus child lists
    /// of source values and transitions loaded after the state itself.
    /// </summary>
    public class WsStateData : CommonBaseData
    {
        #region Constructors
        public WsStateData( DataRow row, OdbcDb odbcDb, int wsId )
        {
            LoadFromDataRow( row, odbcDb, wsId );
        }
        #endregion

        #region Data members
        private int _stateId = int.MinValue;
        private int _workSheetId = int.MinValue;
        private double _orderNumber = double.MinValue;
        private string _label = string.Empty;
        private string _filename = string.Empty;
        private string _alternateFrequency = string.Empty;
        private string _systemFrequency = string.Empty;
        private string _senseOperation = string.Empty;
        private string _senseSource = string.Empty;
        private string _timeConstant = string.Empty;
        private string _timeConstantFormula = string.Empty;
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;
        /// <summary>
        /// Filled by LoadChildrenFromDb once the state record is read.
        /// </summary>
        private List<WsSourceValueData> _wsSourceValueList = new List<WsSourceValueData>();
        private List<WsTransitionData> _wsTransitionList = new List<WsTransitionData>();
        //NOTE - this item enables us to handle filename greater than 200
        //       characters
        private int _filenameLength = 0;
        //NOTE - this item holds how many 200 character pieces we have to trat the
        //       field as
        private int _filenameCount = 0;
        //NOTE - this item enables us to handle time constant greater than 200
        //       characters
        private int _timeConstantLength = 0;
        //NOTE - this item holds how many 200 character pieces we have to trat the
        //       field as
        private int _timeConstantCount = 0;
        //NOTE - this string will hold the sql to use to retrieve the data from a field greater than 200
        private string _sqlStatement = string.Empty;
        #endregion
        #region Properties
        public int StateId
        {
            get { return _stateId; }
            set { _stateId = value; }
        }

        public int WorksheetId
        {
            get { return _workSheetId; }
            set { _workSheetId = value; }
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
            get { return _filename; }
            set { _filename = value; }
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

        public string TimeConstant
        {
            get { return _timeConstant; }
            set { _timeConstant = value; }
        }

        public string TimeConstantFormula
        {
            get { return _timeConstantFormula; }
            set { _timeConstantFormula = value; }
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

        public List<WsSourceValueData> WsSourceValueList
        {
            get { return _wsSourceValueList; }
            set
            {
                _wsSourceValueList.Clear();
                _wsSourceValueList.AddRange( value );
            }
        }
        public List<WsTransitionData> WsTransitionList
        {
            get { return _wsTransitionList; }
            set
            {
                _wsTransitionList.Clear();
                _wsTransitionList.AddRange( value );
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Both long columns share one select, so if either is over 200 characters, both counts
        /// come from the length formula. For example, Filename 450 and Time_Constant 150 give 3 and
        /// 1. Children load afterwards using _stateId from the key row, even when the second query
        /// returns no row.
        /// </summary>
        private void LoadFromDataRow( DataRow row, OdbcDb odbcDb, int wsId )
        {
            if ( row != null )
            {
                _stateId = ReadRowInt( row, 0 );
                _workSheetId = ReadRowInt( row, 1 );
                //NOTE - find full length of Filename
                _filenameLength = ReadRowIntSetZero( row, 2 );
                //NOTE - find full length of Time_Constant
                _timeConstantLength = ReadRowIntSetZero( row, 3 );

                //NOTE - calc how many 200 character pieces we need to load
                if ( _filenameLength > 200 || _timeConstantLength > 200 )
                {
                    _filenameCount = ( _filenameLength / 200 ) + 1;
                    _timeConstantCount = ( _timeConstantLength / 200 ) + 1;
                }
                else
                {
                    _filenameCount = 1;
                    _timeConstantCount = 1;
                }
                //NOTE - we have to set the sql so we can get all the pieces of the
                //       fields
                SetSqlStatement();

                if ( _sqlStatement.Length > 0 )
                {
                    DataSet rsData = null;
                    // The state id fills the {0} placeholder in the stored statement.
                    string sql = ConverterHelper.BuildFormattedString( _sqlStatement, _stateId );
                    rsData = odbcDb.ExecuteDataSet( sql );
                    if ( rsData != null )
                    {
                        DataTable table = rsData.Tables[0];
                        if ( table != null && table.Rows.Count > 0 )
                        {
                            ReadFromDataRow( table.Rows[0] );
                        }
                    }
                }

                LoadChildrenFromDb( odbcDb );
            }
        }
        /// <summary>
        /// select * is used only when both counts are 1. Otherwise the Filename pieces come from
        /// GetSubStringExpression and the Time_Constant pieces are built inline below.
        /// </summary>
        private void SetSqlStatement()
        {
            if ( _filenameCount == 1 && _timeConstantCount == 1 )
            {
                _sqlStatement = "select * from ProTesT.Worksheet_State where State_Id = {0}";
                return;
            }

            string stringExpression = string.Empty;
            string sql = string.Empty;
            int start = 0;
            int end = 200;
            int i = 0;


            _sqlStatement = "select state_id, Work_Sheet_Id, Order_Number, label, ";
            stringExpression = ConverterHelper.GetSubStringExpression( _filenameCount, "Filename" );
            _sqlStatement += stringExpression;
            _sqlStatement += " Alternate_Frequency, System_Frequency, Sense_Operation, Sense_Source, ";
            start = 0;
            end = 200;
            // Each pass adds a fixed 200-character piece and moves start one past the previous
            // end. For count 3 this gives substr(Time_Constant, 0, 200), then
            // substr(Time_Constant, 201, 200), then the final piece below from 401.
            for ( i = 1; i < _timeConstantCount; i++ )
            {
                sql += "substr(Time_Constant, " + start.ToString();
                sql += ", " + ( 200 ).ToString() + "), ";
                start = end + 1;
                end = 200 * ( i + 1 );
            }
            // The last piece has no length, so it takes everything from start to the end. With
            // count 1 the loop is skipped and this is the only Time_Constant column, giving one
            // piece as ReadFromDataRow expects.
            sql += "substr(Time_Constant, " + start.ToString() + "), ";
            _sqlStatement += sql;
            _sqlStatement += " User_Name, Time_Stamp from ProTesT.Worksheet_State where State_Id = {0}";
        }
        /// <summary>
        /// The layout follows SetSqlStatement: columns 0 to 3 fixed, then _filenameCount filename
        /// pieces, the four frequency and sense columns, _timeConstantCount time constant pieces,
        /// user name and time stamp. With both counts 1 that is 12 columns, with the time stamp at
        /// 11.
        /// </summary>
        private void ReadFromDataRow( DataRow row )
        {
            if ( row != null )
            {
                //NOTE - we cant call today because we dont put all the
                //       columns in the select
                int idx = 0;
                _stateId = ReadRowInt( row, idx );
                idx++;
                _workSheetId = ReadRowInt( row, idx );
                idx++;
                _orderNumber = ReadRowDouble( row, idx );
                idx++;
                _label = ReadRowString( row, idx );
                //NOTE - we have to create a filename that is a full 128 or
                //       whatever in length
                string sValue = string.Empty;
                for ( int i = 0; i < _filenameCount; i++ )
                {
                    idx++;
                    if ( row[idx] != DBNull.Value )
                    {
                        sValue += row[idx].ToString();
                    }
                }
                // Filename pieces are joined as they are, with no formula check, unlike the time
                // constant.
                _filename = sValue;

                idx++;
                _alternateFrequency = ReadRowString( row, idx );
                idx++;
                _systemFrequency = ReadRowString( row, idx );
                idx++;
                _senseOperation = ReadRowString( row, idx );
                idx++;
                _senseSource = ReadRowString( row, idx );

                //NOTE - we need to check if the value is a formula or not
                sValue = string.Empty;
                for ( int i = 0; i < _timeConstantCount; i++ )
                {
                    idx++;
                    if ( row[idx] != DBNull.Value )
                    {
                        sValue += row[idx].ToString();
                    }
                }
                // A leading '=' sends the rest to _timeConstantFormula; any other non-empty text
                // goes to _timeConstant.
                if ( sValue.Length > 0 )
                {
                    //NOTE - we have to dtremine whether
                    //       the value is a formula or be
                    if ( sValue[0] == '=' )
                    {
                        _timeConstantFormula = sValue.Substring( 1 );
                    }
                    else
                    {
                        _timeConstant = sValue;
                    }
                }
                idx++;
                _userName = ReadOrReplaceRowString( row, idx, DefaultUserName, true );
                idx++;
                _timeStamp = ReadRowDateTime( row, idx );
            }
        }
        #endregion
        #region Private load child lists
        /// <summary>
        /// Source values load before transitions, and both filter on _stateId.
        /// </summary>
        private void LoadChildrenFromDb( OdbcDb odbcDb )
        {
            LoadWorksheetSourceValueFromDb( odbcDb );
            LoadWorksheetTransitionFromDb( odbcDb );
        }

        private void LoadWorksheetSourceValueFromDb( OdbcDb odbcDb )
        {
            DataSet rsData = null;
            try
            {
                // Ordered by Source_Id rather than an order number. Each key row carries the id
                // and the lengths of amplitude and phase for WsSourceValueData.
                string sql = ConverterHelper.BuildFormattedString( "select Source_Value_Id, length(amplitude), length(phase) from ProTesT.Worksheet_Source_Value where State_Id = {0} order by Source_Id", _stateId );
                rsData = odbcDb.ExecuteDataSet( sql );
            }
            catch ( ObsaroException ex )
            {
                // An ObsaroException from the query goes back to the caller before any source
                // value is added.
                throw ex;
            }
            if ( rsData != null )
            {
                DataTable table = rsData.Tables[0];
                if ( table != null )
                {
                    WsSourceValueData wsSourceValueData = null;
                    foreach ( DataRow row in table.Rows )
                    {
                        wsSourceValueData = null;

                        wsSourceValueData = new WsSourceValueData( row, odbcDb, _stateId );

                        if ( wsSourceValueData != null )
                        {
                            _wsSourceValueList.Add( wsSourceValueData );
                        }
                    }
                }
            }
        }

        private void LoadWorksheetTransitionFromDb( OdbcDb odbcDb )
        {

            DataSet rsData = null;
            try
            {
                // Ordered by Order_Number. Each key row carries the transition id, state id and
                // the lengths of Delay and Duration.
                string sql = ConverterHelper.BuildFormattedString( "select Transition_Id, State_Id, length(Delay), length(Duration) from ProTesT.Worksheet_Transition where State_Id = {0} order by Order_Number", _stateId );
                rsData = odbcDb.ExecuteDataSet( sql );
            }
            catch ( ObsaroException ex )
            {
                throw ex;
            }
            if ( rsData != null )
            {
                DataTable table = rsData.Tables[0];
                if ( table != null )
                {
                    WsTransitionData wsTransitionData = null;
                    foreach ( DataRow row in table.Rows )
                    {
                        wsTransitionData = null;

                        // The argument order differs from the other children: here the state id
                        // comes before the database object.
                        wsTransitionData = new WsTransitionData( row, _stateId, odbcDb );

                        if ( wsTransitionData != null )
                        {
                            _wsTransitionList.Add( wsTransitionData );
                        }
                    }
                }
            }
        }
        #endregion
    }
}
