/*
 * Reads one test's wavesim configuration, timer measurements, actual results and tested zones from
 * an ODBC converter database and turns them into a Protection Suite test with timers and recorded
 * test runs. The simulation type in the main configuration row decides which test class is built
 * and which extra parameter tables are read. The readers fill the lists and properties held by
 * this class, and the write methods consume them, so data for a test definition must be read
 * before its test or results are written. Results are written first for the current test
 * definition and then for each definition read for the test. For each of those, TestDefinition is
 * switched, the data is reread, and TestDefinition is restored at the end. Measurements and actual
 * results are paired by position, and the result count divided by the measurement count gives the
 * number of test runs.
 */
namespace Obsaro.Converter.Library
{
    using System;
    using Obsaro.FormulaEngine;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Obsaro.F6.Model;
    using Obsaro.ProTesT.Common;
    using Obsaro.Infrastructure;
    using Obsaro.Units;
    using Obsaro.ETAModel;
    using F6.LocalizedStrings;

    /// <summary>
    /// Holds the data read for the current TestDefinition; the list readers clear and refill their
    /// lists, while the single-value readers replace their property only when the query returns
    /// rows.
    /// </summary>
    public abstract class F6tWavesimTest : F6tTestModuleBase
    {
        #region Private Data Members

        /// <summary>
        /// Measurement rows, one per timer, in PSB_Measurement_ID order; both timer creation and
        /// result pairing walk this list by position.
        /// </summary>
        private List<F6tWavesimMeasurementData> _WsimMeasurementDataList = new List<F6tWavesimMeasurementData>();
        /// <summary>
        /// Actual result rows for every test number, filtered per run by GetActualResultData.
        /// </summary>
        private List<F6tWavesimActualResultData> _WsimActualResultDataList = new List<F6tWavesimActualResultData>();
        /// <summary>
        /// Filled only when the simulation type is 1.
        /// </summary>
        private List<F6tUserDefinedPointData> _userDefinedPointDataList = new List<F6tUserDefinedPointData>();
        /// <summary>
        /// Replaced as a whole on each call to ReadWavesimDataFromDb.
        /// </summary>
        private List<TestElementData> _testEltDataList = new List<TestElementData>();
        protected List<F6tWavesimMeasurementData> WsimMeasurementDataList { get => _WsimMeasurementDataList; set => _WsimMeasurementDataList = value; }
        protected List<F6tWavesimActualResultData> WsimActualResultDataList { get => _WsimActualResultDataList; set => _WsimActualResultDataList = value; }
        protected List<F6tUserDefinedPointData> UserDefinedPointDataList { get => _userDefinedPointDataList; set => _userDefinedPointDataList = value; }
        protected List<TestElementData> TestElementDataList { get => _testEltDataList; set => _testEltDataList = value; }
        protected F6tPSBCommonData PSBCommonData { get; set; }
        protected F6tClassicSwingData ClassicSwingData { get; set; }
        protected TGFConfigurationData TGFConFigData { get; set; }
        protected TGFParametersData TGFParamData { get; set; }
        /// <summary>
        /// Keeps the caller's TestDefinition while WritePSResultOfWithOutDefaultTestDefinition
        /// loops over the other definitions.
        /// </summary>
        private F6tTestDefinitionData _tempTestDefinition;
        /// <summary>
        /// Handed to the playback test constructor when the simulation type is 2.
        /// </summary>
        protected PSSimpleTGFModel oPSSimpleTgfInput = new PSSimpleTGFModel();

