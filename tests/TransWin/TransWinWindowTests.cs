using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.TW;
using Obsaro.Infrastructure;
using Obsaro.IO;
using Obsaro.Startup;
using Obsaro.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.OuterTabPanels;
using Obsaro.TransWin.Shared;
using Obsaro.TransWin.StateSimulation;
using Obsaro.UI.Shared;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;
using SSimForm = Obsaro.TransWin.StateSimulation.MainForm;
using TW = Obsaro.TransWin.TransWin;

namespace Obsaro.Tests.TransWin
{
    /// <summary>
    /// TransWin's state simulation window as its start choice opens it: its preferences, notes and
    /// battery question.
    /// </summary>
    public class TransWinWindowTests : IDisposable
    {
        private readonly SSimForm m_oForm;
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "transwin-window-" + Guid.NewGuid().ToString("N"));
        private readonly Timer m_oAnswerTimer = new Timer { Interval = 100 };
        private System.Collections.ArrayList m_oWindows;

        public TransWinWindowTests()
        {
            Directory.CreateDirectory(m_sFolder);
            m_oForm = (SSimForm)TW.SingletonInstance.CreateForm(EFileType.StateSimul, true);
            m_oForm.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            m_oAnswerTimer.Dispose();
            m_oWindows?.Remove(m_oForm);
            m_oForm.Dispose();
            Directory.Delete(m_sFolder, true);
        }

        private TransWinDispatcherBase Dispatcher
        {
            get { return m_oForm.TWDispatcher; }
        }

        private static T Find<T>(Control oParent, string sName) where T : Control
        {
            return (T)oParent.Controls.Find(sName, true).First();
        }

        /// <summary>
        /// Answers the dialogs the window opens while the test waits on it (a modal dialog runs its
        /// own message loop, which still ticks the timer).
        /// </summary>
        private void Answer(Action<Form> fnAnswer)
        {
            m_oAnswerTimer.Tick += delegate
            {
                foreach (Form oForm in Application.OpenForms.Cast<Form>().ToArray())
                    if (oForm != m_oForm && oForm.Modal)
                        fnAnswer(oForm);
            };
            m_oAnswerTimer.Start();
        }

        /// <summary>
        /// Lists the window among TransWin's open windows as its start does (without the splash
        /// and the message loop); the windows' open, save and close go through that list.
        /// </summary>
        private void ListTheWindowAsTheStartDoes()
        {
            FieldInfo oField = typeof(TW).GetField("m_oStarter", BindingFlags.NonPublic | BindingFlags.Instance);
            if (oField.GetValue(TW.SingletonInstance) == null)
                oField.SetValue(TW.SingletonInstance, new ApplicationStarter(null));
            m_oWindows = ((ApplicationStarter)oField.GetValue(TW.SingletonInstance)).Forms;
            TW.SingletonInstance.AddForm(m_oForm);
        }

        [Fact]
        public void TheStartChoiceOpensTheStateSimulationWindowOnANewPlan()
        {
            Assert.IsType<StateSimulationTestPlan>(Dispatcher.TestPlan);
            Assert.IsType<TwStateSimulationTest>(Dispatcher.Test);
            Assert.NotNull(m_oForm.FindOuterTabPageBySelector(ESharedMainTabs.TestPlan));
            Assert.NotNull(m_oForm.FindOuterTabPageBySelector(ESharedMainTabs.Preferences));
        }

        [Fact]
        public void AChoiceOfNoWindowKindOpensNone()
        {
            Assert.Null(TW.SingletonInstance.CreateForm(EFileType.Undefined, true));
        }

        [Fact]
        public void TheUnitsPreferencesSetTheSessionsTimeUnits()
        {
            Control oPanel = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.Preferences, ESharedPrefTab.Units, true);

            Find<ComboBox>(oPanel, "cmbTime").SelectedValue = EDisplayUnitsTime.Seconds;

