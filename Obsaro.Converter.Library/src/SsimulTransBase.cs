/*
 * Converts state-simulation and transient-playback tests into the F6 model, reading from either a
 * legacy test database (tables or an XML blob) or the newer database with its Ssimul tables.
 * ReadFromDbOrXml or ReadHistoricalFromDbOrXml fills the private source, state, timer and
 * measurement lists. Derived classes then call the protected helpers to build wired inputs,
 * outputs, sources and timers on ProtectionSuiteTestBase, and ConvertData writes results. On the
 * newer-database path, the configuration row must be read before state rows, because the state
 * query and source parsing depend on it. Within the state read, inherit markers are resolved
 * before amplitudes are scaled to secondary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using Obsaro.ProTesT.Common;
using F6Model = Obsaro.F6.Model;
using Obsaro.Util;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Base for converters whose tests are built from states, sources and timers. It keeps the
    /// lists read from the database or XML so that derived classes can turn them into F6 model
    /// objects in their own order.
    /// </summary>
    internal abstract class SsimulTransBase : ObsaroTestBase
    {
        #region Members

        /// <summary>
        /// Holds legacy StateData from tables or XML, or summary states on the historical path.
        /// Every list-valued property below clears and refills its own backing list, so the getter
        /// keeps returning the same list object.
        /// </summary>
        private List<StateDataBase> _stateDataList = new List<StateDataBase>();
        /// <summary>
        /// Sources of the legacy test, without the battery row, which AddSource diverts into the
        /// battery properties.
        /// </summary>
        private List<SourceDataBase> _sourceDataList = new List<SourceDataBase>();
        /// <summary>
        /// Logic input names filled by derived classes through LogicInputValidNameList and not read
        /// by the members here.
        /// </summary>
        private List<string> _liValidNameList = new List<string>();
        /// <summary>
        /// Logic output names that CreateValidLogicOutputs turns into one wired output each.
        /// </summary>
        private List<string> _loValidNameList = new List<string>();
        /// <summary>
        /// Worksheet states, which GetProtectionSuiteState searches by id when it is called with
        /// isWorksheet set.
        /// </summary>
        protected SsWorksheetData _stateSimulWSData;
        /// <summary>
        /// Timers of the whole test in one flat list, not grouped by state. The table path fills it
        /// with one joined query, and the XML path fills it state by state in document order.
        /// </summary>
        private List<TimerDataBase> _testTimerList = new List<TimerDataBase>();
        
        /// <summary>
        /// Holds the current test definition while WritePSResultOfWithOutDefaultTestDefinition
        /// swaps in each definition of the test, so that it can be put back afterwards.
        /// </summary>
        private F6tTestDefinitionData _tempTestDefinition;

        /// <summary>
        /// One entry per Ssimul_Detail row of the current configuration, in SSimul_State_ID order.
        /// The position of an entry matches the stateNo stored on its sources.
        /// </summary>
        private List<F6tStateData> _f6tStateDataList = new List<F6tStateData>();
        /// <summary>
        /// Source rows of all states in read order: every state-0 row first, then state 1 and so
        /// on. One entry is kept per run of consecutive rows with the same name. The first-state
        /// reorder may overwrite its leading slots.
        /// </summary>
        private List<F6tSsimulSourceData> _f6tSourceDataList = new List<F6tSsimulSourceData>();
        /// <summary>
        /// Measurement rows of the test definition that is currently selected. They are cleared and
        /// reloaded for each definition when results are written.
        /// </summary>
        private List<F6tSsimulResultData> _f6tResultDataList = new List<F6tSsimulResultData>();
        /// <summary>
        /// Collects the same stored source rows as _f6tSourceDataList, in read order. The
        /// first-state reorder looks rows up here by SourceIndex, so it still sees the original
        /// order while _f6tSourceDataList is being overwritten.
        /// </summary>
        private List<F6tSsimulSourceData> cTempSourceData = new List<F6tSsimulSourceData>();
        /// <summary>
        /// Stays null until ReadF6tConfigDataFromDb finds a Ssimul_Main row. Later reads use its
        /// SsimulId, config index, time unit and instrument flags.
        /// </summary>
        private F6tSsimulConfigurationData _f6tSsimulConfigData;

        /// <summary>
        /// Maps each logic input name to its wired input type. The Make…FromState and FromTimer
        /// methods add a name only if it is not already a key, so the first type recorded for a
        /// name is kept.
        /// </summary>
        private Dictionary<string, F6Model.EWiredInput> _liValidNameTypeList = new Dictionary<string, F6Model.EWiredInput>();
        /// <summary>
        /// Connection that WriteResultToPS and WritePSResultOfWithOutDefaultTestDefinition use to
        /// read definitions, measurements and test conditions.
        /// </summary>
        private OdbcDb _odbcDb = null;
        /// <summary>
        /// Time units of the most recently written legacy timer. ConvertData passes them to
        /// WriteTestResult, so timers must be written before results for the units to be present.
        /// </summary>
        private string _testUnits = String.Empty;

        /// <summary>
        /// Taken from the Frequency field of the battery source row. It stays null when no such row
        /// was read, and SetTransSSimulBatteryAndJumpers then skips the voltage.
        /// </summary>
        protected string BatteryAmplitude { get; set; }
        /// <summary>
        /// High and low connection text of the battery row, which SetBatteryHighLow applies to the
        /// test.
        /// </summary>
        protected string BatteryHi { get; set; }
        protected string BatteryLo { get; set; }

        #endregion

        #region Public method
        /// <summary>
        /// Passes every argument to the base constructor and then keeps dbVersion in _dbVersion,
        /// which IsF6TesTVer4 compares with the schema constant.
        /// </summary>
        public SsimulTransBase(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
		{
            _dbVersion = dbVersion;
		}
        #endregion

        #region Properties
        /// <summary>
        /// Filled only on the newer-database path of ReadFromDbOrXml, from the elements of the
        /// current test definition.
        /// </summary>
        protected List<TestElementData> TestElementDataList { get; set; }
        /// <summary>
        /// Assigning this property copies the items into the existing list rather than replacing
        /// it. Code that holds the old reference therefore sees the new contents.
        /// </summary>
        protected List<StateDataBase> StateDataList
        {
            get { return _stateDataList; }
            set
            {
                _stateDataList.Clear();
                _stateDataList.AddRange(value);
            }
        }

        protected List<SourceDataBase> SourceDataList
        {
            get { return _sourceDataList; }
            set
            {
                _sourceDataList.Clear();
                _sourceDataList.AddRange(value);
            }
        }

        protected List<TimerDataBase> TimerDataList
        {
            get { return _testTimerList; }
            set
            {
                _testTimerList.Clear();
                _testTimerList.AddRange(value);
            }
        }

        /// <summary>
        /// The setter copies the pairs one key at a time into the existing dictionary. The source
        /// is itself a dictionary, so the keys are unique and Add cannot meet a duplicate.
        /// </summary>
        protected Dictionary<string, F6Model.EWiredInput> LogicInputValidNameTypeList
        {
            get { return _liValidNameTypeList; }
            set
            {
                _liValidNameTypeList.Clear();
                foreach(string key in value.Keys)
                {
                    _liValidNameTypeList.Add(key, value[key]);
                }
            }
        }
        protected List<string> LogicInputValidNameList
        {
            get { return _liValidNameList; }
            set
            {
                _liValidNameList.Clear();
                _liValidNameList.AddRange(value);
            }
        }

        protected List<string> LogicOutputValidNameList
        {
            get { return _loValidNameList; }
            set
            {
                _loValidNameList.Clear();
                _loValidNameList.AddRange(value);
            }
        }

        #endregion Properties

        #region Protected methods

        /// <summary>
        /// The setter replaces the reference, unlike the list properties, which copy items into a
        /// backing list.
        /// </summary>
        protected F6tSsimulConfigurationData F6tSsimulConfigData
        {
            get { return _f6tSsimulConfigData; }
            set { _f6tSsimulConfigData = value; }
        }
        protected List<F6tStateData> F6tStateDataList
        {
            get { return _f6tStateDataList; }
            set
            {
                _f6tStateDataList.Clear();
                _f6tStateDataList.AddRange(value);
            }
        }

        protected List<F6tSsimulSourceData> F6tSourceDataList
        {
            get { return _f6tSourceDataList; }
            set
            {
                _f6tSourceDataList.Clear();
                _f6tSourceDataList.AddRange(value);
            }
        }

        protected List<F6tSsimulResultData> F6tResultDataList
        {
            get { return _f6tResultDataList; }
            set
            {
                _f6tResultDataList.Clear();
                _f6tResultDataList.AddRange(value);
            }
        }
        /// <summary>
        /// The connection is stored only through this property. No member here opens or closes it.
        /// </summary>
        protected OdbcDb DbConnection
        {
            get { return _odbcDb; }
            set { _odbcDb = value; }
        }
        /// <summary>
        /// TestData supplies TestType when configuration rows are parsed and TestId when test
        /// definitions are reloaded for results.
        /// </summary>
        protected TestData TestData { get; set; }
        protected SsWorksheetData StateSimulWSData
        {
            get { return _stateSimulWSData; }
            set { _stateSimulWSData = value; }
        }

        /// <summary>
        /// True when the stored database version reaches the version-4 schema constant. It controls
        /// how state and measurement rows are parsed and whether used SV sets are read.
        /// </summary>
        protected bool IsF6TesTVer4
        {
            get
            {
                // Database version 83 and later use the version-4 layout of the newer database.
                return (_dbVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_4_0);
            }
        }

        /// <summary>
        /// Writes results after the base conversion, in legacy form for test databases and as test
        /// runs for the newer database.
        /// </summary>
        public override void ConvertData(OdbcDb odbcDb)
        {
            // The base conversion runs first, and only then are results written for the kind of
            // database in use.
            base.ConvertData(odbcDb);

            if (m_eLegacyDb == ELegacyDb.Test)
            {
                // For legacy test databases, results get the units left in _testUnits by the last
                // timer written.
                WriteTestResult(odbcDb, _testUnits);
            }
            else if (IsF6TesTDatabase)
            {
                // Results are written only when the source is the newer database. Other legacy
                // kinds write nothing here.
                WriteProtectionSuiteResult();
            }
        }
        /// <summary>
        /// Historical conversion reads summaries into the lists, applies the detail XML and then
        /// writes the test. The lists must be filled before WriteProtectionSuiteTest uses them.
        /// </summary>
        public override void ConvertHistoricalData(DbResultData dbResultData, Obsaro.ProTesT.Common.OdbcDb odbcDb)
        {
            ReadHistoricalFromDbOrXml(dbResultData, odbcDb);
            FillDetail(dbResultData.XML, true);

            WriteProtectionSuiteTest();
        }
        /// <summary>
        /// Legacy tests read from the XML blob when there is one and from tables otherwise. The XML
        /// path reads timers per state. The newer database needs a test definition and otherwise
        /// reads nothing.
        /// </summary>
        protected override void ReadFromDbOrXml(OdbcDb odbcDb)
        {
            // The base read runs first. Test.XML and HasTestDefinition are checked only after it.
            base.ReadFromDbOrXml(odbcDb);
            if (m_eLegacyDb == ELegacyDb.Test)
            {
                if (Test.XML == null)
                {
                    // Sources are read before states, so the battery values are set and the source
                    // list is complete before any state is read.
                    ReadSourceFromDb(odbcDb);
                    ReadStateFromDb(odbcDb);
                    ReadTimerFromDb(odbcDb);
                    ReadTestResultItemsFromDb(odbcDb);
                }
                else
                {
                    // No timer call follows on this path, because ReadStateFromXml collects each
                    // state's timers while it walks the state nodes.
                    ReadSourceFromXml();
                    ReadStateFromXml();
                    ReadTestResultItemsFromXml();
                }
            }
            else
            {
                if (!HasTestDefinition)
                {
                    return;
                }
                // Reads the elements of the selected test definition before the Ssimul tables.
                TestElementDataList = F6tDbHelper.ReadTestElementFromDb(TestDefinition.TestDefinitionId, odbcDb);
                // Must come first. The state read uses SsimulId from the configuration, and the
                // source parsing uses its predefined index and instrument flag.
                ReadF6tConfigDataFromDb(odbcDb);
                ReadF6tStateDataFromDb(odbcDb, IsF6TesTVer4);
                ReadF6tMeasurementDataFromDb(odbcDb, IsF6TesTVer4);
            }
        }

        private void ReadHistoricalFromDbOrXml(DbResultData dbResultData, OdbcDb odbcDb)
        {
            // With no summary, nothing is read and the lists keep what they already held.
            if (dbResultData.TestDataSummary != null)
            {
                if (Test.XML == null)
                {
                    ReadSourceSummary(dbResultData, odbcDb);
                    ReadStateSummary(dbResultData, odbcDb);
                }
                else
                {
                    ReadSourceSummaryFromXml(dbResultData);
                    ReadStateSummaryFromXml(dbResultData);
                }

                // Replaces the source and state lists with the summary lists now held in
                // dbResultData.
                InitializeTestFromSummary(dbResultData);
                
                // Historical timers replace any timers loaded before. They are filled only from
                // tables. With XML, the list stays empty.
                TimerDataList.Clear();
                // On the XML path this list stays empty and no timers are added.
                List<SummaryTimerData> summaryTimerDataList = new List<SummaryTimerData>();
                if (Test.XML == null)
                {
                    // Joins Timer_Summary to State_Summary on both state id and result id, keeps
                    // rows of this result only, and orders them by the timer Order_Number.
                    string sqlCmdStr = ConverterHelper.BuildFormattedString("select * from ProTesT.Timer_Summary a, ProTest.State_Summary b where a.State_Id = b.State_Id and a.Test_Result_Id = b.Test_Result_Id and b.Test_Result_Id = {0} order by b.Test_Result_Id, a.Order_Number",
                                                                 dbResultData.ResultData.TestResultId);
                    foreach (SummaryTimerData summaryTempTimerData in ReadTimerSummary(odbcDb, sqlCmdStr))
                    {
                        TimerDataList.Add(summaryTempTimerData);
                    }
                }
            }
        }

        /// <summary>
        /// The base initialization runs first, and then both lists are rebuilt from the summary
        /// lists of dbResultData.
        /// </summary>
        protected override void InitializeTestFromSummary(DbResultData dbResultData)
        {
            base.InitializeTestFromSummary(dbResultData);
            SourceDataList.Clear();
            foreach (SummarySourceData tempSourceData in dbResultData.SourceSummaryDataList)
            {
                SourceDataList.Add(tempSourceData);
            }

            StateDataList.Clear();
            foreach (SummaryStateData tempStateData in dbResultData.StateSummaryDataList)
            {
                StateDataList.Add(tempStateData);
            }

            // Test conditions count as present only when both sources and states exist.
            if (SourceDataList.Count > 0 && StateDataList.Count > 0)
            {
                // HasTestConditions is never reset to false here, so a value that was already true
                // stays true even when a summary list is empty.
                HasTestConditions = true;
            }
        }

        /// <summary>
        /// Reads the test's Source rows in Order_Number order. Each row goes through AddSource, so
        /// the battery row is diverted into the battery properties.
        /// </summary>
        private void ReadSourceFromDb(OdbcDb odbcDb)
        {
            DataSet oResultDataSet = null;
            try
            {
                string strSqlCmd = ConverterHelper.BuildFormattedString("select * from ProTesT.Source where test_id = {0} order by Order_Number",
                                                         Test.TestId);
                // An ObsaroException from the query is rethrown. Other exception types pass up
                // unchanged.
                oResultDataSet = odbcDb.ExecuteDataSet(strSqlCmd);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (oResultDataSet != null)
            {
                // Only the first table of the result set is read.
                DataTable tblSourceMain = oResultDataSet.Tables[0];
                if (tblSourceMain != null)
                {
                    SourceData oTempSourceData = null;
                    foreach (DataRow oDataRow in tblSourceMain.Rows)
                    {
                        oTempSourceData = null;
                        oTempSourceData = new SourceData(oDataRow);
                        if (oTempSourceData != null)
                        {
                            AddSource(oTempSourceData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// GetElementsByTagName searches all descendants of the blob, so every "source" element is
        /// taken, at any depth, in document order.
        /// </summary>
        private void ReadSourceFromXml()
        {
            foreach (XmlElement oSourceNode in Test.XML.GetElementsByTagName("source"))
            {
                AddSource(new SourceData(oSourceNode));
            }
        }

        /// <summary>
        /// The source named "BT" is the battery. It is not kept as a source, and its Frequency
        /// field is taken as the battery amplitude.
        /// </summary>
        private void AddSource(SourceData srcData)
        {
            // The comparison is exact and case-sensitive, so a source named "bt" stays in the
            // source list.
            if (srcData.Name != "BT")
            {
                _sourceDataList.Add(srcData);
            }
            else
            {
                // When more than one row is named BT, the last one read sets all three battery
                // values.
                BatteryAmplitude = srcData.Frequency;
                BatteryHi = srcData.High;
                BatteryLo = srcData.Low;
            }
        }

        /// <summary>
        /// The state query returns only State_Id and the length of Filename. StateData also
        /// receives the test id and the connection.
        /// </summary>
        private void ReadStateFromDb(OdbcDb odbcDb)
        {
            DataSet oResultDataSet = null;
            try
            {
                string strSqlCmd = ConverterHelper.BuildFormattedString("select State_Id, Length(Filename) as Filename_Length from ProTest.State where test_id = {0} order by Order_Number",
                                                         Test.TestId);

                oResultDataSet = odbcDb.ExecuteDataSet(strSqlCmd);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (oResultDataSet != null)
            {
                DataTable tblStateMain = oResultDataSet.Tables[0];
                if (tblStateMain != null)
                {
                    StateData oTempStateData = null;
                    foreach (DataRow oDataRow in tblStateMain.Rows)
                    {
                        oTempStateData = null;
                        // For each state, three more queries load its source values, transitions
                        // and logic outputs before the state is added.
                        oTempStateData = new StateData(oDataRow, Test.TestId, odbcDb);
                        if (oTempStateData != null)
                        {
                            ReadSourceValueFromDb(oTempStateData, odbcDb);
                            ReadTransitionFromDb(oTempStateData, odbcDb);
                            ReadLogicOutFromDb(oTempStateData, odbcDb);
                            _stateDataList.Add(oTempStateData);
                        }
                    }
                }
            }
        }

        private void ReadStateFromXml()
        {
            // States are added in document order, and each child read searches only beneath its
            // own state node.
            foreach (XmlElement oStateNode in Test.XML.GetElementsByTagName("state"))
            {
                StateData oTempStateData = null;
                oTempStateData = new StateData(oStateNode, Test.TestId);
                ReadSourceValueFromXml(oStateNode, oTempStateData);
                // Timers go into the test-wide timer list, not onto the state, so later code loses
                // which state owned them.
                ReadTimerFromXml(oStateNode, oTempStateData);
                ReadTransitionFromXml(oStateNode, oTempStateData);
                ReadLogicOutFromXml(oStateNode, oTempStateData);
                _stateDataList.Add(oTempStateData);
            }
        }

        /// <summary>
        /// Loads the Source_Value rows of one state, ordered by source id, into that state's
        /// SourceValueList.
        /// </summary>
        private void ReadSourceValueFromDb(StateData stateData, OdbcDb odbcDb)
        {
            DataSet oResultDataSet = null;
            try
            {
                string strSqlCmd = ConverterHelper.BuildFormattedString("select * from ProTesT.Source_Value where State_Id = {0} order by state_id, source_Id",
                                                         stateData.StateId);
                oResultDataSet = odbcDb.ExecuteDataSet(strSqlCmd);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (oResultDataSet != null)
            {
                DataTable tblSourceValueMain = oResultDataSet.Tables[0];
                if (tblSourceValueMain != null)
                {
                    SourceValueData oTempSourceValueData = null;
                    foreach (DataRow oDataRow in tblSourceValueMain.Rows)
                    {
                        oTempSourceValueData = null;
                        oTempSourceValueData = new SourceValueData(oDataRow);
                        if (oTempSourceValueData != null)
                        {
                            stateData.SourceValueList.Add(oTempSourceValueData);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Appends one SourceValueData for each "sourceValue" element under this state node.
        /// </summary>
        private void ReadSourceValueFromXml(XmlElement oStateNode, StateData stateData)
        {
            foreach (XmlElement oSourceValueNode in oStateNode.GetElementsByTagName("sourceValue"))
            {
                stateData.SourceValueList.Add(new SourceValueData(oSourceValueNode));
            }
        }

        /// <summary>
        /// Loads the Transition rows of one state, ordered by Order_Number, into that state's
        /// TransitionList.
        /// </summary>
        private void ReadTransitionFromDb(StateData stateData, OdbcDb odbcDb)
        {
            DataSet oResultDataSet = null;
            try
            {
                string strSqlCmd = ConverterHelper.BuildFormattedString("select * from ProTesT.Transition where State_Id = {0} order by state_id, order_number",
                                                         stateData.StateId);
                oResultDataSet = odbcDb.ExecuteDataSet(strSqlCmd);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (oResultDataSet != null)
            {
                DataTable tblTransitionMain = oResultDataSet.Tables[0];
                if (tblTransitionMain != null)
                {
                    TransitionData oTempStateData = null;
                    foreach (DataRow oDataRow in tblTransitionMain.Rows)
                    {
                        oTempStateData = null;
                        oTempStateData = new TransitionData(oDataRow);
                        if (oTempStateData != null)
                        {
                            stateData.TransitionList.Add(oTempStateData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one TransitionData for each "transition" element under this state node.
        /// </summary>
        private void ReadTransitionFromXml(XmlElement oStateNode, StateData stateData)
        {
            foreach (XmlElement oTransitionNode in oStateNode.GetElementsByTagName("transition"))
            {
                stateData.TransitionList.Add(new TransitionData(oTransitionNode));
            }
        }

        /// <summary>
        /// One query joins Timer to State and keeps the timers of every state of the test. Ordering
        /// is by timer Order_Number across all states, so timers of different states can
        /// interleave.
        /// </summary>
        private void ReadTimerFromDb(OdbcDb odbcDb)
        {
            DataSet oResultDataSet = null;
            try
            {
                string strSqlCmd = ConverterHelper.BuildFormattedString(
                    "Select * from ProTest.Timer a, ProTesT.State b where a.State_Id = b.State_Id and b.Test_Id = {0} order by b.Test_Id, a.Order_Number",
                    Test.TestId);
                oResultDataSet = odbcDb.ExecuteDataSet(strSqlCmd);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (oResultDataSet != null)
            {
                DataTable tblTimerMain = oResultDataSet.Tables[0];
                if (tblTimerMain != null)
                {
                    TimerData oTempTimerData = null;
                    foreach (DataRow oDataRow in tblTimerMain.Rows)
                    {
                        oTempTimerData = null;
                        oTempTimerData = new TimerData(oDataRow);
                        if (oTempTimerData != null)
                        {
                            _testTimerList.Add(oTempTimerData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends to the test-wide timer list. The state argument does not affect where the timers
        /// go.
        /// </summary>
        private void ReadTimerFromXml(XmlElement oStateNode, StateData oState)
        {
            foreach (XmlElement oTimerNode in oStateNode.GetElementsByTagName("timer"))
            {
                _testTimerList.Add(new TimerData(oTimerNode));
            }
        }

        /// <summary>
        /// Loads the Logic_Out rows of one state, ordered by Order_Number, into that state's
        /// LogicOutList.
        /// </summary>
        private void ReadLogicOutFromDb(StateData stateData, OdbcDb odbcDb)
        {
            DataSet oResultDataSet = null;
            try
            {
                string strSqlCmd = ConverterHelper.BuildFormattedString("select * from ProTesT.Logic_Out where State_Id = {0} order by State_Id, order_number",
                                                         stateData.StateId);
                oResultDataSet = odbcDb.ExecuteDataSet(strSqlCmd);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (oResultDataSet != null)
            {
                DataTable tblLogicOutMain = oResultDataSet.Tables[0];
                if (tblLogicOutMain != null)
                {
                    LogicOutData oTempLogicOutData = null;
                    foreach (DataRow oDataRow in tblLogicOutMain.Rows)
                    {
                        oTempLogicOutData = null;
                        oTempLogicOutData = new LogicOutData(oDataRow);
                        if (oTempLogicOutData != null)
                        {
                            stateData.LogicOutList.Add(oTempLogicOutData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one LogicOutData for each "logicOut" element under this state node.
        /// </summary>
        private void ReadLogicOutFromXml(XmlElement oStateNode, StateData stateData)
        {
            foreach (XmlElement oLogicOutNode in oStateNode.GetElementsByTagName("logicOut"))
            {
                stateData.LogicOutList.Add(new LogicOutData(oLogicOutNode));
            }
        }

        /// <summary>
        /// Open/close sense operations map to IRIG, ON/OFF to Range72 and the 15V variants to
        /// Range300. Any other text maps to Unknown.
        /// </summary>
        protected F6Model.EWiredInput GetWiredInputType(string senseOperation)
        {
            F6Model.EWiredInput inputType = F6Model.EWiredInput.Unknown;
            // The match is exact and case-sensitive. For example, "o->c" or "O -> C" falls to the
            // default case and gives Unknown.
            switch(senseOperation)
            {
                case "O->C":
                case "C->O":
                case "O->C->O":
                case "C->O->C":
                    inputType = F6Model.EWiredInput.IRIG;
                    break;

                case "ON->OFF":
                case "OFF->ON":
                case "ON->OFF->ON":
                case "OFF->ON->OFF":
                    inputType = F6Model.EWiredInput.Range72;
                    break;

                case "15V ON->OFF":
                case "15V OFF->ON":
                case "15V ON->OFF->ON":
                case "15V OFF->ON->OFF":
                    inputType = F6Model.EWiredInput.Range300;
                    break;

                default:
                    inputType = F6Model.EWiredInput.Unknown;
                    break;
            }

            return inputType;
        }

        /// <summary>
        /// Returns the last entry that matches both ids. Returns null when either id is not
        /// positive or the list is empty.
        /// </summary>
        protected SourceValueDataBase GetSourceValueData(int stateId, int sourceId, List<SourceValueDataBase> svList)
        {
            SourceValueDataBase svData = null;
            // svList must not be null. A zero or negative id skips the search and returns null.
            if (stateId > 0 && sourceId > 0 && svList.Count > 0)
            {
                // Every match overwrites svData, so the last match wins. For example, with two
                // entries for state 3 and source 5, the second is returned.
                foreach (SourceValueDataBase sd in svList.Where(sv => sv.SourceId == sourceId && sv.StateId == stateId))
                {
                    svData = sd;
                }
            }
            return svData;
        }

        /// <summary>
        /// Sets the test label and jumpers from the legacy test and then applies the battery values
        /// kept by AddSource. Nothing happens without a ProtectionSuiteTestBase.
        /// </summary>
        protected void SetTransSSimulBatteryAndJumpers()
        {
            if (ProtectionSuiteTestBase != null)
            {
                ProtectionSuiteTestBase.Label = Test.Name;
                ProtectionSuiteTestBase.Jumpers.CurrentValue = Test.Jumpers;
                if (!string.IsNullOrEmpty(BatteryAmplitude))
                {
                    // Text that parses as an invariant number is passed as a double, so "48"
                    // becomes 48.0. Any other text goes to the string overload unchanged.
                    if (BatteryAmplitude.IsInvariantNumeric())
                    {
                        ProtectionSuiteTestBase.SetBatteryVoltage(Convert.ToDouble(BatteryAmplitude, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        ProtectionSuiteTestBase.SetBatteryVoltage(BatteryAmplitude);
                    }
                }

                // Runs even when no battery amplitude was set, so the high and low values are
                // passed even when they are still null.
                SetBatteryHighLow(ProtectionSuiteTestBase, BatteryHi, BatteryLo);
            }
        }

        /// <summary>
        /// An exec type above 0 sets GoAt and above 1 also sets PresetUntil. The test must be a
        /// SatelliteSyncTestBase.
        /// </summary>
        protected void SetTransSSimulRunMode(int iExecType)
        {
            ((F6Model.SatelliteSyncTestBase)ProtectionSuiteTestBase).IsGoAt = (iExecType > 0) ? true : false;
            ((F6Model.SatelliteSyncTestBase)ProtectionSuiteTestBase).IsPresetUntil = (iExecType > 1) ? true : false;
        }

        /// <summary>
        /// Returns the last wired input whose label matches, or null.
        /// </summary>
        protected F6Model.WiredInput FindWiredInput(string srcName)
        {
            F6Model.WiredInput retWiredInput = null;
            // The last wired input with an exactly matching label wins. With no inputs, or no
            // test, the result is null.
            if (ProtectionSuiteTestBase != null && ProtectionSuiteTestBase.WiredInputs.Count > 0)
            {
                foreach (F6Model.WiredInput wInput in ProtectionSuiteTestBase.WiredInputs.Where(wi => wi.Label == srcName))
                {
                    retWiredInput = wInput;
                }
            }
            return retWiredInput;
        }

        /// <summary>
        /// Like FindWiredInput but over DefaultWiredOutputs. It returns the last output whose label
        /// equals srcName, or null.
        /// </summary>
        protected F6Model.WiredOutput CheckWiredOutput(string srcName)
        {
            F6Model.WiredOutput retWiredOutput = null;
            if (ProtectionSuiteTestBase != null && ProtectionSuiteTestBase.DefaultWiredOutputs.Count > 0)
            {
                foreach (F6Model.WiredOutput wOutput in ProtectionSuiteTestBase.DefaultWiredOutputs.Where(wo => wo.Label == srcName))
                {
                    retWiredOutput = wOutput;
                }
            }
            return retWiredOutput;
        }

        /// <summary>
        /// Adds one wired input per key, with channel and label both set to the name and the type
        /// taken from the map. It does not check for inputs that already exist with that label.
        /// </summary>
        protected void CreateValidLogicInputs()
        {
            if (ProtectionSuiteTestBase != null)
            {
                foreach (string leftKey in LogicInputValidNameTypeList.Keys)
                {
                    F6Model.WiredInput wi = ProtectionSuiteTestBase.AddNewWiredInput();
                    wi.ChannelID = leftKey;
                    wi.Label = leftKey;
                    wi.InputType = LogicInputValidNameTypeList[leftKey];
                }
            }
        }

        /// <summary>
        /// Returns the last source with this name, or null.
        /// </summary>
        protected SourceDataBase GetSourceData(string srcName)
        {
            // An exact, case-sensitive name match. A battery name is never found here, because
            // AddSource did not store it.
            SourceDataBase sdRet = null;
            if (SourceDataList.Count > 0)
            {
                foreach (SourceDataBase src in SourceDataList.Where(src => src.Name == srcName))
                {
                    sdRet = src;
                }
            }
            return sdRet;
        }
        /// <summary>
        /// Appends a new source after the test's current sources, with HI and LO connections and
        /// label taken from the arguments.
        /// </summary>
        protected void AddSSimulTransSource(string srcName, string high, string low, string freq, string freqFormula, bool isTrans)
        {
            if (ProtectionSuiteTestBase != null)
            {
                F6Model.Source protSuiteSource = ProtectionSuiteTestBase.InsertNewSourceAt(ProtectionSuiteTestBase.Sources.Count, srcName);
                protSuiteSource.ConnectionsHI.CurrentValue = high;
                protSuiteSource.ConnectionsLO.CurrentValue = low;
                protSuiteSource.Label = srcName;
                // A literal frequency is used only when there is no frequency formula. A numeric
                // value is set directly, "DC" forces a DC source, and a value starting with 'F' is
                // a multiple of the relay's nominal frequency. Any other text is ignored.
                if (freqFormula.Length == 0)
                {
                    if (freq.IsInvariantNumeric())
                    {
                        // For example, a frequency of "60" sets 60.0 directly.
                        protSuiteSource.CommonFrequency.CurrentValue = Convert.ToDouble(freq, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (freq == "DC")
                    {
                        protSuiteSource.ForceDCSource = true;
                    }
                    else if (freq.Length > 0)
                    {
                        if (freq[0] == 'F')
                        {
                            // The result is whatever multiplier
                            // GetFrequencyMultiplierForSsimulAndTrans returns for the text, times
                            // the relay's nominal frequency.
                            protSuiteSource.CommonFrequency.CurrentValue = GetFrequencyMultiplierForSsimulAndTrans(freq) * ProtectionSuiteTestBase.RelayNominalFrequency;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(freqFormula)) // have freq formula
                {
                    // A frequency formula is not transferred. It is only checked, and an error
                    // message is raised when it holds a relative reference or a reference in the
                    // checked column range.
                    if ((ConverterHelper.HasRelativeReference(freqFormula) ||
                            ConverterHelper.FormulaHasReferences(freqFormula, 1, 18, new object[] { "D" })))
                    {
                        // The message carries the source name, the literal "4" and the formula
                        // text.
                        AddToConverterMessage(Messages, EMessageType.Error, EMessageSource.Value,
                            ConverterHelper.BuildFormattedString(F6.LocalizedStrings.SR.Conv_emSourceReference, srcName, "4", freqFormula));
                    }
                }
            }
        }

        /// <summary>
        /// This method add source from F6tSsimulSourceData.
        /// </summary>
        /// <param name="oConfig">Instrument configuration that currently being used, null for manual configuration.</param>
        /// <param name="oSourceData">F6tSimulSource data</param>
        /// <param name="ixPSSource">Index of the current states source list.</param>
        /// <param name="ixSVSource">Index of the current states SV source list.</param>
        /// <param name="bIsAutoConfig">true for Auto configuration.</param>
        /// <param name="bIsUDConfig">true for UD configuration.</param>
        protected void AddSSimulTransSource(F6Model.InstrumentConfiguration oConfig, F6tSsimulSourceData oSourceData, int ixPSSource, int ixSVSource, bool bIsAutoConfig, bool bIsUDConfig)
        {
            // Inserts a source for one row of the newer database at position ixPSSource. It is an
            // SV source when the index is 12 or more, and a conventional source otherwise.
            if (ProtectionSuiteTestBase != null)
            {
                int iSVChannel = 0; 
                F6Model.Source protSuiteSource = null;
                // Source indexes 0-11 are conventional outputs and 12 and up are SV. 12-19 use the
                // first used SV set, 20-27 the second and 28-35 the third. When fewer sets are
                // recorded, the fallback is SV set 0, 1 or 2. Indexes of 36 and above fall through
                // to iSVChannel 0.
                if (oSourceData.SourceIndex > 11)
                {
                    if ((oSourceData.SourceIndex > 11) && (oSourceData.SourceIndex < 20))
                    {
                        // Example: SourceIndex 14 with two used SV sets recorded gives the
                        // SVChannelNo of the first set. With no sets recorded it gives 0.
                        iSVChannel = (F6tUsedSVSetDataList.Count>0)?(F6tUsedSVSetDataList[0].SVChannelNo):(0);    
                    }
                    else if ((oSourceData.SourceIndex > 19) && (oSourceData.SourceIndex < 28))
                    {
                        iSVChannel = (F6tUsedSVSetDataList.Count>1)?(F6tUsedSVSetDataList[1].SVChannelNo):(1);
                    }
                    else if ((oSourceData.SourceIndex > 27) && (oSourceData.SourceIndex < 36))
                    {
                        iSVChannel = (F6tUsedSVSetDataList.Count > 2) ? (F6tUsedSVSetDataList[2].SVChannelNo) : (2);
                    }
                    // iSVChannel indexes the relay's SV source sets, so it must lie within them.
                    // This branch sets no connections, frequency or channel mapping.
                    protSuiteSource = ProtectionSuiteTestBase.InsertNewSVSourceAt(ProtectionSuiteRelay.SVSourceSets[iSVChannel], ixSVSource,ixPSSource);
                }
                else
                {
                    protSuiteSource = ProtectionSuiteTestBase.InsertNewSourceAt(ixPSSource, oSourceData.SourceName);
                    protSuiteSource.ConnectionsHI.CurrentValue = string.Empty;
                    protSuiteSource.ConnectionsLO.CurrentValue = string.Empty;
                    // Frequency value and formula are copied as read. The HI and LO connections
                    // are cleared.
                    protSuiteSource.CommonFrequency.CurrentValue = oSourceData.Frequency;
                    protSuiteSource.CommonFrequency.InvariantFormula = oSourceData.FreqFormula;

                    // Uses the manual (predefined) configuration only when neither user-defined
                    // nor auto is set. In the user-defined case oConfig is dereferenced without a
                    // null check, so the caller must pass one.
                    if (oConfig != null && !bIsUDConfig && !bIsAutoConfig)
                    {
                        oConfig.SourceConfigurations[ixPSSource].ChannelID = oSourceData.SourceName;
                    }
                    else if (bIsUDConfig)
                    {
                        oConfig.AddConfig(oSourceData.SourceIndex, oSourceData.SourceName);
                    }

                }

                // Applies to both branches. A zero frequency forces a DC source, whether SV or
                // conventional.
                if (Convert.ToDouble(oSourceData.Frequency) == 0)
                {
                    protSuiteSource.ForceDCSource = true;
                }
            }
        }

        #endregion Protected methods

        #region Abstract methods

        /// <summary>
        /// Derived converters implement these to build name lists, extra outputs and timers for
        /// their own test type.
        /// </summary>
        protected abstract void MakeValidLogicInputList();
        protected abstract void MakeValidLogicOutputList();
        protected abstract void CreateOtherWiredOutputs();
        protected abstract void WriteTimers();

        #endregion Abstract methods

        #region Private methods

        /// <summary>
        /// Adds to the existing list without clearing it, keeping the first type seen for each
        /// name.
        /// </summary>
        protected void MakeValidLogicInputFromState()
        {
            // Keeps only names that IsValidLogicInputName accepts, and takes the type from the
            // state's SenseOperation through GetWiredInputType.
            foreach (StateDataBase tempState in StateDataList)
            {
                if (ConverterHelper.IsValidLogicInputName(tempState.SenseSource) &&
                    !LogicInputValidNameTypeList.ContainsKey(tempState.SenseSource))
                {
                    LogicInputValidNameTypeList.Add(tempState.SenseSource, GetWiredInputType(tempState.SenseOperation));
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch. In the newer database the transition trigger plays the
        /// role of the sense source, and only the first occurrence of each name is kept.
        /// </summary>
        protected void MakeF6tValidLogicInputFromState()
        {
            // Earlier entries, including any from timers, are discarded before the states are
            // scanned.
            LogicInputValidNameTypeList.Clear();
            foreach (F6tStateData tempState in F6tStateDataList)
            {
                //F6tResult test will use State transitiontrg as SenseSource while LegacyResult test will use  state.SenseSource
                if (ConverterHelper.IsValidLogicInputName(tempState.TransitionTrg) &&
                    !LogicInputValidNameTypeList.ContainsKey(tempState.TransitionTrg))
                {
                    LogicInputValidNameTypeList.Add(tempState.TransitionTrg, GetWiredInputType(tempState.SenseCondtion));
                }
            }
        }

        /// <summary>
        /// Adds timer sources not yet in the map, typed from the timer's StopEvent. When this runs
        /// after the state scan, a name seen on a state keeps the state's type.
        /// </summary>
        protected void MakeValidLogicInputFromTimer()
        {
            foreach (TimerDataBase timer in TimerDataList)
            {
                if (ConverterHelper.IsValidLogicInputName(timer.Source) &&
                    !LogicInputValidNameTypeList.ContainsKey(timer.Source))
                {
                    LogicInputValidNameTypeList.Add(timer.Source, GetWiredInputType(timer.StopEvent));
                }
            }
        }

        /// <summary>
        /// Reuses an input that already has this label. "MA" is mapped onto channel LN1, labelled
        /// MA, and shares an existing LN1 input if there is one. A name that is not a valid logic
        /// input name still gets an input, with the label set but no channel ID.
        /// </summary>
        protected F6Model.WiredInput CreateOtherWiredInput(string senseSource, string senseOperation)
        {
            // Lookup is by label, so an input created earlier for this name is returned unchanged,
            // and senseOperation is then ignored.
            F6Model.WiredInput wired_Input = FindWiredInput(senseSource);
            if (wired_Input == null)
            {
                if (senseSource == "MA")
                {
                    // Example: source "MA" with no existing input creates a channel LN1 input
                    // labelled "MA". A second "MA" call then finds it by the label "MA".
                    wired_Input = FindWiredInput("LN1");
                    if (wired_Input == null)
                    {
                        wired_Input = ProtectionSuiteTestBase.AddNewWiredInput();
                        wired_Input.ChannelID = "LN1";
                        wired_Input.InputType = GetWiredInputType(senseOperation);
                    }
                    // When an LN1 input already existed, its label is overwritten with "MA", so a
                    // later search for "LN1" by label no longer finds it.
                    wired_Input.Label = "MA";
                }
                else
                {
                    wired_Input = ProtectionSuiteTestBase.AddNewWiredInput();

                    // Invalid names still get an input with label and type set, but the channel ID
                    // stays at its default.
                    if (ConverterHelper.IsValidLogicInputName(senseSource))
                    {
                        wired_Input.ChannelID = senseSource;
                    }
                    wired_Input.Label = senseSource;
                    wired_Input.InputType = GetWiredInputType(senseOperation);
                }
            }
            return wired_Input;
        }

        /// <summary>
        /// Adds one wired output per valid logic output name, using the channel name as the label.
        /// Derived classes may override this.
        /// </summary>
        protected virtual void CreateValidLogicOutputs()
        {
            if (ProtectionSuiteTestBase != null)
            {
                // The common-sensor fault info is ensured once, before any output is added.
                ProtectionSuiteTestBase.EnsureElementFaultInfo(F6Model.EFaultType.CommonSensor);
                foreach (string logicOutname in LogicOutputValidNameList)
                {
                    F6Model.WiredOutput wi = null;
                    if (ProtectionSuiteTestBase is F6Model.StateSimulationTest)
                    {
                        wi = ((F6Model.StateSimulationTest)ProtectionSuiteTestBase).AddNewWiredOutput();
                    }
                    else if (ProtectionSuiteTestBase is F6Model.TransientPlaybackTest)
                    {
                        wi = ((F6Model.TransientPlaybackTest)ProtectionSuiteTestBase).AddNewWiredOutput();
                    }
                    // Throws if the test is neither a state-simulation nor a transient-playback
                    // test, because wi stays null.
                    wi.ChannelID = logicOutname;
                    wi.Label = logicOutname;
                }
            }
        }

        /// <summary>
        /// Looks the state up by name first. For legacy test databases it then retries with the
        /// label of the state whose id matches, taken from the loaded states or from the worksheet
        /// states. Returns null when neither lookup finds a state.
        /// </summary>
        protected F6Model.StateSimulationState GetProtectionSuiteState(string stateName, int stateId, bool isWorksheet)
        {
            F6Model.StateSimulationState retPSState = null;
            if (ProtectionSuiteTestBase != null)
            {
                // Starts the search with null, so a miss returns null.
                retPSState = FindPSState(stateName, retPSState);
                // The fallback by id applies only to legacy test databases. The newer database
                // relies on the name match alone.
                if (retPSState == null && m_eLegacyDb == ELegacyDb.Test)
                {
                    string stateNameTemp = string.Empty;
                    if (!isWorksheet)
                    {
                        // The first loaded state with a matching id supplies the label.
                        foreach (StateDataBase st in _stateDataList)
                        {
                            if (st.StateId == stateId)
                            {
                                stateNameTemp = st.Label;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Same search over the worksheet states, used when the timer came from a
                        // worksheet.
                        foreach (WsStateData st in StateSimulWSData.WsStateList)
                        {
                            if (st.StateId == stateId)
                            {
                                stateNameTemp = st.Label;
                                break;
                            }
                        }
                    }
                    retPSState = FindPSState(stateNameTemp, retPSState);
                }
            }
            return retPSState;
        }

        /// <summary>
        /// The test must be a StateSimulationTest, or the cast throws. The first state whose label
        /// matches wins.
        /// </summary>
        private F6Model.StateSimulationState FindPSState(string stateName, F6Model.StateSimulationState retPSState)
        {
            // Stops at the first matching label. If none matches, the passed-in value is returned
            // unchanged.
            foreach (F6Model.StateSimulationState stT in ((F6Model.StateSimulationTest)ProtectionSuiteTestBase).States)
            {
                if (stT.Label == stateName)
                {
                    retPSState = stT;
                    break;
                }
            }
            return retPSState;
        }

        /// <summary>
        /// Builds one timer from legacy timer fields and appends it to the test. The start event
        /// names a state for state-simulation tests and a sample number for playback tests.
        /// </summary>
        protected void WriteTestTimer(int stateId, bool isWorksheet, 
            string name, string stopEvent, string startEvent, string source, double expectedValue, 
            string expectedValueFormula, string expectedValueUnits,
            string toleranceUnits, double plusTolerance, string plusToleranceFormula, double minusTolerance, string minusToleranceFormula)
        {
            if (ProtectionSuiteTestBase != null)
            {
                // Negative tolerances are clamped to 0 before use.
                double maxPlus = (plusTolerance >= 0) ? plusTolerance : 0;
                // For example, a minus tolerance of -0.5 becomes 0, while 2 stays 2.
                double maxMinus = (minusTolerance >= 0) ? minusTolerance : 0;

                F6Model.PSTimerBase timer = null;
                // The last written timer's units are kept and later passed to WriteTestResult.
                _testUnits = expectedValueUnits;

                // The expected-value units drive the conversion of both the value and any absolute
                // tolerance.
                EDisplayUnitsTime timeUnit = ConvertTimeUnitsString(expectedValueUnits);

                // Any test that is not a StateSimulationTest gets a playback timer.
                if (ProtectionSuiteTestBase is F6Model.StateSimulationTest)
                {
                    // The start state is looked up by name and then, for legacy databases, by the
                    // state id.
                    timer = new F6Model.PSStateSimulTimer();
                    ((F6Model.PSStateSimulTimer)timer).StartState = (F6Model.State)GetProtectionSuiteState(startEvent, stateId, isWorksheet);
                }
                else
                {
                    timer = new F6Model.PSPlaybackTimer();
                    // A non-numeric start event leaves StartSample at its default.
                    if (startEvent.IsInvariantNumeric())
                    {
                        ((F6Model.PSPlaybackTimer)timer).StartSample = Convert.ToInt32(startEvent);
                    }
                }
                timer.ParentTest = ProtectionSuiteTestBase;
                // The label is the timer name alone when source and name match ignoring case,
                // otherwise source_name. Example: source "IN1", name "T1" gives "IN1_T1". A timer
                // from the newer database always uses the plain name.
                timer.Label = (String.Equals(source, name, StringComparison.OrdinalIgnoreCase)) ? (name) : (source + "_" + name);
                if (IsF6TesTDatabase)
                {
                    timer.Label = name;
                }
                // The stop event selects the trigger event.
                timer.Event = GetTriggerEvent(stopEvent);

                // The trigger input is reused when one with this label already exists, otherwise
                // it is created. The MA and LN1 rules of CreateOtherWiredInput apply.
                F6Model.WiredInput wiredInput = CreateOtherWiredInput(source, stopEvent);
                timer.Trigger = wiredInput;
                
                // A formula takes precedence over the numeric expected value. The special formulas
                // "Op()" and "NoOp()" map to operate and no-operate instead of a value.
                if (expectedValueFormula.Length > 0)
                {
                    // These formula strings must match exactly, including the parentheses and
                    // case.
                    if (expectedValueFormula == "Op()")
                    {
                        timer.Expected.Operation = F6Model.EResultExpected.Operation;
                    }
                    else if (expectedValueFormula == "NoOp()")
                    {
                        timer.Expected.Operation = F6Model.EResultExpected.NoOperation;
                    }
                    else
                    {
                        timer.Expected.Operation = F6Model.EResultExpected.Value;
                        timer.Expected.Value.InvariantFormula = expectedValueFormula;
                        ((FormulaHolderTime)timer.Expected.Value).FormulaUnits = timeUnit;

                        // The check runs on the formula text only, and the formula is still stored
                        // when an error message is added.
                        if ((ConverterHelper.HasRelativeReference(expectedValueFormula) ||
                            ConverterHelper.FormulaHasReferences(expectedValueFormula, 1, 8, new object[] { "G", "I", "J" })))
                        {
                            AddToConverterMessage(Messages, EMessageType.Error, EMessageSource.Timer,
                                ConverterHelper.BuildFormattedString(F6.LocalizedStrings.SR.Conv_emTimerInvalidFormula, name, source, "6", expectedValueFormula));
                        }
                    }
                }
                else if (ConverterHelper.IsOp(expectedValue))
                {
                    timer.Expected.Operation = F6Model.EResultExpected.Operation;
                }
                else if (ConverterHelper.IsNoOp(expectedValue))
                {
                    timer.Expected.Operation = F6Model.EResultExpected.NoOperation;
                }
                else
                {
                    timer.Expected.Operation = F6Model.EResultExpected.Value;
                    // The time value is converted for the expected-value units using the base
                    // frequency.
                    timer.Expected.Value.CurrentValue = ConvertTimeValue(timeUnit, expectedValue, _baseFrequency);
                }

                // Only the exact text "%" selects percent tolerances. Everything else, including
                // empty text, is treated as absolute.
                if (toleranceUnits == "%")
                {
                    // Percent tolerances keep the clamped numbers without unit conversion.
                    timer.Expected.ToleranceType = F6Model.ETolerance.Percent;
                    ((F6Model.TolerancesPercent)timer.Expected.Tolerance).Plus.InvariantFormula = plusToleranceFormula;
                    ((F6Model.TolerancesPercent)timer.Expected.Tolerance).Plus.CurrentValue = maxPlus;
                    ((F6Model.TolerancesPercent)timer.Expected.Tolerance).Minus.InvariantFormula = minusToleranceFormula;
                    ((F6Model.TolerancesPercent)timer.Expected.Tolerance).Minus.CurrentValue = maxMinus;
                }
                else
                {
                    // Absolute tolerance values are converted using the expected-value time units,
                    // while the Units text is set from toleranceUnits.
                    EDisplayUnitsTime toleranceUnit = ConvertTimeUnitsString(expectedValueUnits); 
                    // Absolute tolerances run the clamped numbers through the same time conversion
                    // as the expected value.
                    timer.Expected.ToleranceType = F6Model.ETolerance.Absolute;
                    ((F6Model.TolerancesAbsolute)timer.Expected.Tolerance).Units = toleranceUnits;
                    ((F6Model.TolerancesAbsolute)timer.Expected.Tolerance).Plus.InvariantFormula = plusToleranceFormula;
                    ((F6Model.TolerancesAbsolute)timer.Expected.Tolerance).Plus.CurrentValue = ConvertTimeValue(toleranceUnit, maxPlus, _baseFrequency);
                    ((F6Model.TolerancesAbsolute)timer.Expected.Tolerance).Minus.InvariantFormula = minusToleranceFormula;
                    ((F6Model.TolerancesAbsolute)timer.Expected.Tolerance).Minus.CurrentValue = ConvertTimeValue(toleranceUnit, maxMinus, _baseFrequency);
                }

                // Both tolerance formulas are checked whatever the tolerance type, each with its
                // own message text.
                if (!string.IsNullOrEmpty(plusToleranceFormula))
                {
                    if ((ConverterHelper.HasRelativeReference(plusToleranceFormula) ||
                        ConverterHelper.FormulaHasReferences(plusToleranceFormula, 1, 8, new object[] { "G", "I", "J" })))
                    {
                        AddToConverterMessage(Messages, EMessageType.Error, EMessageSource.Timer,
                            ConverterHelper.BuildFormattedString(F6.LocalizedStrings.SR.Conv_emTimerInvalidFormula, name, source, "8", plusToleranceFormula));
                    }
                }

                if (!string.IsNullOrEmpty(minusToleranceFormula))
                {
                    if ((ConverterHelper.HasRelativeReference(minusToleranceFormula) ||
                        ConverterHelper.FormulaHasReferences(minusToleranceFormula, 1, 8, new object[] { "G", "I", "J" })))
                    {
                        AddToConverterMessage(Messages, EMessageType.Error, EMessageSource.Timer,
                            ConverterHelper.BuildFormattedString(F6.LocalizedStrings.SR.Conv_emTimerInvalidFormula, name, source, "9", minusToleranceFormula));
                    }
                }

                // The timer is appended after all existing timers, so the call order sets the
                // timer order.
                ProtectionSuiteTestBase.Timers.Add(timer);
            }
        }

        /// <summary>
        /// Builds a timer from a measurement row of the newer database. Time unit and tolerance
        /// type come from the caller, and the test is cast as state simulation.
        /// </summary>
        protected void WriteTestTimer(F6tSsimulResultData timerData, EDisplayUnitsTime timeUnit, F6Model.ETolerance errorType)
        {
            if (ProtectionSuiteTestBase != null)
            {
                F6Model.PSTimerBase timer = null;
                timer = new F6Model.PSStateSimulTimer();
                ((F6Model.PSStateSimulTimer)timer).StartState = (F6Model.State)GetProtectionSuiteState(timerData.Start, 0, false);
                timer.ParentTest = ProtectionSuiteTestBase;
                timer.Label = timerData.TimerName;
                // The sense condition selects both the trigger event and, together with the input
                // type, the wired input type.
                timer.Event = GetTriggerEvent(timerData.SenseCondition);

                // Each timer from the newer database gets its own new wired input, even when
                // another timer uses the same stop channel.
                F6Model.WiredInput wiredInput = ProtectionSuiteTestBase.AddNewWiredInput();
                // The channel is the timer's Stop value, while the label is the trigger name.
                wiredInput.ChannelID = timerData.Stop;
                wiredInput.Label = timerData.TriggerName;
                wiredInput.InputType = GetSenseTransitionType(timerData.InputType, timerData.SenseCondition);

                timer.Trigger = wiredInput;
                // The row's operate flags take precedence over any formula or numeric value, which
                // is the reverse of the legacy order, where a formula is checked first.
                if (timerData.ResultExpected == F6Model.EResultExpected.Operation)
                {
                    timer.Expected.Operation = F6Model.EResultExpected.Operation;
                }
                else if (timerData.ResultExpected == F6Model.EResultExpected.NoOperation)
                {
                    timer.Expected.Operation = F6Model.EResultExpected.NoOperation;
                }
                else if (timerData.ExpectedFormula.Length > 0)
                {
                    timer.Expected.Operation = F6Model.EResultExpected.Value;
                    timer.Expected.Value.InvariantFormula = timerData.ExpectedFormula;
                    ((FormulaHolderTime)timer.Expected.Value).FormulaUnits = timeUnit;

                    if ((ConverterHelper.HasRelativeReference(timerData.ExpectedFormula) ||
                        ConverterHelper.FormulaHasReferences(timerData.ExpectedFormula, 1, 8, new object[] { "G", "I", "J" })))
                    {
                        AddToConverterMessage(Messages, EMessageType.Error, EMessageSource.Timer,
                            ConverterHelper.BuildFormattedString(F6.LocalizedStrings.SR.Conv_emTimerInvalidFormula, timerData.TimerName, timerData.Stop, "6", timerData.ExpectedFormula));
                    }
                }
                else
                {
                    timer.Expected.Operation = F6Model.EResultExpected.Value;
                    // The numeric expected time is converted from the given unit using the base
                    // frequency.
                    timer.Expected.Value.CurrentValue = ConvertTimeValue(timeUnit, timerData.Expected, _baseFrequency);
                }

                // The tolerance type is taken from the argument. The tolerance numbers are copied
                // as read, with no clamping and no unit conversion.
                timer.Expected.ToleranceType = errorType;
                if (errorType == F6Model.ETolerance.Percent)
                {
                    ((F6Model.TolerancesPercent)timer.Expected.Tolerance).Plus.InvariantFormula = timerData.PlusToleranceFormula;
                    ((F6Model.TolerancesPercent)timer.Expected.Tolerance).Plus.CurrentValue = timerData.PlusTolerance;
                    ((F6Model.TolerancesPercent)timer.Expected.Tolerance).Minus.InvariantFormula = timerData.MinusToleranceFormula;
                    ((F6Model.TolerancesPercent)timer.Expected.Tolerance).Minus.CurrentValue = timerData.MinusTolerance;
                }
                else // absolute
                {
                    ((F6Model.TolerancesAbsolute)timer.Expected.Tolerance).Units = F6tHelper.GetTimeUnit(F6tSsimulConfigData.TimeUnit);
                    ((F6Model.TolerancesAbsolute)timer.Expected.Tolerance).Plus.InvariantFormula = timerData.PlusToleranceFormula;
                    ((F6Model.TolerancesAbsolute)timer.Expected.Tolerance).Plus.CurrentValue = timerData.PlusTolerance;
                    ((F6Model.TolerancesAbsolute)timer.Expected.Tolerance).Minus.InvariantFormula = timerData.MinusToleranceFormula;
                    ((F6Model.TolerancesAbsolute)timer.Expected.Tolerance).Minus.CurrentValue = timerData.MinusTolerance;
                }

                if (!string.IsNullOrEmpty(timerData.PlusToleranceFormula))
                {
                    if ((ConverterHelper.HasRelativeReference(timerData.PlusToleranceFormula) ||
                        ConverterHelper.FormulaHasReferences(timerData.PlusToleranceFormula, 1, 8, new object[] { "G", "I", "J" })))
                    {
                        AddToConverterMessage(Messages, EMessageType.Error, EMessageSource.Timer,
                            ConverterHelper.BuildFormattedString(F6.LocalizedStrings.SR.Conv_emTimerInvalidFormula, timerData.TimerName, timerData.Stop, "8", timerData.PlusToleranceFormula));
                    }
                }

                if (!string.IsNullOrEmpty(timerData.MinusToleranceFormula))
                {
                    if ((ConverterHelper.HasRelativeReference(timerData.MinusToleranceFormula) ||
                        ConverterHelper.FormulaHasReferences(timerData.MinusToleranceFormula, 1, 8, new object[] { "G", "I", "J" })))
                    {
                        AddToConverterMessage(Messages, EMessageType.Error, EMessageSource.Timer,
                            ConverterHelper.BuildFormattedString(F6.LocalizedStrings.SR.Conv_emTimerInvalidFormula, timerData.TimerName, timerData.Stop, "9", timerData.MinusToleranceFormula));
                    }
                }

                // A value expectation with no formula and zero time becomes "no operate" with a
                // warning severity, so that zero is not treated as an expected trip time.
                if (timer.Expected.Operation==F6Model.EResultExpected.Value && timer.Expected.Value.Formula==string.Empty && timer.Expected.Value.CurrentValue==0)
                {
                    // This check runs after all other settings, so it overrides a zero value set
                    // in either branch above.
                    timer.Expected.Operation=F6Model.EResultExpected.NoOperateWithSeverity;
                    timer.Expected.Severity = F6Model.ESeverity.Warning;
                }
                // Appended after existing timers, so rows are added in measurement order.
                ProtectionSuiteTestBase.Timers.Add(timer);
            }
        }

        /// <summary>
        /// Reads the Ssimul_Main rows of the current test definition into F6tSsimulConfigData, and
        /// copies its instrument flags onto the definition.
        /// </summary>
        protected void ReadF6tConfigDataFromDb(OdbcDb odbcDb)
        {
            DataSet resultDataSet = null;
            try
            {
                string strSqlCmd = ConverterHelper.BuildFormattedString(
                    "SELECT * FROM Ssimul_Main WHERE Test_Definition_ID = {0} ORDER BY SSimul_ID", TestDefinition.TestDefinitionId);
                resultDataSet = odbcDb.ExecuteDataSet(strSqlCmd);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (resultDataSet != null)
            {
                DataTable tblMain = resultDataSet.Tables[0];
                if (tblMain != null)
                {
                    F6tSsimulConfigurationData tempSsimulConfigData = null;
                    foreach (DataRow oDataRow in tblMain.Rows)
                    {
                        // Each row is parsed with the test type, and each parsed row replaces the
                        // one before.
                        tempSsimulConfigData = new F6tSsimulConfigurationData(oDataRow, TestData.TestType);
                        if (tempSsimulConfigData != null)
                        {
                            F6tSsimulConfigData = tempSsimulConfigData;
                        }
                    }
                }
            }
            // Throws if no Ssimul_Main row was read, since the configuration would then be null.
            // When several rows exist, the last one wins.
            TestDefinition.InstrumentIs6300 = F6tSsimulConfigData.InstrumentIs6300;
            TestDefinition.InstrumentBankSize = F6tSsimulConfigData.InstrumentBankSize;
        }

        protected void ReadF6tStateDataFromDb(OdbcDb odbcDb, bool bIsF6TesTVer4)
        {
            DataSet resultDataSet = null;
            try
            {
                // Needs F6tSsimulConfigData, so ReadF6tConfigDataFromDb must run first.
                string strSqlCmd = ConverterHelper.BuildFormattedString(
                    "SELECT * FROM Ssimul_Detail WHERE SSimul_ID = {0} ORDER BY SSimul_State_ID", F6tSsimulConfigData.SsimulId);
                resultDataSet = odbcDb.ExecuteDataSet(strSqlCmd);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            // iStateNo indexes _f6tStateDataList from 0, so that list must be empty when this
            // method starts.
            int iStateNo = 0;
            if (resultDataSet != null)
            {
                DataTable tblMain = resultDataSet.Tables[0];
                if (tblMain != null)
                {
                    F6tStateData tempF6tStateData = null;
                    foreach (DataRow oDataRow in tblMain.Rows)
                    {
                        tempF6tStateData = null;
                        tempF6tStateData = new F6tStateData(oDataRow, bIsF6TesTVer4);
                        if (tempF6tStateData != null)
                        {
                            _f6tStateDataList.Add(tempF6tStateData);
                            // Source rows of each state are read right after the state is added,
                            // so _f6tSourceDataList ends up grouped by state in state order.
                            ReadF6tSourceDataFromDb(odbcDb, _f6tStateDataList[iStateNo].StateId, iStateNo, F6tSsimulConfigData.PredefinedConfigIndex, F6tSsimulConfigData.IsF6150A);
                            // Only the first state fixes the source layout, SV set counts and
                            // ordering. Later states reuse that layout.
                            if (iStateNo == 0)
                            {
                                // At this point the source list holds only state 0 rows, so the
                                // counts reflect the first state alone.
                                SetNofConvAndSVSets();
                                // The SV source sets are created once, from the counts that were
                                // just set.
                                CreateSVSourceSets();
                                // -1 means no predefined configuration. In that case the first
                                // twelve conventional slots are reordered using the index table
                                // below.
                                if (F6tSsimulConfigData.PredefinedConfigIndex == -1)
                                {
                                    //cTempSourceData has first state values so adding them first sequential the Source index rather than actual storage 
                                    //which would be IABC,VABC, SV
                                    int[] aiSourceIndex = new int[] { 0, 1, 2, 8, 7, 6, 3, 4, 5, 11, 10, 9 };
                                    int iSourceIndex = 0;
                                    F6tSsimulSourceData sourceData;
                                    // Each match overwrites the next position of
                                    // _f6tSourceDataList in table order. Indexes that are missing,
                                    // and SV sources (index 12 and up), are skipped without using
                                    // a slot. Example: if only indexes 0, 1, 2 and 3 exist, slots
                                    // 0 to 3 get 0, 1, 2 and then 3, because 8, 7 and 6 are
                                    // absent.
                                    for (int ix = 0; ix < aiSourceIndex.Length; ix++)
                                    {
                                        sourceData = cTempSourceData.Find(i => i.SourceIndex == aiSourceIndex[ix]);
                                        if ((sourceData != null) && (sourceData.SourceIndex < 12))
                                        {
                                            // Overwrites slots from the front of
                                            // _f6tSourceDataList. The slots overwritten all belong
                                            // to state 0, because no later state has been read
                                            // yet.
                                            _f6tSourceDataList[iSourceIndex] = sourceData;
                                            iSourceIndex++;
                                        }
                                    }
                                }
                            }
                            // Counts only stored states, so it stays equal to the number of
                            // entries in _f6tStateDataList.
                            iStateNo++;
                        }
                    }
                }
            }
            // Inheritance must run before the primary-to-secondary conversion. Otherwise inherited
            // amplitudes would be copied after state 0 was already scaled and would then be scaled
            // a second time.
            CopyPreviousStateValueForINHKeyword();
            ConvertAmplitudeToSecondary();

            // SV set usage is read after the source rows, so the first-state SV set mapping uses
            // whatever F6tUsedSVSetDataList held at that time.
            if (IsF6TesTVer4)
            {
                // Read after all states, so this list is not refreshed while the first state is
                // being processed.
                ReadUsedSVSetInfoFromDB(odbcDb);
            }
        }

        /// <summary>
        /// Reads one state's Ssimul_Detail_Source rows in Source_Id order, tags stored rows with
        /// stateNo, and adds them to both source lists.
        /// </summary>
        private void ReadF6tSourceDataFromDb(OdbcDb odbcDb, int stateId, int stateNo, int ixPerdefinedConfig, bool bIsF6150A)
        {
            DataSet resultDataSet = null;
            try
            {
                string strSqlCmd = ConverterHelper.BuildFormattedString(
                    "SELECT * FROM Ssimul_Detail_Source WHERE SSimul_State_ID = {0} ORDER BY SSimul_State_ID,Source_Id", stateId);
                resultDataSet = odbcDb.ExecuteDataSet(strSqlCmd);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            // The previous row's name resets to empty for each state, so the first row of a state
            // is not merged with the last row of the state before.
            string sourceName = string.Empty;
            int iSourceNo = 0;
            if (resultDataSet != null)
            {
                DataTable tblMain = resultDataSet.Tables[0];
                if (tblMain != null)
                {
                    F6tSsimulSourceData tempF6Source = null;
                    foreach (DataRow oDataRow in tblMain.Rows)
                    {

                        tempF6Source = null;
                        // Parsing uses the predefined configuration index, the relay's phase names
                        // and the instrument flag.
                        tempF6Source = new F6tSsimulSourceData(oDataRow, ixPerdefinedConfig, ProtectionSuiteRelay.PhaseNamesString, bIsF6150A);
                        if (tempF6Source != null)
                        {
                            // Consecutive rows with the same source name are parallel outputs of
                            // one source. Only the first such row is stored, so the stored list
                            // has one entry per named source.
                            if (sourceName != tempF6Source.SourceName)
                            {
                                tempF6Source.StateNo = stateNo;
                                _f6tSourceDataList.Add(tempF6Source);
                                cTempSourceData.Add(tempF6Source);
                            }
                            // Parallel counts are taken from state 0 only. Example: three
                            // consecutive rows named IA give srcParallel["IA"] = 3.
                            if (stateNo == 0)
                            {
                                if (sourceName == tempF6Source.SourceName)
                                {
                                    srcParallel[tempF6Source.SourceName] = (int)srcParallel[tempF6Source.SourceName] + 1;
                                }
                                else
                                {
                                    // A name that returns after a different name restarts at 1.
                                    // For example, rows IA, IB, IA leave srcParallel["IA"] at 1.
                                    srcParallel[tempF6Source.SourceName] = 1;
                                }
                            }
                            sourceName = tempF6Source.SourceName;
                        }
                        iSourceNo++;
                    }
                }
            }
        }

        /// <summary>
        /// Appends rows of Ssimul_Measurement_View for the current test definition without clearing
        /// the list. WritePSResultOfWithOutDefaultTestDefinition clears it before each reload.
        /// </summary>
        protected void ReadF6tMeasurementDataFromDb(OdbcDb odbcDb, bool bIsF6TesTVer4)
        {
            DataSet resultDataSet = null;
            try
            {
                string strSqlCmd = ConverterHelper.BuildFormattedString(
                    "SELECT * FROM Ssimul_Measurement_View WHERE Test_Definition_ID = {0}", TestDefinition.TestDefinitionId);
                resultDataSet = odbcDb.ExecuteDataSet(strSqlCmd);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (resultDataSet != null)
            {
                DataTable tblMain = resultDataSet.Tables[0];
                if (tblMain != null)
                {
                    F6tSsimulResultData tempSsimulResultData = null;
                    foreach (DataRow oDataRow in tblMain.Rows)
                    {

                        tempSsimulResultData = null;
                        tempSsimulResultData = new F6tSsimulResultData(oDataRow, bIsF6TesTVer4);
                        if (tempSsimulResultData != null)
                        {
                            _f6tResultDataList.Add(tempSsimulResultData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scales every stored source row of every state, SV rows included, but only when the
        /// definition displays values in primary.
        /// </summary>
        private void ConvertAmplitudeToSecondary()
        {
            if (!TestDefinition.DisplyValuesInPrimary)
            {
                return;
            }

            for (int ix = 0; ix < _f6tSourceDataList.Count; ix++)
            {
                // SourceName must have at least one character. Names starting with other letters
                // keep their amplitude.
                if (_f6tSourceDataList[ix].SourceName.Substring(0, 1) == "V")
                {
                    _f6tSourceDataList[ix].Amplitude = F6tHelper.ConvertValueToSecondary(_f6tSourceDataList[ix].Amplitude, TestDefinition.VTR);
                }
                else if (_f6tSourceDataList[ix].SourceName.Substring(0, 1) == "I")
                {
                    _f6tSourceDataList[ix].Amplitude = F6tHelper.ConvertValueToSecondary(_f6tSourceDataList[ix].Amplitude, TestDefinition.CTR);
                }
            }
        }

        /// <summary>
        /// Counts conventional sources and SV sets from the source indexes of the sources read so
        /// far. This runs after the first state only.
        /// </summary>
        private void SetNofConvAndSVSets()
        {
            // Collects the SourceIndex of each stored row and lets GetNoOfSourcesAndSvSets derive
            // the conventional and SV set counts. IsSVSourceUsed is true only when at least one SV
            // set is found.
            int iNoOfConvSources = 0;
            int iNoOfSVSets = 0;
            int[] srcIdx = new int[_f6tSourceDataList.Count];

            for (int i = 0; i < _f6tSourceDataList.Count; i++)
            {
                srcIdx[i] = 0;
                srcIdx[i] = _f6tSourceDataList[i].SourceIndex;
            }
            F6tHelper.GetNoOfSourcesAndSvSets(srcIdx, out iNoOfConvSources, out iNoOfSVSets);

            TestDefinition.NoOfConvetionalSources = iNoOfConvSources;
            TestDefinition.NoOfSVSets = iNoOfSVSets;
            TestDefinition.IsSVSourceUsed = false;
            if (iNoOfSVSets > 0)
            {
                TestDefinition.IsSVSourceUsed = true;
            }
        }

        /// <summary>
        /// Fills source rows of later states that carry the -999999 inherit marker from the same
        /// row of the first state. The offset is the number of first-state rows, so every state
        /// must list its sources in the same order and count as state 0. Example: with 4
        /// first-state rows, row 6 (state 1, position 2) takes its value from row 2.
        /// </summary>
        private void CopyPreviousStateValueForINHKeyword()
        {
            // This counter stops growing once the state-0 rows are passed, because
            // _f6tSourceDataList holds state 0 first. After that it serves as the fixed stride
            // back to the matching first-state row.
            int iFirstStateRows = 0;
            for (int ixSetVal = 0; ixSetVal < _f6tSourceDataList.Count; ixSetVal++)
            {
                if (_f6tSourceDataList[ixSetVal].StateNo == 0)
                {
                    iFirstStateRows++;
                }
                if (_f6tSourceDataList[ixSetVal].StateNo != 0)
                {
                    // -999999 is the inherit marker. Amplitude, phase angle and frequency are each
                    // inherited on their own, so a row may inherit one field and keep the others.
                    if (_f6tSourceDataList[ixSetVal].Amplitude == -999999d)
                    {
                        // The copy reaches back one state-0 row count. With 4 rows per state, row
                        // 9 (state 2, position 1) takes its value from row 5 (state 1), which is
                        // filled first if it also carried the marker.
                        _f6tSourceDataList[ixSetVal].Amplitude = _f6tSourceDataList[ixSetVal - iFirstStateRows].Amplitude;
                    }
                    if (_f6tSourceDataList[ixSetVal].PhaseAngle == -999999d)
                    {
                        _f6tSourceDataList[ixSetVal].PhaseAngle = _f6tSourceDataList[ixSetVal - iFirstStateRows].PhaseAngle;
                    }
                    if (_f6tSourceDataList[ixSetVal].Frequency == -999999d)
                    {
                        _f6tSourceDataList[ixSetVal].Frequency = _f6tSourceDataList[ixSetVal - iFirstStateRows].Frequency;
                    }
                }
            }
        }

        /// <summary>
        /// For SV sources shown in primary, rated-value formulas are multiplied by the VT or CT
        /// ratio.
        /// </summary>
        private void ConvertFromulaForSVSources()
        {
            // Applies only when values are shown in primary and only to SV rows. For example, a
            // current formula "RatedCurrent*2" with a CTR of 400 becomes "RatedCurrent*2*400".
            for (int iSourceNo = 0; iSourceNo < _f6tSourceDataList.Count; iSourceNo++)
            {
                if (TestDefinition.DisplyValuesInPrimary && _f6tSourceDataList[iSourceNo].SourceIndex > 11)
                {
                    if (_f6tSourceDataList[iSourceNo].SourceName.Substring(0, 1) == "V")
                    {
                        if (_f6tSourceDataList[iSourceNo].AmplFormula.Contains("RatedLNVoltage") || _f6tSourceDataList[iSourceNo].AmplFormula.Contains("RatedLLVoltage"))
                        {
                            _f6tSourceDataList[iSourceNo].AmplFormula = _f6tSourceDataList[iSourceNo].AmplFormula + "*" + TestDefinition.VTR;
                        }
                    }
                    else if (_f6tSourceDataList[iSourceNo].SourceName.Substring(0, 1) == "I")
                    {
                        if (_f6tSourceDataList[iSourceNo].AmplFormula.Contains("RatedCurrent"))
                        {
                            _f6tSourceDataList[iSourceNo].AmplFormula = _f6tSourceDataList[iSourceNo].AmplFormula + "*" + TestDefinition.CTR;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Writes the run for the current definition first, and then one run for each test
        /// definition reloaded from the database.
        /// </summary>
        private void WriteProtectionSuiteResult()
        {
            WriteResultToPS();
            WritePSResultOfWithOutDefaultTestDefinition();
        }

        /// <summary>
        /// Adds a single test point holding one timer result for each measurement row.
        /// </summary>
        protected void WriteF6SSimulResult(F6Model.TestRun psTestRun)
        {
            // Every measurement row becomes a timer result inside one shared test point.
            F6Model.TestPointResult testPointResult = new F6Model.TestPointResult();
            testPointResult.NoPrimaryResult(false);
            F6Model.ResultInfoTimer rit = null;
            // All rows are converted with the single time unit of the configuration.
            EDisplayUnitsTime timeUnitTemp = F6tHelper.GetTimeUnitInEnum(F6tSsimulConfigData.TimeUnit);
            int iTimerIndex = 0;
            foreach (F6tSsimulResultData timerData in F6tResultDataList)
            {
                // The expected value is built from the row's numbers, formulas and operate flag
                // with the definition's error type.
                F6Model.ExpectedValue expValue = F6tHelper.GetExpectedValue(timerData.Expected, timerData.PlusTolerance, timerData.MinusTolerance, TestDefinition.ErrorType, 
                    true, timerData.ResultExpected, timeUnitTemp, _baseFrequency, timerData.ExpectedFormula, timerData.PlusToleranceFormula, timerData.MinusToleranceFormula);
                rit = new F6Model.ResultInfoTimer();
                F6Model.PSTimerBase timer = new F6Model.PSStateSimulTimer();
                timer.Expected = expValue;
                timer.Label = timerData.TimerName;

                // Actual and error values are converted according to the row's result operation,
                // in the configuration's time unit.
                double timerActual = F6tHelper.GetActualValue(timerData.ResultOperation,timerData.Actual, timeUnitTemp, _baseFrequency);
                double timerError = F6tHelper.GetErrorValue(timerData.ResultOperation,timerData.Error, TestDefinition.ErrorType, timeUnitTemp, _baseFrequency);
                rit.PassFail = F6tHelper.GetEvalValue(timerData.Eval);
                // The timer result links the operation, the converted actual time and a timer that
                // holds the expected value and label.
                rit.SetTimer(timerData.ResultOperation, timerActual, timer);
                rit.Stop = timerData.Stop;
                rit.Label = timerData.TriggerName;
                iTimerIndex++;
                testPointResult.TimerResults.Add(rit);
            }
            psTestRun.TestPointResults.Add(testPointResult);
        }

        /// <summary>
        /// True when any result has a status above 1. Results are written only in that case.
        /// </summary>
        private bool GetTestStatus()
        {
            // An empty measurement list gives false, so no run is written.
            bool bTestStatus = false;
            for (int ix = 0; ix < _f6tResultDataList.Count; ix++)
            {
                if (_f6tResultDataList[ix].TestStatus > 1)
                {
                    bTestStatus = true;
                    break;
                }
            }
            return bTestStatus;
        }

        private void WriteResultToPS()
        {
            // Without a qualifying status, nothing is written and the definition is skipped.
            if (GetTestStatus())
            {
                F6Model.TestRun testRun = null;
                testRun = new F6Model.TestRun();
                testRun.ToleranceType = TestDefinition.ErrorType;
                F6tHelper.WriteIntrumentInfo(testRun, TestDefinition);
                WriteF6SSimulResult(testRun);
                // Test conditions are added to the run from the database, for state 0.
                ConvertF6tResultTestCondition(testRun, 0, DbConnection);
                if (testRun.TestPointResults.Count > 0)
                {
                    (ProtectionSuiteTestBase as F6Model.HistorizedTestBase).AddNewTestRun(testRun);
                }
            }
        }

        /// <summary>
        /// Writes one test run per test definition of the test, reloading measurements for each
        /// one. The current definition is restored afterwards, and the measurement list is left
        /// holding the last definition's rows.
        /// </summary>
        private void WritePSResultOfWithOutDefaultTestDefinition()
        {
            // Reloads the definitions of the test and then makes each one current in turn, so that
            // reading and writing follow the definition in use.
            ReadTestDefsFromDb(TestData.TestId,DbConnection);
            _tempTestDefinition = TestDefinition;
            for (int ix = 0; ix < TestDefininationDataList.Count; ix++)
            {
                TestDefinition = TestDefininationDataList[ix];
                // Measurements are cleared before each reload, so each run holds only its own
                // definition's rows.
                _f6tResultDataList.Clear();
                ReadF6tMeasurementDataFromDb(DbConnection, IsF6TesTVer4);
                WriteResultToPS();
            }
            // The current definition is put back, but the measurement list still holds the last
            // definition's rows.
            TestDefinition = _tempTestDefinition;
        }
        #endregion Private methods
    }
}
