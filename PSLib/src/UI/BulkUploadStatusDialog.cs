/*
 * Uploads a batch of package files to a web service in two background passes and shows one status
 * row per file in a grid. Pass 1 logs in if no session is alive. It then walks the files, asks to
 * save the active file if it is dirty, and may prompt for a target database before uploading with
 * merging. Merged results without conflicts are written back to disk, and conflicting files are
 * recorded in m_cResolutionInfos, keyed by grid row. The user picks a resolution per conflicting
 * row in an enum-bound grid cell, and the Resolve button starts pass 2, which acts on each
 * recorded choice and then clears the records. Worker code reaches the grid and modal dialogs
 * through ReportProgress, Invoke and ShowThreadedDialog, and closing the dialog reopens the active
 * relay if its package was released for upload.
 */
namespace Obsaro.PSLib.UI {

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.IO;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.ProtectionWeb.Device;
using CysaRo.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using EConcurrencyStrategy = Protection.Web.Interface.Enums.EConcurrencyStrategy;

/// <summary>
/// Displays status while uploading multiple files to EVROVIAWeb.
/// This can be launched two ways: with an explicit list of String paths, or a list of IFileDescriptors.
/// <list type="bullet">
///   <item><description>If you call with asFilePaths, pass in a valid UploadComment (even an empty string)</description></item>
///   <item><description>If you call with aoFileDescriptors, the UploadComment starts out empty</description></item>
///   <item><description>Login is performed before uploading if no session is alive</description></item>
/// </list>
/// </summary>
public class BulkUploadStatusDialog : Form, ICellChangeListener {

  #region Enums

  /// <summary>
  /// Choices offered for a conflicting file. Undefined is excluded from the dropdown, and Skip is
  /// the default given to each new record. In ProcessPass2 only OverwriteServer, OverwriteLocal and
  /// Shelve do any work; other values just refresh the row.
  /// </summary>
  public enum EUploadConflictResolution {
    Undefined,
    OverwriteServer,
    OverwriteLocal,
    Skip,
    Shelve
  }

  #endregion Enums

  #region Private Class ResolutionInfo

  /// <summary>
  /// One record per conflicting row, created by UpdateGridRow in pass 1. It is bound to the row's
  /// RESO cell, so a dropdown choice writes Resolution directly into it. Pass 2 replaces Response
  /// after an OverwriteServer re-upload.
  /// </summary>
  private class ResolutionInfo {
    /// <summary>
    /// Gets or sets the resolution type to use for the uploaded file
    /// </summary>
    public EUploadConflictResolution Resolution { get; set; }

    /// <summary>
    /// Gets or sets the upload response received from the Web Service for the uploaded file
    /// </summary>
    public SavePsxResponse Response { get; set; }

    /// <summary>
    /// Returns the relay descriptor for the file to upload
    /// </summary>
    public RelayDescriptor RelayDescriptor { get; set; }

    /// <summary>
    /// The row index in the grid
    /// </summary>
    public int RowIndex { get; set; }
  }
  #endregion Private Class ResolutionInfo

  #region Private Class WorkerThreadUserState

  /// <summary>
  /// Carried from the worker thread to the UI thread through ReportProgress. In pass 1 the same
  /// instance is reported twice for a file: first so the UI thread adds a row and stores its index
  /// here, then again with the upload response.
  /// </summary>
  private class WorkerThreadUserState {
    /// <summary>
    /// Gets or sets the upload response received from the Web Service for the uploaded file
    /// </summary>
    public SavePsxResponse Response { get; set; }

    /// <summary>
    /// Returns the relay descriptor for the file to upload
    /// </summary>
    public RelayDescriptor RelayDescriptor { get; set; }

    /// <summary>
    /// The row index in the grid
    /// </summary>
    public int RowIndex { get; set; }

    /// <summary>
    /// The file index in the main array
    /// </summary>
    public int FileIndex { get; set; }
  }
  #endregion Private Class WorkerThreadUserState

  /// <summary>
  /// Lets CheckNeedsSave re-invoke itself on the main form's thread.
  /// </summary>
  private delegate bool CheckNeedsSaveDelegate(string sPkgPath);

  /// <summary>
  /// Lets ShowThreadedDialog re-invoke itself on this dialog's thread.
  /// </summary>
  private delegate DialogResult ShowThreadedDialogDelegate(Form oDlg);

  #region Const

  
  /// <summary>
  /// First data row. Row 0 is hidden, row 1 holds the banner and row 2 the column headers; because
  /// InitializeGrid sets RowCount to 2, AddNewGridRow's first increment yields this index.
  /// </summary>
  private const int s_ixRow1stFile = 3;

  /// <summary>
  /// Grid index for RELY
  /// </summary>
  private const int RELY = 1;

  /// <summary>
  /// Grid index for FILN
  /// </summary>
  private const int FILN = 2;

  /// <summary>
  /// Grid index for FOLD
  /// </summary>
  private const int FOLD = 3;

  /// <summary>
  /// Grid index for RUNS
  /// </summary>
  private const int RUNS = 4;

  /// <summary>
  /// Grid index for STAT
  /// </summary>
  private const int STAT = 5;

  /// <summary>
  /// Grid index for DRIL
  /// </summary>
  private const int DRIL = 6;

  /// <summary>
  /// Grid index for RESO
  /// </summary>
  private const int RESO = 7;

  /// <summary>
  /// tag for the drill reference
  /// </summary>
  private const string DRILLERR = "DRIL";

  #endregion Const

  #region Private Member Variables