            Assert.Equal(EDisplayUnitsTime.Seconds, TabPanelBase.SessionPreferences.UnitsTime);
        }

        [Fact]
        public void TheStatusStripFollowsTheUnitsPreferences()
        {
            Control oPanel = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.Preferences, ESharedPrefTab.Units, true);
            EDisplayUnitsTime eOther = TabPanelBase.SessionPreferences.UnitsTime == EDisplayUnitsTime.Seconds
                ? EDisplayUnitsTime.Milliseconds : EDisplayUnitsTime.Seconds;

            Find<ComboBox>(oPanel, "cmbTime").SelectedValue = eOther;

            Assert.Equal(eOther, Find<ComboBox>(m_oForm, "cmbTimebase").SelectedValue);
        }

        /// <summary>
        /// Leaving the units preferences with two phases of one name is refused: the names stay as
        /// they were and the units tab comes back.
        /// </summary>
        [Fact]
        public void LeavingTheUnitsWithTwoPhasesOfOneNameIsRefused()
        {
            Control oPanel = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.Preferences, ESharedPrefTab.Units, true);
            string sPhaseB = TabPanelBase.SessionPreferences.PhaseSymbol_B;
            Find<TextBox>(oPanel, "txtPhaseB").Text = TabPanelBase.SessionPreferences.PhaseSymbol_A;
            Answer(oDialog => oDialog.Close());

            m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.Preferences, ESharedPrefTab.General, true);

            Assert.Equal(sPhaseB, TabPanelBase.SessionPreferences.PhaseSymbol_B);
            Assert.Same(oPanel, m_oForm.CurrentLeaf);
        }

        [Fact]
        public void NotesTypedInThePlanAreSavedWithIt()
        {
            Control oPanel = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.Notes, true);
            RichTextBox oEditor = oPanel.Controls.OfType<RichTextBox>().First();

            oEditor.Text = "Relay 21, bench B";
            string sPath = Path.Combine(m_sFolder, "notes");
            ((StateSimulationTestPlan)Dispatcher.TestPlan).XmlSave(sPath);
            TwStateSimulationTest oRead = StateSimulationTestPlan.XmlLoad(sPath).StateSimulationTest;

            Assert.True(Dispatcher.IsModelChanged);
            Assert.Contains("Relay 21, bench B", oRead.XML_OriginatorNotesRTF);
        }

        /// <summary>
        /// With the battery on at another voltage than the plan's, the question is asked; leaving the
        /// battery as it is gives the plan the battery's voltage.
        /// </summary>
        [Fact]
        public void LeavingTheBatteryAsItIsGivesThePlanTheBatterysVoltage()
        {
            Dispatcher.OnBatteryStatusChanged(125, true);
            Dispatcher.Test.BatteryVoltage = 48;
            Dispatcher.IsModelChanged = false;
            bool bAsked = false;
            Answer(oDialog =>
            {
                bAsked = oDialog is QueryChangeBatteryDialog;
                oDialog.DialogResult = DialogResult.No;
            });

            Dispatcher.SetBatteryFromTest();

            Assert.True(bAsked);
            Assert.Equal(125, Dispatcher.Test.BatteryVoltage);
            Assert.True(Dispatcher.IsModelChanged);
            Assert.True(m_oForm.BatteryWidget.IsBatteryOn);
        }

        /// <summary>
        /// A plan opened from the window comes up in a window of its own, as the window's open
        /// makes one; the battery reported on in the first window is the same test set's, so the
        /// question is asked there too.
        /// </summary>
        [Fact]
        public void APlanAtAnotherVoltageOpenedInANewWindowAsksTheBatteryQuestion()
        {
            Dispatcher.Test.BatteryVoltage = 250;
            string sPath = Path.Combine(m_sFolder, "at250");
            ((StateSimulationTestPlan)Dispatcher.TestPlan).XmlSave(sPath);
            Dispatcher.OnBatteryStatusChanged(125, true);
            bool bAsked = false;
            Answer(oDialog =>
            {
                bAsked = oDialog is QueryChangeBatteryDialog;
                oDialog.DialogResult = DialogResult.No;
            });

            using (TransWinMainFormBase oNew = TW.SingletonInstance.CreateForm(EFileType.StateSimul, false))
            {
                oNew.TWDispatcher.OpenTestPlan(new DefaultFileDescriptor { FullPath = sPath + ".ssimul.xml", FileType = (int)EFileType.StateSimul });

                Assert.True(bAsked);
                Assert.Equal(125, oNew.TWDispatcher.Test.BatteryVoltage);
            }
        }

        /// <summary>
        /// A plan saved as a new file (the name the dialog offers) is known by the file written,
        /// so its entry in the recent files opens again in a window.
        /// </summary>
        [Fact]
        public void APlanSavedAsOpensAgainFromTheRecentFiles()
        {
            ListTheWindowAsTheStartDoes();
            Dispatcher.TestPlan.Label = "saved-" + Guid.NewGuid().ToString("N");
            Answer(oDialog => oDialog.AcceptButton.PerformClick());

            Dispatcher.SaveModel(true);
            MruFileBrowser oRecent = (MruFileBrowser)m_oForm.FindInnerTabPanelBySelectors(ECysaRoMainTabs.Files, EFilePanelTab.Recent);
            DefaultFileDescriptor oEntry = (DefaultFileDescriptor)oRecent.Files[0];
            try
            {
                using (TransWinMainFormBase oNew = TW.SingletonInstance.CreateForm(EFileType.StateSimul, false))
                    Assert.True(oNew.TWDispatcher.OpenTestPlan(oEntry));
            }
            finally
            {
                File.Delete(Path.Combine(TW.DefaultDataFolder, Dispatcher.TestPlan.Label + ".ssimul.xml"));
            }
        }

        /// <summary>
        /// Two files chosen on the Files tab's recent list go by its E-mail button in one message
        /// of the mail program (the xdg-email stand-in, first on the PATH), both attached.
        /// </summary>
        [Fact]
        public void TwoRecentFilesSelectedGoAttachedToOneEMail()
        {
            string sStub = Path.GetDirectoryName(typeof(TransWinWindowTests).Assembly.Location);
            while (!File.Exists(Path.Combine(sStub, "stubs", "XdgEmail", "xdg-email")))
                sStub = Path.GetDirectoryName(sStub);
            string sPath = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Path.Combine(sStub, "stubs", "XdgEmail") + ":" + sPath);
            Environment.SetEnvironmentVariable("XDG_EMAIL_OUTBOX", Path.Combine(m_sFolder, "outbox"));
            string[] asFiles = { Path.Combine(m_sFolder, "bench a.ssimul.xml"), Path.Combine(m_sFolder, "bench b.ssimul.xml") };
            try
            {
                foreach (string sFile in asFiles)
                {
                    ((StateSimulationTestPlan)Dispatcher.TestPlan).XmlSave(sFile.Replace(".ssimul.xml", ""));
                    m_oForm.UpdateMRU(new DefaultFileDescriptor { FullPath = sFile, FileType = (int)EFileType.StateSimul });
                }
                MruFileBrowser oRecent = (MruFileBrowser)m_oForm.FindInnerTabPanelBySelectors(ECysaRoMainTabs.Files, EFilePanelTab.Recent, true);
                oRecent.List.Items[0].Selected = oRecent.List.Items[1].Selected = true;

                ((Button)oRecent.HintControls.Single(o => EHint.SendEmail.Equals(o.Tag))).PerformClick();

                string sMessage = Path.Combine(m_sFolder, "outbox", "message-1.txt");
                for (int ix = 0; ix < 100 && !File.Exists(sMessage); ix++)
                    System.Threading.Thread.Sleep(100);
                string[] asLines = File.ReadAllLines(sMessage);
                Assert.Equal(asFiles.Reverse().Select(s => "Attach: " + s), asLines.Where(s => s.StartsWith("Attach: ")));
                Assert.Contains(asLines, s => s.StartsWith("Subject: ") && s.Contains("bench a") && s.Contains("bench b"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", sPath);
                Environment.SetEnvironmentVariable("XDG_EMAIL_OUTBOX", null);
            }
        }

        /// <summary>
        /// The Help tab's recent plans are those saved and opened, the last first; a double click
        /// on one opens it in a window.
        /// </summary>
        [Fact]
        public void TheHelpTabListsThePlansSavedAndOpenedLastFirstAndOpensOne()
        {
            ListTheWindowAsTheStartDoes();
            Dispatcher.TestPlan.Label = "saved-" + Guid.NewGuid().ToString("N");
            string sSaved = Path.Combine(TW.DefaultDataFolder, Dispatcher.TestPlan.Label + ".ssimul.xml");
            string sOpened = Path.Combine(m_sFolder, "opened.ssimul.xml");
            ((StateSimulationTestPlan)Dispatcher.TestPlan).XmlSave(Path.Combine(m_sFolder, "opened"));
            Answer(oDialog => oDialog.AcceptButton.PerformClick());
            try
            {
                Dispatcher.SaveModel(true);
                Dispatcher.OpenFiles(new IFileDescriptor[] { new DefaultFileDescriptor { FullPath = sOpened, FileType = (int)EFileType.StateSimul } }, EFileOpenType.UseDefault, true);
                foreach (TransWinMainFormBase oOther in m_oWindows.Cast<TransWinMainFormBase>().Where(o => o != m_oForm).ToArray())
                {
                    m_oWindows.Remove(oOther);
                    oOther.Dispose();
                }

                m_oForm.SelectOuterTabPageBySelector(ECysaRoMainTabs.Help);
                Application.DoEvents();
                RecentTestPlansPanel oRecent = ((HelpTabPanel)m_oForm.FindOuterTabPanelBySelector(ECysaRoMainTabs.Help)).RecentTestPlansPanel;
                ListBox oList = oRecent.Controls.OfType<ListBox>().Single();
                Assert.Equal(new[] { sOpened, sSaved }, oList.Items.Cast<string>().Take(2));

                Assert.DoesNotContain(sOpened, TW.SingletonInstance.CurrentOpenFiles);
                oList.SelectedItem = sOpened;
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oList, new object[] { EventArgs.Empty });
                Assert.Contains(sOpened, TW.SingletonInstance.CurrentOpenFiles);
            }
            finally
            {
                foreach (TransWinMainFormBase oOther in m_oWindows.Cast<TransWinMainFormBase>().Where(o => o != m_oForm).ToArray())
                {
                    m_oWindows.Remove(oOther);
                    oOther.Dispose();
                }
                File.Delete(sSaved);
            }
        }

        /// <summary>
        /// A plan opened from this window while another window holds it with unsaved changes asks
        /// about that window's changes: a Yes saves them to its file, which it then shows again,
        /// and this window's own changes stay as they are.
        /// </summary>
        [Fact]
        public void OpeningAPlanChangedInAnotherWindowSavesThatWindowsChangesOnYes()
        {
            ListTheWindowAsTheStartDoes();
            DefaultFileDescriptor oMine = new DefaultFileDescriptor { FullPath = Path.Combine(m_sFolder, "mine.ssimul.xml"), FileType = (int)EFileType.StateSimul };
            DefaultFileDescriptor oTheirs = new DefaultFileDescriptor { FullPath = Path.Combine(m_sFolder, "theirs.ssimul.xml"), FileType = (int)EFileType.StateSimul };
            ((StateSimulationTestPlan)Dispatcher.TestPlan).XmlSave(Path.Combine(m_sFolder, "mine"));
            ((StateSimulationTestPlan)Dispatcher.TestPlan).XmlSave(Path.Combine(m_sFolder, "theirs"));
            Dispatcher.OpenTestPlan(oMine);
            Dispatcher.IsModelChanged = true;
            using (TransWinMainFormBase oOther = TW.SingletonInstance.CreateForm(EFileType.StateSimul, false))
            {
                try
                {
                    oOther.TWDispatcher.OpenTestPlan(oTheirs);
                    TW.SingletonInstance.AddForm(oOther);
                    oOther.TWDispatcher.Test.XML_OriginatorNotesRTF = "Relay 21, bench B";
                    oOther.TWDispatcher.IsModelChanged = true;
                    Answer(oDialog => oDialog.DialogResult = DialogResult.Yes);

                    Dispatcher.OpenFiles(new IFileDescriptor[] { oTheirs }, EFileOpenType.NewWindow, true);

                    Assert.Contains("Relay 21, bench B", oOther.TWDispatcher.Test.XML_OriginatorNotesRTF);
                    Assert.True(Dispatcher.IsModelChanged);
                }
                finally
                {
                    m_oWindows.Remove(oOther);
                }
            }
        }

        /// <summary>
        /// An output toggled in a state on the wired outputs tab is a change: closing the window
        /// asks to save, and Cancel keeps it open.
        /// </summary>
        [Fact]
        public void ClosingAfterAWiredOutputIsToggledAsksToSave()
        {
            WiredOutputsPanel oPanel = (WiredOutputsPanel)m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ETestPlanTab.WiredOutputs, true);
            oPanel.CellChanged(null, 3, 1, null, "AddWiredOutput", -1, null, null);
            Dispatcher.IsModelChanged = false;
            bool bAsked = false;
            Answer(oDialog =>
            {
                bAsked = true;
                oDialog.DialogResult = DialogResult.Cancel;
            });

            oPanel.CellChanged(null, 4, 7, null, "ToggleOutput", new Point(0, 0), null, null);
            m_oForm.Close();

            Assert.True(bAsked);
            Assert.False(m_oForm.IsDisposed);
        }

        /// <summary>
        /// A Yes to the question to save whose Save As dialog is then cancelled saves nothing: the
        /// window stays open with its changes.
        /// </summary>
        [Fact]
        public void CancellingTheSaveAsAfterAYesToSaveKeepsTheWindowOpen()
        {
            Dispatcher.IsModelChanged = true;
            Answer(oDialog => oDialog.DialogResult = oDialog.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.Cancel);

            m_oForm.Close();

            Assert.False(m_oForm.IsDisposed);
            Assert.True(Dispatcher.IsModelChanged);
        }

        /// <summary>
        /// The save menu's Save as COMTRADE, which the plan's sources enable, writes the state
        /// simulation plan to the COMTRADE files named.
        /// </summary>
        [Fact]
        public void SaveAsComtradeWritesTheStateSimulationPlansFiles()
        {
            string sFile = Path.Combine(m_sFolder, "plan");
            m_oForm.ShowSaveSaveAsPopupMenu(m_oForm, ESave.Save, false);
            PopupMenu oMenu = (PopupMenu)typeof(TransWinMainFormBase).GetField("m_oSaveMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_oForm);
            Assert.True(oMenu.ParentBarItem.Items[2].Enabled);
            Answer(Obsaro.Tests.PSLib.RelayTabTests.FileDialogAnswer(sFile));

            oMenu.ParentBarItem.Items[2].PerformClick();

            Assert.True(File.Exists(sFile + ".cfg"));
        }

        /// <summary>
        /// The cell at the top left of the wired outputs grid adds an output when clicked, and the
        /// button at the end of the output's row removes it again.
        /// </summary>
        [Fact]
        public void TheWiredOutputsGridsButtonsAddAndRemoveAnOutput()
        {
            WiredOutputsPanel oPanel = (WiredOutputsPanel)m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ETestPlanTab.WiredOutputs, true);
            BoundGrid oGrid = oPanel.Controls.OfType<BoundGrid>().First();
            int icOutputs = Dispatcher.Test.DefaultWiredOutputs.Count;
            Action<int, int> fnClick = (ixRow, ixCol) =>
            {
                Rectangle r = oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oGrid,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.Left + r.Width / 2, r.Top + r.Height / 2, 0) });
            };

            fnClick(3, 1);
            Assert.Equal(icOutputs + 1, Dispatcher.Test.DefaultWiredOutputs.Count);
            fnClick(4, 5);
            Assert.Equal(icOutputs, Dispatcher.Test.DefaultWiredOutputs.Count);
        }

        /// <summary>
        /// The add button on the states summary's sources header puts a new state before the
        /// plan's own, its four columns inserted before that state's.
        /// </summary>
        [Fact]
        public void TheStatesSummaryAddsAStateBeforeTheFirst()
        {
            Control oPanel = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.States, true);
            BoundGrid oGrid = oPanel.Controls.OfType<BoundGrid>().First();
            State oFirst = Dispatcher.Test.States[0];
            int icCols = oGrid.ColCount;

            typeof(GridControlBase).GetMethod("RaiseCellButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid, new object[] { 3, 1, 0 });

            Assert.Equal(2, Dispatcher.Test.States.Count);
            Assert.Same(oFirst, Dispatcher.Test.States[1]);
            Assert.Equal(icCols + 4, oGrid.ColCount);
        }

        /// <summary>
        /// The second button on a state's header (after its remove button) inserts a new state
        /// after that one.
        /// </summary>
        [Fact]
        public void AStatesHeaderInsertsAStateAfterIt()
        {
            Control oPanel = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.States, true);
            BoundGrid oGrid = oPanel.Controls.OfType<BoundGrid>().First();
            typeof(GridControlBase).GetMethod("RaiseCellButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid, new object[] { 3, 1, 0 });
            State oSecond = Dispatcher.Test.States[1];

            Rectangle r = oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(3, 9));
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oGrid,
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.Right - Obsaro.Preferences.StylePreferences.GridButtonCellWidth / 2, r.Top + r.Height / 2, 0) });

            Assert.Equal(3, Dispatcher.Test.States.Count);
            Assert.Same(oSecond, Dispatcher.Test.States[2]);
        }

        /// <summary>
        /// A click on a state's header text on the states summary opens State Details on that
        /// state, showing its own values.
        /// </summary>
        [Fact]
        public void AStatesHeaderTextOpensItsDetailsWithItsValues()
        {
            Control oPanel = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.States, true);
            BoundGrid oGrid = oPanel.Controls.OfType<BoundGrid>().First();
            typeof(GridControlBase).GetMethod("RaiseCellButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid, new object[] { 3, 1, 0 });
            ((TwStateSimulationState)Dispatcher.Test.States[1]).SourceStateValues[0].Amplitude = 20;

            Rectangle r = oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(3, 13));
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oGrid,
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.Left + 4, r.Top + r.Height / 2, 0) });

            Control oDetails = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ETestPlanTab.Details, false);
            Assert.StartsWith("20", Find<BoundGrid>(oDetails, "grdSources")[4, 7].FormattedText);
        }

        /// <summary>
        /// A state added on the states summary gives every state a new phasor; the phasors of the
        /// earlier build leave the grid, so none is shown over the ones the cells now hold.
        /// </summary>
        [Fact]
        public void TheStatesSummaryShowsOnlyThePhasorsItsStatesHold()
        {
            Control oPanel = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.States, true);
            BoundGrid oGrid = oPanel.Controls.OfType<BoundGrid>().First();
            oGrid.Refresh();

            typeof(GridControlBase).GetMethod("RaiseCellButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid, new object[] { 3, 1, 0 });
            oGrid.Refresh();

            Control[] cHeld = Enumerable.Range(1, oGrid.RowCount).SelectMany(r => Enumerable.Range(1, oGrid.ColCount).Select(c => oGrid[r, c].Control)).OfType<Obsaro.F6.UI.TwPhasor>().ToArray();
            Assert.Equal(2, cHeld.Length);
            Assert.Empty(oGrid.Controls.OfType<Obsaro.F6.UI.TwPhasor>().Except(cHeld));
        }

        /// <summary>
        /// The states summary takes a state duration down to the model's minimum (2000 µs): the
        /// new plan's own one-cycle state lies in the range its duration cells accept.
        /// </summary>
        [Fact]
        public void TheStatesSummaryAcceptsTheNewPlansOneCycleDuration()
        {
            Control oPanel = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.States, true);
            BoundGrid oGrid = oPanel.Controls.OfType<BoundGrid>().First();
            GridStyleInfo oCell = Enumerable.Range(1, oGrid.RowCount).SelectMany(r => Enumerable.Range(1, oGrid.ColCount).Select(c => oGrid[r, c]))
                .First(o => o.HasValidateValue && o.ValidateValue.ErrorMessage.Contains(Obsaro.TransWin.LocalizedStrings.SR.SSGrid_MaxDuration));

            double dShown = double.Parse(System.Text.RegularExpressions.Regex.Match(oCell.FormattedText, @"[0-9.]+").Value, System.Globalization.CultureInfo.InvariantCulture);
            Assert.True(dShown > 0 && oCell.ValidateValue.Minimum < dShown, oCell.FormattedText + " < " + oCell.ValidateValue.Minimum);
        }

        /// <summary>
        /// A state ending on a wired input (as an SS2 file's trigger gives it) shows its trigger on
        /// the states summary, with the transition's delay.
        /// </summary>
        [Fact]
        public void TheStatesSummaryShowsAStatesTransition()
        {
            WiredInput oInput = new WiredInput { ChannelID = "I1", Label = "Trip" };
            ((TestBase)Dispatcher.Test).WiredInputs.Add(oInput);
            State oState = Dispatcher.Test.States[0];
            oState.Transitions.Add(new StateTransition { ParentState = oState, Trigger = oInput });

            Control oPanel = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.States, true);
            BoundGrid oGrid = oPanel.Controls.OfType<BoundGrid>().First();

            Assert.Contains(Enumerable.Range(1, oGrid.RowCount).SelectMany(r => Enumerable.Range(1, oGrid.ColCount).Select(c => oGrid[r, c].Text)), s => s == "I1 (Trip)");
        }

        /// <summary>
        /// A plan whose last state lasts no time (the model only warns of it) still plots: that
        /// state's marker starts and ends at the plan's last sample.
        /// </summary>
        [Fact]
        public void ThePlotMarksALastStateOfNoDurationAtThePlansEnd()
        {
            Control oPanel = m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.States, true);
            BoundGrid oGrid = oPanel.Controls.OfType<BoundGrid>().First();
            typeof(GridControlBase).GetMethod("RaiseCellButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid, new object[] { 3, 1, 0 });
            ((TwStateSimulationState)Dispatcher.Test.States[1]).MaxDurationTime = 0;

            PlanSignals oPlot = (PlanSignals)m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.Plots, true);

            Obsaro.Plotting.Model.SignalInfoState oStates = oPlot.SignalControl.PlotModel.Signals.OfType<Obsaro.Plotting.Model.SignalInfoState>().Single();
            int icSamples = oPlot.SignalControl.PlotModel.MaxSampleCount;
            Assert.True(icSamples > 0);
            Assert.Equal(icSamples, oStates.RawData.Length);
            Assert.Equal(icSamples, oStates.States[1].StartSample);
            Assert.Equal(icSamples, oStates.States[1].EndSample);
        }

        [Fact]
        public void WithTheBatteryOffThePlansVoltageIsShownWithoutAQuestion()
        {
            Dispatcher.OnBatteryStatusChanged(125, false);
            Dispatcher.Test.BatteryVoltage = 48;
            bool bAsked = false;
            Answer(oDialog => { bAsked = true; oDialog.Close(); });

            Dispatcher.SetBatteryFromTest();

            Assert.False(bAsked);
            Assert.Equal(48, m_oForm.BatteryWidget.Voltage);
        }
    }
}
