using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Obsaro.Converter.Library;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.IO;
using Obsaro.PSLib.UI;
using Obsaro.Tests.PSLib;
using Obsaro.Tests.UI;
using Obsaro.ProTesT.Common;
using Obsaro.ProTesTConverter;
using Xunit;

namespace Obsaro.Tests.ProTesTConverter
{
    /// <summary>
    /// A ProTesT database (a SQLite file with the tables and columns the converter's SQL reads,
    /// opened through the SQL Anywhere 12 stand-in, which attaches it under the ProTesT owner that
    /// SQL names) converted in the suite's Tools tab into relay files.
    /// </summary>
    public class ProTesTConversionTests
    {
        private static readonly string s_sMacroSources = string.Join(", ", Enumerable.Range(1, 12).Select(i => string.Format(
            "Source{0}_Name text, Source{0}_High real, Source{0}_Low real, Source{0}_Amplitude real, Source{0}_Phase real, Source{0}_Frequency real", i)));

        private static readonly string s_sWorktable = string.Join(", ", new[] { "Pre_Char_Name_", "Post_Char_Name_", "User_Defined_" }
            .SelectMany(p => new[] { "Label", "Value", "Comments" }.SelectMany(c => new[] { p + c + "1", p + c + "2" }))
            .Concat(new[] { "Sense_Parameters_Label", "Sense_Parameters_Value", "Sense_Parameters_Comments" }));

        private static readonly string s_sWorksheetMacro = string.Join(", ", Enumerable.Range(1, 12)
            .SelectMany(i => new[] { "amplitude", "phase", "frequency" }.Select(c => "Source" + i + "_" + c))
            .Concat(new[] { "Battery_Amplitude", "DC_Source1_Amplitude", "DC_Source2_Amplitude", "Action_Conditions", "Expected_Result" }));

        private static readonly string[] s_asDatabase =
        {
            "create table Db_Version (Version_Number text)",
            "insert into Db_Version values ('5.0.43')",
            "create table Location (Location_Id integer, Parent_Location_Id integer, Level integer, Order_Number real, Name text, User_Name text, Time_Stamp text)",
            "insert into Location values (1, null, 0, 1, 'Substation', 'me', '2020-01-01')",
            "create table Relay (Relay_Id integer, Location_Id integer, Order_Number real, Label text, Serial_Number text, Manufacturer text, Time_Stamp text, Originator text, Relay_Function text, Relay_Asset_Code text, Relay_Firmware_Version text, Relay_FW_Change_Date text, User_Name text, Latest_Time text)",
            "insert into Relay values (1, 1, 1, 'Feeder 1', 'SN1', 'Maker', '2020-01-01', 'me', '51', 'A1', '1.0', '2020-01-01', 'me', '2020-01-01')",
            "insert into Relay values (2, 1, 2, 'Feeder 2', 'SN2', 'Maker', '2020-01-01', 'me', '51', 'A2', '1.0', '2020-01-01', 'me', '2020-01-01')",
            "create table Settings (Setting_Id integer, Relay_Id integer, Protection_Setting_Label text, Protection_Setting_Value text, Protection_Setting_Comments text, Calculated_Setting_Label1 text, Calculated_Setting_Value1 text, Calculated_Setting_Comments1 text, Calculated_Setting_Label2 text, Calculated_Setting_Value2 text, Calculated_Setting_Comments2 text, Characteristic_Table_Type text, Characteristic_Table_Name text, Characteristic_Table_Mfr text, Characteristic_Curve text, Filename text, User_Name text, Time_Stamp text)",
            "insert into Settings values (1, 1, 'Pickup\tTime dial', '1.5\t2', 'A\t', '', '', '', '', '', '', '', '', '', '', '', 'me', '2020-01-01')",
            "insert into Settings values (2, 2, 'Pickup', '3', '', '', '', '', '', '', '', '', '', '', '', '', 'me', '2020-01-01')",
            "create table Test_Plan (Test_Plan_Id integer, Relay_Id integer, Order_Number real, Description text, Time_Stamp text, Originator text, Revision text, User_Name text, Latest_Time text)",
            "insert into Test_Plan values (1, 1, 1, 'Commissioning', '2020-01-01', 'me', '', 'me', '2020-01-01')",
            "create table Test (Test_Id integer, Test_Plan_Id integer, Order_Number real, Name text, Macro_Type text, Comments text, Time_Stamp text, Zero_Crossing text, Battery_Voltage real, Sense_Delay real, Sense_Duration real, Alternate_Source_Name text, Alternate_Clock_Driver text, Main_Clock_Driver text, Exec_Type text, Sense text, Jumpers text, User_Name text, Latest_Time text)",
            "insert into Test values (1, 1, 1, 'Trip time', 'TIMEI', '', '2020-01-01', 'N', 0, 0, 0, '', 'N', 'N', 0, '', '', 'me', '2020-01-01')",
            "create table Macro (Macro_Id integer, Test_Id integer, Order_Number real, " + s_sMacroSources + ", Battery_Name text, Battery_High real, Battery_Low real, Battery_Amplitude real, DC_Source1_Name text, DC_Source1_High real, DC_Source1_Low real, DC_Source1_Amplitude real, DC_Source2_Name text, DC_Source2_High real, DC_Source2_Low real, DC_Source2_Amplitude real, Sense_Source text, Time_Units text, Pre_Del real, Pre_Zero text, Act_Del real, Act_Zero text, Sense_Delay real, Sense_Duration real, Action_Conditions text, Use_Prefault text, User_Name text, Time_Stamp text)",
            "insert into Macro (Macro_Id, Test_Id, Order_Number, Source1_Name, Source1_Amplitude, Source1_Phase, Source1_Frequency, Time_Units, Action_Conditions, User_Name, Time_Stamp) values (1, 1, 1, 'IA', 0, 0, 50, 'Seconds', '0, 0, 5, 10, 1.2, 5, 5, 0, 0', 'me', '2020-01-01')",
            "create table Notebook (Notebook_Id integer, Test_Plan_Id integer, Test_Id integer, Originator_Notes text, User_Notes text, User_Name text, Time_Stamp text)",
            "create table Prefault (Macro_Id integer)",
            "create table WorkSheet_Worktable (Work_Sheet_Id integer, Test_Id integer, " + s_sWorktable + ")",
            "create table Worksheet_Macro (Ws_Macro_Id integer, Test_Id integer, " + s_sWorksheetMacro + ")",
            "create table Test_Result_Summary (Test_Result_Id integer, Test_Id integer, Order_Number real)",
        };