  private System.Windows.Forms.ToolTip toolTip1;
  private Label lblNofM;
  private Obsaro.UI.Shared.HintPanelButton btnStop;
  private Obsaro.UI.Shared.HintPanelButton btnClose;
  private Obsaro.UI.Shared.HintPanelButton btnResolve;
  /// <summary>
  /// Set only by the descriptor-based constructor; each element must wrap a RelayDescriptor,
  /// because TraverseFiles casts it.
  /// </summary>
  private IFileDescriptor[] m_aoFileDescriptor;
  private ProtectionWebServicesHelper m_oHelper;
  private PSDispatcher m_oDispatcher;
  private QueryUploadDbDialog m_oQueryDbDlg;
  private SendConflictNotificationDialog m_oNotificationDialog;
  /// <summary>
  /// Keyed by grid row index. Filled on the UI thread while pass 1 reports results, read by the
  /// pass-2 worker, and emptied at the end of pass 2.
  /// </summary>
  private readonly Dictionary<int, ResolutionInfo> m_cResolutionInfos = new Dictionary<int, ResolutionInfo>();
  /// <summary>
  /// Set only by the path-based constructor; read when m_bIsFolderBasedUpload is true.
  /// </summary>
  private string[] m_asFilepaths;
  private string m_sRootFolder;
  /// <summary>
  /// Recomputed for each file and sent as the folder argument of the upload; forced empty when all
  /// files go to the same database.
  /// </summary>
  private string m_sRelativePath;
  private int m_icFiles;
  /// <summary>
  /// May be switched on by the user's answer in the query dialog partway through the loop; once
  /// true, no further prompts are shown.
  /// </summary>
  private bool m_bIsUploadAllToSameDB;
  private bool m_bIsUploadToPrevDB;
  /// <summary>
  /// Set when login fails or the user cancels the prompt for the first file, so that pass-1
  /// completion hides the dialog instead of presenting results.
  /// </summary>
  private bool m_bHideThis;
  private bool m_bIsFolderBasedUpload;
  private bool m_bNeedsResolution;
  /// <summary>
  /// Set when the active relay's package was closed for upload; OnClosed then reopens it.
  /// </summary>
  private bool m_bReloadActiveRelay;
  private string m_sUploadComment;
  private System.ComponentModel.IContainer components;
  private ProgressBar progressBar1;
  private Panel panel1;
  private BoundGrid grid1;
  private FlowLayout flowLayout1;
  private Label lblConflictsFound;
  private System.ComponentModel.BackgroundWorker Pass1Worker;
  private System.ComponentModel.BackgroundWorker Pass2Worker;

  #endregion Private Member Variables
  
