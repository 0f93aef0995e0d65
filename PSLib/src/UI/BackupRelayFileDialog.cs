/*
 * Updates a batch of relay files picked in the selection control: each one whose recorded
 * GeneratedBy version is older than the running application is saved again, after an optional copy
 * to a versioned backup file. The Update button hands a copy of the file list to a
 * BackgroundWorker. The worker opens, checks, backs up and saves each file, and reports state
 * objects back to the UI thread. There, the backups made are collected into a list and shown in a
 * grid. The list, the backup count and the file count are shared by these handlers and are reset
 * by ClearPreviousRunItems before a run or when the selection changes. Live grid updates stop
 * after ten backups, and the resync on completion redraws every row with trimmed text and
 * tooltips.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.Util;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using Obsaro.F6.IO;
using Obsaro.UI.Grid;
using System.ComponentModel;

#endregion

namespace Obsaro.PSLib.UI
{
    public partial class BackupRelayFileDialog : Form
    {
        #region Private Members

        /// <summary>
        /// Backups made in the current run, in the order the worker reported them;
        /// bwWorker_ProgressChanged adds to it on the UI thread, and ResyncGrid reads it to fill
        /// the data rows.
        /// </summary>
        private List<BackupInfo> BackupFileList = new List<BackupInfo>();

        /// <summary>
        /// Number of files handed to the worker, used as the total in status and summary messages;
        /// set when Update is pressed and when the selection changes.
        /// </summary>
        private int m_iFilesCount;
        /// <summary>
        /// Number of backups made so far in the run; it sets the grid's data row count and decides
        /// whether live grid resyncs continue.
        /// </summary>
        private int m_iBackupFilesCount;
        /// <summary>
        /// Mirror of the checkbox, kept in step by chkCreateBackupFile_CheckedChanged and read on
        /// the worker thread for each older file.
        /// </summary>
        private bool m_bBackupSelected;
        /// <summary>
        /// Running application's version; a relay whose GeneratedBy version compares lower than
        /// this is updated.
        /// </summary>
        private System.Version m_oCurrentVersion;
        private PSDispatcher m_oPSDispatcher;


        /// <summary>
        /// Extension of backup files, appended after the version suffix.
        /// </summary>
        private const string backupExtension = "bkup";

        /// <summary>
        /// Once more than this many backups exist, live grid resyncs during a run are skipped;
        /// DoLayout also uses it as the gap between panel width and grid width.
        /// </summary>
        private const int m_iWaterMarkForResync = 10;
        /// <summary>
        /// Rows 1 and 2 hold the banner and the column headers, so data starts at row 3.
        /// </summary>
        private const int s_ixRow1stData = 3;

        #region Column and row constants
        /// <summary>
        /// RTTL and RCHR have the same values as CFN and CBFN, and ResyncGrid passes them as column
        /// indices.
        /// </summary>
        const int RTTL = 1;
        const int RCHR = 2;
        const int CFN = 1;
        const int CBFN = 2;

        #endregion

        #endregion

        #region Object Life Cycle

        /// <summary>
        /// The dispatcher is used only for MakeUniqueFilename, when a backup name is already taken.
        /// </summary>
        public BackupRelayFileDialog(PSDispatcher oPSDispatcher)
        {
            InitializeComponent();

            InitializeGrid();

            InitializeLiterals();

            m_oPSDispatcher = oPSDispatcher;

            m_oCurrentVersion = ApplicationAttributesHelper.Version;


            bwWorker.DoWork += new DoWorkEventHandler(bwWorker_DoWork);
            bwWorker.ProgressChanged += new ProgressChangedEventHandler(bwWorker_ProgressChanged);
            bwWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwWorker_RunWorkerCompleted);

            btnUpdate.Click += new EventHandler(btnUpdate_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnClose.Click += new EventHandler(btnClose_Click);

            this.FormClosing += new FormClosingEventHandler(BackupRelayFileDialog_FormClosing);
            this.grid1.SizeChanged += new EventHandler(grid1_SizeChanged);
            chkCreateBackupFile.CheckedChanged += new EventHandler(chkCreateBackupFile_CheckedChanged);

            relaySelectionControl.SelectionChanged += new EventHandler(RelaySelectionControl_SelectionChanged);

            // Set after the handler is attached, so the change from the designer's unchecked
            // default fires CheckedChanged and turns m_bBackupSelected on.
            chkCreateBackupFile.Checked = true;
            ShowHideButtons(EProgress.Begin);
        }
        #endregion

        #region Button Handlers
        void chkCreateBackupFile_CheckedChanged(object sender, EventArgs e)
        {
            m_bBackupSelected = chkCreateBackupFile.Checked;
        }
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            m_iFilesCount = relaySelectionControl.FileList.Count;

            BackupFileList.Clear();         // reinit

            if (m_iFilesCount == 0)
            {
                MessageBox.Show(LocalizedStrings.SR.BackupRelayFileDialog_NoFiles);
                return;
            }
            ClearPreviousRunItems();

            ShowHideButtons(EProgress.Progress);
            // The worker gets its own copy of the list, so selection changes made during the run
            // don't alter the files it walks.
            bwWorker.RunWorkerAsync(new List<string>(relaySelectionControl.FileList));
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets a flag; while the worker is still busy the buttons stay as
            // they are, and RunWorkerCompleted switches them to Done once the loop sees the flag.
            CancelWorker();
            if (!bwWorker.IsBusy)
            {
                ShowHideButtons(EProgress.Begin);
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Cancelling first lets the worker stop at its next file check; FormClosing repeats
            // the request for other ways of closing.
            CancelWorker();
            this.Close();
        }
        #endregion

        #region Form Handlers

        private void BackupRelayFileDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            CancelWorker();
        }

        private void grid1_SizeChanged(object sender, EventArgs e)
        {
            DoLayout();
        }

        private void RelaySelectionControl_SelectionChanged(object oSender, EventArgs e)
        {
            // While a run is active the results and counts belong to that run, so selection
            // changes are ignored until it finishes.
            if (bwWorker.IsBusy)
                return;

            ClearPreviousRunItems();

            m_iFilesCount = relaySelectionControl.FileList.Count;
        }
        #endregion

        #region Event Overrides

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Recalculates the grid's widths on every form layout pass, in addition to grid size
            // changes.
            DoLayout();
        }

        protected override void OnShown(EventArgs e)
        {
            // With no backups yet this hides the grid, so at first only the selection control and
            // status box show.
            ResyncToModel(false);
            grid1.Focus();
        }

        #endregion
        #region BackgroundWorker Implementation

        void bwWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; any exception thrown here ends the run and arrives in
            // RunWorkerCompleted as e.Error.
            CheckForOlderRelays((List<string>)e.Argument, sender as BackgroundWorker, e);
        }
        void bwWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Two kinds of state arrive here: BackupFile reports one with a backup name right
            // after a copy succeeds, and the loop reports one with an empty name after each file
            // is done.
            BackupState state = (BackupState)e.UserState;
            string sStatus = string.Empty;

            if (state != null)
            {
                if (!String.IsNullOrEmpty(state.backupFilename))
                {
                    sStatus = LocalizedStrings.SR.BackupRelayFileDialog_BackupMsg;
                    // currentIndex is the zero-based loop index, so the first file reports index
                    // 0.
                    txtStatus.Text = string.Format(sStatus, state.currentIndex, m_iFilesCount, state.currentFilename, state.backupFilename);

                    AddBackupFile(state);


                    m_iBackupFilesCount++;
                    // Passing false lets ResyncToModel skip the redraw once the count passes the
                    // watermark, so long runs don't rebuild the grid for every backup.
                    ResyncToModel(false);
                    
                }
                else
                {
                    sStatus = LocalizedStrings.SR.BackupRelayFileDialog_BackupProgress;
                    txtStatus.Text = string.Format(sStatus,
                                                   state.currentIndex,
                                                   m_iFilesCount,
                                                   state.currentFilename);
                }
                // Repaints at once, so the status text updates while messages keep arriving.
                Refresh();
            }
        }
        void bwWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An error is reported ahead of cancellation, and backups already in the list are
            // still shown by the resync below.
            if (e.Error != null)
            {
                txtStatus.Text = e.Error.Message;
            }
            else if (e.Cancelled)
            {
                txtStatus.Text = string.Format(LocalizedStrings.SR.BackupRelayFileDialog_SummaryCancelled,
                                m_iFilesCount.ToString(), m_iBackupFilesCount.ToString());
            }
            else
            {
                txtStatus.Text = string.Format(LocalizedStrings.SR.BackupRelayFileDialog_Summary,
                                m_iFilesCount.ToString(), m_iBackupFilesCount.ToString());
            }

            // Always rebuilds the grid with trimmed text and tooltips, including the rows skipped
            // during the run.
            ResyncToModel(true);
            ShowHideButtons(EProgress.Done);
            DoLayout();
        }

        private void CancelWorker()
        {
            if (bwWorker.IsBusy)
            {
                bwWorker.CancelAsync();
            }

        }

        private void CheckForOlderRelays(List<string> oFilenames, BackgroundWorker worker, DoWorkEventArgs workerArgs)
        {
            int n = 0;

            n = oFilenames.Count;

            // Cancellation is checked only before each file, so a file already being opened,
            // backed up or saved is finished before the loop stops.
            for (int i = 0; i < n; i++)
            {
                BackupState state;
                string filename = oFilenames[i];

                // set cancel flag if cancelled
                if (worker.CancellationPending)
                {
                    workerArgs.Cancel = true;
                    break;
                }

                // read and cache the relay
                Relay oRelay = RelayIOHelper.OpenRelayFile(filename, false, false);

                // do the check
                if (new System.Version(oRelay.GeneratedBy) < m_oCurrentVersion)
                {
                    //make a backup, if selected
                    bool bBackedUp = true;
                    // bBackedUp starts true, so with backups turned off an older file is saved
                    // without a copy; with backups on, a failed copy leaves the file unsaved.
                    if (m_bBackupSelected)
                    {
                        bBackedUp = BackupFile(i, filename, oRelay.GeneratedBy, worker);
                    }

                    //upate the relay
                    if (bBackedUp)
                    {
                        // Saves over the original file, to the same path it was read from.
                        oRelay.IOHelper.SaveRelay(filename, false, true);
                    }
                }
                // a file left as it is is let go as well
                oRelay.IOHelper.ClosePackage();

                // Reported for every file, older or not, to drive the progress message.
                state = new BackupState(i, filename, string.Empty);
                worker.ReportProgress(0, state);
            }

        }

        private bool BackupFile(int i, string sFile, string sVersion, BackgroundWorker worker)
        {
            string sNewVersion;
            string backupFilename;
            string backupFilenameWithExtension;

            sNewVersion = new System.Version(sVersion).ToString(3);
            backupFilename = string.Format("{0}_v{1}.{2}", Path.GetFullPath(sFile), sNewVersion, backupExtension);

            //See if file exists or if we are recreating a file
            if (File.Exists(backupFilename))
            {
                // When that name is taken, .bkup is appended to the result of the dispatcher's
                // MakeUniqueFilename; File.Copy below overwrites anything already at the final
                // name.
                backupFilenameWithExtension = m_oPSDispatcher.MakeUniqueFilename(backupFilename, backupExtension) + ".bkup";
            }
            else
            {
                backupFilenameWithExtension = backupFilename;
            }

            BackupState state;
            state = new BackupState(i, sFile, backupFilenameWithExtension);
            // Reported only after the copy succeeds, so only made backups are listed.

            try
            {
                // Any copy failure is caught and returned as false, so the caller leaves that
                // relay unsaved and no backup row is added.
                File.Copy(sFile, backupFilenameWithExtension, true);
                worker.ReportProgress(0, state);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        #endregion

        #region Grid Mgmt Implentation

        private void ResyncToModel(bool bTrimCell)
        {
            // During a run (bTrimCell false) updates stop once the count exceeds ten, e.g. the
            // 11th backup isn't drawn until the final call with true.
            if (!bTrimCell && m_iBackupFilesCount > m_iWaterMarkForResync)
                return;

            ResyncGrid(grid1, bTrimCell);
        }
        private void ResyncGrid(BoundGrid oGrid, bool bTrimCell)
        {
            // An empty result hides the grid instead of showing headers alone.
            if (m_iBackupFilesCount == 0)
            {
                this.grid1.Visible = false;
                return;
            }
            else
            {
                this.grid1.Visible = true;
            }

            this.grid1.BeginUpdate();

            // Dropping to the two header rows first clears old data rows before growing to count
            // plus two, e.g. 4 backups give RowCount 6 with data in rows 3 to 6.
            this.grid1.RowCount = 2 ;
            this.grid1.RowCount = s_ixRow1stData + (m_iBackupFilesCount - 1);


            if (bTrimCell)
            {
                // Trim contents as they might be too long.
                // Data set cell-by-cell so that cells have tooltips as required
                oGrid.SetTextTrimming(StringTrimming.EllipsisCharacter, false,
                    GridRangeInfo.Cells(s_ixRow1stData, CFN, s_ixRow1stData + (m_iBackupFilesCount - 1), CBFN));
            }
            int idxRow = 0;
            // Rows follow the order in which the backups were reported.
            foreach (BackupInfo info in BackupFileList)
            {
                int r;
                r = s_ixRow1stData + idxRow++;
                if (!bTrimCell)
                {
                    oGrid.SetCellValue(r, RTTL, info.RelayFilename);
                    oGrid.SetCellValue(r, RCHR, info.BackupRelayFilename);
                }
                else
                {
                    // Tooltips carry the full path, since trimming may cut the displayed text with
                    // an ellipsis.
                    oGrid.SetCellValueAndTip(r, RTTL, info.RelayFilename, info.RelayFilename);
                    oGrid.SetCellValueAndTip(r, RCHR, info.BackupRelayFilename, info.BackupRelayFilename);
                }
            }

            this.grid1.EndUpdate();
        }
        /// <summary>
        /// Layout the grid to full width, dynamically resized columns and spaced rows
        /// </summary>
        private void DoLayout()
        {
            // The designer sets UseNewLayoutApproach false and InitializeGrid sets it true, so
            // this guard skips layouts raised inside InitializeComponent.
            if (!grid1.UseNewLayoutApproach)
                return;

            SuspendLayout();

            // Remeasure the grid cell contents and re-calc widths, heights
            Size oSize = this.grid1.Size;
            this.grid1.FitExactWithinSize(oSize.Width, oSize.Height);

            // Size the width of the grid to fit its parent
            this.grid1.Width = this.panel1.Width - m_iWaterMarkForResync;

            // Splits the grid width between the two columns after a 5-pixel allowance, e.g. a
            // panel 855 wide gives a grid of 845 and columns of 420 each.
            int nColWidth = (this.grid1.Width - 5) / 2;
            this.grid1.Model.ColWidths[CFN] = nColWidth;
            this.grid1.Model.ColWidths[CBFN] = nColWidth;

            ResumeLayout();
        }       
        #endregion

        #region Misc Implementation
        private void AddBackupFile(BackupState oState)
        {
            BackupInfo bi = new BackupInfo(oState.currentFilename, oState.backupFilename);

            BackupFileList.Add(bi);
        }
        private enum EProgress
        {
            Begin = 0,
            Progress,
            Done
        }
        /// <summary>
        /// Begin and Done set the same visibility; Cancel and Close share one position, so exactly
        /// one of them is shown at a time.
        /// </summary>
        private void ShowHideButtons(EProgress eProgress)
        {
            switch (eProgress)
            {
                case EProgress.Begin:
                    btnUpdate.Visible = true;
                    btnClose.Visible = true;
                    chkCreateBackupFile.Visible = true;

                    btnCancel.Visible = false;
                    break;
                case EProgress.Progress:
                    btnUpdate.Visible = false;
                    btnClose.Visible = false;
                    chkCreateBackupFile.Visible = false;

                    btnCancel.Visible = true;
                    break;
                case EProgress.Done:
                    btnUpdate.Visible = true;
                    btnClose.Visible = true;
                    chkCreateBackupFile.Visible = true;

                    btnCancel.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// One grid row: a relay path and the backup path made for it.
        /// </summary>
        private class BackupInfo
        {
            public string RelayFilename { get; set; }
            public string BackupRelayFilename { get; set; }
            public BackupInfo(string sFilename, string sBackupFilename)
            {
                RelayFilename = sFilename;
                BackupRelayFilename = sBackupFilename;
            }
        }

        /// <summary>
        /// Payload sent from the worker to the UI thread; an empty backupFilename marks a plain
        /// per-file progress report.
        /// </summary>
        private class BackupState
        {
            public int currentIndex { get; set; }
            public string currentFilename { get; set; }
            public string backupFilename { get; set; }
            public BackupState(int nCurrIdx, string sCurrFile, string sBakFile)
            {
                currentIndex = nCurrIdx;
                currentFilename = sCurrFile;
                backupFilename = sBakFile;
            }
        }
        #endregion

        #region Other Initialization
        private void InitializeGrid()
        {
            this.grid1.BeginUpdate();

            // Hide row and coll zero but don't move frozen/scrollable lines 
            this.grid1.HideCols[0] = this.grid1.HideRows[0] = true;

            // Enables DoLayout, which returns early until this is set.
            this.grid1.UseNewLayoutApproach = true;

            // Starting geometry
            this.grid1.RowCount = 2;
            // Freezing the banner and column header rows keeps them in view while the data rows
            // scroll.
            this.grid1.HeaderRowCount = this.grid1.Rows.FrozenCount = 2;

            this.grid1.EndUpdate();
        }

        private void InitializeLiterals()
        {
            this.Text = LocalizedStrings.SR.BackupRelayFileDialog_Title;

            // Cell (1,1) is the covered range across both columns set up in the designer, so this
            // text heads the whole grid.
            this.grid1[1, 1].Text = LocalizedStrings.SR.BackupRelayFileDialog_GridHeading;
            this.grid1[2, CFN].Text = LocalizedStrings.SR.BackupRelayFileDialog_Col1;
            this.grid1[2, CBFN].Text = LocalizedStrings.SR.BackupRelayFileDialog_Col2;

            btnUpdate.Text = LocalizedStrings.SR.BackupRelayFileDialog_BtnBackup;
            btnCancel.Text = LocalizedStrings.SR.BackupRelayFileDialog_BtnCancel;
            btnClose.Text = LocalizedStrings.SR.BackupRelayFileDialog_BtnClose;
            chkCreateBackupFile.Text = LocalizedStrings.SR.BackupRelayFileDialog_chkBackup;
        }

        private void ClearPreviousRunItems()
        {
            // Resets everything a previous run showed; grid visibility is left to the next
            // ResyncGrid call.
            BackupFileList.Clear();         // reinit

            if (this.grid1.RowCount > 2)
            {
                this.grid1.RowCount = 2;
            }
            txtStatus.Text = string.Empty;
            m_iBackupFilesCount = 0;
        }
        #endregion
    }

    /// <summary>
    /// Input holder whose two lists start empty, so callers can add items without null checks.
    /// </summary>
    public class RenameInputInfo
    {
        public List<string> Filenames { get; set; }
        public List<string> SortedNameplateFields { get; set; }
        public RenameInputInfo()
        {
            Filenames = new List<string>();
            SortedNameplateFields = new List<string>();
        }
    }
    /// <summary>
    /// Outcome for one file, pairing its old and new names with a message and an error flag.
    /// </summary>
    public class RenameStatusInfo
    {
        public string OldFilename { get; set; }
        public string NewFilename { get; set; }
        public string Message { get; set; }
        public bool IsError { get; set; }
        public RenameStatusInfo(string sOldFile, string sNewFile, string sMsg, bool bError)
        {
            OldFilename = sOldFile;
            NewFilename = sNewFile;
            Message = sMsg;
            IsError = bError;
        }
    }

}
