/*
 * Finds relay tests whose source list would change under SrcConfigAddins.ConvertSources, shows
 * each one in a grid with its sources before and after, and writes the ticked tests back into
 * their files. The work runs in two BackgroundWorker phases. GatherFilesWorker scans the selected
 * files and hands each test to the UI thread through ProgressChanged, where it is added to
 * m_oSources. ProcessFilesWorker walks m_oSources, reopens each file, finds the plan and test
 * again by Id, inserts missing sources and saves. The action button picks the phase by its current
 * text. The grid check boxes write SourceStat.Update, and CellChanged keeps the button state and
 * title counts in step with them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Obsaro.Converter.Library;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
    public class SourcesUpdateDialog : Form, ICellChangeListener
    {
        #region Class Variables
        /// <summary>
        /// Must equal EVROVIA.
        /// </summary>
        private const int s_ixRow1stData = 3;	// 1st row in grid with data

        /// <summary>
        /// Initial directory for BrowsePSFiles and BrowseFolder. When empty, both fall back to
        /// FileHelper.DefaultPersonalDataFolder. Both overwrite it after a successful pick.
        /// </summary>
        protected string m_sLastFolder = string.Empty;
        protected string m_sCopyToFolder = string.Empty;

        // define row positions
        private const int BNR = 1;
        private const int HDR = 2;
        private const int EVROVIA = 3;

        // define column positions
        private const int TCL = 1;
        /// <summary>
        /// Grid column indexes used by ResyncGrid and CellChanged. They match the header cells that
        /// InitializeLiterals fills in row 2, so UPD (6) is the check-box column that the designer
        /// gives the CheckBox cell type.
        /// </summary>
        private const int SFL = 1;
        private const int TPL = 2;
        private const int TST = 3;
        private const int BEF = 4;
        private const int AFT = 5;
        private const int UPD = 6;

        /// <summary>
        /// Paths copied from relayFileSelectionControl1 on each selection change. GatherFilesWorker
        /// reads this list on its own thread.
        /// </summary>
        private List<string> m_oTestFiles;

        /// <summary>
        /// One entry per grid data row, in gathering order: file, then plan, then test. Entries are
        /// added only on the UI thread by GatherFiles_ProgressChanged, and each one has non-null
        /// SrcBefore and SrcAfter lists. ProcessFilesWorker later reads this list.
        /// </summary>
        private List<SourceStat> m_oSources;
        /// <summary>
        /// Exception messages collected by UpdateSources. btnView_Click prints them ahead of the
        /// update report.
        /// </summary>
        private List<string> m_oErrorLog;
        /// <summary>
        /// Incremented once per saved row, not once per distinct file. A file whose three tests are
        /// all updated is saved three times and adds three.
        /// </summary>
        protected int m_iFilesUpdated;
        protected int m_iTestsUpdated;
        /// <summary>
        /// Mirrors chkPadSources through chk_CheckedChanged. It is passed to ConvertSources both
        /// when gathering and when updating, so both phases compute the same target source list.
        /// </summary>
        protected bool m_bPad;
        protected bool m_bDisableUnusedSources;
        /// <summary>
        /// When true, UpdateSources saves a copy of each file under FileHelper.CreateCopyFilename
        /// before changing it.
        /// </summary>
        protected bool m_bCreateParallelFile;
        /// <summary>
        /// Rows added during the current gather. It drives how often the grid is refreshed while
        /// rows stream in.
        /// </summary>
        protected int m_iGridRowCounter;

        #region Nested Classes //SourceStat
        /// <summary>
        /// Describes one test, either as a grid row or as a progress message. As a row it keeps
        /// labels for display and Ids for finding the test again after the file is reopened. The
        /// progress messages sent from UpdateSources carry null source lists.
        /// </summary>
        private class SourceStat
        {
            /// <summary>
            /// Progress position. Gathering sets it to the 1-based file counter. Updating sets it
            /// to the running count of updated rows.
            /// </summary>
            public int n { get; set; }
            /// <summary>
            /// Progress total. Gathering sets it to the number of files. Updating sets it to
            /// m_oSources.Count.
            /// </summary>
            public int m { get; set; }
            public string Filename { get; set; }
            /// <summary>
            /// Set by UpdateSources only once a row gets past opening its file. Until then it is
            /// null, and the log heading shows only the relay name.
            /// </summary>
            public string OutputFilename { get; set; }
            public string Relay { get; set; }
            public string TestPlan { get; set; }
            /// <summary>
            /// The plan and test Ids let GetTestPlan and GetTest find the same objects again in a
            /// fresh copy of the file; the labels alone are used only for display.
            /// </summary>
            public Guid TestPlanId { get; set; }
            public string TestName { get; set; }
            public Guid TestId { get; set; }
            public string TestType { get; set; }

            /// <summary>
            /// Both lists stay null unless the conversion changes the source count, and
            /// GatherFiles_ProgressChanged drops entries whose lists are null.
            /// </summary>
            public List<string> SrcBefore { get; set; }
            public List<string> SrcAfter { get; set; }
            /// <summary>
            /// Bound to the UPD check box. It defaults to false, so a fresh gather starts with no
            /// rows selected.
            /// </summary>
            public bool Update { get; set; }
        }  // end private class SourceStat
        #endregion  // end Nested Classes
        #endregion  //end Class Variables

        /// <summary>
        /// Sets up the dialog. InitializeComponent must run first because the grid, literal and
        /// progress-bar setup all touch controls it creates. The rest wires buttons, the two
        /// workers, the check boxes and the file selection control.
        /// </summary>
        public SourcesUpdateDialog()
        {
            // After this, InitializeLiterals replaces the designer's "$" placeholder texts with
            // localized strings.
            InitializeComponent();
            InitializeGrids();
            InitializeLiterals();
            ProgressBarInitialize();

            m_oTestFiles = new List<string>();
            m_oSources = new List<SourceStat>();
            m_oErrorLog = new List<string>();

            btnAction.Click += new System.EventHandler(btnAction_Click);
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            btnClose.Click += new System.EventHandler(btnClose_Click);
            btnView.Click += new System.EventHandler(btnView_Click);

            lnkSelectAll.Click += new System.EventHandler(lnkSelectAllNone_Click);
            lnkSelectNone.Click += new System.EventHandler(lnkSelectAllNone_Click);

            this.grid1.SizeChanged += new EventHandler(grid_SizeChanged);

            GatherFilesWorker.DoWork += new DoWorkEventHandler(GatherFiles_DoWork);
            GatherFilesWorker.ProgressChanged += new ProgressChangedEventHandler(GatherFiles_ProgressChanged);
            GatherFilesWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(GatherFiles_RunWorkerCompleted);

            ProcessFilesWorker.DoWork += new DoWorkEventHandler(ProcessFiles_DoWork);
            ProcessFilesWorker.ProgressChanged += new ProgressChangedEventHandler(ProcessFiles_ProgressChanged);
            ProcessFilesWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ProcessFiles_RunWorkerCompleted);

            chkPadSources.CheckedChanged += new System.EventHandler(chk_CheckedChanged);
            chkDisableUnusedSources.CheckedChanged += new System.EventHandler(chk_CheckedChanged);
            chkCreateParallelFile.CheckedChanged += new System.EventHandler(chk_CheckedChanged);

            this.relayFileSelectionControl1.SelectionChanged += new System.EventHandler(RelaySelectionControl_SelectionChanged);

            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Puts the dialog into its idle state. Action, cancel and select links are disabled until
        /// a file selection arrives.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            StyledGrid.ExpandTableBanners(new StyledGrid[] { grid1 });
            grid1.Properties.BackgroundColor = this.BackColor;

            btnCancel.Enabled = false;
            btnClose.Enabled = true;
            btnView.Visible = false;
            btnAction.Enabled = false;
            lblStatus.Visible = false;
            lnkSelectAll.Enabled = false;
            lnkSelectNone.Enabled = false;
            chkPadSources.Enabled = true;
            chkCreateParallelFile.Enabled = true;
            // The designer leaves this box unchecked, so setting it here raises CheckedChanged and
            // sets m_bPad to true.
            chkPadSources.Checked = true;
        }

        /// <summary>
        /// Layout and grid resizes both go through DoLayout, which re-centres the grid and moves
        /// the links and buttons below it.
        /// </summary>
        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
        {
            base.OnLayout(e);
            DoLayout();
        }

        private void grid_SizeChanged(object sender, EventArgs e)
        {
            DoLayout();
        }

        /// <summary>
        /// Fills the grid from m_oSources, which may be empty, and gives it focus.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            ResyncToModel();
            grid1.Focus();
        }

        /// <summary>
        /// Resync display after RelaySelectionControl list changed 
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="e"></param>
        protected void RelaySelectionControl_SelectionChanged(object oSender, EventArgs e)
        {
            // A new file selection discards the previous scan, its rows and its error log, so the
            // grid and counts always describe the current selection.
            m_oTestFiles.Clear();
            m_oSources.Clear();
            m_oErrorLog.Clear();

            // Puts the action button into find mode; btnAction_Click chooses the phase by
            // comparing this text.
            btnAction.Text = SR.TestSourcesUpdate_FindSources;
            m_oTestFiles.AddRange(relayFileSelectionControl1.FileList);

            lblStatus.Text = "";
            lblStatus.Visible = true;
            btnAction.Enabled = m_oTestFiles.Count > 0;
            btnCancel.Visible = true;
            btnCancel.Enabled = false;
            btnView.Visible = false;
            // Re-enables the pad option, which stays locked from the start of one find until the
            // next selection change.
            chkPadSources.Enabled = true;
            chkCreateParallelFile.Enabled = true;
            // Title shows zero selected tests in zero files until rows are ticked.
            Text = string.Format(SR.TestSourcesUpdate_Title, 0, 0);

            ResyncToModel();
        }  // end private void RelaySelectionControl_SelectionChanged(object oSender, EventArgs e)

        /// <summary>
        /// Starts whichever phase the button text names. Find clears the row counter and sizes the
        /// progress bar by file count. Update clears both counters and sizes the bar by row count.
        /// </summary>
        void btnAction_Click(object sender, EventArgs e)
        {
            if (btnAction.Text == SR.TestSourcesUpdate_FindSources)
            {
                m_iGridRowCounter = 0;
                ProgressBarStart(m_oTestFiles.Count);
                GatherFilesWorker.RunWorkerAsync();
            }
            else
            {
                m_iFilesUpdated = 0;
                m_iTestsUpdated = 0;
                ProgressBarStart(m_oSources.Count);
                ProcessFilesWorker.RunWorkerAsync();
            }

            // While a worker runs, closing, re-running and changing options are blocked, and only
            // Cancel is live. This is why at most one worker is ever busy.
            btnAction.Enabled = false;
            btnCancel.Enabled = true;
            btnCancel.Visible = true;
            btnClose.Enabled = false;
            lblStatus.Text = string.Empty;
            lblStatus.Visible = true;
            chkPadSources.Enabled = false;
            chkCreateParallelFile.Enabled = false;

            this.UseWaitCursor = true;
        }

        /// <summary>
        /// CancelAsync only raises CancellationPending. The loops check it once per file or per
        /// row, so the current item finishes first. The completion handlers run the same way
        /// whether or not the run was cancelled.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            if (GatherFilesWorker.IsBusy)
            {
                GatherFilesWorker.CancelAsync();
            }
            else
            {
                if (ProcessFilesWorker.IsBusy)
                {
                    ProcessFilesWorker.CancelAsync();
                }
            }
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The sender decides the value: lnkSelectAll ticks every row, and lnkSelectNone clears
        /// every row.
        /// </summary>
        void lnkSelectAllNone_Click(object sender, EventArgs e)
        {
            if (m_oSources != null)
            {
                foreach (SourceStat oSrc in m_oSources)
                {
                    oSrc.Update = (sender == lnkSelectAll);
                }
            }

            // Update is allowed only when at least one row is ticked and no worker is running.
            btnAction.Enabled = (m_oSources.Count > 0 && CountOfUpdateRows() > 0 && !GatherFilesWorker.IsBusy && !ProcessFilesWorker.IsBusy);

            ResyncToModel();
            UpdateBanner();
        }

        /// <summary>
        /// Puts the number of ticked rows and the number of distinct files among them into the
        /// title. For example, three ticked tests from two files give Title(3, 2).
        /// </summary>
        void UpdateBanner()
        {
            int iRows = 0;
            List<string> olFiles = new List<string>();

            foreach (SourceStat oSrc in m_oSources)
            {
                if (oSrc.Update)
                {
                    iRows++;

                    if (!FilenameSaved(oSrc.Filename, olFiles))
                        olFiles.Add(oSrc.Filename);
                }
            }

            this.Text = string.Format(SR.TestSourcesUpdate_Title, iRows, olFiles.Count);
        }

        /// <summary>
        /// Linear, case-sensitive ordinal search for an exact path match.
        /// </summary>
        bool FilenameSaved(string sFilename, List<string> sFiles)
        {
            foreach (string s in sFiles)
                if (s == sFilename)
                    return true;

            return false;
        }  // end bool FilenameSaved(string sFilename, List<string> sFiles)


        /// <summary>
        /// Builds the plain-text report. Errors come first, then the ticked rows grouped under
        /// file/relay and test plan headings. Grouping works only because m_oSources keeps each
        /// file's plans and tests together.
        /// </summary>
        void btnView_Click(object sender, EventArgs e)
        {
            string sLastRelay = string.Empty;
            string sLastTestPlan = string.Empty;
            string sLastTest = string.Empty;
            string sLog = string.Empty;

            if (m_oErrorLog.Count > 0)
            {
                sLog += SR.TestSourcesUpdate_Log_Errors + "\r\n";

                foreach (string sErr in m_oErrorLog)
                {
                    sLog += sErr + "\r\n";
                }

                sLog += "\r\n";
            }

            sLog += SR.TestSourcesUpdate_Log_SourcesUpdated + "\r\n";

            foreach (SourceStat oSrc in m_oSources)
            {
                if (oSrc.Update)
                {
                    // Heading key combines output file name and relay. When it changes, the plan
                    // heading is reset so the first plan under a new relay always prints.
                    string sNewRelay = string.Format("{0} / {1}", Path.GetFileName(oSrc.OutputFilename), oSrc.Relay);

                    if (sNewRelay != sLastRelay)
                    {
                        sLastTestPlan = string.Empty;
                        sLastRelay = sNewRelay;

                        sLog += String.Format(SR.TestSourcesUpdate_Log_FileRelayHeading + "\r\n", sLastRelay);
                    }

                    if (oSrc.TestPlan != sLastTestPlan)
                    {
                        sLastTestPlan = oSrc.TestPlan;

                        sLog += String.Format("\t" + SR.TestSourcesUpdate_Log_TestPlanHeading + "\r\n", oSrc.TestPlan);
                    }

                    sLog += String.Format("\t\t" + SR.TestSourcesUpdate_Log_TestHeading + "\r\n", oSrc.TestName, oSrc.TestType);

                    string sSrcBefore = CombineSources(oSrc.SrcBefore);
                    string sSrcAfter = CombineSources(oSrc.SrcAfter);

                    // The before/after line appears only when both strings are non-blank and
                    // differ.
                    if (!string.IsNullOrWhiteSpace(sSrcBefore) && !string.IsNullOrWhiteSpace(sSrcAfter) && sSrcBefore != sSrcAfter)
                    {
                        sLog += String.Format("\t\t\t " + SR.TestSourcesUpdate_Log_SourcesBeforeHeading + "\r\n\t\t\t " + SR.TestSourcesUpdate_Log_SourcesAfterHeading + "\r\n", sSrcBefore, sSrcAfter);
                    }
                }  // end if (oSrc.Update)
            }  // end foreach (SourceStat oSrc in m_oSources)

            LogViewer oLog = new Obsaro.PSLib.UI.LogViewer();
            oLog.View(SR.TestSourcesUpdate_Log_Header, ref sLog);
        }  // end void btnView_Click(object sender, EventArgs e)

        #region GatherFiles BackGroundWorker events
        /// <summary>
        /// Runs on the worker thread and reads m_oTestFiles there.
        /// </summary>
        void GatherFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            FillSourcesList(m_oTestFiles, sender as BackgroundWorker, e);
        }

        void GatherFiles_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every tested item arrives here, including ones with null lists, so the progress bar
            // advances per test even when the test is not listed.
            if (e.UserState != null)
            {
                SourceStat oSrc = e.UserState as SourceStat;
                ProgressBarAdvance(oSrc);

                if (oSrc.SrcBefore != null && oSrc.SrcAfter != null)
                {
                    m_oSources.Add(oSrc);
                    m_iGridRowCounter++;

                    // Refreshes the grid at rows 20, 40, 60 and 80, then at 1000, 2000 and so on
                    // up to 9000. Rows 100 to 999 trigger no refresh, and the completion handler
                    // always does a final refresh.
                    if ((m_iGridRowCounter < 100 && (m_iGridRowCounter % 20) == 0)
                        || (m_iGridRowCounter < 10000 && (m_iGridRowCounter % 1000) == 0))
                    {
                        ResyncToModel();
                    }
                }  // end if (oSrc.SrcBefore != null && oSrc.SrcAfter != null)
            }  // end if (e.UserState != null)
        }

        /// <summary>
        /// Ends the gather. The update label is offered only if rows were found; otherwise the
        /// button keeps the find label.
        /// </summary>
        void GatherFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProgressBarClose();

            if (m_oSources.Count > 0)
            {
                btnAction.Text = SR.TestSourcesUpdate_Update;
                lnkSelectNone.Visible = true;
                lnkSelectAll.Visible = true;
                lnkSelectNone.Enabled = true;
                lnkSelectAll.Enabled = true;
                chkCreateParallelFile.Enabled = true;
            }

            btnClose.Enabled = true;
            // No row is ticked yet, so this stays disabled until the user ticks a row, which
            // enables it through CellChanged.
            btnAction.Enabled = (m_oSources.Count > 0 && CountOfUpdateRows() > 0);
            List<string> olFiles = new List<string>();

            foreach (SourceStat oSrc in m_oSources)
            {
                if (!FilenameSaved(oSrc.Filename, olFiles))
                    olFiles.Add(oSrc.Filename);
            }

            // Status shows the row count and the number of distinct files those rows came from.
            lblStatus.Text = string.Format(SR.TestSourcesUpdate_TestsFound, m_oSources.Count, olFiles.Count);
            lblStatus.Visible = true;
            btnCancel.Enabled = false;
            this.UseWaitCursor = false;

            ResyncToModel();
        }
        #endregion  // end GatherFiles BackGroundWorker events

        #region ProcessFiles BackGroundWorker events
        /// <summary>
        /// Runs on the worker thread. It reads each row's Update flag and writes the counters and
        /// error log that the completion handler and btnView_Click read later.
        /// </summary>
        void ProcessFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            UpdateSources(sender as BackgroundWorker, e);
        }

        void ProcessFiles_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                SourceStat oSrc = e.UserState as SourceStat;
                ProgressBarAdvance(oSrc);
            }
        }

        /// <summary>
        /// Ends the update. The action button stays disabled and the selection links are hidden, so
        /// another run needs a new file selection. The log button becomes available.
        /// </summary>
        void ProcessFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProgressBarClose();

            lblStatus.Text = string.Format(SR.TestSourcesUpdate_TestsUpdated, m_iTestsUpdated, m_iFilesUpdated);

            btnCancel.Visible = false;
            btnCancel.Enabled = false;
            lnkSelectNone.Visible = false;
            lnkSelectAll.Visible = false;
            lnkSelectNone.Enabled = false;
            lnkSelectAll.Enabled = false;
            chkCreateParallelFile.Enabled = false;

            btnView.Visible = true;
            btnClose.Enabled = true;
            this.UseWaitCursor = false;
        }
        #endregion  // end ProcessFiles BackGroundWorker events

        void ResyncToModel()
        {
            ResyncGrid(grid1);
        }  // end private void ResyncToModel()

        /// <summary>
        /// Rewrites every data row from m_oSources on each call.
        /// </summary>
        private void ResyncGrid(BoundGrid oGrid)
        {
            oGrid.BeginUpdate();
            // Shrinks the grid to its two header rows before resizing to the data.
            oGrid.RowCount = 2;

            int iCount = m_oSources.Count;
            // Data starts at row 3, so the grid holds 2 + count rows. With five sources RowCount
            // is 7 and the data sits in rows 3 to 7.
            oGrid.RowCount = s_ixRow1stData + iCount - 1; // scrollable data rows

            int ix = 0;

            foreach (SourceStat oSrc in m_oSources)
            {
                int iRow = s_ixRow1stData + ix++;
                oGrid.SetCellValueAndTip(iRow, SFL, Path.GetFileName(oSrc.Filename), oSrc.Filename);
                oGrid.SetCellValue(iRow, TPL, oSrc.TestPlan);
                oGrid.SetCellValue(iRow, TST, string.Format("{0} ({1})", oSrc.TestName, oSrc.TestType));
                oGrid.SetCellValue(iRow, BEF, CombineSources(oSrc.SrcBefore));
                oGrid.SetCellValue(iRow, AFT, CombineSources(oSrc.SrcAfter));
                // The binding writes the check-box state into oSrc.Update and reports edits
                // through CellChanged on this dialog.
                oGrid.SetCheckBoxBinding(iRow, UPD, this, ix, oSrc, "Update");
            }  // end foreach (SourceStat oSrc in m_oSources)

            oGrid.EndUpdate();
        }  // end private void ResyncGrid(BoundGrid oGrid)

        /// <summary>
        /// Joins the entries with ", " by prefixing each one and then cutting the first two
        /// characters. For example, "X1(0V)" and "X2(1A)" give "X1(0V), X2(1A)". An empty list
        /// gives "". The list must not be null; every entry in m_oSources meets this.
        /// </summary>
        private string CombineSources(List<string> oStrings)
        {
            string sFull = string.Empty;

            foreach (string s in oStrings)
            {
                sFull += ", " + s;
            }

            if (sFull.Length > 0)
                return sFull.Substring(2);
            else
                return sFull;
        }  // end private string CombineSources(List<string> oStrings)

        /// <summary>
        /// Grid callback for bound cell edits. Only the check-box column matters here: it re-checks
        /// whether an update may run and refreshes the title counts.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            if (ixColumn == UPD)
            {
                btnAction.Enabled = (m_oSources.Count > 0 && CountOfUpdateRows() > 0 && !GatherFilesWorker.IsBusy && !ProcessFilesWorker.IsBusy);
                UpdateBanner();
            }
        }  // end public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)

        /// <summary>
        /// Walks the files, every plan in each file and every test with a configuration. For each
        /// such test it computes the converted source list and reports a SourceStat. The
        /// before/after lists are filled in only when the conversion would change the source count.
        /// </summary>
        private void FillSourcesList(List<string> oFilenames, BackgroundWorker worker, DoWorkEventArgs workerArgs)
        {
            int iFilenameCounter = 0;

            foreach (string sFilename in oFilenames)
            {
                iFilenameCounter++;

                // Cancellation is checked once per file, so a large file is always scanned to the
                // end.
                if (worker.CancellationPending)
                {
                    workerArgs.Cancel = true;
                    return;
                }

                // Any exception while reading a file drops the rest of that file without a report.
                // Rows already sent for it stay in the grid, and the next file is tried.
                try
                {
                    Relay oRelay = RelayIOHelper.OpenRelayFile(sFilename, false, false);
                    RelayDescriptor oRelayDescriptor = oRelay.IOHelper.RelayDescriptor;

                    for (int ix = 0; ix < oRelayDescriptor.Catalog.PlanDescriptors.Count; ix++)
                    {
                        ProtectionSuiteTestPlan oTestPlan = oRelay.IOHelper.OpenTestPlanAt(ix);

                        foreach (ProtectionSuiteTestBase oTest in oTestPlan.Tests)
                        {
                            if (oTest.Configuration != null)
                            {
                                SrcConfigAddins oSrcCfg = new SrcConfigAddins(oTest);
                                // Runs the conversion on the in-memory test. Its SourcePadInfos
                                // are the target source layout.
                                oSrcCfg.ConvertSources(m_bPad);
                                List<SourcePadInfo> olFoundSources = oSrcCfg.SourcePadInfos;

                                SourceStat oSrcStat = new SourceStat();
                                oSrcStat.n = iFilenameCounter;
                                oSrcStat.m = oFilenames.Count;
                                oSrcStat.Filename = sFilename;
                                oSrcStat.Relay = oRelay.Name;
                                oSrcStat.TestPlan = oTestPlan.Label;
                                oSrcStat.TestPlanId = oTestPlan.Id;
                                oSrcStat.TestName = oTest.Label;
                                oSrcStat.TestType = ProtectionSuiteTestPlan.GetLocalizedTestType(oTest);
                                oSrcStat.TestId = oTest.Id;

                                List<string> olSourcesBefore = GetAllSourcesFromTest(oTest);
                                List<string> olSourcesAfter = MergeSources(oTest, olFoundSources);

                                // A test is listed only when both lists are non-empty and their
                                // lengths differ. Tests that are not GenericResponseTest yield an
                                // empty before-list, so they are never listed. A conversion that
                                // keeps the count but changes sources is not listed either.
                                if (olSourcesBefore.Count > 0 && olSourcesAfter.Count > 0 && olSourcesBefore.Count != olSourcesAfter.Count)
                                {
                                    oSrcStat.SrcBefore = olSourcesBefore;
                                    oSrcStat.SrcAfter = olSourcesAfter;
                                }

                                // The report is sent even for unlisted tests, so the progress bar
                                // keeps moving. ProgressChanged decides whether to add the row.
                                worker.ReportProgress(0, oSrcStat);
                            }  // end if (oTest.Configuration != null)
                        }  // end foreach (ProtectionSuiteTestBase oTest in oTestPlan.Tests)
                    }  // end for (int ix=0; ix < oRelayDescriptor.Catalog.PlanDescriptors.Count; ix++)
                    // the file is let go: the update opens it again for writing
                    oRelay.IOHelper.ClosePackage();
                }
                catch
                { }
            }  // end foreach (string sFilename in oFilenames)
        }  // end private void FillSourcesList(List<string> oFilenames, BackgroundWorker worker, DoWorkEventArgs workerArgs)

        /// <summary>
        /// Formats each existing source as channel, then amplitude and unit. For example, channel
        /// X1 as a voltage source at 66.4 gives "X1(66.4V)". The amplitude is read from SourceInfo
        /// at the same index and stays 0 when SourceInfo is missing or shorter.
        /// </summary>
        private List<string> GetAllSourcesFromTest(ProtectionSuiteTestBase oTest)
        {
            List<string> olSources = new List<string>();

            if (oTest is GenericResponseTest)
            {
                GenericResponseTest oGRT = (GenericResponseTest)oTest;
                FormulaOwnerCollection<Source> sources = oGRT.Sources;

                for (int ix = 0; ix < sources.Count; ix++)
                {
                    Source src = sources[ix];
                    double dAmplitude = 0;

                    if (oGRT.SourceInfo != null && oGRT.SourceInfo.Count > ix)
                    {
                        dAmplitude = oGRT.SourceInfo[ix].ActionInfo.Amplitude.CurrentValue;
                    }

                    string sSource = string.Format("{0}({1}{2})", src.ChannelID, dAmplitude, src.IsVoltageSource ? "V" : "A");
                    olSources.Add(sSource);
                }  // end for (int ix=0; ix < sources.Count; ix++)
            }  // end if (oTest is GenericResponseTest)

            return olSources;
        }  // end private List<string> GetAllSourcesFromTest(ProtectionSuiteTestBase oTest)

        /// <summary>
        /// Produces one entry per target source, in target order. A channel the test already has
        /// keeps its current amplitude text. A new channel shows amplitude 0, so the result always
        /// has as many entries as olSrcPadInfos.
        /// </summary>
        private List<string> MergeSources(ProtectionSuiteTestBase oTest, List<SourcePadInfo> olSrcPadInfos)
        {
            List<string> olMergedSources = new List<string>();

            foreach (SourcePadInfo oPadInfo in olSrcPadInfos)
            {
                string sSrc = GetNamedSourceFromTest(oPadInfo.PsSource.ChannelID, oTest);

                if (string.IsNullOrEmpty(sSrc))
                    sSrc = string.Format("{0}({1}{2})", oPadInfo.PsSource.ChannelID, 0, oPadInfo.PsSource.IsVoltageSource ? "V" : "A");

                olMergedSources.Add(sSrc);
            }  // end foreach (SourcePadInfo oPadInfo in olSrcPadInfos)

            return olMergedSources;
        }  // end private List<string> MergeSources(ProtectionSuiteTestBase oTest, List<SourcePadInfo> olSrcPadInfos)

        /// <summary>
        /// Returns the formatted text of the first source with this channel ID. It returns null
        /// when there is no match or the test is not a GenericResponseTest.
        /// </summary>
        private string GetNamedSourceFromTest(string sChannelID, ProtectionSuiteTestBase oTest)
        {
            string sSourceName = null;

            if (oTest is GenericResponseTest)
            {
                FormulaOwnerCollection<Source> oSources = oTest.Sources;
                GenericResponseTest oGRT = (GenericResponseTest)oTest;

                for (int ix = 0; ix < oSources.Count; ix++)
                {
                    Source oExistingSource = oSources[ix];

                    if (oExistingSource.ChannelID != sChannelID)
                        continue;

                    double dAmplitude = 0;

                    if (oGRT.SourceInfo != null && oGRT.SourceInfo.Count > ix)
                    {
                        dAmplitude = oGRT.SourceInfo[ix].ActionInfo.Amplitude.CurrentValue;
                    }

                    string sSource = string.Format("{0}({1}{2})", oExistingSource.ChannelID, dAmplitude, oExistingSource.IsVoltageSource ? "V" : "A");
                    return sSource;
                }  // end for (int ix=0; ix<oSources.Count; ix++)
            }  // end if (oTest is GenericResponseTest)

            return sSourceName;
        }  //end private string GetNamedSourceFromTest(string sChannelID, ProtectionSuiteTestBase oTest)

        /// <summary>
        /// Applies the conversion to every ticked row. Each row reopens its file, optionally saves
        /// a backup copy, finds the plan and test again by Id, adds missing sources, rebuilds the
        /// instrument configuration and saves. Any exception for a row adds its message to the
        /// error log, and the loop moves on to the next row.
        /// </summary>
        private void UpdateSources(BackgroundWorker worker, DoWorkEventArgs workerArgs)
        {
            string sInputFile = string.Empty;
            string sBackupFile = string.Empty;
            RelayDescriptor oRelayDescriptor = null;
            int iCount = 0;
            Relay oRelay = null;

            foreach (SourceStat oSrc in m_oSources)
            {
                // Cancellation is checked per row, so rows already saved stay saved.
                if (worker.CancellationPending)
                {
                    workerArgs.Cancel = true;
                    return;
                }

                try
                {
                    if (!oSrc.Update) continue;
                    sInputFile = oSrc.Filename;

                    // Each row gets a fresh copy of its file, so several rows from one file are
                    // applied and saved one after another.
                    oRelay = RelayIOHelper.OpenRelayFile(sInputFile, false, false);
                    oRelayDescriptor = oRelay.IOHelper.RelayDescriptor;

                    // The backup is written before any change, so it holds the file as it was when
                    // this row started.
                    if (m_bCreateParallelFile)
                    {
                        sBackupFile = FileHelper.CreateCopyFilename(oSrc.Filename);
                        oRelay.IOHelper.SaveRelay(sBackupFile, false, true, true);
                    }

                    oSrc.OutputFilename = sInputFile;

                    // If the plan or test is no longer found by Id, the row is skipped without
                    // counting or reporting progress.
                    ProtectionSuiteTestPlan oTestPlan = GetTestPlan(oRelay, oRelayDescriptor, oSrc.TestPlanId);
                    if (oTestPlan == null) continue;

                    ProtectionSuiteTestBase oTest = GetTest(oTestPlan, oSrc.TestId);

                    if (oTest == null || !(oTest is GenericResponseTest))
                        continue;

                    SrcConfigAddins oSrcCfg = new SrcConfigAddins(oTest);
                    // Runs the conversion on the freshly loaded test with the same pad setting
                    // used during gathering, so the result matches the After column.
                    oSrcCfg.ConvertSources(m_bPad);
                    List<SourcePadInfo> olSources = oSrcCfg.SourcePadInfos;

                    if (olSources.Count > 0)
                    {
                        // Adds the missing sources before the configuration is rebuilt from
                        // oTest.Sources.
                        InsertMissingSources(oTest, olSources);
                    }

                    // The source count and slave flag come from the old configuration. The rebuilt
                    // configuration replaces it, and the steps that follow, ending with
                    // SetupRangesAndRatings, work on the rebuilt one.
                    oTest.Configuration = InstrumentConfiguration.BuildFromSources(oTest.Sources, oTest.Configuration.CountViSources, oTest.Configuration.IsSlave, null);
                    oTest.FillInSourceGaps();
                    oTest.SetupDefaultRecording();
                    oTest.InitializeChannelColors();
                    oTest.CorrectLegacyChannelIDs();
                    oTest.Configuration.SetupRangesAndRatings(oTest);

                    m_iTestsUpdated++;

                    // Saves over the input file itself; with a backup, the changed file keeps the
                    // original name.
                    if (!string.IsNullOrEmpty(sInputFile))
                    {
                        oRelay.IOHelper.SaveRelay(sInputFile, false, true, true);
                        // let go for the next row of the same file
                        oRelay.IOHelper.ClosePackage();
                        m_iFilesUpdated++;
                    }

                    // A fresh SourceStat with null lists is used only as a progress message. n
                    // counts updated rows, not files.
                    SourceStat oSrcStatus = new SourceStat() { n = ++iCount, m = m_oSources.Count, Filename = oSrc.Filename, OutputFilename = oSrc.OutputFilename, Relay = oSrc.Relay, TestPlan = oSrc.TestPlan, TestName = oSrc.TestName, SrcBefore = null, SrcAfter = null };
                    worker.ReportProgress(0, oSrcStatus);
                }  //end try
                catch (Exception Oops)
                {
                    this.m_oErrorLog.Add(Oops.Message);
                }  // end catch (Exception Oops)
            }  //end foreach (SourceStat oSrc in m_oSources)
        }  // end private void UpdateSources(BackgroundWorker worker, DoWorkEventArgs workerArgs)

        /// <summary>
        /// Walks the target sources with an index that advances for every entry, present or not. A
        /// missing source is therefore inserted at its own position in the target list. For
        /// example, with targets A, B and C and a test holding A and C, B is inserted at 1.
        /// </summary>
        public void InsertMissingSources(ProtectionSuiteTestBase oTest, List<SourcePadInfo> olSourcePadInfos)
        {
            int iInsertPosition = 0;

            foreach (SourcePadInfo oSourcePadInfo in olSourcePadInfos)
            {
                Source oSource = oSourcePadInfo.PsSource;

                if (!FindSourceExists(oTest, oSource.ChannelID))
                {
                    Source oAddedSource = oTest.InsertNewSourceAt(iInsertPosition, oSource.ChannelID);
                    oAddedSource.ChannelID = oSource.ChannelID;

                    oAddedSource.Label = oSource.Label;
                    // New sources start with empty HI and LO connections.
                    oAddedSource.ConnectionsLO.CurrentValue = oAddedSource.ConnectionsHI.CurrentValue = string.Empty;

                    //  when inserting missing sources be sure to init the source no harm will come from this
                    InitSource(oTest, iInsertPosition, oAddedSource.ChannelID);
                }

                iInsertPosition++;
            }  // end foreach (SourcePadInfo oSourcePadInfo in olSourcePadInfos)
        }  // end public void InsertMissingSources(ProtectionSuiteTestBase oTest, List<SourcePadInfo> olSourcePadInfos)

        /// <summary>
        /// Zeroes the action and prefault amplitude and phase of the source at this index, and sets
        /// both frequencies from the session line frequency. The frequency is 60, 50 or 25 Hz to
        /// match the preference, and 0 for any other value. Nothing is changed when that SourceInfo
        /// entry is null.
        /// </summary>
        private void InitSource(ProtectionSuiteTestBase oTest, int index, string sourceName)
        {
            GenericResponseTest oGenRespT = (GenericResponseTest)oTest;
            double dFrequency;
            dFrequency = (TestPlanBase.SessionF6Preferences.LineFrequency == ELineFrequency.Hertz60 ? 60 :
                                                             (TestPlanBase.SessionF6Preferences.LineFrequency == ELineFrequency.Hertz50 ? 50 :
                                                             (TestPlanBase.SessionF6Preferences.LineFrequency == ELineFrequency.Hertz25 ? 25 : 0)));

            SourceInfo oSrcInfo = null;
            oSrcInfo = oGenRespT.SourceInfo[index];

            if (oSrcInfo == null)
            {
                return;
            }

            oSrcInfo.ActionInfo.Amplitude.CurrentValue = 0;
            oSrcInfo.ActionInfo.Phase.CurrentValue = 0;
            oSrcInfo.ActionInfo.Frequency.CurrentValue = dFrequency;

            oSrcInfo.PrefaultInfo.Amplitude.CurrentValue = 0;
            oSrcInfo.PrefaultInfo.Phase.CurrentValue = 0;
            oSrcInfo.PrefaultInfo.Frequency.CurrentValue = dFrequency;
        }

        /// <summary>
        /// Exact, case-sensitive match on ChannelID.
        /// </summary>
        private bool FindSourceExists(ProtectionSuiteTestBase oTest, string sName)
        {
            foreach (Source oSource in oTest.Sources)
            {
                if (oSource.ChannelID == sName)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Opens plans in catalog order until one has the wanted Id. Returns null when none does.
        /// </summary>
        private ProtectionSuiteTestPlan GetTestPlan(Relay oRelay, RelayDescriptor oRelayDescriptor, Guid guidTestPlan)
        {
            for (int ix = 0; ix < oRelayDescriptor.Catalog.PlanDescriptors.Count; ix++)
            {
                ProtectionSuiteTestPlan oTestPlan = oRelay.IOHelper.OpenTestPlanAt(ix);
                if (oTestPlan != null && oTestPlan.Id == guidTestPlan)
                {
                    return oTestPlan;
                }
            }

            return null;
        }  // end private ProtectionSuiteTestPlan GetTestPlan(Relay oRelay, RelayDescriptor oRelayDescriptor, Guid guidTestPlan)

        /// <summary>
        /// Returns the first test with the wanted Id, or null.
        /// </summary>
        private ProtectionSuiteTestBase GetTest(ProtectionSuiteTestPlan oTestPlan, Guid guidTest)
        {
            foreach (ProtectionSuiteTestBase oTest in oTestPlan.Tests)
            {
                if (oTest.Id == guidTest)
                {
                    return oTest;
                }
            }

            return null;
        }  // end private ProtectionSuiteTestBase GetTest(ProtectionSuiteTestPlan oTestPlan, Guid guidTest)

        #region Internal Progress Bar code
        /// <summary>
        /// Hides the bar and resets it to 0; it also serves as ProgressBarClose.
        /// </summary>
        private void ProgressBarInitialize()
        {
            progressBar1.Visible = false;
            progressBar1.Value = 0;
        }  // end private void ProgressBarInitialize()

        private void ProgressBarStart(int iCount)
        {
            progressBar1.Maximum = iCount;
            progressBar1.Visible = true;
        }  // private void ProgressBarStart(int iCount)

        /// <summary>
        /// Moves the bar to oSrc.n and shows the current row count, n of m, and the file name.
        /// </summary>
        private void ProgressBarAdvance(SourceStat oSrc)
        {
            progressBar1.Value = oSrc.n;
            lblStatus.Text = String.Format(SR.TestSourcesUpdate_XinNofM, m_oSources.Count, oSrc.n, oSrc.m, Path.GetFileName(oSrc.Filename));
        }  // end private void ProgressBarAdvance(SourceStat oSrc)

        private void ProgressBarClose()
        {
            ProgressBarInitialize();
        }  // end private void ProgressBarClose()
        #endregion

        #region InitializeLiterals and InitializeGrids
        /// <summary>
        /// Fills the banner cell and the row-2 header cells at the column indexes used by
        /// ResyncGrid.
        /// </summary>
        private void InitializeLiterals()
        {
            grid1[1, 1].Text = SR.TestSourcesUpdate_UpdateTestSources;
            grid1[2, 1].Text = SR.TestSourcesUpdate_SourceFile;
            grid1[2, 2].Text = SR.TestSourcesUpdate_TestPlan;
            grid1[2, 3].Text = SR.TestSourcesUpdate_TestName;
            grid1[2, 4].Text = SR.TestSourcesUpdate_ExistingSources;
            grid1[2, 5].Text = SR.TestSourcesUpdate_UpdateSources;
            grid1[2, 6].Text = SR.TestSourcesUpdate_UpdateQ;
            // This label is replaced by the find label on the first selection change.
            btnAction.Text = SR.TestSourcesUpdate_Update;
            lblStatus.Text = SR.TestSourcesUpdate_TestsFound;
            chkPadSources.Text = SR.TestSourcesUpdate_PadSourcesHighSide;
            chkDisableUnusedSources.Text = SR.TestSourcesUpdate_DisableUnusedSources;
            chkCreateParallelFile.Text = SR.TestSourcesUpdate_CreateParallelFile;
            lnkSelectAll.Text = SR.TestSourcesUpdate_SelectAll;
            lnkSelectNone.Text = SR.TestSourcesUpdate_SelectNone;
            btnView.Text = SR.TestSourcesUpdate_ViewLog;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
            btnClose.Text = CysaRo.LocalizedStrings.SR.BtnClose;
        }  // end private void InitializeLiterals()

        /// <summary>
        /// Hides row 0 and column 0 and freezes the banner and header rows. It also turns on
        /// UseNewLayoutApproach, so DoLayout does nothing until this has run.
        /// </summary>
        private void InitializeGrids()
        {
            grid1.BeginUpdate();
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            grid1.UseNewLayoutApproach = true;
            grid1.RowCount = 2;
            grid1.HeaderRowCount = grid1.Rows.FrozenCount = 2;
            grid1.EndUpdate();
        }  // end private void InitializeGrids()
        #endregion

        /// <summary>
        /// Counts the ticked rows; returns 0 for an empty list.
        /// </summary>
        private int CountOfUpdateRows()
        {
            int iCount = 0;

            if (m_oSources != null)
            {
                foreach (SourceStat oSrc in m_oSources)
                {
                    if (oSrc.Update) ++iCount;
                }
            }

            return iCount;
        }  // end private int CountOfUpdateRows()

        /// <summary>
        /// Appends every file in the folder, with no filter, and then walks subfolders depth-first
        /// when recursion is requested.
        /// </summary>
        private void GetFolderFiles(string sFolder, bool bRecurse)
        {
            m_oTestFiles.AddRange(Directory.GetFiles(sFolder));

            if (bRecurse)
            {
                foreach (string sSubDir in Directory.GetDirectories(sFolder))
                {
                    GetFolderFiles(sSubDir, bRecurse);
                }
            }
        }  // end private void GetFolderFiles(string sFolder, bool bRecurse)

        /// <summary>
        /// Multi-select file picker. It returns an empty array when cancelled and stores the full
        /// path of the first chosen file in m_sLastFolder.
        /// </summary>
        private string[] BrowsePSFiles()
        {
            string[] sInputFiles = new string[0];

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = String.IsNullOrEmpty(m_sLastFolder) ? FileHelper.DefaultPersonalDataFolder : m_sLastFolder;
                ofd.Title = SR.TestSourcesUpdate_FileBrowseBanner;
                ofd.Filter = SR.TestSourcesUpdate_FileBrowseFilter;
                ofd.CheckFileExists = true;
                ofd.Multiselect = true;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    if (ofd.FileNames.Length > 0)
                    {
                        m_sLastFolder = Path.GetFullPath(ofd.FileName);
                        sInputFiles = ofd.FileNames;
                    }
                }
            }  // end dialog box set

            return sInputFiles;
        }  // end private string[] BrowsePSFiles()

        /// <summary>
        /// Folder picker that returns "" when cancelled. The process current directory is restored
        /// afterwards in both cases.
        /// </summary>
        private string BrowseFolder()
        {
            string sFolder = string.Empty;
            string origDir = Directory.GetCurrentDirectory();

            FolderSelectDialog fdd = new FolderSelectDialog();
            fdd.Title = CysaRo.LocalizedStrings.SR.BrowserSelectFolder;
            fdd.InitialDirectory = String.IsNullOrEmpty(m_sLastFolder) ? FileHelper.DefaultPersonalDataFolder : m_sLastFolder;

            if (fdd.ShowDialog(IntPtr.Zero))
            {
                m_sLastFolder = Path.GetFullPath(fdd.FileName);
                sFolder = fdd.FileName;
            }
            Directory.SetCurrentDirectory(origDir);

            return sFolder;
        }  // end private string BrowseFolder()

        #region Layout
        /// <summary>
        /// Fits the grid within 950 by 400 and centres it horizontally, at least 1 pixel from the
        /// left. For example, a 950-wide grid in a 1104-wide client gets Left = 77. The select
        /// links go 15 pixels below the grid, and Cancel, View and Close line up to the right of
        /// the action button.
        /// </summary>
        private void DoLayout()
        {
            if (!grid1.UseNewLayoutApproach)
                return;

            this.SuspendLayout();

            grid1.FitExactWithinSize(950, 400);

            grid1.Left = Math.Max(1, (ClientRectangle.Width - grid1.Width) / 2);
            lnkSelectAll.Top = lnkSelectNone.Top = grid1.Bottom + 15;
            btnCancel.Top = btnView.Top = btnClose.Top = btnAction.Top;
            // Cancel and View share one position; the handlers never show them as usable together.
            btnCancel.Left = btnView.Left = btnAction.Right + 10;
            btnClose.Left = btnCancel.Right + 10;

            this.ResumeLayout();
        }  // end private void DoLayout()
        #endregion

        /// <summary>
        /// Maps each check box to its flag by control Name. A renamed box falls to the default case
        /// and no longer updates any flag.
        /// </summary>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox oSrc = (CheckBox)sender;
            bool bChecked = oSrc.Checked;
            string sName = oSrc.Name;

            switch (sName)
            {
                case "chkPadSources":
                    m_bPad = bChecked;
                    break;
                case "chkDisableUnusedSources":
                    m_bDisableUnusedSources = bChecked;
                    break;
                case "chkCreateParallelFile":
                    m_bCreateParallelFile = bChecked;
                    break;
                default:
                    break;
            }
        }  // end private void chk_CheckedChanged(object sender, EventArgs e)

        #region Designer
        // Overrides dispose so it can clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container, then the form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }  // end protected override void Dispose( bool disposing )

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. It creates the controls and sets the grid to 7 columns and 11 rows.
        /// Column 7 is hidden, row 1 columns 1 to 6 are merged into one banner cell, and cell (3,
        /// 6) is a check box. Both workers report progress and support cancellation. The
        /// "$"-prefixed texts are placeholders that InitializeLiterals replaces.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.GatherFilesWorker = new System.ComponentModel.BackgroundWorker();
            this.ProcessFilesWorker = new System.ComponentModel.BackgroundWorker();
            this.btnAction = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
            this.lnkSelectNone = new System.Windows.Forms.LinkLabel();
            this.btnView = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.relayFileSelectionControl1 = new Obsaro.F6.UI.RelayFileSelectionControl();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.chkCreateParallelFile = new System.Windows.Forms.CheckBox();
            this.chkDisableUnusedSources = new System.Windows.Forms.CheckBox();
            this.chkPadSources = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar1.Location = new System.Drawing.Point(377, 620);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(177, 23);
            this.progressBar1.TabIndex = 6;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(34, 620);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(327, 25);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "$ tests found in {1} ProtectionSuite files";
            // 
            // GatherFilesWorker
            // 
            this.GatherFilesWorker.WorkerReportsProgress = true;
            this.GatherFilesWorker.WorkerSupportsCancellation = true;
            // 
            // ProcessFilesWorker
            // 
            this.ProcessFilesWorker.WorkerReportsProgress = true;
            this.ProcessFilesWorker.WorkerSupportsCancellation = true;
            // 
            // btnAction
            // 
            this.btnAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAction.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAction.Location = new System.Drawing.Point(631, 608);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(139, 33);
            this.btnAction.TabIndex = 7;
            this.btnAction.Text = "$Update Sources";
            this.btnAction.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(776, 569);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(113, 33);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lnkSelectAll
            // 
            this.lnkSelectAll.AutoSize = true;
            this.lnkSelectAll.Location = new System.Drawing.Point(789, 531);
            this.lnkSelectAll.Name = "lnkSelectAll";
            this.lnkSelectAll.Size = new System.Drawing.Size(68, 16);
            this.lnkSelectAll.TabIndex = 3;
            this.lnkSelectAll.TabStop = true;
            this.lnkSelectAll.Text = "$Select All";
            // 
            // lnkSelectNone
            // 
            this.lnkSelectNone.AutoSize = true;
            this.lnkSelectNone.Location = new System.Drawing.Point(861, 531);
            this.lnkSelectNone.Name = "lnkSelectNone";
            this.lnkSelectNone.Size = new System.Drawing.Size(83, 16);
            this.lnkSelectNone.TabIndex = 4;
            this.lnkSelectNone.TabStop = true;
            this.lnkSelectNone.Text = "$Select None";
            // 
            // btnView
            // 
            this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(776, 608);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(113, 33);
            this.btnView.TabIndex = 27;
            this.btnView.Text = "$View Logs";
            this.btnView.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(952, 608);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(113, 33);
            this.btnClose.TabIndex = 28;
            this.btnClose.Text = "$Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // relayFileSelectionControl1
            // 
            this.relayFileSelectionControl1.Location = new System.Drawing.Point(-1, 12);
            this.relayFileSelectionControl1.Margin = new System.Windows.Forms.Padding(2);
            this.relayFileSelectionControl1.Name = "relayFileSelectionControl1";
            this.relayFileSelectionControl1.Size = new System.Drawing.Size(1072, 57);
            this.relayFileSelectionControl1.TabIndex = 29;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnceToEdit;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Deactivate;
            this.grid1.ColCount = 7;
            this.grid1.ColHiddenEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColHidden[] {
            new Syncfusion.Windows.Forms.Grid.GridColHidden(7)});
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 135),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 110),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 137),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 240),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 240),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 3)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 20;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(12, 143);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle13.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle14.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(1);
            gridRangeStyle15.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle15.StyleInfo.Text = "EXE Path Conversion";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle16.StyleInfo.Text = "$Update Test Sources";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 6);
            gridRangeStyle17.StyleInfo.Text = "";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 7);
            gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle18.StyleInfo.Text = "";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(2);
            gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle19.StyleInfo.TextAlign = Syncfusion.Windows.Forms.Grid.GridTextAlign.Left;
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle20.StyleInfo.Text = "$Source File";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle21.StyleInfo.Text = "$Test Plan";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle22.StyleInfo.Text = "$Test (Test Type)";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle23.StyleInfo.Text = "$Existing Source(s)";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle24.StyleInfo.Text = "$Updated Sources";
            gridRangeStyle24.StyleInfo.TextAlign = Syncfusion.Windows.Forms.Grid.GridTextAlign.Left;
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle25.StyleInfo.Text = "Update";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle26.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle27.StyleInfo.CellType = "CheckBox";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 5);
            gridRangeStyle28.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle28.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelected | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FixedResizing;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 11;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grid1.ScrollFrozen = false;
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.CurrentSelection;
            this.grid1.Size = new System.Drawing.Size(1039, 368);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 2;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // chkCreateParallelFile
            // 
            this.chkCreateParallelFile.AutoSize = true;
            this.chkCreateParallelFile.Enabled = false;
            this.chkCreateParallelFile.Location = new System.Drawing.Point(681, 85);
            this.chkCreateParallelFile.Name = "chkCreateParallelFile";
            this.chkCreateParallelFile.Size = new System.Drawing.Size(141, 20);
            this.chkCreateParallelFile.TabIndex = 32;
            this.chkCreateParallelFile.Text = "$Create Backup FIle";
            this.chkCreateParallelFile.UseVisualStyleBackColor = true;
            // 
            // chkDisableUnusedSources
            // 
            this.chkDisableUnusedSources.AutoSize = true;
            this.chkDisableUnusedSources.Enabled = false;
            this.chkDisableUnusedSources.Location = new System.Drawing.Point(478, 85);
            this.chkDisableUnusedSources.Name = "chkDisableUnusedSources";
            this.chkDisableUnusedSources.Size = new System.Drawing.Size(171, 20);
            this.chkDisableUnusedSources.TabIndex = 31;
            this.chkDisableUnusedSources.Text = "$Disable Unused Sources";
            this.chkDisableUnusedSources.UseVisualStyleBackColor = true;
            this.chkDisableUnusedSources.Visible = false;
            // 
            // chkPadSources
            // 
            this.chkPadSources.AutoSize = true;
            this.chkPadSources.Location = new System.Drawing.Point(283, 85);
            this.chkPadSources.Name = "chkPadSources";
            this.chkPadSources.Size = new System.Drawing.Size(163, 20);
            this.chkPadSources.TabIndex = 30;
            this.chkPadSources.Text = "$Pad Sources High Side";
            this.chkPadSources.UseVisualStyleBackColor = true;
            // 
            // SourcesUpdateDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(1104, 661);
            this.Controls.Add(this.chkCreateParallelFile);
            this.Controls.Add(this.chkDisableUnusedSources);
            this.Controls.Add(this.chkPadSources);
            this.Controls.Add(this.relayFileSelectionControl1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.lnkSelectNone);
            this.Controls.Add(this.lnkSelectAll);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAction);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.grid1);
            this.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SourcesUpdateDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }  // end private void InitializeComponent()
        #endregion

        private System.ComponentModel.IContainer components;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblStatus;
        /// <summary>
        /// The scan worker; its DoWork, ProgressChanged and completion handlers are wired in the
        /// constructor.
        /// </summary>
        private System.ComponentModel.BackgroundWorker GatherFilesWorker;
        /// <summary>
        /// The update worker; it is started only when the action button shows the update label.
        /// </summary>
        private System.ComponentModel.BackgroundWorker ProcessFilesWorker;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAction;
        private System.Windows.Forms.LinkLabel lnkSelectNone;
        private System.Windows.Forms.LinkLabel lnkSelectAll;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnClose;
        private Obsaro.F6.UI.RelayFileSelectionControl relayFileSelectionControl1;
        private System.Windows.Forms.CheckBox chkCreateParallelFile;
        private System.Windows.Forms.CheckBox chkDisableUnusedSources;
        private System.Windows.Forms.CheckBox chkPadSources;
        #endregion  // end Designer
    }  // end public class SourcesUpdateDialog : Form
}  // end namespace Obsaro.PSLib.UI
