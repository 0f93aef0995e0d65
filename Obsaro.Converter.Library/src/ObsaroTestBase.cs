/*
 * Converts one legacy test record, from either the TesT schema or the F6T schema, into a
 * protection-suite test object. ConvertData drives the main sequence: it reads notebook,
 * logic-output and worksheet data from the database or from exported XML, lets the subclass build
 * the target test through WriteProtectionSuiteTest, and then copies notes onto that test. Result
 * readers fill a shared list of DbResultData with summary, state, source, transition and logic-out
 * data, and WriteTestResult hands that list to a result converter chosen by macro type.
 * PostConversionTasks runs once the test object exists. It inserts missing sources, builds the
 * instrument configuration, removes padding sources and renames logic input and output channels
 * from source pin positions. Helper methods turn legacy amplitude, phase, frequency and trigger
 * strings into action types and enums.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;
using Obsaro.Util;
using LocSR = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Represents a Generic ObsaroTest. This is the base class for all Obsaro Test implementations
    /// </summary>
    public abstract class ObsaroTestBase : ConverterBase
    {
        #region Private Members

        /// <summary>
        /// Kept so that ConvertF6tResultTestCondition can pass the same database kind to the test
        /// objects it creates. The branching in this class reads the inherited m_eLegacyDb instead.
        /// </summary>
        private ELegacyDb _eLegacyDb;
        /// <summary>
        /// Source record for the conversion, exposed as Test. Queries substitute its TestId, and
        /// the notebook and result readers read its XML when the data was exported.
        /// </summary>
        private TestData _testData;
        /// <summary>
        /// Filled only on the TesT path, by ReadNotebookFromDb or ReadNotebookFromXml. It stays
        /// null when no notebook row or element exists, and WriteNotebook then copies no notes.
        /// </summary>
        private NotebookData _notebookData;
        private F6tTestDefinitionData _testDefData;
        /// <summary>
        /// Filled only on the F6T path, and only when a test definition exists. WriteNotebook
        /// returns early on the F6T path while this is null.
        /// </summary>
        private F6tNotebookData _f6tNotebookData;
        /// <summary>
        /// Target test object. WriteTestResult, WriteNotebook and PostConversionTasks all return
        /// early or do nothing while it is null, so it has to be assigned before they can have any
        /// effect.
        /// </summary>
        private ProtectionSuiteTestBase _protectionSuiteTestBase;
        private Relay _protectionSuiteRelay;
        private SettingsData _settingsData;
        private ProtectionSuiteTestPlan _parentPlan;
        /// <summary>
        /// Schema version of the source database. It selects the column lists in the result and
        /// individual-result queries. ConvertData also compares it with the F6T 4.0 constant to
        /// decide whether worksheets are read.
        /// </summary>
        protected int _dbVersion;
        /// <summary>
        /// Used as the frequency when a legacy frequency string is empty. It is also passed on to
        /// result converters and to the test objects created for test conditions.
        /// </summary>
        protected double _baseFrequency;
        private string _transientPath = String.Empty;
        /// <summary>
        /// Gains one entry per test result. InitializeResult and ReadTestResultItemsFromXml append
        /// entries, the summary readers fill them in, and WriteTestResult passes the whole list to
        /// the result converter. Nothing in this class clears it, so reading results twice appends
        /// a second copy.
        /// </summary>
        private List<DbResultData> _dbResultData = new List<DbResultData>();
        private List<F6tWorksheetData> _f6WorksheetData = new List<F6tWorksheetData>();
        /// <summary>
        /// Collects conversion messages such as invalid source names. GetMessage turns them into an
        /// XML element, but only when the list is not empty.
        /// </summary>
        private List<ConversionMessageData> _conversionMessages = new List<ConversionMessageData>();
        private List<F6tTestDefinitionData> _testDefinitionsDataList = new List<F6tTestDefinitionData>();
        private ETestOrWorksheetType _enumTestOrWorksheetType = ETestOrWorksheetType.None;
        private ETestConditionType _enumTestConditionType = ETestConditionType.None;
        private bool _bIsWsAutoApply = false;
        private bool _bDoWriteTest;
        /// <summary>
        /// Starts true and is recomputed from _dbVersion at the start of ConvertData. Code that
        /// runs before ConvertData, such as ReadTestDefsFromDb, sees the default value.
        /// </summary>
        private bool m_bIsF6TesTVer4 = true;
        private bool _hasTestConditions;
        /// <summary>
        /// Passed to WriteProtectionSuiteResult in WriteTestResult. In this class it is only
        /// cleared, in the constructor.
        /// </summary>
        protected List<string> TestConditionsExpectedValues = new List<string>();

        public System.Collections.Hashtable srcParallel = new System.Collections.Hashtable();
        #endregion

        #region Abstract methods

        /// <summary>
        /// writes the protection suite test
        /// </summary>
        protected abstract void WriteProtectionSuiteTest();

        #endregion

        #region Public Properties

        public RelayAttributes RelayAttributes
        {
            get; set;
        }

        /// <summary>
        /// returns result data list
        /// </summary>
        protected List<DbResultData> DbResultDataList { get { return _dbResultData; } }

        /// <summary>
        /// gets/sets if test is F6 TesT Worksheet
        /// </summary>
        protected bool IsWsAutoApply
        {
            get { return _bIsWsAutoApply; }
            set { _bIsWsAutoApply = value; }
        }

        /// <summary>
        /// gets/sets if test performing all operation or just result conversion
        /// </summary>
        protected bool DoWriteTest
        {
            get { return _bDoWriteTest; }
            set { _bDoWriteTest = value; }
        }

        /// <summary>
        /// gets TestData object
        /// </summary>
        public TestData Test
        {
            get { return _testData; }
        }

        /// <summary>
        /// gets NotebookData object
        /// </summary>
        public NotebookData NotebookData
        {
            get { return _notebookData; }
        }

        /// <summary>
        /// gets/sets ProtectionViewRelay
        /// </summary>
        public Relay ProtectionSuiteRelay
        {
            get { return _protectionSuiteRelay; }
            set { _protectionSuiteRelay = value; }
        }

        /// <summary>
        /// gets/sets Transient Path
        /// </summary>
        public string TransientPath
        {
            get { return _transientPath; }
            set { _transientPath = value; }
        }

        /// <summary>
        /// gets/sets settings of a relay (from .fts file)
        /// </summary>
        public SettingsData RelaySettingsData
        {
            get { return _settingsData; }
            set { _settingsData = value; }
        }

        /// <summary>
        /// gets/sets enum for test or worksheet type
        /// </summary>
        public ETestOrWorksheetType EnumTestOrWorksheetType
        {
            get { return _enumTestOrWorksheetType; }
            set { _enumTestOrWorksheetType = value; }
        }

        /// <summary>
        /// gets/sets enum for test condition type
        /// </summary>
        public ETestConditionType EnumTestConditionType
        {
            get { return _enumTestConditionType; }
            set { _enumTestConditionType = value; }
        }

        /// <summary>
        /// get/sets PS Test
        /// </summary>
        public ProtectionSuiteTestBase ProtectionSuiteTestBase
        {
            get { return _protectionSuiteTestBase; }
            set { _protectionSuiteTestBase = value; }
        }

        /// <summary>
        /// get/sets Parent Plan
        /// </summary>
        public ProtectionSuiteTestPlan ParentPlan
        {
            get { return _parentPlan; }
            set { _parentPlan = value; }
        }
        
        /// <summary>
        /// gets/sets F6T Test Definitoion Data
        /// </summary>
        public F6tTestDefinitionData TestDefinition
        {
            get { return _testDefData; }
            set { _testDefData = value; }
        }

        /// <summary>
        /// gets/sets F6T Logic Out Data
        /// </summary>
        public F6tLogicOutputData F6tLODataList { get; set; }

        /// <summary>
        /// gets/sets F6T Used SV Set Data
        /// </summary>
        public List<F6tUsedSVSetData> F6tUsedSVSetDataList { get; set; }

        /// <summary>
        /// gets/sets if test conditions
        /// </summary>
        public bool HasTestConditions
        {
            get { return _hasTestConditions; }
            set { _hasTestConditions = value; }
        }

        /// <summary>
        /// returns if f6T test definition exists
        /// </summary>
        public bool HasTestDefinition
        {
            // The F6T branches of ReadFromDbOrXml and BuildF6tSourceConfiguration do nothing while
            // this is false. The F6T notebook and logic-output readers dereference TestDefinition,
            // so they rely on that check.
            get { return _testDefData != null; }
        }

        /// <summary>
        /// gets/sets F6T Worksheet Data
        /// </summary>
        public List<F6tWorksheetData> F6tWorksheetDataList
        {
            get { return _f6WorksheetData; }
            set 
            { 
                // The setter copies into the existing list instead of replacing it, so a reference
                // taken earlier from the getter keeps seeing the current contents. Assigning the
                // list's own instance empties it, because Clear runs before AddRange. A null value
                // makes AddRange throw ArgumentNullException.
                _f6WorksheetData.Clear();
                _f6WorksheetData.AddRange(value);
            }
        }

        /// <summary>
        /// gets/sets conversion messages
        /// </summary>
        protected List<ConversionMessageData> Messages
        {
            get { return _conversionMessages; }
            set
            {
                // Same copy-into-existing semantics as F6tWorksheetDataList: the list object never
                // changes. Passing the same instance back empties it.
                _conversionMessages.Clear();
                _conversionMessages.AddRange(value);
            }
        }

        /// <summary>
        /// gets/sets F6T test definitions list
        /// </summary>
        protected List<F6tTestDefinitionData> TestDefininationDataList
        {
            get { return _testDefinitionsDataList; }
            // Unlike Messages and F6tWorksheetDataList, this setter replaces the list reference.
            // ReadTestDefsFromDb appends to whichever list is current at the time it runs.
            set { _testDefinitionsDataList = value; }
        }
        
        #endregion

        #region Virtual methods

        /// <summary>
        /// Converts the historical data.
        /// </summary>
        /// <param name="dbResultData">The database result data.</param>
        /// <param name="odbcDb">The odbc database.</param>
        public virtual void ConvertHistoricalData(DbResultData dbResultData, OdbcDb odbcDb)
        {
        }

        /// <summary>
        /// fills the test xml element
        /// </summary>
        /// <param name="oXML">xml element</param>
        /// <param name="bIsResult">if is result</param>
        protected virtual void FillDetail(XmlElement oXML, bool bIsResult)
        {
        }

        /// <summary>
        /// Sets the source details.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="sourceName">Name of the source.</param>
        protected virtual void SetSourceDetails(int index, string sourceName)
        {
        }

        /// <summary>
        /// Converts the historical data. Used by F6T Test Definitions
        /// </summary>
        public virtual void ConvertHistoricalData()
        {
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ObsaroTestBase"/> class.
        /// </summary>
        /// <param name="testData">The test data.</param>
        /// <param name="dbVersion">The database version.</param>
        /// <param name="baseFreq">The base freq.</param>
        /// <param name="eLegacyDb">The e legacy database.</param>
        public ObsaroTestBase(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
        {
            // Only stores the inputs; nothing is read here, so ConvertData or
            // ConvertHistoricalData must run before any legacy data is available. The legacy
            // database kind is both kept in _eLegacyDb and handed to the inherited
            // SetLegacyDBType.
            _testData = testData;
            _dbVersion = dbVersion;
            _baseFrequency = baseFreq;
            _eLegacyDb = eLegacyDb;
            SetLegacyDBType(eLegacyDb);

            // Each instance starts with no test conditions and an empty expected-value list.
            // WriteTestResult later passes that list to the result converter.
            HasTestConditions = false;
            TestConditionsExpectedValues.Clear();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Reads the notebook from database or xml in the case of exported data. 
        /// </summary>
        /// <param name="odbcDb">odbc db</param>
        protected virtual void ReadFromDbOrXml(OdbcDb odbcDb)
        {
            // Chooses the source by database kind and, for TesT, by whether Test carries exported
            // XML. Only one of the two TesT readers runs, so _notebookData comes from exactly one
            // place.
            if (m_eLegacyDb == ELegacyDb.TesT)
            {
                //--Testdata read from db
                if (Test.XML == null)
                {
                    // Test.XML being null means the test came straight from the database, so the
                    // notebook is read by TestId.
                    ReadNotebookFromDb(odbcDb);
                }
                else
                {
                    //-- Testdata read from XML
                    ReadNotebookFromXml();
                }
            }
            else
            {
                //F6T
                if (!HasTestDefinition)
                    return;

                // The F6T readers run in a fixed order: notebook, logic outputs, then worksheets.
                // All of them key on TestDefinition.TestDefinitionId, which is why the
                // HasTestDefinition check above is required.
                ReadF6tNotebookFromDb(odbcDb);
                ReadF6tLogicOutputFromDb(odbcDb);
                // Worksheets are read only for schema 4.0 and later. ConvertData sets
                // m_bIsF6TesTVer4 before calling this method, so the check sees the current
                // database's version.
                if (m_bIsF6TesTVer4 )
                    ReadF6tWorksheetFromDb(odbcDb);
            }
        }

        /// <summary>
        /// initializes test from testresultsummary
        /// </summary>
        /// <param name="dbResultData">db result data</param>
        protected virtual void InitializeTestFromSummary(DbResultData dbResultData)
        {
            // Overwrites Test's id and execution settings with the values stored for one result,
            // copying zero crossing, battery voltage, sense timing, clock drivers, exec type,
            // sense and jumpers. dbResultData, its ResultData and its TestDataSummary must all be
            // non-null.
            Test.TestId = dbResultData.ResultData.TestId;
            Test.ZeroCrossing = dbResultData.TestDataSummary.ZeroCrossing;
            Test.BatteryVoltage = dbResultData.TestDataSummary.BatteryVoltage;
            Test.SenseDelay = dbResultData.TestDataSummary.SenseDelay;
            Test.SenseDuration = dbResultData.TestDataSummary.SenseDuration;
            Test.AlternateSourceName = dbResultData.TestDataSummary.AlternateSourceName;
            Test.AlternateClockDriver = dbResultData.TestDataSummary.AlternateClockDriver;
            Test.MainClockDriver = dbResultData.TestDataSummary.MainClockDriver;
            Test.ExecType = dbResultData.TestDataSummary.ExecType;
            Test.Sense = dbResultData.TestDataSummary.Sense;
            Test.Jumpers = dbResultData.TestDataSummary.Jumpers;
        }

        /// <summary>
        /// reads NOTEBOOK from ProtesT database.
        /// </summary>
        /// <param name="odbcDb">odbcDb</param>
        private void ReadNotebookFromDb(OdbcDb odbcDb)
        {
            //Get the length of Originator_notes and user_notes
            DataSet ds = null;
            try
            {
                // Only the lengths of the two note columns are queried here. NotebookData receives
                // that row together with odbcDb and the schema version, and builds the notes from
                // them.
                string sqlLength = ConverterHelper.BuildFormattedString("select length(Originator_notes) as Originator_notes_length, length(user_notes) as user_notes_length from ProTest.Notebook where Test_Id = {0}", Test.TestId);
                ds = odbcDb.ExecuteDataSet(sqlLength);
            }
            catch (ObsaroException ex) { throw ex; }

            //-- If there are records
            if (ds != null)
            {
                // Only the first table and its first row are used. If there is no row,
                // _notebookData keeps whatever it held before.
                DataTable dt = ds.Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    _notebookData = new NotebookData(dt.Rows[0], Test.TestId, odbcDb, _dbVersion, ENotebookLevel.Test);
                }
            }
        }

        /// <summary>
        /// reads NOTEBOOK from xml.
        /// </summary>
        private void ReadNotebookFromXml()
        {
            // Looks up the notebook element under the test's XML through the inherited
            // GetSingleElement with false as its third argument. A null result leaves
            // _notebookData unchanged.
            XmlElement oXMLNode = GetSingleElement(this.Test.XML, "notebook", false);
            if (oXMLNode != null)
            {
                _notebookData = new NotebookData(oXMLNode, ENotebookLevel.Test);
            }
        }

        /// <summary>
        /// reads TESTRESULTSUMMARY from ProtesT database.
        /// </summary>
        /// <param name="odbcDb">odbc db</param>
        protected void ReadTestResultItemsFromDb(OdbcDb odbcDb)
        {
            DataSet dsTestResultSummary = null;
            try
            {
                string sql = string.Empty;
                // The column list depends on the schema version. Schema 37 selects NULL in place
                // of Gps_Time_Stamp. Versions 38 to 42 include it, and both of those lists pad the
                // remaining columns with NULLs so the result keeps the same column count and
                // order. Versions 43 and above select every column.
                if (_dbVersion == PtDbConstants.DB_SCHEMA_VERSION_37)
                {
                    sql = "select Test_Result_Id, Test_Id, Order_Number, User_Name, Result, Comments, Time_Stamp, " +
                        "NULL, Latest, Outdated, NULL, NULL, NULL, NULL, NULL, NULL, Latest_Time " +
                        "from ProTesT.Test_Result_Summary where Test_Id = {0} order by order_number";
                }
                else if (_dbVersion > PtDbConstants.DB_SCHEMA_VERSION_37 && _dbVersion < PtDbConstants.DB_SCHEMA_VERSION_43)
                {
                    sql = "select Test_Result_Id, Test_Id, Order_Number, User_Name, Result, Comments, Time_Stamp, " +
                        "Gps_Time_Stamp, Latest, Outdated, NULL, NULL, NULL, NULL, NULL, NULL, Latest_Time " +
                        "from ProTesT.Test_Result_Summary where Test_Id = {0} order by order_number";
                }
                else if (_dbVersion >= PtDbConstants.DB_SCHEMA_VERSION_43)
                {
                    // From schema 43 on, the table's own column layout is taken as is.
                    sql = "select * from ProTesT.Test_Result_Summary where Test_Id = {0} order by order_number";
                }

                // The query template contains a single {0} placeholder, which receives
                // Test.TestId.
                string replacedSql = ConverterHelper.BuildFormattedString(sql, Test.TestId);
                dsTestResultSummary = odbcDb.ExecuteDataSet(replacedSql);
            }
            catch (ObsaroException ex) { throw ex; }

            //-- If there are records
            if (dsTestResultSummary != null)
            {
                DataTable dtTestResultSummary = dsTestResultSummary.Tables[0];
                if (dtTestResultSummary != null)
                {
                    TestResultData testResult = null;
                    // The order number is counted here rather than read from the row. It restarts
                    // at 1 on every call and follows the query's order_number sort; for example,
                    // three rows get 1, 2 and 3.
                    int iOrderNumber = 0;
                    foreach (DataRow drRow in dtTestResultSummary.Rows)
                    {
                        // Each row becomes a TestResultData stamped with the test's TimeStamp.
                        // InitializeResult then loads that result's individual results and appends
                        // the pair to _dbResultData.
                        testResult = new TestResultData(drRow,_testData.TimeStamp ,++iOrderNumber);
                        //-Read Individual_Test_Results by querying the DB for Test_Result_IDs,in descending order of time stamps
                        //the TestResult-Summary table WILL NOT have an 'Individual_Test_Result_Id' column, so use alot less params
                        InitializeResult(testResult, odbcDb);
                    }
                }
            }
        }

        /// <summary>
        /// reads TESTRESULTSUMMARY from xml.
        /// </summary>
        protected void ReadTestResultItemsFromXml()
        {
            // GetElementsByTagName searches all descendants of the test XML, so every
            // testResultSummary element is found at any depth. Each one becomes one DbResultData
            // entry, in document order.
            foreach (XmlElement oNode in this.Test.XML.GetElementsByTagName("testResultSummary"))
            {
                TestResultData testResult = new TestResultData(oNode);
                DbResultData dbResultData = new DbResultData();
                dbResultData.ResultData = testResult;

                // This search also covers all descendants of the summary element, so any nested
                // individualTestResult elements are collected into this result.
                foreach (object oIStsNode in oNode.GetElementsByTagName("individualTestResult"))
                {
                    IndividualResultData individualResult = new IndividualResultData((XmlElement)oIStsNode);
                    dbResultData.IndividualResults.Add(individualResult);
                }
                // The summary element is kept on the entry so that the macro, prefault, source and
                // state XML readers can search within it later.
                dbResultData.XML = oNode;
                _dbResultData.Add(dbResultData);
            }
        }

        /// <summary>
        /// initializes individual result
        /// </summary>
        /// <param name="resData"></param>
        /// <param name="odbcDb"></param>
        protected void InitializeResult(TestResultData resData, OdbcDb odbcDb)
        {
            // Builds one DbResultData for an already-read result and always appends it to
            // _dbResultData at the end, even when the result has no individual rows.
            DbResultData dbResultData = new DbResultData();
            dbResultData.ResultData = resData;

            DataSet dsIndividualTestResult = null;
            string replacedSql = string.Empty;
            string sql = string.Empty;
            // Only schema 44 selects every column. Every other version, including those above 44,
            // uses the explicit list, which ends with a NULL placeholder column.
            if (_dbVersion != PtDbConstants.DB_SCHEMA_VERSION_44)
            {
                sql = "select Individual_Test_Result_Id, Test_Result_Id, Order_Number, Label, " +
                "Evaluation, Value_1, Value_2, Value_3, Value_4, Value_5, Expected_Value, " +
                "Expected_Value_Units, Plus_Tolerance, Minus_Tolerance, Tolerance_Units, " +
                "Op_NoOp, NULL from ProTesT.Individual_Test_Result where Test_Result_Id = {0} order by order_number";
            }
            else
            {
                sql = "select * from ProTesT.Individual_Test_Result where Test_Result_Id = {0} order by order_number";
            }

            // Individual results are fetched by the result's TestResultId and kept in order_number
            // order.
            replacedSql = ConverterHelper.BuildFormattedString(sql, dbResultData.ResultData.TestResultId);
            dsIndividualTestResult = odbcDb.ExecuteDataSet(replacedSql);

            if (dsIndividualTestResult != null)
            {
                DataTable dtIndividualTestResult = dsIndividualTestResult.Tables[0];
                if (dtIndividualTestResult != null)
                {
                    IndividualResultData individualResultData = null;
                    foreach (DataRow drRow in dtIndividualTestResult.Rows)
                    {
                        individualResultData = new IndividualResultData(drRow);
                        if (individualResultData != null)
                            dbResultData.IndividualResults.Add(individualResultData);
                    }
                }
            }

            _dbResultData.Add(dbResultData);
        }

        /// <summary>
        /// reads MACRO SUMMARY from ProtesT database
        /// </summary>
        /// <param name="dbResultData">dbResultData</param>
        /// <param name="odbcDb">odbcDb</param>
        protected void ReadMacroSummary(DbResultData dbResultData, OdbcDb odbcDb)
        {
            SummaryMacroData summaryMacroData = null;
            DataSet dsMacroSummary = null;
            // Only the length of Action_Conditions is queried, together with the result id.
            // SummaryMacroData receives that row, the result id and odbcDb.
            string sql = ConverterHelper.BuildFormattedString("select Test_Result_Id, Length(Action_Conditions) as " +
                "Action_Conditions_Length from ProTesT.Macro_Summary where Test_Result_Id = {0}", dbResultData.ResultData.TestResultId);

            dsMacroSummary = odbcDb.ExecuteDataSet(sql);
            if (dsMacroSummary != null)
            {
                DataTable dtMacroSummary = dsMacroSummary.Tables[0];
                // With no row, MacroDataSummary keeps its previous value. Only the first row is
                // used.
                if (dtMacroSummary != null && dtMacroSummary.Rows.Count > 0)
                {
                    //-- This query returns only one record with two columns
                    summaryMacroData = new SummaryMacroData(dtMacroSummary.Rows[0], dbResultData.ResultData.TestResultId, odbcDb);
                    if (summaryMacroData != null)
                    {
                        dbResultData.MacroDataSummary = summaryMacroData;
                    }
                }
            }
        }

        /// <summary>
        /// reads MACRO SUMMARY from xml.
        /// </summary>
        /// <param name="dbResultData">dbResultData</param>
        protected void ReadMacroSummaryFromXml(DbResultData dbResultData)
        {
            // Searches the result's stored XML element, so ReadTestResultItemsFromXml must have
            // set dbResultData.XML first.
            XmlElement oMacroNode = GetSingleElement(dbResultData.XML, "macroSummary", false);
            if (oMacroNode != null)
            {
                dbResultData.MacroDataSummary = new SummaryMacroData(oMacroNode);
            }
        }

        /// <summary>
        /// reads PREFAULT SUMMARY from ProtesT database
        /// </summary>
        /// <param name="dbResultData">dbResultData</param>
        /// <param name="odbcDb">odbcDb</param>
        protected void ReadPrefaultSummary(DbResultData dbResultData, OdbcDb odbcDb)
        {
            SummaryPrefaultData preFaultSummaryData = null;
            // Every column of the prefault row for this result is read. Only the first row is
            // used, and MacroDataSummary-style, the property is left untouched when no row exists.
            string sql = ConverterHelper.BuildFormattedString("select * from protest.Prefault_Summary where Test_Result_Id = {0}", dbResultData.ResultData.TestResultId);
            DataSet dsPreFaultSummary = odbcDb.ExecuteDataSet(sql);
            if (dsPreFaultSummary != null)
            {
                DataTable dtPreFaultSummary = dsPreFaultSummary.Tables[0];
                if (dtPreFaultSummary != null && dtPreFaultSummary.Rows.Count > 0)
                {
                    preFaultSummaryData = new SummaryPrefaultData(dtPreFaultSummary.Rows[0]);
                    if (preFaultSummaryData != null)
                    {
                        dbResultData.PrefaultDataSummary = preFaultSummaryData;
                    }
                }
            }
        }

        /// <summary>
        /// reads PREFAULT SUMMARY from xml.
        /// </summary>
        /// <param name="dbResultData">dbResultData</param>
        protected void ReadPrefaultSummaryFromXml(DbResultData dbResultData)
        {
            XmlElement oPrefaultNode = this.GetSingleElement(dbResultData.XML, "prefaultSummary", false);
            if (oPrefaultNode != null)
            {
                dbResultData.PrefaultDataSummary = new SummaryPrefaultData(oPrefaultNode);
            }
        }

        /// <summary>
        /// reads SOURCE SUMMARY from ProtesT database
        /// </summary>
        /// <param name="dbResultData">dbResultData</param>
        /// <param name="odbcDb">odbcDb</param>
        protected void ReadSourceSummary(DbResultData dbResultData, OdbcDb odbcDb)
        {
            SummarySourceData sourceSummaryData = null;
            string sql = string.Empty;
            DataSet dsSourceSummary = null;

            // All source rows of the result are read, sorted by Order_Number, and appended to
            // SourceSummaryDataList in that order. Existing entries are kept.
            sql = ConverterHelper.BuildFormattedString("select * from ProTesT.Source_Summary where test_result_id = {0} order by Order_Number",
                dbResultData.ResultData.TestResultId);
            dsSourceSummary = odbcDb.ExecuteDataSet(sql);

            if (dsSourceSummary != null)
            {
                DataTable dtSourceSummary = dsSourceSummary.Tables[0];
                if (dtSourceSummary != null)
                {
                    foreach (DataRow drRow in dtSourceSummary.Rows)
                    {
                        sourceSummaryData = new SummarySourceData(drRow);
                        if (sourceSummaryData != null)
                        {
                            dbResultData.SourceSummaryDataList.Add(sourceSummaryData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// reads SOURCE SUMMARY from xml.
        /// </summary>
        /// <param name="dbResultData">dbResultData</param>
        protected void ReadSourceSummaryFromXml(DbResultData dbResultData)
        {
            // Descendant search within the stored result element. Entries are appended in document
            // order.
            foreach (XmlElement oNode in dbResultData.XML.GetElementsByTagName("sourceSummary"))
            {
                dbResultData.SourceSummaryDataList.Add(new SummarySourceData(oNode));
            }
        }

        /// <summary>
        /// reads STATE INFO from protest db
        /// </summary>
        /// <param name="dbResultData">db result data</param>
        /// <param name="odbcDb">odbc db</param>
        public void ReadStateSummary(DbResultData dbResultData, OdbcDb odbcDb)
        {
            SummaryStateData stateDataSummary = null;
            DataSet dsStateSummary = null;
            // Selects the state id and the length of Filename for each state row. SummaryStateData
            // receives the row, the result id and odbcDb.
            string sql = ConverterHelper.BuildFormattedString("select Test_Result_Id, State_Id, Length(Filename) as Filename_Length from ProTest.State_Summary where test_result_id = {0}", dbResultData.ResultData.TestResultId, odbcDb);
            dsStateSummary = odbcDb.ExecuteDataSet(sql);

            if (dsStateSummary != null)
            {
                DataTable dtStateSummary = dsStateSummary.Tables[0];

                List<SummaryTimerData> timers = new List<SummaryTimerData>();
                if (dtStateSummary != null)
                {
                    foreach (DataRow drStateRow in dtStateSummary.Rows)
                    {
                        timers.Clear();
                        // Each state row becomes one SummaryStateData, which is then filled by
                        // three further queries before being added to the result.
                        stateDataSummary = new SummaryStateData(drStateRow, dbResultData.ResultData.TestResultId, odbcDb);
                        if (stateDataSummary != null)
                        {
                            // Each of these three queries filters on the state's own TestResultId
                            // and StateId, so the state object must expose both values before the
                            // calls. They fill the state's source-value, transition and logic-out
                            // lists.
                            ReadSourceValueSummary(stateDataSummary, odbcDb);
                            ReadTransitionSummary(stateDataSummary, odbcDb);
                            ReadLogicOutSummary(stateDataSummary, odbcDb);
                            dbResultData.StateSummaryDataList.Add(stateDataSummary);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// reads STATE INFO from xml
        /// </summary>
        public void ReadStateSummaryFromXml(DbResultData dbResultData)
        {
            // State data is read from "stateSummary" elements.
            foreach (XmlElement oNode in dbResultData.XML.GetElementsByTagName("stateSummary"))
            {
                // Each stateSummary element found under the stored result XML becomes one state.
                // Its child lists are filled by searching within that state element only.
                SummaryStateData stateData = new SummaryStateData(oNode);
                ReadSourceValueSummaryFromXml(stateData, oNode);
                ReadTransitionSummaryFromXml(stateData, oNode);
                ReadLogicOutSummaryFromXml(stateData, oNode);

                dbResultData.StateSummaryDataList.Add(stateData);
            }
        }

        /// <summary>
        /// reads TIMER INFO from protest db
        /// </summary>
        /// <param name="odbcDb">odbc db</param>
        /// <param name="sql">sql</param>
        /// <returns>timer summary items</returns>
        protected List<SummaryTimerData> ReadTimerSummary(OdbcDb odbcDb, string sql)
        {
            DataSet dsTimerSummary = null;
            List<SummaryTimerData> tDataSummaries = new List<SummaryTimerData>();
            // The caller supplies the complete SQL. Every returned row becomes one
            // SummaryTimerData, and an empty list is returned when the query yields nothing.
            dsTimerSummary = odbcDb.ExecuteDataSet(sql);

            if (dsTimerSummary != null)
            {
                DataTable dtTimerSummary = dsTimerSummary.Tables[0];
                if (dtTimerSummary != null)
                {
                    SummaryTimerData timerSummaryData = null;
                    foreach (DataRow drRow in dtTimerSummary.Rows)
                    {
                        timerSummaryData = new SummaryTimerData(drRow);
                        if (timerSummaryData != null)
                        {
                            tDataSummaries.Add(timerSummaryData);
                        }
                    }
                }
            }
            return tDataSummaries;
        }

        /// <summary>
        /// read SOURCE VALUE from protest db
        /// </summary>
        /// <param name="summaryStateData">summary state data</param>
        /// <param name="odbcDb">odbc db</param>
        protected void ReadSourceValueSummary(SummaryStateData summaryStateData, OdbcDb odbcDb)
        {
            DataSet dsSourceValueSummary = null;
            // Filters on both the result id and the state id. The list is sorted by source id
            // within the state.
            string sql = ConverterHelper.BuildFormattedString("select * from ProTesT.Source_Value_Summary where Test_Result_Id = {0} and State_Id = {1} order by state_id, source_Id", summaryStateData.TestResultId,
                summaryStateData.StateId);
            dsSourceValueSummary = odbcDb.ExecuteDataSet(sql);

            if (dsSourceValueSummary != null)
            {
                DataTable dtSourceValueSummary = dsSourceValueSummary.Tables[0];
                if (dtSourceValueSummary != null)
                {
                    SummarySourceValueData sourceValueSummaryData = null;
                    foreach (DataRow drRow in dtSourceValueSummary.Rows)
                    {
                        sourceValueSummaryData = new SummarySourceValueData(drRow);
                        if (sourceValueSummaryData != null)
                        {
                            // The value is stored through its base type SourceValueDataBase,
                            // because SourceValueList holds that base type.
                            summaryStateData.SourceValueList.Add((SourceValueDataBase)sourceValueSummaryData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// read source value info from xml
        /// </summary>
        /// <param name="summaryStateData"></param>
        /// <param name="oSourceNode"></param>
        protected void ReadSourceValueSummaryFromXml(SummaryStateData summaryStateData, XmlElement oSourceNode)
        {
            // Searches the descendants of the element passed in, which ReadStateSummaryFromXml
            // gives as the state element.
            foreach (XmlElement oNode in oSourceNode.GetElementsByTagName("sourceValueSummary"))
            {
                summaryStateData.SourceValueList.Add(new SummarySourceValueData(oNode));
            }
        }

        /// <summary>
        /// read TRANSITION info from protest db
        /// </summary>
        /// <param name="summaryStateData">summary state data</param>
        /// <param name="odbcDb">odbc db</param>
        protected void ReadTransitionSummary(SummaryStateData summaryStateData, OdbcDb odbcDb)
        {
            DataSet dsTransitionSummary = null;
            // Transitions of one state, sorted by order_number, appended through their base type
            // TransitionDataBase.
            string sql = ConverterHelper.BuildFormattedString("select * from ProTesT.Transition_Summary where Test_Result_Id = {0} and State_Id = {1} order by state_id, order_number",
                summaryStateData.TestResultId, summaryStateData.StateId);
            dsTransitionSummary = odbcDb.ExecuteDataSet(sql);

            if (dsTransitionSummary != null)
            {
                DataTable dtTransitionSummary = dsTransitionSummary.Tables[0];
                if (dtTransitionSummary != null)
                {
                    SummaryTransitionData transitionSummaryData = null;
                    foreach (DataRow drRow in dtTransitionSummary.Rows)
                    {
                        transitionSummaryData = new SummaryTransitionData(drRow);

                        if (transitionSummaryData != null)
                        {
                            summaryStateData.TransitionList.Add((TransitionDataBase)transitionSummaryData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// read transition info from xml
        /// </summary>
        /// <param name="summaryStateData">summay state data</param>
        /// <param name="oSourceNode">xml source tags</param>
        protected void ReadTransitionSummaryFromXml(SummaryStateData summaryStateData, XmlElement oSourceNode)
        {
            foreach (XmlElement oNode in oSourceNode.GetElementsByTagName("transitionSummary"))
            {
                summaryStateData.TransitionList.Add(new SummaryTransitionData(oNode));
            }
        }

        /// <summary>
        /// read LOGICOUT info from protest db
        /// </summary>
        /// <param name="summaryStateData"></param>
        /// <param name="odbcDb"></param>
        protected void ReadLogicOutSummary(SummaryStateData summaryStateData, OdbcDb odbcDb)
        {
            DataSet dsLogicSummary = null;
            // Logic outputs of one state, sorted by order_number, appended through their base type
            // LogicOutDataBase.
            string sql = ConverterHelper.BuildFormattedString("select * from ProTesT.Logic_Out_Summary where Test_Result_Id = {0} and State_Id = {1} order by State_Id, order_number",
                summaryStateData.TestResultId, summaryStateData.StateId);
            dsLogicSummary = odbcDb.ExecuteDataSet(sql);

            if (dsLogicSummary != null)
            {
                DataTable dtLogicSummary = dsLogicSummary.Tables[0];
                if (dtLogicSummary != null)
                {
                    SummaryLogicOutData logicOutSummaryData = null;
                    foreach (DataRow drRow in dtLogicSummary.Rows)
                    {
                        logicOutSummaryData = new SummaryLogicOutData(drRow);
                        if (logicOutSummaryData != null)
                        {
                            summaryStateData.LogicOutList.Add((LogicOutDataBase)logicOutSummaryData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// read logout info from xml
        /// </summary>
        /// <param name="summaryStateData">summary state data</param>
        /// <param name="oSourceNode">xml source tags</param>
        protected void ReadLogicOutSummaryFromXml(SummaryStateData summaryStateData, XmlElement oSourceNode)
        {
            // Descendant search within the given state element. Matches are appended in document
            // order.
            foreach (XmlElement oNode in oSourceNode.GetElementsByTagName("logicOutSummary"))
            {
                summaryStateData.LogicOutList.Add(new SummaryLogicOutData(oNode));
            }
        }

        /// <summary>
        /// Writes the test result.
        /// </summary>
        /// <param name="odbcDb">The database.</param>
        /// <param name="sTestUnits">Test unit.</param>
        protected virtual void WriteTestResult(OdbcDb odbcDb, string sTestUnits)
        {
            // No result is written while the target test is missing.
            if (ProtectionSuiteTestBase == null)
                return;

            ObsaroResultBase obsaroResult = null;
            // The macro type decides which converter interprets DbResultDataList. Matching is
            // exact and case-sensitive, so for example "ZPLBOI" yields a ZResult. Every converter
            // receives the same list, macro type, connection and legacy database kind.
            switch (Test.MacroType)
            {
                case "SSIMUL":
                case "TRANS":
                    obsaroResult = new SsimulResult(DbResultDataList, Test.MacroType,  odbcDb, m_eLegacyDb);
                    break;
                case "GONGOI":
                case "GONGOV":
                case "GONGOF":
                case "PHSFTI":
                case "PHSFTV":
                    obsaroResult = new BasicResult(DbResultDataList, Test.MacroType, odbcDb, m_eLegacyDb);
                    break;
                case "ZPXBOI":
                case "ZPXBOV":
                case "ZPLBOI":
                case "ZPLBOV":
                case "ZPLLRI":
                case "ZPLLRV":
                case "ZPLPRI":
                case "ZPLPRV":
                    obsaroResult = new ZResult(DbResultDataList, Test.MacroType, odbcDb, m_eLegacyDb);
                    break;
                case "INDPUI":
                case "INDPUV":
                    obsaroResult = new IndPuResult(DbResultDataList, Test.MacroType, odbcDb, m_eLegacyDb);
                    break;
                case "ASYNCH":
                case "TIMEI":
                case "TIMEV":
                case "TIMEF":
                case "TIMEPH":
                case "BSRHOV":
                case "BSRHOI":
                case "RCHBOI":
                case "RCHBOV":
                case "LRAMPI":
                case "LRAMPV":
                case "RCHLRI":
                case "RCHLRV":
                case "LRMPFS":
                case "PHROTI":
                case "PHROTV":
                case "PRAMPI":
                case "PRAMPV":
                case "RCHPRI":
                case "RCHPRV":
                case "LRAMPF":
                case "FRRMPT":
                case "FRDRMP":
                case "DRAMPI":
                case "DRAMPV":
                case "CREEPI":
                case "CREEPV":
                case "CREEPF":
                case "TOCPLT":
                case "TOVPLT":
                case "TFRPLT":
                case "TPHPLT":
                case "PLOTII":
                case "PLOTVV":
                   obsaroResult = new SimpleResult(DbResultDataList, Test.MacroType,  odbcDb, m_eLegacyDb);
                    break;
                case "MAXTAI":
                case "MAXTAV":
                    obsaroResult = new MaxtaResult(DbResultDataList, Test.MacroType, odbcDb, m_eLegacyDb);
                    break;
                case "CLOSEA":
                    obsaroResult = new CloseaResult(DbResultDataList, Test.MacroType, odbcDb, m_eLegacyDb);
                    break;
            }

            // A macro type not listed above leaves obsaroResult null, so no results are written
            // for it.
            if (obsaroResult != null)
            {
                // Test, schema version and base frequency are set on the converter before
                // WriteProtectionSuiteResult runs. The results are written into
                // _protectionSuiteTestBase in the given test units.
                obsaroResult.Test = Test;
                obsaroResult.DbVersion = _dbVersion;
                obsaroResult.BaseFrequency = _baseFrequency;
                obsaroResult.WriteProtectionSuiteResult(_protectionSuiteTestBase,  sTestUnits, TestConditionsExpectedValues);
            }
        }

        /// <summary>
        /// core method which subclasses will be used to implement the conversion process
        /// </summary>
        /// <param name="odbcDb">The database.</param>
        public virtual void ConvertData(OdbcDb odbcDb)
        {
            // Must be computed before ReadFromDbOrXml, whose F6T branch uses it to decide whether
            // worksheets are read.
            m_bIsF6TesTVer4 = (_dbVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_4_0);
            this.ReadFromDbOrXml(odbcDb);

            // FillDetail receives the test XML only for TesT databases, with false as its second
            // argument. For tests read from the database, Test.XML is null at this point.
            if (m_eLegacyDb == ELegacyDb.TesT)
                FillDetail(this.Test.XML, false);

            // The subclass builds the target test here. WriteNotebook comes after it because it
            // returns early while ProtectionSuiteTestBase is still null.
            this.WriteProtectionSuiteTest();
            this.WriteNotebook();
        }

        /// <summary>
        /// Sets the protection suite test data from legacy database.
        /// </summary>
        protected virtual void SetProtectionSuiteTestMacro()
        {
            // Copies name, comments, author and timestamps from the legacy test onto the target
            // test. It does nothing when there is no target test.
            if (ProtectionSuiteTestBase != null)
            {
                // A parent plan that is already set is kept. ParentPlan is only assigned when the
                // target has none.
                if (ProtectionSuiteTestBase.ParentPlan == null)
                {
                    ProtectionSuiteTestBase.ParentPlan = ParentPlan;
                }
                ProtectionSuiteTestBase.Label = Test.Name;
                ProtectionSuiteTestBase.Comments = Test.Comments;

                // Timestamps are converted to UTC. DateModified first takes LatestTime, and for
                // F6T databases it is then overwritten with LastTestPoint.
                ProtectionSuiteTestBase.ChangeInfo.DateCreated_utc = Obsaro.Util.DateHelper.ConvertToUtc(Test.TimeStamp);
                ProtectionSuiteTestBase.ChangeInfo.CreatedBy = Test.UserName;               
                ProtectionSuiteTestBase.ChangeInfo.DateModified_utc = Obsaro.Util.DateHelper.ConvertToUtc(Test.LatestTime);
                if (IsF6TesTDatabase)
                {
                    ProtectionSuiteTestBase.ChangeInfo.DateModified_utc = Obsaro.Util.DateHelper.ConvertToUtc(Test.LastTestPoint);
                    
                    // Any AutoRun value other than None counts as included in autorun, and any
                    // Enabled value other than False counts as enabled. The formulas are copied
                    // unchanged next to these values.
                    ProtectionSuiteTestBase.IncludeInAutorun.CurrentValue = Test.AutoRun == (int)EAutorunType.None ? false : true;
                    ProtectionSuiteTestBase.IncludeInAutorun.InvariantFormula = Test.AutoRunFormula;
                    ProtectionSuiteTestBase.Enabled.CurrentValue = Test.Enabled == (int)EEnabledType.False ? false : true;
                    ProtectionSuiteTestBase.Enabled.InvariantFormula = Test.EnabledFormula;
                }
            }
        }
        
        /// <summary>
        /// Gets the trigger event.
        /// </summary>
        /// <param name="triggerStr">The trigger STR.</param>
        /// <returns></returns>
        protected ETriggerEvent GetTriggerEvent(string triggerStr)
        {
            // Maps the many legacy spellings of a contact transition to one trigger event, for
            // example "O->C", "OFF_ON" and "15V OF-ON" all give OffOpen_OnClose. Matching is exact
            // and case-sensitive, so "o->c" or text with extra spaces falls to Undefined.
            switch (triggerStr) 
            {
                case "OC":
                case "O->C":
                case "O-C":
                case "O_C":
                case "OFF->ON":
                case "OFF-ON":
                case "OFF_ON":
                case "OF->ON":
                case "OF-ON":
                case "OF_ON":
                case "15V OFF->ON":
                case "15V OFF-ON":
                case "15V OFF_ON":
                case "15V OF->ON":
                case "15V OF-ON":
                case "15V OF_ON":
                    return ETriggerEvent.OffOpen_OnClose;

                case "CO":
                case "C->O":
                case "C-O":
                case "C_O":
                case "ON->OFF":
                case "ON-OFF":
                case "ON_OFF":
                case "ON->OF":
                case "ON-OF":
                case "ON_OF":
                case "15V ON->OFF":
                case "15V ON-OFF":
                case "15V ON_OFF":
                case "15V ON->OF":
                case "15V ON-OF":
                case "15V ON_OF":
                    return ETriggerEvent.OnClose_OffOpen;

                // Three-step sequences starting from off or open. Mixed spellings such as
                // "OF->ON->OFF" are listed explicitly because only exact strings match.
                case "OCO":
                case "O->C->O":
                case "O-C-O":
                case "O_C_O":
                case "OFF->ON->OFF":
                case "OFF_ON_OFF":
                case "OFF-ON-OFF":
                case "OF->ON->OFF":
                case "OF_ON_OF":
                case "OF-ON-OF":
                case "15V OFF->ON->OFF":
                case "15V OFF_ON_OFF":
                case "15V OFF-ON-OFF":
                case "15V OF->ON->OF":
                case "15V OF_ON_OF":
                case "15V OF-ON-OF":
                    return ETriggerEvent.OffOpen_OnClose_OffOpen;

                case "COC":
                case "C->O->C":
                case "C-O-C":
                case "C_O_C":
                case "ON->OFF->ON":
                case "ON-OFF-ON":
                case "ON_OFF_ON":
                case "ON->OF->ON":
                case "ON-OF-ON":
                case "ON_OF_ON":
                case "15V ON->OFF->ON":
                case "15V ON-OFF-ON":
                case "15V ON_OFF_ON":
                case "15V ON->OF->ON":
                case "15V ON-OF-ON":
                case "15V ON_OF_ON":
                    return ETriggerEvent.OnClose_OffOpen_OnClose;

                // Any string not listed, including an empty one, gives Undefined instead of an
                // error.
                default:
                    return ETriggerEvent.Undefined;
            }
        }

        /// <summary>
        /// Gets the type of the sense transition.
        /// </summary>
        /// <param name="senseTransitionType">Type of the sense transition.</param>
        /// <param name="senseTransitionValue">The sense transition value.</param>
        /// <returns></returns>
        protected EWiredInput GetSenseTransitionType(string senseTransitionType, string senseTransitionValue)
        {
            EWiredInput wiredInputEnum = EWiredInput.None;
            // The type is upper-cased before matching, so "dc volts" works, but a null type
            // throws. Types other than contacts, AC volts and DC volts return None.
            switch (senseTransitionType.ToUpper()) 
            {
                case "CONTACTS":
                    wiredInputEnum = EWiredInput.Isolated; break;
                case "AC VOLTS":
                case "DC VOLTS":
                    // For voltage sensing, only the exact values "15V OFF->ON" and "15V ON->OFF"
                    // select Contactless100. For example, "DC VOLTS" with "ON->OFF" gives
                    // Contactless.
                    wiredInputEnum = (senseTransitionValue == "15V OFF->ON" || senseTransitionValue == "15V ON->OFF") ?
                        EWiredInput.Contactless100 : EWiredInput.Contactless; break;
            }
            return wiredInputEnum;
        }

        /// <summary>
        /// Writes the notebook.
        /// </summary>
        protected void WriteNotebook()
        {
            // Notes are copied as RTF binaries. TesT data uses _notebookData, and F6T data uses
            // _f6tNotebookData plus the report flags from TestDefinition.
            if (_protectionSuiteTestBase == null)
            {
                return;
            }
            if (m_eLegacyDb == ELegacyDb.TesT)
            {
                // With no TesT notebook, the target test's note binaries are left as they are.
                if (_notebookData != null)
                {
                    _protectionSuiteTestBase.OriginatorNotes.Binary =
                        RtfHelper.StringToNotes(_notebookData.OriginatorNotes);
                    _protectionSuiteTestBase.UserNotes.Binary =
                        RtfHelper.StringToNotes(_notebookData.UserNotes);
                }
            }
            else
            {
                if (_f6tNotebookData == null)
                    return;

                // The notes are converted only when at least one of them is non-empty. The report
                // flags below are still set when both notes are empty.
                if (_f6tNotebookData.OriginatorNotes != String.Empty ||
                    _f6tNotebookData.UserNotes != String.Empty)
                {
                    _protectionSuiteTestBase.OriginatorNotes.Binary =
                        RtfHelper.StringToNotes(_f6tNotebookData.OriginatorNotes);
                    _protectionSuiteTestBase.UserNotes.Binary =
                        RtfHelper.StringToNotes(_f6tNotebookData.UserNotes);
                }

                // TestDefinition is non-null here, because the F6T notebook is only read after the
                // HasTestDefinition check.
                _protectionSuiteTestBase.IncludeOrigInReports = TestDefinition.IncludeOrgComment;
                _protectionSuiteTestBase.IncludeUserInReports = TestDefinition.IncludeUserComment;
                // Only a reports step is cast to DocumentsStep. It prompts for a pass/fail rating
                // exactly when the notebook has a non-empty Eval, and the Eval text is copied as
                // well.
                if (ProtectionSuiteTestBase.TestType == EPSTestStepType.ReportsStep)
                {
                    ((DocumentsStep)ProtectionSuiteTestBase).PromptForPFRating =
                        (string.IsNullOrEmpty(_f6tNotebookData.Eval)) ? false : true;
                    ((DocumentsStep)ProtectionSuiteTestBase).Eval = _f6tNotebookData.Eval;
                }
            }
        }

        /// <summary>
        /// Sets the amplitude action.
        /// </summary>
        /// <param name="dblValue">The dbl value.</param>
        /// <param name="strVal">The STR val.</param>
        /// <param name="eAmplitudeAction">The e amplitude action.</param>
        /// <returns>Amplitude Action Value</returns>
        private AmplitudeActionType SetAmplitudeActionType(double dblValue, string strVal, EAmplitudeAction eAmplitudeAction)
        {
            return new AmplitudeActionType(dblValue, strVal, eAmplitudeAction);
        }

        /// <summary>
        /// Gets the AmplitudeValue given the amplitude and source name
        /// Only Used in MS2,Minus Z transformation...AE_HIGH,AE_MID,AE_LOW
        /// </summary>
        /// <param name="amplitude">The amplitude.</param>
        /// <param name="msgSrc">The source.</param>
        /// <param name="srcName">Name of the source.</param>
        /// <returns></returns>
        protected AmplitudeActionType GetAmplitudeValueUC(string amplitude, EMessageSource msgSrc, string srcName)
        {
            // An empty amplitude returns null, and the string must not be null because its Length
            // is read first. A plain invariant number becomes a value with no action. Anything
            // else is parsed as a formula expression.
            AmplitudeActionType amplValue = null;
            if (amplitude.Length > 0)
            {
                //-- 2 cases exist here. Case 1: it is just a numeric value
                if (StringHelper.IsInvariantNumeric(amplitude))
                {
                    // Numbers are parsed with the invariant culture, so "1.5" reads as 1.5
                    // regardless of the machine's locale.
                    amplValue = this.SetAmplitudeActionType(Convert.ToDouble(amplitude, CultureInfo.InvariantCulture), String.Empty, EAmplitudeAction.None);
                }
                else
                {
                    //-- Case 2 Exists when it is not a numeric, it is a formula expression
                    string dummyOutExprType = string.Empty;
                    string strFormulaExpr = string.Empty;
                    string message = string.Empty;
                    bool isWhenFaulted = false;
                    double dblValue = 0.0;
                    
                    // GetSrcFormulaExpression splits the string into an expression type, a formula
                    // text and a when-faulted flag. Those three outputs choose the action below.
                    ConverterHelper.GetSrcFormulaExpression(amplitude, ESrcQuantityType.Amplitude, out dummyOutExprType,
                        out strFormulaExpr, out isWhenFaulted);

                    // The formula is evaluated only when there is one. Otherwise dblValue stays
                    // 0.0 and message stays empty.
                    if (strFormulaExpr.Length > 0)//Get a LEAN formula and ALK based on its value
                    {
                       ConverterHelper.GetFormulaExpressionValue(strFormulaExpr, out dblValue, out message);
                    }
                        
                    // ACTION and PRESET apply only to SourceA, or to SourceFaulted when the string
                    // is marked when-faulted. In any other case those types fall through to the
                    // final branch, which keeps the original text with value 0 and no action.
                    // Types A and P become multiplying actions for any source.
                    if ((dummyOutExprType == "ACTION" && msgSrc == EMessageSource.SourceA) || (dummyOutExprType == "ACTION" && isWhenFaulted && msgSrc == EMessageSource.SourceFaulted))
                        amplValue = this.SetAmplitudeActionType(dblValue, message, EAmplitudeAction.ActionAdd);
                    else if ((dummyOutExprType == "PRESET" && msgSrc == EMessageSource.SourceA) || (dummyOutExprType == "PRESET" && isWhenFaulted && msgSrc == EMessageSource.SourceFaulted))
                        amplValue = this.SetAmplitudeActionType(dblValue, message, EAmplitudeAction.PreSet);
                    else if (dummyOutExprType == "A")
                        amplValue = this.SetAmplitudeActionType(dblValue, message, EAmplitudeAction.ActionMultiply);
                    else if (dummyOutExprType == "P")
                        amplValue = this.SetAmplitudeActionType(dblValue, message, EAmplitudeAction.PreMultiply);
                    else
                        amplValue = this.SetAmplitudeActionType(0, amplitude, EAmplitudeAction.None);
                }
            }
            
            return amplValue;
        }

        /// <summary>
        /// sets phase action type
        /// </summary>
        /// <param name="dblValue">dbl value</param>
        /// <param name="strVal">string value</param>
        /// <param name="ePhaseAction">e phase action</param>
        /// <returns>phase acon type class</returns>
        private PhaseActionType SetPhaseActionType(double dblValue, string strVal, EPhaseAction ePhaseAction)
        {
            return new PhaseActionType(dblValue, strVal, ePhaseAction);
        }

        /// <summary>
        /// Gets the phase value UC.
        /// </summary>
        /// <param name="phase">The phase.</param>
        /// <param name="msgSrc">The MSG SRC.</param>
        /// <param name="srcName">Name of the SRC.</param>
        /// <returns></returns>
        protected PhaseActionType GetPhaseValueUC(string phase, EMessageSource msgSrc, string srcName)
        {
            // Same structure as GetAmplitudeValueUC. An empty phase returns null, and a plain
            // number becomes a value with no action. Unlike amplitude, ACTION becomes an adding
            // action for every message source.
            PhaseActionType phaseValue = null;
            if (phase.Length > 0)
            {
                if (StringHelper.IsInvariantNumeric(phase))
                {
                    phaseValue = this.SetPhaseActionType(Convert.ToDouble(phase, CultureInfo.InvariantCulture), String.Empty, 
                        EPhaseAction.None);
                }
                else
                {
                    string dummyOutExprType = string.Empty;
                    string strFormulaExpr = string.Empty;
                    string message = string.Empty;
                    bool isWhenFaulted = false;
                    double dblValue = 0.0;

                    // The phase string is parsed as a phase quantity. The expression type then
                    // selects add, multiply or negated multiply.
                    ConverterHelper.GetSrcFormulaExpression(phase, ESrcQuantityType.Phase, out dummyOutExprType,
                        out strFormulaExpr, out isWhenFaulted);

                    if (strFormulaExpr.Length > 0) //Get a LEAN formula and ALK by
                    {
                        ConverterHelper.GetFormulaExpressionValue(strFormulaExpr, out dblValue, out message);
                    }

                    // APLUS is treated exactly like A, as a multiplying action.
                    if (dummyOutExprType == "ACTION")
                        phaseValue = this.SetPhaseActionType(dblValue, message, 
                            EPhaseAction.ActionAdd);
                    else if (dummyOutExprType == "A" || dummyOutExprType == "APLUS") //In Minus Z its called APLUS
                        phaseValue = this.SetPhaseActionType(dblValue, message, 
                            EPhaseAction.ActionMultiply);
                    else if (dummyOutExprType == "AMINUS")//Only In Minus Z
                    {
                        // AMINUS negates both forms of the result. For example, dblValue 2.0 with
                        // message "X" gives -2.0 and the text "-1 * (X)". An empty message stays
                        // empty.
                        if (message.Length > 0)
                            message = "-1 * (" + message + ")";

                        phaseValue = this.SetPhaseActionType(-1 * dblValue, message, 
                            EPhaseAction.ActionMultiply);
                    }
                    else
                        phaseValue = this.SetPhaseActionType(0.0, phase, 
                            EPhaseAction.None);
                }
            }

            return phaseValue;
        }

        /// <summary>
        /// Gets the frequency value given the freq and source name.
        /// </summary>
        /// <param name="freq">The freq.</param>
        /// <param name="msgSrc">The MSG SRC.</param>
        /// <param name="srcName">Name of the SRC.</param>
        /// <param name="bIsFreqAction">if set to <c>true</c> [is frequency action].</param>
        /// <returns></returns>
        protected FrequencyActionType GetFrequencyValueUC(string freq, EMessageSource msgSrc, string srcName, bool bIsFreqAction)
        {
            // An empty string gives the base frequency with no action. A plain number becomes that
            // value. ACTION and A/ATIMES return adding and multiplying actions directly. The FX,
            // FL, FE and FS families are turned into system-frequency values depending on the
            // message source, and anything else keeps its raw text.
            FrequencyActionType frequencyVal = null;
            if (freq.Length > 0)
            {
                // The numeric case is handled in the outer else below, so this branch covers only
                // formula expressions.
                if (!StringHelper.IsInvariantNumeric(freq))
                {
                    //-- Case 2 Exists when it is not a numeric, it is a formula expression
                    string dummyOutExprType = string.Empty;
                    string strFormulaExpr = string.Empty;
                    string message = string.Empty;
                    bool isWhenFaulted = false;
                    double dblValue = 0.0;

                    // The expression type, formula and when-faulted flag extracted here drive
                    // every decision that follows.
                    ConverterHelper.GetSrcFormulaExpression(freq, ESrcQuantityType.Frequency, out dummyOutExprType,
                        out strFormulaExpr, out isWhenFaulted);

                    if (strFormulaExpr.Length > 0) //Get a LEAN formula and ALK based on its value
                    {
                         ConverterHelper.GetFormulaExpressionValue(strFormulaExpr, out dblValue, out message);
                    }
                    
                    // ACTION returns at once, keeping the evaluated value and the formula text as
                    // the message.
                    if (dummyOutExprType == "ACTION")
                    {
                        //Returning ACTION adder, where the expression is the message
                        frequencyVal = new FrequencyActionType(dblValue, message, EFrequencyAction.ActionAdd);
                        return frequencyVal;
                    }

                    else if (dummyOutExprType == "A" || dummyOutExprType == "ATIMES")
                    {
                        //Returning ACTION multiplier,if we get dummyOutExprType==A
                        frequencyVal = new FrequencyActionType(dblValue, message, EFrequencyAction.ActionMultiply);
                        // A and ATIMES both return a multiplying action at once.
                        return frequencyVal;
                    }


                    ///SSimul cases that need to be checked along with SystemFrequency, states frequency(S<n>Fx),trans freq(TrnFx)
                    ///transient resource(TRp)
                    if (dummyOutExprType == "FX" || dummyOutExprType == "FL" || dummyOutExprType == "FE" || dummyOutExprType == "FS")
                    {
                        //In Transient & Ssimul,in rare instances when test is faulted AND frequency is expressed as 
                        //L<n>Fx, S<n>Fx or TrnFx,the value is formatted into a string "0.0 + LEAN derivative of 
                        //the formula"(in Lean).The frequency is computed into an ALK when the value is being 
                        //converted into a LEAN formula expression in ALK 
                        //e.g L2Fx * 0.5=>Lean formula is "LeanNumLit(0.0) + ( LeanFunApp( LeanVariable("L2Fx"),
                        //LeanFunArgs( LeanNumLit( 0.5 ))))".
                        //This has to be non-faulted ,as in the case where dblValue==0.0 and message does not have '*'
                        if (dblValue - 0.0 <= 0.00001 && message.Length == 0)
                        {
                            // Reached for FX, FL, FE and FS types when the evaluated value is at
                            // most 0.00001 and there is no message text. SourceA, and
                            // SourceFaulted with a when-faulted string, get plain system
                            // frequency; when bIsFreqAction is false that is the formula
                            // "SystemFrequency". SourceFaulted without when-faulted keeps the raw
                            // text. Any other message source returns null.
                            if (msgSrc == EMessageSource.SourceA)
                                frequencyVal = MakeSystemFrequency(0.0, String.Empty, EFrequencyAction.None, bIsFreqAction);
                            else if (msgSrc == EMessageSource.SourceFaulted)
                            {
                                if (isWhenFaulted)
                                    frequencyVal = MakeSystemFrequency(0.0, String.Empty, EFrequencyAction.None, bIsFreqAction);
                                else
                                    frequencyVal = new FrequencyActionType(0.0, freq, EFrequencyAction.None);
                            }
                            return frequencyVal;
                        }
                    }
                    //for any expression Eg: L2Fx *2.0 ; TrnFx(Z|Y|X|W) * X,"*X" has to be trimmed off 
                    //and converted to "SystemFrequency* 2.0"
                    //Or FLtimes0+Ftimes1.0
                    if ((dummyOutExprType == "FX" || dummyOutExprType == "FL" || dummyOutExprType == "FS" || dummyOutExprType == "FE") &&
                        (dblValue - 0.0 > 0.00001 || message.Length>0) || (dummyOutExprType == "FXTIMES" || dummyOutExprType == "FLTIMES" ||
                        dummyOutExprType == "FSTIMES" || dummyOutExprType == "FETIMES"))
                    {
                        // The condition above groups as: an FX, FL, FS or FE type with a value
                        // above 0.00001 or a message, or any of the four TIMES types. SourceA gets
                        // a result only for a positive, non-when-faulted value, and its message is
                        // dropped. SourceFaulted gets one only when the string is when-faulted,
                        // keeping the message. Other cases leave null. Example: type FXTIMES,
                        // dblValue 2.0, no message, SourceA, not when-faulted, bIsFreqAction false
                        // gives "SystemFrequency * (2)" with PreMultiply.
                        if (msgSrc == EMessageSource.SourceA)
                        {
                            if (dblValue > 0.0 && !isWhenFaulted)
                                frequencyVal = MakeSystemFrequency(dblValue, String.Empty, EFrequencyAction.PreMultiply, bIsFreqAction);
                        }
                        else if (msgSrc == EMessageSource.SourceFaulted)
                        {
                            if (isWhenFaulted)
                                frequencyVal = MakeSystemFrequency(dblValue, message, EFrequencyAction.PreMultiply, bIsFreqAction);
                        }
                    }
                    else
                        frequencyVal = new FrequencyActionType(0.0, freq, EFrequencyAction.None);
                }
                else
                    frequencyVal = new FrequencyActionType(Convert.ToDouble(freq, CultureInfo.InvariantCulture), String.Empty, EFrequencyAction.None);
            }
            else
            {
                // An empty frequency string falls back to the base frequency given to the
                // constructor.
                frequencyVal = new FrequencyActionType(_baseFrequency, String.Empty, EFrequencyAction.None);
            }

            return frequencyVal;
        }

        /// <summary>
        /// Makes the system frequency based on the following
        /// </summary>
        /// <param name="dblVal">The BLVAL.</param>
        /// <param name="strVal">The STRVAL.</param>
        /// <param name="bIsFreqAction">if set to <c>true</c> [b is freq action].</param>
        /// <returns>FrequencyActionType</returns>
        private FrequencyActionType MakeSystemFrequency(double dblVal, string strVal, EFrequencyAction eAction, bool bIsFreqAction)
        {
            // With bIsFreqAction true, the value and text pass through unchanged. Otherwise the
            // result is always a formula on SystemFrequency with value 0.0.
            if (bIsFreqAction)
                return new FrequencyActionType(dblVal, strVal, eAction);
            else
            {
                //if not freq action, convert to 'SystemFrequency * strLeanexpression'
                if (!String.IsNullOrEmpty(strVal))
                    return new FrequencyActionType(0.0, String.Format("SystemFrequency * ({0})", strVal), eAction);//The string value takes precedence 
                else
                {
                    // A non-empty string wins over the number. With no string, a non-zero value
                    // such as 0.5 gives "SystemFrequency * (0.5)", and zero gives just
                    // "SystemFrequency".
                    if (dblVal != 0.0)
                        return new FrequencyActionType(0.0, String.Format("SystemFrequency * ({0})", dblVal), eAction);
                    else
                        return new FrequencyActionType(0.0, "SystemFrequency", eAction);
                }
            }
        }

        /// <summary>
        ///Used for Ssimul and Trans only. Retrieves the multiplier from the formula.
        /// </summary>
        /// <param name="freq">The freq.</param>
        /// <returns></returns>
        protected double GetFrequencyMultiplierForSsimulAndTrans(string freq)
        {
            // The four bare names mean a multiplier of 1.0.
            if ((freq == "FS") || (freq == "FL") || (freq == "FX") || (freq == "FE"))
            {
                return 1.0;
            }
            else
            {
                // Any other string is parsed from its fourth character onward, with the current
                // culture; for example "FS*2.5" gives 2.5. Strings shorter than three characters,
                // or a non-numeric tail, throw.
                return Convert.ToDouble(freq.Substring(3));
            }
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <returns>Xelement</returns>
        public XElement GetMessage()
        {
            // Returns null when no messages were recorded, so callers can skip tests that
            // converted without remarks.
            XElement message = null;
            if (Messages.Count > 0)
            {
                XElement messageElement = new XElement("test");
                XAttribute attribute = new XAttribute("testName", _testData.Name);
                messageElement.Add(attribute);
                //-- Adding another attribute ".macroType"
                attribute = new XAttribute("macroType", _testData.MacroType);
                messageElement.Add(attribute);
                //-- Adding another attribute ".testComments"
                attribute = new XAttribute("testComments", _testData.Comments ?? string.Empty);
                messageElement.Add(attribute);
                //-- adding errors information
                GetErrorElements(messageElement, Messages);
                message = messageElement;
            }

            return message;
        }

        /// <summary>
        /// Converts all SourceValues which are not of the new F6 names.
        /// The exceptions are L&lt;n&gt;, ACCT, DCCT
        /// </summary>
        protected void ConvertF2NamesInPSSource(EMessageSource enumMsgSrc)
        {
            // Renames the channels of legacy-named voltage and current sources to the first free
            // name of the matching enum. Names already taken by valid sources, or handed out
            // earlier in this loop, are never reused.
            if (_protectionSuiteTestBase != null)
            {
                // First pass: collect every label that is already a valid name, so the renaming
                // below cannot collide with them.
                List<string> validNames = new List<string>();
                foreach (Source source in ((TestBase)_protectionSuiteTestBase).Sources)
                {
                    if (ConverterHelper.IsValidSourceName(source.Label))
                        validNames.Add(source.Label);
                }
                String nextName = String.Empty;
                // Second pass: only ChannelID is changed, and the source's Label stays as it was.
                foreach (Source source in ((TestBase)_protectionSuiteTestBase).Sources)
                {
                    if (ConverterHelper.IsF2VoltageSource(source.Label))
                    {
                        // The assigned name is added to validNames at once, so two legacy voltage
                        // sources receive two different names.
                        nextName = GetNextValidVoltageSource(validNames);
                        if (nextName.Length > 0)
                        {            
                            validNames.Add(nextName);
                            source.ChannelID = nextName;
                        }
                        else
                        {
                            // When every voltage name is taken, the source keeps its channel and a
                            // conversion message naming its label is recorded for the given
                            // message source.
                            this.AddToConverterMessage(this.Messages, EMessageType.Conversion, 
                                enumMsgSrc, 
                                ConverterHelper.BuildFormattedString(LocSR.Conv_emSourceNameInvalid, source.Label));
                        }
                    }
                    else if (ConverterHelper.IsF2CurrentSource(source.Label))
                    {
                        nextName = GetNextValidCurrentSource(validNames);
                        if (nextName.Length > 0)
                        {            
                            validNames.Add(nextName);
                            source.ChannelID = nextName;
                        }
                        else
                        {
                            this.AddToConverterMessage(this.Messages, EMessageType.Conversion, 
                                enumMsgSrc, 
                                ConverterHelper.BuildFormattedString(LocSR.Conv_emSourceNameInvalid, source.Label));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the next valid current source.
        /// </summary>
        /// <param name="validNames">The valid names.</param>
        /// <returns></returns>
        private string GetNextValidCurrentSource(List<string> validNames)
        {
            string output = string.Empty;
            // Enum.GetNames returns the names in the order of their underlying values. The first
            // one missing from validNames is returned, or an empty string when all are in use.
            foreach (string name in Enum.GetNames(typeof(ECurrentSource)))
            {
                if (!validNames.Contains(name))
                {
                    output = name;
                    break;
                }
            }
            return output;
        }

        /// <summary>
        /// Gets the next valid voltage source.
        /// </summary>
        /// <param name="validNames">The valid names.</param>
        /// <returns></returns>
        private string GetNextValidVoltageSource(List<string> validNames)
        {
            // Same search as GetNextValidCurrentSource, over the voltage source names.
            string output = string.Empty;
            foreach (string name in Enum.GetNames(typeof(EVoltageSource)))
            {
                if (!validNames.Contains(name))
                {
                    output = name;
                    break;
                }
            }
            return output;
        }

        /// <summary>
        /// posts conversion tasks
        /// </summary>
        public void PostConversionTasks()
        {
            // Runs after the target test has been built. The TesT and F6T databases prepare
            // sources differently, and both then fix up response characteristics and timer results
            // for test runs.
            if (ProtectionSuiteTestBase != null)
            {
                if (m_eLegacyDb == ELegacyDb.TesT)
                {
                    // Source and channel setup is done only for TesT tests that need an
                    // instrument.
                    if (ProtectionSuiteTestBase.NeedsInstrument)
                    {
                        //add missing sources and re init since names might have changed
                        SrcConfigAddins srcConfigAddins = new SrcConfigAddins(ProtectionSuiteTestBase);
                        // ConvertSources(true) prepares the source list. SourcePadInfos then lists
                        // the sources the test should have, in their positions, marking some of
                        // them as padding.
                        srcConfigAddins.ConvertSources(true);

                        List<SourcePadInfo> olSourcePadInfos = srcConfigAddins.SourcePadInfos;

                        // Missing sources are inserted before the configuration is built, so that
                        // the instrument configuration covers them.
                        if (olSourcePadInfos.Count > 0)
                            InsertMissingSources(olSourcePadInfos);

                        //Instrument configuration initialized from sources already in test, lessen the amount of recorded data,
                        //will have to set channelcolors again
                        ProtectionSuiteTestBase.Configuration = InstrumentConfiguration.BuildFromSources(
                            ProtectionSuiteTestBase.Sources,
                            //Variant_Id = 3 this Id will initialize the VaRex SS-64 instrument.
                            3, false, null);

                        // Padding sources are removed only after the configuration has been built
                        // and the gaps filled. Each one is looked up by ChannelID, and must be
                        // found, because its Index is read directly.
                        ProtectionSuiteTestBase.FillInSourceGaps();

                        foreach (SourcePadInfo sourcePadInfo in olSourcePadInfos)
                        {

                            // Pin numbers, recording, colours and channel corrections all run
                            // after the removals. This way they see the final source list.
                            if (sourcePadInfo.IsPadded)
                            {
                                Source src = ProtectionSuiteTestBase.FindSourceByChannelID(sourcePadInfo.PsSource.ChannelID);
                                ProtectionSuiteTestBase.RemoveSource(src.Index);
                            }
                        }

                        //Initialize the source pin numbers that will be used for LogicInput and LogicOutputsChannelIds
                        SourcePinConfigInfo oSrcPinConfigInfo = InitializeSourceToPinNumbers();

                        //After initialisation, Set the recording mode to ALL
                        ProtectionSuiteTestBase.SetupDefaultRecording();

                        //Order matters here, must redo after source removals
                        ProtectionSuiteTestBase.InitializeChannelColors();

                        //AddinProtectionSuiteTestBase abstract method
                        ProtectionSuiteTestBase.CorrectLegacyChannelIDs();

                        // Logic input and output channel names are rebuilt from the source pin
                        // positions gathered above.
                        if (oSrcPinConfigInfo != null)
                        {
                            AdjustLogicInputNames(oSrcPinConfigInfo);
                            AdjustLogicOutputNames(oSrcPinConfigInfo);
                        }

                        // Ranges and ratings are set last, once sources and channels are final.
                        ProtectionSuiteTestBase.Configuration.SetupRangesAndRatings(ProtectionSuiteTestBase);
                    }
                }
                else
                {
                    //F6T
                    BuildF6tSourceConfiguration();
                }

                // For a generic response test, each run that has its own test-conditions test
                // receives a copy of the main test's response characteristic.
                GenericResponseTest grt = ProtectionSuiteTestBase as GenericResponseTest;
                if (grt != null)
                {
                    foreach (TestRun testRun in grt.TestRuns)
                    {
                        if (testRun.TestConditions != null)
                        {
                            ((GenericResponseTest)testRun.TestConditions.Test).ResponseTest.CopyCharacteristic(grt.ResponseTest);
                        }
                    }
                }

                // Copies timer definitions into the timer results of each run. A run with test
                // conditions uses that conditions test, and any other run uses the main test.
                StateSimulationTest sst = ProtectionSuiteTestBase as StateSimulationTest;
                if (sst != null)
                {
                    foreach (TestRun testRun in sst.TestRuns)
                    {
                        StateSimulationTest sstDestination;
                        if (testRun.TestConditions != null)
                        {
                            sstDestination = (StateSimulationTest)testRun.TestConditions.Test;
                        }
                        else
                        {
                            sstDestination = sst;
                        }
                        // count indexes the destination's timers. It advances only when a result
                        // is matched, so results and timers pair up in order.
                        int count = 0;
                        // Only the first test point of each run is used, so every run must have at
                        // least one test point result.
                        foreach (ResultInfoTimer resultInfoTimer in testRun.TestPointResults[0].TimerResults)
                        {
                            // Once every destination timer is used, the remaining results are
                            // skipped.
                            if (count >= sstDestination.Timers.Count)
                            {
                                continue;
                            }
                            // With test conditions, every result takes the next timer in order.
                            // Without them, a result is matched only when its Stop equals the
                            // trigger channel of the next timer. For example, results stopping on
                            // channels A, B and A against timers triggered by A and B match the
                            // first two, and the third is skipped.
                            if (testRun.TestConditions != null || resultInfoTimer.Stop == sst.Timers[count].Trigger.ChannelID)
                            {
                                PSStateSimulTimer timer = (PSStateSimulTimer)sstDestination.Timers[count++];
                                resultInfoTimer.SetTimerInfo(timer);
                            }
                        }
                    }
                }
            }//if (_protectionSuiteTestBase != null)
        }

        /// <summary>
        /// Inserts the missing sources.
        /// </summary>
        /// <param name="olSourcePadInfos">The ol source pad infos.</param>
        public void InsertMissingSources(List<SourcePadInfo> olSourcePadInfos)
        {
            //Following lists sources to add and their cooresponding positions
            int iCount = -1;
            // Each pad info's list position is the position its source should occupy.
            foreach (SourcePadInfo srcPadinfo in olSourcePadInfos)
            {
                // iCount starts at -1, so the first pad info gets position 0.
                iCount += 1; //indexed starting from zero
                int iTotalSources = ProtectionSuiteTestBase.Sources.Count;
                bool bExists = false;
                // The existence check runs only while the position lies inside the current source
                // list. At or past the end, the source is inserted without checking.
                if (iCount < iTotalSources)
                {
                    bExists = FindSourceExists(srcPadinfo.PsSource.ChannelID);
                }
                if (!bExists)
                {
                    // Sources inserted earlier in this loop raise Sources.Count, so later
                    // positions are compared with the grown list.
                    Source src = ProtectionSuiteTestBase.InsertNewSourceAt(iCount, srcPadinfo.PsSource.ChannelID);
                    // Both connection values are cleared on the pad info's source object, not on
                    // the newly inserted source.
                    srcPadinfo.PsSource.ConnectionsLO.CurrentValue = srcPadinfo.PsSource.ConnectionsHI.CurrentValue = String.Empty;
                    // The virtual SetSourceDetails lets a subclass fill the inserted source by its
                    // position and channel id. The base version does nothing.
                    SetSourceDetails(iCount, src.ChannelID);
                }
            }
        }

        /// <summary>
        /// Finds the source exists.
        /// </summary>
        /// <param name="sName">Name of the source.</param>
        /// <returns>bool if found flag</returns>
        private bool FindSourceExists(string sName)
        {
            // Compares ChannelID exactly, case included. It returns at the first match.
            foreach (Source currSource in ProtectionSuiteTestBase.Sources)
            {
                if (currSource.ChannelID == sName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Initializes the source to pin numbers.
        /// </summary>
        /// <returns>SourcePinConfigInfo</returns>
        private SourcePinConfigInfo InitializeSourceToPinNumbers()
        {
            // Builds the pin map read by AdjustLogicInputNames and AdjustLogicOutputNames.
            SourcePinConfigInfo oSrcPinConfigInfo = new SourcePinConfigInfo();

            //initialize the source pin numbers
            for (int i = 0; i < 12; i++)//SourceHO_L4 matrix size is 4 * 12
            {
                // Terminal positions 0 to 11 are scanned, and empty positions are skipped.
                Source source = _protectionSuiteTestBase.FindSourceAtTerminalPosition(i);
                if (source is Source)
                {
                    SourcePinNumber oSrcPinNumber = new SourcePinNumber();
                    oSrcPinNumber.Name = source.ChannelID;
                    // Pin ids are one-based, so terminal position 0 becomes pin 1 and position 11
                    // becomes pin 12.
                    oSrcPinNumber.PinId = i + 1;
                    // A source that is neither a voltage nor a current source keeps the default
                    // SourceType.
                    if (source.IsVoltageSource == true)
                        oSrcPinNumber.SourceType = 'V';
                    else if (source.IsAnyCurrentSource == true)
                        oSrcPinNumber.SourceType = 'I';

                    oSrcPinConfigInfo.SourcePinNumbers.Add(oSrcPinNumber);
                }
            }

            // Initialize runs after every pin is added. The adjust methods then read
            // ContainsVoltage and CurrentSourcesCount from this object.
            oSrcPinConfigInfo.Initialize();

            return oSrcPinConfigInfo;
        }

        /// <summary>
        /// Read NOTEBOOK from prtest db
        /// </summary>
        /// <param name="odbcDb">odbc db</param>
        private void ReadF6tNotebookFromDb(OdbcDb odbcDb)
        {
            // The notebook is read for the current test definition at unit level.
            _f6tNotebookData = new F6tNotebookData(TestDefinition.TestDefinitionId, odbcDb, ELevel.Unit);
        }

        /// <summary>
        /// Read LOGICOUT from protest db
        /// </summary>
        /// <param name="odbcDb">odbc db</param>
        protected void ReadF6tLogicOutputFromDb(OdbcDb odbcDb)
        {
            // Reads the definition's logic outputs. The function type, relay, test type and
            // version flag are passed along with it.
            F6tLODataList = new F6tLogicOutputData(TestDefinition.TestDefinitionId, odbcDb, TestDefinition.FunctionType, _testData.RelayId, _testData.TestType, m_bIsF6TesTVer4);
        }

        /// <summary>
        /// reads worksheet from protest db
        /// </summary>
        /// <param name="odbcDb">odbc db</param>
        private void ReadF6tWorksheetFromDb(OdbcDb odbcDb)
        {
            //This is called only for Test definition instance.
            F6tWorksheetDataList = F6tDbHelper.ReadF6tWroksheetFromDb(TestDefinition.TestDefinitionId, 1, odbcDb, EWorksheetType.Worksheet, 0);
        }

        /// <summary>
        /// gets used sv set info from db
        /// </summary>
        /// <param name="odbcDb"></param>
        protected void ReadUsedSVSetInfoFromDB(OdbcDb odbcDb)
        {
            //Get sv set indexes of test def from testmergingunit.
            DataSet dsSVSET = null;
            try
            {
                // Reads every merging-unit row of the current test definition.
                string sql = ConverterHelper.BuildFormattedString("SELECT * FROM Test_Merging_Unit WHERE Test_Definition_ID = {0}",
                TestDefinition.TestDefinitionId);
                dsSVSET = odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException ex) { throw ex; }

            // When the query yields nothing, F6tUsedSVSetDataList keeps its previous value, which
            // is null if it was never set.
            if (dsSVSET == null)   return;

            DataTable dtSVSET = dsSVSET.Tables[0];
            if (dtSVSET == null)  return;

            // A new list replaces any earlier one, so calling this method again does not
            // accumulate rows.
            F6tUsedSVSetDataList = new List<F6tUsedSVSetData>();
            foreach (DataRow drRow in dtSVSET.Rows)
            {
                F6tUsedSVSetDataList.Add(new F6tUsedSVSetData(drRow));
            }
        }

        /// <summary>
        /// creates SVsourceSet
        /// </summary>
        protected void CreateSVSourceSets()
        {
            // Nothing is created unless the definition uses SV sources.
            if (!TestDefinition.IsSVSourceUsed)
                return;

            int iExistingCount = ProtectionSuiteRelay.SVSourceSets.Count;
            // Creates only the shortfall. For example, 3 required sets with 1 already on the relay
            // create 2; if the relay already has enough, the loop does not run.
            for (int iCount = 0; iCount < TestDefinition.NoOfSVSets - iExistingCount; iCount++)
            {
                SVSourceSet.CreateSVSourceSet(ProtectionSuiteRelay, 0);
            }
        }

        /// <summary>
        /// builds f6t source configuration
        /// </summary>
        private void BuildF6tSourceConfiguration()
        {
            // The F6T source setup needs a test definition, and does nothing without one.
            if (!HasTestDefinition)
                return;

            //After initialisation, Set the recording mode to ALL. This will to for conventional sources
            //Not for SVSource
            if (!TestDefinition.IsSVSourceUsed)
                ProtectionSuiteTestBase.SetupDefaultRecording();

            // Colours and channel-id corrections run for every F6T test. Recording is set up only
            // for conventional sources.
            ProtectionSuiteTestBase.InitializeChannelColors();

            //AddinProtectionSuiteTestBase abstractmethod
            ProtectionSuiteTestBase.CorrectLegacyChannelIDs();

            //Set source ranges and rating when it has conventional sources only
            if (TestDefinition.NoOfConvetionalSources > 0)
            {
                // Ranges and ratings are set only when the definition has at least one
                // conventional source.
                ProtectionSuiteTestBase.Configuration.SetupRangesAndRatings(ProtectionSuiteTestBase);
            }
        }

        /// <summary>
        /// converts f6t test condition
        /// </summary>
        /// <param name="psTestRun">psTestrun</param>
        /// <param name="typeOfSim">type of simulation</param>
        /// <param name="odbcDb">odbc db</param>
        protected void ConvertF6tResultTestCondition(TestRun psTestRun, byte typeOfSim, OdbcDb odbcDb)
        {
            // Converts the same test and definition again, this time as a separate test object
            // built by the inherited CreateTestObject for the given simulation type. The result
            // then becomes this run's test conditions.
            Relay relay = this.ProtectionSuiteRelay;
            ProtectionSuiteTestPlan plan = this.ParentPlan;

            ObsaroTestBase dbTestbase = null;
            dbTestbase = CreateTestObject(_testData, TestDefinition, _dbVersion, _baseFrequency, _eLegacyDb,
                typeOfSim, odbcDb);
            // The new object shares this converter's relay and parent plan, so anything it creates
            // lands in the same place.
            dbTestbase.ProtectionSuiteRelay = relay;
            dbTestbase.ParentPlan = plan;
            if (dbTestbase != null)
            {
                // The parameterless ConvertHistoricalData used for F6T definitions runs first,
                // then PostConversionTasks prepares its sources.
                dbTestbase.ConvertHistoricalData();
                dbTestbase.PostConversionTasks();
                TestBase testBase = dbTestbase.ProtectionSuiteTestBase;
                if (testBase != null)
                {
                    // The converted test must be a HistorizedTestBase, because the cast throws
                    // otherwise.
                    HistorizedTestBase historizedTestbase = (HistorizedTestBase)testBase;
                    psTestRun.TestConditions = new TestConditions();
                    // Each conversion gives the run a fresh TestConditions object and a new random
                    // id.
                    psTestRun.TestConditionsID = System.Guid.NewGuid();
                    psTestRun.TestConditions.Test = historizedTestbase;
                }
            }
        }

        /// <summary>
        /// Reads the f6t test definition from the database
        /// </summary>
        /// <param name="testId">test id</param>
        /// <param name="odbcDb">odcb db</param>
        protected void ReadTestDefsFromDb(int testId, OdbcDb odbcDb)
        {
            DataSet dsTestDefs = null;
            try
            {
                string sql = string.Empty;
                // Selects only definitions whose status is 0, sorted by definition id. The test id
                // and the status fill the two placeholders.
                sql = ConverterHelper.BuildFormattedString("SELECT * FROM Test_Definition_Main WHERE Test_ID = {0} AND Test_Definition_Status = {1} ORDER BY Test_Definition_ID",
                testId, 0);
                dsTestDefs = odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException ex) { throw ex; }

            if (dsTestDefs != null)
            {
                DataTable dtTestDefinition = dsTestDefs.Tables[0];
                if (dtTestDefinition != null)
                {
                    F6tTestDefinitionData testDefData = null;
                    foreach (DataRow drTestDefinitionRow in dtTestDefinition.Rows)
                    {
                        // Each row becomes a definition built with the current version flag.
                        // Before ConvertData that flag is still its default of true.
                        testDefData = new F6tTestDefinitionData(drTestDefinitionRow, odbcDb, m_bIsF6TesTVer4);
                        // Rows are appended, so a second call adds the same definitions again.
                        TestDefininationDataList.Add( testDefData);
                    }
                }
            }
        }
        #endregion

        #region AdjustChannelId of Inputs/Outputs to native

        /// <summary>
        /// Adjusts the logic input names.
        /// </summary>
        /// <param name="oSrcPinConfigInfo">The o source pin configuration info.</param>
        private void AdjustLogicInputNames(SourcePinConfigInfo oSrcPinConfigInfo)
        {
            // Sets each wired input's ChannelID to "LN" plus a pin number derived from the source
            // its label names. Inputs whose label names no source keep their channel.
            if (ProtectionSuiteTestBase != null)
            {
                int iTotalWiredInputs = ProtectionSuiteTestBase.WiredInputs.Count;
                if (iTotalWiredInputs == 0) return;

                List<WiredIOPinNumberInfo> olWiredIn = new List<WiredIOPinNumberInfo>();
                int iLastLn;

                // Each input is resolved on its own here. Inputs on pins above 6 are only
                // collected, and are renamed in the collision pass below.
                for (int iCount2 = 0; iCount2 < iTotalWiredInputs; iCount2++)
                {
                    int iSrcPin = -1;
                    int iLnPin = -1;

                    WiredInput objWiredInput = ProtectionSuiteTestBase.WiredInputs[iCount2];
                    string strLabel = objWiredInput.Label;

                    if (!String.IsNullOrEmpty(strLabel))
                    {
                        // FindSourcePinNo returns -1 when no source carries the label. Such inputs
                        // are left alone.
                        iSrcPin = FindSourcePinNo(oSrcPinConfigInfo, strLabel);
                        if (iSrcPin >= 0)
                        {
                            //if source count is 6 and current sources,adjust for 1 - 1,2 - 2,3 - 3...
                            if ((oSrcPinConfigInfo.ContainsVoltage == false) && oSrcPinConfigInfo.CurrentSourcesCount == 6)
                            {
                                // With exactly six current sources and no voltage source, pins
                                // fold in pairs onto 1 to 6, so pin 10 gives LN4.
                                iLnPin = GetCurrentTranslatedPin(iSrcPin);
                            }
                            else
                            {
                                // In the other layouts, pins 1 to 6 map directly, so pin 3 gives
                                // LN3.
                                if (iSrcPin <= 6)
                                    iLnPin = iSrcPin;
                                else
                                {
                                    // A pin above 6 is remembered with the input's index. iLnPin
                                    // stays -1, so the line below first sets "LN-1" until the
                                    // collision pass renames it.
                                    WiredIOPinNumberInfo objWiredIO = new WiredIOPinNumberInfo();
                                    objWiredIO.WiredIndex = iCount2;
                                    objWiredIO.PinId = iSrcPin;
                                    olWiredIn.Add(objWiredIO);
                                }
                            }
                            objWiredInput.ChannelID = "LN" + iLnPin.ToString();
                        }
                    }
                }

                //Check for collisions
                int iCountSrcPinCollision = olWiredIn.Count;
                // The collision pass hands out LN7 and then LN8, in ascending pin order over pins
                // 7 to 11.
                iLastLn = 7;
                if (iCountSrcPinCollision > 0)
                {
                    // FindWiredIOByPinNo returns only the first input on each pin. For example,
                    // inputs on pins 7, 9 and 11 become LN7 and LN8, and the one on pin 11 keeps
                    // "LN-1".
                    for (int iCount = 7; iCount < 12; iCount++)
                    {
                        WiredIOPinNumberInfo objWiredIO = FindWiredIOByPinNo(olWiredIn, iCount);
                        if (objWiredIO != null)
                        {
                            ProtectionSuiteTestBase.WiredInputs[objWiredIO.WiredIndex].ChannelID = "LN" + iLastLn.ToString();
                            iLastLn++;
                            // After LN8 is assigned, iLastLn is 9, so the loop stops.
                            if (iLastLn > 8) //Only 8 of these
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts the logic output names.
        /// </summary>
        /// <param name="oSrcPinConfigInfo">The o source pin configuration info.</param>
        private void AdjustLogicOutputNames(SourcePinConfigInfo oSrcPinConfigInfo)
        {
            if (ProtectionSuiteTestBase != null)
            {
                // Same scheme as AdjustLogicInputNames for the default wired outputs, using the
                // "LP" prefix. The counter named iTotalWiredInputs here counts outputs.
                int iTotalWiredInputs = ProtectionSuiteTestBase.DefaultWiredOutputs.Count;
                if (iTotalWiredInputs == 0) return;

                // Labels whose second part is "L2" are numbered on their own from 9 upward. For
                // example, two such outputs become LP9 and LP10.
                int iLastLp = 9;//Start from 9, 8 is reserved for L2

                List<WiredIOPinNumberInfo> olWiredIn = new List<WiredIOPinNumberInfo>();
                int iLastLn;

                for (int iCount2 = 0; iCount2 < iTotalWiredInputs; iCount2++)
                {
                    int iSrcPin = -1;
                    int iLpPin = -1;

                    WiredOutput objLogicOutput = ProtectionSuiteTestBase.DefaultWiredOutputs[iCount2];
                    string strLabel = objLogicOutput.Label;

                    //Reverse calculate the LP from the strLabel
                    if (!String.IsNullOrEmpty(strLabel))
                    {
                        // The label is split on underscores. Labels with fewer than two parts keep
                        // their channel, and the first part names the source whose pin is used.
                        string[] saVoltCurrPair = strLabel.Split(new Char[] { '_' });
                        //If we dont get a voltage current pair,continue,there will be syncd LP's
                        if (saVoltCurrPair.Length >= 2)
                        {
                            if (saVoltCurrPair[1] == "L2")
                            {
                                objLogicOutput.ChannelID = "LP" + iLastLp.ToString();
                                iLastLp++;
                                continue;
                            }

                            // For a label such as "X_Y", the pin of source X decides the channel.
                            // A label whose first part names no source is left unchanged.
                            iSrcPin = FindSourcePinNo(oSrcPinConfigInfo, saVoltCurrPair[0]);
                            if (iSrcPin >= 0)
                            {
                                //if source count is 6 and current sources,adjust for 1 - 4,2 - 5,3 - 6...
                                if ((oSrcPinConfigInfo.ContainsVoltage == false) && oSrcPinConfigInfo.CurrentSourcesCount == 6)
                                {
                                    // With six current sources and no voltage source, pins fold in
                                    // pairs onto 1 to 6, as for inputs.
                                    iLpPin = GetCurrentTranslatedPin(iSrcPin);
                                }
                                else //If voltage or
                                {
                                    if (iSrcPin <= 6)
                                        iLpPin = iSrcPin;
                                    else
                                    {
                                        WiredIOPinNumberInfo objWiredIO = new WiredIOPinNumberInfo();
                                        objWiredIO.WiredIndex = iCount2;
                                        objWiredIO.PinId = iSrcPin;
                                        olWiredIn.Add(objWiredIO);
                                    }
                                }
                                // Pins above 6 leave iLpPin at -1, so these outputs first get
                                // "LP-1" until the collision pass renames them.
                                objLogicOutput.ChannelID = "LP" + iLpPin.ToString();
                            }
                        }
                    }
                }

                //Check for collisions
                int iCountSrcPinCollision = olWiredIn.Count;
                // The collision pass gives LP7 and then LP8 to the first outputs found on pins 7
                // to 11, in ascending pin order.
                iLastLn = 7;
                if (iCountSrcPinCollision > 0)
                {
                    for (int iCount = 7; iCount < 12; iCount++)
                    {
                        WiredIOPinNumberInfo objWiredIO = FindWiredIOByPinNo(olWiredIn, iCount);
                        if (objWiredIO != null)
                        {
                            // The counter named iLastLn numbers outputs here as well. It stops
                            // after LP8, so any further collected outputs keep "LP-1".
                            ProtectionSuiteTestBase.DefaultWiredOutputs[objWiredIO.WiredIndex].ChannelID = "LP" + iLastLn.ToString();
                            iLastLn++;
                            if (iLastLn > 8) //Only 8 of these
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// this is called only if first 6 sources are current sources. 
        /// T0R1,T0R2, T0R3 = 1,2,3 T0S1, T0S2, T0S3 = 4,5,6
        /// T1R1,T1R2, T1R3 = 7,8,9, T1S1, T1S2, T1S3 = 10,11,12
        /// </summary>
        /// <param name="pinNo">pin no</param>
        /// <returns>translatd pin</returns>
        private int GetCurrentTranslatedPin(int pinNo)
        {
            int iLN = -1;
            // Pairs of pins fold onto one number: 1 and 4 give 1, 2 and 5 give 2, 3 and 6 give 3,
            // 7 and 10 give 4, 8 and 11 give 5, 9 and 12 give 6. Any other pin gives -1.
            switch (pinNo)
            {
                case 1:
                    iLN = 1;
                    break;
                case 4:
                    iLN = 1;
                    break;
                case 2:
                    iLN = 2;
                    break;
                case 5:
                    iLN = 2;
                    break;
                case 3:
                    iLN = 3;
                    break;
                case 6:
                    iLN = 3;
                    break;
                case 7:
                    iLN = 4;
                    break;
                case 10:
                    iLN = 4;
                    break;
                case 8:
                    iLN = 5;
                    break;
                case 11:
                    iLN = 5;
                    break;
                case 9:
                    iLN = 6;
                    break;
                case 12:
                    iLN = 6;
                    break;
            }
            return iLN;
        }

        /// <summary>
        /// Finds the pin no for a source label
        /// </summary>
        /// <param name="oSrcPinConfigInfo">The o source pin configuration info.</param>
        /// <param name="srcLabel">The SRC label.</param>
        /// <returns>pin no</returns>
        private int FindSourcePinNo(SourcePinConfigInfo oSrcPinConfigInfo, string srcLabel)
        {
            // Returns the pin of the first entry whose name equals the label exactly, or -1 when
            // there is none.
            int pinNo = -1;
            foreach (SourcePinNumber objSrcPinNumber in oSrcPinConfigInfo.SourcePinNumbers)
            {
                if (objSrcPinNumber.Name == srcLabel)
                {
                    pinNo = objSrcPinNumber.PinId;
                    break;
                }
            }
            return pinNo;
        }

        /// <summary>
        /// Finds the Wiredo index that has the pin no
        /// </summary>
        /// <param name="olWiredIO">The ol wired IO.</param>
        /// <param name="pinNo">The pin no.</param>
        /// <returns></returns>
        private WiredIOPinNumberInfo FindWiredIOByPinNo(List<WiredIOPinNumberInfo> olWiredIO, int pinNo)
        {
            // Returns the first collected entry on the pin, or null. Later entries on the same pin
            // are never returned.
            foreach (WiredIOPinNumberInfo srcWiredIO in olWiredIO)
            {
                if (srcWiredIO.PinId == pinNo)
                {
                    return srcWiredIO;
                }
            }
            return null;
        }
        #endregion

        #region HELPERS

        /// <summary>
        /// sets battery high low
        /// </summary>
        /// <param name="oPsTestBase">ps test base</param>
        /// <param name="sHigh">high</param>
        /// <param name="sLow">low</param>
        protected void SetBatteryHighLow(ProtectionSuiteTestBase oPsTestBase, string sHigh, string sLow)
        {
            // Both battery connections are overwritten with the given strings.
            oPsTestBase.BatteryConnectionsHI.CurrentValue = sHigh;
            oPsTestBase.BatteryConnectionsLO.CurrentValue = sLow;
        }
        #endregion
    }
}