        [Fact]
        public void AProTesTDatabaseWithTwoRelaysBecomesRelayFilesWithTheirSettingsAndTest()
        {
            LegacyOdbcDrivers.Register();
            string sRoot = Path.Combine(Path.GetTempPath(), "pt-" + Guid.NewGuid().ToString("N"));
            string sDest = Path.Combine(sRoot, "out");
            Directory.CreateDirectory(sDest);
            string sDb = Path.Combine(sRoot, "pt.db");
            OdbcDb oDb = new OdbcDb("Driver={SQLite3};Database=" + sDb);
            oDb.OpenDbConnection();
            foreach (string sSql in s_asDatabase)
                oDb.ExecuteScalar(sSql);
            oDb.CloseDbConnection();
            // The machine environment key a Windows machine has, read for the PATH the converter
            // rearranges before it looks for the database engine.
            const string sEnvKey = @"SYSTEM\CurrentControlSet\Control\Session Manager\Environment";
            bool bEnvKeyAdded = Registry.LocalMachine.OpenSubKey(sEnvKey) == null;
            bool bSystemKeyAdded = Registry.LocalMachine.OpenSubKey("SYSTEM") == null;
            if (bEnvKeyAdded)
                Registry.LocalMachine.CreateSubKey(sEnvKey).SetValue("PATH", Environment.GetEnvironmentVariable("PATH"));
            try
            {
                // The suite's main window, its preferences those the converter reads; as a start
                // before this one left them, the characteristics library is known (no question),
                // and the database last chosen in the ProTesT converter and its destination.
                ProtSuite.SessionF6Preferences.DefaultCharacteristicsName = Path.GetFileName(Obsaro.F6.UI.F6Dispatcher.DefaultCharacteristicsPath);
                ProtSuite.SessionF6Preferences.ConverterDBPath = sDb;
                ProtSuite.SessionF6Preferences.ConverterRelayOutFolder = sDest;
                using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
                {
                    oMainForm.Show();
                    var oPanel = (ProTesTConverterPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Tools, EToolsTabs.ProtestConverter, true, true);
                    UiHost.Pump(100);
                    ConvertInPanel(oPanel, typeof(ProTesTConverterPanel));
                    SuiteHost.WindowWorkEnded(oMainForm);

                    string[] asFiles = Directory.GetFiles(sDest, "*.psx", SearchOption.AllDirectories).OrderBy(s => s).ToArray();
                    Assert.Equal(new[] { "Feeder 1.psx", "Feeder 2.psx" }, asFiles.Select(Path.GetFileName).ToArray());

                    // The first file opened in the suite, as its file browser opens a chosen relay file.
                    {
                        oMainForm.PSDispatcher.OpenFiles(new IFileDescriptor[] { PackagingHelper.GetRelayDescriptor(asFiles[0]) }, EFileOpenType.UseDefault, true);
                        Relay oRelay = oMainForm.PSDispatcher.Relay;
                        Assert.Equal(asFiles[0], oRelay.IOHelper.PackagePath);
                        Assert.Equal("1.5", oRelay.FindSetting("Pickup", 0).Value);
                        Assert.Equal("2", oRelay.FindSetting("Time dial", 0).Value);
                        TestPlanBase oPlan = oRelay.IOHelper.OpenTestPlanAt(0);
                        Assert.Equal("Commissioning", oPlan.Label);
                        GenericResponseTest oTest = (GenericResponseTest)oPlan.Tests.Single();
                        Assert.Equal("Trip time", oTest.Label);
                        var oSingle = (ResponseTestSingle)oTest.ResponseTest;
                        Assert.Equal(5.0, oSingle.TestValue.CurrentValue, 6);
                    }

                    Relay oRelay2 = RelayIOHelper.OpenRelayFile(asFiles[1], true, true);
                    try
                    {
                        Assert.Equal("3", oRelay2.FindSetting("Pickup", 0).Value);
                    }
                    finally
                    {
                        oRelay2.IOHelper.ClosePackage();
                    }
                }
            }
            finally
            {
                if (bEnvKeyAdded)
                    Registry.LocalMachine.DeleteSubKeyTree(bSystemKeyAdded ? "SYSTEM" : sEnvKey);
                Directory.Delete(sRoot, true);
            }
        }

