using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.IO;
using Obsaro.PSLib.UI;
using Obsaro.Reporting.Services;
using Obsaro.Tests.Licensing;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The jobs of the suite's Reports, Tools, Preferences and Admin tabs, done in the main window
    /// as a user does them.
    /// </summary>
    public class SuiteTabJobsTests : IDisposable
    {
        // lower-case letters and digits only: the path is typed into the report program's dialog
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "suitejobs" + Guid.NewGuid().ToString("N").Substring(0, 8));

        public SuiteTabJobsTests()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            Directory.Delete(m_sFolder, true);
        }

        private static PSMainForm MainWindow(int iFeatures)
        {
            PSMainForm oForm = SuiteHost.MainWindow(iFeatures);
            oForm.Show();
            Application.DoEvents();
            return oForm;
        }

        private static Control Open(PSMainForm oForm, object oOuter, object oInner)
        {
            Control oPanel = oForm.FindInnerTabPanelBySelectors(oOuter, oInner, true, true);
            Application.DoEvents();
            return oPanel;
        }

        /// <summary>
        /// A relay file whose plan holds a step that ran once and passed, opened in the window.
        /// </summary>
        private void OpenRelayWithARun(PSMainForm oForm, string sFile)
        {
            SaveRelayWithARun(sFile, "Feeder 12 overcurrent");
            oForm.PSDispatcher.OpenFiles(new IFileDescriptor[] { PackagingHelper.GetRelayDescriptor(sFile) }, EFileOpenType.UseDefault, true);
            Application.DoEvents();
        }

        /// <summary>The same relay file, its relay named sRelay, saved only.</summary>
        private static void SaveRelayWithARun(string sFile, string sRelay)
        {
            Relay oRelay = Relay.CreateNewRelay();
            oRelay.OldNameplates.Relay.Name = sRelay;
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Label = "Annual plan", Relay = oRelay };
            ExternStep oStep = new ExternStep { Label = "Breaker check" };
            TestRun oRun = new TestRun { TimeStamp_utc = DateTime.UtcNow.AddDays(-1) };
            oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = new ResultInfoExternStep { PassFail = EPassFail.Pass, ExePath = "check.exe" } });
            oStep.TestRuns.Add(oRun);
            oPlan.Tests.Add(oStep);
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            oHelper.InsertTestPlan(oPlan, -1);
            Assert.NotNull(oHelper.SaveRelay(sFile, false, true, false));
        }

        /// <summary>
        /// A relay file whose plan holds a new response test, one of its phase voltages removed
        /// when asked.
        /// </summary>
        private static void SaveRelayWithAResponseTest(string sFile, bool bDropVB)
        {
            Relay oRelay = Relay.CreateNewRelay();
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Label = "Commissioning", Relay = oRelay };
            GenericResponseTest oTest = new GenericResponseTest { CreatedAsResponseTest = true, ProtestMacro = EProtestGRT.LRAMPI, ParentPlan = oPlan };
            oTest.InitializeNewTest(oRelay, null);
            oTest.SetupDefaultRecording();
            oPlan.InsertNewTest(oTest, 0);
            if (bDropVB)
                oTest.RemoveSource(Sources(oTest).IndexOf("VB"));
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            oHelper.InsertTestPlan(oPlan, -1);
            Assert.NotNull(oHelper.SaveRelay(sFile, false, true, false));
            oHelper.ClosePackage();
        }

        private static System.Collections.Generic.List<string> Sources(TestBase oTest)
        {
            return oTest.Sources.Select(o => o.ChannelID).ToList();
        }

        private static System.Collections.Generic.List<string> SourcesInFile(string sFile)
        {
            Relay oRelay = RelayIOHelper.OpenRelayFile(sFile, false, true);
            System.Collections.Generic.List<string> cSources = Sources(oRelay.IOHelper.OpenTestPlanAt(0).Tests[0]);
            oRelay.IOHelper.ClosePackage();
            return cSources;
        }

        /// <summary>
        /// The selector's Word button: the report program asks for the file, and the user types its
        /// path there.
        /// </summary>
        private static void MakeWordReport(ReportSelectorPanel oSelector, string sReport)
        {
            Button btnWord = (Button)oSelector.HintControls.Single(c => EReportOutput.Word.Equals(c.Tag));
            Thread oUser = new Thread(() =>
            {
                if (!X11Keys.TypeInto(CysaRo.LocalizedStrings.SR.Report_WordFileDlgTitle, sReport, TimeSpan.FromSeconds(120)))
                    EndReporter();
            });
            oUser.Start();
            btnWord.PerformClick();
            oUser.Join();
        }

        private static string WordDocumentText(string sReport)
        {
            using (ZipArchive oDocx = new ZipArchive(File.OpenRead(sReport)))
            using (StreamReader oReader = new StreamReader(oDocx.GetEntry("word/document.xml").Open()))
                return oReader.ReadToEnd();
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control oParent)
        {
            return oParent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Ends a report program this process started (its dialog never came); false when none runs.
        /// </summary>
        private static bool EndReporter()
        {
            bool bEnded = false;
            string sPid = Process.GetCurrentProcess().Id.ToString();
            foreach (string sProc in Directory.GetDirectories("/proc").Where(s => char.IsDigit(Path.GetFileName(s)[0])))
            {
                try
                {
                    if (File.ReadAllText(sProc + "/stat").Split(' ')[3] == sPid && File.ReadAllText(sProc + "/cmdline").Contains("PSReporter.exe"))
                    {
                        Process.GetProcessById(int.Parse(Path.GetFileName(sProc))).Kill();
                        bEnded = true;
                    }
                }
                catch (IOException)
                {
                }
            }
            return bEnded;
        }

        [Fact]
        public void AStyledReportOfTheOpenRelaysTestsIsMadeByTheReportProgram()
        {
            string sReport = Path.Combine(m_sFolder, "report.docx");
            string sLogo = Path.Combine(m_sFolder, "logo.png");
            using (Bitmap oLogo = new Bitmap(16, 16))
                oLogo.Save(sLogo, ImageFormat.Png);
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
            {
                OpenRelayWithARun(oForm, Path.Combine(m_sFolder, "feeder.psx"));
                ReportStylingPanel oStyling = (ReportStylingPanel)Open(oForm, EPSMainTabs.Reports, EReportsTabs.Styling);
                oStyling.StylingControl.Header = "Substation 7";
                oStyling.StylingControl.IconFile = sLogo;
                ReportSelectorPanel oSelector = (ReportSelectorPanel)Open(oForm, EPSMainTabs.Reports, EReportsTabs.Selector);
                MakeWordReport(oSelector, sReport);
            }

            string sText = WordDocumentText(sReport);
            Assert.Contains("Substation 7", sText);
            Assert.Contains("Feeder 12 overcurrent", sText);
            Assert.Contains("Annual plan", sText);
            Assert.Contains("Breaker check", sText);
            Assert.Contains("Pass", sText);
        }

        [Fact]
        public void AReportOfTwoRelayFilesChosenInTheFilesTabShowsBothRelays()
        {
            string sReport = Path.Combine(m_sFolder, "files.docx");
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
            {
                SaveRelayWithARun(Path.Combine(m_sFolder, "feeder.psx"), "Feeder 12 overcurrent");
                SaveRelayWithARun(Path.Combine(m_sFolder, "line.psx"), "Line 4 distance");
                FileBrowser oBrowser = (FileBrowser)Open(oForm, ECysaRoMainTabs.Files, EFilePanelTab.Browser);
                oBrowser.Folder = m_sFolder;
                SuiteHost.WindowWorkEnded(oForm);
                foreach (ListViewItem oItem in oBrowser.List.Items)
                    oItem.Selected = true;
                ((Button)oBrowser.HintControls[oBrowser.HintButtonIndex_Reports]).PerformClick();
                Application.DoEvents();
                ReportSelectorPanel oSelector = (ReportSelectorPanel)oForm.FindInnerTabPanelBySelectors(EPSMainTabs.Reports, EReportsTabs.Selector);
                // the relays listed come unticked: the user ticks them
                foreach (TreeNodeAdv tnRelay in All(oSelector).OfType<MultiColumnTreeView>().Single().Nodes)
                    tnRelay.Checked = true;
                MakeWordReport(oSelector, sReport);
            }

            string sText = WordDocumentText(sReport);
            Assert.Contains("Feeder 12 overcurrent", sText);
            Assert.Contains("Line 4 distance", sText);
        }

        [Fact]
        public void ARelayOpenedAfterAReportOfFilesIsTheOneTheReportsTabShows()
        {
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
            {
                SaveRelayWithARun(Path.Combine(m_sFolder, "feeder.psx"), "Feeder 12 overcurrent");
                SaveRelayWithARun(Path.Combine(m_sFolder, "line.psx"), "Line 4 distance");
                SaveRelayWithARun(Path.Combine(m_sFolder, "bay.psx"), "Bay 7 breaker failure");
                FileBrowser oBrowser = (FileBrowser)Open(oForm, ECysaRoMainTabs.Files, EFilePanelTab.Browser);
                oBrowser.Folder = m_sFolder;
                SuiteHost.WindowWorkEnded(oForm);
                // a report of two files, then the third file opened
                foreach (ListViewItem oItem in oBrowser.List.Items)
                    oItem.Selected = !oItem.Text.StartsWith("bay");
                ((Button)oBrowser.HintControls[oBrowser.HintButtonIndex_Reports]).PerformClick();
                Application.DoEvents();
                Open(oForm, ECysaRoMainTabs.Files, EFilePanelTab.Browser);
                foreach (ListViewItem oItem in oBrowser.List.Items)
                    oItem.Selected = oItem.Text.StartsWith("bay");
                ((Button)oBrowser.HintControls[1]).PerformClick();
                Application.DoEvents();
                Control oSelector = Open(oForm, EPSMainTabs.Reports, EReportsTabs.Selector);
                string[] asRelays = All(oSelector).OfType<MultiColumnTreeView>().Single().Nodes.Cast<TreeNodeAdv>().Select(tn => tn.Text).ToArray();
                Assert.Single(asRelays);
                Assert.Contains("Bay 7 breaker failure", asRelays[0]);
                SuiteHost.WindowWorkEnded(oForm);
            }
        }

        [Fact]
        public void DetailsOfThePlanWithItsDocStepsChosenInTheContentDialogListThePlansStep()
        {
            string sReport = Path.Combine(m_sFolder, "details.docx");
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
            {
                OpenRelayWithARun(oForm, Path.Combine(m_sFolder, "feeder.psx"));
                ReportSelectorPanel oSelector = (ReportSelectorPanel)Open(oForm, EPSMainTabs.Reports, EReportsTabs.Selector);
                ((RadioButton)oSelector.Controls.Find("rbTestDetails", true).Single()).Checked = true;

                // the content dialog: the relay summary, the Plan section and its Doc Steps ticked
                System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer { Interval = 100 };
                oTimer.Tick += (s, e) =>
                {
                    ReportContentDialog oDlg = Application.OpenForms.OfType<ReportContentDialog>().FirstOrDefault(f => f.Visible);
                    if (oDlg == null)
                        return;
                    oTimer.Stop();
                    Control[] aoAll = All(oDlg).ToArray();
                    aoAll.OfType<RadioButton>().Single(r => r.Text == "Relay").Checked = true;
                    aoAll.OfType<CheckBox>().Single(c => c.Text == "Plan").Checked = true;
                    aoAll.OfType<CheckBox>().Single(c => c.Text == "Doc Steps").Checked = true;
                    oDlg.AcceptButton.PerformClick();
                };
                oTimer.Start();
                ((Button)oSelector.Controls.Find("btnContent", true).Single()).PerformClick();
                oTimer.Dispose();

                MakeWordReport(oSelector, sReport);
            }

            string sText = WordDocumentText(sReport);
            Assert.Contains("Annual plan", sText);
            Assert.Contains("Breaker check", sText);
        }

        [Fact]
        public void APreviewWithTheStylingUntouchedStartsTheReportProgramWithoutAQuestion()
        {
            // no step: any dialog (the Bad logo question) is unexpected and fails the run
            bool bStarted = new DialogDriver().Run(() =>
            {
                bool bReporter = false;
                Thread oUser = new Thread(() =>
                {
                    // the report program's preview came up: the user closes it
                    for (DateTime dtEnd = DateTime.Now.AddSeconds(60); !bReporter && DateTime.Now < dtEnd; Thread.Sleep(500))
                        bReporter = EndReporter();
                });
                using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
                {
                    ReportSelectorPanel oSelector = (ReportSelectorPanel)Open(oForm, EPSMainTabs.Reports, EReportsTabs.Selector);
                    oUser.Start();
                    ((Button)oSelector.HintControls.Single(c => EReportOutput.Preview.Equals(c.Tag))).PerformClick();
                    oUser.Join();
                    oForm.PSDispatcher.ModelNeedsSave = false;
                }
                return bReporter;
            });
            Assert.True(bStarted);
        }

        [Fact]
        public void AFoldersRelayFilesGetTheirMissingTestSourcesAndABackup()
        {
            string sFile = Path.Combine(m_sFolder, "line4.psx");
            string sComplete = Path.Combine(m_sFolder, "line5.psx");
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
            {
                SaveRelayWithAResponseTest(sFile, true);
                SaveRelayWithAResponseTest(sComplete, false);
                Control oTools = Open(oForm, EPSMainTabs.Tools, EToolsTabs.Touchup);
                DateTime dtEnd = DateTime.Now.AddSeconds(90);
                int iStep = 0;
                System.Windows.Forms.Timer oUser = new System.Windows.Forms.Timer { Interval = 300 };
                oUser.Tick += (s, e) =>
                {
                    Form oDialog = Application.OpenForms.OfType<SourcesUpdateDialog>().FirstOrDefault();
                    if (oDialog == null)
                        return;
                    Control Named(string sName) => oDialog.Controls.Find(sName, true)[0];
                    if (iStep == 0)
                    {
                        // the folder, as the browse button's folder dialog gives it
                        RelayFileSelectionControl oSelection = (RelayFileSelectionControl)Named("relayFileSelectionControl1");
                        oSelection.Controls[0].Controls.OfType<RadioButton>().Last().Checked = true;
                        typeof(RelayFileSelectionControl).GetMethod("SelectFolder", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oSelection, new object[] { m_sFolder });
                        ((CheckBox)Named("chkCreateParallelFile")).Checked = true;
                        ((Button)Named("btnAction")).PerformClick();
                        iStep++;
                    }
                    else if (iStep == 1 && Named("btnAction").Text == Obsaro.PSLib.LocalizedStrings.SR.TestSourcesUpdate_Update)
                    {
                        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Named("lnkSelectAll"), new object[] { EventArgs.Empty });
                        ((Button)Named("btnAction")).PerformClick();
                        iStep++;
                    }
                    else if ((iStep == 2 && Named("btnView").Visible) || DateTime.Now > dtEnd)
                        ((Button)Named("btnClose")).PerformClick();
                };
                oUser.Start();
                oTools.Controls.OfType<Button>().Single(b => b.Text == Obsaro.PSLib.LocalizedStrings.SR.PsxFileTools_LaunchSourceConfigTool).PerformClick();
                oUser.Dispose();
            }

            Assert.Equal(new[] { "VA", "VB", "VC", "IA", "IB", "IC" }, SourcesInFile(sFile));
            Assert.Equal(new[] { "VA", "VC", "IA", "IB", "IC" }, SourcesInFile(Path.Combine(m_sFolder, "line4 (copy).psx")));
            // a file whose test has all its phases is left as it is
            Assert.False(File.Exists(Path.Combine(m_sFolder, "line5 (copy).psx")));
        }
        [Fact]
        public void AFoldersOlderRelayFilesAreUpdatedWithABackupAndTheirExternalProgramChanged()
        {
            string sFile = Path.Combine(m_sFolder, "bay7.psx");
            string sProgram = Path.Combine(m_sFolder, "check.exe");
            File.WriteAllText(sProgram, string.Empty);
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
            {
                Relay oOld = Relay.CreateNewRelay();
                ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Label = "Annual plan", Relay = oOld };
                oPlan.InsertNewTest(new ExternStep { Label = "Breaker check", ExePath = @"C:\Tools\old\check.exe" }, 0);
                new RelayIOHelper(oOld).InsertTestPlan(oPlan, -1);
                Assert.NotNull(oOld.IOHelper.SaveRelay(sFile, false, true, false));
                Control oTools = Open(oForm, EPSMainTabs.Tools, EToolsTabs.Touchup);
                DateTime dtEnd = DateTime.Now.AddSeconds(90);
                int iStep = 0;
                Form oUpdated = null;
                System.Windows.Forms.Timer oUser = new System.Windows.Forms.Timer { Interval = 300 };
                oUser.Tick += (s, e) =>
                {
                    Form oDialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (oDialog == null)
                        return;
                    Control Named(string sName) => oDialog.Controls.Find(sName, true)[0];
                    void PickFolder(string sName)
                    {
                        RelayFileSelectionControl oSelection = (RelayFileSelectionControl)Named(sName);
                        oSelection.Controls[0].Controls.OfType<RadioButton>().Last().Checked = true;
                        typeof(RelayFileSelectionControl).GetMethod("SelectFolder", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oSelection, new object[] { m_sFolder });
                    }
                    if (DateTime.Now > dtEnd)
                        oDialog.Close();
                    else if (oDialog.GetType().Name == "DialogForm")
                        RelayTabTests.FileDialogAnswer(sProgram)(oDialog);
                    else if (oDialog is BackupRelayFileDialog && oDialog != oUpdated)
                    {
                        PickFolder("relaySelectionControl");
                        ((Button)Named("btnUpdate")).PerformClick();
                        oUpdated = oDialog;
                        iStep = 1;
                    }
                    else if (oDialog is BackupRelayFileDialog && Named("btnUpdate").Visible)
                        ((Button)Named("btnClose")).PerformClick();
                    else if (oDialog is ExternTestPathUpdateDialog && iStep == 1)
                    {
                        PickFolder("relayFileSelectionControl1");
                        ((Button)Named("btnAction")).PerformClick();
                        iStep++;
                    }
                    else if (oDialog is ExternTestPathUpdateDialog && iStep == 2 && Named("btnAction").Text == Obsaro.PSLib.LocalizedStrings.SR.ExternTestUpdate_Update)
                    {
                        // the old program's browse button: the file dialog answers with the new one
                        oDialog.BeginInvoke((Action)(() => typeof(Syncfusion.Windows.Forms.Grid.GridControlBase).GetMethod("RaiseCellButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Named("gridExePath"), new object[] { 3, 3, 0 })));
                        iStep++;
                    }
                    else if (oDialog is ExternTestPathUpdateDialog && iStep == 3 && ((BoundGrid)Named("gridExePath"))[3, 2].Text == sProgram)
                    {
                        ((Button)Named("btnAction")).PerformClick();
                        iStep++;
                    }
                    else if (oDialog is ExternTestPathUpdateDialog && iStep == 4 && Named("btnView").Visible)
                        ((Button)Named("btnClose")).PerformClick();
                };
                oUser.Start();
                // three runs, each on the file as a version before this one wrote it
                for (int iRun = 0; iRun < 3; iRun++)
                {
                    using (ZipArchive oZip = new ZipArchive(File.Open(sFile, FileMode.Open), ZipArchiveMode.Update))
                    {
                        string sXml;
                        using (StreamReader oReader = new StreamReader(oZip.GetEntry("relay.xml").Open()))
                            sXml = oReader.ReadToEnd();
                        oZip.GetEntry("relay.xml").Delete();
                        using (StreamWriter oWriter = new StreamWriter(oZip.CreateEntry("relay.xml").Open()))
                            oWriter.Write(System.Text.RegularExpressions.Regex.Replace(sXml, " generated-by-build=\"[^\"]*\"", string.Empty).Replace("<Relay ", "<Relay generated-by-build=\"0.9.2.0\" "));
                    }
                    oTools.Controls.OfType<Button>().Single(b => b.Text == Obsaro.PSLib.LocalizedStrings.SR.PsxFileTools_LaunchRelayFileUpdateTool).PerformClick();
                }
                oTools.Controls.OfType<Button>().Single(b => b.Text == Obsaro.PSLib.LocalizedStrings.SR.PsxFileTools_LaunchExternRefTool).PerformClick();
                oUser.Dispose();
            }

            // a backup of its own from each run, none written over
            Assert.Equal(3, Directory.GetFiles(m_sFolder, "bay7.psx_v0.9.2*.bkup").Length);
            Relay oRelay = RelayIOHelper.OpenRelayFile(sFile, false, true);
            Assert.NotEqual("0.9.2.0", oRelay.GeneratedBy);
            Assert.Equal(sProgram, ((ExternStep)oRelay.IOHelper.OpenTestPlanAt(0).Tests[0]).ExePath);
            oRelay.IOHelper.ClosePackage();
        }

        /// <summary>
        /// Types into a grid cell as a user does; false when the cell refuses the text.
        /// </summary>
        private static bool TypeInCell(BoundGrid oGrid, int ixRow, int ixCol, string sText)
        {
            Assert.True(oGrid.CurrentCell.MoveTo(ixRow, ixCol));
            oGrid.CurrentCell.BeginEdit();
            TextBox oEditor = (TextBox)oGrid.CurrentCell.Renderer.Control;
            oEditor.SelectAll();
            oEditor.SelectedText = sText;
            return oGrid.CurrentCell.Deactivate(false);
        }

        [Fact]
        public void PlotAndRetestPreferencesChangedAreReadAgainAfterARestart()
        {
            bool bGridLines = false;
            int iMonths = 0;
            // a retest interval below 0 months is refused with a message
            DialogDriver oUser = new DialogDriver().On("MessageBoxForm", DialogDriver.Close);
            oUser.Run(() =>
            {
                using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
                {
                    Control oPlots = Open(oForm, Obsaro.UI.ECysaRoMainTabs.Preferences, EPreferenceTabs.Plotting);
                    CheckBox chkGridLines = (CheckBox)oPlots.Controls.Find("chkShowPlotGridLines", true).Single();
                    bGridLines = chkGridLines.Checked = !chkGridLines.Checked;

                    Control oRetest = Open(oForm, Obsaro.UI.ECysaRoMainTabs.Preferences, EPreferenceTabs.Compliance);
                    BoundGrid oGrid = (BoundGrid)oRetest.Controls.Find("grid1", true).Single();
                    iMonths = ProtSuite.SessionF6Preferences.F6Metadata.GetRetestIntervalsList(true, true)[0].ComplianceIntervalMonths + 1;
                    Assert.False(TypeInCell(oGrid, 3, 2, "-1"));
                    Assert.True(TypeInCell(oGrid, 3, 2, iMonths.ToString()));
                    oForm.PSDispatcher.ModelNeedsSave = false;
                    ProtSuite.SingletonInstance.SavePreferences();
                }
                return true;
            });
            Assert.StartsWith("MessageBoxForm", oUser.Seen.Single());

            SessionF6Preferences oAfterRestart = new SessionF6Preferences();
            Assert.Equal(bGridLines, oAfterRestart.ShowPlotGridLines);
            Assert.Equal(iMonths, oAfterRestart.F6Metadata.GetRetestIntervalsList(true, true)[0].ComplianceIntervalMonths);
        }
        [Fact]
        public void PhaseVoltagesTypedIntoTheSymmetricalComponentsCalculatorGiveTheirSequences()
        {
            // the control panel's calculator tab, in a host window with the control panel step
            Obsaro.UI.Shared.TabPanelBase.SessionPreferences = ProtSuite.SessionF6Preferences;
            ControlPanelStep oStep = ControlPanelStep.CreateNewTest(Relay.CreateNewRelay(), null);
            CPSymmetricalComponentsCalculator oPanel = new CPSymmetricalComponentsCalculator();
            using (Obsaro.Tests.F6UI.F6PanelHost oHost = new Obsaro.Tests.F6UI.F6PanelHost(oStep, oPanel))
            {
                oHost.StartUI();
                Obsaro.Tests.UI.UiHost.Pump(300);
                BoundGrid oGrid = Obsaro.Tests.F6UI.F6PanelHost.Field<BoundGrid>(oPanel, "grid1");
                // VA = 100 V at 0°, VB = 100 V at 90°, VC = 0 V (rows 5 to 7: amplitude, phase)
                foreach (var oCell in new[] { Tuple.Create(5, "100"), Tuple.Create(6, "100") })
                    Assert.True(Obsaro.Tests.F6UI.PointsHost.Type(oGrid, oCell.Item1, 6, oCell.Item2));
                Assert.True(Obsaro.Tests.F6UI.PointsHost.Type(oGrid, 5, 7, "0"));
                Assert.True(Obsaro.Tests.F6UI.PointsHost.Type(oGrid, 6, 7, "90"));
                // a negative amplitude is refused with a message
                bool bTaken;
                Assert.NotNull(Obsaro.Tests.F6UI.PointsHost.DismissMessage(() => Obsaro.Tests.F6UI.PointsHost.Type(oGrid, 7, 6, "-5"), out bTaken));
                Assert.False(bTaken);
                Assert.True(Obsaro.Tests.F6UI.PointsHost.Type(oGrid, 7, 6, "0"));

                // the << button: sequences from the phases
                typeof(Syncfusion.Windows.Forms.Grid.GridControlBase).GetMethod("RaiseCellButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid, new object[] { 4, 4, 0 });
                var oSequences = oStep.SymmetricalCalcModel.SymmetricalVoltages.SequenceComponents;
                // V0 is a third of the phasor sum: (100 + j100) / 3
                Assert.Equal(100 * Math.Sqrt(2) / 3, oSequences[2].Amplitude.CurrentValue, 6);
                Assert.Equal(45, oSequences[2].Phase.CurrentValue, 6);
                Assert.Equal(17.254603, oSequences[0].Amplitude.CurrentValue, 6);
                Assert.Equal(-75, oSequences[0].Phase.CurrentValue, 6);
                Assert.Equal(64.395055, oSequences[1].Amplitude.CurrentValue, 6);
                Assert.Equal(-15, oSequences[1].Phase.CurrentValue, 6);
            }
        }
        [Fact]
        public void ANegativePhaseRefusedByTheCalculatorLeavesTheCellToTheUsersNextKeysOrItsValue()
        {
            Obsaro.UI.Shared.TabPanelBase.SessionPreferences = ProtSuite.SessionF6Preferences;
            ControlPanelStep oStep = ControlPanelStep.CreateNewTest(Relay.CreateNewRelay(), null);
            CPSymmetricalComponentsCalculator oPanel = new CPSymmetricalComponentsCalculator();
            using (Obsaro.Tests.F6UI.F6PanelHost oHost = new Obsaro.Tests.F6UI.F6PanelHost(oStep, oPanel))
            {
                oHost.StartUI();
                Obsaro.Tests.UI.UiHost.Pump(300);
                BoundGrid oGrid = Obsaro.Tests.F6UI.F6PanelHost.Field<BoundGrid>(oPanel, "grid1");
                var oVB = oStep.SymmetricalCalcModel.SymmetricalVoltages.PhaseComponents.Component[1];
                // VB's phase typed negative is refused with its message; the user's next keys (330, Return)
                // reach the cell and correct it
                bool bTaken;
                Assert.NotNull(Obsaro.Tests.F6UI.PointsHost.DismissMessage(() => Obsaro.Tests.F6UI.PointsHost.Type(oGrid, 6, 7, "-30"), out bTaken));
                oHost.Text = "calculator host";
                bool bTyped = false;
                Thread oUser = new Thread(() => bTyped = X11Keys.TypeInto("calculator host", "330", TimeSpan.FromSeconds(10)));
                oUser.Start();
                Obsaro.Tests.UI.UiHost.PumpUntil(() => !oUser.IsAlive, 20000);
                Assert.True(bTyped);
                Assert.Null(Obsaro.Tests.F6UI.PointsHost.DismissMessage(() => oGrid.CurrentCell.Deactivate(false), out bTaken));
                Assert.Equal(330, oVB.Phase.CurrentValue, 6);

                // refused again and left as it is, another cell clicked: the cell goes, its phase kept
                Assert.NotNull(Obsaro.Tests.F6UI.PointsHost.DismissMessage(() => Obsaro.Tests.F6UI.PointsHost.Type(oGrid, 6, 7, "-45"), out bTaken));
                Assert.Null(Obsaro.Tests.F6UI.PointsHost.DismissMessage(() => oGrid.CurrentCell.MoveTo(5, 7), out bTaken));
                Assert.True(bTaken);
                Assert.Equal(330, oVB.Phase.CurrentValue, 6);
            }
        }
        [Fact]
        public void AUserScriptCalledFromTheScriptingTabGivesItsResult()
        {
            // the formula engine builds the scripts under %TMP%
            string sOldTmp = Environment.GetEnvironmentVariable("TMP");
            Environment.SetEnvironmentVariable("TMP", m_sFolder);
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
            {
                oForm.PSDispatcher.Relay.Scripts.Add(new ScriptInfo("Sums", "using Obsaro.FormulaEngine.Code; public class Sums { [Formula] public string Total(double a, double b) { return (a + b).ToString(); } }"));
                ScriptSourcesPanel oScripting = (ScriptSourcesPanel)Open(oForm, EPSMainTabs.Tools, EToolsTabs.Scripting);
                BoundGrid oTestGrid = Obsaro.Tests.F6UI.F6PanelHost.Field<BoundGrid>(oScripting, "gridTest");
                Assert.True(TypeInCell(oTestGrid, 1, 3, "Total(2.5, 4)"));
                // the Run button of the call's row
                typeof(Syncfusion.Windows.Forms.Grid.GridControlBase).GetMethod("RaiseCellButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oTestGrid, new object[] { 1, 4, 0 });
                Assert.Equal(6.5.ToString(), oTestGrid[1, 6].Text);
                Assert.Equal(EScriptStatus.OK, oForm.PSDispatcher.Relay.Scripts[0].Status);
                oForm.PSDispatcher.ModelNeedsSave = false;
            }
            Environment.SetEnvironmentVariable("TMP", sOldTmp);
        }

        /// <summary>
        /// Clicks the entry of the characteristics editor's menu, shown on its tree as a right
        /// click shows it.
        /// </summary>
        private static void ClickCharacteristicMenu(Control oEditor, string sText)
        {
            TreeView oTree = Obsaro.Tests.F6UI.F6PanelHost.Field<TreeView>(oEditor, "m_oTree");
            Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu oMenu = Obsaro.Tests.F6UI.F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu>(oEditor, "m_oMenu");
            oMenu.Show(oTree, Point.Empty);
            ToolStripItem oItem = oMenu.ShownMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == sText);
            oMenu.ShownMenu.Close();
            oItem.PerformClick();
        }

        [Fact]
        public void AFormulaCharacteristicAddedInTheEditorIsSavedAndReadAgain()
        {
            string sLibrary = Path.Combine(m_sFolder, "library.pscx");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaults", "Characteristics_2018_04.pscx"), sLibrary);
            string sOldPath = ProtSuite.SessionF6Preferences.CharacteristicsPath;
            DialogDriver oUser = new DialogDriver().On("AddCharacteristicDialog", f =>
            {
                DialogDriver.SetText(f, "txtName", "Bench inverse");
                ((RadioButton)f.Controls.Find("rbFormula", true)[0]).Checked = true;
                DialogDriver.Click(f, "btnOK");
            });
            try
            {
                oUser.Run(() =>
                {
                    using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
                    {
                        Assert.True(oForm.PSDispatcher.OpenCharacteristics(oForm, sLibrary));
                        Control oEditor = Open(oForm, EPSMainTabs.Tools, EToolsTabs.CharacteristicsEditor);
                        TreeView oTree = Obsaro.Tests.F6UI.F6PanelHost.Field<TreeView>(oEditor, "m_oTree");
                        oTree.SelectedNode = oTree.Nodes.Cast<TreeNode>().Single(n => (string)n.Tag == "IEC");
                        ClickCharacteristicMenu(oEditor, global::Obsaro.PSLib.LocalizedStrings.SR.CharEdit_menuAdd);
                        // the Save menu's entry for the library: to the file it was read from
                        oForm.PSDispatcher.SaveCharacteristic(false);
                        Assert.False(oForm.PSDispatcher.CharacteristicNeedsSave);
                    }
                    return true;
                });
                Assert.Equal("AddCharacteristicDialog", oUser.Seen.Single());

                // read as the suite reads it at its start
                Assert.True(F6Dispatcher.BasicOpenCharacteristics(null, null));
                Assert.Equal(sLibrary, ProtSuite.SessionF6Preferences.CharacteristicsPath);
                FormulaTimeCharacteristic oRead = DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByName<FormulaTimeCharacteristic>(ETimeFunction.Overcurrent, "Bench inverse", "IEC");
                Assert.NotNull(oRead);
                Assert.False(oRead.Locked);
            }
            finally
            {
                ProtSuite.SessionF6Preferences.CharacteristicsPath = sOldPath;
                F6Dispatcher.BasicOpenCharacteristics(null, sOldPath);
            }
        }

        [Fact]
        public void TheEquationsDialogOfATimeFunctionWithNoEquationOpensEmpty()
        {
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
            // the shipped library holds no volts-per-hertz equation
            using (CharacteristicsEditEquationsDlg oDlg = new CharacteristicsEditEquationsDlg(ETimeFunction.VperHz))
            {
                oDlg.Show(oForm);
                Application.DoEvents();
                // only the banner and header rows, and the parameters' banner
                Assert.Equal(2, Obsaro.Tests.F6UI.F6PanelHost.Field<BoundGrid>(oDlg, "gridEquations").RowCount);
                Assert.Equal(1, Obsaro.Tests.F6UI.F6PanelHost.Field<BoundGrid>(oDlg, "gridParams").RowCount);
                oDlg.Close();
            }
        }

        [Fact]
        public void ALockedCharacteristicIsRefusedForAMove()
        {
            TimeCharacteristic oLocked = null;
            DialogDriver oUser = new DialogDriver().On("MessageBoxForm", DialogDriver.Close);
            oUser.Run(() =>
            {
                using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
                {
                    Control oEditor = Open(oForm, EPSMainTabs.Tools, EToolsTabs.CharacteristicsEditor);
                    TreeView oTree = Obsaro.Tests.F6UI.F6PanelHost.Field<TreeView>(oEditor, "m_oTree");
                    // the shipped library's curve is locked
                    TreeNode oNode = oTree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => ((TimeCharacteristic)n.Tag).Locked);
                    oLocked = (TimeCharacteristic)oNode.Tag;
                    oTree.SelectedNode = oNode;
                    ClickCharacteristicMenu(oEditor, global::Obsaro.PSLib.LocalizedStrings.SR.CharEdit_menuMove);
                    Assert.False(oForm.PSDispatcher.CharacteristicNeedsSave);
                }
                return true;
            });
            // the message, and no family asked for
            Assert.StartsWith("MessageBoxForm", oUser.Seen.Single());
            Assert.Equal("IEC", oLocked.Family);
        }
    }
}
