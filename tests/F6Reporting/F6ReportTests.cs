using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services;
using Obsaro.F6.Reporting.Services.ReportTypes;
using Obsaro.Infrastructure;
using Obsaro.Reporting.Services;
using Obsaro.Tests.F6Model;
using Xunit;

namespace Obsaro.Tests.F6Reporting
{
    /// <summary>
    /// F6 reports made from a relay file (.psx), as the reporter program makes them.
    /// </summary>
    public class F6ReportTests : IDisposable
    {
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "F6ReportTests_" + Guid.NewGuid().ToString("N"));

        public F6ReportTests()
        {
            Directory.CreateDirectory(m_sFolder);
            // The report types read the batch size from the preferences, as the reporter sets
            // them up at its start.
            F6DescriptorBase.SessionF6Preferences = m_oPreferences.Preferences;
        }

        public void Dispose()
        {
            F6DescriptorBase.SessionF6Preferences = null;
            m_oPreferences.Dispose();
            Directory.Delete(m_sFolder, true);
        }

        /// <summary>
        /// A relay with one plan holding one external program step that ran once with the given
        /// rating.
        /// </summary>
        private string SaveRelayWithRun(EPassFail eRating, out Guid oTestId)
        {
            Relay oRelay = Relay.CreateNewRelay();
            oRelay.OldNameplates.Relay.Name = "Feeder 12 overcurrent";
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Label = "Annual plan";
            oPlan.Relay = oRelay;
            ExternStep oStep = new ExternStep();
            oStep.Label = "Breaker check";
            TestRun oRun = new TestRun { TimeStamp_utc = new DateTime(2026, 3, 1, 8, 0, 0, DateTimeKind.Utc) };
            oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = new ResultInfoExternStep { PassFail = eRating, ExePath = "check.exe" } });
            oStep.TestRuns.Add(oRun);
            oPlan.Tests.Add(oStep);
            oHelper.InsertTestPlan(oPlan, -1);
            oTestId = oStep.Id;

            string sPath = Path.Combine(m_sFolder, "relay.psx");
            Assert.NotNull(oHelper.SaveRelay(sPath, false, true, false));
            return sPath;
        }

        private F6ReportParameters MakeParameters(ReportType oType, string sRelayFile, Guid oTestId, string sOutputFile)
        {
            F6ReportParameters oParms = new F6ReportParameters();
            oParms.Type = oType;
            oParms.Contents = oType.GetContents();
            ReportFileSource oSource = new ReportFileSource { Filename = sRelayFile, Name = "relay" };
            oParms.Sources.Add(oSource);
            oParms.Selection.Add(new SelectedItem(oSource, oTestId, null));
            oParms.Selection.Add(new SelectedItem(oSource, oTestId, 0));
            oParms.ReportOutput = EReportOutput.Html;
            oParms.Output = new ReportOutputToHtml(sOutputFile);
            return oParms;
        }

        [Theory]
        [InlineData(EPassFail.Pass, "Pass")]
        [InlineData(EPassFail.Fail, "Fail")]
        public void NercFercReportShowsTheRelayTestAndItsRating(EPassFail eRating, string sRating)
        {
            Guid oTestId;
            string sRelayFile = SaveRelayWithRun(eRating, out oTestId);
            string sHtml = Path.Combine(m_sFolder, "report.html");

            new ReportEngine().RunReport(MakeParameters(new NercFercReportType(), sRelayFile, oTestId, sHtml));

            string sText = File.ReadAllText(sHtml);
            Assert.Contains("Feeder 12 overcurrent", sText);
            Assert.Contains("Annual plan", sText);
            Assert.Contains("Breaker check", sText);
            Assert.Contains(sRating, sText);
        }

        [Fact]
        public void TestDetailsReportShowsTheResultsOfTheSelectedRun()
        {
            Guid oTestId;
            string sRelayFile = SaveRelayWithRun(EPassFail.Warning, out oTestId);
            string sHtml = Path.Combine(m_sFolder, "details.html");

            new ReportEngine().RunReport(MakeParameters(new TestDetailsReportType(), sRelayFile, oTestId, sHtml));

            string sText = File.ReadAllText(sHtml);
            Assert.Contains("Feeder 12 overcurrent", sText);
            Assert.Contains("Breaker check", sText);
            Assert.Contains("Warning", sText);
        }

        [Fact]
        public void DetailsWithTheRelaySummaryAndAPlanSectionShowTheSummaryAndNoEmptySections()
        {
            Relay oRelay = Relay.CreateNewRelay();
            oRelay.OldNameplates.Relay.Name = "Feeder 12 overcurrent";
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Label = "Annual plan", Relay = oRelay };
            DocumentsStep oStep = new DocumentsStep { Label = "Wiring check" };
            TestRun oRun = new TestRun { TimeStamp_utc = new DateTime(2026, 3, 1, 8, 0, 0, DateTimeKind.Utc) };
            oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = new ResultInfoDocumentStep { PassFail = EPassFail.Pass } });
            oStep.TestRuns.Add(oRun);
            oPlan.Tests.Add(oStep);
            oHelper.InsertTestPlan(oPlan, -1);
            string sRelayFile = Path.Combine(m_sFolder, "relay.psx");
            Assert.NotNull(oHelper.SaveRelay(sRelayFile, false, true, false));
            string sHtml = Path.Combine(m_sFolder, "details.html");
            F6ReportParameters oParms = MakeParameters(new TestDetailsReportType(), sRelayFile, oStep.Id, sHtml);
            // the content dialog's choices: the relay summary, the plan with its doc steps (the plan's
            // sections come under the relay's, which is not chosen)
            TestDetailsReportContents oContents = (TestDetailsReportContents)oParms.Contents;
            foreach (System.Reflection.PropertyInfo oInclude in typeof(TestDetailsReportContents).GetProperties())
                if (oInclude.PropertyType == typeof(bool) && oInclude.Name.StartsWith("Include"))
                    oInclude.SetValue(oContents, false);
            oContents.IncludeTopLevelRelaySummaryValue = oContents.IncludePlanValue = oContents.IncludeTestDetailDocStepsValue = true;

            new ReportEngine().RunReport(oParms);

            string sText = File.ReadAllText(sHtml);
            Assert.Contains("Feeder 12 overcurrent", sText);
            Assert.Contains("Pass", sText);
            Assert.DoesNotContain("Test plans", sText);
            Assert.DoesNotContain("Test:", sText);
        }

        [Fact]
        public void DetailsWithEverySectionShowTheRelayNameplateAndTheTestParameters()
        {
            Relay oRelay = Relay.CreateNewRelay();
            oRelay.OldNameplates.Relay.Manufacturer = "Northwind Relays";
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Label = "Commissioning", Relay = oRelay };
            GenericResponseTest oTest = new GenericResponseTest { CreatedAsResponseTest = true, ProtestMacro = EProtestGRT.LRAMPI, ParentPlan = oPlan };
            oTest.InitializeNewTest(oRelay, null);
            oPlan.InsertNewTest(oTest, 0);
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            oHelper.InsertTestPlan(oPlan, -1);
            // a second plan: its sections come under it, as the first plan's under the first
            ProtectionSuiteTestPlan oPlan2 = new ProtectionSuiteTestPlan { Label = "Maintenance", Relay = oRelay };
            DocumentsStep oStep = new DocumentsStep { Label = "Wiring check" };
            oPlan2.Tests.Add(oStep);
            oHelper.InsertTestPlan(oPlan2, -1);
            string sRelayFile = Path.Combine(m_sFolder, "relay.psx");
            Assert.NotNull(oHelper.SaveRelay(sRelayFile, false, true, false));
            string sHtml = Path.Combine(m_sFolder, "details.html");

            F6ReportParameters oParms = MakeParameters(new TestDetailsReportType(), sRelayFile, oTest.Id, sHtml);
            // the tests have not run yet: no run of them is chosen
            oParms.Selection[1] = new SelectedItem(oParms.Sources[0], oStep.Id, null);
            // a second relay file in the same report: its nameplate comes with its own plan (the one with a chosen test)
            oRelay.OldNameplates.Relay.Manufacturer = "Contoso Relays";
            string sRelayFile2 = Path.Combine(m_sFolder, "relay2.psx");
            Assert.NotNull(oHelper.SaveRelay(sRelayFile2, false, true, false));
            ReportFileSource oSource2 = new ReportFileSource { Filename = sRelayFile2, Name = "relay2" };
            oParms.Sources.Add(oSource2);
            oParms.Selection.Add(new SelectedItem(oSource2, oTest.Id, null));

            new ReportEngine().RunReport(oParms);

            string sText = File.ReadAllText(sHtml);
            Assert.Contains("Northwind Relays", sText);
            Assert.Contains("PREFAULT", sText);
            Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(sText, "Tests summary").Count);
            Assert.InRange(sText.IndexOf("Contoso Relays"), sText.LastIndexOf("Wiring check"), sText.LastIndexOf("PREFAULT"));
        }

        /// <summary>
        /// The content dialog with every section ticked.
        /// </summary>
        private static void ChooseEverySection(F6ReportParameters oParms)
        {
            foreach (System.Reflection.PropertyInfo oInclude in typeof(TestDetailsReportContents).GetProperties())
                if (oInclude.PropertyType == typeof(bool) && oInclude.Name.StartsWith("Include"))
                    oInclude.SetValue(oParms.Contents, true);
        }

        [Fact]
        public void DetailsWithEverySectionListTheRunOfAStepThatRanOnceOnce()
        {
            Guid oTestId;
            string sRelayFile = SaveRelayWithRun(EPassFail.Pass, out oTestId);
            string sHtml = Path.Combine(m_sFolder, "details.html");
            F6ReportParameters oParms = MakeParameters(new TestDetailsReportType(), sRelayFile, oTestId, sHtml);
            ChooseEverySection(oParms);

            new ReportEngine().RunReport(oParms);

            // run 0 is the step as it stands now, the same run as run 1
            string sText = File.ReadAllText(sHtml);
            Assert.Contains("<tr><td>1</td><td>03/01/2026 08:00:00</td>", sText);
            Assert.DoesNotContain("<tr><td>0</td>", sText);
        }

        [Fact]
        public void DetailsWithEverySectionListTheInstrumentOfTwoStepsOnce()
        {
            string sRelayFile = Path.Combine(m_sFolder, "relay.psx");
            string sHtml = Path.Combine(m_sFolder, "details.html");
            Relay oRelay = Relay.CreateNewRelay();
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Label = "Annual plan", Relay = oRelay };
            foreach (string sLabel in new[] { "Breaker check", "Lockout check" })
            {
                ExternStep oStep = new ExternStep { Label = sLabel };
                TestRun oRun = new TestRun { TimeStamp_utc = new DateTime(2026, 3, 1, 8, 0, 0, DateTimeKind.Utc) };
                oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = new ResultInfoExternStep { PassFail = EPassFail.Pass, ExePath = "check.exe" } });
                oRun.InstrumentInfo.SerialNumber = "F6150-0042";
                oStep.TestRuns.Add(oRun);
                oPlan.Tests.Add(oStep);
            }
            oHelper.InsertTestPlan(oPlan, -1);
            Assert.NotNull(oHelper.SaveRelay(sRelayFile, false, true, false));
            F6ReportParameters oParms = MakeParameters(new TestDetailsReportType(), sRelayFile, oPlan.Tests[0].Id, sHtml);
            oParms.Selection.Add(new SelectedItem(oParms.Sources[0], oPlan.Tests[1].Id, null));
            oParms.Selection.Add(new SelectedItem(oParms.Sources[0], oPlan.Tests[1].Id, 0));
            ChooseEverySection(oParms);

            new ReportEngine().RunReport(oParms);

            // the instruments used table: a row of its own for the instrument, once
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(sHtml), "<tr><td>F6150-0042</td>"));
        }

        [Fact]
        public void ResultRowsOfAPastRunAndOfTheStepsAfterItAreNumberedWithoutAGap()
        {
            Relay oRelay = Relay.CreateNewRelay();
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Label = "Annual plan", Relay = oRelay };
            ExternStep oStep = new ExternStep { Label = "Breaker check" };
            TestRun oRun = new TestRun { TimeStamp_utc = new DateTime(2026, 3, 1, 8, 0, 0, DateTimeKind.Utc) };
            oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = new ResultInfoExternStep { PassFail = EPassFail.Pass, ExePath = "check.exe" } });
            oStep.TestRuns.Add(oRun);
            oPlan.Tests.Add(oStep);
            DocumentsStep oDocs = new DocumentsStep { Label = "Wiring check" };
            TestRun oDocsRun = new TestRun { TimeStamp_utc = new DateTime(2026, 3, 1, 9, 0, 0, DateTimeKind.Utc) };
            oDocsRun.TestPointResults.Add(new TestPointResult { PrimaryResult = new ResultInfoDocumentStep { PassFail = EPassFail.Pass } });
            oDocs.TestRuns.Add(oDocsRun);
            oPlan.Tests.Add(oDocs);
            oHelper.InsertTestPlan(oPlan, -1);
            string sRelayFile = Path.Combine(m_sFolder, "relay.psx");
            Assert.NotNull(oHelper.SaveRelay(sRelayFile, false, true, false));
            F6ReportParameters oParms = MakeParameters(new TestDetailsReportType(), sRelayFile, oStep.Id, Path.Combine(m_sFolder, "details.html"));
            oParms.Selection.Add(new SelectedItem(oParms.Sources[0], oDocs.Id, null));
            oParms.Selection.Add(new SelectedItem(oParms.Sources[0], oDocs.Id, 0));

            // The report's data as the report builders have the query engine gather it.
            Type oQueryEngine = typeof(F6ReportParameters).Assembly.GetType("Obsaro.F6.Reporting.Services.QueryEngine");
            Obsaro.F6.Reporting.Services.Data.ReportData oData = (Obsaro.F6.Reporting.Services.Data.ReportData)oQueryEngine
                .GetMethod("BuildReportData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Activator.CreateInstance(oQueryEngine, true), new object[] { oParms });

            // each step's run now and as a past run: four rows, numbered one after the other
            int[] aiIds = oData.TestDatas.Values.SelectMany(d => d.TestResults).Select(r => r.Id).OrderBy(i => i).ToArray();
            Assert.Equal(Enumerable.Range(aiIds[0], 4), aiIds);
        }

        [Fact]
        public void ResultRowsOfAGenericTestsPastRunAndOfTheStepsAfterItGetIdsOfTheirOwn()
        {
            Relay oRelay = Relay.CreateNewRelay();
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Label = "Commissioning", Relay = oRelay };
            GenericResponseTest oTest = new GenericResponseTest { CreatedAsResponseTest = true, ProtestMacro = EProtestGRT.LRAMPI, ParentPlan = oPlan };
            oTest.InitializeNewTest(oRelay, null);
            oPlan.InsertNewTest(oTest, 0);
            TestRun oRun = new TestRun { TimeStamp_utc = new DateTime(2026, 3, 1, 8, 0, 0, DateTimeKind.Utc) };
            oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = new ResultInfoValue { Actual = 5.1, Expected = 5 } });
            oTest.TestRuns.Add(oRun);
            ExternStep oStep = new ExternStep { Label = "Breaker check" };
            TestRun oStepRun = new TestRun { TimeStamp_utc = new DateTime(2026, 3, 1, 9, 0, 0, DateTimeKind.Utc) };
            oStepRun.TestPointResults.Add(new TestPointResult { PrimaryResult = new ResultInfoExternStep { PassFail = EPassFail.Pass, ExePath = "check.exe" } });
            oStep.TestRuns.Add(oStepRun);
            oPlan.Tests.Add(oStep);
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            oHelper.InsertTestPlan(oPlan, -1);
            string sRelayFile = Path.Combine(m_sFolder, "relay.psx");
            Assert.NotNull(oHelper.SaveRelay(sRelayFile, false, true, false));
            F6ReportParameters oParms = MakeParameters(new TestDetailsReportType(), sRelayFile, oTest.Id, Path.Combine(m_sFolder, "details.html"));
            oParms.Selection.Add(new SelectedItem(oParms.Sources[0], oStep.Id, null));
            oParms.Selection.Add(new SelectedItem(oParms.Sources[0], oStep.Id, 0));

            Type oQueryEngine = typeof(F6ReportParameters).Assembly.GetType("Obsaro.F6.Reporting.Services.QueryEngine");
            Obsaro.F6.Reporting.Services.Data.ReportData oData = (Obsaro.F6.Reporting.Services.Data.ReportData)oQueryEngine
                .GetMethod("BuildReportData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Activator.CreateInstance(oQueryEngine, true), new object[] { oParms });

            // the generic test's run now and as a past run, then the step's: four rows, four ids
            int[] aiIds = oData.TestDatas.Values.SelectMany(d => d.TestResults).Select(r => r.Id).OrderBy(i => i).ToArray();
            Assert.Equal(Enumerable.Range(aiIds[0], 4), aiIds);
        }

        [Fact]
        public void DetailsPrintAStateTypedAs500msAs500ms()
        {
            Relay oRelay = Relay.CreateNewRelay();
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Label = "Commissioning", Relay = oRelay };
            StateSimulationTest oTest = new StateSimulationTest { ParentPlan = oPlan };
            oTest.InitializeNewTest(oRelay, null);
            oPlan.InsertNewTest(oTest, 0);
            // as State Details takes a duration typed in ms
            ((StateSimulationState)oTest.States[0]).MaxDurationTime.SetCurrentValueInUnits(500, EDisplayUnitsTime.Milliseconds);
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            oHelper.InsertTestPlan(oPlan, -1);
            string sRelayFile = Path.Combine(m_sFolder, "relay.psx");
            Assert.NotNull(oHelper.SaveRelay(sRelayFile, false, true, false));
            string sHtml = Path.Combine(m_sFolder, "details.html");
            F6ReportParameters oParms = MakeParameters(new TestDetailsReportType(), sRelayFile, oTest.Id, sHtml);
            oParms.Selection[1] = new SelectedItem(oParms.Sources[0], oTest.Id, null);

            new ReportEngine().RunReport(oParms);

            Assert.Contains("500.0 ms", File.ReadAllText(sHtml));
        }

        [Fact]
        public void ReporterRendersTheBatchFromItsParametersFileAndDeletesIt()
        {
            Guid oTestId;
            string sRelayFile = SaveRelayWithRun(EPassFail.Pass, out oTestId);
            string sHtml = Path.Combine(m_sFolder, "batch.html");
            string sParms = Path.Combine(m_sFolder, "parms.xml");
            MakeParameters(new NercFercReportType(), sRelayFile, oTestId, sHtml).Serialize(sParms);

            // The reporter keeps its culture setting under a key of its own, removed again below.
            bool bHadKey;
            using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(@"Software\PSReporter"))
                bHadKey = oKey != null;

            // As the launcher starts it: context flag, data and locale tags, then the parameters.
            string sExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PSReporter.exe");
            ProcessStartInfo oInfo = new ProcessStartInfo("mono", string.Format("\"{0}\" -BATCHCONTEXT -DATA:{1} -LOCALE:en-US -PARMS:{2}",
                sExe, Path.Combine(m_sFolder, "data.xml"), sParms)) { UseShellExecute = false };
            using (Process oProcess = Process.Start(oInfo))
            {
                Assert.True(oProcess.WaitForExit(120000));
                Assert.Equal(0, oProcess.ExitCode);
            }
            if (!bHadKey)
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\PSReporter", false);

            Assert.False(File.Exists(sParms));
            string sText = File.ReadAllText(sHtml);
            Assert.Contains("Feeder 12 overcurrent", sText);
            Assert.Contains("Breaker check", sText);
        }

        [Fact]
        public void ParametersComeBackFromTheirXmlFile()
        {
            string sFile = Path.Combine(m_sFolder, "parms.xml");
            Guid oTestId = Guid.NewGuid();
            F6ReportParameters oParms = MakeParameters(new TestDetailsReportType(), @"C:\relays\r1.psx", oTestId, "out.html");
            oParms.Contents["IncludeRelayNotes"].IsIncluded = false;

            Assert.True(oParms.Serialize(sFile));
            F6ReportParameters oRead = F6ReportParameters.Serializer.Deserialize(sFile);

            Assert.IsType<TestDetailsReportType>(oRead.Type);
            Assert.IsType<TestDetailsReportContents>(oRead.Contents);
            Assert.False(oRead.Contents["IncludeRelayNotes"].IsIncluded);
            Assert.Equal(@"C:\relays\r1.psx", ((ReportFileSource)oRead.Sources[0]).Filename);
            Assert.Equal(0, oRead.Selection[1].TestRunIndex);
            Assert.Equal(oTestId, oRead.Selection[1].TestId);
            Assert.Equal(EReportOutput.Html, oRead.ReportOutput);
        }
    }
}