  /// <summary>
  /// Multiple-file entry point. It needs at least one descriptor, because element 0 is read to
  /// decide the query dialog's mode.
  /// </summary>
  public BulkUploadStatusDialog(PSDispatcher oDispatcher, ProtectionWebServicesHelper oHelper, IFileDescriptor[] aoFileDescriptor) : this(oDispatcher, oHelper) {
    m_aoFileDescriptor = aoFileDescriptor;
    m_bIsUploadAllToSameDB = false;
    m_bIsFolderBasedUpload = false;
    m_bIsUploadToPrevDB = false;
    m_icFiles = aoFileDescriptor.Length;
    m_sUploadComment = string.Empty;
    RelayDescriptor relayDescriptor = (RelayDescriptor)MRUDescriptor.GetInnerFileDescriptor(m_aoFileDescriptor[0]);
    // With more than one file this is true. With one file it is true only if that file already
    // carries a web database id, e.g. Guid.Empty gives false.
    bool bNew = m_icFiles > 1 ? true : relayDescriptor.PsWebDatabaseID != Guid.Empty;
    m_oQueryDbDlg = new QueryUploadDbDialog(m_oHelper, m_icFiles > 1, bNew);
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="BulkUploadStatusDialog"/> class.
  /// </summary>
  /// <param name="oDispatcher">Object for calling services on the host program</param>
  /// <param name="oHelper">Protection web services helper</param>
  /// <param name="asFilepaths">Array of file paths</param>
  /// <param name="sRootFolder">Root folder</param>
  /// <param name="bUploadAllToSameDB">If true, upload all pkgs to a single DB</param>
  /// <param name="bUploadToPrevDB">If true, upload to the existing DB specified in the RelayDescriptor, otherwise upload to a new DB</param>
  /// <param name="sUploadComment">User-entered comment to apply to all uploaded files</param>
  public BulkUploadStatusDialog(PSDispatcher oDispatcher, ProtectionWebServicesHelper oHelper, string[] asFilepaths, string sRootFolder, bool bUploadAllToSameDB, bool bUploadToPrevDB, string sUploadComment) : this(oDispatcher, oHelper) {

    // Folder-based entry point. m_oQueryDbDlg stays null here, so TraverseFiles never prompts, and
    // the flags and comment given apply to every file.
    m_asFilepaths = asFilepaths;
    m_sRootFolder = sRootFolder;
    m_bIsUploadAllToSameDB = bUploadAllToSameDB;
    m_bIsFolderBasedUpload = true;
    m_bIsUploadToPrevDB = bUploadToPrevDB;
    m_icFiles = asFilepaths.Length;
    m_sUploadComment = sUploadComment;
  }

  /// <summary>
  /// Shared setup. InitializeGrid and InitializeLiterals touch grid1, so they must run after
  /// InitializeComponent has created it.
  /// </summary>
  private BulkUploadStatusDialog(PSDispatcher oDispatcher, ProtectionWebServicesHelper oHelper) {
    m_oHelper = oHelper;
    m_oDispatcher = oDispatcher;
    InitializeComponent();
    InitializeGrid();
    InitializeLiterals();
    this.StartPosition = FormStartPosition.CenterParent;

    grid1.CurrentCellShowingDropDown += grid1_CurrentCellShowingDropDown;
    btnStop.Click += btnStop_Click;
    btnResolve.Click += btnResolve_Click;
  }

  /// <summary>
  /// Starts pass 1 only once the form is visible. All buttons stay disabled until the first
  /// progress report enables Stop, and the bar's maximum is the file count even though skipped
  /// files never advance it.
  /// </summary>
  protected override void OnShown(EventArgs e) {
    base.OnShown(e);

    lblNofM.Text = string.Empty;
    this.Refresh();

    this.Cursor = Cursors.WaitCursor;
    btnResolve.Enabled = btnStop.Enabled = btnClose.Enabled = false;
    progressBar1.Maximum = m_icFiles;
    progressBar1.Value = 0;
    this.Pass1Worker.RunWorkerAsync();
  }

  /// <summary>
  /// Handle the form closed event by disposing the child dialogs and reopening the active relay if its package was released for the upload.
  /// </summary>
  /// <param name="e">Argument object</param>
  protected override void OnClosed(EventArgs e) {
    base.OnClosed(e);
    if (m_oQueryDbDlg != null) {
      m_oQueryDbDlg.Dispose();
    }
    if (m_oNotificationDialog != null) {
      m_oNotificationDialog.Dispose();
    }
    // The package was closed before its file was overwritten, so it is reopened from the same
    // descriptor with ReOpen.
    if (m_bReloadActiveRelay) {
      m_oDispatcher.OpenFile(m_oDispatcher.Relay.IOHelper.RelayDescriptor, EFileOpenType.ReOpen, false);
    }
  }

  /// <summary>
  /// Widens the resolution dropdown to 250 pixels, for data rows only.
  /// </summary>
  private void grid1_CurrentCellShowingDropDown(object sender, GridCurrentCellShowingDropDownEventArgs e) {
    GridCurrentCell cc = this.grid1.CurrentCell;
    if (cc.ColIndex == RESO && cc.RowIndex >= s_ixRow1stFile) {
      e.Size = new Size(250, e.Size.Height);
    }
  }

  /// <summary>
  /// Only requests cancellation. TraverseFiles checks the flag before each file, so an upload
  /// already in progress still finishes.
  /// </summary>
  private void btnStop_Click(object sender, System.EventArgs e) {
    btnStop.Enabled = false;
    this.Pass1Worker.CancelAsync();
  }

  /// <summary>
  /// Resolve disables itself first; BackgroundWorker.RunWorkerAsync throws if the worker is still
  /// busy.
  /// </summary>
  private void btnResolve_Click(object sender, EventArgs e) {
    this.btnResolve.Enabled = false;
    this.Cursor = Cursors.WaitCursor;
    this.Pass2Worker.RunWorkerAsync();
  }

  /// <summary>
  /// Grid callback. The DRIL button binding reports DRILLERR, and the handler shows that row's
  /// status text together with the exception message stored in the hidden column-0 tag. A changed
  /// Resolution re-evaluates the buttons. The message box is owned by the most recently opened
  /// form.
  /// </summary>
  public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue) {
    if (sDataMember == DRILLERR) {
      string sMessage = string.Format("{0}\n{1}\n", grid1[ixRow, STAT].Text, grid1[ixRow, 0].Tag as string);
      MessageBox.Show(Application.OpenForms[Application.OpenForms.Count - 1], sMessage, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      return;
    }
    if (sDataMember == "Resolution") {
      this.UpdateButtonsStates();
    }
  }

  //--------------------- Bkw Pass-1 ---------------------------

  private void Pass1Worker_DoWork(object sender, DoWorkEventArgs e) {
    // Runs on the worker thread.
    this.ProcessPass1();
  }

  /// <summary>
  /// A negative percentage marks a file about to be uploaded: a row is added, its index is stored
  /// in the shared state object, and the "n of m" label is updated with a 1-based file number. Any
  /// other value carries the upload result to UpdateGridRow and advances the bar.
  /// </summary>
  private void Pass1Worker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
    WorkerThreadUserState state = (WorkerThreadUserState)e.UserState;
    if (e.ProgressPercentage < 0) {
      ((WorkerThreadUserState)e.UserState).RowIndex = AddNewGridRow(state.RelayDescriptor);
      this.lblNofM.Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_NofM(1 + state.FileIndex, this.m_icFiles);
    } else {
      this.UpdateGridRow(state.RowIndex, state.RelayDescriptor, state.Response, true);
      this.progressBar1.Value++;
    }
    this.btnStop.Enabled = true;
  }

  /// <summary>
  /// The hide branch covers a failed login or a cancel at the first prompt. Otherwise any worker
  /// exception is logged and shown, and the buttons switch to Resolve or Close depending on whether
  /// conflicts were recorded.
  /// </summary>
  private void Pass1Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
    if (this.m_bHideThis) {
      this.Hide();
      return;
    }
    if (e.Error != null) {
      LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType).Error(e.Error);
      MessageBox.Show(this, e.Error.Message, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
    this.lblNofM.Visible = false;
    // The conflict count is the number of recorded rows.
    this.lblConflictsFound.Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_Nconflicts(m_cResolutionInfos.Count);
    this.lblConflictsFound.Visible = m_bNeedsResolution;
    this.lblConflictsFound.Visible = false;
    this.UpdateButtonsStates();
    this.btnStop.Visible = false;
    this.Cursor = Cursors.Default;
  }

