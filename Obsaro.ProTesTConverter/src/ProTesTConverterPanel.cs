/*
 * Converts legacy test databases and a characteristic database into output files, running each
 * conversion on its own background worker so the form stays responsive. A database run follows one
 * path: the click handler checks the sources and saves preferences, ExecuteDbConversion locks the
 * inputs and starts the worker, and the worker's progress codes update the status labels. When the
 * worker finishes, PostDbConversionTasks reports the result and unlocks the controls. The field
 * _oPtDataConverter is shared by the driver probe run at load, the advanced-mapping dialog and the
 * worker, so it is rebuilt or reused depending on the advanced check box. Counters are reset
 * before each database run and grow from the worker's progress reports. ShowHideControls switches
 * the inputs between the idle and busy states.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Obsaro.Converter.Library;
using Obsaro.Util;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using Obsaro.ProTesT.Common;
using Obsaro.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;

namespace Obsaro.ProTesTConverter
{
    /// <summary>
    /// TestProtest Database Converter Panel.
    /// </summary>
    public class ProTesTConverterPanel : ConverterPanel
    {
        #region PrivateData

        /// <summary>
        /// Set as the converter's source file only while probing drivers, so the connection test
        /// never opens a real database.
        /// </summary>
        private const string FAKE_FILE = "Mxyzptlk.ddb";	// a file which doesn't exist
        /// <summary>
        /// Starts with the same mode as the radio button checked in the designer. Each radio click
        /// replaces it, and it is read only when a converter is built, by the probe or by
        /// InitDataConverter.
        /// </summary>
        private ETestOrWorksheetType _enumTestOrWorksheetType = ETestOrWorksheetType.WorksheetInTest;

        /// <summary>
        /// Running totals for the status line. They grow only through RelayIncrementer progress
        /// reports. btnConvertDB_Click resets all five before a run, and InitConversion resets
        /// three of them again.
        /// </summary>
        private int _dbCount = 0;
        private int _relayCount = 0;
        private int _tpCount = 0;
        private int _testCount = 0;
        private int _skipDbCount = 0;

        /// <summary>
        /// Set by InitConversion from the erase check box, then copied into the database converter
        /// as bEraseFolder.
        /// </summary>
        private bool _bEraseTargetFolder;

        /// <summary>
        /// Holds a PtDataConverter. TestConversionRequirements creates it at load as a probe, and a
        /// conversion replaces it before running. The worker thread reads it during a run, so it is
        /// not replaced while thrDbConversion is busy.
        /// </summary>
        private DataConverter _oPtDataConverter;

        /// <summary>
        /// Null until the first characteristic run. ExecuteCharConversion creates a new one for
        /// each run, which is why DoWork and PostCharConversionTasks check it for null.
        /// </summary>
        private PtCharacteristicConverter _oCharConverter;


        /// <summary>
        /// True only while InitDataConverter is building the deepest-location list in advanced
        /// mode.
        /// </summary>
        private bool _IsAdvConvStatus;

        /// <summary>
        /// Set on the UI thread by the cancel methods and cleared at the start of each worker run.
        /// The post-conversion methods read these flags to tell a user cancel apart from other
        /// outcomes.
        /// </summary>
        private bool m_bIsDbConvCancelled;
        private bool m_bIsCharConvCancelled;

        /// <summary>
        /// Selects BELRAVELConvertData instead of ConvertData in the worker, and keeps the error
        /// log when Close is pressed.
        /// </summary>
        private bool m_bIsBELRAVELDbConverter { get; set; }

        /// <summary>
        /// Preferences receive this value, while InitDataConverter reads txtDestFolder.Text for the
        /// converter itself.
        /// </summary>
        private string ValidDestinationFolder { get; set; }

        #endregion // PrivateData

        public override string HelpContext => "274";

        #region Construction/Initialization

        /// <summary>
        /// The designer already wires the workers, the frequency spinner and the combo box. The
        /// button, radio and timer handlers are wired only in this constructor, so wiring them in
        /// the designer as well would run each of them twice.
        /// </summary>
        public ProTesTConverterPanel(SessionF6Preferences oPreferences, bool bIsBulkDbConverter, bool bIsBELRAVEL)
            : base(oPreferences)
        {
            // Must run first: every later line reads or changes controls that this call creates.
            InitializeComponent();

            // Replaces the designer texts, which start with "$", with localized strings.
            InitializeLiterals();

            // Clears the designer's placeholder texts from the status labels.
            lblProgressDetail.Text = rtxtProgress.Text =
            lblProgressPath.Text = lblProgressDb.Text = string.Empty;

            btnViewError.Click += btnViewError_Click;
            btnClose.Click += btnClose_Click;
            btnCancel.Click += btnCancel_Click;
            btnSelectSrc.Click += btnSelectSrc_Click;
            btnBrowseDestFolder.Click += btnBrowseDestFolder_Click;
            btnBrowseCharDb.Click += btnBrowseSrcCharDbPath_Click;
            btnBrowseCharXmlPath.Click += btnBrowseDestCharXmlPath_Click;
            rbApplyToTest.Click += rbApplyToTest_Click;
            rbTestOnly.Click += rbTestOnly_Click;
            rbWsIfExists.Click += rbWsIfExists_Click;
            btnConvertChar.Click += btnConvertChar_Click;
            btnConvertDB.Click += btnConvertDB_Click;
            statusTimer.Tick += statusTimer_Tick;

            // This mode needs both flags. The bulk flag alone leaves the normal conversion path
            // and the session preferences unchanged.
            m_bIsBELRAVELDbConverter = bIsBulkDbConverter & bIsBELRAVEL;
            // Set from the BELRAVEL flag alone, whether or not the bulk flag is also on.
            ConverterBase.IsBELRAVEL = bIsBELRAVEL;
            if (m_bIsBELRAVELDbConverter)
            {
                // This mode overwrites the session's phase rotation and naming before any
                // conversion. InitDataConverter later copies this rotation into each converter.
                m_oSessionPreferences.PhaseRotation = ERotation.Unknown;
                m_oSessionPreferences.PhaseNaming = EPhaseNaming.Combined;
            }

            // These two buttons are never shown, so their conversions cannot be started from this
            // panel.
            btnTextFile.Visible = btnConvertTemp.Visible = false;

            m_eLegacyDb = ELegacyDb.ProtestDb;

            InitializeFileSelection();

            // The empty argument selects the saved preference folder. OnLoad copies the result
            // into the text box through SetDestinationFolder.
            InitializeDestinationFolder("");

            // An empty control array and a blank hint text leave this panel with no hover hints.
            HintControls = new Control[0];
            HintText = "  ";
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Only sets ValidDestinationFolder. SetDestinationFolder copies it into txtDestFolder.
        /// </summary>
        private void InitializeDestinationFolder(string newFolder)
        {
            // An empty argument means "use the saved preference". A saved or given folder that no
            // longer exists falls back to the default output folder, so the text box never starts
            // on a missing path.
            ValidDestinationFolder = newFolder == "" ? m_oSessionPreferences.ConverterRelayOutFolder : newFolder;
            if (!Directory.Exists(ValidDestinationFolder))
            {
                ValidDestinationFolder = SessionF6Preferences.Default_ConverterRelayOutFolder;
            }
        }

        private void SetDestinationFolder()
        {
            txtDestFolder.Text = ValidDestinationFolder;
        }

        #endregion // Construction/Initialization

        #region Event Handlers

        /// <summary>
        /// Repositions converter controls on the form when form is first loaded.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Raises the Load event before this panel does its own setup.
            base.OnLoad(e);

            // Puts the inputs in the idle state before any run. View Errors is hidden on the next
            // line because no run has produced errors yet.
            ShowHideControls(true);
            btnViewError.Visible = false;

            InitializeBaseFrequencyComboBox(cbBaseFrequency, spinCustomFreq);
            InitializeFrequencyDefault(cbBaseFrequency, spinCustomFreq);

            // The box is read-only, and SetDbFileText fills it after the user chooses a source.
            txtDbFile.Text = string.Empty;
            // The saved characteristic path may be a file or a folder. If it is neither, the
            // default database path is shown instead.
            txtCharSrcDbPath.Text = File.Exists(m_oSessionPreferences.ConverterCharDBPath) || Directory.Exists(m_oSessionPreferences.ConverterCharDBPath)
								  ? m_oSessionPreferences.ConverterCharDBPath
								  : SessionF6Preferences.Default_ConverterDBPath;
            SetDestinationFolder();

            // The status panel covers the lower half of the database group. Sending it to the back
            // hides it until InitConversion brings it to the front.
            pnlStatus.Top = grpDb.Top + grpDb.Height / 2;
            // OnLoad takes grpDb's width and left edge here. DoLayout later centres the panel
            // using that same width.
            pnlStatus.Left = grpDb.Left;
            pnlStatus.Width = grpDb.Width;
            pnlStatus.SendToBack();

            // The advanced-mapping panel sits exactly on the status panel. Only the one brought to
            // the front is visible.
            pnlAdvMappingStatus.Top = pnlStatus.Top;
            pnlAdvMappingStatus.Left = pnlStatus.Left;
            pnlAdvMappingStatus.Width = pnlStatus.Width;
            pnlAdvMappingStatus.SendToBack();

            // Runs after the controls are set up, because it may disable the convert buttons and
            // show the missing-engine label.
            TestConversionRequirements();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Runs on every layout pass, so resizing the panel centres the blocks again.
            DoLayout();
        }

        /// <summary>
        /// An ImageIndex of -1 makes the shared hint label show no image while this panel is
        /// active.
        /// </summary>
        public override void OnActivated()
        {
            ((OuterTabPanelBase)Dispatcher.MainForm.OuterTabPanel).HintPanel.HintLabel.ImageIndex = -1;
        }

        #endregion // Event Handlers

        #region Action Methods

        #region Database Conversion

        /// <summary>
        /// Steps, in order: check the sources, save preferences, check the first file, run the
        /// optional advanced dialog, update the base frequency, reset the counters and start the
        /// worker. Any early return leaves the UI unlocked, because InitConversion has not run yet.
        /// </summary>
        private void btnConvertDB_Click(object sender, EventArgs e)
        {
            VerifySources();

            // Nothing is selected, so there is nothing to convert. Preferences are not saved in
            // this case.
            if (m_FileList.Count < 1)
                return;

            // The first selected entry names the conversion. The converter receives the whole list
            // through DbConversionFileList.
            string sSrcDbFilePath = m_FileList[0].FileName;
            // Preferences are saved before CheckFile and before the advanced dialog, so they are
            // stored even when the check fails or the dialog is cancelled.
            SaveFileInPreference(sSrcDbFilePath);
            SaveDestFolderInPreference(ValidDestinationFolder);

            // Only the first selected entry is checked here. If the check fails, the click ends
            // without starting anything.
            if (!CheckFile(sSrcDbFilePath, ECheck.Db))
                return;

            // In advanced mode the converter is built here, before the dialog, because the dialog
            // needs its deepest location path as a sample. Cancelling the dialog aborts the whole
            // conversion.
            if (chkAdvanced.Checked)
            {
                InitDataConverter(sSrcDbFilePath);
                using (AdvancedNameplateConversionDialog dialog = new AdvancedNameplateConversionDialog(m_oSessionPreferences, true))
                {
                    // The dialog is shown using the deepest location path that InitDataConverter
                    // collected on the previous line.
                    dialog.SampleLocationPath = _oPtDataConverter.DeepestLocationPath;
                    if (dialog.ShowDialog(TopLevelControl) == DialogResult.OK)
                    {
                        // Replaces the options that InitDataConverter copied from the base class
                        // with the options chosen in the dialog.
                        _oPtDataConverter.AdvancedNamePlateConversionOptions = dialog.AdvancedNameplateConversionOptions;
                    }
                    else
                        return;
                }
            }

            // Update base frequency, if necessary
            txtDbFile.Focus();
            string sBaseFreq = cbBaseFrequency.Text;
            // An empty combo text keeps the previous _baseFrequency.
            if (sBaseFreq.Length > 0)
            {
                // The spinner's decimal value is converted to double before it is passed along.
                _baseFrequency = GetBaseFrequency(sBaseFreq, (double)spinCustomFreq.Value);
            }

            try
            {
                // The flag is restored in the finally block when the worker did not start, even if
                // the start throws, and otherwise when the worker completes.
                ResultInfoValue.SuppressEvaluationOfUnratedResult = true;
                // _dbCount and _skipDbCount are reset only here. InitConversion resets the other
                // three again.
                _dbCount = 0;
                _skipDbCount = 0;
                _relayCount = 0;
                _tpCount = 0;
                _testCount = 0;
                lblProgressDb.Text = rtxtProgress.Text = lblProgressPath.Text =
                    lblProgressDetail.Text = string.Empty;
                // Returns as soon as the worker has started. The conversion itself continues on
                // the worker, so the finally block below normally sees IsBusy as true.
                ExecuteDbConversion(sSrcDbFilePath);
            }
            catch (Exception ex)
            {
                // ToString includes the exception type and stack trace in the message box.
                MessageBox.Show(LocalizedStrings.SR.Protest_ConversionFailed(ex.ToString()));
            }
            finally
            {
                if (!thrDbConversion.IsBusy)
                    ResultInfoValue.SuppressEvaluationOfUnratedResult = false;
            }
        }

        #endregion // Database Conversion

        /// <summary>
        /// Unlike the database click, this handler saves no preferences and does not check the
        /// selection list. It validates only the two path boxes.
        /// </summary>
        private void btnConvertChar_Click(object sender, EventArgs e)
        {
            // Both the source database and the output path must pass their checks. Otherwise
            // nothing starts.
            if ((!CheckFile(txtCharSrcDbPath.Text, ECheck.CharDb)) ||
                (!CheckFile(txtCharDestXmlPath.Text, ECheck.CharOut)))
            {
                return;
            }

            txtCharSrcDbPath.Focus();

            // Update base frequency, if necessary
            string sBaseFreq = cbBaseFrequency.Text;
            if (sBaseFreq.Length > 0)
            {
                _baseFrequency = GetBaseFrequency(sBaseFreq, (double)spinCustomFreq.Value);
            }

            try
            {
                // Returns once the worker has started, so this catch sees only exceptions thrown
                // during setup and start-up.
                ExecuteCharConversion();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The error log is deleted when the status panel closes, except in the BELRAVEL bulk
            // mode, where it is kept.
            if ((!string.IsNullOrEmpty(_logFilename))&&(!m_bIsBELRAVELDbConverter))
                FileHelper.DeleteFile(_logFilename);
            // Hides the status panel behind the group boxes again, the same way OnLoad does.
            pnlStatus.SendToBack();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Both workers are checked separately, so whichever one is running is cancelled.
            if (thrCharConversion.IsBusy)
                CancelCharConversion();
            if (thrDbConversion.IsBusy)
                CancelDbConversion();
        }

        /// <summary>
        /// The menu is built on the first click and reused after that.
        /// </summary>
        private void btnSelectSrc_Click(object sender, EventArgs e)
        {
            if (m_oMultipselectMenu == null)
                BuildMultiselectMenu();

            // Opens the menu 10 pixels below the button's top-left corner.
            m_oMultipselectMenu.Show(btnSelectSrc, new Point(0, 10));
        }

        private void btnBrowseSrcCharDbPath_Click(object sender, EventArgs e)
        {
            txtCharSrcDbPath.Text = BrowseCharacteristicsSrcDatabasePath();
        }

        private void btnBrowseDestCharXmlPath_Click(object sender, EventArgs e)
        {
            txtCharDestXmlPath.Text = BrowseCharacteristicDestXmlPath();
        }

        private void btnBrowseDestFolder_Click(object sender, EventArgs e)
        {
            // The folder dialog starts in the current valid folder.
            string sFolder = SelectFolder(ValidDestinationFolder);
            // An empty result leaves both the text box and ValidDestinationFolder unchanged.
            if (sFolder == "")
                return;
            txtDestFolder.Text = sFolder;
            ValidDestinationFolder = sFolder;
        }

        /// <summary>
        /// Wired in the designer, not in the constructor.
        /// </summary>
        private void cbBaseFrequency_SelectionChangeCommitted(object sender, EventArgs e)
        {
            EnableDisableCustomFrequency(cbBaseFrequency, spinCustomFreq);
        }

        private void btnViewError_Click(object sender, EventArgs e)
        {
            try
            {
                // btnViewError is made visible only after WriteErrorsToFile has run in
                // PostDbConversionTasks.
                ViewMessagesForm oErrorForm = new ViewMessagesForm(_logFilename);
                oErrorForm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// These three handlers only store the mode. A converter that already exists keeps the mode
        /// it was built with.
        /// </summary>
        private void rbWsIfExists_Click(object sender, EventArgs e)
        {
            _enumTestOrWorksheetType = ETestOrWorksheetType.WorksheetInTest;
        }

        private void rbTestOnly_Click(object sender, EventArgs e)
        {
            _enumTestOrWorksheetType = ETestOrWorksheetType.Test;
        }

        private void rbApplyToTest_Click(object sender, EventArgs e)
        {
            _enumTestOrWorksheetType = ETestOrWorksheetType.TestInWs;
        }

        #endregion // #region Action Methods

        #region Worker Characteristic Handlers

        /// <summary>
        /// Runs on the worker thread. The cancel flag is cleared here, at the start of each run, so
        /// a previous cancel cannot mark this run as cancelled.
        /// </summary>
        private void thrCharConversion_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs only after ExecuteCharConversion has assigned a new converter, so null
            // is not expected here.
            if (_oCharConverter != null)
            {
                m_bIsCharConvCancelled = false;
                // The converter reports progress through the worker and signals cancellation
                // through e.
                _oCharConverter.ConvertCharacteristic(sender as BackgroundWorker, e);
            }
        }

        /// <summary>
        /// Runs on the UI thread, so it can update the controls directly.
        /// </summary>
        private void thrCharConversion_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Characteristic progress uses only the OverallRelay code. Any other code is ignored.
            if (e.ProgressPercentage == (int)EConvertProgress.OverallRelay)	// Characteristic message
            {
                if (e.UserState != null)
                {
                    // The message is built from the current index, the total count and the item
                    // name.
                    ConversionProgress State = e.UserState as ConversionProgress;
                    string sMsg = LocalizedStrings.SR.MsgCharacteristicProgress(State.CurrentIndex, State.TotalCount, State.Name);
                    rtxtProgress.Text = sMsg;
                    rtxtProgress.Refresh();
                }
            }
        }

        /// <summary>
        /// e.Cancelled is true when the converter set Cancel on its DoWorkEventArgs. Close replaces
        /// Cancel once the run has ended.
        /// </summary>
        private void thrCharConversion_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            PostCharConversionTasks(e.Cancelled);
            btnClose.Visible = true;
            btnCancel.Visible = false;
        }

        #endregion // #region Worker Characteristic Handlers

        #region Worker Database Handlers

        /// <summary>
        /// Runs on the worker thread. The BELRAVEL bulk mode uses its own conversion entry point on
        /// the same converter.
        /// </summary>
        private void thrDBConversion_DoWork(object sender, DoWorkEventArgs e)
        {
            // Without a converter, DoWork returns at once, and the completion handler still runs.
            if (_oPtDataConverter != null)
            {
                // Cleared on the worker thread before the conversion starts, so a cancel flag left
                // by the previous run does not carry over.
                m_bIsDbConvCancelled = false;
                if (!m_bIsBELRAVELDbConverter)
                {
                    _oPtDataConverter.ConvertData(sender as BackgroundWorker, e);
                }
                else
                {
                    _oPtDataConverter.BELRAVELConvertData(sender as BackgroundWorker, e);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. The progress percentage carries an EProgress code, not a
        /// percentage, and it selects what UserState holds.
        /// </summary>
        private void thrDBConversion_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == (int)EConvertProgress.Message)	// General Message
            {
                if (e.UserState != null)
                {
                    ConversionProgress State = e.UserState as ConversionProgress;
                    rtxtProgress.Text = State.StatusString;
                    rtxtProgress.Refresh();
                }
            }
            else if (e.ProgressPercentage == (int)EConvertProgress.DbFileCount)	// Beginning of set of Db conversions
            {
                // The cast comes before the null check. A null UserState simply gives null here,
                // and the branch is then skipped.
                ConversionProgress State = e.UserState as ConversionProgress;
                if (e.UserState != null)
                {
                    // A new set of databases clears the message and path lines. The detail line
                    // keeps its counts and is only repainted.
                    rtxtProgress.Text = lblProgressPath.Text = string.Empty;
                    lblProgressDb.Text = State.StatusString;
                    lblProgressDb.Refresh();
                    rtxtProgress.Refresh();
                    lblProgressDetail.Refresh();
                    lblProgressPath.Refresh();
                }
            }
            // This is a separate if, not an else-if, so the codes above fall through to this chain
            // and are not matched again.
            if (e.ProgressPercentage == (int)EConvertProgress.OverallRelay)	// Currently processed ProTesT DB file
            {
                if (e.UserState != null)
                {
                    ConversionProgress State = e.UserState as ConversionProgress;
                    rtxtProgress.Text = LocalizedStrings.SR.MsgRelayProgress(State.CurrentIndex, State.TotalCount, State.Name);
                    rtxtProgress.Refresh();
                }
            }
            else if (e.ProgressPercentage == (int)EConvertProgress.RelayIncrementer)	// Currently processed Relay
            {
                if (e.UserState != null)
                {
                    // Example: the counters start at 0, and a report of DbCount 0 and RelayCount 3
                    // shows the first-database message with 3 relays. A later report with DbCount
                    // 1 switches the line to the overall message.
                    RelayChildrenCount State = e.UserState as RelayChildrenCount;
                    // Each Relay report carries increments, not totals. They are added to the
                    // counters reset before the run started.
                    _dbCount += State.DbCount;
                    _relayCount += State.RelayCount;
                    _tpCount += State.TestPlanCount;
                    _testCount += State.TestCount;
                    _skipDbCount += State.SkippedDbCount;

                    // Until the first database completes, a message without a database count is
                    // shown.
                    lblProgressDetail.Text = _dbCount > 0
						? LocalizedStrings.SR.MsgOverallProgress(_dbCount, _relayCount, _tpCount, _testCount, _skipDbCount)
						: LocalizedStrings.SR.MsgFirstDbProgress(_relayCount, _tpCount, _testCount, _skipDbCount);
                    lblProgressDetail.Refresh();
                }
            }
            else if (e.ProgressPercentage == (int)EConvertProgress.Relay)	// Currently processed Test Plan
            {
                // For this code UserState is the path string itself.
                lblProgressPath.Text = e.UserState as string;
                lblProgressPath.Refresh();
            }
            else if (e.ProgressPercentage == (int)EConvertProgress.StartTimeDisplay)	// Start timer to update status periodically
            {
                // The timer blinks the path label while the converter reports nothing.
                StartStopStatusTimer(true);
            }
            else if (e.ProgressPercentage == (int)EConvertProgress.StopTimeDisplay)	// Stop status display timer
            {
                StartStopStatusTimer(false);
            }
        }

        /// <summary>
        /// Runs on the UI thread. It clears the flag that btnConvertDB_Click set before the worker
        /// started, then reports the result.
        /// </summary>
        private void thrDBConversion_RunWorkerDbCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ResultInfoValue.SuppressEvaluationOfUnratedResult = false;
            PostDbConversionTasks(e.Cancelled);
            btnClose.Visible = true;
            btnCancel.Visible = false;
        }

        #endregion // #region Worker Database Handlers

        #region Field Change Event Handlers

        private string BrowseCharacteristicsSrcDatabasePath()
        {
            string sFile;
            using (var dlg = new OpenFileDialog())
            {
                // The dialog opens in the folder of the saved file if that file exists. Otherwise
                // it opens in the saved path when its parent folder exists, and in the default
                // characteristic folder as a last resort.
                if (File.Exists(m_oSessionPreferences.ConverterCharDBPath))
                    dlg.InitialDirectory = Path.GetDirectoryName(m_oSessionPreferences.ConverterCharDBPath);
                else
                {
                    // Reached only when the saved path is not an existing file.
                    if (Directory.Exists(Path.GetDirectoryName(m_oSessionPreferences.ConverterCharDBPath)))
                        dlg.InitialDirectory = m_oSessionPreferences.ConverterCharDBPath;
                    else
                        dlg.InitialDirectory = SessionF6Preferences.Default_ConverterCharDBPath;
                }
                dlg.Title = LocalizedStrings.SR.MsgSelectDb;
                dlg.Filter = LocalizedStrings.SR.Filter_DB;
                // FilterIndex counts from 1, so the first filter in Filter_DB is selected.
                dlg.FilterIndex = 1;
                dlg.CheckPathExists = true;
                // The process's current directory is restored after the dialog closes.
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The chosen file is saved to preferences at once, so the next browse opens in
                    // its folder. A cancelled dialog returns an empty string, which replaces the
                    // text box contents.
                    m_oSessionPreferences.ConverterCharDBPath = sFile = dlg.FileName;
                    return sFile;
                }
                return string.Empty;
            }
        }

        #endregion // #region Field Change Event Handlers

        #region Converter File Methods

        /// <summary>
        /// InitConversion runs first, so _bEraseTargetFolder already holds the check-box value when
        /// InitDataConverter copies it below.
        /// </summary>
        private void ExecuteDbConversion(string sFirstDbFile)
        {
            InitConversion(true);

            // In advanced mode the converter already holds the options chosen in the dialog, so it
            // is reused. Rebuilding it would lose them. Without the advanced option it is always
            // rebuilt, to pick up the current settings.
            if ((_oPtDataConverter == null)|| (!chkAdvanced.Checked))
                InitDataConverter(sFirstDbFile);
            // Set again because the converter reused in advanced mode was built before the click
            // handler updated _baseFrequency.
            _oPtDataConverter.BaseFrequency = _baseFrequency;

            // InitConversion has already hidden Close. Cancel stays visible until the completion
            // handler swaps the two buttons back.
            btnCancel.Visible = true;
            // RunWorkerAsync throws InvalidOperationException if the worker is still running, and
            // btnConvertDB_Click catches and shows it.
            thrDbConversion.RunWorkerAsync();
        }

        #endregion // #region Converter File Methods

        /// <summary>
        /// Builds a new converter from the current panel state each time it is called. The whole
        /// selection list travels with it, while sFirstDbFile becomes its DbFilename.
        /// </summary>
        private void InitDataConverter(string sFirstDbFile)
        {
            _oPtDataConverter = new PtDataConverter();
            _oPtDataConverter.DbFilename = sFirstDbFile;
            _oPtDataConverter.XmlPath = string.Empty;
            _oPtDataConverter.bEraseFolder = _bEraseTargetFolder;
            _oPtDataConverter.BaseFrequency = _baseFrequency;
            _oPtDataConverter.TestOrWorksheetType = _enumTestOrWorksheetType;
            // The whole selection is passed, so one run can convert several databases.
            _oPtDataConverter.DbConversionFileList = m_FileList; //converter supports multi-select
            // The text box is read here, so a path typed by the user goes to the converter even if
            // ValidDestinationFolder differs.
            _oPtDataConverter.DestinationFolderPath = txtDestFolder.Text;
            // In BELRAVEL bulk mode the constructor has already set this rotation to Unknown.
            _oPtDataConverter.PhaseRotation = m_oSessionPreferences.PhaseRotation;

            if (chkAdvanced.Checked)
            {
                // While this flag is true, the status timer blinks the advanced progress label
                // instead of the path label.
                _IsAdvConvStatus = true;
                // The advanced panel's heading names the first database in the selection.
                lblAdvConv.Text = LocalizedStrings.SR.LocationForDatabase(sFirstDbFile);
                lblAdvProgress.Text = string.Empty;
                StartStopStatusTimer(true);
                pnlAdvMappingStatus.BringToFront();
                pnlAdvMappingStatus.Refresh();
                // SetDeepestLocationList runs on the UI thread. The wait cursor and the refreshed
                // panel are the only feedback during it.
                Cursor = Cursors.WaitCursor;
                _oPtDataConverter.SetDeepestLocationList();
                Cursor = Cursors.Default;
                // Undoes the setup in reverse order: the flag is cleared, the panel is hidden and
                // the timer is stopped.
                _IsAdvConvStatus = false;
                pnlAdvMappingStatus.SendToBack();
                StartStopStatusTimer(false);

                // assign the pre-selected advanced nameplate conversion options
                _oPtDataConverter.AdvancedNamePlateConversionOptions = AdvancedNameplateConversionOptions;
            }
        }

        /// <summary>
        /// Prepares the status panel for a run and locks the inputs. Both conversion paths call it
        /// before their converters start.
        /// </summary>
        private void InitConversion(bool bIsDbConversion)
        {
            // Database runs reset the relay, plan and test counters. Characteristic runs leave
            // them unchanged.
            Cursor.Current = Cursors.WaitCursor;

            if (bIsDbConversion)
            {
                _relayCount = 0;
                _tpCount = 0;
                _testCount = 0;
            }

            // Shows an initializing message and clears the older labels before the worker sends
            // its first report.
            rtxtProgress.Text = LocalizedStrings.SR.MsgInitializing;
            lblProgressDetail.Text = lblProgressPath.Text =
                lblProgressDb.Text = string.Empty;
            // Resets the background that the previous run may have turned yellow or green.
            SetTextBackColor(rtxtProgress, lblProgressDb.BackColor);

            // Shows the status panel over the lower half of the database group.
            pnlStatus.BringToFront();
            pnlStatus.Refresh();
            btnViewError.Visible = false;
            // Characteristic conversion always passes true. Only database conversion uses the
            // erase check box.
            _bEraseTargetFolder = bIsDbConversion ? chkBoxErase.Checked : true;
            // The reused advanced-mode converter was built before this value was known, so it is
            // updated here.
            if (_oPtDataConverter != null)
                _oPtDataConverter.bEraseFolder = _bEraseTargetFolder;
            // Switches the panel to the busy state: inputs are locked and Close is hidden.
            ShowHideControls(false);
        }

        /// <summary>
        /// Points the converter at a nonexistent file and probes both driver types.
        /// _oPtDataConverter is left holding this probe converter until a conversion replaces it.
        /// </summary>
        private void TestConversionRequirements()
        {
            _oPtDataConverter = new PtDataConverter();
            _oPtDataConverter.DbFilename = FAKE_FILE;
            _oPtDataConverter.XmlPath = "";
            _oPtDataConverter.bEraseFolder = false;
            // The probe converter always uses 60 Hz and no output path.
            _oPtDataConverter.BaseFrequency = 60;
            _oPtDataConverter.TestOrWorksheetType = _enumTestOrWorksheetType;

            // Both probes use the same converter instance, one after the other.
            EDbConnTestStat oDBTestStat_32 = SybaseHelper.TestDbConnection(EDbType.Sybase5, _oPtDataConverter);
            EDbConnTestStat oDBTestStat_64 = SybaseHelper.TestDbConnection(EDbType.Sybase12, _oPtDataConverter);

            // A 32-bit driver alone counts only on a 32-bit OS. For example, 32-bit installed on
            // 64-bit Windows with no 64-bit driver disables conversion and shows the "some driver
            // present" label.
            bool b64BitOS = WinAPIHelper.Is64BitOperatingSystem();

            // Only DriverMissing counts as absent. Any other status, including a failure to open
            // the nonexistent file, counts as installed.
            bool bSybase32Installed = (oDBTestStat_32 != EDbConnTestStat.DriverMissing);
            bool bSybase64Installed = (oDBTestStat_64 != EDbConnTestStat.DriverMissing);
            bool bIsSybaseDriverPresent = bSybase32Installed || bSybase64Installed;
            // Examples: a 64-bit driver alone enables conversion on any OS, a 32-bit driver on a
            // 32-bit OS enables it, and no driver at all disables it and shows the no-driver
            // label.
            bool bIsConversionEnabled = (bSybase32Installed && !b64BitOS) || bSybase64Installed;

            if (!bIsConversionEnabled)
            {
                DisableConversion(bIsSybaseDriverPresent);
            }
        }
        
        /// <summary>
        /// Chooses between two localized labels, depending on whether either driver probe found a
        /// driver.
        /// </summary>
        private void DisableConversion(bool bIsSomeDriverPresent)
        {
            lblNoDbEngine.Text = bIsSomeDriverPresent
                ? LocalizedStrings.SR.Protest_Sybase12NotInstalledLabel
                : LocalizedStrings.SR.Protest_SybaseNotInstalledLabel;
            lblNoDbEngine.Visible = true;
            // Disabling here lasts only until ShowHideControls(true) runs, which sets both
            // buttons' Enabled again.
            btnConvertChar.Enabled = btnConvertDB.Enabled = false;
        }

        /// <summary>
        /// Runs on the UI thread. It sets the flag first, so the completion handler sees it
        /// whenever the worker stops.
        /// </summary>
        private void CancelDbConversion()
        {
            // RunWorkerCompleted uses this flag to tell a user cancel apart from a converter that
            // stopped itself.
            m_bIsDbConvCancelled = true;	// Set to true if user pressed cancel...used to determine state at completion

            // This message stays until PostDbConversionTasks replaces it.
            rtxtProgress.Text = LocalizedStrings.SR.MsgStopPending;
            // CancelAsync only requests a stop. The worker ends when the converter checks for it,
            // and the controls are unlocked at once.
            thrDbConversion.CancelAsync();
            ShowHideControls(true);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Picks one outcome message and then always unlocks the controls and refreshes the file
        /// browser.
        /// </summary>
        private void PostDbConversionTasks(bool bCancel)
        {
            if (_oPtDataConverter != null)
            {
                // A converter exception takes priority over a user cancel. If the run was
                // cancelled with no exception and no user cancel flag, control reaches the final
                // branch and reports completion.
                if (bCancel && _oPtDataConverter.ErrorException != null)
                {
                    Exception converterException = _oPtDataConverter.ErrorException;
                    rtxtProgress.Text = converterException is Sybase12DriverMissingException
                        ? LocalizedStrings.SR.Protest_Sybase12UpgradeFailed
                        : converterException.Message;
                }
                else if (m_bIsDbConvCancelled)
                {
                    rtxtProgress.Text = LocalizedStrings.SR.MsgDbConversionCancelled;
                    lblProgressPath.Text = lblProgressDetail.Text = string.Empty;
                }
                else
                {
                    // Errors are written to a file in the destination folder, and View Errors is
                    // offered only when the converter reports an error element that has entries.
                    _converterErrorElement = _oPtDataConverter.ErrorElement;
                    // View Errors is offered only when the error element exists and HasErrors
                    // returns true.
                    if ((_converterErrorElement != null) && HasErrors())
                    {
                        WriteErrorsToFile(_oPtDataConverter.DestinationFolderPath);
                        btnViewError.Visible = true;
                        rtxtProgress.Text = LocalizedStrings.SR.MsgConversionCompletedWithErrors;
                        // A yellow background marks completion with errors, and the green field
                        // from the base class marks a clean completion.
                        SetTextBackColor(rtxtProgress, Color.Yellow);
                    }
                    else
                    {
                        rtxtProgress.Text = LocalizedStrings.SR.MsgConversionComplete;
                        SetTextBackColor(rtxtProgress, m_oGreenBackColor);
                        lblProgressDb.Text = string.Empty;
                        lblProgressPath.Text = string.Empty;
                    }
                    rtxtProgress.Refresh();
                }
            }
            // Runs after every outcome, including when the converter is null.
            ShowHideControls(true);
            Cursor.Current = Cursors.Default;

            //Refresh file manager to show added databases.
            var fileInnerTabPanel = (FileLeafPanelBase)Dispatcher.MainForm.FindInnerTabPanelBySelectors(ECysaRoMainTabs.Files, EFilePanelTab.Browser);
            // Refreshes the file browser after every run, including cancelled runs and runs with
            // errors.
            fileInnerTabPanel.RefreshFileList();
        }

        /// <summary>
        /// A characteristic run uses the same status panel as a database run. InitConversion(false)
        /// leaves the relay counters unchanged.
        /// </summary>
        private void ExecuteCharConversion()
        {
            InitConversion(false);

            // Stored in the base-class field before the converter receives it.
            _charDbFilename = txtCharSrcDbPath.Text;

            // A new converter for each run, so settings from an earlier run cannot carry over.
            _oCharConverter = new PtCharacteristicConverter();
            _oCharConverter.CharDbFile = _charDbFilename;
            // XmlPath comes from the database destination box, while CharOutputPath comes from the
            // characteristic output box.
            _oCharConverter.XmlPath = txtDestFolder.Text;
            _oCharConverter.CharOutputPath = txtCharDestXmlPath.Text;
            _oCharConverter.MakeCharActive = chkActivateChar.Checked;

            btnCancel.Visible = true;
            thrCharConversion.RunWorkerAsync();
        }

        private void CancelCharConversion()
        {
            // Unlike the database cancel, this method leaves the progress message unchanged until
            // the completion handler runs.
            m_bIsCharConvCancelled = true;	// Set to true if user pressed cancel...used to determine state at completion

            thrCharConversion.CancelAsync();
            ShowHideControls(true);
            Cursor.Current = Cursors.Default;
        }

        private void PostCharConversionTasks(bool bCancel)
        {
            if (_oCharConverter != null)
            {
                // If the run was cancelled with no converter exception and no user cancel flag,
                // neither message is set, and the last progress text stays.
                if (bCancel)
                {
                    Exception converterException = _oCharConverter.ErrorException;
                    // A converter exception takes priority over the user-cancel message when both
                    // apply.
                    if (converterException != null)
                    {
                        rtxtProgress.Text = converterException is Sybase12DriverMissingException
                                                ? LocalizedStrings.SR.Protest_Sybase12UpgradeFailed
                                                : converterException.Message;
                    }
                    else if (m_bIsCharConvCancelled)
                    {
                        rtxtProgress.Text = LocalizedStrings.SR.MsgCharConversionCancelled;
                        lblProgressPath.Text = lblProgressDetail.Text = string.Empty;
                    }
                }
                else
                {
                    // Opens the converted file only when activation was requested and the run was
                    // not cancelled.
                    if (chkActivateChar.Checked)
                    {
                        ((F6Dispatcher)Dispatcher).OpenCharacteristics((Form)Dispatcher.MainForm, txtCharDestXmlPath.Text);
                    }
                    // Shown on the non-cancelled path whether or not the characteristics were
                    // opened.
                    rtxtProgress.Text = LocalizedStrings.SR.MsgConversionComplete;
                    rtxtProgress.Refresh();
                }
            }
            ShowHideControls(true);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Runs once from the constructor, so every designer placeholder is replaced before the
        /// panel is first shown.
        /// </summary>
        private void InitializeLiterals()
        {
            // DB group
            grpDb.Text = LocalizedStrings.SR.Frm_ProtestDB;
            lblDbFile.Text = LocalizedStrings.SR.Frm_ProtestDBFile;
            lblFolder.Text = LocalizedStrings.SR.Frm_ProtestDBFolder;
            chkBoxErase.Text = LocalizedStrings.SR.Frm_EraseFirst;
            lblBaseFreq.Text = LocalizedStrings.SR.Frm_BaseFreq;

            grpConvType.Text = LocalizedStrings.SR.Frm_ConvGroup;
            rbWsIfExists.Text = LocalizedStrings.SR.Frm_WorksheetParms;
            rbTestOnly.Text = LocalizedStrings.SR.Frm_TestParms;
            rbApplyToTest.Text = LocalizedStrings.SR.Frm_WorksheetParmsOnlyIf;

            btnConvertDB.Text = LocalizedStrings.SR.Frm_btnConvertDB;

            // Characteristic group
            grpCharDb.Text = LocalizedStrings.SR.Frm_CharDB;
            lblCharDb.Text = LocalizedStrings.SR.Frm_CharDBFile;
            btnConvertChar.Text = LocalizedStrings.SR.Frm_btnConverChar;

            // Status group
            btnClose.Text = LocalizedStrings.SR.Frm_btnClose;
            btnViewError.Text = LocalizedStrings.SR.Frm_btnViewErrs;
            btnCancel.Text = LocalizedStrings.SR.Frm_CancelConversion;
            // DisableConversion may replace this default text at load, after checking the drivers.
            lblNoDbEngine.Text = LocalizedStrings.SR.Frm_NoDbEngine;
            lblCharPath.Text = LocalizedStrings.SR.MsgSelectCharPath;

            chkActivateChar.Text = LocalizedStrings.SR.MsgMakeActive;
            chkAdvanced.Text = LocalizedStrings.SR.Frm_AdvancedMap;

            btnSelectSrc.Text = LocalizedStrings.SR.Select_Conversion_Source;
        }

        private void ShowHideControls(bool bShow)
        {
            // The argument means "idle". Idle unlocks inputs and shows Close. Busy locks them and
            // hides Close.
            spinCustomFreq.ReadOnly = bShow;
            cbBaseFrequency.Enabled = bShow;
            rbApplyToTest.Enabled = bShow;
            rbTestOnly.Enabled = bShow;
            rbWsIfExists.Enabled = bShow;
            // ReadOnly takes the inverse of bShow, because true locks the box.
            txtCharSrcDbPath.ReadOnly = !bShow;
            txtDestFolder.ReadOnly = !bShow;
            btnSelectSrc.Enabled = bShow;
            btnBrowseCharDb.Enabled = bShow;
            btnBrowseDestFolder.Enabled = bShow;
            btnClose.Visible = bShow;
            btnConvertDB.Enabled = bShow;
            btnConvertChar.Enabled = bShow;
            // Stays visible while disabled; only PostDbConversionTasks and OnLoad change its
            // visibility.
            btnViewError.Enabled = bShow;
        }

        /// <summary>
        /// Displays a specified database file with an absolute path.
        /// </summary>
        /// <param name="sDbFileText"></param>
        protected override void SetDbFileText(string sDbFileText)
        {
            // The box can be too narrow for a long path, so the tooltip set next shows the whole
            // text.
            txtDbFile.Text = sDbFileText;
            toolTip1.SetToolTip(txtDbFile, sDbFileText);
        }

        /// <summary>
        /// Force user to enter whole number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spinCustomFreq_ValueChanged(object sender, EventArgs e)
        {
            // Also wired in the designer, so this handler runs for user edits and for the
            // assignment below.
            if (sender == null)
                return;

            NumericUpDown spinFreq = sender as NumericUpDown;
            // Values of 1 or more are cut to whole numbers, for example 50.7 becomes 50. Values
            // below 1 keep their decimals, down to the minimum of 0.001. Setting Value raises this
            // handler again, but the second pass changes nothing.
            if (spinFreq.Value >= 1)
            {
                int iVal = (int)spinFreq.Value;
                spinFreq.Value = iVal;
            }
        }

        private void statusTimer_Tick(object sender, EventArgs e)
        {
            string sStatus = string.Empty;
            // Each tick flips the label between empty and the please-wait text. With the 1000 ms
            // interval, a label left blank by the converter blinks once per second.
            sStatus = _IsAdvConvStatus ? lblAdvProgress.Text : lblProgressPath.Text;

            // A label holding real converter text, such as a path, is also cleared on the next
            // tick.
            if (sStatus.Length > 0)
                sStatus = "";
            else
                sStatus = LocalizedStrings.SR.MsgPleaseWait;

            if (_IsAdvConvStatus)
            {
                lblAdvProgress.Text = sStatus;
            }
            else
            {
                lblProgressPath.Text = sStatus;
            }
        }

        /// <summary>
        /// Ticks of this WinForms timer run on the UI thread, so the tick handler can change the
        /// labels directly.
        /// </summary>
        private void StartStopStatusTimer(bool bStart)
        {
            if (bStart)
            {
                statusTimer.Enabled = true;
                statusTimer.Start();
            }
            else
            {
                statusTimer.Stop();
                statusTimer.Enabled = false;
            }
        }

        private void DoLayout()
        {
            // Centres each block horizontally, but never closer than 1 pixel to the left edge. For
            // example, a width of 831 with grpDb at 781 gives a Left of 25.
            grpDb.Left = Math.Max(1, (Width - grpDb.Width) / 2);
            grpCharDb.Left = Math.Max(1, (Width - grpCharDb.Width) / 2);
            // Layout passes centre both status panels. Because OnLoad gives them grpDb's width,
            // they stay in line with grpDb.
            pnlStatus.Left = Math.Max(1, (Width - pnlStatus.Width) / 2);
            pnlAdvMappingStatus.Left = Math.Max(1, (Width - pnlAdvMappingStatus.Width) / 2);
        }

        #region Designer

        /// <summary>
        /// Owns the tooltip, timer and hint buttons, which Dispose releases together.
        /// </summary>
        private IContainer components;
        private Label lblDbFile;
        private TextBox txtDbFile;
        private HintPanelButton btnSelectSrc;
        private CheckBox chkBoxErase;
        private GroupBox grpDb;
        private GroupBox grpCharDb;
        private HintPanelButton btnBrowseCharDb;
        private TextBox txtCharSrcDbPath;
        private Label lblCharDb;
        private Label lblBaseFreq;
        private ComboBox cbBaseFrequency;
        private NumericUpDown spinCustomFreq;
        private GroupBox grpConvType;
        private RadioButton rbApplyToTest;
        private RadioButton rbTestOnly;
        private RadioButton rbWsIfExists;
        /// <summary>
        /// The designer wires both workers to report progress and accept cancellation. Their event
        /// handlers run on the UI thread.
        /// </summary>
        private BackgroundWorker thrDbConversion;
        private BackgroundWorker thrCharConversion;
        private Label lblFolder;
        private HintPanelButton btnBrowseDestFolder;
        private TextBox txtDestFolder;
        private HintPanelButton btnConvertChar;
        private Label lblNoDbEngine;
        private Panel pnlStatus;
        private HintPanelButton btnViewError;
        private HintPanelButton btnClose;
        private Label lblProgressPath;
        private Label lblProgressDetail;
        private HintPanelButton btnCancel;
        private CheckBox chkActivateChar;
        private Label lblCharPath;
        private HintPanelButton btnBrowseCharXmlPath;
        private TextBox txtCharDestXmlPath;
        private CheckBox chkAdvanced;
        private HintPanelButton btnConvertDB;
        private ToolTip toolTip1;
        private Label lblProgressDb;
        private System.Windows.Forms.Timer statusTimer;
        private Panel pnlAdvMappingStatus;
        private Label lblAdvConv;
        private Label lblAdvProgress;
        /// <summary>
        /// The constructor hides these two buttons, and no click handlers are attached to them.
        /// </summary>
        private Button btnTextFile;
        private Button btnConvertTemp;
        /// <summary>
        /// The main message area of the status panel. SetTextBackColor changes its background to
        /// show the outcome of a run.
        /// </summary>
        private RichTextBox rtxtProgress;

        protected override void Dispose(bool disposing)
        {
            // The designer container owns the tooltip, timer and hint buttons, so they are
            // disposed with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always runs, so the base class releases its own resources even when components is
            // null.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls, and wires the workers, the frequency spinner and the
        /// combo box. The status panels are placed low in the layout here, and OnLoad moves them
        /// over the database group. Layout is suspended during the setup and resumed at the end, so
        /// the controls are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblDbFile = new Label();
            txtDbFile = new TextBox();
            btnSelectSrc = new HintPanelButton(components);
            chkBoxErase = new CheckBox();
            grpDb = new GroupBox();
            btnConvertTemp = new Button();
            btnTextFile = new Button();
            btnConvertDB = new HintPanelButton(components);
            chkAdvanced = new CheckBox();
            lblNoDbEngine = new Label();
            lblFolder = new Label();
            btnBrowseDestFolder = new HintPanelButton(components);
            txtDestFolder = new TextBox();
            grpConvType = new GroupBox();
            rbApplyToTest = new RadioButton();
            rbTestOnly = new RadioButton();
            rbWsIfExists = new RadioButton();
            spinCustomFreq = new NumericUpDown();
            lblBaseFreq = new Label();
            cbBaseFrequency = new ComboBox();
            grpCharDb = new GroupBox();
            chkActivateChar = new CheckBox();
            lblCharPath = new Label();
            btnBrowseCharXmlPath = new HintPanelButton(components);
            txtCharDestXmlPath = new TextBox();
            btnConvertChar = new HintPanelButton(components);
            btnBrowseCharDb = new HintPanelButton(components);
            txtCharSrcDbPath = new TextBox();
            lblCharDb = new Label();
            thrDbConversion = new BackgroundWorker();
            thrCharConversion = new BackgroundWorker();
            pnlStatus = new Panel();
            lblProgressDb = new Label();
            btnCancel = new HintPanelButton(components);
            btnViewError = new HintPanelButton(components);
            btnClose = new HintPanelButton(components);
            lblProgressPath = new Label();
            lblProgressDetail = new Label();
            toolTip1 = new ToolTip(components);
            statusTimer = new System.Windows.Forms.Timer(components);
            pnlAdvMappingStatus = new Panel();
            lblAdvConv = new Label();
            lblAdvProgress = new Label();
            rtxtProgress = new RichTextBox();
            grpDb.SuspendLayout();
            grpConvType.SuspendLayout();
            ((ISupportInitialize)spinCustomFreq).BeginInit();
            grpCharDb.SuspendLayout();
            pnlStatus.SuspendLayout();
            pnlAdvMappingStatus.SuspendLayout();
            SuspendLayout();
            // 
            // lblDbFile
            // 
            lblDbFile.AutoSize = true;
            lblDbFile.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDbFile.ForeColor = SystemColors.ControlText;
            lblDbFile.Location = new Point(19, 29);
            lblDbFile.Name = "lblDbFile";
            lblDbFile.Size = new Size(261, 14);
            lblDbFile.TabIndex = 0;
            lblDbFile.Text = "$Select ProTesT Database File(s) or folder";
            // 
            // txtDbFile
            // 
            txtDbFile.Font = new Font("Tahoma", 9.267326F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDbFile.ForeColor = SystemColors.ControlText;
            txtDbFile.Location = new Point(15, 82);
            txtDbFile.Name = "txtDbFile";
            txtDbFile.ReadOnly = true;
            txtDbFile.Size = new Size(720, 22);
            txtDbFile.TabIndex = 1;
            // 
            // btnSelectSrc
            // 
            btnSelectSrc.BackColor = Color.FromArgb(212, 228, 250);
            btnSelectSrc.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSelectSrc.ForeColor = SystemColors.ControlText;
            btnSelectSrc.Location = new Point(15, 51);
            btnSelectSrc.Name = "btnSelectSrc";
            btnSelectSrc.Size = new Size(270, 23);
            btnSelectSrc.TabIndex = 4;
            btnSelectSrc.Text = "$Select Conversion Source...";
            btnSelectSrc.UseVisualStyleBackColor = true;
            // 
            // chkBoxErase
            // 
            chkBoxErase.AutoSize = true;
            chkBoxErase.Checked = true;
            chkBoxErase.CheckState = CheckState.Checked;
            chkBoxErase.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkBoxErase.ForeColor = SystemColors.ControlText;
            chkBoxErase.Location = new Point(20, 182);
            chkBoxErase.Name = "chkBoxErase";
            chkBoxErase.Size = new Size(218, 17);
            chkBoxErase.TabIndex = 2;
            chkBoxErase.Text = "$Erase target folder before conversion?";
            chkBoxErase.UseVisualStyleBackColor = true;
            // 
            // grpDb
            // 
            grpDb.Controls.Add(btnConvertTemp);
            grpDb.Controls.Add(btnTextFile);
            grpDb.Controls.Add(btnConvertDB);
            grpDb.Controls.Add(chkAdvanced);
            grpDb.Controls.Add(lblNoDbEngine);
            grpDb.Controls.Add(lblFolder);
            grpDb.Controls.Add(btnBrowseDestFolder);
            grpDb.Controls.Add(txtDestFolder);
            grpDb.Controls.Add(grpConvType);
            grpDb.Controls.Add(spinCustomFreq);
            grpDb.Controls.Add(lblBaseFreq);
            grpDb.Controls.Add(cbBaseFrequency);
            grpDb.Controls.Add(txtDbFile);
            grpDb.Controls.Add(chkBoxErase);
            grpDb.Controls.Add(lblDbFile);
            grpDb.Controls.Add(btnSelectSrc);
            grpDb.Font = new Font("Tahoma", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            grpDb.ForeColor = Color.Navy;
            grpDb.Location = new Point(5, 5);
            grpDb.Name = "grpDb";
            grpDb.Size = new Size(781, 400);
            grpDb.TabIndex = 3;
            grpDb.TabStop = false;
            grpDb.Text = "$ProTesT Database";
            // 
            // btnConvertTemp
            // 
            btnConvertTemp.Location = new Point(278, 359);
            btnConvertTemp.Name = "btnConvertTemp";
            btnConvertTemp.Size = new Size(138, 30);
            btnConvertTemp.TabIndex = 20;
            btnConvertTemp.Text = "BELRAVEL Convert";
            btnConvertTemp.UseVisualStyleBackColor = true;
            // 
            // btnTextFile
            // 
            btnTextFile.Location = new Point(15, 358);
            btnTextFile.Name = "btnTextFile";
            btnTextFile.Size = new Size(242, 31);
            btnTextFile.TabIndex = 19;
            btnTextFile.Text = "BELRAVEL Read Text File";
            btnTextFile.UseVisualStyleBackColor = true;
            // 
            // btnConvertDB
            // 
            btnConvertDB.BackColor = Color.FromArgb(212, 228, 250);
            btnConvertDB.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnConvertDB.ForeColor = SystemColors.ControlText;
            btnConvertDB.Location = new Point(502, 358);
            btnConvertDB.Name = "btnConvertDB";
            btnConvertDB.Size = new Size(272, 27);
            btnConvertDB.TabIndex = 18;
            btnConvertDB.Text = "$Convert ProTesT Database";
            btnConvertDB.UseVisualStyleBackColor = true;
            // 
            // chkAdvanced
            // 
            chkAdvanced.AutoSize = true;
            chkAdvanced.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkAdvanced.ForeColor = SystemColors.ControlText;
            chkAdvanced.Location = new Point(20, 206);
            chkAdvanced.Name = "chkAdvanced";
            chkAdvanced.Size = new Size(367, 17);
            chkAdvanced.TabIndex = 17;
            chkAdvanced.Text = "$Map ProTesT location hierarchy to nameplate fields (advanced option)";
            chkAdvanced.UseVisualStyleBackColor = true;
            // 
            // lblNoDbEngine
            // 
            lblNoDbEngine.BackColor = Color.FromArgb(255, 255, 192);
            lblNoDbEngine.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNoDbEngine.ForeColor = Color.DarkRed;
            lblNoDbEngine.Location = new Point(284, 17);
            lblNoDbEngine.Name = "lblNoDbEngine";
            lblNoDbEngine.Size = new Size(474, 23);
            lblNoDbEngine.TabIndex = 16;
            lblNoDbEngine.Text = "$ProTesT database engine not installed; Protest conversion is diabled";
            lblNoDbEngine.TextAlign = ContentAlignment.MiddleCenter;
            lblNoDbEngine.Visible = false;
            // 
            // lblFolder
            // 
            lblFolder.AutoSize = true;
            lblFolder.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFolder.ForeColor = SystemColors.ControlText;
            lblFolder.Location = new Point(19, 113);
            lblFolder.Name = "lblFolder";
            lblFolder.Size = new Size(198, 14);
            lblFolder.TabIndex = 12;
            lblFolder.Text = "$Specify the destination folder";
            // 
            // btnBrowseDestFolder
            // 
            btnBrowseDestFolder.BackColor = Color.FromArgb(212, 228, 250);
            btnBrowseDestFolder.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnBrowseDestFolder.ForeColor = SystemColors.ControlText;
            btnBrowseDestFolder.Location = new Point(741, 132);
            btnBrowseDestFolder.Name = "btnBrowseDestFolder";
            btnBrowseDestFolder.Size = new Size(33, 23);
            btnBrowseDestFolder.TabIndex = 14;
            btnBrowseDestFolder.Text = "...";
            btnBrowseDestFolder.UseVisualStyleBackColor = true;
            // 
            // txtDestFolder
            // 
            txtDestFolder.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDestFolder.ForeColor = SystemColors.ControlText;
            txtDestFolder.Location = new Point(16, 132);
            txtDestFolder.Name = "txtDestFolder";
            txtDestFolder.Size = new Size(719, 21);
            txtDestFolder.TabIndex = 13;
            txtDestFolder.TabStop = false;
            // 
            // grpConvType
            // 
            grpConvType.Controls.Add(rbApplyToTest);
            grpConvType.Controls.Add(rbTestOnly);
            grpConvType.Controls.Add(rbWsIfExists);
            grpConvType.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            grpConvType.ForeColor = Color.Navy;
            grpConvType.Location = new Point(6, 236);
            grpConvType.Name = "grpConvType";
            grpConvType.Size = new Size(769, 113);
            grpConvType.TabIndex = 5;
            grpConvType.TabStop = false;
            grpConvType.Text = "$Select either Worksheet or Test parameters";
            // 
            // rbApplyToTest
            // 
            rbApplyToTest.CheckAlign = ContentAlignment.TopLeft;
            rbApplyToTest.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rbApplyToTest.ForeColor = SystemColors.ControlText;
            rbApplyToTest.Location = new Point(19, 70);
            rbApplyToTest.Name = "rbApplyToTest";
            rbApplyToTest.Size = new Size(702, 38);
            rbApplyToTest.TabIndex = 2;
            rbApplyToTest.Text = "$Select Worksheet parameters only if \"Automatically update tests when Applying settings\" is selected in ProTesT, otherwise, select Test parameters.";
            rbApplyToTest.UseVisualStyleBackColor = true;
            // 
            // rbTestOnly
            // 
            rbTestOnly.AutoSize = true;
            rbTestOnly.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rbTestOnly.ForeColor = SystemColors.ControlText;
            rbTestOnly.Location = new Point(19, 49);
            rbTestOnly.Name = "rbTestOnly";
            rbTestOnly.Size = new Size(349, 17);
            rbTestOnly.TabIndex = 1;
            rbTestOnly.Text = "$Always select Test parameters and ignore Worksheet parameters.";
            rbTestOnly.UseVisualStyleBackColor = true;
            // 
            // rbWsIfExists
            // 
            rbWsIfExists.AutoSize = true;
            rbWsIfExists.Checked = true;
            rbWsIfExists.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rbWsIfExists.ForeColor = SystemColors.ControlText;
            rbWsIfExists.Location = new Point(19, 26);
            rbWsIfExists.Name = "rbWsIfExists";
            rbWsIfExists.Size = new Size(608, 17);
            rbWsIfExists.TabIndex = 0;
            rbWsIfExists.TabStop = true;
            rbWsIfExists.Text = "$Select Worksheet parameters if worksheet exists and has a non-empty source table; otherwise, select Test parameters.";
            rbWsIfExists.UseVisualStyleBackColor = true;
            // 
            // spinCustomFreq
            // 
            spinCustomFreq.DecimalPlaces = 3;
            spinCustomFreq.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            spinCustomFreq.ForeColor = SystemColors.ControlText;
            spinCustomFreq.Location = new Point(288, 158);
            spinCustomFreq.Maximum = new decimal(new int[] { 2200, 0, 0, 0 });
            spinCustomFreq.Minimum = new decimal(new int[] { 1, 0, 0, 196608 });
            spinCustomFreq.Name = "spinCustomFreq";
            spinCustomFreq.Size = new Size(68, 21);
            spinCustomFreq.TabIndex = 4;
            spinCustomFreq.Value = new decimal(new int[] { 60000, 0, 0, 196608 });
            spinCustomFreq.ValueChanged += new EventHandler(spinCustomFreq_ValueChanged);
            // 
            // lblBaseFreq
            // 
            lblBaseFreq.AutoSize = true;
            lblBaseFreq.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblBaseFreq.ForeColor = SystemColors.ControlText;
            lblBaseFreq.Location = new Point(17, 159);
            lblBaseFreq.Name = "lblBaseFreq";
            lblBaseFreq.Size = new Size(120, 13);
            lblBaseFreq.TabIndex = 3;
            lblBaseFreq.Text = "$Base Frequency in Hz:";
            // 
            // cbBaseFrequency
            // 
            cbBaseFrequency.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbBaseFrequency.ForeColor = SystemColors.ControlText;
            cbBaseFrequency.FormattingEnabled = true;
            cbBaseFrequency.Location = new Point(183, 157);
            cbBaseFrequency.Name = "cbBaseFrequency";
            cbBaseFrequency.Size = new Size(88, 21);
            cbBaseFrequency.TabIndex = 6;
            cbBaseFrequency.SelectionChangeCommitted += new EventHandler(cbBaseFrequency_SelectionChangeCommitted);
            // 
            // grpCharDb
            // 
            grpCharDb.Controls.Add(chkActivateChar);
            grpCharDb.Controls.Add(lblCharPath);
            grpCharDb.Controls.Add(btnBrowseCharXmlPath);
            grpCharDb.Controls.Add(txtCharDestXmlPath);
            grpCharDb.Controls.Add(btnConvertChar);
            grpCharDb.Controls.Add(btnBrowseCharDb);
            grpCharDb.Controls.Add(txtCharSrcDbPath);
            grpCharDb.Controls.Add(lblCharDb);
            grpCharDb.Font = new Font("Tahoma", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            grpCharDb.ForeColor = Color.Navy;
            grpCharDb.Location = new Point(3, 411);
            grpCharDb.Name = "grpCharDb";
            grpCharDb.Size = new Size(783, 159);
            grpCharDb.TabIndex = 4;
            grpCharDb.TabStop = false;
            grpCharDb.Text = "$Characteristic Database";
            // 
            // chkActivateChar
            // 
            chkActivateChar.AutoSize = true;
            chkActivateChar.Checked = true;
            chkActivateChar.CheckState = CheckState.Checked;
            chkActivateChar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkActivateChar.ForeColor = SystemColors.ControlText;
            chkActivateChar.Location = new Point(23, 112);
            chkActivateChar.Name = "chkActivateChar";
            chkActivateChar.Size = new Size(282, 17);
            chkActivateChar.TabIndex = 18;
            chkActivateChar.Text = "$Make this the active characteristic in ProtectionSuite";
            chkActivateChar.UseVisualStyleBackColor = true;
            // 
            // lblCharPath
            // 
            lblCharPath.AutoSize = true;
            lblCharPath.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCharPath.ForeColor = SystemColors.ControlText;
            lblCharPath.Location = new Point(20, 68);
            lblCharPath.Name = "lblCharPath";
            lblCharPath.Size = new Size(233, 13);
            lblCharPath.TabIndex = 15;
            lblCharPath.Text = "$Specify the output file path for characteristics";
            // 
            // btnBrowseCharXmlPath
            // 
            btnBrowseCharXmlPath.BackColor = Color.FromArgb(212, 228, 250);
            btnBrowseCharXmlPath.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnBrowseCharXmlPath.ForeColor = SystemColors.ControlText;
            btnBrowseCharXmlPath.Location = new Point(743, 85);
            btnBrowseCharXmlPath.Name = "btnBrowseCharXmlPath";
            btnBrowseCharXmlPath.Size = new Size(33, 23);
            btnBrowseCharXmlPath.TabIndex = 17;
            btnBrowseCharXmlPath.Text = "...";
            btnBrowseCharXmlPath.UseVisualStyleBackColor = true;
            // 
            // txtCharDestXmlPath
            // 
            txtCharDestXmlPath.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtCharDestXmlPath.ForeColor = SystemColors.ControlText;
            txtCharDestXmlPath.Location = new Point(17, 85);
            txtCharDestXmlPath.Name = "txtCharDestXmlPath";
            txtCharDestXmlPath.Size = new Size(720, 21);
            txtCharDestXmlPath.TabIndex = 16;
            txtCharDestXmlPath.TabStop = false;
            // 
            // btnConvertChar
            // 
            btnConvertChar.BackColor = Color.FromArgb(212, 228, 250);
            btnConvertChar.Font = new Font("Tahoma", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnConvertChar.ForeColor = SystemColors.ControlText;
            btnConvertChar.Location = new Point(504, 115);
            btnConvertChar.Name = "btnConvertChar";
            btnConvertChar.Size = new Size(272, 27);
            btnConvertChar.TabIndex = 14;
            btnConvertChar.Text = "$Convert Characteristics Database";
            btnConvertChar.UseVisualStyleBackColor = true;
            // 
            // btnBrowseCharDb
            // 
            btnBrowseCharDb.BackColor = Color.FromArgb(212, 228, 250);
            btnBrowseCharDb.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnBrowseCharDb.ForeColor = SystemColors.ControlText;
            btnBrowseCharDb.Location = new Point(743, 42);
            btnBrowseCharDb.Name = "btnBrowseCharDb";
            btnBrowseCharDb.Size = new Size(33, 23);
            btnBrowseCharDb.TabIndex = 9;
            btnBrowseCharDb.Text = "...";
            btnBrowseCharDb.UseVisualStyleBackColor = true;
            // 
            // txtCharSrcDbPath
            // 
            txtCharSrcDbPath.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtCharSrcDbPath.ForeColor = SystemColors.ControlText;
            txtCharSrcDbPath.Location = new Point(16, 42);
            txtCharSrcDbPath.Name = "txtCharSrcDbPath";
            txtCharSrcDbPath.Size = new Size(721, 21);
            txtCharSrcDbPath.TabIndex = 1;
            // 
            // lblCharDb
            // 
            lblCharDb.AutoSize = true;
            lblCharDb.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCharDb.ForeColor = SystemColors.ControlText;
            lblCharDb.Location = new Point(20, 24);
            lblCharDb.Name = "lblCharDb";
            lblCharDb.Size = new Size(179, 13);
            lblCharDb.TabIndex = 0;
            lblCharDb.Text = "$Select Characteristic Database File";
            // 
            // thrDbConversion
            // 
            thrDbConversion.WorkerReportsProgress = true;
            thrDbConversion.WorkerSupportsCancellation = true;
            thrDbConversion.DoWork += new DoWorkEventHandler(thrDBConversion_DoWork);
            thrDbConversion.ProgressChanged += new ProgressChangedEventHandler(thrDBConversion_ProgressChanged);
            thrDbConversion.RunWorkerCompleted += new RunWorkerCompletedEventHandler(thrDBConversion_RunWorkerDbCompleted);
            // 
            // thrCharConversion
            // 
            thrCharConversion.WorkerReportsProgress = true;
            thrCharConversion.WorkerSupportsCancellation = true;
            thrCharConversion.DoWork += new DoWorkEventHandler(thrCharConversion_DoWork);
            thrCharConversion.ProgressChanged += new ProgressChangedEventHandler(thrCharConversion_ProgressChanged);
            thrCharConversion.RunWorkerCompleted += new RunWorkerCompletedEventHandler(thrCharConversion_RunWorkerCompleted);
            // 
            // pnlStatus
            // 
            pnlStatus.BackColor = Color.FromArgb(255, 240, 225);
            pnlStatus.BorderStyle = BorderStyle.FixedSingle;
            pnlStatus.Controls.Add(rtxtProgress);
            pnlStatus.Controls.Add(lblProgressDb);
            pnlStatus.Controls.Add(btnCancel);
            pnlStatus.Controls.Add(btnViewError);
            pnlStatus.Controls.Add(btnClose);
            pnlStatus.Controls.Add(lblProgressPath);
            pnlStatus.Controls.Add(lblProgressDetail);
            pnlStatus.Location = new Point(3, 577);
            pnlStatus.Name = "pnlStatus";
            pnlStatus.Size = new Size(783, 157);
            pnlStatus.TabIndex = 13;
            // 
            // lblProgressDb
            // 
            lblProgressDb.AutoSize = true;
            lblProgressDb.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblProgressDb.Location = new Point(18, 18);
            lblProgressDb.Name = "lblProgressDb";
            lblProgressDb.Size = new Size(114, 13);
            lblProgressDb.TabIndex = 19;
            lblProgressDb.Text = "<Progress Database>";
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.FromArgb(212, 228, 250);
            btnCancel.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.ForeColor = Color.DarkBlue;
            btnCancel.Location = new Point(599, 124);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(176, 28);
            btnCancel.TabIndex = 18;
            btnCancel.Text = "$Cancel Conversion";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Visible = false;
            // 
            // btnViewError
            // 
            btnViewError.BackColor = Color.FromArgb(212, 228, 250);
            btnViewError.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnViewError.ForeColor = Color.DarkBlue;
            btnViewError.Location = new Point(476, 124);
            btnViewError.Name = "btnViewError";
            btnViewError.Size = new Size(115, 28);
            btnViewError.TabIndex = 17;
            btnViewError.Text = "$View Errors";
            btnViewError.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            btnClose.BackColor = Color.FromArgb(212, 228, 250);
            btnClose.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnClose.ForeColor = Color.DarkBlue;
            btnClose.Location = new Point(375, 124);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(93, 28);
            btnClose.TabIndex = 16;
            btnClose.Text = "$Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Visible = false;
            // 
            // lblProgressPath
            // 
            lblProgressPath.AutoSize = true;
            lblProgressPath.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblProgressPath.Location = new Point(53, 74);
            lblProgressPath.Name = "lblProgressPath";
            lblProgressPath.Size = new Size(95, 13);
            lblProgressPath.TabIndex = 15;
            lblProgressPath.Text = "<Progress Detail>";
            // 
            // lblProgressDetail
            // 
            lblProgressDetail.AutoSize = true;
            lblProgressDetail.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblProgressDetail.Location = new Point(18, 97);
            lblProgressDetail.Name = "lblProgressDetail";
            lblProgressDetail.Size = new Size(95, 13);
            lblProgressDetail.TabIndex = 14;
            lblProgressDetail.Text = "<Progress Detail>";
            // 
            // toolTip1
            // 
            toolTip1.IsBalloon = true;
            toolTip1.UseFading = false;
            // 
            // statusTimer
            // 
            statusTimer.Interval = 1000;
            // 
            // pnlAdvMappingStatus
            // 
            pnlAdvMappingStatus.BackColor = Color.FromArgb(255, 240, 225);
            pnlAdvMappingStatus.BorderStyle = BorderStyle.FixedSingle;
            pnlAdvMappingStatus.Controls.Add(lblAdvConv);
            pnlAdvMappingStatus.Controls.Add(lblAdvProgress);
            pnlAdvMappingStatus.Location = new Point(3, 740);
            pnlAdvMappingStatus.Name = "pnlAdvMappingStatus";
            pnlAdvMappingStatus.Size = new Size(783, 50);
            pnlAdvMappingStatus.TabIndex = 14;
            // 
            // lblAdvConv
            // 
            lblAdvConv.AutoSize = true;
            lblAdvConv.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblAdvConv.Location = new Point(21, 9);
            lblAdvConv.Name = "lblAdvConv";
            lblAdvConv.Size = new Size(114, 13);
            lblAdvConv.TabIndex = 21;
            lblAdvConv.Text = "<Progress Database>";
            // 
            // lblAdvProgress
            // 
            lblAdvProgress.AutoSize = true;
            lblAdvProgress.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblAdvProgress.Location = new Point(21, 31);
            lblAdvProgress.Name = "lblAdvProgress";
            lblAdvProgress.Size = new Size(93, 13);
            lblAdvProgress.TabIndex = 20;
            lblAdvProgress.Text = "<Progress Label>";
            // 
            // rtxtProgress
            // 
            rtxtProgress.BackColor = Color.FromArgb(255, 240, 225);
            rtxtProgress.BorderStyle = BorderStyle.None;
            rtxtProgress.Font = new Font("Tahoma", 8.25F);
            rtxtProgress.Location = new Point(21, 35);
            rtxtProgress.Name = "rtxtProgress";
            rtxtProgress.ReadOnly = true;
            rtxtProgress.Size = new Size(754, 36);
            rtxtProgress.TabIndex = 20;
            rtxtProgress.Text = "<Progress>";
            // 
            // ProTesTConverterPanel
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(pnlAdvMappingStatus);
            Controls.Add(pnlStatus);
            Controls.Add(grpCharDb);
            Controls.Add(grpDb);
            Name = "ProTesTConverterPanel";
            Size = new Size(831, 854);
            grpDb.ResumeLayout(false);
            grpDb.PerformLayout();
            grpConvType.ResumeLayout(false);
            grpConvType.PerformLayout();
            ((ISupportInitialize)spinCustomFreq).EndInit();
            grpCharDb.ResumeLayout(false);
            grpCharDb.PerformLayout();
            pnlStatus.ResumeLayout(false);
            pnlStatus.PerformLayout();
            pnlAdvMappingStatus.ResumeLayout(false);
            pnlAdvMappingStatus.PerformLayout();
            ResumeLayout(false);
        }

        #endregion // Designer
    }
}
