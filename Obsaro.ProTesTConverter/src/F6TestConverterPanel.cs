/*
 * Converts one or more selected test database files into an output folder, optionally with
 * characteristic data, by running a converter object on a BackgroundWorker. The convert click
 * checks the sources and the first file, saves preferences, can ask for advanced nameplate
 * options, and then builds the converter from the current control values and starts the worker.
 * The worker's DoWork hands the worker to the converter, and the progress codes it reports are
 * routed to the status labels. When the worker finishes, the completed handler picks an error,
 * warning, cancelled or success message, unlocks the inputs and refreshes the file browser. A
 * status panel is kept behind the input group and brought to the front for each run.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using Obsaro.UI;
using Obsaro.UI.Shared;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.LeafPanels;
using Obsaro.F6.Preferences;
using Obsaro.F6.UI;

using Obsaro.Converter.Library;
using Obsaro.Util;

using Obsaro.ProTesT.Common;

using Obsaro.F6.DeviceLibraries.Common;

using Obsaro.ProTesTConverter.LocalizedStrings;
using Obsaro.UI.Shared.Print;
using ProtectionSuite.Framework.Applications;
using Obsaro.DataTools.Converter.Common;
using Obsaro.Doc_Pro.Common;
using Obsaro.F6.Model;

namespace Obsaro.ProTesTConverter
{
	/// <summary>
	/// Converter panel for F6Test databases.
	/// </summary>
	public class F6TestConverterPanel : ConverterPanel
	{
		#region Private Member Variables

		/// <summary>
		/// Running totals built from RelayIncrementer progress reports. All four are reset by the
		/// convert click, and InitConversion resets the last three again.
		/// </summary>
		private int _dbCount;
		private int _relayCount;
		private int _tpCount;
		private int _testCount;

		/// <summary>
		/// Read by InitDataConverter into the converter's bEraseFolder. InitConversion sets it from
		/// the erase checkbox for database runs and to true for any other run.
		/// </summary>
		private bool _bEraseTargetFolder;

		/// <summary>
		/// The converter for the current run. Each InitDataConverter call replaces it, and it is
		/// kept after the run so PostDbConversionTasks can read its errors.
		/// </summary>
		private Obsaro.Converter.Library.DataConverter _oF6TestDataConverter;

		/// <summary>
		/// CancelDbConversion sets this and DoWork clears it at the start of a run.
		/// PostDbConversionTasks reads it to choose the cancelled message.
		/// </summary>
		private bool m_bIsConversionCancelled;

		/// <summary>
		/// SetDatabaseConversion sets this to true after every finished run. ConvertCharacteristic
		/// requires it to be true.
		/// </summary>
		private bool m_IsDbConversionComplete;

		#endregion Private Member Variables

		#region Controls

		// Required designer variable.
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblDbFile;
		private System.Windows.Forms.TextBox txtDbFile;
		private System.Windows.Forms.CheckBox chkBoxErase;

		private System.Windows.Forms.GroupBox grpDb;
		private System.Windows.Forms.GroupBox grpCharDb;

		private System.ComponentModel.BackgroundWorker thrDbConversion;
		private System.ComponentModel.BackgroundWorker thrCharConversion;

		private Label lblFolder;
		private HintPanelButton btnBrowseDestFolder;
		private TextBox txtDestFolder;

		/// <summary>
		/// The destination folder is tracked separately from the text box. It is saved to
		/// preferences on convert, but the converter takes txtDestFolder.Text, so a folder typed
		/// into the box reaches the converter without changing this property.
		/// </summary>
		private string ValidDestinationFolder { get; set; }
		private Label lblNoDbEngine;

		private Panel pnlStatus;
		private HintPanelButton btnViewError;
		private HintPanelButton btnClose;
		private Label lblProgressPath;
		private Label lblProgressDetail;

		private HintPanelButton btnCancel;

		#endregion Controls

		/// <summary>
		/// Nothing in this class changes this value, so every converter built here gets Test.
		/// </summary>
		private ETestOrWorksheetType _enumTestOrWorksheetType = ETestOrWorksheetType.Test;

		public override String HelpContext
		{
			get
			{
				return "512";
			}
		}

		#region Controls
		private CheckBox chkActivateChar;
		private Label lblCharPath;
		private HintPanelButton btnBrowseCharXmlPath;
		private TextBox txtCharDestXmlPath;
		private CheckBox chkAdvanced;
		private HintPanelButton btnConvertDB;

		private ToolTip toolTip1;
		private Label lblProgressDb;
		private CheckBox chkCharacteristicDb;
		private HintPanelButton btnSelectSrc;
		private RichTextBox rtxtProgress;

		#endregion Controls

		#region Contructors and Destructor

		/// <summary>
		/// InitializeComponent has to run first, because every later step uses the controls it
		/// creates. The worker events are wired inside InitializeComponent, while the button clicks
		/// are wired here.
		/// </summary>
		public F6TestConverterPanel(SessionF6Preferences oPreferences)
			: base(oPreferences)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			InitializeLiterals();

			// The designer's placeholder texts are cleared so the status panel starts empty.
			lblProgressDb.Text = rtxtProgress.Text = lblProgressDetail.Text = lblProgressPath.Text = String.Empty;

			btnViewError.Click += new EventHandler(btnViewError_Click);
			btnClose.Click += new EventHandler(btnClose_Click);
			btnCancel.Click += new EventHandler(this.btnCancel_Click);

			btnSelectSrc.Click += new EventHandler(btnSelectSrc_Click);
			btnBrowseDestFolder.Click += new EventHandler(btnBrowseDestFolder_Click);
			btnBrowseCharXmlPath.Click += new EventHandler(btnBrowseDestCharXmlPath_Click);

			btnConvertDB.Click += new EventHandler(btnConvertDB_Click);

			this.m_eLegacyDb = ELegacyDb.F6Test;

			InitializeFileSelection();

			InitializeDestinationFolder("");

			this.HintControls = new Control[] { };
			this.HintText = "  ";

			this.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Only stores the folder. The text box is filled later, when OnLoad calls
		/// SetDestinationFolder.
		/// </summary>
		private void InitializeDestinationFolder(string newFolder)
		{
			// An empty argument means the saved preference folder is used. If the folder chosen by
			// either route does not exist, the default relay output folder is used instead.
			this.ValidDestinationFolder = (newFolder == "") ? this.m_oSessionPreferences.ConverterF6tRelayOutFolder : newFolder;

			if (!Directory.Exists(this.ValidDestinationFolder))
			{
				this.ValidDestinationFolder = SessionF6Preferences.Default_ConverterRelayOutFolder;
			}
		}

		private void SetDestinationFolder()
		{
			this.txtDestFolder.Text = this.ValidDestinationFolder;
		}

		/// <summary>
		/// ShowHideControls(true) also makes btnClose visible. It stays out of sight because its
		/// status panel is sent behind the input group a few lines later.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			this.ShowHideControls(true);
			this.btnViewError.Visible = false;

			// The source text is cleared on every load, even though file selection was set up in
			// the constructor.
			this.txtDbFile.Text = string.Empty;
			this.SetDestinationFolder();

			// The status panel starts halfway down the database group and is sent behind it, so it
			// stays hidden until InitConversion brings it to the front. With the designer values
			// (Top 5, Height 410) it sits at Top 210.
			this.pnlStatus.Top = grpDb.Top + (grpDb.Height / 2);
			this.pnlStatus.Left = grpDb.Left;
			this.pnlStatus.Width = grpDb.Width;
			this.pnlStatus.SendToBack();

			TestConversionRequirements();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
		}

		/// <summary>
		/// An ImageIndex of -1 leaves the shared hint label without an image while this panel is
		/// active.
		/// </summary>
		public override void OnActivated()
		{
			((OuterTabPanelBase)this.Dispatcher.MainForm.OuterTabPanel).HintPanel.HintLabel.ImageIndex = -1;
		}

		#endregion
				
		#region Event Handlers
		
		/// <summary>
		/// Runs on the UI thread. It returns when the worker starts, or earlier when there are no
		/// sources, CheckFile rejects the first file, the advanced dialog is not confirmed with OK,
		/// or the characteristic path is missing.
		/// </summary>
		private void btnConvertDB_Click(object sender, System.EventArgs e)
		{
			VerifySources();
			// VerifySources runs first because the conversion needs at least one source file. The
			// first file also provides the database name used for checks and the converter.
			if (this.m_FileList.Count < 1) return;

			string sFirstDbFile = this.m_FileList[0].FileName;

			// Both preferences are saved before the file check, so the choices are remembered even
			// when CheckFile rejects the file.
			this.SaveFileInPreference(sFirstDbFile);
			// The tracked folder is saved here, not the text box contents.
			this.SaveDestFolderInPreference(ValidDestinationFolder);

			if (!CheckFile(sFirstDbFile, ConverterPanel.ECheck.Db))
				return;

			if (this.chkAdvanced.Checked)
			{
				// The converter has to exist before the dialog opens, because the dialog's sample
				// path comes from DeepestLocationPath.
				this.InitDataConverter(sFirstDbFile);

				// The dialog is disposed when the using block ends, so its options are copied onto
				// the converter before that happens.
				using (AdvancedNameplateConversionDialog advDlg = new AdvancedNameplateConversionDialog(this.m_oSessionPreferences, false))
				{
					advDlg.SampleLocationPath = _oF6TestDataConverter.DeepestLocationPath;

					DialogResult userClick = advDlg.ShowDialog(this.TopLevelControl);

					if (userClick == DialogResult.OK)
					{
						_oF6TestDataConverter.AdvancedNamePlateConversionOptions = advDlg.AdvancedNameplateConversionOptions;
					}
					else
					{
						return;
					}
				}
			}

			// The characteristic output path is required only when characteristic data is to be
			// converted.
			if (this.chkCharacteristicDb.Checked && this.txtCharDestXmlPath.Text == string.Empty)
			{
				MessageBox.Show("$Please specify the output path for characteristics");
				return;
			}

			try
			{
				// The matching reset runs in finally when the worker did not start, including when
				// an exception is caught, and otherwise when the worker completes.
				ResultInfoValue.SuppressEvaluationOfUnratedResult = true;

				// Only the convert click resets _dbCount. InitConversion resets the other three
				// counters again when the worker is started.
				this._dbCount = 0;
				this._relayCount = 0;
				this._tpCount = 0;
				this._testCount = 0;

				this.lblProgressPath.Text = this.rtxtProgress.Text = this.lblProgressDetail.Text = this.lblProgressDb.Text = String.Empty;

				// ExecuteDbConversion only starts the worker. The results arrive later in
				// thrDBConversion_RunWorkerDbCompleted.
				this.ExecuteDbConversion(sFirstDbFile);
			}
			catch (Exception ex)
			{
				// The message gets the full exception text, including the stack trace.
				MessageBox.Show(LocalizedStrings.SR.Protest_ConversionFailed(ex.ToString()));
			}
			finally
			{
				if (!this.thrDbConversion.IsBusy)
					ResultInfoValue.SuppressEvaluationOfUnratedResult = false;
			}
		}

		/// <summary>
		/// Only hides the status panel behind the input group. The converter and the counters
		/// remain for the next run.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			// The error log is deleted when the status panel is closed.
			if (!string.IsNullOrEmpty(this._logFilename))
			{
				FileHelper.DeleteFile(this._logFilename);
			}

			this.pnlStatus.SendToBack();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Cancelling is only requested while the worker is still running, so a late click
			// after completion does nothing.
			if (this.thrDbConversion.IsBusy)
				this.CancelDbConversion();
		}

		/// <summary>
		/// The menu is built on the first click and reused after that. It opens at offset (0, 10)
		/// relative to the button.
		/// </summary>
		private void btnSelectSrc_Click(object sender, EventArgs e)
		{
			if (this.m_oMultipselectMenu == null)
				this.BuildMultiselectMenu();

			this.m_oMultipselectMenu.Show(this.btnSelectSrc, new System.Drawing.Point(0, 10));
		}

		private void btnBrowseDestCharXmlPath_Click(object sender, EventArgs e)
		{
			// The box takes whatever the browse helper returns, so an empty result clears an
			// earlier path.
			this.txtCharDestXmlPath.Text = this.BrowseCharacteristicDestXmlPath();
		}

		private void btnBrowseDestFolder_Click(object sender, EventArgs e)
		{
			// The folder dialog starts at the current destination.
			string newFolder = this.SelectFolder(this.ValidDestinationFolder);

			// An empty string from SelectFolder means no folder was chosen, and the current folder
			// is kept.
			if (newFolder == "") return;

			txtDestFolder.Text = newFolder;
			this.ValidDestinationFolder = newFolder;
		}

		/// <summary>
		/// A new message form is created from _logFilename on each click. Any exception while it is
		/// shown is displayed as text instead of being passed on.
		/// </summary>
		private void btnViewError_Click(object sender, EventArgs e)
		{
			try
			{
				ViewMessagesForm messageForm = new ViewMessagesForm(this._logFilename);
				messageForm.ShowDialog();
			}
			catch (Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.ToString());
			}
		}

		private void thrCharConversion_DoWork(object sender, DoWorkEventArgs e)
		{
		}

		private void thrCharConversion_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Only code 1 with a ConversionProgress payload updates the text.
			if (e.ProgressPercentage == (int)EConvertProgress.OverallRelay && e.UserState != null)
			{
				ConversionProgress conProgress = e.UserState as ConversionProgress;
				String sStatus = LocalizedStrings.SR.MsgCharacteristicProgress(conProgress.CurrentIndex, conProgress.TotalCount, conProgress.Name);
				this.rtxtProgress.Text = sStatus;
				this.rtxtProgress.Refresh();
			}
		}

		/// <summary>
		/// The buttons are set after the post tasks, the same way the database worker's completed
		/// handler sets them.
		/// </summary>
		private void thrCharConversion_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.PostCharConversionTasks(e.Cancelled);

			this.btnClose.Visible = true;
			this.btnCancel.Visible = false;
		}

		/// <summary>
		/// Runs on the worker thread. ConvertData gets the worker and its event args, and this
		/// handler reports no progress itself.
		/// </summary>
		private void thrDBConversion_DoWork(object sender, DoWorkEventArgs e)
		{
			// If no converter was built, the worker finishes without converting anything.
			if (_oF6TestDataConverter != null)
			{
				m_bIsConversionCancelled = false;
				_oF6TestDataConverter.IsCharConversion = false;
				
				// ProcessCharData is only ever switched on here, never off.
				if (chkCharacteristicDb.Checked)
				{
					_oF6TestDataConverter.ProcessCharData = chkCharacteristicDb.Checked;
				}
				
				_oF6TestDataConverter.ConvertData(sender as BackgroundWorker, e);
			}
		}

		/// <summary>
		/// The worker raises this on the thread that started it, here the UI thread, so the labels
		/// can be updated directly.
		/// </summary>
		private void thrDBConversion_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Progress codes from the converter: 0 is a status line, 4 is the per-database header,
			// 1 is item progress, 2 is a batch of counts to add up, and 3 is the current path.
			// Code 0 and code 4 can fall through to the checks below, but nothing there matches
			// them.
			if (e.ProgressPercentage == (int)EConvertProgress.Message)
			{
				if (e.UserState != null)
				{
					ConversionProgress conProgress = e.UserState as ConversionProgress;
					rtxtProgress.Text = conProgress.StatusString;

					rtxtProgress.Refresh();
				}
			}
			else if (e.ProgressPercentage == (int)EConvertProgress.DbFileCount) //Show in Green
			{
				ConversionProgress conProgress = e.UserState as ConversionProgress;
				if (e.UserState != null)
				{
					// A new database clears the previous item text and path, and shows its header
					// in lblProgressDb.
					rtxtProgress.Text = lblProgressPath.Text = String.Empty;
					lblProgressDb.Text = conProgress.StatusString;
					lblProgressDb.Refresh();

					rtxtProgress.Refresh();
					lblProgressDetail.Refresh();
					lblProgressPath.Refresh();
				}
			}

			// DoWork sets IsCharConversion to false before ConvertData, so the characteristic
			// branch is taken only if the converter turns the flag on during the run.
			if (e.ProgressPercentage == (int)EConvertProgress.OverallRelay)
			{
				if (e.UserState != null)
				{
					ConversionProgress conProgress = e.UserState as ConversionProgress;
					// During characteristic conversion, a non-empty status string takes priority
					// over the formatted index/total/name message.
					if (_oF6TestDataConverter.IsCharConversion)
					{
						if (conProgress.StatusString != String.Empty)
						{
							rtxtProgress.Text = conProgress.StatusString;
						}
						else
						{
							string sStatus = LocalizedStrings.SR.MsgCharacteristicProgress(conProgress.CurrentIndex, conProgress.TotalCount, conProgress.Name);
							rtxtProgress.Text = sStatus;
						}
					}
					else
					{
						rtxtProgress.Text = LocalizedStrings.SR.MsgRelayProgress(conProgress.CurrentIndex, conProgress.TotalCount, conProgress.Name);
					}

					rtxtProgress.Refresh();
					// Returning here skips the later checks, which could not match this code
					// anyway.
					return;
				}
			}
			else if (e.ProgressPercentage == (int)EConvertProgress.RelayIncrementer)
			{
				if (e.UserState != null)
				{
					RelayChildrenCount relayCounts = e.UserState as RelayChildrenCount;

					// The counts are added up across reports, not replaced. They are reset to zero
					// before each run in btnConvertDB_Click.
					this._dbCount += relayCounts.DbCount;
					this._relayCount += relayCounts.RelayCount;
					this._tpCount += relayCounts.TestPlanCount;
					this._testCount += relayCounts.TestCount;

					// While _dbCount is still 0, only the first database's totals are known, so
					// the single-database message is shown. After that, the overall message is
					// shown. For example, DbCount 2, relays 5, plans 9 and tests 40 produce the
					// overall text.
					lblProgressDetail.Text = (this._dbCount > 0) ?
																		LocalizedStrings.SR.MsgOverallProgress(this._dbCount, _relayCount, _tpCount, _testCount, 0) :
																		LocalizedStrings.SR.MsgFirstDbProgress(this._relayCount, _tpCount, _testCount, 0);

					lblProgressDetail.Refresh();
					return;
				}
			}
			else if (e.ProgressPercentage == (int)EConvertProgress.Relay)
			{
				// For code 3 the payload is the path string itself, not a ConversionProgress
				// object.
				lblProgressPath.Text = e.UserState as String;
				lblProgressPath.Refresh();
			}
		}

		/// <summary>
		/// Runs on the UI thread once DoWork has ended. It clears the suppression flag that the
		/// convert click left set for the running worker.
		/// </summary>
		private void thrDBConversion_RunWorkerDbCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			ResultInfoValue.SuppressEvaluationOfUnratedResult = false;

			this.PostDbConversionTasks(e.Cancelled);

			this.btnClose.Visible = true;
			this.btnCancel.Visible = false;
		}

		#endregion Event Handlers

		#region Private Methods

		/// <summary>
		/// InitConversion runs before InitDataConverter, so a converter rebuilt here gets the erase
		/// choice just read from the checkbox.
		/// </summary>
		private void ExecuteDbConversion(String sFirstDbFile)
		{
			this.InitConversion(true);

			// In advanced mode the converter was already built before the dialog and holds the
			// nameplate options the user chose. Rebuilding it here would throw those options away,
			// so it is only rebuilt when it is missing or advanced mode is off.
			if (_oF6TestDataConverter == null || !this.chkAdvanced.Checked)
				this.InitDataConverter(sFirstDbFile);

			// The cancel button is shown only while a run is active. Both completed handlers hide
			// it again.
			btnCancel.Visible = true;

			// InitConversion has already disabled the convert button through
			// ShowHideControls(false), so a second click cannot reach this call during a run.
			thrDbConversion.RunWorkerAsync();
		}

		/// <summary>
		/// Builds a new converter from the current control values. The destination comes from the
		/// text box, and the characteristic path may be empty when that option is off.
		/// </summary>
		private void InitDataConverter(String sFirstDbFile)
		{
			_oF6TestDataConverter = new F6TestDataConverter();

			_oF6TestDataConverter.DbFilename = sFirstDbFile;
			_oF6TestDataConverter.XmlPath = String.Empty;
			_oF6TestDataConverter.bEraseFolder = _bEraseTargetFolder;
			_oF6TestDataConverter.BaseFrequency = _baseFrequency;
			_oF6TestDataConverter.TestOrWorksheetType = _enumTestOrWorksheetType;

			_oF6TestDataConverter.DbConversionFileList = this.m_FileList;
			_oF6TestDataConverter.DestinationFolderPath = this.txtDestFolder.Text;
			_oF6TestDataConverter.CharFolderPath = this.txtCharDestXmlPath.Text;

			if (this.chkAdvanced.Checked)
			{
				// The deepest-location list is built before the options are set, because
				// btnConvertDB_Click reads DeepestLocationPath right after this call. If the user
				// confirms the dialog, its result replaces the options set here.
				_oF6TestDataConverter.SetDeepestLocationList();
				_oF6TestDataConverter.AdvancedNamePlateConversionOptions = this.AdvancedNameplateConversionOptions;
			}
		}

		/// <summary>
		/// ExecuteDbConversion passes true. With false, the counters are kept and the target folder
		/// is always erased.
		/// </summary>
		private void InitConversion(Boolean bIsDbConversion)
		{
			// The wait cursor set here is restored in CancelDbConversion or PostDbConversionTasks.
			Cursor.Current = Cursors.WaitCursor;

			if (bIsDbConversion)
			{
				this._relayCount = 0;
				this._tpCount = 0;
				this._testCount = 0;
			}

			this.rtxtProgress.Text = LocalizedStrings.SR.MsgInitializing;
			this.lblProgressPath.Text = this.lblProgressDetail.Text = this.lblProgressDb.Text = String.Empty;

			// The progress box takes the label's background colour, which clears any yellow or
			// green left over from the previous run.
			this.SetTextBackColor(this.rtxtProgress, this.lblProgressDb.BackColor);

			this.pnlStatus.BringToFront();
			this.pnlStatus.Refresh();

			this.btnViewError.Visible = false;

			// Only a database conversion follows the erase checkbox. Any other conversion always
			// erases the target folder.
			this._bEraseTargetFolder = (bIsDbConversion) ? this.chkBoxErase.Checked : true;

			// Locks the inputs for the run. PostDbConversionTasks or CancelDbConversion unlock
			// them.
			this.ShowHideControls(false);
		}

		private void TestConversionRequirements()
		{
		}

		/// <summary>
		/// Shows the warning label and disables only the convert button. The other inputs stay
		/// usable.
		/// </summary>
		private void DisableConversion(Boolean bIsSomeDriverPresent)
		{
			// A driver that is present but too old gets the Sybase 12 message. No driver at all
			// gets the generic one.
			this.lblNoDbEngine.Text = bIsSomeDriverPresent ? LocalizedStrings.SR.Protest_Sybase12NotInstalledLabel : LocalizedStrings.SR.Protest_SybaseNotInstalledLabel;
			this.lblNoDbEngine.Visible = true;

			this.btnConvertDB.Enabled = false;
		}

		/// <summary>
		/// Runs on the UI thread. The inputs are unlocked and the cursor is restored at once,
		/// without waiting for the worker to finish.
		/// </summary>
		private void CancelDbConversion()
		{
			// The flag is set before CancelAsync so that PostDbConversionTasks can report the stop
			// even when the worker does not end as cancelled.
			m_bIsConversionCancelled = true;

			rtxtProgress.Text = LocalizedStrings.SR.MsgStopPending;

			// Cancel the asynchronous operation.
			thrDbConversion.CancelAsync();

			this.ShowHideControls(true);

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Message priority: the converter's exception text when the run was cancelled with an
		/// exception, then recorded errors in yellow, then a user stop, then green success.
		/// </summary>
		private void PostDbConversionTasks(Boolean bCancel)
		{
			if (_oF6TestDataConverter != null)
			{
				if (bCancel && _oF6TestDataConverter.ErrorException != null)
				{
					Exception err = _oF6TestDataConverter.ErrorException;
					// This one exception type gets a localized upgrade message. Any other
					// exception shows its raw Message.
					if (err is Sybase12DriverMissingException)
					{
						rtxtProgress.Text = LocalizedStrings.SR.Protest_Sybase12UpgradeFailed;
					}
					else
					{
						rtxtProgress.Text = err.Message;
					}
				}
				else
				{
					// The error element is stored in the panel field before HasErrors is called,
					// and only then is the log written.
					this._converterErrorElement = _oF6TestDataConverter.ErrorElement;
					// Recorded errors are checked first, so a run with errors shows the yellow
					// warning even if the user also pressed Cancel.
					if (this._converterErrorElement != null && this.HasErrors())
					{
						WriteErrorsToFile(this._oF6TestDataConverter.DestinationFolderPath);

						this.btnViewError.Visible = true;
						rtxtProgress.Text = LocalizedStrings.SR.MsgConversionCompletedWithErrors;
						this.SetTextBackColor(this.rtxtProgress, System.Drawing.Color.Yellow); // Yellow when warnings
					}
					else if (m_bIsConversionCancelled == true)
					{
						// The cancelled message depends on whether characteristic conversion was
						// ticked.
						rtxtProgress.Text = chkCharacteristicDb.Checked ? LocalizedStrings.SR.MsgCharConversionCancelled : LocalizedStrings.SR.MsgDbConversionCancelled;
						lblProgressDb.Text = lblProgressPath.Text = String.Empty;
					}
					else
					{
						rtxtProgress.Text = LocalizedStrings.SR.MsgConversionComplete;
						this.SetTextBackColor(this.rtxtProgress, m_oGreenBackColor);

						lblProgressDb.Text = String.Empty;
						lblProgressPath.Text = String.Empty;

						// The characteristic is only opened after a run that ends with no errors
						// and no user stop.
						this.MakeCharacteristicActive();
					}

					rtxtProgress.Refresh();
				}
			}

			// Runs on every outcome, so the inputs are unlocked even after an error. After a user
			// stop, this repeats the unlock that CancelDbConversion already did.
			this.ShowHideControls(true);

			Cursor.Current = Cursors.Default;

			((FileLeafPanelBase)base.Dispatcher.MainForm.FindInnerTabPanelBySelectors(
				ECysaRoMainTabs.Files,
				EFilePanelTab.Browser)).RefreshFileList();

			// The flag is set after every finished run, including failed and cancelled ones,
			// because this line is outside all the branches.
			this.SetDatabaseConversion(true);
		}

		/// <summary>
		/// All three conditions must hold: characteristic conversion ticked, activation ticked and
		/// a non-empty output path.
		/// </summary>
		private void MakeCharacteristicActive()
		{
			if (this.chkCharacteristicDb.Checked && this.chkActivateChar.Checked && !String.IsNullOrEmpty(this.txtCharDestXmlPath.Text))
			{
				((F6Dispatcher)this.Dispatcher).OpenCharacteristics((Form)this.Dispatcher.MainForm, this.txtCharDestXmlPath.Text);
			}
		}

		/// <summary>
		/// Sets the status of the last convrsion
		/// If successful, second conversion i.e. Char conversion can be done
		/// </summary>
		/// <param name="bComplete"></param>
		private void SetDatabaseConversion(bool bComplete)
		{
			m_IsDbConversionComplete = bComplete;
		}

		private void ConvertCharacteristic()
		{
			// This runs only after a database conversion has been marked complete and an output
			// path has been given.
			if (this.m_IsDbConversionComplete && !String.IsNullOrEmpty(txtCharDestXmlPath.Text))
			{
				MessageBox.Show("tbd:Convert characteristics");
			}
		}

		private void ExecuteCharConversion()
		{
		}

		private void CancelCharConversion()
		{
		}

		private void PostCharConversionTasks(Boolean bCancel)
		{
		}
		#endregion Private Methods

		#region User Interface Functions

		/// <summary>
		/// Replaces the designer's placeholder strings with localized texts.
		/// </summary>
		private void InitializeLiterals()
		{
			this.grpDb.Text = LocalizedStrings.SR.Frm_F6TestDB;
			lblDbFile.Text = LocalizedStrings.SR.Frm_F6TestDBFile;
			lblFolder.Text = LocalizedStrings.SR.Frm_ProtestDBFolder;
			chkBoxErase.Text = LocalizedStrings.SR.Frm_EraseFirst;
			btnConvertDB.Text = LocalizedStrings.SR.Frm_btnConvertF6TestDB;

			this.grpCharDb.Text = LocalizedStrings.SR.Frm_CharDB;
			this.chkCharacteristicDb.Text = LocalizedStrings.SR.Frm_CheckConvertCharacteristicData;

			this.btnClose.Text = LocalizedStrings.SR.Frm_btnClose;
			this.btnViewError.Text = LocalizedStrings.SR.Frm_btnViewErrs;
			this.btnCancel.Text = LocalizedStrings.SR.Frm_CancelConversion;

			this.lblNoDbEngine.Text = LocalizedStrings.SR.Frm_NoF6TestDbEngine;
			this.lblCharPath.Text = LocalizedStrings.SR.MsgSelectCharPath;
			this.chkActivateChar.Text = LocalizedStrings.SR.MsgMakeActive;
			this.chkAdvanced.Text = LocalizedStrings.SR.Frm_AdvancedF6TestMap;

			this.btnSelectSrc.Text = LocalizedStrings.SR.Select_Conversion_Source;
		}

		/// <summary>
		/// Enable / disable other controls while conversion is happening.
		/// </summary>
		/// <param name="bShow"></param>
		private void ShowHideControls(Boolean bShow)
		{
			// While a conversion runs, the destination, convert button and characteristic option
			// are locked. Passing true unlocks them again.
			this.txtDestFolder.ReadOnly = !bShow;
			this.btnBrowseDestFolder.Enabled = bShow;

			// The close button follows the same flag, so it is hidden during a run. The completed
			// handlers show it again.
			this.btnClose.Visible = bShow;
			this.btnConvertDB.Enabled = bShow;
			this.chkCharacteristicDb.Enabled = bShow;
			this.btnViewError.Enabled = bShow;
		}

		#endregion User Interface Functions

		private void DoLayout()
		{
			// The group is centred horizontally, but never placed left of 1. With width 831 and
			// group width 796, Left becomes 17.
			grpDb.Left = Math.Max(1, (ClientRectangle.Width - grpDb.Width) / 2);

			// The status panel is centred the same way, using its own width.
			pnlStatus.Left = Math.Max(1, (ClientRectangle.Width - pnlStatus.Width) / 2);
		}

		protected override void SetDbFileText(string sDbFileText)
		{
			txtDbFile.Text = sDbFileText;
			// The tooltip repeats the text, so the whole source text can be read when it is longer
			// than the box.
			toolTip1.SetToolTip(txtDbFile, txtDbFile.Text);
		}

		protected override void Dispose(bool disposing)
		{
			// The container owns the buttons and the tooltip that were created with it, so
			// disposing it also disposes them.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Inilitalization
		
		/// <summary>
		/// Besides the layout, this turns on progress reporting and cancellation for both workers
		/// and wires their DoWork, ProgressChanged and RunWorkerCompleted events, which the
		/// handlers above depend on. The advanced checkbox and the cancel and close buttons start
		/// hidden, and the erase and activate checkboxes start ticked.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblDbFile = new System.Windows.Forms.Label();
			this.txtDbFile = new System.Windows.Forms.TextBox();
			this.chkBoxErase = new System.Windows.Forms.CheckBox();
			this.grpDb = new System.Windows.Forms.GroupBox();
			this.btnSelectSrc = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.grpCharDb = new System.Windows.Forms.GroupBox();
			this.chkCharacteristicDb = new System.Windows.Forms.CheckBox();
			this.chkActivateChar = new System.Windows.Forms.CheckBox();
			this.lblCharPath = new System.Windows.Forms.Label();
			this.btnBrowseCharXmlPath = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.txtCharDestXmlPath = new System.Windows.Forms.TextBox();
			this.btnConvertDB = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.chkAdvanced = new System.Windows.Forms.CheckBox();
			this.lblNoDbEngine = new System.Windows.Forms.Label();
			this.lblFolder = new System.Windows.Forms.Label();
			this.btnBrowseDestFolder = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.txtDestFolder = new System.Windows.Forms.TextBox();
			this.thrDbConversion = new System.ComponentModel.BackgroundWorker();
			this.thrCharConversion = new System.ComponentModel.BackgroundWorker();
			this.pnlStatus = new System.Windows.Forms.Panel();
			this.rtxtProgress = new System.Windows.Forms.RichTextBox();
			this.lblProgressDb = new System.Windows.Forms.Label();
			this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.btnViewError = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.btnClose = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.lblProgressPath = new System.Windows.Forms.Label();
			this.lblProgressDetail = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.grpDb.SuspendLayout();
			this.grpCharDb.SuspendLayout();
			this.pnlStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDbFile
			// 
			this.lblDbFile.AutoSize = true;
			this.lblDbFile.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDbFile.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDbFile.Location = new System.Drawing.Point(19, 29);
			this.lblDbFile.Name = "lblDbFile";
			this.lblDbFile.Size = new System.Drawing.Size(253, 14);
			this.lblDbFile.TabIndex = 0;
			this.lblDbFile.Text = "$Select F6Test Database File(s) or folder";
			// 
			// txtDbFile
			// 
			this.txtDbFile.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDbFile.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtDbFile.Location = new System.Drawing.Point(15, 78);
			this.txtDbFile.Name = "txtDbFile";
			this.txtDbFile.ReadOnly = true;
			this.txtDbFile.Size = new System.Drawing.Size(721, 22);
			this.txtDbFile.TabIndex = 1;
			// 
			// chkBoxErase
			// 
			this.chkBoxErase.AutoSize = true;
			this.chkBoxErase.Checked = true;
			this.chkBoxErase.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBoxErase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkBoxErase.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkBoxErase.Location = new System.Drawing.Point(20, 158);
			this.chkBoxErase.Name = "chkBoxErase";
			this.chkBoxErase.Size = new System.Drawing.Size(218, 17);
			this.chkBoxErase.TabIndex = 2;
			this.chkBoxErase.Text = "$Erase target folder before conversion?";
			this.chkBoxErase.UseVisualStyleBackColor = true;
			// 
			// grpDb
			// 
			this.grpDb.Controls.Add(this.btnSelectSrc);
			this.grpDb.Controls.Add(this.grpCharDb);
			this.grpDb.Controls.Add(this.btnConvertDB);
			this.grpDb.Controls.Add(this.chkAdvanced);
			this.grpDb.Controls.Add(this.lblNoDbEngine);
			this.grpDb.Controls.Add(this.lblFolder);
			this.grpDb.Controls.Add(this.btnBrowseDestFolder);
			this.grpDb.Controls.Add(this.txtDestFolder);
			this.grpDb.Controls.Add(this.txtDbFile);
			this.grpDb.Controls.Add(this.chkBoxErase);
			this.grpDb.Controls.Add(this.lblDbFile);
			this.grpDb.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpDb.ForeColor = System.Drawing.Color.Navy;
			this.grpDb.Location = new System.Drawing.Point(5, 5);
			this.grpDb.Name = "grpDb";
			this.grpDb.Size = new System.Drawing.Size(796, 410);
			this.grpDb.TabIndex = 3;
			this.grpDb.TabStop = false;
			this.grpDb.Text = "$F6Test Database";
			// 
			// btnSelectSrc
			// 
			this.btnSelectSrc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnSelectSrc.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSelectSrc.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnSelectSrc.Location = new System.Drawing.Point(15, 49);
			this.btnSelectSrc.Name = "btnSelectSrc";
			this.btnSelectSrc.Size = new System.Drawing.Size(270, 23);
			this.btnSelectSrc.TabIndex = 19;
			this.btnSelectSrc.Text = "$Select Conversion Source...";
			this.btnSelectSrc.UseVisualStyleBackColor = true;
			// 
			// grpCharDb
			// 
			this.grpCharDb.Controls.Add(this.chkCharacteristicDb);
			this.grpCharDb.Controls.Add(this.chkActivateChar);
			this.grpCharDb.Controls.Add(this.lblCharPath);
			this.grpCharDb.Controls.Add(this.btnBrowseCharXmlPath);
			this.grpCharDb.Controls.Add(this.txtCharDestXmlPath);
			this.grpCharDb.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpCharDb.ForeColor = System.Drawing.Color.Navy;
			this.grpCharDb.Location = new System.Drawing.Point(16, 205);
			this.grpCharDb.Name = "grpCharDb";
			this.grpCharDb.Size = new System.Drawing.Size(771, 159);
			this.grpCharDb.TabIndex = 4;
			this.grpCharDb.TabStop = false;
			this.grpCharDb.Text = "$Characteristic Database";
			// 
			// chkCharacteristicDb
			// 
			this.chkCharacteristicDb.AutoSize = true;
			this.chkCharacteristicDb.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chkCharacteristicDb.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkCharacteristicDb.Location = new System.Drawing.Point(23, 38);
			this.chkCharacteristicDb.Name = "chkCharacteristicDb";
			this.chkCharacteristicDb.Size = new System.Drawing.Size(166, 17);
			this.chkCharacteristicDb.TabIndex = 19;
			this.chkCharacteristicDb.Text = "$Convert Characteristic Data";
			this.chkCharacteristicDb.UseVisualStyleBackColor = true;
			// 
			// chkActivateChar
			// 
			this.chkActivateChar.AutoSize = true;
			this.chkActivateChar.Checked = true;
			this.chkActivateChar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkActivateChar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkActivateChar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkActivateChar.Location = new System.Drawing.Point(23, 112);
			this.chkActivateChar.Name = "chkActivateChar";
			this.chkActivateChar.Size = new System.Drawing.Size(282, 17);
			this.chkActivateChar.TabIndex = 18;
			this.chkActivateChar.Text = "$Make this the active characteristic in ProtectionSuite";
			this.chkActivateChar.UseVisualStyleBackColor = true;
			// 
			// lblCharPath
			// 
			this.lblCharPath.AutoSize = true;
			this.lblCharPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCharPath.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCharPath.Location = new System.Drawing.Point(20, 68);
			this.lblCharPath.Name = "lblCharPath";
			this.lblCharPath.Size = new System.Drawing.Size(233, 13);
			this.lblCharPath.TabIndex = 15;
			this.lblCharPath.Text = "$Specify the output file path for characteristics";
			// 
			// btnBrowseCharXmlPath
			// 
			this.btnBrowseCharXmlPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnBrowseCharXmlPath.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowseCharXmlPath.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnBrowseCharXmlPath.Location = new System.Drawing.Point(726, 84);
			this.btnBrowseCharXmlPath.Name = "btnBrowseCharXmlPath";
			this.btnBrowseCharXmlPath.Size = new System.Drawing.Size(33, 23);
			this.btnBrowseCharXmlPath.TabIndex = 17;
			this.btnBrowseCharXmlPath.Text = "...";
			this.btnBrowseCharXmlPath.UseVisualStyleBackColor = true;
			// 
			// txtCharDestXmlPath
			// 
			this.txtCharDestXmlPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtCharDestXmlPath.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtCharDestXmlPath.Location = new System.Drawing.Point(17, 85);
			this.txtCharDestXmlPath.Name = "txtCharDestXmlPath";
			this.txtCharDestXmlPath.Size = new System.Drawing.Size(703, 21);
			this.txtCharDestXmlPath.TabIndex = 16;
			this.txtCharDestXmlPath.TabStop = false;
			// 
			// btnConvertDB
			// 
			this.btnConvertDB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnConvertDB.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnConvertDB.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnConvertDB.Location = new System.Drawing.Point(515, 370);
			this.btnConvertDB.Name = "btnConvertDB";
			this.btnConvertDB.Size = new System.Drawing.Size(272, 27);
			this.btnConvertDB.TabIndex = 18;
			this.btnConvertDB.Text = "$Convert F6Test Database";
			this.btnConvertDB.UseVisualStyleBackColor = true;
			// 
			// chkAdvanced
			// 
			this.chkAdvanced.AutoSize = true;
			this.chkAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkAdvanced.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkAdvanced.Location = new System.Drawing.Point(20, 182);
			this.chkAdvanced.Name = "chkAdvanced";
			this.chkAdvanced.Size = new System.Drawing.Size(367, 17);
			this.chkAdvanced.TabIndex = 17;
			this.chkAdvanced.Text = "$Map ProTesT location hierarchy to nameplate fields (advanced option)";
			this.chkAdvanced.UseVisualStyleBackColor = true;
			this.chkAdvanced.Visible = false;
			// 
			// lblNoDbEngine
			// 
			this.lblNoDbEngine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.lblNoDbEngine.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNoDbEngine.ForeColor = System.Drawing.Color.DarkRed;
			this.lblNoDbEngine.Location = new System.Drawing.Point(284, 17);
			this.lblNoDbEngine.Name = "lblNoDbEngine";
			this.lblNoDbEngine.Size = new System.Drawing.Size(474, 23);
			this.lblNoDbEngine.TabIndex = 16;
			this.lblNoDbEngine.Text = "$F6Test database engine not installed; F6Test conversion is diabled";
			this.lblNoDbEngine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblNoDbEngine.Visible = false;
			// 
			// lblFolder
			// 
			this.lblFolder.AutoSize = true;
			this.lblFolder.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFolder.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblFolder.Location = new System.Drawing.Point(19, 113);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(198, 14);
			this.lblFolder.TabIndex = 12;
			this.lblFolder.Text = "$Specify the destination folder";
			// 
			// btnBrowseDestFolder
			// 
			this.btnBrowseDestFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnBrowseDestFolder.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowseDestFolder.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnBrowseDestFolder.Location = new System.Drawing.Point(742, 130);
			this.btnBrowseDestFolder.Name = "btnBrowseDestFolder";
			this.btnBrowseDestFolder.Size = new System.Drawing.Size(33, 23);
			this.btnBrowseDestFolder.TabIndex = 14;
			this.btnBrowseDestFolder.Text = "...";
			this.btnBrowseDestFolder.UseVisualStyleBackColor = true;
			// 
			// txtDestFolder
			// 
			this.txtDestFolder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDestFolder.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtDestFolder.Location = new System.Drawing.Point(16, 132);
			this.txtDestFolder.Name = "txtDestFolder";
			this.txtDestFolder.Size = new System.Drawing.Size(720, 21);
			this.txtDestFolder.TabIndex = 13;
			this.txtDestFolder.TabStop = false;
			// 
			// thrDbConversion
			// 
			this.thrDbConversion.WorkerReportsProgress = true;
			this.thrDbConversion.WorkerSupportsCancellation = true;
			this.thrDbConversion.DoWork += new System.ComponentModel.DoWorkEventHandler(this.thrDBConversion_DoWork);
			this.thrDbConversion.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.thrDBConversion_ProgressChanged);
			this.thrDbConversion.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.thrDBConversion_RunWorkerDbCompleted);
			// 
			// thrCharConversion
			// 
			this.thrCharConversion.WorkerReportsProgress = true;
			this.thrCharConversion.WorkerSupportsCancellation = true;
			this.thrCharConversion.DoWork += new System.ComponentModel.DoWorkEventHandler(this.thrCharConversion_DoWork);
			this.thrCharConversion.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.thrCharConversion_ProgressChanged);
			this.thrCharConversion.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.thrCharConversion_RunWorkerCompleted);
			// 
			// pnlStatus
			// 
			this.pnlStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.pnlStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlStatus.Controls.Add(this.rtxtProgress);
			this.pnlStatus.Controls.Add(this.lblProgressDb);
			this.pnlStatus.Controls.Add(this.btnCancel);
			this.pnlStatus.Controls.Add(this.btnViewError);
			this.pnlStatus.Controls.Add(this.btnClose);
			this.pnlStatus.Controls.Add(this.lblProgressPath);
			this.pnlStatus.Controls.Add(this.lblProgressDetail);
			this.pnlStatus.Location = new System.Drawing.Point(5, 551);
			this.pnlStatus.Name = "pnlStatus";
			this.pnlStatus.Size = new System.Drawing.Size(776, 157);
			this.pnlStatus.TabIndex = 13;
			// 
			// rtxtProgress
			// 
			this.rtxtProgress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.rtxtProgress.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtxtProgress.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.rtxtProgress.Location = new System.Drawing.Point(21, 35);
			this.rtxtProgress.Name = "rtxtProgress";
			this.rtxtProgress.ReadOnly = true;
			this.rtxtProgress.Size = new System.Drawing.Size(736, 37);
			this.rtxtProgress.TabIndex = 20;
			this.rtxtProgress.Text = "<Progress>";
			// 
			// lblProgressDb
			// 
			this.lblProgressDb.AutoSize = true;
			this.lblProgressDb.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProgressDb.Location = new System.Drawing.Point(18, 18);
			this.lblProgressDb.Name = "lblProgressDb";
			this.lblProgressDb.Size = new System.Drawing.Size(114, 13);
			this.lblProgressDb.TabIndex = 19;
			this.lblProgressDb.Text = "<Progress Database>";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnCancel.Location = new System.Drawing.Point(583, 119);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(176, 28);
			this.btnCancel.TabIndex = 18;
			this.btnCancel.Text = "$Cancel Conversion";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Visible = false;
			// 
			// btnViewError
			// 
			this.btnViewError.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnViewError.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnViewError.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnViewError.Location = new System.Drawing.Point(460, 119);
			this.btnViewError.Name = "btnViewError";
			this.btnViewError.Size = new System.Drawing.Size(115, 28);
			this.btnViewError.TabIndex = 17;
			this.btnViewError.Text = "$View Errors";
			this.btnViewError.UseVisualStyleBackColor = true;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClose.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnClose.Location = new System.Drawing.Point(359, 119);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(93, 28);
			this.btnClose.TabIndex = 16;
			this.btnClose.Text = "$Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Visible = false;
			// 
			// lblProgressPath
			// 
			this.lblProgressPath.AutoSize = true;
			this.lblProgressPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProgressPath.Location = new System.Drawing.Point(48, 75);
			this.lblProgressPath.Name = "lblProgressPath";
			this.lblProgressPath.Size = new System.Drawing.Size(95, 13);
			this.lblProgressPath.TabIndex = 15;
			this.lblProgressPath.Text = "<Progress Detail>";
			// 
			// lblProgressDetail
			// 
			this.lblProgressDetail.AutoSize = true;
			this.lblProgressDetail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProgressDetail.Location = new System.Drawing.Point(16, 97);
			this.lblProgressDetail.Name = "lblProgressDetail";
			this.lblProgressDetail.Size = new System.Drawing.Size(95, 13);
			this.lblProgressDetail.TabIndex = 14;
			this.lblProgressDetail.Text = "<Progress Detail>";
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			this.toolTip1.UseFading = false;
			// 
			// F6TestConverterPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.Controls.Add(this.pnlStatus);
			this.Controls.Add(this.grpDb);
			this.Name = "F6TestConverterPanel";
			this.Size = new System.Drawing.Size(831, 854);
			this.grpDb.ResumeLayout(false);
			this.grpDb.PerformLayout();
			this.grpCharDb.ResumeLayout(false);
			this.grpCharDb.PerformLayout();
			this.pnlStatus.ResumeLayout(false);
			this.pnlStatus.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
