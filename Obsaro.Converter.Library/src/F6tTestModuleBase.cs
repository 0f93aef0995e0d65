/*
 * Converts one legacy F6 test definition and its stored results into a ProtectionSuite test
 * object. ReadFromDbOrXml loads the common char row, source rows, graph scales and tested faults
 * from ODBC tables into this base's fields. WriteProtectionSuiteTest then picks the test class by
 * test type and writes its sources, using the configuration index from the common or wavesim data.
 * After base.ConvertData, non-Wavesim tests reach WriteProtectionSuiteResult, a hook from which
 * derived classes can call WriteResultToPS; that method checks the per-fault-type dictionaries,
 * builds one TestRun and attaches it only if it holds results. TestDefinition and
 * TestCommonCharData feed most steps, so the readers must run before the writers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;
using Obsaro.Units;
using System.Data;

namespace Obsaro.Converter.Library
{
    public abstract class F6tTestModuleBase : ObsaroTestBase
    {
        #region Data Members
        /// <summary>
        /// Connection that WriteResultToPS passes to ConvertF6tResultTestCondition. No method in
        /// this class assigns it; the read methods here take their connection as a parameter
        /// instead.
        /// </summary>
        protected OdbcDb _odbcDb;
        /// <summary>
        /// Test data given to the constructor. Its TestType is handed to every
        /// F6tTestCommonCharData built from a Test_Common_Char row.
        /// </summary>
        protected TestData _testData;
        /// <summary>
        /// Base system frequency from the constructor. The result writers pass it to
        /// ConvertTimeValue with each actual time, so changing it changes every converted time in a
        /// run.
        /// </summary>
        protected double dFrequency;
        /// <summary>
        /// Backing field of TestCommonCharData. It stays null until a Test_Common_Char row is read.
        /// WriteTriggers and WriteF6tSources check for null, but EnableSVSource and the time-based
        /// result writers read its members directly, so they need it loaded first.
        /// </summary>
        private F6tTestCommonCharData _testCommonCharData;
        /// <summary>
        /// Sources for the current definition, one entry per run of equal source names.
        /// ReadF6tSourceDataFromDb clears and refills it, AddSource appends to it, and
        /// ReoderSourceindex overwrites its front in place.
        /// </summary>
        private List<F6tSourceData> _f6tSourceDataList = new List<F6tSourceData>();
        /// <summary>
        /// Graph scale records. Entries are appended and never cleared here, so each call to the
        /// reader adds to what is already held.
        /// </summary>
        private List<F6tGraphScaleData> _f6tGraphScaleDataList = new List<F6tGraphScaleData>();
        /// <summary>
        /// Tested fault records, appended one per row of Test_Definition_Tested_Faults.
        /// </summary>
        private List<F6tTestedFaultsData> _f6tTestedFaultDataList = new List<F6tTestedFaultsData>();
        /// <summary>
        /// Zone records for all fault types. GetFaultwiseZoneData filters this list, and nothing in
        /// this class adds to it.
        /// </summary>
        private List<F6tTestedZoneData> _testedZoneDataList = new List<F6tTestedZoneData>();

        /// <summary>
        /// Result and point collections are kept per fault type. The results dictionaries hold
        /// measured values, and the points dictionaries hold the defined points.
        /// </summary>
        private Dictionary<EFaultType, F6tZCharTestPointDataCollection> m_cZCharTestResults = new Dictionary<EFaultType, F6tZCharTestPointDataCollection>();
        private Dictionary<EFaultType, F6tZCharTestPointDataCollection> m_cZCharTestPoints = new Dictionary<EFaultType, F6tZCharTestPointDataCollection>();

        private Dictionary<EFaultType, F6tZTimeTestPointDataCollection> m_cZTimeTestResults = new Dictionary<EFaultType, F6tZTimeTestPointDataCollection>();
        private Dictionary<EFaultType, F6tZTimeTestPointDataCollection> m_cZTimeTestPoints = new Dictionary<EFaultType, F6tZTimeTestPointDataCollection>();

        private Dictionary<EFaultType, F6tZMTATestPointDataCollection> m_cZMTATestResults = new Dictionary<EFaultType, F6tZMTATestPointDataCollection>();
        private Dictionary<EFaultType, F6tZMTATestPointDataCollection> m_cZMTATestPoints = new Dictionary<EFaultType, F6tZMTATestPointDataCollection>();

        /// <summary>
        /// For DiffChar, GetTestStatus looks at the points dictionary while
        /// WriteDifferentialCharResult reads the results dictionary, so both must be filled for a
        /// DiffChar run to be written.
        /// </summary>
        private Dictionary<EFaultType, F6tDiffCharTestPointDataCollection> m_cDiffCharTestResults = new Dictionary<EFaultType, F6tDiffCharTestPointDataCollection>();
        private Dictionary<EFaultType, F6tDiffCharTestPointDataCollection> m_cDiffCharTestPoints = new Dictionary<EFaultType, F6tDiffCharTestPointDataCollection>();

        /// <summary>
        /// DiffTime follows the same split: GetTestStatus checks the points dictionary and
        /// WriteDifferentialTimeResult writes from the results dictionary.
        /// </summary>
        private Dictionary<EFaultType, F6tDiffTimeTestPointDataCollection> m_cDiffTimeTestResults = new Dictionary<EFaultType, F6tDiffTimeTestPointDataCollection>();
        private Dictionary<EFaultType, F6tDiffTimeTestPointDataCollection> m_cDiffTimeTestPoints = new Dictionary<EFaultType, F6tDiffTimeTestPointDataCollection>();

        /// <summary>
        /// IChar and VFChar share these IVF collections. GetTestStatus and WriteIVFResult both read
        /// the results dictionary for either type.
        /// </summary>
        private Dictionary<EFaultType, F6tIVFCommonCharDataCollection> m_cIVFTestResults = new Dictionary<EFaultType, F6tIVFCommonCharDataCollection>();
        private Dictionary<EFaultType, F6tIVFCommonCharDataCollection> m_cIVFTestPoints = new Dictionary<EFaultType, F6tIVFCommonCharDataCollection>();

        /// <summary>
        /// Directional tests keep points and results in one dictionary, so the status check and
        /// WriteDirectionalResult read the same data.
        /// </summary>
        private Dictionary<EFaultType, F6tDirTestPointDataCollection> m_oDirTestPointsAndResults = new Dictionary<EFaultType, F6tDirTestPointDataCollection>();

        #endregion

        #region Properties

        protected F6tTestCommonCharData TestCommonCharData
        {
            get { return _testCommonCharData; }
            set { _testCommonCharData = value; }
        }

        /// <summary>
        /// Each of these getters hands out the live dictionary, not a copy. The fields are private
        /// and this class never adds to them, so entries reach the writers only through these
        /// references.
        /// </summary>
        public Dictionary<EFaultType, F6tZCharTestPointDataCollection> F6tZCharTestResults
        {
            get { return m_cZCharTestResults; }
        }

        public Dictionary<EFaultType, F6tZCharTestPointDataCollection> F6tZCharTestPoints
        {
            get { return m_cZCharTestPoints; }
        }

        public Dictionary<EFaultType, F6tZTimeTestPointDataCollection> F6tZTimeTestResults
        {
            get { return m_cZTimeTestResults; }
        }

        public Dictionary<EFaultType, F6tZTimeTestPointDataCollection> F6tZTimeTestPoints
        {
            get { return m_cZTimeTestPoints; }
        }

        public Dictionary<EFaultType, F6tZMTATestPointDataCollection> F6tZMTATestResults
        {
            get { return m_cZMTATestResults; }
        }

        public Dictionary<EFaultType, F6tZMTATestPointDataCollection> F6tZMTATestPoints
        {
            get { return m_cZMTATestPoints; }
        }

        public Dictionary<EFaultType, F6tDiffCharTestPointDataCollection> F6tDiffCharTestResults
        {
            get { return m_cDiffCharTestResults; }
        }

        public Dictionary<EFaultType, F6tDiffCharTestPointDataCollection> F6tDiffCharTestPoints
        {
            get { return m_cDiffCharTestPoints; }
        }

        public Dictionary<EFaultType, F6tDiffTimeTestPointDataCollection> F6tDiffTimeTestResults
        {
            get { return m_cDiffTimeTestResults; }
        }

        public Dictionary<EFaultType, F6tDiffTimeTestPointDataCollection> F6tDiffTimeTestPoints
        {
            get { return m_cDiffTimeTestPoints; }
        }

        public Dictionary<EFaultType, F6tIVFCommonCharDataCollection> F6tIVFTestResults
        {
            get { return m_cIVFTestResults; }
        }

        public Dictionary<EFaultType, F6tIVFCommonCharDataCollection> F6tIVFTestPoints
        {
            get { return m_cIVFTestPoints; }
        }

        public Dictionary<EFaultType, F6tDirTestPointDataCollection> F6tDirTestPointsAndResults
        {
            get { return m_oDirTestPointsAndResults; }
        }

        /// <summary>
        /// The list properties below have setters that replace the backing field itself, so code
        /// that uses the field and code that uses the property always see the same list.
        /// </summary>
        protected List<F6tSourceData> F6tSourceDataList
        {
            get { return _f6tSourceDataList; }
            set { _f6tSourceDataList = value; }
        }

        protected List<F6tGraphScaleData> F6tGraphScaleDataList
        {
            get { return _f6tGraphScaleDataList; }
            set { _f6tGraphScaleDataList = value; }
        }

        protected List<F6tTestedFaultsData> F6tTestedFaultDataList
        {
            get { return _f6tTestedFaultDataList; }
            set { _f6tTestedFaultDataList = value; }
        }

        protected List<F6tTestedZoneData> TestedZoneDataList
        {
            get { return _testedZoneDataList; }
            set { _testedZoneDataList = value; }
        }

        /// <summary>
        /// Wavesim main record. For Wavesim tests it is the only source of the predefined
        /// configuration index, and WriteF6tSources falls back to 20 when it is null.
        /// </summary>
        protected F6tWavesimMainData WavesimMainData { get; set; }

        /// <summary>
        /// Fault types that logic outputs are written for. Subclasses may widen or narrow this
        /// list.
        /// </summary>
        protected virtual List<EFaultType> FaultTypes
        {
            // A new list is built on every read, so a caller that changes the returned list does
            // not change later reads. None is included here but not in ElementFaultTypes.
            get { return new List<EFaultType> { EFaultType.AG, EFaultType.BG, EFaultType.CG, EFaultType.None }; }
        }

        /// <summary>
        /// Phase-to-ground fault types only, returned as a new list on each read. Derived classes
        /// may override it.
        /// </summary>
        protected virtual List<EFaultType> ElementFaultTypes
        {
            get { return new List<EFaultType> { EFaultType.AG, EFaultType.BG, EFaultType.CG }; }
        }

        /// <summary>
        /// Fault types whose results are counted to decide whether a run is kept.
        /// </summary>
        protected virtual List<EFaultType> TestFaultTypes
        {
            // GetResultCount counts these ten fault types. None is not among them, so results
            // stored under None never make a run count as holding results.
            get { return new List<EFaultType> { EFaultType.AG, EFaultType.BG, EFaultType.CG, EFaultType.AB, EFaultType.BC, EFaultType.CA, EFaultType.ABG, EFaultType.BCG, EFaultType.CAG, EFaultType.ABCG }; }
        }

        /// <summary>
        /// Defaults to TimeDiff. WriteDifferentialCharResult rescales values only when this is
        /// CurrentDiff.
        /// </summary>
        protected EScale Scale { get; set; } = EScale.TimeDiff;

        /// <summary>
        /// Only the TVB value is tested in this class, and it makes DiffChar results store an
        /// undefined point grid.
        /// </summary>
        protected EDiffTestMethod TestMethod { get; set; }

        protected bool IsF6TesTVer4
        {
            get 
            { 
                // Database version 83 and above uses the newer record layout, and readers such as
                // F6tTestCommonCharData and F6tTestDefinitionData are told which layout to parse.
                return _dbVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_4_0; 
            }
        }

        #endregion

        #region Functions
        /// <summary>
        /// Keeps its own copies of the test data and base frequency and sets _dbVersion.
        /// IsF6TesTVer4 and ReadTestDefsFromDbNew compare that version with the version 4 schema
        /// constant to pick the record layout.
        /// </summary>
        public F6tTestModuleBase(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
            _testData = testData;
            _dbVersion = dbVersion;
            dFrequency = baseFreq;
        }

        /// <summary>
        /// Returns null unless a derived class overrides it. WriteZCharResult calls it once per
        /// ZChar point, passing the point's fault type.
        /// </summary>
        protected virtual VectorFormulaImpedance GetTestLineOrigin(EFaultType eFaultType)
        {
            return null;
        }

        protected bool IsHistory { get; set; }

        /// <summary>
        /// Empty hook. Derived classes override it to set up their graph scales.
        /// </summary>
        protected virtual void SetGraphScale()
        {
        }

        /// <summary>
        /// Copies one graph scale record onto a plot settings object, axis by axis. Each axis is
        /// handled on its own, so a record with auto range on only for Y still keeps its X limits.
        /// </summary>
        protected void SetLocalPlotSettings(EFunctionType eFunctionType, LocalPlotSettings oLocalPlotSettings, F6tGraphScaleData oData)
        {
            // The settings are always reset for the function type, so a null oData leaves them at
            // those defaults.
            oLocalPlotSettings.Initialize(eFunctionType);
            if (oData == null)
            {
                return;
            }
            oLocalPlotSettings.XAxisInfo.IsAutoRange = oData.IsXAxisAtuoRange;
            oLocalPlotSettings.XAxisInfo.IsLogScale = oData.IsXLogScale;
            // With auto range on, Min and Max are stored as 0 and the limits from the record are
            // ignored.
            oLocalPlotSettings.XAxisInfo.Max = oData.IsXAxisAtuoRange ? 0 : oData.XAixsMax;
            oLocalPlotSettings.XAxisInfo.Min = oData.IsXAxisAtuoRange ? 0 : oData.XAixsMin;

            oLocalPlotSettings.YAxisInfo.IsAutoRange = oData.IsYAxisAtuoRange;
            oLocalPlotSettings.YAxisInfo.IsLogScale = oData.IsYLogScale;
            oLocalPlotSettings.YAxisInfo.Max = oData.IsYAxisAtuoRange ? 0 : oData.YAixsMax;
            oLocalPlotSettings.YAxisInfo.Min = oData.IsYAxisAtuoRange ? 0 : oData.YAixsMin;
        }

        /// <summary>
        /// WriteProtectionSuiteResult is empty in this class, so for a test type without an
        /// override only the base conversion has any effect.
        /// </summary>
        public override void ConvertData(OdbcDb odbcDb)
        {
            base.ConvertData(odbcDb);
            // Wavesim tests have no stored results to carry over.
            if (Test.TestType != EF6tTestType.Wavesim)
            {
                WriteProtectionSuiteResult();
            }
        }

        /// <summary>
        /// Builds the ProtectionSuite test object that matches the F6 test type. A null Test does
        /// nothing at all. Wavesim and any unlisted type keep whatever ProtectionSuiteTestBase
        /// already held, yet SetProtectionSuiteTestMacro still runs for them.
        /// </summary>
        protected override void WriteProtectionSuiteTest()
        {
            if (Test != null)
            {
                switch (Test.TestType)
                {

                    case EF6tTestType.DiffChar:
                        ProtectionSuiteTestBase = new F6tDifferentialCharTest();
                        break;

                    case EF6tTestType.DiffTime:
                        ProtectionSuiteTestBase = new F6tDifferentialTimeTest();
                        break;
                    case EF6tTestType.Directional:
                        ProtectionSuiteTestBase = new F6tDirectionalTest();
                        break;
                    case EF6tTestType.IChar:
                        ProtectionSuiteTestBase = new F6tCurrentCharTest();
                        break;
                    case EF6tTestType.VFChar:
                        // A VFChar test with no definition is treated as a voltage test.
                        if (!HasTestDefinition)
                        {
                            ProtectionSuiteTestBase = new F6tVoltageCharTest();
                            break;
                        }

                        // With a definition, the function type decides: F gives a frequency test,
                        // VPerHz a volts-per-hertz test, and every other function type falls back
                        // to a voltage test.
                        switch (TestDefinition.FunctionType)
                        {
                            case EFunctionType.F:
                                ProtectionSuiteTestBase = new F6tFreqCharTest();
                                break;
                            case EFunctionType.VPerHz:
                                ProtectionSuiteTestBase = new F6tVperHzCharTest();
                                break;
                            default:
                                ProtectionSuiteTestBase = new F6tVoltageCharTest();
                                break;
                        }
                        break;
                    case EF6tTestType.ZChar:
                        ProtectionSuiteTestBase = new F6tImpedanceCharTest();
                        break;
                    case EF6tTestType.ZMTA:
                        ProtectionSuiteTestBase = new F6tImpedanceMTATest();
                        break;
                    case EF6tTestType.ZTime:
                        ProtectionSuiteTestBase = new F6tImpedanceTimeTest();
                        break;
                }
                // Called after the switch for every test type, so it sees the test object just
                // chosen.
                SetProtectionSuiteTestMacro();
                // Sources are written only when a test definition exists, since they depend on its
                // instrument and SV settings.
                if (HasTestDefinition)
                {
                    WriteF6tSources();
                }
            }
        }

        /// <summary>
        /// Empty hook that ConvertData calls for non-Wavesim tests once the base conversion has
        /// finished.
        /// </summary>
        protected virtual void WriteProtectionSuiteResult()
        {
        }

        /// <summary>
        /// Test.TestType is read after the base call, so Test must be set by the time the base
        /// reader returns.
        /// </summary>
        protected override void ReadFromDbOrXml(OdbcDb odbcDb)
        {
            base.ReadFromDbOrXml(odbcDb);
            // Wavesim tests skip the common char, source, scale and fault readers.
            if (Test.TestType != EF6tTestType.Wavesim)
            {

                ReadCommonDataFromDb(odbcDb);
            }
        }

        /// <summary>
        /// Nothing is read without a test definition. The common data is read first because the
        /// source reader takes its configuration index from it.
        /// </summary>
        protected virtual void ReadCommonDataFromDb(OdbcDb odbcDb)
        {
            if (HasTestDefinition)
            {
                ReadF6tTestCommonCharDataFromDb(odbcDb);
                // Directional and IChar tests read no source rows.
                if (Test.TestType != EF6tTestType.Directional && Test.TestType != EF6tTestType.IChar)
                {
                    ReadF6tSourceDataFromDb(odbcDb);
                }
                // Unlike sources, graph scales and tested faults are read for every test type that
                // has a definition, Directional and IChar included.
                ReadF6tGraphScaleDataFromDb(odbcDb, Test.TestType);
                ReadF6tTestedFaultsDataFromDb(odbcDb, Test.TestType);
            }
        }

        /// <summary>
        /// Loads the Test_Common_Char row for the current definition id. On a null data set or
        /// table it returns without touching TestCommonCharData, so a value set earlier stays. The
        /// layout flag IsF6TesTVer4 tells the row parser which record format to read.
        /// </summary>
        private void ReadF6tTestCommonCharDataFromDb(OdbcDb odbcDb)
        {
            DataSet oDataSet = null;
            try
            {
                string strQuery = ConverterHelper.BuildFormattedString("SELECT * FROM Test_Common_Char WHERE Test_Definition_ID = {0} ORDER BY Test_Definition_ID", TestDefinition.TestDefinitionId);
                oDataSet = odbcDb.ExecuteDataSet(strQuery);
            }
            catch (ObsaroException oObsaroException)
            {
                throw oObsaroException;
            }

            if (oDataSet == null)
            {
                return;
            }

            DataTable oDataTable = oDataSet.Tables[0];
            if (oDataTable == null)
            {
                return;
            }

            F6tTestCommonCharData data = null;
            foreach (DataRow oRow in oDataTable.Rows)
            {
                // When several rows match, the last row read becomes TestCommonCharData.
                data = new F6tTestCommonCharData(oRow, _testData.TestType, TestDefinition.FunctionType, IsF6TesTVer4);
                if (data != null)
                {
                    TestCommonCharData = data;
                }
            }
            // Instrument type and bank size are taken from the common data, which
            // ReadF6tSourceDataFromDb may then override for an F6150A.
            if (TestCommonCharData != null)
            {
                TestDefinition.InstrumentIs6300 = TestCommonCharData.InstrumentIs6300;
                TestDefinition.InstrumentBankSize = TestCommonCharData.InstrumentBankSize;
            }
        }

        /// <summary>
        /// Reads the source rows for the current definition and collapses adjacent rows with the
        /// same name into one entry. It then derives bank size, source and SV set counts, and the
        /// SV source sets from the result. The common or wavesim data should be loaded first, since
        /// the configuration index is taken from it.
        /// </summary>
        protected virtual void ReadF6tSourceDataFromDb(OdbcDb odbcDb)
        {
            List<F6tSourceData> cLSourceData = new List<F6tSourceData>();
            DataSet oDataSet = null;
            // Default configuration index used when neither the common data nor the wavesim data
            // has been read.
            int predefinedConfigIndex = 18;
            if (_testCommonCharData != null || WavesimMainData != null)
            {
                // For Wavesim tests the index comes from WavesimMainData, and otherwise from the
                // common data. The check above passes if either record is present, so the record
                // that matches the test type must be the one loaded.
                predefinedConfigIndex = Test.TestType == EF6tTestType.Wavesim ? WavesimMainData.PredefinedConfigIndex : _testCommonCharData.PredefinedConfigIndex;
            }
            try
            {
                string strQuery = ConverterHelper.BuildFormattedString("SELECT * FROM Sources WHERE Test_Definition_ID = {0}", TestDefinition.TestDefinitionId);
                oDataSet = odbcDb.ExecuteDataSet(strQuery);
            }
            catch (ObsaroException oObsaroException)
            {
                throw oObsaroException;
            }
            // srcName starts empty, so the first row always begins a new run unless its SourceName
            // is also empty.
            string srcName = string.Empty;
            if (oDataSet == null)
            {
                return;
            }

            DataTable oDataTable = oDataSet.Tables[0];
            if (oDataTable == null)
            {
                return;
            }

            F6tSourceData oData = null;
            // The list is cleared before it is filled, so rereading replaces the sources rather
            // than appending to them.
            F6tSourceDataList.Clear();
            foreach (DataRow row in oDataTable.Rows)
            {
                oData = null;
                // Each row is parsed with the configuration index and the relay's phase names.
                oData = new F6tSourceData(row, predefinedConfigIndex, ProtectionSuiteRelay.PhaseNamesString);
                // Rows with the same SourceName only count as one source when they are adjacent.
                // The first row of each run goes into the list, and the later rows only raise its
                // srcParallel count. The query has no ORDER BY, so this relies on the order the
                // rows come back in.
                if (srcName != oData.SourceName)
                {
                    F6tSourceDataList.Add(oData);
                    cLSourceData.Add(oData);
                }

                // srcParallel ends up holding the number of consecutive rows per source name. For
                // example, rows named I1, I1, I1, V1 give I1 = 3 and V1 = 1, and only one I1 entry
                // and one V1 entry are added to the list.
                if (srcName == oData.SourceName)
                {
                    srcParallel[oData.SourceName] = 1 + (int)srcParallel[oData.SourceName];
                }
                else
                {
                    srcParallel[oData.SourceName] = 1;
                }
                srcName = oData.SourceName;
            }

            // An F6150A model on a non-6300 instrument forces a bank size of 2. This overrides the
            // value copied from the common data.
            if (F6tSourceDataList.Count > 0 && F6tSourceDataList[0].F6ModelNo == "F6150A" && TestDefinition.InstrumentIs6300 == false)
            {
                TestDefinition.InstrumentBankSize = 2;
            }

            
            // Order matters here. Counting sources and SV sets needs F6tSourceDataList to be
            // filled first, and the SV source sets are built from those counts before the used-set
            // info is read.
            SetNofConvAndSVSets();
            CreateSVSourceSets();
            if (IsF6TesTVer4)
            {
                ReadUsedSVSetInfoFromDB(odbcDb);
            }            
        }

        /// <summary>
        /// Takes the model number from the first listed source, so at least one source must already
        /// exist.
        /// </summary>
        protected void AddSource(int ixPin, string sSourceName)
        {
            F6tSourceData oSourceData = new F6tSourceData();
            oSourceData.SourceIndex = ixPin;
            oSourceData.SourceName = sSourceName;
            oSourceData.F6ModelNo = F6tSourceDataList[0].F6ModelNo;
            // New sources start enabled, so WriteUsedSources keeps them.
            oSourceData.EnableSource = true;
            F6tSourceDataList.Add(oSourceData);
        }

        /// <summary>
        /// Only SV sets 2, 3 and 4 are handled; set 1 and any other value change nothing. When no
        /// source has the computed index, the call does nothing. Sets 3 and 4 read
        /// TestCommonCharData, which must be loaded.
        /// </summary>
        protected void EnableSVSource(int iSVSet, int ixStartSource)
        {
            F6tSourceData oSourceData = null;
            int ixSource = 0;
            switch (iSVSet)
            {
                case 2:
                    // Set 2 uses ixStartSource as given, with no bank offset.
                    oSourceData = F6tSourceDataList.Find(x => x.SourceIndex == ixStartSource);
                    if (oSourceData != null)
                    {
                        oSourceData.EnableSource = true;
                    }
                    break;
                case 3:
                    // SV set 3 starts at source index ixStartSource + 8 when only SV sources
                    // exist, and at ixStartSource itself otherwise. This shifts the mapping down
                    // by one bank of 8 when conventional sources take bank 0.
                    ixSource = TestCommonCharData.IsSVSourcesOnly ? ixStartSource + 8 : ixStartSource;
                    oSourceData = F6tSourceDataList.Find(x => x.SourceIndex == ixSource);
                    if (oSourceData != null)
                    {
                        oSourceData.EnableSource = true;
                    }
                    break;
                case 4:
                    // SV set 4 starts 16 indices after ixStartSource with SV-only sources, and 8
                    // after it otherwise. For example, ixStartSource 4 maps to index 20 or to
                    // index 12.
                    ixSource = TestCommonCharData.IsSVSourcesOnly ? ixStartSource + 16 : ixStartSource + 8;
                    oSourceData = F6tSourceDataList.Find(x => x.SourceIndex == ixSource);
                    if (oSourceData != null)
                    {
                        oSourceData.EnableSource = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds one entry per GraphScale row of the current definition without clearing earlier
        /// entries, so a second call duplicates them.
        /// </summary>
        private void ReadF6tGraphScaleDataFromDb(OdbcDb odbcDb, EF6tTestType eTestType)
        {
            DataSet oDataSet = null;
            try
            {
                string strQuery = ConverterHelper.BuildFormattedString("SELECT * FROM GraphScale WHERE Test_Definition_ID = {0} ", TestDefinition.TestDefinitionId);
                oDataSet = odbcDb.ExecuteDataSet(strQuery);
            }
            catch (ObsaroException oObsaroException)
            {
                // If the query fails before any data set is returned, one default scale entry is
                // added and the method returns without rethrowing.
                if (oDataSet == null)
                {
                    _f6tGraphScaleDataList.Add(new F6tGraphScaleData());
                }
                else
                {
                    throw oObsaroException;
                }
            }
            if (oDataSet == null)
            {
                return;
            }

            DataTable oDataTable = oDataSet.Tables[0];
            if (oDataTable == null)
            {
                return;
            }

            F6tGraphScaleData oData = null;
            foreach (DataRow row in oDataTable.Rows)
            {
                oData = null;
                // Each row is parsed in the context of the test type and the definition's function
                // type.
                oData = new F6tGraphScaleData(row, eTestType, TestDefinition.FunctionType);
                _f6tGraphScaleDataList.Add(oData);
            }
        }

        /// <summary>
        /// Adds one F6tTestedFaultsData per Test_Definition_Tested_Faults row. Query failures
        /// propagate, and a null data set or table leaves the list as it was.
        /// </summary>
        private void ReadF6tTestedFaultsDataFromDb(OdbcDb odbcDb, EF6tTestType eTestType)
        {
            DataSet oDataSet = null;
            try
            {
                string strQuery = ConverterHelper.BuildFormattedString("SELECT * FROM Test_Definition_Tested_Faults WHERE Test_Definition_Id = {0} ", TestDefinition.TestDefinitionId);
                oDataSet = odbcDb.ExecuteDataSet(strQuery);
            }
            catch (ObsaroException oObsaroException)
            {
                throw oObsaroException;
            }

            if (oDataSet != null)
            {
                DataTable oDataTable = oDataSet.Tables[0];
                if (oDataTable != null)
                {
                    F6tTestedFaultsData oData = null;
                    foreach (DataRow row in oDataTable.Rows)
                    {
                        oData = null;
                        oData = new F6tTestedFaultsData(row, eTestType, TestDefinition.FunctionType);
                        _f6tTestedFaultDataList.Add(oData);
                    }
                }
            }
        }

        /// <summary>
        /// Returns every Test_Definition_Main row for the given test id as a definition object, in
        /// the order the rows come back. A null data set or table gives an empty list, never null.
        /// The connection is handed to each definition's constructor together with the layout flag.
        /// </summary>
        protected List<F6tTestDefinitionData> ReadTestDefsFromDbNew(int testId, OdbcDb odbcDb)
        {
            DataSet oDataSet = null;
            List<F6tTestDefinitionData> testDefinitions = new List<F6tTestDefinitionData>();

            try
            {
                string strQuery = ConverterHelper.BuildFormattedString("SELECT * FROM Test_Definition_Main WHERE Test_ID = {0}", testId);
                oDataSet = odbcDb.ExecuteDataSet(strQuery);
            }
            catch (ObsaroException oObsaroException)
            {
                throw oObsaroException;
            }

            if (oDataSet == null)
            {
                return testDefinitions;
            }

            DataTable oDataTable = oDataSet.Tables[0];
            if (oDataTable == null)
            {
                return testDefinitions;
            }

            F6tTestDefinitionData data = null;
            foreach (DataRow oRow in oDataTable.Rows)
            {
                // Same comparison as IsF6TesTVer4, recomputed for each row from _dbVersion.
                bool isF6TesTVer4 = _dbVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_4_0;
                data = new F6tTestDefinitionData(oRow, odbcDb, isF6TesTVer4);
                testDefinitions.Add(data);
            }
            return testDefinitions;
        }

        private void SetNofConvAndSVSets()
        {
            int iNoOfConvSources = 0;
            int iNoOfSVSets = 0;
            // Only the source indices are passed on. The helper derives the conventional source
            // count and the SV set count from them.
            int[] cSourceIndex = new int[_f6tSourceDataList.Count];
            for (int i = 0; i < _f6tSourceDataList.Count; i++)
            {
                cSourceIndex[i] = _f6tSourceDataList[i].SourceIndex;
            }
            F6tHelper.GetNoOfSourcesAndSvSets(cSourceIndex, out iNoOfConvSources, out iNoOfSVSets);
            TestDefinition.NoOfConvetionalSources = iNoOfConvSources;
            TestDefinition.NoOfSVSets = iNoOfSVSets;
            // Reset before the check so that a value left by an earlier call does not survive when
            // no SV set is found.
            TestDefinition.IsSVSourceUsed = false;
            // The SV flag follows the SV set count: true when at least one SV set was found.
            if (iNoOfSVSets > 0)
            {
                TestDefinition.IsSVSourceUsed = true;
            }
        }

        /// <summary>
        /// Writes the sources into the ProtectionSuite test in two passes. The first pass walks
        /// F6tSourceDataList, possibly reordered, inserting every source and building the
        /// instrument configuration. WriteUsedSources then replaces the inserted sources with the
        /// enabled ones from the snapshot. Without ProtectionSuiteTestBase the method returns
        /// before anything is attached.
        /// </summary>
        protected void WriteF6tSources()
        {
            // Copies the references, not the sources. A flag such as EnableSource set on an entry
            // is seen through both lists, but reordering F6tSourceDataList leaves the order of
            // this list alone.
            List<F6tSourceData> cSourceData = new List<F6tSourceData>();
            foreach (F6tSourceData item in F6tSourceDataList)
            {
                cSourceData.Add(item);
            }

            // Only non-6300 instruments are reordered.
            if (!TestDefinition.InstrumentIs6300)
            {
                ReoderSourceindex(cSourceData);
            }

            string strSVSourceName = string.Empty;
            int iSVSourceIndex = 0;

            // When the common or wavesim data is missing, index 20 is used. This sends the sources
            // down the 6150 path, where each source adds its own config entry.
            int predefinedConfigIndex = Test.TestType == EF6tTestType.Wavesim
                ? (WavesimMainData == null ? 20 : WavesimMainData.PredefinedConfigIndex)
                : (TestCommonCharData == null ? 20 : TestCommonCharData.PredefinedConfigIndex);
            // At most one of these three flags is true. Any other index is a predefined
            // configuration whose entries are renamed by position in the loop below.
            bool is6150 = predefinedConfigIndex == 20;
            bool is6150OpenDelta = predefinedConfigIndex == 21;
            bool is6180 = predefinedConfigIndex == 22;

            InstrumentConfiguration cPSConfig = null;

            if (is6150OpenDelta)
            {
                // Open-delta starts from an empty configuration, and each conventional source adds
                // its own entry in the loop below. The 6180 index (22) leaves cPSConfig null, so
                // no configuration is attached to the test.
                cPSConfig = new InstrumentConfiguration();
            }
            else if (!is6180)
            {
                cPSConfig = InstrumentConfiguration.GetConfiguration(predefinedConfigIndex);
            }

            int ixConventionalSource = 0;
            // This is checked only after the configuration is built. When there is no test object,
            // the configuration is dropped and nothing is written.
            if (ProtectionSuiteTestBase == null)
            {
                return;
            }
            // AutoUpgradeToTransient is always switched on, while ForceTransient follows the
            // definition.
            ProtectionSuiteTestBase.ForceTransient = TestDefinition.ForceTransient;
            ProtectionSuiteTestBase.AutoUpgradeToTransient = true;

            foreach (F6tSourceData oSourceData in F6tSourceDataList)
            {
                int svSet = 0;
                if (oSourceData.IsSVSource)
                {
                    // Characters 3 and 4 of an SV source name identify its SV group. When the
                    // group changes, the position inside the group restarts at 0. Names shorter
                    // than five characters throw here.
                    if (!strSVSourceName.Equals(oSourceData.SourceName.Substring(3, 2).Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        iSVSourceIndex = 0;
                    }

                    if (oSourceData.IsSVSet1)
                    {
                        // The SV channel comes from the used-set rows when they exist. Otherwise
                        // sets 1, 2 and 3 fall back to channel 0, 1 and 2.
                        svSet = F6tUsedSVSetDataList.Count > 0 ? F6tUsedSVSetDataList[0].SVChannelNo : 0;
                    }
                    else if (oSourceData.IsSVSet2)
                    {
                        svSet = F6tUsedSVSetDataList.Count > 1 ? F6tUsedSVSetDataList[1].SVChannelNo : 1;
                    }
                    else if (oSourceData.IsSVSet3)
                    {
                        svSet = F6tUsedSVSetDataList.Count > 2 ? F6tUsedSVSetDataList[2].SVChannelNo : 2;
                    }
                    // The SV source goes into the SV set chosen above, at its position inside its
                    // SV group and at the overall insertion position.
                    ProtectionSuiteTestBase.InsertNewSVSourceAt(ProtectionSuiteRelay.SVSourceSets[svSet], iSVSourceIndex, ixConventionalSource);
                }
                else
                {
                    Source oSource = ProtectionSuiteTestBase.InsertNewSourceAt(ixConventionalSource, oSourceData.SourceName);
                    if (is6150)
                    {
                        // On the 6150 path the configuration entry is built from the source index
                        // and the new source's channel id, and that entry is then linked back to
                        // the source.
                        SourceConfig config = cPSConfig.AddConfig(oSourceData.SourceIndex, oSource.ChannelID);
                        oSource.Config = config;
                    }

                    if (cPSConfig != null && !is6150OpenDelta && !is6150)
                    {
                        // For a predefined configuration, the entry at the same position is
                        // renamed after the source. The configuration must hold an entry at that
                        // position, and the position counts SV sources too.
                        cPSConfig.SourceConfigurations[ixConventionalSource].ChannelID = oSourceData.SourceName;
                    }
                    else if (is6150OpenDelta)
                    {
                        cPSConfig.AddConfig(oSourceData.SourceIndex, oSourceData.SourceName);
                    }
                }

                if (oSourceData.IsSVSource)
                {
                    iSVSourceIndex++;
                    strSVSourceName = oSourceData.SourceName.Substring(3, 2).Trim();
                }
                // ixConventionalSource advances for SV sources as well, so it is the overall
                // insertion position and not a count of conventional sources.
                ixConventionalSource++;
            }
            // Attached even when it is null, which is the case for index 22.
            ProtectionSuiteTestBase.Configuration = cPSConfig;
            // WriteUsedSources clears everything inserted above and inserts again from the
            // snapshot taken before the reorder, keeping only enabled sources. The final source
            // list therefore follows cSourceData. This loop still decides the Configuration
            // entries.
            WriteUsedSources(cSourceData);
        }

        private void ReoderSourceindex(List<F6tSourceData> cSourceData)
        {
            // Fixed visiting order for source indices 0 to 11. Sources found in this order are
            // written back over the front of _f6tSourceDataList, so the list is reordered in
            // place. Sources whose index is not in the table are not placed by the loop. The
            // caller's cSourceData copy keeps the order as read.
            int[] aiSourceIndex = new int[] { 0, 1, 2, 8, 7, 6, 3, 4, 5, 11, 10, 9 };
            // Example: with sources 0 to 8 present, the visiting order finds 0, 1, 2, 8, 7, 6, 3,
            // 4, 5, so the first nine slots are overwritten in that order. With only 0 to 5
            // present, the order found is 0, 1, 2, 3, 4, 5, so nothing changes.
            int iFinalSourceIndex = 0;
            for (int ix = 0; ix < aiSourceIndex.Length; ix++)
            {
                F6tSourceData existingSource = cSourceData.Find(i => i.SourceIndex == aiSourceIndex[ix]);
                if (existingSource != null)
                {
                    if (existingSource.SourceIndex < 12)
                    {
                        _f6tSourceDataList[iFinalSourceIndex] = existingSource;
                        iFinalSourceIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the test's source list from the snapshot, inserting only enabled sources. The
        /// insertion slot ixSource advances only for sources actually inserted, so the final
        /// positions have no gaps. For example, conventional sources A (enabled), B (disabled) and
        /// C (enabled) end up at slots 0 and 1.
        /// </summary>
        private void WriteUsedSources(List<F6tSourceData> cSourceData)
        {
            // Removes everything the first pass in WriteF6tSources inserted before inserting
            // again.
            ProtectionSuiteTestBase.ClearSources();
            
            int ixSource = 0;
            int iSVSourceIndex = 0;
            string strSVSourceName = string.Empty;
            foreach (F6tSourceData oSourceData in cSourceData)
            {
                int svSet = 0;
                if (oSourceData.IsSVSource)
                {
                    // The SV group is taken from characters 3 and 4 of the name, as in
                    // WriteF6tSources, so the same minimum name length applies.
                    if (!strSVSourceName.Equals(oSourceData.SourceName.Substring(3, 2).Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        iSVSourceIndex = 0;
                    }

                    if (oSourceData.IsSVSet1)
                    {
                        svSet = F6tUsedSVSetDataList.Count > 0 ? F6tUsedSVSetDataList[0].SVChannelNo : 0;
                    }
                    else if (oSourceData.IsSVSet2)
                    {
                        svSet = F6tUsedSVSetDataList.Count > 1 ? F6tUsedSVSetDataList[1].SVChannelNo : 1;
                    }
                    else if (oSourceData.IsSVSet3)
                    {
                        svSet = F6tUsedSVSetDataList.Count > 2 ? F6tUsedSVSetDataList[2].SVChannelNo : 2;
                    }
                    if (oSourceData.EnableSource)
                    {
                        ProtectionSuiteTestBase.InsertNewSVSourceAt(ProtectionSuiteRelay.SVSourceSets[svSet], iSVSourceIndex, ixSource);
                    }
                }
                else
                {
                    // A disabled conventional source is skipped without advancing ixSource.
                    if (!oSourceData.EnableSource)
                    {
                        continue;
                    }
                    ProtectionSuiteTestBase.InsertNewSourceAt(ixSource, oSourceData.SourceName);
                    ixSource++;
                }

                if (oSourceData.IsSVSource)
                {
                    iSVSourceIndex++;
                    if (oSourceData.EnableSource)
                    {
                        // An SV source only takes an insertion slot when it is enabled, but it
                        // always advances its position inside its SV group.
                        ixSource++;
                    }
                    strSVSourceName = oSourceData.SourceName.Substring(3, 2).Trim();
                }
            }
        }

        /// <summary>
        /// One wired input and one trigger are added per trigger entry. With no common data, no
        /// triggers are added.
        /// </summary>
        protected void WriteTriggers(F6tTestBase oTest)
        {
            if (TestCommonCharData == null)
            {
                return;
            }

            foreach (TriggerInfo trigInfo in TestCommonCharData.Triggers)
            {
                Trigger oTrigger = new Trigger();
                WiredInput wiredInput = oTest.AddNewWiredInput();
                // The trigger event comes from the sense condition alone, while the wired input
                // type depends on both the input type and the sense condition.
                SetTrigger(oTrigger, wiredInput, trigInfo.Label, trigInfo.ChannelID, trigInfo.FaultType, GetTriggerEvent(trigInfo.SenseCondition), GetSenseTransitionType(trigInfo.InputType, trigInfo.SenseCondition));
                oTest.Triggers.Add(oTrigger);
            }
        }

        /// <summary>
        /// Fills a wired input and a trigger from the given values. The sense type is always Logic,
        /// and the wired input becomes the trigger's sense input, so the input type set last is
        /// stored on that same wired input object.
        /// </summary>
        protected void SetTrigger(Trigger trigger, WiredInput wiredInput, string label, string channelId, EFaultType eFaultType, ETriggerEvent eTriggerEvent, EWiredInput eWiredInput)
        {
            wiredInput.Label = label;
            wiredInput.ChannelID = channelId;

            trigger.SenseInputType = ESenseType.Logic;

            trigger.FaultType = eFaultType;
            trigger.SenseInput.Trigger = wiredInput;
            trigger.SenseInput.Trigger.ChannelID = wiredInput.ChannelID;
            trigger.SenseInput.Event = eTriggerEvent;
            trigger.SenseInput.Trigger.InputType = eWiredInput;
        }

        /// <summary>
        /// Writes one IVF result per stored point into the run, for IChar and VFChar tests. The
        /// expected value and both tolerances are set in the test's time unit, so
        /// TestCommonCharData must be loaded.
        /// </summary>
        protected void WriteIVFResult(TestRun psTestRun)
        {
            F6tResultInfoIVF oResult = null;
            TestPointResult oPointResult = null;

            foreach (KeyValuePair<EFaultType, F6tIVFCommonCharDataCollection> kvp in F6tIVFTestResults)
            {
                // A fault type is skipped unless at least one of its points is marked as tested.
                // Once one is, every point of that fault type is written, including untested ones.
                if (!IsTestRunIVF(kvp))
                {
                    continue;
                }

                foreach (F6tIVFCommonCharData oData in kvp.Value.TestPoints)
                {
                    // Points are created in primary units.
                    F6tTestPointIVF testPoint = new F6tTestPointIVF(EUnitsType.Primary);
                    testPoint.Expected.Operation = oData.ResultExpected;
                    testPoint.Expected.Value.SetCurrentValueInUnits(oData.Expected, TestCommonCharData.TimeUnit);

                    testPoint.Expected.Tolerance.MaxType = oData.MaxTimeType;
                    testPoint.Expected.Tolerance.Plus.SetCurrentValueInUnits(oData.Max, TestCommonCharData.TimeUnit);

                    testPoint.Expected.Tolerance.MinType = oData.MinTimeType;
                    testPoint.Expected.Tolerance.Minus.SetCurrentValueInUnits(oData.Min, TestCommonCharData.TimeUnit);
                    oResult = new F6tResultInfoIVF();
                    oResult.FaultType = oData.FaultType;
                    // Multiple, set element index and test quantity are copied onto the result as
                    // stored.
                    oResult.Multiple = oData.Multiple;
                    oResult.SetElementIndex = oData.SetElementIndex;
                    oResult.Value = oData.TestQuantity;

                    // Stored times are in the test's time unit and are converted using the base
                    // frequency before they are compared.
                    double dActualTime = ConvertTimeValue(TestCommonCharData.TimeUnit, Convert.ToDouble(oData.Actual), dFrequency);
                    // The pass or fail flag comes from the stored evaluation code. Set then
                    // receives the converted actual time, the expected window and the definition's
                    // error type.
                    oResult.PassFail = F6tHelper.GetEvalValue(oData.Eval);
                    oResult.Set(oData.ResultOperation, dActualTime, testPoint.Expected, TestDefinition.ErrorType);

                    // Each result is filed under its fault type and its time plot type, which
                    // GetResultCount reads back per plot.
                    oPointResult = new TestPointResult();
                    oPointResult.PrimaryResult = oResult;
                    psTestRun.SetF6tTestPointResult(kvp.Key, oData.PlotType, oPointResult);
                }
            }
        }

        /// <summary>
        /// Returns true at the first point marked as tested. An empty collection gives false, so
        /// its fault type is skipped.
        /// </summary>
        private bool IsTestRunIVF(KeyValuePair<EFaultType, F6tIVFCommonCharDataCollection> cResults)
        {
            bool isTestRunResult = false;
            foreach (F6tIVFCommonCharData oData in cResults.Value.TestPoints)
            {
                if (oData.IsPointTested)
                {
                    isTestRunResult = true;
                    break;
                }
            }

            return isTestRunResult;
        }

        /// <summary>
        /// Writes the directional results. The expected value is the MTA angle, and the expected
        /// lead and lag become the plus and minus values of its window. No unit or time conversion
        /// is applied; angles and tolerances are copied as stored.
        /// </summary>
        protected void WriteDirectionalResult(TestRun psTestRun)
        {
            F6tResultInfoDirectional oResult = null;
            TestPointResult oPointResult = null;

            foreach (KeyValuePair<EFaultType, F6tDirTestPointDataCollection> kvp in F6tDirTestPointsAndResults)
            {
                if (!IsTestRunDirectional(kvp))
                {
                    continue;
                }

                foreach (F6tDirTestPointData oData in kvp.Value.TestPoints)
                {
                    F6tTestPointDirectional testPoint = new F6tTestPointDirectional(string.Empty);
                    testPoint.ElementFaultType = oData.ElementFaultType;
                    testPoint.Expected.Operation = EResultExpected.Magnitude;
                    testPoint.Expected.Value.CurrentValue = oData.ExpectedMTAAngle;

                    testPoint.Expected.Tolerance.MaxType = EToleranceValueType.Value;
                    testPoint.Expected.Tolerance.Plus.CurrentValue = oData.ExpectedLead;

                    testPoint.Expected.Tolerance.MinType = EToleranceValueType.Value;
                    testPoint.Expected.Tolerance.Minus.CurrentValue = oData.ExpectedLag;

                    oResult = new F6tResultInfoDirectional();
                    oResult.ElementFaultType = oData.ElementFaultType;
                    oResult.FaultType = oData.FaultType;
                    // Set receives the actual angle with its lead and lag types and values, the
                    // expected window and the point's own tolerance.
                    oResult.Set(oData.ResultOperation, oData.ActualMTAAngle, oData.ActualLeadType, oData.ActualLead, oData.ActualLagType, oData.ActualLag, testPoint.Expected, oData.Tolerance);

                    oPointResult = new TestPointResult();
                    oPointResult.PrimaryResult = oResult;
                    // Filed under the fault type only, without a plot type.
                    psTestRun.SetF6tTestPointResult(kvp.Key, oPointResult);
                }
            }
        }

        /// <summary>
        /// Same rule as IsTestRunIVF: the first tested point decides, and an empty collection gives
        /// false.
        /// </summary>
        private bool IsTestRunDirectional(KeyValuePair<EFaultType, F6tDirTestPointDataCollection> cResults)
        {
            bool isTestRunResult = false;
            foreach (F6tDirTestPointData oData in cResults.Value.TestPoints)
            {
                if (oData.IsPointTested)
                {
                    isTestRunResult = true;
                    break;
                }
            }

            return isTestRunResult;
        }

        /// <summary>
        /// Writes DiffChar results. The expected value and bias are picked by plot type and fault
        /// index, and on the current-diff scale the tolerance band and actual Idiff are rescaled by
        /// the winding current.
        /// </summary>
        protected void WriteDifferentialCharResult(TestRun psTestRun)
        {
            F6tResultInfoDifferential oResult = null;
            TestPointResult oPointResult = null;

            double dActualIDiff = 0;

            foreach (KeyValuePair<EFaultType, F6tDiffCharTestPointDataCollection> kvp in F6tDiffCharTestResults)
            {
                if (!IsTestRunDiffChar(kvp))
                {
                    continue;
                }

                foreach (F6tDiffCharTestPointsData oData in kvp.Value.TestPoints)
                {
                    F6tTestPointDifferential testPoint = new F6tTestPointDifferential(string.Empty);
                    testPoint.Expected.Operation = EResultExpected.Magnitude;
                    // For Idiff plots, the expected value is Idiff. Otherwise the fault index
                    // picks the axis: above 3 the expected value is Ip and the bias is Is, and at
                    // 3 or below the two are swapped (see IbiasIpIs below).
                    testPoint.Expected.Value.CurrentValue = oData.PlotType == EDiffPlot.Idiff ? oData.ExpectedIdiff : (oData.FaultIndex > 3 ? oData.Ip : oData.Is);

                    testPoint.Expected.Tolerance.MaxType = EToleranceValueType.Value;
                    testPoint.Expected.Tolerance.Plus.CurrentValue = oData.MaxIdiffIpIs;

                    testPoint.Expected.Tolerance.MinType = EToleranceValueType.Value;
                    testPoint.Expected.Tolerance.Minus.CurrentValue = oData.MinIdiffIpIs;

                    oResult = new F6tResultInfoDifferential();
                    oResult.FaultType = oData.FaultType;
                    oResult.PlotType = oData.PlotType;
                    // The TVB method stores no point grid.
                    oResult.PointGrid = TestMethod == EDiffTestMethod.TVB ? EDiffPointGrid.Undefined : oData.PointGrid;
                    // Mirror of the expected value. For example, a point with FaultIndex 2 on a
                    // non-Idiff plot stores Is as the expected value and Ip here, while FaultIndex
                    // 5 stores Ip and Is. Idiff plots take the expected bias.
                    oResult.IbiasIpIs = oData.PlotType == EDiffPlot.Idiff ? oData.ExpectedIbias : (oData.FaultIndex > 3 ? oData.Is : oData.Ip);
                    oResult.ActualIdiff = oData.ActualIdiff;
                    oResult.ActualIpIs = oData.ActualIpIs;
                    // Copied to a local so the scaling below leaves oData.Actual unchanged.
                    dActualIDiff = oData.Actual;

                    // On the current-diff scale, the tolerance band and the actual Idiff are
                    // expressed as multiples of the winding current: primary or secondary,
                    // depending on DisplyValuesInPrimary. For example, a tolerance of 0.5 A with a
                    // winding current of 5 A becomes 0.1.
                    if (Scale == EScale.CurrentDiff)
                    {
                        // These are double divisions, so a winding current of zero gives infinity
                        // or NaN instead of throwing.
                        testPoint.Expected.Tolerance.Plus.CurrentValue /= TestDefinition.DisplyValuesInPrimary ? TestDefinition.DiffPriWindingCurrent : TestDefinition.DiffSecWindingCurrent;
                        testPoint.Expected.Tolerance.Minus.CurrentValue /= TestDefinition.DisplyValuesInPrimary ? TestDefinition.DiffPriWindingCurrent : TestDefinition.DiffSecWindingCurrent;
                        dActualIDiff /= TestDefinition.DisplyValuesInPrimary ? TestDefinition.DiffPriWindingCurrent : TestDefinition.DiffSecWindingCurrent;
                    }

                    oResult.PassFail = F6tHelper.GetEvalValue(oData.Eval);
                    oResult.Set(oData.ResultOperation, dActualIDiff, testPoint.Expected, TestDefinition.ErrorType);

                    oPointResult = new TestPointResult();
                    oPointResult.PrimaryResult = oResult;
                    psTestRun.SetF6tTestPointResult(kvp.Key, oPointResult);
                }
            }
        }

        /// <summary>
        /// Returns true at the first tested DiffChar point, and false for an empty collection.
        /// </summary>
        private bool IsTestRunDiffChar(KeyValuePair<EFaultType, F6tDiffCharTestPointDataCollection> cResults)
        {
            bool isTestRunResult = false;
            foreach (F6tDiffCharTestPointsData oData in cResults.Value.TestPoints)
            {
                if (oData.IsPointTested)
                {
                    isTestRunResult = true;
                    break;
                }
            }

            return isTestRunResult;
        }

        /// <summary>
        /// Writes DiffTime results. Expected, maximum and minimum times are set in the test's time
        /// unit, each with the tolerance type stored on the point, and the actual time is converted
        /// with the base frequency.
        /// </summary>
        protected void WriteDifferentialTimeResult(TestRun psTestRun)
        {
            F6tResultInfoDifferential oResult = null;
            TestPointResult oPointResult = null;

            foreach (KeyValuePair<EFaultType, F6tDiffTimeTestPointDataCollection> kvp in F6tDiffTimeTestResults)
            {
                if (!IsTestRunDiffTime(kvp))
                {
                    continue;
                }

                foreach (F6tDiffTimeTestPointsData oData in kvp.Value.TestPoints)
                {
                    F6tTestPointDifferential testPoint = new F6tTestPointDifferential(EUnitsType.Primary);
                    testPoint.Expected.Operation = oData.ResultExpected;
                    
                    testPoint.Expected.Value.SetCurrentValueInUnits(oData.Texp, TestCommonCharData.TimeUnit);

                    testPoint.Expected.Tolerance.MaxType = oData.TmaxType;
                    testPoint.Expected.Tolerance.Plus.SetCurrentValueInUnits(oData.Tmax, TestCommonCharData.TimeUnit);

                    testPoint.Expected.Tolerance.MinType = oData.TminType;
                    testPoint.Expected.Tolerance.Minus.SetCurrentValueInUnits(oData.Tmin, TestCommonCharData.TimeUnit);

                    oResult = new F6tResultInfoDifferential();
                    oResult.FaultType = oData.FaultType;
                    oResult.PointGrid = oData.PointGrid;
                    // Bias and differential currents are copied as stored, without the winding
                    // current scaling used for DiffChar.
                    oResult.IbiasIpIs = oData.Ibias;
                    oResult.IdiffIs = oData.Idiff;

                    double dActualTime = ConvertTimeValue(TestCommonCharData.TimeUnit, oData.Tact, dFrequency);
                    oResult.PassFail = F6tHelper.GetEvalValue(oData.Eval);
                    oResult.Set(oData.ResultOperation, dActualTime, testPoint.Expected, TestDefinition.ErrorType);

                    oPointResult = new TestPointResult();
                    oPointResult.PrimaryResult = oResult;
                    psTestRun.SetF6tTestPointResult(kvp.Key, oPointResult);
                }
            }
        }

        /// <summary>
        /// Returns true at the first tested DiffTime point, and false for an empty collection.
        /// </summary>
        private bool IsTestRunDiffTime(KeyValuePair<EFaultType, F6tDiffTimeTestPointDataCollection> cResults)
        {
            bool isTestRunResult = false;
            foreach (F6tDiffTimeTestPointsData oData in cResults.Value.TestPoints)
            {
                if (oData.IsPointTested)
                {
                    isTestRunResult = true;
                    break;
                }
            }

            return isTestRunResult;
        }

        /// <summary>
        /// Writes ZTime results. The nominal, maximum and minimum times form the expected window in
        /// the test's time unit, and the zone name is set on both the point and the result.
        /// </summary>
        protected void WriteZTimeResult(TestRun psTestRun)
        {
            F6tResultInfoImpedanceTime oResult = null;
            TestPointResult oPointResult = null;

            foreach (KeyValuePair<EFaultType, F6tZTimeTestPointDataCollection> kvp in F6tZTimeTestResults)
            {
                if (!IsTestRunTime(kvp))
                {
                    continue;
                }

                foreach (F6tZTimeTestPointsData oData in kvp.Value.TestPoints)
                {
                    F6tTestPointImpedanceTime testPoint = new F6tTestPointImpedanceTime(EUnitsType.Primary);
                    testPoint.ZoneName = oData.ZoneName;
                    testPoint.Expected.Operation = oData.ResultExpected;
                    testPoint.Expected.Value.SetCurrentValueInUnits(oData.NominalTime, TestCommonCharData.TimeUnit);

                    testPoint.Expected.Tolerance.MaxType = oData.MaxTimeType;
                    testPoint.Expected.Tolerance.Plus.SetCurrentValueInUnits(oData.MaxTime, TestCommonCharData.TimeUnit);

                    testPoint.Expected.Tolerance.MinType = oData.MinTimeType;
                    testPoint.Expected.Tolerance.Minus.SetCurrentValueInUnits(oData.MinTime, TestCommonCharData.TimeUnit);

                    oResult = new F6tResultInfoImpedanceTime();
                    oResult.ZoneName = oData.ZoneName;
                    oResult.FaultType = oData.FaultType;
                    // Same primary conversion as the characteristic test: the impedance is divided
                    // by EffectiveTR, and the angle and percentage are left as stored.
                    oResult.Impedance = TestDefinition.DisplyValuesInPrimary ? oData.Impedance / TestDefinition.EffectiveTR : oData.Impedance;
                    oResult.Angle = oData.ImpedanceAngle;
                    oResult.PercentageZone = oData.PercentageZone;

                    double dActualTime = ConvertTimeValue(TestCommonCharData.TimeUnit, oData.ActualTime, dFrequency);
                    oResult.PassFail = F6tHelper.GetEvalValue(oData.Eval);
                    oResult.Set(oData.ResultOperation, dActualTime, testPoint.Expected, TestDefinition.ErrorType);

                    oPointResult = new TestPointResult();
                    oPointResult.PrimaryResult = oResult;
                    psTestRun.SetF6tTestPointResult(kvp.Key, oPointResult);
                }
            }
        }

        /// <summary>
        /// Returns true at the first tested ZTime point, and false for an empty collection.
        /// </summary>
        private bool IsTestRunTime(KeyValuePair<EFaultType, F6tZTimeTestPointDataCollection> cResults)
        {
            bool isTestRunResult = false;
            foreach (F6tZTimeTestPointsData oData in cResults.Value.TestPoints)
            {
                if (oData.IsPointTested)
                {
                    isTestRunResult = true;
                    break;
                }
            }

            return isTestRunResult;
        }

        /// <summary>
        /// Writes ZMTA results. The expected window comes from NewZMTATestPoint, and the actual MTA
        /// with its lead and lag data, test voltage, test current and tolerance go to Set
        /// unchanged.
        /// </summary>
        protected void WriteZMTAResult(TestRun psTestRun)
        {
            F6tResultInfoImpedanceMTA oResult = null;
            TestPointResult oPointResult = null;

            foreach (KeyValuePair<EFaultType, F6tZMTATestPointDataCollection> kvp in F6tZMTATestResults)
            {
                if (!IsTestRunZMTA(kvp))
                {
                    continue;
                }

                foreach (F6tZMTATestPointsData oData in kvp.Value.TestPoints)
                {
                    F6tTestPointImpedanceMTA testPoint = NewZMTATestPoint(oData);

                    oResult = new F6tResultInfoImpedanceMTA();
                    oResult.ZoneName = oData.ZoneName;
                    oResult.FaultType = oData.FaultType;
                    // PassFail is set from the stored evaluation before Set, as in the other
                    // writers.
                    oResult.PassFail = F6tHelper.GetEvalValue(oData.Eval);
                    oResult.Set(oData.ResultOperation, oData.ActualMTA, oData.LeadMTAType, oData.LeadMTA, oData.LagMTAType, oData.LagMTA, testPoint.Expected, oData.TestVoltage, oData.TestCurrent, oData.Tolerance);

                    oPointResult = new TestPointResult();
                    oPointResult.PrimaryResult = oResult;
                    psTestRun.SetF6tTestPointResult(kvp.Key, oPointResult);
                }
            }
        }

        /// <summary>
        /// The MTA test point of a row: its zone and expected angle, with the expected window.
        /// </summary>
        protected static F6tTestPointImpedanceMTA NewZMTATestPoint(F6tZMTATestPointsData oData)
        {
            F6tTestPointImpedanceMTA testPoint = new F6tTestPointImpedanceMTA(string.Empty);
            testPoint.ZoneName = oData.ZoneName;
            testPoint.Expected.Operation = EResultExpected.Magnitude;
            testPoint.Expected.Value.CurrentValue = oData.ExpectedMTA;

            testPoint.Expected.Tolerance.MaxType = EToleranceValueType.Value;
            // The MTA window is always ±45 degrees around the expected angle. For example,
            // an expected 75 degrees gives a band from 30 to 120.
            testPoint.Expected.Tolerance.Plus.CurrentValue = oData.ExpectedMTA + 45.0;

            testPoint.Expected.Tolerance.MinType = EToleranceValueType.Value;
            testPoint.Expected.Tolerance.Minus.CurrentValue = oData.ExpectedMTA - 45.0;
            return testPoint;
        }

        /// <summary>
        /// Returns true at the first tested ZMTA point, and false for an empty collection.
        /// </summary>
        private bool IsTestRunZMTA(KeyValuePair<EFaultType, F6tZMTATestPointDataCollection> cResults)
        {
            bool isTestRunResult = false;
            foreach (F6tZMTATestPointsData oData in cResults.Value.TestPoints)
            {
                if (oData.IsPointTested)
                {
                    isTestRunResult = true;
                    break;
                }
            }

            return isTestRunResult;
        }

        /// <summary>
        /// Writes ZChar results, converting the expected, maximum, minimum and actual impedances to
        /// primary when the definition asks for it.
        /// </summary>
        protected void WriteZCharResult(TestRun psTestRun)
        {
            F6tResultInfoImpedanceChar oResult = null;
            TestPointResult oPointResult = null;

            foreach (KeyValuePair<EFaultType, F6tZCharTestPointDataCollection> kvp in F6tZCharTestResults)
            {
                if (!IsTestRunZChar(kvp))
                {
                    continue;
                }

                foreach (F6tZCharTestPointsData oData in kvp.Value.TestPoints)
                {
                    GetTestLineOrigin(oData.TestPointFaultType);

                    F6tTestPointImpedanceChar testPoint = new F6tTestPointImpedanceChar(string.Empty);
                    testPoint.ZoneName = oData.ZoneName;
                    testPoint.Expected.Operation = EResultExpected.Magnitude;
                    // When values are shown in primary, impedances stored in the record are
                    // divided by EffectiveTR. The angles are copied unchanged.
                    testPoint.Expected.Value.CurrentValue = TestDefinition.DisplyValuesInPrimary ? oData.ZExpected / TestDefinition.EffectiveTR : oData.ZExpected;
                    testPoint.ExpectedAngle.CurrentValue = oData.ZExpectedAngle;

                    testPoint.Expected.Tolerance.MaxType = EToleranceValueType.Value;
                    testPoint.Expected.Tolerance.Plus.CurrentValue = TestDefinition.DisplyValuesInPrimary ? oData.ZMax / TestDefinition.EffectiveTR : oData.ZMax;
                    testPoint.MaxAngle.CurrentValue = oData.ZMaxAngle;

                    testPoint.Expected.Tolerance.MinType = EToleranceValueType.Value;
                    testPoint.Expected.Tolerance.Minus.CurrentValue = TestDefinition.DisplyValuesInPrimary ? oData.ZMin / TestDefinition.EffectiveTR : oData.ZMin;
                    testPoint.MinAngle.CurrentValue = oData.ZMinAngle;
                    
                    oResult = new F6tResultInfoImpedanceChar();
                    oResult.ZoneName = oData.ZoneName;
                    oResult.TestLine = oData.TestLine;
                    oResult.FaultType = oData.FaultType;
                    // ZActual is overwritten in place with the converted value. Running this
                    // writer twice on the same data would divide by EffectiveTR twice.
                    oData.ZActual = TestDefinition.DisplyValuesInPrimary ? oData.ZActual / TestDefinition.EffectiveTR : oData.ZActual;
                    oResult.PassFail = F6tHelper.GetEvalValue(oData.Eval);
                    // Set receives the converted actual impedance with its angle, the expected
                    // window, the three angles, the test voltage and current, and both tolerances.
                    oResult.Set(oData.ResultOperation, oData.ZActual, oData.ZActualAngle, testPoint.Expected, oData.ZExpectedAngle, oData.ZMinAngle, oData.ZMaxAngle, oData.TestVoltage, oData.TestCurrent, oData.ToleranceMinus, oData.TolerancePlus, TestDefinition.ErrorType);
                   
                    oPointResult = new TestPointResult();
                    oPointResult.PrimaryResult = oResult;
                    psTestRun.SetF6tTestPointResult(kvp.Key, oPointResult);
                }
            }
        }

        /// <summary>
        /// Returns true at the first tested ZChar point, and false for an empty collection.
        /// </summary>
        private bool IsTestRunZChar(KeyValuePair<EFaultType, F6tZCharTestPointDataCollection> cResults)
        {
            bool isTestRunResult = false;
            foreach (F6tZCharTestPointsData oData in cResults.Value.TestPoints)
            {
                if (oData.IsPointTested)
                {
                    isTestRunResult = true;
                    break;
                }
            }

            return isTestRunResult;
        }

        /// <summary>
        /// Returns true as soon as any single point of the current test type shows it was run.
        /// Wavesim and any unlisted type return false.
        /// </summary>
        private bool GetTestStatus()
        {
            // Example: a point with TestStatus 1 and an actual of -999 does not count, while
            // TestStatus 2 counts whatever its actual value.
            bool is_test_run = false;
            switch (Test.TestType)
            {
                // A DiffChar run can be found here from the points dictionary even when the
                // results dictionary is empty. WriteResultToPS then writes nothing, and
                // GetResultCount keeps the empty run from being added.
                case EF6tTestType.DiffChar:
                    foreach (KeyValuePair<EFaultType, F6tDiffCharTestPointDataCollection> kvp in F6tDiffCharTestPoints)
                    {
                        foreach (F6tDiffCharTestPointsData data in kvp.Value.TestPoints)
                        {
                            // A point counts as run if its status is above 1 or if it has an
                            // actual value other than -999. DiffChar, DiffTime and Directional
                            // look in the point collections, while the other types look in the
                            // result collections.
                            if (data.TestStatus > 1 || data.Actual != -999)
                            {
                                is_test_run = true;
                            }

                            if (is_test_run)
                            {
                                break;
                            }
                        }

                        if (is_test_run)
                        {
                            break;
                        }
                    }
                    break;

                case EF6tTestType.DiffTime:
                    foreach (KeyValuePair<EFaultType, F6tDiffTimeTestPointDataCollection> kvp in F6tDiffTimeTestPoints)
                    {
                        foreach (F6tDiffTimeTestPointsData data in kvp.Value.TestPoints)
                        {
                            if (data.TestStatus > 1 || data.Tact != -999)
                            {
                                is_test_run = true;
                            }
                            if (is_test_run)
                            {
                                break;
                            }
                        }

                        if (is_test_run)
                        {
                            break;
                        }
                    }
                    break;
                case EF6tTestType.Directional:
                    foreach (KeyValuePair<EFaultType, F6tDirTestPointDataCollection> kvp in F6tDirTestPointsAndResults)
                    {
                        foreach (F6tDirTestPointData data in kvp.Value.TestPoints)
                        {
                            if (data.TestStatus > 1 || data.ActualMTAAngle != -999)
                            {
                                is_test_run = true;
                            }
                            if (is_test_run)
                            {
                                break;
                            }
                        }
                        if (is_test_run)
                        {
                            break;
                        }
                    }
                    break;

                case EF6tTestType.IChar:
                case EF6tTestType.VFChar:
                    foreach (KeyValuePair<EFaultType, F6tIVFCommonCharDataCollection> kvp in F6tIVFTestResults)
                    {
                        foreach (F6tIVFCommonCharData data in kvp.Value.TestPoints)
                        {
                            if (data.TestStatus > 1 || Convert.ToDouble(data.Actual) != -999)
                            {
                                is_test_run = true;
                            }
                            if (is_test_run)
                            {
                                break;
                            }
                        }
                        if (is_test_run)
                        {
                            break;
                        }
                    }
                    break;

                case EF6tTestType.ZChar:
                    foreach (KeyValuePair<EFaultType, F6tZCharTestPointDataCollection> kvp in F6tZCharTestResults)
                    {
                        foreach (F6tZCharTestPointsData data in kvp.Value.TestPoints)
                        {
                            if (data.TestStatus > 1 || data.ZActual != -999)
                            {
                                is_test_run = true;
                            }
                            if (is_test_run)
                            {
                                break;
                            }
                        }
                        if (is_test_run)
                        {
                            break;
                        }
                    }
                    break;

                case EF6tTestType.ZTime:
                    foreach (KeyValuePair<EFaultType, F6tZTimeTestPointDataCollection> kvp in F6tZTimeTestResults)
                    {
                        foreach (F6tZTimeTestPointsData data in kvp.Value.TestPoints)
                        {
                            if (data.TestStatus > 1 || data.ActualTime != -999)
                            {
                                is_test_run = true;
                            }

                            if (is_test_run)
                            {
                                break;
                            }
                        }
                        if (is_test_run)
                        {
                            break;
                        }
                    }
                    break;

                case EF6tTestType.ZMTA:
                    foreach (KeyValuePair<EFaultType, F6tZMTATestPointDataCollection> kvp in F6tZMTATestResults)
                    {
                        foreach (F6tZMTATestPointsData data in kvp.Value.TestPoints)
                        {
                            if (data.TestStatus > 1 || data.ActualMTA != -999)
                            {
                                is_test_run = true;
                            }
                            if (is_test_run)
                            {
                                break;
                            }
                        }
                        if (is_test_run)
                        {
                            break;
                        }
                    }
                    break;
            }

            return is_test_run;
        }

        /// <summary>
        /// Nothing is written when no point shows it was run. The test conditions are added before
        /// counting, and the run is attached only if it holds results.
        /// </summary>
        protected void WriteResultToPS()
        {
            // No TestRun is created when GetTestStatus finds nothing.
            if (GetTestStatus() == false)
            {
                return;
            }

            TestRun oTestRun = null;
            oTestRun = new TestRun();
            // The run's tolerance type follows the definition's error type, which each result
            // writer also passes to Set.
            oTestRun.ToleranceType = TestDefinition.ErrorType;
            // Instrument information from the definition is written onto the run before any
            // result.
            F6tHelper.WriteIntrumentInfo(oTestRun, TestDefinition);

            // Every type that reaches this switch is one GetTestStatus can report as run, so each
            // has a writer. IChar and VFChar share WriteIVFResult.
            switch (Test.TestType)
            {
                case EF6tTestType.DiffChar:
                    WriteDifferentialCharResult(oTestRun);
                    break;
                case EF6tTestType.DiffTime:
                    WriteDifferentialTimeResult(oTestRun);
                    break;
                case EF6tTestType.Directional:
                    WriteDirectionalResult(oTestRun);
                    break;
                case EF6tTestType.IChar:
                    WriteIVFResult(oTestRun);
                    break;
                case EF6tTestType.VFChar:
                    WriteIVFResult(oTestRun);
                    break;
                case EF6tTestType.ZChar:
                    WriteZCharResult(oTestRun);
                    break;
                case EF6tTestType.ZMTA:
                    WriteZMTAResult(oTestRun);
                    break;
                case EF6tTestType.ZTime:
                    WriteZTimeResult(oTestRun);
                    break;
            }

            // Test conditions are added for index 0 using _odbcDb before the results are counted.
            ConvertF6tResultTestCondition(oTestRun, 0, _odbcDb);

            // A run is added only if it has at least one result under TestFaultTypes. Results
            // stored only under other fault types do not count toward this check.
            if (GetResultCount(oTestRun) > 0)
            {
                ((HistorizedTestBase)ProtectionSuiteTestBase).AddNewTestRun(oTestRun);
            }
        }

        /// <summary>
        /// Sums the results filed under each fault type in TestFaultTypes, and a missing list
        /// counts as 0. Example: an IChar run with two Time results and one TimeRatio result under
        /// AG, plus one Time result under BC, counts 4.
        /// </summary>
        private int GetResultCount(TestRun oRun)
        {
            int iCount = 0;
            foreach (EFaultType faultType in TestFaultTypes)
            {
                if (Test.TestType == EF6tTestType.IChar || Test.TestType == EF6tTestType.VFChar)
                {
                    // I, V and F results are kept per time plot, so both the Time and TimeRatio
                    // lists are summed for each fault type.
                    for (int i = 0; i < 2; i++)
                    {
                        ETimePlot timeType = i == 0 ? ETimePlot.Time : ETimePlot.TimeRatio;
                        iCount += oRun.GetF6tTestPointResults(faultType, timeType) == null ? 0 : oRun.GetF6tTestPointResults(faultType, timeType).Count;
                    }
                }
                else
                {
                    iCount += oRun.GetF6tTestPointResults(faultType) == null ? 0 : oRun.GetF6tTestPointResults(faultType).Count;
                }
            }

            return iCount;
        }

        /// <summary>
        /// Adds wired outputs and their per-state values for each logic output record. It returns
        /// early when there is no test object, no logic-out data or an empty collection.
        /// </summary>
        protected void WriteF6tLogicOutValues()
        {
            if (ProtectionSuiteTestBase == null || F6tLODataList == null || F6tLODataList.LogicOutCollection == null)
            {
                return;
            }

            if (F6tLODataList.LogicOutCollection.Count <= 0)
            {
                return;
            }

            // Only fault types listed in FaultTypes and present in the collection get wired
            // outputs. The element fault info is ensured before any output is added.
            foreach (EFaultType faultType in FaultTypes)
            {
                if (F6tLODataList.LogicOutCollection.ContainsKey(faultType))
                {
                    ProtectionSuiteTestBase.EnsureElementFaultInfo(faultType);
                    // The test object must be a RunnableTestBase here, or the cast throws
                    // InvalidCastException.
                    RunnableTestBase psTest = (RunnableTestBase)ProtectionSuiteTestBase;
                    for (int ix = 0; ix < F6tLODataList.LogicOutCollection[faultType].LogicOutput.Count; ++ix)
                    {
                        // One wired output is added per logic output, named after its LO channel,
                        // labelled with its signal name and always enabled.
                        WiredOutput pspsWiredOutput = psTest.AddNewWiredOutput(faultType);
                        pspsWiredOutput.ChannelID = F6tLODataList.LogicOutCollection[faultType].LogicOutput[ix].LOName;
                        pspsWiredOutput.Label = F6tLODataList.LogicOutCollection[faultType].LogicOutput[ix].SignalName;
                        pspsWiredOutput.Enabled = true;
                        for (int iy = 0; iy < F6tLODataList.LogicOutCollection[faultType].LogicOutput[ix].LogicOut.Count; ++iy)
                        {
                            // A stored logic-out value of 0 means Off, and any other value means
                            // On. iy is the state index and ix is the output index.
                            ELogicOut logicOut = F6tLODataList.LogicOutCollection[faultType].LogicOutput[ix].LogicOut[iy] == 0 ? ELogicOut.Off : ELogicOut.On;
                            psTest.SetStateWiredOutputValue(iy, ix, logicOut, faultType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new list of the zones for one fault type. It is empty when none match.
        /// </summary>
        protected List<F6tTestedZoneData> GetFaultwiseZoneData(EFaultType eFaultType)
        {
            // A new list is returned on every call, so callers may change it without affecting
            // TestedZoneDataList. Matching zones keep their order from that list.
            List<F6tTestedZoneData> resultZoneList = new List<F6tTestedZoneData>();
            if (TestedZoneDataList.Count > 0)
            {
                foreach (F6tTestedZoneData result in TestedZoneDataList.Where(
                    dr => dr.FaultType == eFaultType))
                {
                    resultZoneList.Add(result);
                }

            }
            return resultZoneList;
        }

        #endregion
    }
}