        /// <summary>
        /// Typed reference to the playback test, set only for simulation type 2, so WriteResultToPS
        /// can add runs to it.
        /// </summary>
        protected PowerModelPlaybackTest TransSimTest { get; set; }
        /// <summary>
        /// Builds a new one-element list on every access, so changes made to the returned list do
        /// not persist.
        /// </summary>
        protected override List<EFaultType> FaultTypes { get { return new List<EFaultType>() { EFaultType.TwoPhaseFault }; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Passes all arguments straight to the base class; the lists above are already initialised
        /// empty.
        /// </summary>
        public F6tWavesimTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb) : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        #endregion

        #region Private Methods

        protected override void WriteProtectionSuiteTest()
        {
            // Without a test definition there is no wavesim data to read, so a classic swing test
            // is built with its macro only, and no sources, timers or logic outputs are written.
            if (!HasTestDefinition)
            {
                ProtectionSuiteTestBase = new F6tClassicSwingTest();
                this.SetProtectionSuiteTestMacro();
                return;
            }

            // Simulation type 0 gives a classic swing test, 1 a user swing test and 2 a
            // power-model playback test; any other value leaves ProtectionSuiteTestBase as it was.
            switch (WavesimMainData.TypeOfSim)
            {
                case 0:
                    ProtectionSuiteTestBase = new F6tClassicSwingTest();
                    break;

                case 1:
                    ProtectionSuiteTestBase = new F6tUserSwingTest();
                    break;

                case 2:
                    ProtectionSuiteTestBase = new PowerModelPlaybackTest(EPSTestStepType.ETAPowerApplicationTestStep, oPSSimpleTgfInput);
                    // Kept as a separate typed reference so result writing can reach the playback
                    // test directly.
                    TransSimTest = (PowerModelPlaybackTest)ProtectionSuiteTestBase;
                    break;
            }

            // The macro is set before sources, timers and logic outputs are written because each
            // of these attaches to the ProtectionSuiteTestBase chosen above.
            this.SetProtectionSuiteTestMacro();
            this.WriteF6tSources();
            this.WriteF6tTimers();
            this.WriteF6tLogicOutValues();
        }

        public override void ConvertData(OdbcDb odbcDb)
        {

            // Base conversion runs first, and the results are then written into whatever
            // ProtectionSuiteTestBase holds afterwards.
            base.ConvertData(odbcDb);
            this.WriteProtectionSuiteResult(ProtectionSuiteTestBase);
        }

        private void WriteProtectionSuiteResult(TestBase psTestBase)
        {
            // The current definition is written first, and then every definition returned by
            // ReadTestDefsFromDb is written into the same test.
            this.WriteResultToPS(psTestBase);
            this.WritePSResultOfWithOutDefaultTestDefinition(psTestBase);
        }

        /// <summary>
        /// <para>Converts 6150 or 6200 or 6300 test to a .pst file.</para>
        /// <para>This method reads wavesim data from Converter DB,create Protection Suite Test for the test (there can be multiple test definitions) and calls the write 
        /// method to write it to the Protection Suite.</para>
        /// </summary>
        public override void ConvertHistoricalData()
        {
            // Order matters: the main config row supplies the simulation type that
            // WriteProtectionSuiteTest switches on, and the measurement list supplies the timers
            // it writes.
            this.ReadWavesimDataFromDb(_odbcDb);
            ReadF6tLogicOutputFromDb(_odbcDb);
            this.WriteProtectionSuiteTest();
        }

        protected override void ReadFromDbOrXml(OdbcDb odbcDb)
        {
            base.ReadFromDbOrXml(odbcDb);
            // Every wavesim query is keyed on TestDefinition.TestDefinitionId, so nothing is read
            // when there is no definition.
            if (HasTestDefinition)
            {
                this.ReadWavesimDataFromDb(odbcDb);
            }
        }

        private void ReadWavesimDataFromDb(OdbcDb odbcDb)
        {
            // Read first because the simulation type used in the switch below comes from this row.
            this.ReadF6tWavesimMainDataFromDb(odbcDb);
            this.ReadF6tSourceDataFromDb(odbcDb);
            // The version flag is passed on to each measurement row's constructor, which reads the
            // row according to it.
            this.ReadF6tMeasurementDataFromDb(odbcDb, IsF6TesTVer4);
            this.ReadF6tAcutalResultDataFromDb(odbcDb);
            this.ReadF6tZoneForTestDataFromDb(odbcDb);
            // The element list comes from a helper and replaces the previous list outright rather
            // than being merged.
            TestElementDataList = F6tDbHelper.ReadTestElementFromDb(TestDefinition.TestDefinitionId, odbcDb);
            // Types 0 and 1 both need the PSB common row; after that, type 0 reads the classic
            // swing parameters and type 1 the user-defined points, while type 2 reads the TGF
            // configuration and parameters instead.
            switch (WavesimMainData.TypeOfSim)
            {
                case 0:
                    this.ReadPSBCommonFromDb(odbcDb);
                    this.ReadF6tClassicSwingData(odbcDb);
                    break;

                case 1:
                    this.ReadPSBCommonFromDb(odbcDb);
                    this.ReadF6tUserDefinedPointsgData(odbcDb);
                    break;

                case 2:
                    this.ReadTGFConfigDataFromDb(odbcDb);
                    this.ReadTGFParametersDataFromDb(odbcDb);
                    break;
            }
        }

        private void ReadF6tWavesimMainDataFromDb(OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            try
            {
                // Rows come back in ascending config id, and the loop below keeps the last one, so
                // the row with the highest id wins.
                string query = ConverterHelper.BuildFormattedString("SELECT * FROM Wavesim_Test_Config WHERE Test_Definition_ID = {0} ORDER BY Wavesim_Test_Config_Id", TestDefinition.TestDefinitionId);
                dataSet = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException)
            {
                throw;
            }

            if (dataSet != null)
            {
                DataTable dataTableConfig = dataSet.Tables[0];
                if (dataTableConfig != null)
                {
                    F6tWavesimMainData wsimMainData = null;
                    foreach (DataRow dataRowValues in dataTableConfig.Rows)
                    {
                        // Each row is parsed with the test type, and each one overwrites
                        // WavesimMainData; if there are no rows, the earlier value stays.
                        wsimMainData = new F6tWavesimMainData(dataRowValues, _testData.TestType);

                        if (wsimMainData != null)
                        {
                            WavesimMainData = wsimMainData;
                        }
                    }
                }
            }

            // The instrument flag and bank size are copied onto TestDefinition, which
            // WriteResultToPS later passes to F6tHelper.WriteIntrumentInfo.
            TestDefinition.InstrumentIs6300 = WavesimMainData.InstrumentIs6300;
            TestDefinition.InstrumentBankSize = WavesimMainData.InstrumentBankSize;
        }

        private void ReadPSBCommonFromDb(OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            try
            {
                // This reads Wavesim_Test_Main, ordered by config id, so the last row returned
                // becomes PSBCommonData.
                string query = ConverterHelper.BuildFormattedString("SELECT * FROM Wavesim_Test_Main WHERE Test_Definition_ID = {0} ORDER BY Wavesim_Test_Config_Id", TestDefinition.TestDefinitionId);
                dataSet = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException)
            {
                throw;
            }

            if (dataSet != null)
            {
                DataTable dataTableConfig = dataSet.Tables[0];
                if (dataTableConfig != null)
                {
                    F6tPSBCommonData wsimPSBCommonData = null;
                    foreach (DataRow dataRowValues in dataTableConfig.Rows)
                    {
                        wsimPSBCommonData = new F6tPSBCommonData(dataRowValues);

                        if (wsimPSBCommonData != null)
                        {
                            PSBCommonData = wsimPSBCommonData;
                        }
                    }
                }
            }
        }

        private void ReadF6tClassicSwingData(OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            try
            {
                // Ordered by parameter id, so the row with the highest id becomes
                // ClassicSwingData.
                string query = ConverterHelper.BuildFormattedString("SELECT * FROM PSB1_Parameters WHERE Test_Definition_ID = {0} ORDER BY PSB1_Parameter_Id", TestDefinition.TestDefinitionId);
                dataSet = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException)
            {
                throw;
            }

            if (dataSet != null)
            {
                DataTable dataTableConfig = dataSet.Tables[0];
                if (dataTableConfig != null)
                {
                    F6tClassicSwingData classicSwingData = null;
                    foreach (DataRow dataRowValues in dataTableConfig.Rows)
                    {
                        classicSwingData = new F6tClassicSwingData(dataRowValues);

                        if (classicSwingData != null)
                        {
                            ClassicSwingData = classicSwingData;
                        }
                    }
                }
            }
        }

        private void ReadF6tUserDefinedPointsgData(OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            try
            {
                // Unlike the single-row readers, this one keeps every row as its own point, in
                // parameter id order.
                string query = ConverterHelper.BuildFormattedString("SELECT * FROM PSB2_Parameters WHERE Test_Definition_ID = {0} ORDER BY PSB2_Parameter_Id", TestDefinition.TestDefinitionId);
                dataSet = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException)
            {
                throw;
            }

            if (dataSet != null)
            {
                DataTable dataTableConfig = dataSet.Tables[0];
                if (dataTableConfig != null)
                {
                    F6tUserDefinedPointData wsimUserDefData = null;
                    // Clearing first stops points from an earlier test definition from piling up
                    // when the data is reread per definition.
                    UserDefinedPointDataList.Clear();
                    foreach (DataRow dataRowValues in dataTableConfig.Rows)
                    {
                        wsimUserDefData = new F6tUserDefinedPointData(dataRowValues);
                        if (wsimUserDefData != null)
                        {
                            UserDefinedPointDataList.Add(wsimUserDefData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method reads TGF config data for the specified test definition from Converter Database, iterates through result and stores the TGF Config data.
        /// </summary>
        /// <param name="odbcDb">OdbcDb to execute query.</param>
        private void ReadTGFConfigDataFromDb(OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            try
            {
                // Ordered by config id, so the last row becomes TGFConFigData; the early returns
                // leave the previous value in place.
                string query = ConverterHelper.BuildFormattedString("SELECT * FROM TGF_Test_Config WHERE Test_Definition_ID = {0} ORDER BY TGF_Test_Config_Id", TestDefinition.TestDefinitionId);
                dataSet = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException)
            {
                throw;
            }

            if (dataSet == null)
            {
                return;
            }

            DataTable dataTableConfig = dataSet.Tables[0];
            if (dataTableConfig == null)
            {
                return;
            }

            TGFConfigurationData TGFConfigData = null;
            foreach (DataRow dataRowValues in dataTableConfig.Rows)
            {
                TGFConfigData = new TGFConfigurationData(dataRowValues);

                if (TGFConfigData != null)
                {
                    TGFConFigData = TGFConfigData;
                }
            }

        }

        /// <summary>
        /// This method reads TGF parameter data for the specified test definition from Converter Database, iterates through result and stores the TGF parameter data.
        /// </summary>
        /// <param name="odbcDb">OdbcDb to execute query.</param>
        private void ReadTGFParametersDataFromDb(OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            try
            {
                // The join with Test_Definition_Tested_Faults can return one row per tested fault,
                // and the loop keeps only the last row.
                string query = ConverterHelper.BuildFormattedString(
                    "SELECT * FROM TGF_Parameters,Test_Definition_Tested_Faults WHERE TGF_Parameters.Test_Definition_Id = Test_Definition_Tested_Faults.Test_Definition_Id AND TGF_Parameters.Test_Definition_Id = {0} ORDER BY TGF_Parameter_Id"
                    , TestDefinition.TestDefinitionId);
                dataSet = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException)
            {
                throw;
            }

            if (dataSet == null)
            {
                return;
            }

            DataTable dataTableConfig = dataSet.Tables[0];
            if (dataTableConfig == null)
            {
                return;
            }

            TGFParametersData TGFParaData = null;
            foreach (DataRow dataRowValues in dataTableConfig.Rows)
            {
                TGFParaData = new TGFParametersData(dataRowValues);

                if (TGFParaData != null)
                {
                    TGFParamData = TGFParaData;
                }
            }

        }

        private void ReadF6tMeasurementDataFromDb(OdbcDb odbcDb, bool bIsF6TesTVer4)
        {

            DataSet dataSet = null;
            try
            {
                // Measurement order by id fixes the position of each timer, and WriteResult uses
                // that position to pick the matching actual result.
                string query = ConverterHelper.BuildFormattedString("SELECT * FROM PSB_Measurement WHERE Test_Definition_ID = {0} ORDER BY PSB_Measurement_ID ", TestDefinition.TestDefinitionId);
                dataSet = odbcDb.ExecuteDataSet(query);
            }

            catch (ObsaroException)
            {
                throw;
            }

            if (dataSet != null)
            {
                DataTable dataTableValues = dataSet.Tables[0];
                if (dataTableValues != null)
                {
                    F6tWavesimMeasurementData wsimMeasurementData = null;
                    // The list is cleared so that rereading for another test definition replaces
                    // the measurements instead of adding to them.
                    WsimMeasurementDataList.Clear();
                    foreach (DataRow dataRowValues in dataTableValues.Rows)
                    {
                        wsimMeasurementData = null;
                        wsimMeasurementData = new F6tWavesimMeasurementData(dataRowValues, bIsF6TesTVer4);

                        WsimMeasurementDataList.Add(wsimMeasurementData);
                    }
                }
            }
        }

        private void ReadF6tAcutalResultDataFromDb(OdbcDb odbcDb)
        {

            DataSet dataSet = null;
            try
            {
                // Results for all test numbers are loaded together here and split per run later by
                // GetActualResultData.
                string query = ConverterHelper.BuildFormattedString("SELECT * FROM PSB_Actual WHERE Test_Definition_ID = {0} ORDER BY PSB_Actual_ID ", TestDefinition.TestDefinitionId);
                dataSet = odbcDb.ExecuteDataSet(query);
            }

            catch (ObsaroException)
            {
                throw;
            }

            if (dataSet != null)
            {
                DataTable dataTableValues = dataSet.Tables[0];
                if (dataTableValues != null)
                {
                    F6tWavesimActualResultData wsimActualResultData = null;
                    WsimActualResultDataList.Clear();
                    foreach (DataRow dataRowValues in dataTableValues.Rows)
                    {
                        wsimActualResultData = null;
                        wsimActualResultData = new F6tWavesimActualResultData(dataRowValues);

                        WsimActualResultDataList.Add(wsimActualResultData);
                    }
                }
            }
        }

        private void ReadF6tZoneForTestDataFromDb(OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            try
            {
                // The query joins ZTC elements to their zones and relay functions, returning the
                // zone name, fault type and function type for each zone tested by this definition.
                string query = ConverterHelper.BuildFormattedString(
                    "SELECT Zone.Zone_Name,Zone.Fault_Type,Relay_Functions.Function_Type FROM ZTC_Elements,Zone,Relay_Functions WHERE Test_Definition_ID = {0} AND ZTC_Elements.Zone_ID = Zone.Zone_ID AND Zone.Relay_Fn_ID = Relay_Functions.Relay_Fn_ID "
                    , TestDefinition.TestDefinitionId);
                dataSet = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException)
            {
                throw;
            }

            if (dataSet != null)
            {
                DataTable dataTableValues = dataSet.Tables[0];
                if (dataTableValues != null)
                {
                    F6tTestedZoneData wsimTestZoneData = null;
                    // This fills the inherited TestedZoneDataList, which AddSelectedZones reads
                    // through GetFaultwiseZoneData.
                    TestedZoneDataList.Clear();
                    foreach (DataRow dataRowValues in dataTableValues.Rows)
                    {
                        wsimTestZoneData = null;
                        wsimTestZoneData = new F6tTestedZoneData(dataRowValues);
                        TestedZoneDataList.Add(wsimTestZoneData);
                    }
                }
            }
        }

        #endregion

        #region Write F6t File Methods

        private void WriteF6tTimers()
        {
            if (ProtectionSuiteTestBase != null)
            {
                foreach (F6tWavesimMeasurementData timerData in WsimMeasurementDataList)
                {
                    // A stored time unit of 0 is replaced by 2 before the enum lookup; any other
                    // value is passed on unchanged.
                    WriteTestTimer(timerData, F6tHelper.GetTimeUnitInEnum(Convert.ToByte((WavesimMainData.TimeUnit == 0) ? 2 : WavesimMainData.TimeUnit)), TestDefinition.ErrorType);
                }
            }
        }

        private void WriteTestTimer(F6tWavesimMeasurementData timerData, EDisplayUnitsTime timeUnit, ETolerance errorType)
        {
            if (ProtectionSuiteTestBase != null)
            {
                PSTimerBase testTimer = null;
                // StartSample is the converted start time multiplied by 160 times the base
                // frequency, then rounded by Convert.ToInt32. For example, a converted value of
                // 0.5 at a base frequency of 50 gives 0.5 × 8000 = 4000.
                testTimer = new PSPlaybackTimer();
                (testTimer as PSPlaybackTimer).StartSample = Convert.ToInt32(ConvertTimeValue(timeUnit, timerData.StartSample, _baseFrequency) * (160d * _baseFrequency));
                testTimer.ParentTest = ProtectionSuiteTestBase;
                testTimer.Label = timerData.TimerName;
                testTimer.Event = GetTriggerEvent(timerData.SenseCondition);
                // Each timer gets its own new wired input, with channel id and label both set to
                // the measurement's input number, and that input acts as the trigger.
                WiredInput algdInput = ProtectionSuiteTestBase.AddNewWiredInput();
                algdInput.ChannelID = timerData.InputNo;
                algdInput.Label = timerData.InputNo;
                algdInput.InputType = GetSenseTransitionType(timerData.InputType, timerData.SenseCondition);
                testTimer.Trigger = algdInput;

                // The expected result is set by the first matching case: NotOperate, then NA, then
                // a non-empty expected formula, and otherwise the fixed expected value converted
                // to the chosen time unit.
                if (timerData.ResultExpected == EResultExpected.NotOperate)
                {
                    testTimer.Expected.Operation = EResultExpected.NotOperate;
                }
                else if (timerData.ResultExpected == EResultExpected.NA)
                {
                    testTimer.Expected.Operation = EResultExpected.NA;
                }
                else if (timerData.ExpectedFormula.Length > 0)
                {
                    // When a formula is used, its units are set to the timer's time unit so the
                    // formula result is read in the same unit as a fixed value would be.
                    testTimer.Expected.Operation = EResultExpected.Operation;
                    testTimer.Expected.Value.InvariantFormula = timerData.ExpectedFormula;
                    ((FormulaHolderTime)testTimer.Expected.Value).FormulaUnits = timeUnit;

                    // A formula that has a relative reference, or that the helper reports as
                    // referencing the given rows and columns, is still stored, but a warning
                    // naming the timer and input is added.
                    if (ConverterHelper.HasRelativeReference(timerData.ExpectedFormula) || ConverterHelper.FormulaHasReferences(timerData.ExpectedFormula, 1, 8, "G", "I", "J"))
                        AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.SMPTAnalogChannel, ConverterHelper.BuildFormattedString(SR.Conv_emTimerInvalidFormula, timerData.TimerName, timerData.InputNo, "6", timerData.ExpectedFormula));
                }
                else
                {
                    testTimer.Expected.Operation = EResultExpected.Operation;
                    testTimer.Expected.Value.CurrentValue = ConvertTimeValue(timeUnit, timerData.Expected, _baseFrequency);
                }

                // The tolerance object is cast to the type that matches errorType, so these two
                // must agree or the cast gives null.
                testTimer.Expected.ToleranceType = errorType;

                // Percentage tolerances take no units, while absolute tolerances take the units of
                // the stored time unit, which is looked up here without the 0-to-2 substitution.
                if (errorType == ETolerance.RelativeErrorPercentage)
                {
                    (testTimer.Expected.Tolerance as TolerancesPercent).Plus.InvariantFormula = timerData.PlusToleranceFormula;
                    (testTimer.Expected.Tolerance as TolerancesPercent).Plus.CurrentValue = timerData.PlusTolerance;
                    (testTimer.Expected.Tolerance as TolerancesPercent).Minus.InvariantFormula = timerData.MinusToleranceFormula;
                    (testTimer.Expected.Tolerance as TolerancesPercent).Minus.CurrentValue = timerData.MinusTolerance;
                }
                else
                {
                    (testTimer.Expected.Tolerance as TolerancesAbsolute).Units = F6tHelper.GetTimeUnit(WavesimMainData.TimeUnit);
                    (testTimer.Expected.Tolerance as TolerancesAbsolute).Plus.InvariantFormula = timerData.PlusToleranceFormula;
                    (testTimer.Expected.Tolerance as TolerancesAbsolute).Plus.CurrentValue = timerData.PlusTolerance;
                    (testTimer.Expected.Tolerance as TolerancesAbsolute).Minus.InvariantFormula = timerData.MinusToleranceFormula;
                    (testTimer.Expected.Tolerance as TolerancesAbsolute).Minus.CurrentValue = timerData.MinusTolerance;

                }

                // The plus and minus tolerance formulas go through the same reference check as the
                // expected formula, but only when they are non-empty, and each check passes its
                // own tag string into the warning.
                if (!string.IsNullOrEmpty(timerData.PlusToleranceFormula))
                {
                    if (ConverterHelper.HasRelativeReference(timerData.PlusToleranceFormula) || ConverterHelper.FormulaHasReferences(timerData.PlusToleranceFormula, 1, 8, "G", "I", "J"))
                        AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.SMPTAnalogChannel, ConverterHelper.BuildFormattedString(SR.Conv_emTimerInvalidFormula, timerData.TimerName, timerData.InputNo, "8", timerData.PlusToleranceFormula));
                }

                if (!string.IsNullOrEmpty(timerData.MinusToleranceFormula))
                {
                    if (ConverterHelper.HasRelativeReference(timerData.MinusToleranceFormula) || ConverterHelper.FormulaHasReferences(timerData.MinusToleranceFormula, 1, 8, "G", "I", "J"))
                        AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.SMPTAnalogChannel, ConverterHelper.BuildFormattedString(SR.Conv_emTimerInvalidFormula, timerData.TimerName, timerData.InputNo, "9", timerData.MinusToleranceFormula));
                }
                // The timer is added only after it is fully configured.
                ProtectionSuiteTestBase.Timers.Add(testTimer);
            }
        }

        #endregion

        #region Result Write Methods

        /// <summary>
        /// Builds a single test point result for one run by matching measurements with that run's
        /// actual results.
        /// </summary>
        private void WriteResult(TestRun psTestRun, int testDefId, int testNo)
        {
            TestPointResult psTestPointResult = new TestPointResult();
            // The call passes false to NoPrimaryResult on the new result before any timer results
            // are added.
            psTestPointResult.NoPrimaryResult(false);
            ResultInfoTimer psResultInfoTimer = null;
            List<F6tWavesimActualResultData> results = this.GetActualResultData(testDefId, testNo);
            EDisplayUnitsTime timeUnit = F6tHelper.GetTimeUnitInEnum(this.WavesimMainData.TimeUnit);
            int index = 0;

            // The index advances for every measurement, including skipped ones. With measurements
            // of status 2, 0 and 3 and three results, the first uses results[0] and the third uses
            // results[2].
            foreach (F6tWavesimMeasurementData csPsbMeasData in this.WsimMeasurementDataList)
            {
                // A measurement is written only when its status is above 1 and a result exists at
                // its position; if there are fewer results than measurements, the trailing
                // measurements are dropped.
                if (csPsbMeasData.TestStatus > 1 && index < results.Count)
                {
                    ExpectedValue psExpectedValue;
                    psExpectedValue = F6tHelper.GetExpectedValue(csPsbMeasData.Expected, csPsbMeasData.PlusTolerance, csPsbMeasData.MinusTolerance, this.TestDefinition.ErrorType, true, csPsbMeasData.ResultExpected, timeUnit, this._baseFrequency, csPsbMeasData.ExpectedFormula, csPsbMeasData.PlusToleranceFormula, csPsbMeasData.MinusToleranceFormula);
                    psResultInfoTimer = new ResultInfoTimer();
                    // A fresh playback timer carries only the expected value and label for this
                    // result record; it is not the timer stored in ProtectionSuiteTestBase.Timers.
                    PSTimerBase psTimer = new PSPlaybackTimer();
                    psTimer.Expected = psExpectedValue;
                    psTimer.Label = csPsbMeasData.TimerName;

                    // The actual value is derived from the result's operation flag and raw value,
                    // in the same time unit and base frequency used for the expected value.
                    double actual = F6tHelper.GetActualValue(results[index].ResultOperation, results[index].Actual, timeUnit, this._baseFrequency);
                    double error = F6tHelper.GetErrorValue(results[index].ResultOperation, results[index].Error, this.TestDefinition.ErrorType, timeUnit, this._baseFrequency);
                    psResultInfoTimer.PassFail = F6tHelper.GetEvalValue(results[index].Eval);
                    psResultInfoTimer.SetTimer(results[index].ResultOperation, actual, psTimer);

                    // The stop and label fields are set to the measurement's input number,
                    // matching the wired input label given to the timer.
                    psResultInfoTimer.Stop = csPsbMeasData.InputNo;
                    psResultInfoTimer.Label = csPsbMeasData.InputNo;

                    psTestPointResult.TimerResults.Add(psResultInfoTimer);
                }

                index++;
            }

            // The point result is added even when no timer passed the checks above.
            psTestRun.TestPointResults.Add(psTestPointResult);
        }

        private List<F6tWavesimActualResultData> GetActualResultData(int testDefId, int testNo)
        {
            // Returns the results for one test number and definition, sorted by timer number, and
            // returns an empty list when nothing matches.
            List<F6tWavesimActualResultData> results = new List<F6tWavesimActualResultData>();

            if (this.WsimActualResultDataList.Count > 0)
            {
                // The filter keeps only the requested test number, and the stable sort by TimerNo
                // keeps results in timer order so they line up with the measurement positions used
                // in WriteResult.
                foreach (F6tWavesimActualResultData data in this.WsimActualResultDataList.Where(
                    (F6tWavesimActualResultData result) =>
                    {
                        return result.TestNo == testNo;
                    }).OrderBy((F6tWavesimActualResultData result) =>
                    {
                        return result.TimerNo;
                    }))
                {
                    // The definition id is checked after sorting; results from other definitions
                    // sharing the same test number are left out.
                    if (data.TestDefinitionId == testDefId)
                    {
                        results.Add(data);
                    }
                }
            }

            return results;
        }

        private bool GetTestStatus()
        {
            // Returns true as soon as any measurement has a status above 1; an empty list gives
            // false, and then no runs are written.
            for (int i = 0; i < WsimMeasurementDataList.Count; i++)
            {
                if (WsimMeasurementDataList[i].TestStatus > 1)
                {
                    return true;
                }
            }
            return false;
        }

        private int GetNoOfTests()
        {
            int noOfTest = 0;
            // Integer division gives the run count, for example 12 results over 4 measurements
            // gives 3 runs, and 2 over 4 gives 0, which is raised to 1. WriteResultToPS calls this
            // only after GetTestStatus has found a measurement, so the divisor is not zero there.
            noOfTest = WsimActualResultDataList.Count / WsimMeasurementDataList.Count;
            return noOfTest == 0 ? 1 : noOfTest;
        }

        #region NonDefault TestDef.

        /// <summary>
        /// Write F6t file for Non-Default test definition..
        /// </summary>
        private void WritePSResultOfWithOutDefaultTestDefinition(TestBase psTestBase)
        {
            // This fills TestDefininationDataList with every definition stored for the test id.
            this.ReadTestDefsFromDb(_testData.TestId, _odbcDb);
            // The current definition is saved because the loop below reassigns TestDefinition for
            // each entry.
            _tempTestDefinition = TestDefinition;

            for (int index = 0; index < this.TestDefininationDataList.Count; index++)
            {
                this.TestDefinition = this.TestDefininationDataList[index];
                // All wavesim data is reread for this definition because every reader queries by
                // TestDefinition.TestDefinitionId and overwrites the shared lists and properties.
                this.ReadWavesimDataFromDb(_odbcDb);
                this.WriteResultToPS(psTestBase);
            }

            // Only TestDefinition is restored; the wavesim lists and main data keep the values
            // from the last definition in the loop.
            this.TestDefinition = _tempTestDefinition;
        }

        #endregion

        private void WriteResultToPS(TestBase psTestBase)
        {
            // Nothing is written when no measurement has a status above 1.
            if (this.GetTestStatus())
            {
                // One run is written for each test number from 1 up to the count derived from the
                // result and measurement list sizes.
                for (int testNo = 1; testNo <= this.GetNoOfTests(); testNo++)
                {
                    TestRun psTestRun = null;
                    psTestRun = new TestRun();
                    // The target is picked from the simulation type: type 2 uses TransSimTest,
                    // falling back to ProtectionSuiteTestBase if that is null, and every other
                    // type uses ProtectionSuiteTestBase, whatever argument was passed in.
                    psTestBase = (this.WavesimMainData.TypeOfSim == 2) ? (TransSimTest ?? this.ProtectionSuiteTestBase) : this.ProtectionSuiteTestBase;
                    // The run takes its tolerance type and instrument details from the current
                    // TestDefinition, so these depend on which definition the caller has selected.
                    psTestRun.ToleranceType = TestDefinition.ErrorType;
                    F6tHelper.WriteIntrumentInfo(psTestRun, TestDefinition);
                    this.WriteResult(psTestRun, TestDefinition.TestDefinitionId, testNo);
                    this.ConvertF6tResultTestCondition(psTestRun, this.WavesimMainData.TypeOfSim, this._odbcDb);

                    // A run is attached to the historized test only when it holds at least one
                    // point result.
                    if (psTestRun.TestPointResults.Count > 0)
                    {
                        ((HistorizedTestBase)psTestBase).AddNewTestRun(psTestRun);
                    }
                }
            }
        }

        /// <summary>
        /// Write zone selection as part of test result for X1, X0 and R1.
        /// </summary>
        /// <param name="oTest">Swing Test base test object of PS 4.8</param>
        protected void SetSelectedZones(F6tSwingTestBase oTest)
        {
            // Relay functions are reconciled first, so the characteristic relay function read in
            // AddSelectedZones is current before zones are matched.
            oTest.ReconcileRelayFunctions();
            foreach (EFaultType eFault in ElementFaultTypes)
            {
                AddSelectedZones(oTest, eFault);
            }
        }

        private void AddSelectedZones(F6tSwingTestBase oTest, EFaultType eFaultType)
        {
            // These are the tested zones whose fault type matches, as read by
            // ReadF6tZoneForTestDataFromDb.
            List<F6tTestedZoneData> faultWiseZoneData = GetFaultwiseZoneData(eFaultType);

            // The fault info for this fault type is taken from the test, and it is cast to the
            // swing-specific type before its zone list is rebuilt.
            var oSwingFaultInfo = (ElementFaultInfoSwing)oTest.EnsureElementFaultInfo(eFaultType);

            // empty list of data of zones belonging to one fault type
            oSwingFaultInfo.Enabled.Clear();

            // The fault info's parent is set to the test that was passed in.
            oSwingFaultInfo.ParentTest = oTest;
            RelayFunctionBase oRelayFn = oTest.CharacteristicFunction.RelayFunction;

            // Zone names are matched exactly and case-sensitively against zone labels below.
            List<String> zoneNames = faultWiseZoneData.Select(d => d.ZoneName).ToList();
            // Only the first fault of this type is used, and only when it is an impedance fault
            // spec; otherwise Enabled stays empty and SelectedFault is not changed.
            if (oRelayFn?.FirstFault(eFaultType) is ImpedanceFaultSpec faultSpec)
            {
                oSwingFaultInfo.SelectedFault = faultSpec;

                foreach (ZoneElementBase zone in faultSpec.Zones)
                {
                    // One flag is added per zone, in the spec's zone order. With tested zones Z1
                    // and Z3 and spec zones Z1, Z2 and Z3, the flags are true, false, true.
                    var enbaled = new FormulaHolder<bool>();
                    enbaled.CurrentValue = zoneNames.Contains(zone.Label);
                    oSwingFaultInfo.Enabled.Add(enbaled);
                }
            }
        }
        #endregion
    }
}