        /// <summary>
        /// One relay converter used for both relays of the database, one after the other: the
        /// second relay, which has no test plan, gets none of the first relay's.
        /// </summary>
        [Fact]
        public void AConverterUsedForASecondRelayGivesItOnlyItsOwnTestPlans()
        {
            LegacyOdbcDrivers.Register();
            string sRoot = Path.Combine(Path.GetTempPath(), "pt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sRoot);
            string sDb = Path.Combine(sRoot, "pt.db");
            OdbcDb oDb = new OdbcDb("Driver={SQLite3};Database=" + sDb);
            oDb.OpenDbConnection();
            foreach (string sSql in s_asDatabase)
                oDb.ExecuteScalar(sSql);
            oDb.CloseDbConnection();
            oDb = new OdbcDb(ConverterConstants.DB_CONNECT_DRVR_STR_12 + sDb);
            oDb.OpenDbConnection();
            try
            {
                using (new Obsaro.Tests.F6Model.F6PreferencesScope())
                {
                    var oConverter = new PtObsaroRelay(null, oDb, Path.Combine(sRoot, "out"), PtDbConstants.DB_SCHEMA_VERSION_43, 50, sRoot,
                        ETestOrWorksheetType.WorksheetInTest, "pt", "pt", ELegacyDb.None, Obsaro.Infrastructure.ERotation.Normal);
                    oConverter.RelayAttributes = new RelayAttributes();
                    System.Data.DataTable oRelays = oDb.ExecuteDataSet("select * from ProTesT.Relay order by Location_Id, Order_Number").Tables[0];
                    Relay oFirst = oConverter.ConvertData(new PtRelayData(oRelays.Rows[0]), new PtAdvancedNameplateConversionOptions(), false);
                    Assert.Equal(1, oFirst.IOHelper.TestPlanCount);
                    Relay oSecond = oConverter.ConvertData(new PtRelayData(oRelays.Rows[1]), new PtAdvancedNameplateConversionOptions(), false);
                    Assert.Equal(0, oSecond.IOHelper.TestPlanCount);
                }
            }
            finally
            {
                oDb.CloseDbConnection();
                Directory.Delete(sRoot, true);
            }
        }

        /// <summary>
        /// A relay conversion at 50 Hz that its user cancels gives the process back its 60 Hz
        /// reference frequency, which later conversions and the suite's cycle times go by.
        /// </summary>
        [Fact]
        public void ACancelledConversionPutsBackTheReferenceFrequency()
        {
            LegacyOdbcDrivers.Register();
            string sRoot = Path.Combine(Path.GetTempPath(), "pt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sRoot);
            string sDb = Path.Combine(sRoot, "pt.db");
            OdbcDb oDb = new OdbcDb("Driver={SQLite3};Database=" + sDb);
            oDb.OpenDbConnection();
            foreach (string sSql in s_asDatabase)
                oDb.ExecuteScalar(sSql);
            oDb.CloseDbConnection();
            oDb = new OdbcDb(ConverterConstants.DB_CONNECT_DRVR_STR_12 + sDb);
            oDb.OpenDbConnection();
            double dSaved = Obsaro.Units.TimeUnitsConverter.Instance.ReferenceFrequency;
            try
            {
                using (new Obsaro.Tests.F6Model.F6PreferencesScope())
                {
                    Obsaro.Units.TimeUnitsConverter.Instance.ReferenceFrequency = 60.0;
                    var oWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                    oWorker.CancelAsync();
                    var oConverter = new PtObsaroRelay(oWorker, oDb, Path.Combine(sRoot, "out"), PtDbConstants.DB_SCHEMA_VERSION_43, 50, sRoot,
                        ETestOrWorksheetType.WorksheetInTest, "pt", "pt", ELegacyDb.None, Obsaro.Infrastructure.ERotation.Normal);
                    oConverter.RelayAttributes = new RelayAttributes();
                    System.Data.DataTable oRelays = oDb.ExecuteDataSet("select * from ProTesT.Relay order by Location_Id, Order_Number").Tables[0];
                    Assert.Null(oConverter.ConvertData(new PtRelayData(oRelays.Rows[0]), new PtAdvancedNameplateConversionOptions(), false));
                    Assert.Equal(60.0, Obsaro.Units.TimeUnitsConverter.Instance.ReferenceFrequency);
                }
            }
            finally
            {
                Obsaro.Units.TimeUnitsConverter.Instance.ReferenceFrequency = dSaved;
                oDb.CloseDbConnection();
                Directory.Delete(sRoot, true);
            }
        }

        /// <summary>
        /// A passed GONGOI run whose first expected value is nonzero (Greater: it must operate) is
        /// stored as operated (Equals), not as the LessEqual of a run that must not operate.
        /// </summary>
        [Fact]
        public void APassedRunThatMustOperateIsStoredAsOperated()
        {
            var oResult = new DbResultData();
            oResult.ResultData.Result = "Pass";
            oResult.IndividualResults.Add(new IndividualResultData { ExpectedValue = 1.0 });
            var oRun = new TestRun();
            new RunResult().Write(oResult, oRun);
            var oStored = (ResultInfoValue)oRun.TestPointResults.Single().PrimaryResult;
            Assert.Equal(EResultExpected.Greater, oStored.ExpectedOperation);
            Assert.Equal(EResultOperation.Equals, oStored.Operation);
        }

        /// <summary>The basic result converter of a GONGOI test, its runs written one by one.</summary>
        private class RunResult : BasicResult
        {
            public RunResult() : base(new List<DbResultData>(), "GONGOI", null, ELegacyDb.None)
            {
            }

            public void Write(DbResultData oResult, TestRun oRun)
            {
                WriteResult(oResult, oRun, null, string.Empty, null);
            }
        }

        /// <summary>
        /// A state's worksheet transitions, each loaded from the row its state's query gives: the
        /// first transition gets its own delay and output.
        /// </summary>
        [Fact]
        public void AWorksheetTransitionIsLoadedByItsOwnId()
        {
            LegacyOdbcDrivers.Register();
            string sRoot = Path.Combine(Path.GetTempPath(), "pt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sRoot);
            string sDb = Path.Combine(sRoot, "pt.db");
            OdbcDb oDb = new OdbcDb("Driver={SQLite3};Database=" + sDb);
            oDb.OpenDbConnection();
            oDb.ExecuteScalar("create table Worksheet_Transition (Transition_Id integer, State_Id integer, Order_Number real, Delay text, Duration text, Transition_Output text, User_Name text, Time_Stamp text)");
            oDb.ExecuteScalar("insert into Worksheet_Transition values (1, 2, 1, '0.5', '1', 'Trip', 'me', '2020-01-01')");
            oDb.ExecuteScalar("insert into Worksheet_Transition values (2, 2, 2, '0.25', '2', 'Close', 'me', '2020-01-01')");
            oDb.CloseDbConnection();
            oDb = new OdbcDb(ConverterConstants.DB_CONNECT_DRVR_STR_12 + sDb);
            oDb.OpenDbConnection();
            try
            {
                System.Data.DataRow oRow = oDb.ExecuteDataSet("select Transition_Id, State_Id, length(Delay), length(Duration) from ProTesT.Worksheet_Transition where State_Id = 2 order by Order_Number").Tables[0].Rows[0];
                var oTransition = new WsTransitionData(oRow, 2, oDb);
                Assert.Equal(1, oTransition.TransitionId);
                Assert.Equal("0.5", oTransition.Delay);
                Assert.Equal("Trip", oTransition.TransitionOutput);
            }
            finally
            {
                oDb.CloseDbConnection();
                Directory.Delete(sRoot, true);
            }
        }

        /// <summary>
        /// A relay from a ProTesT XML export whose time plot test has its worksheet's twelve
        /// expected rows as twelve wsTestPoint elements: the converted test has a point for each
        /// row that has a test value, converted as worksheet in test or, the worksheet being set
        /// to auto-apply, as test in worksheet.
        /// </summary>
        [Theory]
        [InlineData(ETestOrWorksheetType.WorksheetInTest)]
        [InlineData(ETestOrWorksheetType.TestInWs)]
        public void AnXmlTimePlotTestKeepsEveryWorksheetTestPointRow(ETestOrWorksheetType eType)
        {
            // Rows 1 to 3 test at 2, 3 and 4 A with an expected time; rows 4 to 12 are empty.
            string sRows = string.Concat(Enumerable.Range(1, 12).Select(i => "<wsTestPoint>" + string.Concat(
                (i <= 3 ? new[] { (i + 1).ToString(), (10 / i).ToString(), "", "" } : new[] { "", "", "", "" })
                .Select(v => "<wsTestPointColumn expValue='" + v + "'/>")) + "</wsTestPoint>"));
            var oXml = new System.Xml.XmlDocument();
            oXml.LoadXml("<relay relayId='1' locationId='1' label='Feeder 1' manufacturer='Maker' userName='me'>"
                + "<location locationId='1' locationName='Substation'/>"
                + "<testPlan testPlanId='1' relayId='1' orderNumber='1' testPlanName='Commissioning' userName='me'>"
                + "<test testId='1' testPlanId='1' orderNumber='1' testName='Time curve' macroType='TOCPLT' userName='me'>"
                + "<macro macroId='1' testId='1' orderNumber='1' source1Name='IA' source1Amplitude='0' source1Phase='0' source1Frequency='50' timeUnits='Seconds'/>"
                + string.Concat(Enumerable.Range(1, 6).Select(i => "<actionCondition acLabel='C" + i + "' acValue='0' acUnits='s'/>"))
                + "<worksheetWorktable autoApply='Y'><charName charNameLabel='' charNameValue='' charNameComments=''/></worksheetWorktable>"
                + "<worksheetMacro source1Name='IA' source1Amplitude='2' source1Phase='0' source1Frequency='50'/>"
                + sRows + "</test></testPlan></relay>");
            string sRoot = Path.Combine(Path.GetTempPath(), "ptxml-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sRoot);
            try
            {
                using (new Obsaro.Tests.F6Model.F6PreferencesScope())
                {
                    var oConverter = new PtDataConverter { XmlPath = sRoot, TestOrWorksheetType = eType, AdvancedNamePlateConversionOptions = new PtAdvancedNameplateConversionOptions() };
                    Relay oRelay = oConverter.ConvertXML(oXml.DocumentElement);
                    TestPlanBase oPlan = oRelay.IOHelper.OpenTestPlanAt(0);
                    var oTest = (ResponseTestMultiple)((GenericResponseTest)oPlan.Tests.Single()).ResponseTest;
                    Assert.Equal(new[] { 2.0, 3.0, 4.0 }, oTest.TestPoints.Select(o => o.Value.CurrentValue).ToArray());
                }
            }
            finally
            {
                Directory.Delete(sRoot, true);
            }
        }

        /// <summary>
        /// A time plot test from a ProTesT XML export whose auto-applied worksheet gives the sense
        /// duration as a formula, which like a typed duration is in milliseconds: 250*2 is 0.5 s.
        /// </summary>
        [Fact]
        public void AWorksheetSenseDurationFormulaIsReadInMilliseconds()
        {
            string sRows = string.Concat(Enumerable.Range(1, 12).Select(i => "<wsTestPoint>" + string.Concat(
                (i == 1 ? new[] { "2", "10", "", "" } : new[] { "", "", "", "" })
                .Select(v => "<wsTestPointColumn expValue='" + v + "'/>")) + "</wsTestPoint>"));
            var oXml = new System.Xml.XmlDocument();
            oXml.LoadXml("<relay relayId='1' locationId='1' label='Feeder 1' manufacturer='Maker' userName='me'>"
                + "<location locationId='1' locationName='Substation'/>"
                + "<testPlan testPlanId='1' relayId='1' orderNumber='1' testPlanName='Commissioning' userName='me'>"
                + "<test testId='1' testPlanId='1' orderNumber='1' testName='Time curve' macroType='TOCPLT' userName='me'>"
                + "<macro macroId='1' testId='1' orderNumber='1' source1Name='IA' source1Amplitude='0' source1Phase='0' source1Frequency='50' timeUnits='Seconds'/>"
                + string.Concat(Enumerable.Range(1, 6).Select(i => "<actionCondition acLabel='C" + i + "' acValue='0' acUnits='s'/>"))
                + "<worksheetWorktable autoApply='Y'><senseParameter senseParametersLabel='Sense Duration' senseParametersFormula='250*2'/>"
                + "<charName charNameLabel='' charNameValue='' charNameComments=''/></worksheetWorktable>"
                + "<worksheetMacro source1Name='IA' source1Amplitude='2' source1Phase='0' source1Frequency='50'/>"
                + sRows + "</test></testPlan></relay>");
            string sRoot = Path.Combine(Path.GetTempPath(), "ptxml-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sRoot);
            try
            {
                using (new Obsaro.Tests.F6Model.F6PreferencesScope())
                {
                    var oConverter = new PtDataConverter { XmlPath = sRoot, TestOrWorksheetType = ETestOrWorksheetType.TestInWs, AdvancedNamePlateConversionOptions = new PtAdvancedNameplateConversionOptions() };
                    Relay oRelay = oConverter.ConvertXML(oXml.DocumentElement);
                    var oTest = (GenericResponseTest)oRelay.IOHelper.OpenTestPlanAt(0).Tests.Single();
                    Assert.Equal(0.5, oTest.SenseDuration.CurrentValue, 6);
                }
            }
            finally
            {
                Directory.Delete(sRoot, true);
            }
        }

        /// <summary>
        /// A linear ramp whose action conditions hold fewer entries than the ramp's full layout
        /// (nine: no sense transition value) is converted with the plan's other test.
        /// </summary>
        [Fact]
        public void ALinearRampWithAShortActionConditionListIsConverted()
        {
            ConvertAndOpenFeeder1(new[]
            {
                "insert into Test values (2, 1, 2, 'Pickup ramp', 'LRAMPI', '', '2020-01-01', 'N', 0, 0, 0, '', 'N', 'N', 0, '', '', 'me', '2020-01-01')",
                "insert into Macro (Macro_Id, Test_Id, Order_Number, Source1_Name, Source1_Amplitude, Source1_Phase, Source1_Frequency, Time_Units, Action_Conditions, User_Name, Time_Stamp) values (2, 2, 1, 'IA', 0, 0, 50, 'Seconds', '0, 0, 0.1, 1, 5, 1.2, 5, 5, 0', 'me', '2020-01-01')",
            }, CultureInfo.CurrentCulture, oRelay =>
                Assert.Equal(new[] { "Trip time", "Pickup ramp" }, oRelay.IOHelper.OpenTestPlanAt(0).Tests.Select(o => o.Label).ToArray()));
        }

        /// <summary>
        /// On a machine whose culture writes decimals with a comma, the trip time's expected value
        /// "1.2" (stored with a dot) is read as 1.2 s, not 12 s.
        /// </summary>
        [Fact]
        public void ADotDecimalExpectedTimeIsReadOnACommaDecimalMachine()
        {
            ConvertAndOpenFeeder1(new string[0], new CultureInfo("de-DE"), oRelay =>
            {
                var oSingle = (ResponseTestSingle)((GenericResponseTest)oRelay.IOHelper.OpenTestPlanAt(0).Tests.Single()).ResponseTest;
                Assert.Equal(1.2, oSingle.TestPoint.Expected.Value.CurrentValue, 6);
            });
        }

        /// <summary>
        /// A relay whose settings name an impedance characteristic (a Mho zone) with no
        /// characteristic data entries, either a data row that holds none or no data row at all,
        /// is converted with the zone's impedance function.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AnImpedanceCharacteristicWithoutDataEntriesIsConverted(bool bEmptyDataRow)
        {
            var asRows = new List<string>
            {
                "update Settings set Characteristic_Table_Type = 'Impedance', Characteristic_Table_Name = 'Zone 1', Characteristic_Curve = 'Mho' where Setting_Id = 1",
                "create table Characteristic_Data (Setting_Id integer, Relay_Id integer, Characteristic_Table_Row integer, Order_Number real, Characteristic_Data_Label text, Characteristic_Data_Value text, User_Name text, Time_Stamp text)",
            };
            if (bEmptyDataRow)
                asRows.Add("insert into Characteristic_Data values (1, 1, 0, 1, '', '', 'me', '2020-01-01')");
            ConvertAndOpenFeeder1(asRows.ToArray(), CultureInfo.CurrentCulture, oRelay =>
                Assert.IsType<RelayFunctionImpedance>(oRelay.FindRelayFunction("Zone 1", Guid.Empty)));
        }

        /// <summary>
        /// Converts the class's database with asExtraRows added, in the suite's ProTesT panel, while
        /// the culture is oCulture, then hands the converted "Feeder 1.psx" to fnCheck.
        /// </summary>
        private static void ConvertAndOpenFeeder1(string[] asExtraRows, CultureInfo oCulture, Action<Relay> fnCheck)
        {
            LegacyOdbcDrivers.Register();
            string sRoot = Path.Combine(Path.GetTempPath(), "pt-" + Guid.NewGuid().ToString("N"));
            string sDest = Path.Combine(sRoot, "out");
            Directory.CreateDirectory(sDest);
            string sDb = Path.Combine(sRoot, "pt.db");
            OdbcDb oDb = new OdbcDb("Driver={SQLite3};Database=" + sDb);
            oDb.OpenDbConnection();
            foreach (string sSql in s_asDatabase.Concat(asExtraRows))
                oDb.ExecuteScalar(sSql);
            oDb.CloseDbConnection();
            CultureInfo oOld = Thread.CurrentThread.CurrentCulture;
            try
            {
                ProtSuite.SessionF6Preferences.DefaultCharacteristicsName = Path.GetFileName(Obsaro.F6.UI.F6Dispatcher.DefaultCharacteristicsPath);
                ProtSuite.SessionF6Preferences.ConverterDBPath = sDb;
                ProtSuite.SessionF6Preferences.ConverterRelayOutFolder = sDest;
                using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
                {
                    oMainForm.Show();
                    var oPanel = (ProTesTConverterPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Tools, EToolsTabs.ProtestConverter, true, true);
                    UiHost.Pump(100);
                    Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = oCulture;
                    ConvertInPanel(oPanel, typeof(ProTesTConverterPanel));
                    Thread.CurrentThread.CurrentCulture = oOld;
                    CultureInfo.DefaultThreadCurrentCulture = null;
                    SuiteHost.WindowWorkEnded(oMainForm);

                    string sFile = Directory.GetFiles(sDest, "Feeder 1.psx", SearchOption.AllDirectories).Single();
                    Relay oRelay = RelayIOHelper.OpenRelayFile(sFile, true, true);
                    try
                    {
                        fnCheck(oRelay);
                    }
                    finally
                    {
                        oRelay.IOHelper.ClosePackage();
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oOld;
                CultureInfo.DefaultThreadCurrentCulture = null;
                Directory.Delete(sRoot, true);
            }
        }

        /// <summary>
        /// Clicks a converter panel's Convert button, as its user does, and waits for the run's end.
        /// </summary>
        internal static void ConvertInPanel(Control oPanel, Type oPanelType)
        {
            Func<string, object> oField = sName => oPanelType.GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oPanel);
            ((Button)oField("btnConvertDB")).PerformClick();
            var oWorker = (BackgroundWorker)oField("thrDbConversion");
            Assert.True(UiHost.PumpUntil(() => !oWorker.IsBusy, 120000));
            UiHost.Pump(100);
            Assert.Equal(Obsaro.ProTesTConverter.LocalizedStrings.SR.MsgConversionComplete, ((Control)oField("rtxtProgress")).Text);
        }
    }
}
