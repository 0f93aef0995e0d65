/*
 * Turns legacy ProTesT result records into test runs on a protection-suite test.
 * WriteProtectionSuiteResult in ObsaroResultBase sorts the records oldest first. For each record
 * it builds a TestRun with instrument details and lets the subclass WriteResult add test points.
 * It then loads the run's test summary from the database or from XML and attaches converted test
 * conditions. BasicResult records one pass/fail verdict per run, while the ObsaroResult subclasses
 * build one helper per individual result through InitializeIndividualResultBase and turn its
 * values into one or three test points judged against expectations from GetExpectedValue and
 * AdjustExpectedValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using System.Globalization;

using Obsaro.F6.Model;
using Obsaro.Util;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;

using Obsaro.FormulaEngine;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Holds the state every result converter shares: the run records, macro type, ODBC connection,
    /// schema version, base frequency and test data; subclasses supply only WriteResult.
    /// </summary>
    public abstract class ObsaroResultBase : ConverterBase
    {
        #region Private Members
        /// <summary>
        /// Test definition being converted; its XML decides whether summaries come from the
        /// database, and its macro type drives SetExpectedOperation and plot handling in
        /// SimpleResult.
        /// </summary>
        private TestData _testData;
        /// <summary>
        /// Schema version of the source database; version 44 selects every summary column, any
        /// other version a fixed column list, and the value is also handed to CreateTestObject.
        /// </summary>
        private int _dbVersion;
        private OdbcDb _odbcDb;
        private List<DbResultData> _dbResultDataList = new List<DbResultData>();
        private string _macroType = string.Empty;
        /// <summary>
        /// Holds double.MinValue until BaseFrequency is set; it is passed unchanged to the
        /// individual-result helpers, to absolute tolerance conversion and to CreateTestObject.
        /// </summary>
        private double _baseFrequency = double.MinValue;
        #endregion

        #region Public Interface Methods
        /// <summary>
        /// Keeps the caller's list itself, not a copy, so the in-place sort in
        /// WriteProtectionSuiteResult reorders the caller's list as well; the list assigned here
        /// replaces the one from the field initializer.
        /// </summary>
        public ObsaroResultBase(List<DbResultData> dbResultDataList, string macroType, OdbcDb odbcDb, ELegacyDb eLegacyDb)
        {
            _dbResultDataList = dbResultDataList;
            _macroType = macroType;
            _odbcDb = odbcDb;
            // Passes the legacy database kind on to the base converter.
            SetLegacyDBType(eLegacyDb);//#FB163541
        }
        #endregion

        #region Protected Interface Methods
        /// <summary>
        /// Implementations append test points for one run record to psTestRun.TestPointResults; the
        /// run is kept only when at least one was appended, and this is called before this class
        /// loads that run's summary.
        /// </summary>
        abstract protected void WriteResult(DbResultData result, TestRun psTestRun, TestBase psTestBase, string sTestUnits, List<string> TestConditionsExpectedValues);
        protected string MacroType
        {
            get
            {
                return _macroType;
            }
        }
        #endregion

        #region Public Interface Properties
        public double BaseFrequency
        {
            get
            {
                return _baseFrequency;
            }
            set
            {
                _baseFrequency = value;
            }
        }
        public int DbVersion
        {
            get
            {
                return _dbVersion;
            }
            set
            {
                _dbVersion = value;
            }
        }
        /// <summary>
        /// Must be set before WriteProtectionSuiteResult runs, because Test.XML is read for every
        /// run record.
        /// </summary>
        public TestData Test //Required for Single Point Data (Closea, Maxta, Same Path Relay and Ssimul)
        {
            get
            {
                return _testData;
            }
            set
            {
                _testData = value;
            }
        }
        #endregion
        #region Protected Properties
        protected List<DbResultData> DbResultDataList
        {
            get
            {
                return _dbResultDataList;
            }
        }
        #endregion
        #region Public Interface Methods
        //v8.0:#F179390:Deifined as virtual and override the method for MeasurementFunction to add test points.
        public virtual void WriteProtectionSuiteResult(TestBase psTestBase, string sTestUnits, List<string> TestConditionsExpectedValues)
        {
            TestRun psTestRun = null;
            //sort the results by run date, oldest test first
            DbResultDataList.Sort((o1, o2) => o1.ResultData.TimeStamp.CompareTo(o2.ResultData.TimeStamp));

            // List.Sort is not stable, so records with equal time stamps may be converted in
            // either order; each record becomes its own TestRun.
            foreach (DbResultData dbResHeader in DbResultDataList)
            {
                // A new run per record; the lines below copy the record's header, and the comment
                // text is the same for every converted run.
                psTestRun = new TestRun();
                // v8.0: F180434: Added Attribute in TestRun for Test Tolerance Type.
                if (psTestBase is GenericResponseTest)
                {
                    // Only generic response tests carry a tolerance type to copy; other test kinds
                    // leave the run's default.
                    psTestRun.ToleranceType = ((GenericResponseTest)psTestBase).ToleranceType;
                }
                // The stored time stamp is converted to UTC through DateHelper, and the
                // calibration date below is stored through its ToString form.
                psTestRun.TimeStamp_utc = DateHelper.ConvertToUtc(dbResHeader.ResultData.TimeStamp);
                psTestRun.InstrumentInfo.Operator = dbResHeader.ResultData.UserName;
                psTestRun.InstrumentInfo.ModelType = dbResHeader.ResultData.InstModelNumber;
                psTestRun.InstrumentInfo.SerialNumber = dbResHeader.ResultData.InstSerialNumber;
                psTestRun.InstrumentInfo.FirmwareMarketingDescription = dbResHeader.ResultData.InstFirmwareVersion;
                psTestRun.InstrumentInfo.CalibrationDate = dbResHeader.ResultData.InstCalibrationDate.ToString();
                // After this line the subclass adds test points. The summary is then read from the
                // database when Test.XML is null, or from the record's XML otherwise. Test
                // conditions are attached next, and the run is added to the test, cast to
                // HistorizedTestBase, only if it has test points. A BasicResult record whose
                // verdict is neither pass nor fail therefore produces no run.
                psTestRun.Comment = "Converted from ProTesT";

                // write the results for this test run (individual results and test summary)
                WriteResult(dbResHeader, psTestRun, psTestBase, sTestUnits, TestConditionsExpectedValues);
                //If xml is Null it means the data is read from database.
                if (Test.XML == null)
                    ReadTestSummaryResult(dbResHeader, _odbcDb);
                else
                    ReadTestSummaryResultFromXml(dbResHeader);

                // convert the historical test condition data for this test run
                ConvertResultTestCondition(psTestRun, dbResHeader);

                // if any individual results, add to ProtectionSuite
                if (psTestRun.TestPointResults.Count > 0)
                {
                    ((HistorizedTestBase)psTestBase).AddNewTestRun(psTestRun);
                }
            }
        }
        #endregion

        #region Private (Helper) Methods
        /// <summary>
        /// Loads the Test_Summary row for the record's TestResultId and stores it as the record's
        /// TestDataSummary; when the query returns no row, the existing summary is left as it was.
        /// </summary>
        private void ReadTestSummaryResult(DbResultData dbResultData, OdbcDb odbcDb)
        {
            SummaryTestData testSummaryData = null;
            string cmd = string.Empty;
            // Schema 44 reads every column; other versions name the columns and append two NULL
            // columns after Jumpers.
            if (_dbVersion != PtDbConstants.DB_SCHEMA_VERSION_44)
            {
                cmd = "select Test_Result_Id, Test_Plan_Description, Test_Plan_Originator, Test_Plan_Revision, Test_Name," +
                                  " Macro_Type, Comments, Zero_Crossing, Battery_Voltage, Sense_Delay, Sense_Duration, Alternate_Source_Name," +
                                  " Alternate_Clock_Driver, Main_Clock_Driver, Exec_Type, Sense, Jumpers, NULL, NULL" +
                                  " from ProTesT.Test_Summary where Test_Result_Id = {0}";
            }
            else
            {
                cmd = "select * from ProTesT.Test_Summary where Test_Result_Id = {0}";
            }
            DataSet resultSet = null;
            try
            {
                // The record's TestResultId is formatted into the {0} slot of the command before
                // it is executed.
                cmd = ConverterHelper.BuildFormattedString(cmd, dbResultData.ResultData.TestResultId);
                resultSet = odbcDb.ExecuteDataSet(cmd);
            }
            catch (ObsaroException)  //#FB160393
            {
                // An ObsaroException from building or running the query reaches the caller
                // unchanged and ends the whole loop in WriteProtectionSuiteResult.
                throw;
            }
            if (resultSet != null)
            {

                DataTable resultData = resultSet.Tables[0];
                if (resultData != null)
                {
                    // Only the first row is used, even if more rows match the id.
                    if (resultData.Rows.Count > 0)
                    {
                        testSummaryData = new SummaryTestData(resultData.Rows[0]);
                    }
                    if (testSummaryData != null)
                    {
                        dbResultData.TestDataSummary = testSummaryData;
                    }
                }
            }
        }
        /// <summary>
        /// XML counterpart of ReadTestSummaryResult: a testSummary child of the record's XML
        /// becomes the summary, and a missing element leaves the summary unchanged.
        /// </summary>
        private void ReadTestSummaryResultFromXml(DbResultData dbResultData)
        {
            XmlElement xmlDataElement = dbResultData.XML;
            XmlElement testSummaryElement = GetSingleElement(xmlDataElement, "testSummary", false);
            if (testSummaryElement != null)
            {
                dbResultData.TestDataSummary = new SummaryTestData(testSummaryElement);
            }
        }
        #region Refactoring SourceMonitorConverter
        /// <summary>
        /// Pass is tested before fail, so a string both helpers accept maps to Pass, and a string
        /// neither accepts maps to None; subclasses may override the mapping.
        /// </summary>
        virtual protected EPassFail GetEnumPassFail(string passFailStr)
        {
            EPassFail passFail = EPassFail.None;
            if (ConverterHelper.IsPass(passFailStr))
            {
                passFail = EPassFail.Pass;
            }
            else if (ConverterHelper.IsFail(passFailStr))
            {
                passFail = EPassFail.Fail;
            }
            return passFail;
        }
        /// <summary>
        /// Builds a fresh test object for every run from the stored macro type, test, schema
        /// version and base frequency. It converts this record's historical data with that object
        /// and links the converted test to the run as its test conditions under a new Guid.
        /// </summary>
        private void ConvertResultTestCondition(TestRun psTestRun, DbResultData dbResultData)
        {
            ObsaroTestBase t = null;
            t = CreateTestObject(_macroType, _testData, _dbVersion, _baseFrequency, m_eLegacyDb);
            // If there is no test object, no protection-suite test or no test conditions, the run
            // keeps no test conditions.
            if (t != null)
            {
                t.EnumTestOrWorksheetType = ETestOrWorksheetType.Test;
                t.EnumTestConditionType = ETestConditionType.Test;
                // ConvertHistoricalData runs before PostConversionTasks, and only after both is
                // ProtectionSuiteTestBase read.
                t.ConvertHistoricalData(dbResultData, _odbcDb);
                t.PostConversionTasks();
                TestBase testBase = t.ProtectionSuiteTestBase;
                if (testBase != null)
                {
                    // The cast throws InvalidCastException if the converted test is not a
                    // HistorizedTestBase, even when the test has no conditions.
                    HistorizedTestBase historizedTestBase = (HistorizedTestBase)testBase;
                    if (t.HasTestConditions)
                    {
                        psTestRun.TestConditions = new TestConditions();
                        psTestRun.TestConditionsID = Guid.NewGuid();
                        psTestRun.TestConditions.Test = historizedTestBase;
                    }
                }
            }
        }
        #endregion
        #region Refactoring SSETS
        /// <summary>
        /// Corrects an expected value after GetExpectedValue; negative tolerances count as zero, so
        /// plus 2 and minus -1 become 2 and 0.
        /// </summary>
        protected void AdjustExpectedValue(ExpectedValue expectedValue, double plusTolerance, double minusTolerance)
        { //#F179350 Added the check for negative tolerance to set operation
            double plus = (plusTolerance >= 0.0) ? plusTolerance : 0.0;
            double minus = (minusTolerance >= 0.0) ? minusTolerance : 0.0;
            // A value with neither a formula nor a nonzero current value, whose operation is None
            // or Fixed, gets its operation from SetExpectedOperation and severity Greater.
            if (String.IsNullOrEmpty(expectedValue.Value.Formula) && expectedValue.Value.CurrentValue == 0.0)    //Added check for nullOrEmpty
            {
                if (expectedValue.Operation == EResultExpected.None || expectedValue.Operation == EResultExpected.Fixed)
                {
                    SetExpectedOperation(expectedValue);
                    expectedValue.Severity = ESeverity.Greater;
                }
            }
            //IT80-DE:Added condition : if there is no tolerance, set the expected operation
            // #FB162528 added the setting of the expected operation for epsilon cases.
            if (plus == 0.0 && minus == 0.0)
            {
                // With both tolerances zero or negative the operation is set again, overriding
                // Fixed, LessEqual or Greater from GetExpectedValue; plus 0 and minus -3 both
                // clamp to zero and reach this line.
                SetExpectedOperation(expectedValue);
            }
        }
        /// <summary>
        /// Chooses Greater only when IsBELRAVEL is true and Test's macro type is a ZPL macro,
        /// otherwise Fixed; it reads Test.MacroType, not the macro type given to the constructor.
        /// </summary>
        private void SetExpectedOperation(ExpectedValue expectedValue)
        {
            //When BELRAVEL is licensed, expected values for ZPL macros
            //will be 'Greater'. Else Fixed
            if (IsBELRAVEL 
                && ConverterHelper.IsZplMacro(Test.MacroType))  
            {
                expectedValue.Operation = EResultExpected.Greater;
            }
            else
            {
                expectedValue.Operation = EResultExpected.Fixed;
            }
        }
        #endregion

        #endregion
    }

    #region Result Type Implementations for IOP Core and Sensing Tests
    /// <summary>
    /// IOP Core: Deltawc; Sensing: SsettResult
    /// </summary>
    public class BasicResult : ObsaroResultBase
    {
        #region Constructor
        public BasicResult(List<DbResultData> dbResultDataList, string macroType, OdbcDb odbcDb, ELegacyDb eLegacyDb)
            : base(dbResultDataList, macroType, odbcDb, eLegacyDb)
        {
        }
        #endregion

        /// <summary>
        /// Writes one test point per run from the record's overall verdict, not from individual
        /// values; a verdict that is neither pass nor fail, or a record without individual results,
        /// adds nothing.
        /// </summary>
        override protected void WriteResult(DbResultData result, TestRun psTestRun, TestBase psTestBase, string sTestUnits, List<string> TestConditionsExpectedValues)
        {
            ResultInfoValue resultInfoValue = null;
            TestPointResult testPointResult = null;

            resultInfoValue = new ResultInfoValue();
            resultInfoValue.PassFail = GetEnumPassFail(result.ResultData.Result);
            if (resultInfoValue.PassFail != EPassFail.None && result.IndividualResults.Count > 0)
            {
                // Only the first individual result's expected value decides: 0.0 gives LessEqual
                // and any other value gives Greater, so 5.0 gives Greater.
                EResultExpected expectedOperation = result.IndividualResults[0].ExpectedValue == 0.0 ? EResultExpected.LessEqual : EResultExpected.Greater;
                resultInfoValue.ExpectedOperation = expectedOperation;
                resultInfoValue.OriginalExpectedOperation = expectedOperation;

                EResultOperation operation;
                if (resultInfoValue.PassFail == EPassFail.Pass)
                {
                    // The stored operation is derived from the verdict so that it agrees with the
                    // expectation. A pass on a Greater expectation is recorded as Equals, and a
                    // fail as LessEqual. For a LessEqual expectation the two are swapped.
                    operation = (expectedOperation == EResultExpected.Greater ? EResultOperation.Equals : EResultOperation.LessEqual);
                }
                else
                {
                    operation = (expectedOperation == EResultExpected.Greater ? EResultOperation.LessEqual : EResultOperation.Equals);
                }
                resultInfoValue.Operation = operation;

                // The test point gets the verdict and the operations only; no actual value or
                // tolerance is set on it.
                testPointResult = new TestPointResult();
                testPointResult.PrimaryResult = resultInfoValue;
                psTestRun.TestPointResults.Add(testPointResult);
            }

        }
    }
    #endregion

    #region Response and Table Test Result
    /// <summary>
    /// Base for the per-record converters; each subclass rebuilds PtIndividualResultBase for every
    /// individual result and reads its values in WriteResult.
    /// </summary>
    public abstract class ObsaroResult : ObsaroResultBase
    {
        #region Private Members
        /// <summary>
        /// Helper for the individual result being converted; it is overwritten for every record, so
        /// it is valid only until the next InitializeIndividualResultBase call.
        /// </summary>
        private PtIndividualResultBase _ptIndividualResultBase;
        #endregion

        #region Constructor
        public ObsaroResult(List<DbResultData> dbResultDataList, string macroType, OdbcDb odbcDb, ELegacyDb eLegacyDb)
            : base(dbResultDataList, macroType, odbcDb, eLegacyDb)
        {
        }
        #endregion

        #region Protected Interface Properties
        protected PtIndividualResultBase PtIndividualResultBase
        {
            get
            {
                return _ptIndividualResultBase;
            }
            private set
            {
                _ptIndividualResultBase = value;
            }
        }
        #endregion

        #region Protected Interface Methods
        /// <summary>
        /// Picks the helper by the runtime type of this object, testing in the order written, so a
        /// class derived from one of these types gets that type's helper; for any other type the
        /// field keeps its previous value.
        /// </summary>
        protected void InitializeIndividualResultBase(IndividualResultData indivResult)
        {
            if (this is SimpleResult)
            {
                _ptIndividualResultBase = new PtIndividualResultWithActualValue(indivResult, MacroType, BaseFrequency);
            }
            else if (this is ZResult)
            {
                _ptIndividualResultBase = new PtIndividualZResult(indivResult, MacroType, BaseFrequency);
            }
            else if (this is IndPuResult)
            {
                _ptIndividualResultBase = new PtIndividualIndPuResult(indivResult, MacroType, BaseFrequency);
            }
            else if (this is MaxtaResult)
            {
                _ptIndividualResultBase = new PtIndividualMaxtaResult(indivResult, MacroType, BaseFrequency);
            }
            else if (this is CloseaResult)
            {
                _ptIndividualResultBase = new PtIndividualCloseaResult(indivResult, MacroType, BaseFrequency);
            }
            else if (this is SsimulResult)
            {
                _ptIndividualResultBase = new PtIndividualSsimulResult(indivResult, MacroType, BaseFrequency);
            }
        }
        /// <summary>
        /// Builds the expected value and tolerance for one test point from an expected number and
        /// raw tolerances; negative tolerances are treated as zero.
        /// </summary>
        virtual protected ExpectedValue GetExpectedValue(double expected, double plusTolerance, double minusTolerance, string toleranceUnits)
        {
            ExpectedValue expectedValue = null;
            // v8.0: F180290: Test Specific Absolute tolerance sections too displays absolute in percent.
            // Readjsutd the code to use ToleranceUnits as the condition for detarmining absolute for the respective section.
            double plus = (plusTolerance >= 0.0) ? plusTolerance : 0.0;
            double minus = (minusTolerance >= 0.0) ? minusTolerance : 0.0;
            // The constructor argument says whether the macro type uses time-variable units.
            expectedValue = new ExpectedValue(ConverterHelper.IsTimeVariableUnits(MacroType));
            ETolerance toleranceType = ETolerance.None;
            // Macros that ConverterHelper marks absolute use Absolute. SSIMUL and TRANS use
            // Percent only for a "%" unit string and Absolute otherwise, and every other macro
            // uses Percent. The callers in this file pass an empty unit string, so SSIMUL and
            // TRANS come out Absolute there.
            if (ConverterHelper.IsToleranceAbsolute(MacroType))
            {
                toleranceType = ETolerance.Absolute;
            }
            else if ((MacroType == "SSIMUL") || (MacroType == "TRANS"))
            {
                if (toleranceUnits == "%")
                {
                    toleranceType = ETolerance.Percent;
                }
                else
                {
                    toleranceType = ETolerance.Absolute;
                }
            }
            else
            {
                toleranceType = ETolerance.Percent;
            }
            // The Percent branch casts Tolerance without setting ToleranceType, so the cast throws
            // InvalidCastException unless the new ExpectedValue already holds a TolerancesPercent.
            if (toleranceType == ETolerance.Percent)
            {
                ((TolerancesPercent)expectedValue.Tolerance).Plus.CurrentValue = plus;
                ((TolerancesPercent)expectedValue.Tolerance).Minus.CurrentValue = minus;
            }
            else if (toleranceType == ETolerance.Absolute)
            {
                // Absolute tolerances are converted through the time unit parsed from
                // toleranceUnits and the base frequency; ToleranceType is set to Absolute before
                // Tolerance is cast to TolerancesAbsolute.
                EDisplayUnitsTime lumosTimeUnits = ConvertTimeUnitsString(toleranceUnits);
                expectedValue.ToleranceType = ETolerance.Absolute;
                ((TolerancesAbsolute)expectedValue.Tolerance).Plus.CurrentValue = ConvertTimeValue(lumosTimeUnits, plus, BaseFrequency); 
                ((TolerancesAbsolute)expectedValue.Tolerance).Minus.CurrentValue = ConvertTimeValue(lumosTimeUnits, minus, BaseFrequency); 
            }
            // double.MinValue and double.MaxValue give Greater. Otherwise 0.0 gives Fixed, and
            // ConverterHelper's no-op and op values give LessEqual and Greater. Only any other
            // number is stored as the current value, so 12.5 is stored and the operation is left
            // unchanged.
            if ((expected != double.MinValue) && (expected != double.MaxValue))
            {
                if (expected == 0.0)
                {
                    expectedValue.Operation = EResultExpected.Fixed;
                }
                else if (ConverterHelper.IsNoOp(expected))
                {
                    expectedValue.Operation = EResultExpected.LessEqual;
                }
                else if (ConverterHelper.IsOp(expected))
                {
                    expectedValue.Operation = EResultExpected.Greater;
                }
                else
                {
                    expectedValue.Value.CurrentValue = expected;
                }
            }
            else
            {
                expectedValue.Operation = EResultExpected.Greater;
            }

            return expectedValue;
        }
        #endregion
    }

    /// <summary>
    /// Writes one test point per individual result, taking the actual value from a
    /// PtIndividualResultWithActualValue helper and, for multi-point tests, a test point value.
    /// </summary>
    public class SimpleResult : ObsaroResult
    {
        #region Constructor
        public SimpleResult(List<DbResultData> dbResultDataList, string macroType, OdbcDb odbcDb, ELegacyDb eLegacyDb)
            : base(dbResultDataList, macroType, odbcDb, eLegacyDb)
        {
        }
        #endregion
        override protected void WriteResult(DbResultData result, TestRun psTestRun, TestBase psTestBase, string sTestUnits, List<string> TestConditionsExpectedValues)
        {
            ResultInfoValue resultInfoValue = null;
            TestPointResult testPointResult = null;
            // The cast requires psTestBase to be a GenericResponseTest; a non-null
            // MultipleTestPoints switches every record to a ResultInfoTestPointValue.
            bool multiTestPoint = (((GenericResponseTest)psTestBase).ResponseTest.MultipleTestPoints != null) ? true : false;
            int recordCount = result.IndividualResults.Count;
            int testCondValCount = TestConditionsExpectedValues.Count;
            for (int recordIndex = 0; recordIndex < recordCount; recordIndex++)
            {
                IndividualResultData indivResult = result.IndividualResults[recordIndex];

                #region Set values Based on test type
                InitializeIndividualResultBase(indivResult);
                this.PtIndividualResultBase.SetResultValues(sTestUnits);
                #endregion

                ExpectedValue expectedValue = GetExpectedValue(this.PtIndividualResultBase.ExpectedValue, this.PtIndividualResultBase.PlusTolerance, this.PtIndividualResultBase.MinusTolerance, string.Empty);
                // v8.0: F178359: Adjusting the results for which tolerance is 0.
                AdjustExpectedValue(expectedValue, this.PtIndividualResultBase.PlusTolerance, this.PtIndividualResultBase.MinusTolerance);

                if (multiTestPoint)
                {
                    ResultInfoTestPointValue resultInfoTestPointValue = new ResultInfoTestPointValue();
                    // For plot tests the x-value comes from the test-condition value at the same
                    // index, used only when that index exists and the string is numeric in
                    // invariant culture. "1.5" becomes 1.5, and with three records and two values
                    // the third record's test point value is left unset.
                    if (ConverterHelper.IsPlotTest(Test.MacroType))
                    {
                        //#F183185:1:OUT Measurements: " if multiple factors like Single Phase and Amperes are available, "Amperes" and list of x-scale values are displayed as test conditions (slecet OUT > Time Overcurrent Curves > Multiple Point Trip Times). Now, F6 Result gives (1,2,3,4...)instead of "AMPERES" values. Mapping individual results and test conditions values for timeplots.  
                        if (testCondValCount > recordIndex && StringHelper.IsInvariantNumeric(TestConditionsExpectedValues[recordIndex]))
                        {
                            resultInfoTestPointValue.Value = Convert.ToDouble(TestConditionsExpectedValues[recordIndex], CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        // For other multi-point tests the helper supplies the test point value.
                        resultInfoTestPointValue.Value = ((PtIndividualResultWithActualValue)this.PtIndividualResultBase).TestPointValue;
                    }
                    resultInfoValue = resultInfoTestPointValue;
                }
                else
                {
                    resultInfoValue = new ResultInfoValue();
                }

                // Records flagged as not evaluated are marked nonPassFail before Set is called.
                if (!indivResult.IsEvaluationPassFail())
                {
                    // dbIndivResult.NameValue.Value["pfTestOnly"] = "T"; OR dbIndivResult.UseSim is set TRUE
                    resultInfoValue.PassFail = EPassFail.nonPassFail;
                }
                // Actual value, operation and expected value all come from the helper built for
                // this record; both margins passed are 0.0.
                resultInfoValue.Set(this.PtIndividualResultBase.EnumResultOperation, ((PtIndividualResultWithActualValue)this.PtIndividualResultBase).ActualValue, expectedValue, 0.0, 0.0, false);
                testPointResult = new TestPointResult();
                testPointResult.PrimaryResult = resultInfoValue;
                psTestRun.TestPointResults.Add(testPointResult);
            }
        }
    }
    /// <summary>
    /// For Impedance
    /// </summary>
    public class ZResult : ObsaroResult
    {
        #region Constructor
        public ZResult(List<DbResultData> dbResultDataList, string macroType, OdbcDb odbcDb, ELegacyDb eLegacyDb)
            : base(dbResultDataList, macroType, odbcDb, eLegacyDb)
        {
        }
        #endregion
        /// <summary>
        /// Writes one impedance test point per individual result, adding the helper's amplitude and
        /// test point value after Set.
        /// </summary>
        override protected void WriteResult(DbResultData result, TestRun psTestRun, TestBase psTestBase, string sTestUnits, List<string> TestConditionsExpectedValues)
        {
            TestPointResult testPointResult = null;
            ResultInfoImpedanceValue resultInfoImpedanceValue = null;
            foreach (IndividualResultData indivResult in result.IndividualResults)
            {
                #region Set values Based on test type
                InitializeIndividualResultBase(indivResult);
                this.PtIndividualResultBase.SetResultValues(sTestUnits);
                #endregion

                ExpectedValue expectedValue = GetExpectedValue(this.PtIndividualResultBase.ExpectedValue, this.PtIndividualResultBase.PlusTolerance, this.PtIndividualResultBase.MinusTolerance, string.Empty);
                // v8.0: F178359: Adjusting the results for which tolerance is 0.
                AdjustExpectedValue(expectedValue, this.PtIndividualResultBase.PlusTolerance, this.PtIndividualResultBase.MinusTolerance);
                resultInfoImpedanceValue = new ResultInfoImpedanceValue();
                if (!indivResult.IsEvaluationPassFail())
                {
                    // dbIndivResult.NameValue.Value["pfTestOnly"] = "T"; OR dbIndivResult.UseSim is set TRUE
                    resultInfoImpedanceValue.PassFail = EPassFail.nonPassFail;
                }
                // Both casts on this helper must succeed at run time, so the object built for
                // ZResult has to be a PtIndividualZResult that is also a
                // PtIndividualResultWithActualValue.
                resultInfoImpedanceValue.Set(this.PtIndividualResultBase.EnumResultOperation, ((PtIndividualResultWithActualValue)this.PtIndividualResultBase).ActualValue, expectedValue, 0.0, 0.0, false);
                resultInfoImpedanceValue.Amplitude = ((PtIndividualZResult)this.PtIndividualResultBase).Amplitude;
                resultInfoImpedanceValue.Value = ((PtIndividualZResult)this.PtIndividualResultBase).TestPointValue;
                testPointResult = new TestPointResult();
                testPointResult.PrimaryResult = resultInfoImpedanceValue;
                psTestRun.TestPointResults.Add(testPointResult);
            }
        }
    }
    public class IndPuResult : ObsaroResult
    {
        #region Constructor
        public IndPuResult(List<DbResultData> dbResultDataList, string macroType, OdbcDb odbcDb, ELegacyDb eLegacyDb)
            : base(dbResultDataList, macroType, odbcDb, eLegacyDb)
        {
        }

        #endregion
        /// <summary>
        /// Writes three test points per individual result: the actual value against the adjusted
        /// expected value, then Amplitude1 and Amplitude2 against a zero-tolerance Greater
        /// expectation.
        /// </summary>
        override protected void WriteResult(DbResultData result, TestRun psTestRun, TestBase psTestBase, string sTestUnits, List<string> TestConditionsExpectedValues)
        {
            TestPointResult testPointResult = null;
            TestPointResult testPointResult2 = null;
            TestPointResult testPointResult3 = null;
            ResultInfoValue resultInfoValue = null;
            ResultInfoValue resultInfoValue2 = null;
            ResultInfoValue resultInfoValue3 = null;

            foreach (IndividualResultData indivResult in result.IndividualResults)
            {
                #region Set values Based on test type
                InitializeIndividualResultBase(indivResult);
                this.PtIndividualResultBase.SetResultValues(sTestUnits);
                #endregion

                ExpectedValue expectedValue = GetExpectedValue(this.PtIndividualResultBase.ExpectedValue, this.PtIndividualResultBase.PlusTolerance, this.PtIndividualResultBase.MinusTolerance, string.Empty);
                // v8.0: F178359: Adjusting the results for which tolerance is 0.
                AdjustExpectedValue(expectedValue, this.PtIndividualResultBase.PlusTolerance, this.PtIndividualResultBase.MinusTolerance);
                // GetExpectedValue with 0.0 yields Fixed with zero tolerances, which the next line
                // replaces with Greater; this same object is then passed to both amplitude points.
                ExpectedValue expectedValue2 = GetExpectedValue(0.0, 0.0, 0.0, string.Empty);
                expectedValue2.Operation= EResultExpected.Greater;

                resultInfoValue = new ResultInfoValue();
                if (!indivResult.IsEvaluationPassFail())
                {
                    // dbIndivResult.NameValue.Value["pfTestOnly"] = "T"; OR dbIndivResult.UseSim is set TRUE
                    resultInfoValue.PassFail = EPassFail.nonPassFail;
                }
                resultInfoValue.Set(this.PtIndividualResultBase.EnumResultOperation, ((PtIndividualResultWithActualValue)this.PtIndividualResultBase).ActualValue, expectedValue, 0.0, 0.0, false);
                testPointResult = new TestPointResult();
                testPointResult.PrimaryResult = resultInfoValue;
                psTestRun.TestPointResults.Add(testPointResult);

                resultInfoValue2 = new ResultInfoValue();
                if (!indivResult.IsEvaluationPassFail())
                {
                    // dbIndivResult.NameValue.Value["pfTestOnly"] = "T"; OR dbIndivResult.UseSim is set TRUE
                    resultInfoValue2.PassFail = EPassFail.nonPassFail;
                }
                // The amplitude points share the record's result operation and pass/fail flag with
                // the primary point.
                resultInfoValue2.Set(this.PtIndividualResultBase.EnumResultOperation, ((PtIndividualIndPuResult)this.PtIndividualResultBase).Amplitude1, expectedValue2, 0.0, 0.0, false);
                testPointResult2 = new TestPointResult();
                testPointResult2.PrimaryResult = resultInfoValue2;
                psTestRun.TestPointResults.Add(testPointResult2);

                resultInfoValue3 = new ResultInfoValue();
                if (!indivResult.IsEvaluationPassFail())
                {
                    // dbIndivResult.NameValue.Value["pfTestOnly"] = "T"; OR dbIndivResult.UseSim is set TRUE
                    resultInfoValue3.PassFail = EPassFail.nonPassFail;
                }
                resultInfoValue3.Set(this.PtIndividualResultBase.EnumResultOperation, ((PtIndividualIndPuResult)this.PtIndividualResultBase).Amplitude2, expectedValue2, 0.0, 0.0, false);
                testPointResult3 = new TestPointResult();
                testPointResult3.PrimaryResult = resultInfoValue3;
                psTestRun.TestPointResults.Add(testPointResult3);
            }
        }
    }
    public class MaxtaResult : ObsaroResult
    {
        #region Constructor
        public MaxtaResult(List<DbResultData> dbResultDataList, string macroType, OdbcDb odbcDb, ELegacyDb eLegacyDb)
            : base(dbResultDataList, macroType, odbcDb, eLegacyDb)
        {
        }
        #endregion
        /// <summary>
        /// Writes three test points per individual result in the order lead angle, lag angle, max
        /// torque angle; the two angle points use a zero-tolerance Greater expectation, and only
        /// the max torque angle uses the expected value built from the helper.
        /// </summary>
        override protected void WriteResult(DbResultData result, TestRun psTestRun, TestBase psTestBase, string sTestUnits, List<string> TestConditionsExpectedValues)
        {
            TestPointResult testPointResult = null;
            TestPointResult testPointResult2 = null;
            TestPointResult testPointResult3 = null;
            ResultInfoValue resultInfoValue = null;
            ResultInfoValue resultInfoValue2 = null;
            ResultInfoValue resultInfoValue3 = null;

            foreach (IndividualResultData indivResult in result.IndividualResults)
            {
                #region Set values Based on test type
                InitializeIndividualResultBase(indivResult);
                this.PtIndividualResultBase.SetResultValues(sTestUnits);
                #endregion
                ExpectedValue expectedValue = GetExpectedValue(this.PtIndividualResultBase.ExpectedValue, this.PtIndividualResultBase.PlusTolerance, this.PtIndividualResultBase.MinusTolerance, string.Empty);
                // v8.0: F178359: Adjusting the results for which tolerance is 0.
                AdjustExpectedValue(expectedValue, this.PtIndividualResultBase.PlusTolerance, this.PtIndividualResultBase.MinusTolerance);
                ExpectedValue expectedValue2 = GetExpectedValue(0.0, 0.0, 0.0, string.Empty);
                expectedValue2.Operation = EResultExpected.Greater;

                resultInfoValue = new ResultInfoValue();
                if (!indivResult.IsEvaluationPassFail())
                {
                    // dbIndivResult.NameValue.Value["pfTestOnly"] = "T"; OR dbIndivResult.UseSim is set TRUE
                    resultInfoValue.PassFail = EPassFail.nonPassFail;
                }
                resultInfoValue.Set(this.PtIndividualResultBase.EnumResultOperation, ((PtIndividualMaxtaResult)this.PtIndividualResultBase).LeadDoAngle, expectedValue2, 0.0, 0.0, true);

                resultInfoValue2 = new ResultInfoValue();
                if (!indivResult.IsEvaluationPassFail())
                {
                    // dbIndivResult.NameValue.Value["pfTestOnly"] = "T"; OR dbIndivResult.UseSim is set TRUE
                    resultInfoValue2.PassFail = EPassFail.nonPassFail;
                }
                resultInfoValue2.Set(this.PtIndividualResultBase.EnumResultOperation, ((PtIndividualMaxtaResult)this.PtIndividualResultBase).LagDoAngle, expectedValue2, 0.0, 0.0, true);

                resultInfoValue3 = new ResultInfoValue();
                if (!indivResult.IsEvaluationPassFail())
                {
                    // dbIndivResult.NameValue.Value["pfTestOnly"] = "T"; OR dbIndivResult.UseSim is set TRUE
                    resultInfoValue3.PassFail = EPassFail.nonPassFail;
                }
                resultInfoValue3.Set(this.PtIndividualResultBase.EnumResultOperation, ((PtIndividualMaxtaResult)this.PtIndividualResultBase).MaxTorqueAngle, expectedValue, 0.0, 0.0, true);

                // All three points are built first and then appended together, so a run gains them
                // as a group in this order.
                testPointResult = new TestPointResult();
                testPointResult2 = new TestPointResult();
                testPointResult3 = new TestPointResult();

                testPointResult.PrimaryResult = resultInfoValue;
                testPointResult2.PrimaryResult = resultInfoValue2;
                testPointResult3.PrimaryResult = resultInfoValue3;

                psTestRun.TestPointResults.Add(testPointResult);
                psTestRun.TestPointResults.Add(testPointResult2);
                psTestRun.TestPointResults.Add(testPointResult3);
            }
        }
    }
    public class CloseaResult : ObsaroResult
    {
        #region Constructor
        public CloseaResult(List<DbResultData> dbResultDataList, string macroType, OdbcDb odbcDb, ELegacyDb eLegacyDb)
            : base(dbResultDataList, macroType, odbcDb, eLegacyDb)
        {
        }
        #endregion
        /// <summary>
        /// Writes three test points per individual result: lead angle, lag angle and the mean of
        /// their magnitudes; AdjustExpectedValue is not applied here.
        /// </summary>
        override protected void WriteResult(DbResultData result, TestRun psTestRun, TestBase psTestBase, string sTestUnits, List<string> TestConditionsExpectedValues)
        {
            TestPointResult testPointResult = null;
            TestPointResult testPointResult2 = null;
            TestPointResult testPointResult3 = null;
            ResultInfoValue resultInfoValue = null;
            ResultInfoValue resultInfoValue2 = null;
            ResultInfoValue resultInfoValue3 = null;

            foreach (IndividualResultData indivResult in result.IndividualResults)
            {
                #region Set values Based on test type
                InitializeIndividualResultBase(indivResult);
                this.PtIndividualResultBase.SetResultValues(sTestUnits);

                #endregion
                //v8.0:F184008:1:In Table Test CLOSEA, the test results were displaying twice the vlaue in F6 since originally 
                //the same was displayed in LEVER ACTION.
                PtIndividualCloseaResult ptIndividualCloseaResult = ((PtIndividualCloseaResult)this.PtIndividualResultBase);
                    // Lever action is half of lead angle plus lead error plus lag angle minus lag
                    // error; lead 10, lead error 1, lag -8 and lag error 1 give (10 + 1 - 8 - 1) /
                    // 2 = 1.
                    double leverAction = (((ptIndividualCloseaResult.LeadDoAngle + ptIndividualCloseaResult.LeadError) + ptIndividualCloseaResult.LagDoAngle) - ptIndividualCloseaResult.LagError) / 2d;
                // The lead point expects lever action plus the helper's expected value, and the
                // lag point expects lever action minus it; with lever action 1 and expected 45
                // these are 46 and -44, each with the helper's tolerances.
                ExpectedValue expectedValue = GetExpectedValue(leverAction+this.PtIndividualResultBase.ExpectedValue, this.PtIndividualResultBase.PlusTolerance, this.PtIndividualResultBase.MinusTolerance, string.Empty);
                ExpectedValue expectedValue1 = GetExpectedValue(leverAction-this.PtIndividualResultBase.ExpectedValue, this.PtIndividualResultBase.PlusTolerance, this.PtIndividualResultBase.MinusTolerance, string.Empty);

                // The third point's expectation starts from lever action with zero tolerances and
                // is then forced to Greater, whatever GetExpectedValue chose.
                ExpectedValue expectedValue2 = GetExpectedValue(leverAction, 0.0, 0.0, string.Empty);
                expectedValue2.Operation = EResultExpected.Greater;

                resultInfoValue = new ResultInfoValue();
                if (!indivResult.IsEvaluationPassFail())
                {
                    // dbIndivResult.NameValue.Value["pfTestOnly"] = "T"; OR dbIndivResult.UseSim is set TRUE
                    resultInfoValue.PassFail = EPassFail.nonPassFail;
                }
                resultInfoValue.Set(this.PtIndividualResultBase.EnumResultOperation, ((PtIndividualCloseaResult)this.PtIndividualResultBase).LeadDoAngle, expectedValue, 0.0, 0.0, true);

                resultInfoValue2 = new ResultInfoValue();
                if (!indivResult.IsEvaluationPassFail())
                {
                    // dbIndivResult.NameValue.Value["pfTestOnly"] = "T"; OR dbIndivResult.UseSim is set TRUE
                    resultInfoValue2.PassFail = EPassFail.nonPassFail;
                }
                resultInfoValue2.Set(this.PtIndividualResultBase.EnumResultOperation, ((PtIndividualCloseaResult)this.PtIndividualResultBase).LagDoAngle, expectedValue1, 0.0, 0.0, true);

                resultInfoValue3 = new ResultInfoValue();
                if (!indivResult.IsEvaluationPassFail())
                {
                    // dbIndivResult.NameValue.Value["pfTestOnly"] = "T"; OR dbIndivResult.UseSim is set TRUE
                    resultInfoValue3.PassFail = EPassFail.nonPassFail;
                }
                // The third actual value averages the magnitudes of the two angles; lead 10 and
                // lag -8 give (10 + 8) / 2 = 9.
                resultInfoValue3.Set(this.PtIndividualResultBase.EnumResultOperation, (Math.Abs(((PtIndividualCloseaResult)this.PtIndividualResultBase).LeadDoAngle) + Math.Abs(((PtIndividualCloseaResult)this.PtIndividualResultBase).LagDoAngle)) / 2.0, expectedValue2, 0.0, 0.0, true);

                testPointResult = new TestPointResult();
                testPointResult2 = new TestPointResult();
                testPointResult3 = new TestPointResult();

                testPointResult.PrimaryResult = resultInfoValue;
                testPointResult2.PrimaryResult = resultInfoValue2;
                testPointResult3.PrimaryResult = resultInfoValue3;

                // The points are appended only after all three are built, in lead, lag, average
                // order.
                psTestRun.TestPointResults.Add(testPointResult);
                psTestRun.TestPointResults.Add(testPointResult2);
                psTestRun.TestPointResults.Add(testPointResult3);
            }
        }
    }
    #endregion
}