  //--------------------- Bkw Pass-2 ---------------------------

  private void Pass2Worker_DoWork(object sender, DoWorkEventArgs e) {
    // Created anew for each pass-2 run, reused for every Shelve row, and disposed in OnClosed.
    m_oNotificationDialog = new SendConflictNotificationDialog(this.m_oHelper, this.m_oHelper.ConnectedUserName);
    this.ProcessPass2();
  }

  /// <summary>
  /// Pass-2 result: hides the resolution cells and writes the final status for the row.
  /// </summary>
  private void Pass2Worker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
    WorkerThreadUserState state = (WorkerThreadUserState)e.UserState;
    this.UpdateGridRow(state.RowIndex, state.RelayDescriptor, state.Response, false);
    this.btnClose.Focus();
  }

  /// <summary>
  /// ProcessPass2 empties the records, so this disables Resolve and enables Close.
  /// </summary>
  private void Pass2Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
    this.Cursor = Cursors.Default;
    this.UpdateButtonsStates();
  }

  /// <summary>
  /// Do the work
  /// </summary>
  private void ProcessPass1() {
    // Login is attempted only when no session is alive. If it fails, no file is touched and the
    // dialog is marked cancelled and hidden.
    if (!m_oHelper.IsSessionAlive && !m_oHelper.Login(this)) {
      this.DialogResult = DialogResult.Cancel;
      m_bHideThis = true;
      return;
    }
    this.TraverseFiles();
  }

  /// <summary>
  /// Acts on each recorded choice. OverwriteServer re-uploads to the pass-1 target database with
  /// the merge-and-new-version strategy, no folder and an empty comment, and writes the returned
  /// PSX to disk on success. OverwriteLocal writes the merged PSX already received in pass 1.
  /// Shelve shows the notification dialog for that relay. Every row is then reported so its cells
  /// can be finalised.
  /// </summary>
  private void ProcessPass2() {
    SavePsxResponse oUploadResp;
    WorkerThreadUserState state;
    foreach (ResolutionInfo info in this.m_cResolutionInfos.Values) {
      state = new WorkerThreadUserState();
      if (info != null) {
        switch (info.Resolution) {
          case EUploadConflictResolution.OverwriteServer:
            oUploadResp = m_oHelper.UploadPackage(info.Response.TargetDatabaseId, info.RelayDescriptor.FullPath, null, string.Empty, EConcurrencyStrategy.UploadAndMergeAndNewVersionOnConflicts);
            info.Response = oUploadResp;
            if (oUploadResp == null) {
              this.Invoke((MethodInvoker)delegate { this.grid1.SetCellValue(info.RowIndex, STAT, PSLib.LocalizedStrings.SR.PWebBulkUpload_Failed); });
            } else if (oUploadResp.Success) {
              this.UpdateLocalPsx(info.RelayDescriptor, oUploadResp.Psx);
            }
            break;
          case EUploadConflictResolution.OverwriteLocal:
            this.UpdateLocalPsx(info.RelayDescriptor, info.Response.Psx);
            break;
          case EUploadConflictResolution.Shelve:
            m_oNotificationDialog.RelayDescriptor = info.RelayDescriptor;
            ShowThreadedDialog(m_oNotificationDialog);
            break;
        }
      }
      state.RowIndex = info.RowIndex;
      state.Response = info.Response;
      state.RelayDescriptor = info.RelayDescriptor;
      this.Pass2Worker.ReportProgress(0, state);
    }
    // Emptying the records keeps the choices from being applied again and lets UpdateButtonsStates
    // enable Close.
    m_cResolutionInfos.Clear();
  }

  /// <summary>
  /// Traverses every file to upload.
  /// Uploads each package to the web concurrency service with merging.
  /// Files without conflicts get their local copy replaced by the merged result;
  /// files with conflicts are collected for resolution in pass 2.
  /// </summary>
  private void TraverseFiles() {
    RelayDescriptor oRD = null;
    for (int ixFile = 0; ixFile < m_icFiles; ixFile++) {

      // calculate relative path in one of two ways (dynamically)
      if (m_bIsFolderBasedUpload) {
        //folder-based bulk upload
        //>  assumes package descriptors, not OEPs
        oRD = PackagingHelper.GetRelayDescriptor(m_asFilepaths[ixFile]);
        // The package folder is taken relative to m_sRootFolder; a "." result, meaning the folder
        // is the root itself, becomes an empty path.
        m_sRelativePath = IOUtils.SubtractPath(Path.GetDirectoryName(oRD.FullPath), m_sRootFolder);
        if (m_sRelativePath == ".") {
          m_sRelativePath = string.Empty;
        }
      } else {
        //multiple file bulk upload
        oRD = (RelayDescriptor)MRUDescriptor.GetInnerFileDescriptor(m_aoFileDescriptor[ixFile]);
        m_sRelativePath = string.Empty;
      }
      string sPkgPath = oRD.FullPath;

      //prompt to save dirty file if it's schemed AND loaded
      if (!CheckNeedsSave(sPkgPath)) {
        // A declined save skips the file: it gets no row and no upload.
        continue;
      }

      //allow for cancelation
      if (this.Pass1Worker.CancellationPending) {
        // Cancellation is checked after the save prompt and before a row is added, so a cancelled
        // file leaves no row.
        break;
      }

      //update Pass-1 grid
      WorkerThreadUserState state = new WorkerThreadUserState();
      state.RelayDescriptor = oRD;
      state.FileIndex = ixFile;
      // The -1 asks the UI thread to add this file's row.
      this.Pass1Worker.ReportProgress(-1, state);
      int ixRow = state.RowIndex;

      //'comments' only applies to single file or no-prompt-per-upload cases
      bool bIsNewPackageToCreate = oRD.PsWebDatabaseID != Guid.Empty;
      // A descriptor holding a database id is sent to that database only when upload-to-previous
      // is on; otherwise Guid.Empty is passed. The prompt is skipped in that case, when all files
      // reuse one database, or when there is no query dialog (folder-based construction).
      bool bUploadToSpecificPkg = bIsNewPackageToCreate && m_bIsUploadToPrevDB;
      bool bSkipPrompt = bUploadToSpecificPkg || m_bIsUploadAllToSameDB || m_oQueryDbDlg == null;
      Guid targetDb = bUploadToSpecificPkg ? oRD.PsWebDatabaseID : Guid.Empty;
      if (!bSkipPrompt) {
        // A cancel at the first file hides the dialog; a cancel at a later file ends pass 1 and
        // leaves the earlier rows on show.
        if (ShowThreadedDialog(m_oQueryDbDlg) == DialogResult.Cancel) {
          m_bHideThis = (ixFile == 0); 
          return;
        }
        // These answers persist for the remaining files, so choosing to reuse the same database
        // suppresses all later prompts.
        m_bIsUploadAllToSameDB = m_oQueryDbDlg.IsReuseSameDB;
        m_bIsUploadToPrevDB = m_oQueryDbDlg.IsUploadToPrevDb;
        m_sUploadComment = m_oQueryDbDlg.Comments;
        if (bIsNewPackageToCreate && m_bIsUploadToPrevDB) {
          targetDb = oRD.PsWebDatabaseID;
        }
      }
      // Reusing one database flattens every file to the root folder.
      if (m_bIsUploadAllToSameDB) {
        // note:
        // we do not preserve folder structure (but that's current design)
        m_sRelativePath = string.Empty;
      }

      // The paths are compared with ordinal, case-sensitive string equality; a match releases the
      // active relay's package before its file is uploaded (the upload names a relay left with its
      // default name in the file) and replaced on disk, and reopens it when the dialog closes.
      if (m_oDispatcher.Relay.IOHelper.RelayDescriptor != null && sPkgPath == m_oDispatcher.Relay.IOHelper.RelayDescriptor.FullPath) {
        m_oDispatcher.Relay.IOHelper.ClosePackage();
        m_bReloadActiveRelay = true;
      }
      // merge the changes; provide the user an opportunity to version and overwrite
      SavePsxResponse oResponse = this.m_oHelper.UploadPackage(targetDb, sPkgPath, m_sRelativePath, m_sUploadComment, EConcurrencyStrategy.UploadAndMerge);
      // A null response also stops the remaining files, because the loop sees CancellationPending
      // on its next pass. The Failed text is set through Invoke since the grid belongs to the UI
      // thread.
      if (oResponse == null) {
        Pass1Worker.CancelAsync();
        this.Invoke((MethodInvoker)delegate { this.grid1.SetCellValue(state.RowIndex, STAT, PSLib.LocalizedStrings.SR.PWebBulkUpload_Failed); });
      }
      state.Response = oResponse;
      if (oResponse != null && !oResponse.Success) {
        LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType).InfoFormat(PSLib.LocalizedStrings.SR.ProtectionWeb_UploadPath(sPkgPath));
      }
      // Second report for this file; the handler reads the row from state.RowIndex, not from this
      // percentage.
      Pass1Worker.ReportProgress(ixRow, state);
      // A conflicting file keeps its local copy; its record is created on the UI thread when this
      // report reaches UpdateGridRow. A conflict-free merge replaces the local file at once.
      if (oResponse != null && oResponse.Success) {
        // This is logic for category 'Pass 2'
        if (this.HasConflicts(oResponse)) {
          m_bNeedsResolution = true;
          ILog oLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
          oLog.InfoFormat(PSLib.LocalizedStrings.SR.ProtectionWeb_UploadPath(sPkgPath));
          oLog.InfoFormat(PSLib.LocalizedStrings.SR.PWebBulkUpload_NeedsRes);
        } else {
          // category 'Conflict free': overwrite local file
          UpdateLocalPsx(oRD, oResponse.Psx);
        }
      }
    }
  }

  /// <summary>
  /// Returns true if the file may be uploaded: it is not the active file needing a save, or the user saved it; otherwise returns false
  /// </summary>
  /// <param name="sPkgPath">The filepath for the package</param>
  /// <returns>True if the file may be uploaded</returns>
  private bool CheckNeedsSave(string sPkgPath) {
    // When called off the main form's thread, the method re-runs itself there through Invoke and
    // returns that result. QueryTraveler returning false skips the file; otherwise the result is
    // whether the user confirmed and the relay was saved.
    if (m_oDispatcher.IsThisActiveFileAndNeedsSave(sPkgPath)) {
      if (m_oDispatcher.MainForm.InvokeRequired) {
        return (bool)m_oDispatcher.MainForm.Invoke(new CheckNeedsSaveDelegate(this.CheckNeedsSave), new object[] { sPkgPath });
      }
      if (!m_oDispatcher.QueryTraveler()) {
        return false;
      }
      return m_oDispatcher.ConfirmAndSaveOpenRelay(PSLib.LocalizedStrings.SR.SaveRelayWithFilenameToDiskBeforeUploadConfirmation(sPkgPath));
    }
    return true;
  }

  /// <summary>
  /// Add a new row to the grid for the given relay. Return the newly added row index.
  /// </summary>
  /// <param name="oRD">The relay descriptor for the file that was to be uploaded</param>
  /// <returns>Row index into which information was added</returns>
  private int AddNewGridRow(RelayDescriptor oRD) {

    // RowCount is incremented and the new count is used as the row index, so rows are appended in
    // upload order starting at 3. The display name is the nameplate name when present and not
    // blank, otherwise the file name without extension. The folder cell shows the directory, with
    // the full path as its tip, and STAT starts as "...". RESO takes the panel colour and no
    // borders until a conflict binds it.
    string sRelayName;
    int ixInsert;

    grid1.BeginUpdate();
    ixInsert = ++this.grid1.RowCount;

    RelayNameplateAdapter oAdptr = new RelayNameplateAdapter(oRD.Nameplate);
    sRelayName = oRD.Nameplate != null && !String.IsNullOrWhiteSpace(oAdptr.Name) ? oAdptr.Name : Path.GetFileNameWithoutExtension(oRD.FullPath);
    grid1.SetBaseStyle(EGridBaseStyle.ButtonPushNoTracking, GridRangeInfo.Cells(ixInsert, FOLD, ixInsert, STAT));
    grid1.SetCellValue(ixInsert, 1, sRelayName);
    grid1.SetCellValue(ixInsert, 2, Path.GetFileNameWithoutExtension(oRD.FullPath));
    grid1.SetCellValueAndTip(ixInsert, 3, Path.GetDirectoryName(oRD.FullPath), oRD.FullPath);
    grid1.SetTextTrimming(ixInsert, 3, System.Drawing.StringTrimming.EllipsisPath);
    grid1.SetCellValue(ixInsert, STAT, "...");
    grid1.SetCellBackColor(ixInsert, RESO, this.panel1.BackColor);
    grid1.ClearCellBorders(ixInsert, RESO);
    grid1.EndUpdate();
    return ixInsert;
  }

  /// <summary>
  /// Will show the form modal and return the result
  /// </summary>
  /// <param name="oDlg">The form to show</param>
  /// <returns>DialogResult</returns>
  private DialogResult ShowThreadedDialog(Form oDlg) {
    // Blocks the calling worker until the modal dialog closes; the dialog is shown on this form's
    // thread and owned by it.
    if (this.InvokeRequired) {
      return (DialogResult)this.Invoke(new ShowThreadedDialogDelegate(this.ShowThreadedDialog), new object[] { oDlg });
    }
    return oDlg.ShowDialog(this);
  }

  /// <summary>
  /// Update the grid row at the index specified with the values in the response.
  /// </summary>
  /// <param name='ixRow'>Row index into grid</param>
  /// <param name='oRD'>The relay descriptor for the uploaded file</param>
  /// <param name='oResponse'>The upload response</param>
  /// <param name='bIsFirstPass'>True for pass 1, false for pass 2</param>
  private void UpdateGridRow(int ixRow, RelayDescriptor oRD, SavePsxResponse oResponse, bool bIsFirstPass) {
    // In pass 1 a conflicting response gets a record defaulting to Skip and an enum dropdown in
    // RESO, with Undefined removed. Pass 2 clears the DRIL-to-RESO bindings and hides those cells.
    // A null response stops after that, leaving whatever status text the row already has.
    bool bHasConflicts = HasConflicts(oResponse);
    if (bIsFirstPass) {
      if (bHasConflicts) {
        ResolutionInfo oInfo = new ResolutionInfo() { Resolution = EUploadConflictResolution.Skip, RelayDescriptor = oRD, RowIndex = ixRow, Response = oResponse };
        m_cResolutionInfos.Add(ixRow, oInfo);
        this.grid1[ixRow, RESO].Borders.All = grid1[ixRow, RELY].Borders.Right;
        grid1.SetEnumBinding(ixRow, RESO, this, null, oInfo, "Resolution", PS.Localizer, typeof(EUploadConflictResolution), string.Empty, new object[] { EUploadConflictResolution.Undefined });
        grid1.SetTextTrimming(ixRow, RESO, System.Drawing.StringTrimming.EllipsisWord);
      }
    } else {
      GridRangeInfo rangeInfo = GridRangeInfo.Cells(ixRow, DRIL, ixRow, RESO);
      grid1.ClearBindings(rangeInfo);
      grid1.SetBaseStyle(EGridBaseStyle.Invisible, rangeInfo);
      grid1.SetCellBackColor(this.panel1.BackColor, rangeInfo);
      grid1.ClearCellBorders(rangeInfo);
      this.grid1[ixRow, RESO].ResetCellType();
    }
    if (oResponse == null) {
      return;
    }
    // A failed upload logs its error number and message, binds a drill button in DRIL, and stores
    // the exception text in the column-0 tag for CellChanged to show.
    if (!oResponse.Success) {
      //error; create and save drill message button
      LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType).Debug((EProtectionWebError)oResponse.ErrorNumber.Value + "\n" + oResponse.ExceptionMessage);
      grid1.SetButtonBinding(ixRow, DRIL, this, null, ECustomCellModel.DlgMore, DRILLERR);
      this.grid1[ixRow, 0].Tag = oResponse.ExceptionMessage;
    }
    string sErrorInfo = oResponse.Success ? string.Empty : PS.Localizer.EnumString(typeof(EProtectionWebError), (EProtectionWebError)oResponse.ErrorNumber.Value);
    // Status choice, e.g. a successful pass-1 response with conflicts shows NeedsRes; the same
    // response in pass 2 shows OK; any failure shows Error with the localized error name.
    string sMessage = oResponse.Success ?
                          bHasConflicts && bIsFirstPass ?
                              PSLib.LocalizedStrings.SR.PWebBulkUpload_NeedsRes :
                              PSLib.LocalizedStrings.SR.PWebBulkUpload_OK
                          : PSLib.LocalizedStrings.SR.PWebBulkUpload_Error(sErrorInfo);
    this.grid1.SetCellValue(ixRow, RUNS, oResponse.NewResultsCount);
    this.grid1.SetCellValueAndTip(ixRow, STAT, sMessage, sMessage);
    this.grid1.SetTextTrimming(ixRow, STAT, System.Drawing.StringTrimming.EllipsisCharacter);
    this.Refresh();
  }

  /// <summary>
  /// Turn the button states on and off
  /// </summary>
  private void UpdateButtonsStates() {
    // Resolve is enabled exactly when records exist and Close is its opposite, so the dialog
    // cannot be closed by button while conflicts are pending.
    this.btnResolve.Enabled = m_cResolutionInfos.Count > 0;
    this.btnClose.Enabled = !btnResolve.Enabled;
  }

  /// <summary>
  /// Returns true if conflicts were found in the given response. Returns false otherwise.
  /// </summary>
  /// <param name='oResponse'>The upload response</param>
  /// <returns>True if the device has any conflict</returns>
  private bool HasConflicts(SavePsxResponse oResponse) {
    // A null or failed response never counts as conflicting; a successful one counts only if
    // ConflictInfo is non-null and non-empty.
    return oResponse != null && oResponse.Success && oResponse.UploadInfo.ConflictInfo != null && oResponse.UploadInfo.ConflictInfo.Length != 0;
  }

  /// <summary>
  /// Write the new PSX file to the local disk to resolve the concurrency problem.
  /// </summary>
  /// <param name="oRD">The relay descriptor of the local file</param>
  /// <param name="abPsx">The PSX content to write</param>
  private void UpdateLocalPsx(RelayDescriptor oRD, byte[] abPsx) {
    // Replaces the whole file. Any IO exception leaves the worker's DoWork; for pass 1 it reaches
    // RunWorkerCompleted as e.Error and is shown to the user.
    File.WriteAllBytes(oRD.FullPath, abPsx);
  }

  /// <summary>
  /// Hides row and column 0 and freezes rows 1 and 2 (banner and headers). Setting RowCount to 2
  /// removes the designer's twelve rows, so AddNewGridRow appends after the headers.
  /// </summary>
  private void InitializeGrid() {
    grid1.BeginUpdate();
    grid1.HideCols[0] = grid1.HideRows[0] = true;
    grid1.ColWidths[DRIL] = Preferences.StylePreferences.GridButtonCellWidth;
    grid1.Rows.FrozenCount = 2;
    grid1.MaxRows = 12;
    grid1.RowCount = 2;
    grid1.EndUpdate();
  }

  /// <summary>
  /// Replaces the designer's placeholder texts with localized strings: row 1 holds the banner and
  /// row 2 the column headers.
  /// </summary>
  private void InitializeLiterals() {
    this.Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_Title;
    this.btnClose.Text = CysaRo.LocalizedStrings.SR.BtnClose;
    this.btnStop.Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_Stop;
    this.btnResolve.Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_BtnResolve;
    grid1[1, 1].Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_GridTitle;
    grid1[2, RELY].Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_Device;
    grid1[2, FILN].Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_File;
    grid1[2, FOLD].Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_Folder;
    grid1[2, RUNS].Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_Runs;
    grid1[2, STAT].Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_Status;
    grid1[2, RESO].Text = PSLib.LocalizedStrings.SR.PWebBulkUpload_Resolution;
  }

  #region Windows Form Designer generated code

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing) {
    // The container owns the tooltip, the buttons and the flow layout.
    if (disposing && components != null) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #endregion

  #region Component Designer generated code

  /// <summary>
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.lblNofM = new System.Windows.Forms.Label();
      this.btnResolve = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.btnClose = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.btnStop = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.panel1 = new System.Windows.Forms.Panel();
      this.grid1 = new Obsaro.UI.Grid.BoundGrid();
      this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
      this.lblConflictsFound = new System.Windows.Forms.Label();
      this.Pass1Worker = new System.ComponentModel.BackgroundWorker();
      this.Pass2Worker = new System.ComponentModel.BackgroundWorker();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
      this.SuspendLayout();
      // 
      // lblNofM
      // 
      this.lblNofM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblNofM.AutoSize = true;
      this.lblNofM.Font = new System.Drawing.Font("Arial", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblNofM.ForeColor = System.Drawing.Color.DarkBlue;
      this.lblNofM.Location = new System.Drawing.Point(120, 476);
      this.lblNofM.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblNofM.Name = "lblNofM";
      this.lblNofM.Size = new System.Drawing.Size(144, 16);
      this.lblNofM.TabIndex = 9;
      this.lblNofM.Text = "$Uploading file n of m";
      // 
      // btnResolve
      // 
      this.btnResolve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnResolve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.btnResolve.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnResolve.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnResolve.Location = new System.Drawing.Point(670, 456);
      this.btnResolve.Name = "btnResolve";
      this.btnResolve.Size = new System.Drawing.Size(110, 33);
      this.btnResolve.TabIndex = 11;
      this.btnResolve.Text = "$Resolve";
      this.btnResolve.UseVisualStyleBackColor = false;
      // 
      // btnClose
      // 
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnClose.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnClose.Location = new System.Drawing.Point(528, 456);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(110, 33);
      this.btnClose.TabIndex = 12;
      this.btnClose.Text = "$Close";
      this.btnClose.UseVisualStyleBackColor = false;
      // 
      // btnStop
      // 
      this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.btnStop.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnStop.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnStop.Location = new System.Drawing.Point(812, 456);
      this.btnStop.Name = "btnStop";
      this.btnStop.Size = new System.Drawing.Size(137, 33);
      this.btnStop.TabIndex = 13;
      this.btnStop.Text = "$Stop Upload";
      this.btnStop.UseVisualStyleBackColor = false;
      // 
      // progressBar1
      // 
      this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.progressBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.progressBar1.Location = new System.Drawing.Point(12, 474);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(97, 15);
      this.progressBar1.TabIndex = 41;
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.grid1);
      this.panel1.Location = new System.Drawing.Point(18, 61);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(948, 370);
      this.panel1.TabIndex = 42;
      // 
      // grid1
      // 
      this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
      this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PostCellClicked;
      this.grid1.ColCount = 7;
      this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 16),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 110),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 234),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 209),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 72),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 29),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 135)});
      this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 6)});
      this.grid1.DefaultColWidth = 100;
      this.grid1.DefaultRowHeight = 23;
      this.grid1.ForceGridToExactSize = false;
      this.grid1.ForceVerticalFitToParent = false;
      this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.grid1.HighlightFrozenLine = false;
      this.grid1.HMargin = 10;
      this.grid1.HorizontalThumbTrack = true;
      this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grid1.HScrollPixel = true;
      this.grid1.Location = new System.Drawing.Point(15, 25);
      this.grid1.MaxRows = -1;
      this.grid1.Name = "grid1";
      this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
      this.grid1.Properties.MarkColHeader = false;
      this.grid1.Properties.MarkRowHeader = false;
      gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
      gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
      gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle2.StyleInfo.Text = "$Upload Status";
      gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
      gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle3.StyleInfo.Text = "$Device Name";
      gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle4.StyleInfo.Text = "$Filename";
      gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
      gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle5.StyleInfo.Text = "$File Folder";
      gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
      gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle6.StyleInfo.Text = "$Test Runs Added";
      gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
      gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle7.StyleInfo.Text = "$Status";
      gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
      gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle8.StyleInfo.Text = "$Resolution";
      this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8});
      this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
      this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.grid1.RowCount = 12;
      this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 40)});
      this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValues;
      this.grid1.Size = new System.Drawing.Size(915, 340);
      this.grid1.SizingParent = this;
      this.grid1.SmartSizeBox = false;
      this.grid1.TabIndex = 11;
      this.grid1.ThemesEnabled = true;
      this.grid1.UseNewLayoutApproach = false;
      this.grid1.UseRightToLeftCompatibleTextBox = true;
      this.grid1.VerticalThumbTrack = true;
      this.grid1.VMargin = 10;
      this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grid1.VScrollPixel = true;
      this.grid1.WatermarkString = null;
      this.grid1.WrapByColumns = false;
      // 
      // flowLayout1
      // 
      this.flowLayout1.ContainerControl = this.panel1;
      this.flowLayout1.TopMargin = 25;
      // 
      // lblConflictsFound
      // 
      this.lblConflictsFound.BackColor = System.Drawing.Color.Ivory;
      this.lblConflictsFound.Font = new System.Drawing.Font("Tahoma", 15.68317F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblConflictsFound.ForeColor = System.Drawing.Color.DarkBlue;
      this.lblConflictsFound.Location = new System.Drawing.Point(179, 6);
      this.lblConflictsFound.Name = "lblConflictsFound";
      this.lblConflictsFound.Size = new System.Drawing.Size(626, 49);
      this.lblConflictsFound.TabIndex = 43;
      this.lblConflictsFound.Text = "$n conflicts detected; choose resolution for each";
      this.lblConflictsFound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblConflictsFound.Visible = false;
      // 
      // Pass1Worker
      // 
      this.Pass1Worker.WorkerReportsProgress = true;
      this.Pass1Worker.WorkerSupportsCancellation = true;
      this.Pass1Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Pass1Worker_DoWork);
      this.Pass1Worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Pass1Worker_ProgressChanged);
      this.Pass1Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Pass1Worker_RunWorkerCompleted);
      // 
      // Pass2Worker
      // 
      this.Pass2Worker.WorkerReportsProgress = true;
      this.Pass2Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Pass2Worker_DoWork);
      this.Pass2Worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Pass2Worker_ProgressChanged);
      this.Pass2Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Pass2Worker_RunWorkerCompleted);
      // 
      // BulkUploadStatusDialog
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.AliceBlue;
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(984, 501);
      this.Controls.Add(this.lblConflictsFound);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.progressBar1);
      this.Controls.Add(this.btnStop);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnResolve);
      this.Controls.Add(this.lblNofM);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.Margin = new System.Windows.Forms.Padding(4);
      this.Name = "BulkUploadStatusDialog";
      this.ShowInTaskbar = false;
      this.Text = "$EVROVIAWeb Upload Results";
      this.TopMost = true;
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

  }
  #endregion
}
}
