/*
 * Scans a chosen set of relay files for EXTERN test steps and lets the user replace the executable
 * paths and working directories those steps reference. Selecting files fills m_oTestFiles. The
 * first click on btnAction runs GatherFilesWorker, which collects each distinct trimmed path into
 * one of two conversion dictionaries, and the two grids show them. The ellipsis button on each
 * grid row writes a chosen replacement into the matching dictionary. Once the button reads Update,
 * the next click runs ProcessFilesWorker, which rewrites matching steps, saves changed files and
 * logs each change for btnView. Worker threads fill the dictionaries while the UI thread reads
 * them, so both sides lock the dictionary object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.IO;
using Obsaro.Preferences;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.Events;

namespace Obsaro.PSLib.UI
{
    public partial class ExternTestPathUpdateDialog : Form, ICellChangeListener
    {
        /// <summary>
        /// Files taken from the selection control. The gather pass walks all of them, and their
        /// count sets its progress maximum.
        /// </summary>
        private List<string> m_oTestFiles;
        /// <summary>
        /// Files in which the gather pass found at least one ExternStep, each listed once. The
        /// update pass opens only these.
        /// </summary>
        private List<string> m_oFilesWithExternTests;
        /// <summary>
        /// One Id per ExternStep met during the gather pass. Its count is the progress maximum for
        /// the update pass and appears in status text.
        /// </summary>
        private List<System.Guid> m_oExternTests;

        /// <summary>
        /// ProgressStat entries from the update pass whose before and after values differ, in the
        /// order they were reported. btnView_Click relies on that order to group them.
        /// </summary>
        private List<ProgressStat> m_oUpdateLog;

        /// <summary>
        /// Keys are the distinct trimmed, non-empty ExePath values found. Each value is the chosen
        /// replacement and stays empty until the user picks one; an empty value leaves matching
        /// steps untouched in UpdatePaths.
        /// </summary>
        private Dictionary<string, string> m_oExeConversionDictionary;
        /// <summary>
        /// Same scheme as the EXE dictionary, keyed by trimmed working directories.
        /// </summary>
        private Dictionary<string, string> m_oWorkingDirConversionDictionary;

        /// <summary>
        /// Incremented on the worker thread in UpdatePaths and read for the summary once the pass
        /// completes.
        /// </summary>
        protected int m_iFilesUpdated;
        protected int m_iTestsUpdated;

        protected int m_icFiles;
        /// <summary>
        /// Row 0 is hidden, row 1 is the banner and row 2 the header, so data starts at row 3.
        /// </summary>
        private const int s_ixRow1stData = 3;
        private const int BNR = 1;
        private const int HDR = 2;
        private const int EVROVIA = 3;

        /// <summary>
        /// Tag bound to each ellipsis cell. CellChanged checks it to tell a browse click apart from
        /// other cell changes.
        /// </summary>
        private const string SELECT_PATH = "SelectPath";

        /// <summary>
        /// TCL and BEF both name column 1, the original path. AFT is the replacement column and ELP
        /// the ellipsis button column.
        /// </summary>
        private const int TCL = 1;
        private const int BEF = 1;
        private const int AFT = 2;
        private const int ELP = 3;

        /// <summary>
        /// InitializeComponent must run first, because the calls after it read or change the
        /// controls it creates. InitializeLog creates m_oUpdateLog here, which later code assumes
        /// is non-null.
        /// </summary>
        public ExternTestPathUpdateDialog()
        {
            InitializeComponent();
            InitializeGrids();
            InitializeLiterals();
            InitializeLog();
            ProgressBarInitialize();

            m_oTestFiles = new List<string>();
            m_oFilesWithExternTests = new List<string>();
            m_oExternTests = new List<System.Guid>();
            m_oExeConversionDictionary = new Dictionary<string, string>();
            m_oWorkingDirConversionDictionary = new Dictionary<string, string>();

            btnAction.Click += btnAction_Click;
            btnView.Click += btnView_Click;
            btnCancel.Click += btnCancel_Click;
            btnClose.Click += btnClose_Click;

            gridExePath.SizeChanged += grid_SizeChanged;
            gridFolders.SizeChanged += grid_SizeChanged;

            splitContainer1.SplitterMoved += splitContainer1_SplitterMoved;

            GatherFilesWorker.DoWork += GatherFiles_DoWork;
            GatherFilesWorker.ProgressChanged += GatherFiles_ProgressChanged;
            GatherFilesWorker.RunWorkerCompleted += GatherFiles_RunWorkerCompleted;
            ProcessFilesWorker.DoWork += ProcessFiles_DoWork;
            ProcessFilesWorker.ProgressChanged += ProcessFiles_ProgressChanged;
            ProcessFilesWorker.RunWorkerCompleted += ProcessFiles_RunWorkerCompleted;

            relayFileSelectionControl1.SelectionChanged += RelaySelectionControl_SelectionChanged;

            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// btnCancel is moved onto btnView's spot because the two buttons swap places. Cancel shows
        /// during a run, and View takes over once the update pass finishes. Action stays disabled
        /// until a selection yields files.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            StyledGrid.ExpandTableBanners(gridExePath, gridFolders);

            gridExePath.Properties.BackgroundColor = gridFolders.Properties.BackgroundColor = BackColor;
            btnCancel.Location = btnView.Location;
            btnCancel.Enabled = false;
            btnClose.Enabled = true;
            btnView.Enabled = false;
            btnView.Visible = false;
            btnAction.Enabled = false;
            lblStatus.Visible = false;
        }

        /// <summary>
        /// Grid placement depends on panel sizes, so layout is redone here, when a grid resizes and
        /// when the splitter moves.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            DoLayout();
        }

        private void grid_SizeChanged(object sender, System.EventArgs e)
        {
            DoLayout();
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterMoveEventArgs e)
        {
            DoLayout();
        }

        protected override void OnShown(System.EventArgs e)
        {
            gridExePath.Focus();
        }

        /// <summary>
        /// One button drives both passes, and its text decides which pass runs. In find mode the
        /// dictionaries are cleared so a rerun starts from scratch, and the progress maximum is the
        /// file count. In update mode the maximum is the number of extern tests. Progress values
        /// are file indexes, and every listed file holds at least one extern test, so the value
        /// never exceeds that maximum.
        /// </summary>
        private void btnAction_Click(object sender, System.EventArgs e)
        {
            if (btnAction.Text == SR.ExternTestUpdate_FindExternPaths)
            {
                // We should have selected valid starting paths if we get here.
                m_oExeConversionDictionary.Clear();
                m_oWorkingDirConversionDictionary.Clear();
                ProgressBarStart(m_oTestFiles.Count);
                GatherFilesWorker.RunWorkerAsync();
            }
            else
            {
                // Nothing to rewrite, so return before the buttons and cursor are switched to
                // their busy state.
                if (m_oFilesWithExternTests.Count <= 0)
                {
                    return;
                }

                m_iFilesUpdated = 0;
                m_iTestsUpdated = 0;
                ProgressBarStart(m_oExternTests.Count);
                ProcessFilesWorker.RunWorkerAsync();
            }

            // Busy state shared by both passes. Close is blocked and Cancel is offered until the
            // matching RunWorkerCompleted handler restores them.
            btnAction.Enabled = false;
            btnCancel.Enabled = true;
            btnCancel.Visible = true;
            btnClose.Enabled = false;
            lblStatus.Text = string.Empty;
            lblStatus.Visible = true;
            UseWaitCursor = true;
        }

        /// <summary>
        /// Builds the log text by writing a file/relay heading or a test plan heading only when it
        /// differs from the previous entry. Resetting sLastTestPlan on a new file makes the plan
        /// heading repeat under each file, even when the label matches. Example: two changed tests
        /// in plan P of a.rel give one file heading, one P heading and two test lines. Before/after
        /// pairs print only when both values are non-blank and differ.
        /// </summary>
        private void btnView_Click(object oSender, System.EventArgs e)
        {
            string sLastFileRelay = string.Empty;
            string sLastTestPlan = string.Empty;

            string sLog = string.Empty;

            foreach (ProgressStat oStat in m_oUpdateLog)
            {
                string sFileRelay = string.Format("{0} / {1}", Path.GetFileName(oStat.Filename), oStat.Relay);
                if (sFileRelay != sLastFileRelay)
                {
                    sLastTestPlan = string.Empty;
                    sLastFileRelay = sFileRelay;

                    sLog += string.Format(SR.ExternTestUpdate_FileRelayHeading + "\r\n", sLastFileRelay);
                }
                
                if (oStat.TestPlan != sLastTestPlan)
                {
                    sLastTestPlan = oStat.TestPlan;
                    sLog += string.Format("\t" + SR.ExternTestUpdate_TestPlanHeading + "\r\n", oStat.TestPlan);
                }

                sLog += string.Format("\t\t" + SR.ExternTestUpdate_TestHeading + "\r\n", oStat.Test);

                if (!string.IsNullOrWhiteSpace(oStat.ExePathBefore) && !string.IsNullOrWhiteSpace(oStat.ExePathAfter))
                {
                    if (oStat.ExePathBefore != oStat.ExePathAfter)
                    {
                        sLog += string.Format("\t\t\t " + SR.ExternTestUpdate_ExePathBeforeLogHeading + "\r\n"
                                            +  "\t\t\t " + SR.ExternTestUpdate_ExePathAfterLogHeading + "\r\n", oStat.ExePathBefore, oStat.ExePathAfter);
                    }
                }

                if (!string.IsNullOrWhiteSpace(oStat.WDirBefore) && !string.IsNullOrWhiteSpace(oStat.WDirAfter))
                {
                    if (oStat.WDirBefore != oStat.WDirAfter)
                    {
                        sLog += string.Format("\t\t\t " + SR.ExternTestUpdate_DirPathBeforeLogHeading + "\r\n"
                                          + "\t\t\t " + SR.ExternTestUpdate_DirPathAfterLogHeading + "\r\n", oStat.WDirBefore, oStat.WDirAfter);
                    }
                }
            }

            LogViewer oLogViewer = new LogViewer();
            oLogViewer.View(SR.ExternTestUpdate_LogHeader, ref sLog);
        }

        /// <summary>
        /// This only requests a stop. Each worker checks CancellationPending once per file, so the
        /// current file is finished first, including its save in the update pass.
        /// </summary>
        private void btnCancel_Click(object oSender, System.EventArgs e)
        {
            if (GatherFilesWorker.IsBusy)
            {
                GatherFilesWorker.CancelAsync();
            }
            else if (ProcessFilesWorker.IsBusy)
            {
                ProcessFilesWorker.CancelAsync();
            }
        }

        private void btnClose_Click(object oSender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A new selection discards every result of the previous run. It also puts the button back
        /// into find mode, so the next click gathers again instead of updating with stale data.
        /// </summary>
        private void RelaySelectionControl_SelectionChanged(object oSender, System.EventArgs e)
        {
            InitializeLog();
            m_oFilesWithExternTests.Clear();
            m_oExternTests.Clear();
            m_oExeConversionDictionary.Clear();
            m_oWorkingDirConversionDictionary.Clear();
            m_oTestFiles.Clear();
            // EVROVIA equals 3, the same column as ELP, so this hides the ellipsis column until
            // ResyncGrid finds entries and shows it again.
            gridExePath.HideCols[EVROVIA] = gridFolders.HideCols[EVROVIA] = true;

            // Resetting this text is what sends the next btnAction click down the gather branch.
            btnAction.Text = SR.ExternTestUpdate_FindExternPaths;

            m_oTestFiles.AddRange(relayFileSelectionControl1.FileList);
            lblStatus.Text = string.Format(SR.ExternTestUpdate_FilesFound, m_oTestFiles.Count);
            lblStatus.Visible = true;
            // With no files there is nothing to scan, so the button stays disabled.
            btnAction.Enabled = m_oTestFiles.Count > 0;
            btnView.Visible = false;
            btnCancel.Visible = true;
            btnCancel.Enabled = false;
            ResyncToModel();
        }

        /// <summary>
        /// Runs on the worker thread. It fills the lists and dictionaries that the UI thread reads
        /// through ResyncToModel.
        /// </summary>
        private void GatherFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            FillBAP(m_oTestFiles, sender as BackgroundWorker, e);
        }

        /// <summary>
        /// Progress handlers run on the UI thread. Every report moves the bar and label, but grid
        /// rebuilds are throttled by how many files with extern tests have been found.
        /// </summary>
        private void GatherFiles_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                ProgressStat oStat = e.UserState as ProgressStat;
                ProgressBarAdvance(oStat);

                // Show us folder results as we get them.
                if (m_oFilesWithExternTests.Count < 20 || ((m_oFilesWithExternTests.Count < 100 && m_oFilesWithExternTests.Count % 5 == 0) || (m_oFilesWithExternTests.Count < 10000 && m_oFilesWithExternTests.Count % 1000 == 0)))
                {
                    ResyncToModel();
                }
            }
        }

        /// <summary>
        /// The e.Cancelled and e.Error properties are not read, so a cancelled scan offers whatever
        /// it had collected. If neither dictionary has entries, btnAction keeps its find text and
        /// stays disabled from the click, so a new selection is needed.
        /// </summary>
        private void GatherFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProgressBarClose();

            if (m_oExeConversionDictionary.Count > 0 || m_oWorkingDirConversionDictionary.Count > 0)
            {
                btnAction.Text = SR.ExternTestUpdate_Update;
                btnAction.Enabled = true;
            }

            lblStatus.Text = string.Format(SR.ExternTestUpdate_FindResults, m_oExternTests.Count, m_oTestFiles.Count);
            lblStatus.Visible = true;
            btnCancel.Enabled = false;
            btnClose.Enabled = true;
            UseWaitCursor = false;
            ResyncToModel();
        }

        /// <summary>
        /// Runs on the worker thread. Any exception escapes to ProcessFiles_RunWorkerCompleted as
        /// e.Error.
        /// </summary>
        private void ProcessFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            UpdatePaths(sender as BackgroundWorker, e);
        }

        private void ProcessFiles_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                ProgressStat oStat = e.UserState as ProgressStat;
                ProgressBarAdvance(oStat);

                // UpdatePaths reports every extern step, but only steps whose EXE path or working
                // directory actually changed are kept for the log.
                if (oStat.ExePathBefore != oStat.ExePathAfter || oStat.WDirBefore != oStat.WDirAfter)
                {
                    AppendLog(oStat);
                }
            }
        }

        /// <summary>
        /// An error message replaces the update counts in the status label. btnAction is left
        /// disabled, so another update needs a new selection, while the log view becomes available.
        /// </summary>
        private void ProcessFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProgressBarClose();

            lblStatus.Text = string.Format(SR.ExternTestUpdate_UpdateResults, m_iTestsUpdated, m_iFilesUpdated);
            if (e.Error != null)
            {
                lblStatus.Text = e.Error.Message;
                MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            btnCancel.Visible = false;
            btnCancel.Enabled = false;
            btnClose.Enabled = true;
            btnView.Enabled = true;
            btnView.Visible = true;
            UseWaitCursor = false;
            ResyncToModel();
        }

        /// <summary>
        /// Rebuilds both grids from the dictionaries and is called from the UI thread only.
        /// </summary>
        private void ResyncToModel()
        {
            ResyncGrid(gridExePath);
            ResyncGrid(gridFolders);
            // the grids are fitted to the rows they now hold
            DoLayout();
        }

        /// <summary>
        /// Drops all data rows and rebuilds them from the dictionary under its lock, since the
        /// gather worker may still be adding keys. RowCount is the last row index, so 4 entries
        /// give 3 + 4 - 1 = 6, which is data rows 3 to 6. Zero entries leave 2, the banner and
        /// header only.
        /// </summary>
        private void ResyncGrid(BoundGrid oGrid)
        {
            oGrid.BeginUpdate();
            oGrid.RowCount = HDR; // Get rid of those now empty  rows.

            Dictionary<string, string> oDictionary = (oGrid == gridExePath) ? m_oExeConversionDictionary : m_oWorkingDirConversionDictionary;
            lock (oDictionary)
            {
                int iCount = oDictionary.Count;

                oGrid.RowCount = s_ixRow1stData + iCount - 1;

                if (iCount > 0)
                {
                    // Shows the ellipsis column once there is something to browse for. Only a new
                    // selection hides it again.
                    oGrid.HideCols[3] = false;
                }

                int ixRow = 0;
                foreach (KeyValuePair<string, string> KVP in oDictionary)
                {
                    int ix = s_ixRow1stData + ixRow++;
                    oGrid.SetCellValue(ix, 1, KVP.Key);
                    oGrid.SetCellValue(ix, 2, KVP.Value);

                    // Binds an ellipsis button whose clicks come back to this dialog through
                    // CellChanged, tagged with SELECT_PATH.
                    oGrid.SetButtonBinding(ix, ELP, this, null, null, null, ECustomCellModel.ECM_BUTTON_ELLIPSIS, null, SELECT_PATH);
                }
            }

            oGrid.EndUpdate();
        }

        /// <summary>
        /// Callback from the bound ellipsis cells. The clicked grid decides between a file browser
        /// for EXE paths and a folder browser for working directories. A cancelled browse returns
        /// an empty string and changes nothing.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            if (sDataMember == SELECT_PATH)
            {
                string sNewPath = oSrcGrid == gridExePath ? BrowseExeFile() : BrowseFolder();
                if (!string.IsNullOrEmpty(sNewPath))
                {
                    Dictionary<string, string> oDictionary = (oSrcGrid == gridExePath) ? m_oExeConversionDictionary : m_oWorkingDirConversionDictionary;
                    // The key is read back from the row's original path cell, so dictionary order
                    // and row order need not match.
                    string sOldPath = oSrcGrid[ixRow, TCL].Text;
                    // The key can be gone if a new scan cleared the dictionary after the grid was
                    // drawn.
                    if (oDictionary.ContainsKey(sOldPath))
                    {
                        oDictionary[sOldPath] = sNewPath;
                        // The cell is written directly, so the grid shows the choice without a
                        // full resync.
                        oSrcGrid[ixRow, AFT].Text = sNewPath;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the gather worker thread. For each file it reports progress before opening, so
        /// the label names the file being read. It then walks every test plan by index and records
        /// each ExternStep's file, Id and trimmed paths. Trimming makes " C:\a.exe" and "C:\a.exe"
        /// share one row, and UpdatePaths trims the same way when it looks up.
        /// </summary>
        private void FillBAP(List<string> oFilenames, BackgroundWorker worker, DoWorkEventArgs workerArgs)
        {
            int n = 0;

            foreach (string sFilename in oFilenames)
            {
                if (worker.CancellationPending)
                {
                    workerArgs.Cancel = true;
                    return;
                }

                // n is the 1-based file position used as the progress value, and m is the total.
                ProgressStat oStat = new ProgressStat()
                {
                    n = ++n,
                    m = oFilenames.Count,
                    Filename = sFilename
                };

                worker.ReportProgress(0, oStat);

                try
                {
                    Relay oRelay = RelayIOHelper.OpenRelayFile(sFilename, false, false);

                    RelayDescriptor xRelayDescriptor = oRelay.IOHelper.RelayDescriptor;
                    for (int ixTestPlan = 0; ixTestPlan < xRelayDescriptor.Catalog.PlanDescriptors.Count; ixTestPlan++)
                    {
                        ProtectionSuiteTestPlan oTestPlan = oRelay.IOHelper.OpenTestPlanAt(ixTestPlan);

                        foreach (TestBase oTest in oTestPlan.Tests)
                        {
                            if (oTest is ExternStep)
                            {
                                ExternStep xExtern = oTest as ExternStep;

                                // The same file must appear once even when it holds many extern
                                // steps, so it is opened once in the update pass.
                                if (m_oFilesWithExternTests.IndexOf(sFilename) < 0)
                                {
                                    m_oFilesWithExternTests.Add(sFilename);
                                }

                                m_oExternTests.Add(oTest.Id);

                                string sPathEXE = (xExtern.ExePath ?? string.Empty).Trim();
                                if (!string.IsNullOrEmpty(sPathEXE))
                                {
                                    lock (m_oExeConversionDictionary)
                                    {
                                        if (!m_oExeConversionDictionary.ContainsKey(sPathEXE))
                                        {
                                            m_oExeConversionDictionary.Add(sPathEXE, string.Empty);
                                        }
                                    }
                                }

                                string sWorkingDirectory = (xExtern.WorkingDirectory ?? string.Empty).Trim();
                                if (!string.IsNullOrEmpty(sWorkingDirectory))
                                {
                                    lock (m_oWorkingDirConversionDictionary)
                                    {
                                        if (!m_oWorkingDirConversionDictionary.ContainsKey(sWorkingDirectory))
                                        {
                                            m_oWorkingDirConversionDictionary.Add(sWorkingDirectory, string.Empty);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // the file is let go: the update opens it again for writing
                    oRelay.IOHelper.ClosePackage();
                }
                catch
                {
                    // Ignore, can't really do much.
                }
            }
        }

        /// <summary>
        /// Runs on the update worker thread over the files found by the gather pass. Each extern
        /// step is looked up by its trimmed values in both dictionaries. A missing key or empty
        /// replacement leaves the field as is. Every extern step is reported, changed or not, so
        /// the label keeps moving.
        /// </summary>
        private void UpdatePaths(BackgroundWorker worker, DoWorkEventArgs workerArgs)
        {
            int n = 0;

            foreach (string sFilename in m_oFilesWithExternTests)
            {
                if (worker.CancellationPending)
                {
                    workerArgs.Cancel = true;
                    return;
                }

                bool bFileChanged = false;
                ++n;

                // There is no try/catch here, so a failure to open or save a file ends the whole
                // pass. Files already saved keep their changes.
                Relay oRelay = RelayIOHelper.OpenRelayFile(sFilename, false, false);

                RelayDescriptor xRelayDescriptor = oRelay.IOHelper.RelayDescriptor;
                for (int ixTestPlan = 0; ixTestPlan < xRelayDescriptor.Catalog.PlanDescriptors.Count; ixTestPlan++)
                {
                    ProtectionSuiteTestPlan oTestPlan = oRelay.IOHelper.OpenTestPlanAt(ixTestPlan);

                    foreach (TestBase oTest in oTestPlan.Tests)
                    {
                        if (oTest is ExternStep)
                        {
                            ExternStep oExtern = oTest as ExternStep;

                            bool bChanged = false;
                            string sPathBefore = null;

                            sPathBefore = oExtern.ExePath;

                            if (!string.IsNullOrEmpty(sPathBefore) && m_oExeConversionDictionary.ContainsKey(sPathBefore.Trim()))
                            {
                                string sNewPath = m_oExeConversionDictionary[sPathBefore.Trim()];

                                if (!string.IsNullOrWhiteSpace(sNewPath))
                                {
                                    oExtern.ExePath = sNewPath;
                                    bChanged = true;
                                    bFileChanged = true;
                                }
                            }

                            string sWDirBefore = null;

                            sWDirBefore = oExtern.WorkingDirectory;
                            if (!string.IsNullOrEmpty(sWDirBefore) && m_oWorkingDirConversionDictionary.ContainsKey(sWDirBefore.Trim()))
                            {
                                string sWDirNew = m_oWorkingDirConversionDictionary[sWDirBefore.Trim()];
                                if (!string.IsNullOrWhiteSpace(sWDirNew))
                                {
                                    oExtern.WorkingDirectory = sWDirNew;
                                    bChanged = true;
                                    bFileChanged = true;
                                }
                            }

                            // Captures before and after values plus the relay, plan and test
                            // labels, which btnView_Click uses to group the log.
                            ProgressStat oStat = new ProgressStat()
                            {
                                n = n,
                                m = m_oFilesWithExternTests.Count,
                                Filename = sFilename,
                                Relay = oRelay.Name,
                                TestPlan = oTestPlan.Label,
                                Test = oTest.Label,
                                ExePathBefore = sPathBefore,
                                ExePathAfter = oExtern.ExePath,
                                WDirBefore = sWDirBefore,
                                WDirAfter = oExtern.WorkingDirectory
                            };

                            worker.ReportProgress(0, oStat);

                            // A step counts once even when both its EXE path and working directory
                            // were replaced.
                            if (bChanged)
                            {
                                m_iTestsUpdated++;
                            }
                        }
                    }

                    // Save the file!
                    if (bFileChanged)
                    {
                        // bFileChanged stays set once true, so this save runs after the plan that
                        // first changed the file and after each later plan of that file.
                        oRelay.IOHelper.SaveRelay(sFilename, false, true, true);
                    }
                }
                // a file left unchanged is let go as well
                oRelay.IOHelper.ClosePackage();

                // Counts a file once, however many of its steps changed.
                if (bFileChanged)
                {
                    m_iFilesUpdated++;
                }
            }
        }

        /// <summary>
        /// Hides and zeroes the bar. It also serves as the reset after each pass.
        /// </summary>
        private void ProgressBarInitialize()
        {
            progressBar1.Visible = false;
            progressBar1.Value = 0;
            m_icFiles = 0;
        }

        /// <summary>
        /// Value is not set here, because the preceding initialize or close call already zeroed it.
        /// </summary>
        private void ProgressBarStart(int iCount)
        {
            progressBar1.Maximum = iCount;
            progressBar1.Visible = true;
        }

        /// <summary>
        /// Value is the file index carried in the stat. The label combines the extern tests found
        /// so far with the file position and its name.
        /// </summary>
        private void ProgressBarAdvance(ProgressStat oStat)
        {
            progressBar1.Value = oStat.n;
            lblStatus.Text = string.Format(SR.ExternTestUpdate_XinNofM, m_oExternTests.Count, oStat.n, oStat.m, Path.GetFileName(oStat.Filename));
        }

        private void ProgressBarClose()
        {
            ProgressBarInitialize();
        }

        /// <summary>
        /// Creates the list on first use, then empties it, so it can serve both construction and
        /// each new selection.
        /// </summary>
        private void InitializeLog()
        {
            if (m_oUpdateLog == null)
            {
                m_oUpdateLog = new List<ProgressStat>();
            }

            m_oUpdateLog.Clear();
        }

        private void AppendLog(ProgressStat oLogEntry)
        {
            m_oUpdateLog.Add(oLogEntry);
        }

        /// <summary>
        /// Replaces the designer texts with localized strings. [1,1] is the banner, which the
        /// covered range spans across columns 1 to 2, and [2,1] and [2,2] are the column headers.
        /// </summary>
        private void InitializeLiterals()
        {
            gridExePath[1, 1].Text = SR.ExternTestUpdate_EXEPathUpdate;
            gridExePath[2, 1].Text = SR.ExternTestUpdate_OriginalEXEPathColHeader;
            gridExePath[2, 2].Text = SR.ExternTestUpdate_UpdatePathColHeader;

            gridFolders[1, 1].Text = SR.ExternTestUpdate_WorkingDirUpdate;
            gridFolders[2, 1].Text = SR.ExternTestUpdate_OriginalWorkingDirColHeader;
            gridFolders[2, 2].Text = SR.ExternTestUpdate_UpdatePathColHeader;
            Text = SR.ExternTestUpdate_Title;
            btnAction.Text = SR.ExternTestUpdate_FindExternPaths;
            btnView.Text = SR.ExternTestUpdate_ViewLog;
            lblStatus.Text = SR.ExternTestUpdate_FindResults;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
            btnClose.Text = CysaRo.LocalizedStrings.SR.BtnClose;
        }

        /// <summary>
        /// Hides the grid's own row 0 and column 0 and the ellipsis column, leaving only banner and
        /// header rows. Both are marked as header rows and frozen so they stay in view while
        /// scrolling. Turning on UseNewLayoutApproach is what lets DoLayout run.
        /// </summary>
        private void InitializeGrids()
        {
            gridExePath.BeginUpdate();
            gridExePath.HideRows[0] = gridExePath.HideCols[0] = gridExePath.HideCols[3] = true;
            gridExePath.ColWidths[3] = StylePreferences.GridButtonCellWidth;
            gridExePath.UseNewLayoutApproach = true;
            gridExePath.RowCount = HDR;
            gridExePath.HeaderRowCount = HDR;
            gridExePath.Rows.FrozenCount = HDR;
            gridExePath.EndUpdate();

            gridFolders.BeginUpdate();
            gridFolders.HideRows[0] = gridFolders.HideCols[0] = gridFolders.HideCols[3] = true;
            gridFolders.ColWidths[3] = StylePreferences.GridButtonCellWidth;
            gridFolders.UseNewLayoutApproach = true;
            gridFolders.RowCount = HDR;
            gridFolders.HeaderRowCount = HDR;
            gridFolders.Rows.FrozenCount = HDR;
            gridFolders.EndUpdate();
        }

        /// <summary>
        /// Appends every file in the folder, with no extension filter, and then descends
        /// depth-first into each subfolder when bRecurse is set.
        /// </summary>
        private void GetFolderFiles(string sFolder, bool bRecurse)
        {
            m_oTestFiles.AddRange(Directory.GetFiles(sFolder));

            if (bRecurse)
            {
                string[] oDirectories = Directory.GetDirectories(sFolder);
                foreach (string sSubFolder in oDirectories)
                {
                    GetFolderFiles(sSubFolder, bRecurse);
                }
            }
        }

        /// <summary>
        /// Returns the chosen files, or an empty array on cancel, never null.
        /// </summary>
        private string[] BrowsePSFiles()
        {
            using (OpenFileDialog oReportPathDlg = new OpenFileDialog())
            {
                oReportPathDlg.InitialDirectory = FileHelper.DefaultPersonalDataFolder;
                oReportPathDlg.Title = SR.ExternTestUpdate_FileBrowseBanner;
                oReportPathDlg.Filter = SR.ExternTestUpdate_FileBrowseFilter;
                oReportPathDlg.CheckFileExists = true;
                oReportPathDlg.Multiselect = true;
                oReportPathDlg.RestoreDirectory = true;

                if (oReportPathDlg.ShowDialog() == DialogResult.OK && oReportPathDlg.FileNames.Length > 0)
                {
                    return oReportPathDlg.FileNames;
                }
                else
                {
                    return new string[0];
                }
            }
        }

        /// <summary>
        /// Returns an empty string on cancel, which CellChanged treats as no choice.
        /// </summary>
        private string BrowseExeFile()
        {
            using (OpenFileDialog oReportPathDlg = new OpenFileDialog())
            {
                oReportPathDlg.InitialDirectory = FileHelper.DefaultPersonalDataFolder;
                oReportPathDlg.Title = SR.ExternTestUpdate_CommandExeFile;
                oReportPathDlg.Filter = SR.ExternTestUpdate_AllFilesBrowseFilter;
                oReportPathDlg.CheckFileExists = true;
                oReportPathDlg.Multiselect = false;
                oReportPathDlg.RestoreDirectory = true;

                if (oReportPathDlg.ShowDialog() == DialogResult.OK)
                {
                    return oReportPathDlg.FileName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The process current directory is saved before the dialog and restored after it, so the
        /// browse leaves it as it was.
        /// </summary>
        private string BrowseFolder()
        {
            string sRetVal = string.Empty;
            string sCurrentDirectory = Directory.GetCurrentDirectory();

            FolderSelectDialog dlg = new FolderSelectDialog();
            dlg.Title = CysaRo.LocalizedStrings.SR.BrowserSelectFolder;
            dlg.InitialDirectory = FileHelper.DefaultPersonalDataFolder;

            if (dlg.ShowDialog(System.IntPtr.Zero))
            {
                sRetVal = dlg.FileName;
            }

            Directory.SetCurrentDirectory(sCurrentDirectory);

            return sRetVal;
        }

        /// <summary>
        /// Returns early while the designer's UseNewLayoutApproach = false is still in force, that
        /// is, until InitializeGrids has run. Each grid is fitted to its panel, the EXE grid
        /// keeping a 20 px margin below it, then centred. For example, a 1030 px panel and a 900 px
        /// grid give Left = 65, and the left edge is never below 1. Cancel and View share the slot
        /// right of Action, and Close sits right of Cancel.
        /// </summary>
        private void DoLayout()
        {
            if (!gridExePath.UseNewLayoutApproach)
            {
                return;
            }

            SuspendLayout();

            gridExePath.FitExactWithinSize(pnlPaths.Size.Width, pnlPaths.Size.Height - gridExePath.Top - 20);
            gridFolders.FitExactWithinSize(pnlFolders.Size);

            gridExePath.Left = System.Math.Max(1, (pnlPaths.Width - gridExePath.Width) / 2);
            gridFolders.Left = System.Math.Max(1, (pnlFolders.Width - gridFolders.Width) / 2);

            btnCancel.Top = btnView.Top = btnClose.Top = btnAction.Top;

            btnCancel.Left = btnView.Left = btnAction.Right + 10;
            btnClose.Left = btnCancel.Right + 10;

            ResumeLayout();
        }

        /// <summary>
        /// Created and configured in InitializeComponent to report progress and accept
        /// cancellation.
        /// </summary>
        private BackgroundWorker GatherFilesWorker;
        private BackgroundWorker ProcessFilesWorker;
        /// <summary>
        /// Carries one progress report and doubles as a log entry. The gather pass fills only n, m
        /// and Filename. The update pass fills every field, with n and m counting files.
        /// </summary>
        private class ProgressStat
        {
            public int n { get; set; }
            public int m { get; set; }
            public string Filename { get; set; }
            public string Relay { get; set; }
            public string TestPlan { get; set; }
            public string Test { get; set; }
            public string ExePathBefore { get; set; }
            public string ExePathAfter { get; set; }
            public string WDirBefore { get; set; }
            public string WDirAfter { get; set; }
        }
    }
}
