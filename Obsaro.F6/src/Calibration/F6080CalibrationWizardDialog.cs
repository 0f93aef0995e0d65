/*
 * Runs a calibration wizard for the instrument through its session, connection, test-selection,
 * running and certificate pages. The constructor sets up the instrument channel, the serial-port
 * IO and EEPROM access, attaches every UI handler, and then calls FixEEProm on the six amplifier
 * assemblies and AIM. Before the user can leave the session, connection or test-selection page,
 * ctrlWizard_BeforeNext checks the input and writes the session and certificate data to the
 * results workbook through F6KInfo. Loading the running page calls Calibrate, which builds the
 * test group list and a BackgroundWorker; the Continue button then starts that worker. The
 * certificate page saves a temporary PDF and shows it, and its apply, browse, print and open
 * buttons save and reload that PDF. Finish, Cancel and Back all check the results filename, the
 * open workbook and the worker, and use them to save, stop or clean up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using O2S.Components.PDFView4NET;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Util;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Calibration
{
    #region F6080CalibrationWizardDialog class

	public partial class F6080CalibrationWizardDialog : Form
    {
        #region Private fields

        /// <summary>
        /// Saved filename of the Results Excel spreadsheet file.
        /// </summary>
        private string m_sFilename = string.Empty;

        /// <summary>
        /// Pass / Fail state of the last operation run.
        /// </summary>
        private EPassFail m_eOverallPassFail = EPassFail.Pass;

        private CalibrationLog m_oCalibrationLog;   // Object to keep track of data in main list.
        private CalibrationOptions m_oCalOptions;   // Object to keep track of selected options.

        private Obsaro.Communications.FChannel m_oChannel;   // Communication channel to the instrument
        /// <summary>
        /// Built on m_oChannel in the constructor; every F6KInfo created here wraps it together
        /// with m_oCalWorkbook, and it also reads and writes the instrument serial number.
        /// </summary>
        private EEPROMDev m_oEEPROMDev;
        /// <summary>
        /// Wraps the serial port given to the constructor; it supplies the instrument's date/time,
        /// battery status and calibration date.
        /// </summary>
        private F6080IO m_oF6080Channel;
        /// <summary>
        /// Stays null until OpenResultsFile has run; the save-to-workbook paths, Back and Finish
        /// test it for null before closing.
        /// </summary>
        private CalWorkbook m_oCalWorkbook;

        /// <summary>
        /// Created in Calibrate for each run. It stays null when no tests are selected, and
        /// ctrlWizard_Finish calls CancelAsync only when it is not null.
        /// </summary>
        private BackgroundWorker m_oBackgroundWorker;

        /// <summary>
        /// Built from m_oCalOptions by GetTestGroupList in Calibrate; only element 0 is prepared
        /// and given the Stop cancel state here.
        /// </summary>
        private List<TestGroup> m_TestGroupList = null;
        private int m_iTotalTestCount;
        /// <summary>
        /// Calibrate sets it to false. ctrlWizard_Cancel reads it to choose between stopping a
        /// running test and saving and hiding the dialog.
        /// </summary>
        private bool m_bContinuing;
        /// <summary>
        /// Both counts are set to zero when the user leaves the test-selection page, and
        /// UpdateUITestCounts shows them in the status strip.
        /// </summary>
        private int m_iFailedCount;
        private int m_iPassedCount;

        private string m_sProductName;

        private bool m_bBtnContinueNeeds1stFocus = true;    // If user tabs to button, enter will only activate that button

        private F6080CalibrationInfo m_oF6080Info;
        private F6150CalibrationInfo m_oF6150Info;
        private string m_sOutPdfFilename = string.Empty;
        private string m_sTempPdfFilename = string.Empty;
        /// <summary>
        /// Set only by TxtResultsFile_Validated, and only when the text names an Excel file; the
        /// session page will not advance while this is blank or whitespace.
        /// </summary>
        private string m_sResultsFilename = string.Empty;
        private string m_sSavedPdfFilename = string.Empty;
        /// <summary>
        /// Filled from GetDefaultPdfFileName each time the certificate page loads, and replaced
        /// when Browse returns a non-empty name.
        /// </summary>
        private string m_sSaveTextBoxPdfFilename = string.Empty;
        private PDFDocument m_oLoadedDocument;    // Used if generating PDF certificate
        /// <summary>
        /// Cleared after btnApplyChanges_Click has written the remarks into the PDF and shown it
        /// again.
        /// </summary>
        private bool m_isRemarksFieldUpdated = false;

        private Stream m_documentStream = null;
        private bool m_bF6080Valid;
        private System.ComponentModel.IContainer components;
        private WizardControl ctrlWizard;
        private GradientPanel pnlNorth;
        private WizardContainer wizardContainer1;
        private ComboBoxAdv cmbNomVoltage;
        private ComboBoxAdv cmbDistanceZone;
        private GradientPanel pnlNorthLogo;
        private Panel panel1;
        private Panel panel18;
        private CheckBoxAdv checkBoxAdv1;
        private CheckBoxAdv checkBoxAdv6;
        private CheckBoxAdv checkBoxAdv4;
        private CheckBoxAdv checkBoxAdv2;
        private CheckBoxAdv checkBoxAdv3;
        private CheckBoxAdv checkBoxAdv5;
        private Label label1;
        private Label label2;
        private WizardControlPage wizardControlPage1;
        private WizardControlPage wpCalibrations;
        private Panel panel4;
        private Panel panel6;
        private CheckBoxAdv chkEvalAndCalAIM;
        private CheckBoxAdv chkEvalAndCalDCMeter;
        private CheckBoxAdv chkEvalAndCalAmps;
        private CheckBoxAdv chkCalibrateAmpsOutOfSpec;
        private Label lblSelectTests;
        private CheckBoxAdv chkEvalAndCalFreq;
        private LinkLabel linkSelectNoActions;
        private LinkLabel linkSelectAllActions;
        private Label label7;
        private Label label10;
        private WizardControlPage wpCalibrationDone;
        private WizardControlPage wpConnect;
        private Panel panel11;
        private Label lblTitle;
        private Label lblF6080Details;
        private Panel panel12;
        private GroupBox groupBox1;
        private RadioButtonAdv rb50Hz;
        private RadioButtonAdv rb60Hz;
        private Label lblLineFrequency;
        private Button btnSetDateTime;
        private Button btnCheckBattery;
        private TextBoxExt txtBatteryStatus;
        private TextBoxExt txtUnitDateTime;
        private Label lblBatteryStatus;
        private Label lblUnitDateTime;
        private TextBoxExt textBoxExt4;
        private TextBoxExt textBoxExt5;
        private TextBoxExt textBoxExt7;
        private TextBoxExt textBoxExt6;
        private CheckBoxAdv chkCalibrateFreqOutOfSpec;
        private CheckBoxAdv chkCalibrateAIMOutOfSpec;
        private WizardControlPage wpSession;
        private Panel panel19;
        private Panel panel20;
        private TextBoxExt txtTestedBy;
        private TextBoxExt txtCustomer;
        private Label lblTester;
        private Label lblCustomer;
        private Label lblCalibrationSession;
        private ComboBoxAdv comboBoxAdv2;
        private Label label18;
        private Panel panel25;
        private Label lblRunningTests;
        private Label lblCalibration;
        private Button btnOpenFile;
        private Button button2;
        private LinkLabel linkLabel7;
        private Panel panel2;
        private ProgressBarAdv pbCurrentTestProgress;
        private Panel panel7;
        private Button btnContinue;
        private TextBoxExt txtPrompt;
        private Label lblF6150Details;
        private Panel panel24;
        private TextBoxExt txtSerialNumber;
        private Label lblSerialNumber;
        private CheckBoxAdv chkSerialNumberMatches;
        private TextBoxExt txtLastCalibrated;
        private Button btnSetSerialNumber;
        private Label lblLastCalibrationDate;
        /// <summary>
        /// Four-digit year, abbreviated month name, two-digit day, two spaces, then 24-hour hours
        /// and minutes; used for the unit date/time textbox.
        /// </summary>
        private const string m_sInternationalDateFmt = "yyyy-MMM-dd  HH:mm";
        private const string m_sCertificateDateFormat = "dd MMM yyyy";
        private const string m_certificatePdfFilename = "CalCert.pdf";
        /// <summary>
        /// Remarks length limit; it is not used in the methods shown here.
        /// </summary>
        private const int m_iRemarksLength = 386;
        private TextBoxExt txtUserInfo;
        private PictureBox picConnections;
        private TextBoxExt txtResultsFile;
        private Label lblResultsFile;
        private CheckBoxAdv chkVIAmp3;
        private CheckBoxAdv chkVIAmp2;
        private CheckBoxAdv chkVIAmp1;
        private CheckBoxAdv chkIAmp2;
        private CheckBoxAdv chkIAmp3;
        private CheckBoxAdv chkIAmp1;

        private CheckBoxAdv chkVerifyPerformance;
        private GroupBox groupBox2;
        private CheckBoxAdv chkCalibrateDCMeterOutOfSpec;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusCompleted;
        private ToolStripStatusLabel toolStripStatusErrorCount;
        private ToolStripStatusLabel toolStripStatusPassedCount;
        private ListBox lbResultsLog;
        private Button btnPerformancOptions;
        private Button btnAIMOptions;
        private Button btnEStop;
        private ImageList imageList1;
        private Label lblTemperature;
        private TextBoxExt txtHumidity;
        private TextBoxExt txtTemp;
        private Label lblHumidity;
        private Label lblAddrLine2;
        private Label lblAddrLine1;
        private Button btnLogo;
        private TextBoxExt txtLogoFile;
        private Label lblLogo;
        private TextBoxExt txtF6150AssetNumber;
        private Label lblF6150AssetNumber;
        private TextBoxExt txtF6080AssetNumber;
        private Label lblF6080AssetNumber;
        private Label lblAddrLine3;
        private TextBoxExt txtAddrLine3;
        private TextBoxExt txtAddrLine2;
        private TextBoxExt txtAddrLine1;
        private Label label4;
        private Label lblF6080SerialNo;
        private TextBoxExt txtF6080SerialNumber;
        private Label lblPreRemarks;
        private TextBoxExt txtPreRemarks;
        private WizardControlPage wpCertificate;
        private Panel panel3;
        private SplitContainer splitContainerMain;
        private TextBox txtFinalRemarks;
        private Label lblRemarks;
        private Button btnPrintPdf;
        private Button btnApplyChanges;
        private Label lblSavePdf;
        private TextBox txtSaveFile;
        private Button btnBrowse;
        private Label lblRequired;
        private Button btnOpenPdf;
        private PDFPageView pdfPageViewO2S;
        private ComboBox cmbCalibrationDue;
        private Label lblCalibrationDueDate;
        private ComboBox cmbTemperatureUnits;
        #endregion

        #region Public methods

        /// <summary>
        /// The service objects are created before InitializeComponent, and the controls are set up
        /// before the handlers are attached. The handlers are attached before InitializeUI and
        /// InitCalibrationOptions run, and the EEPROM fix-ups come last, all while the wait cursor
        /// is showing.
        /// </summary>
        public F6080CalibrationWizardDialog(Obsaro.Communications.FChannel oChannel, System.IO.Ports.SerialPort oPort, string sProductName, bool bF6080Valid)
        {
            this.Cursor = Cursors.WaitCursor;
            m_oChannel = oChannel;
            m_oF6080Channel = new F6080IO(oPort);
            m_oEEPROMDev = new EEPROMDev(m_oChannel);
            m_oCalibrationLog = new CalibrationLog();
            m_oCalOptions = new CalibrationOptions();
            m_oF6080Info = new F6080CalibrationInfo();
            m_oF6150Info = new F6150CalibrationInfo();

            m_sProductName = sProductName;
            m_bF6080Valid = bF6080Valid;

            // Creates the designer controls; every control access below depends on this having run
            // first.
            InitializeComponent();

            InitializeLiterals();
            // Hides the results-file attributes until a file has been chosen.
            ShowHideResultFileAttributes(false);
            InitializeComboBox();

            //
            // Attach Click handlers to the buttons on the first tab.
            //
            btnOpenFile.Click += new EventHandler(btnOpenFile_Click);
            btnSetDateTime.Click += new EventHandler(btnSetDateTime_Click);
            btnSetSerialNumber.Click += new EventHandler(btnSetSerialNumber_Click);
            btnCheckBattery.Click += new EventHandler(btnCheckBattery_Click);
            btnAIMOptions.Click += new EventHandler(btnAIMOptions_Click);
            btnPerformancOptions.Click += new EventHandler(btnPerformancOptions_Click);
            btnLogo.Click += new EventHandler(btnLogo_Click);

            //
            // Event handler for select test checkboxes
            //
            chkEvalAndCalAmps.CheckStateChanged += new EventHandler(chkEvalAndCalAmps_CheckStateChanged);
            chkEvalAndCalAIM.CheckStateChanged += new EventHandler(chkEvalAndCalAIM_CheckStateChanged);
            chkEvalAndCalFreq.CheckStateChanged += new EventHandler(chkEvalAndCalFreq_CheckStateChanged);
            chkEvalAndCalDCMeter.CheckStateChanged += new EventHandler(chkEvalAndCalDCMeter_CheckStateChanged);
            chkVerifyPerformance.CheckStateChanged += new EventHandler(chkVerifyPerformance_CheckStateChanged);
            linkSelectNoActions.LinkClicked    += new LinkLabelLinkClickedEventHandler(linkSelectNoActions_LinkClicked);
            linkSelectAllActions.LinkClicked += new LinkLabelLinkClickedEventHandler(linkSelectAllActions_LinkClicked);
            btnContinue.Click             += new EventHandler(btnContinue_Click);
            // Validated fires after focus leaves the results textbox and validation has passed;
            // the handler fixes up the extension and loads the customer name.
            txtResultsFile.Validated            += new EventHandler(TxtResultsFile_Validated);

            //
            // Event handlers for WizardPage Load, Next, and Finish
            //
            wpCalibrationDone.PageLoad += new EventHandler(wpCalibrationDone_PageLoad);
            wpCertificate.PageLoad += new EventHandler(wpCertificate_PageLoad);
            ctrlWizard.Finish += new EventHandler(ctrlWizard_Finish);
            ctrlWizard.Cancel += new EventHandler(ctrlWizard_Cancel);
            ctrlWizard.Next += new EventHandler(ctrlWizard_Next);
            // BeforeNext and BeforeBack get CancelEventArgs, so setting e.Cancel keeps the wizard
            // on the current page.
            ctrlWizard.BeforeNext += new System.ComponentModel.CancelEventHandler(ctrlWizard_BeforeNext);
            ctrlWizard.BeforeBack += new System.ComponentModel.CancelEventHandler(ctrlWizard_BeforeBack);

            // Colours the results-log rows from m_oCalibrationLog in lbResultsLog_DrawItem.
            lbResultsLog.DrawItem += new DrawItemEventHandler(lbResultsLog_DrawItem);
            // Window_Closing handles the form being closed outside the wizard's Finish and Cancel
            // buttons.
            FormClosing += new FormClosingEventHandler(Window_Closing);

            btnApplyChanges.Click += new EventHandler(btnApplyChanges_Click);
            btnPrintPdf.Click += new EventHandler(btnPrintPdf_Click);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnOpenPdf.Click += new EventHandler(btnOpenPdf_Click);
            cmbCalibrationDue.SelectedValueChanged += new EventHandler(cmbCalibrationDue_SelectedValueChanged);
            cmbTemperatureUnits.SelectedValueChanged += new EventHandler(cmbTemperatureUntis_SelectedValueChanged);
            InitializeUI();

            // Runs after InitializeUI, so the options start from the control state that
            // InitializeUI has set up.
            InitCalibrationOptions(m_oCalOptions);

            // FixEEProm is called once for each of the seven assemblies, in this order, over
            // m_oChannel, before the wait cursor is reset.
            m_oEEPROMDev.FixEEProm(EF6SeriesAssembly.IAmp1);
            m_oEEPROMDev.FixEEProm(EF6SeriesAssembly.IAmp2);
            m_oEEPROMDev.FixEEProm(EF6SeriesAssembly.IAmp3);
            m_oEEPROMDev.FixEEProm(EF6SeriesAssembly.VIAmp1);
            m_oEEPROMDev.FixEEProm(EF6SeriesAssembly.VIAmp2);
            m_oEEPROMDev.FixEEProm(EF6SeriesAssembly.VIAmp3);
            m_oEEPROMDev.FixEEProm(EF6SeriesAssembly.AIM);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Collects the selected tests, alerts the user if none are selected,
        /// and prepares the background worker that runs the calibration.
        /// </summary>
        public void Calibrate()
        {
            // Cleared first so that an early return below leaves no worker from an earlier run
            // referenced.
            m_oBackgroundWorker = null;
            txtUserInfo.Text = txtPrompt.Text = string.Empty;
            // Copies the screen choices into m_oCalOptions; GetTestGroupList reads them a few
            // lines below.
            CaptureScreenDetail(m_oCalOptions);
            m_oCalibrationLog.ClearLog();

            // Opens or creates the workbook only if no earlier step has already done so.
            if (m_oCalWorkbook == null)
            {
                OpenResultsFile();
            }

            m_TestGroupList = GetTestGroupList(m_oCalOptions);
            // With no groups selected, the method shows a message and returns before the wizard
            // buttons are hidden, so the user can still move off this page.
            if (m_TestGroupList.Count < 1)
            {
                MessageBox.Show(SR.Cal_WizardDialog_NoTestsSelected);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            HideWizardButtons();

            // Progress reporting and cancellation are both turned on; worker_ProgressChanged and
            // worker_RunWorkerCompleted run on the UI thread and update the log and buttons.
            m_oBackgroundWorker = new BackgroundWorker();
            m_oBackgroundWorker.WorkerReportsProgress = true;
            m_oBackgroundWorker.WorkerSupportsCancellation = true;
            m_oBackgroundWorker.DoWork += new DoWorkEventHandler(worker_DoWork);
            m_oBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            m_oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            // Only the first group is prepared here, with the new worker and the group itself; the
            // tests do not start until btnContinue_Click calls RunWorkerAsync.
            m_TestGroupList[0].oCalibrationTest.PrepareCalibration(m_oBackgroundWorker, m_TestGroupList[0]);
            m_bContinuing = false;
            SetCancelButtonState(false);
            SetContinueButtonState(true);

            this.Cursor = Cursors.Default;
            // Makes Enter press Continue while this page is waiting to run the prepared test.
            AcceptButton = btnContinue;
            InitProgressBars();
        }

        #endregion
         #region Calibration Wizard methods

        /// <summary>
        /// Executed before advancing to the next wizard page. Cancels moving to the next page
        /// if any UI validation fails.
        /// </summary>
        private void ctrlWizard_BeforeNext(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Defaults to allowing the move; each branch below handles the page that is being left
            // and may set e.Cancel.
            this.Cursor = Cursors.WaitCursor;
            e.Cancel = false;
            //
            // First Page
            //
            if (ctrlWizard.SelectedPage == wpSession)
            {
                // The checks run in order: filename, then customer name, then opening the results
                // file. Only the first one that fails shows its message.
                if (string.IsNullOrWhiteSpace(m_sResultsFilename))
                {
                    MessageBox.Show(SR.Cal_WizardDialog_EnterFilename);
                    e.Cancel = true;
                }
                else 
                if (string.IsNullOrWhiteSpace(txtCustomer.Text))
                {
                    MessageBox.Show(SR.Cal_WizardDialog_EnterCompanyName);
                    e.Cancel = true;
                }
                else if (!OpenResultsFile())
                {
                    //
                    // File is locked for write access, abort and close out of wizard.
                    //
                    e.Cancel = true;
                }
                // This runs even when a check above set e.Cancel, as long as the trimmed customer
                // name is non-empty and a workbook is open.
                string strCustomer = txtCustomer.Text.Trim();

                if (!string.IsNullOrEmpty(strCustomer) && m_oCalWorkbook != null)
                {
                    var infoF6K = new F6KInfo(m_oEEPROMDev, m_oCalWorkbook);
                    infoF6K.SaveCustomerName(strCustomer);
                }
            }
            //
            // Second Page
            //
            else if (ctrlWizard.SelectedPage == wpConnect)
            {
                // The first argument is the instrument's stored calibration date plus one year,
                // passed along with the session fields and the battery text.
                F6KInfo infoF6K = new F6KInfo(m_oEEPROMDev, m_oCalWorkbook);
                infoF6K.SaveF6kInfo(m_oF6080Channel.GetCalibrationDateTime().AddYears(1), txtCustomer.Text, txtTestedBy.Text,
                                      txtSerialNumber.Text, chkSerialNumberMatches.Checked, txtBatteryStatus.Text);
                #region Store the data entry to Spreadsheet
                // Writes the certificate fields, including the logo path, address lines,
                // environment readings, asset numbers, remarks, due date and temperature units, as
                // text into the workbook.
                infoF6K.SaveF6KCertInfo(txtLogoFile.Text, txtAddrLine1.Text, txtAddrLine2.Text, txtAddrLine3.Text, txtTemp.Text, 
                    txtHumidity.Text, txtF6080AssetNumber.Text, txtF6150AssetNumber.Text, txtPreRemarks.Text, txtF6080SerialNumber.Text
                    , m_oCalOptions.F6150CalibrationDueDate.ToString(), m_oCalOptions.TemperatureUnits.ToString());
                #endregion
            }

            //
            // Tests page
            //
            else if (ctrlWizard.SelectedPage == wpCalibrations)    // Third Page
            {
                //
                // If no Tests checkboxes are selected, present informational message and
                // abort relocating to next page
                //
                if ((chkEvalAndCalAmps.Checked && !chkIAmp1.Checked && !chkIAmp2.Checked && !chkIAmp3.Checked && !chkVIAmp1.Checked && !chkVIAmp2.Checked && !chkVIAmp3.Checked)
                    || (!chkEvalAndCalAmps.Checked && !chkEvalAndCalDCMeter.Checked && !chkEvalAndCalAIM.Checked && !chkEvalAndCalFreq.Checked && !chkVerifyPerformance.Checked))
                {
                    // Reached when amps evaluation is ticked but none of the six amplifier boxes
                    // is, or when none of the five test categories is ticked.
                    MessageBox.Show(SR.Cal_WizardDialog_NoTestsSelected);
                    e.Cancel = true;
                }
                // Runs even when the check above has already cancelled the move; if the file
                // cannot be opened, the move is cancelled as well.
                if (!OpenResultsFile())
                {
                    //
                    // File is locked for write access, abort and close out of wizard.
                    //
                    e.Cancel = true;
                }
                // The counts are cleared and shown, and E-Stop is hidden, whether or not the move
                // was cancelled.
                m_iPassedCount = m_iFailedCount = 0;         // Clear pass/fail test counts.
                UpdateUITestCounts();
                btnEStop.Visible = false;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Executed before returning to the previous wizard page.
        /// Determines what specific action is performed,
        /// based on the page that we're backing out of.
        /// </summary>
        private void ctrlWizard_BeforeBack(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Going back from the connection page to the session page saves and closes the open
            // workbook; OpenResultsFile opens it again when the user next leaves the session page.
            if (ctrlWizard.SelectedPage == wpConnect && m_oCalWorkbook != null)
            {
                PromptFileSaveAndClose();
            }

            // Going back from the certificate page releases the certificate document.
            if (ctrlWizard.SelectedPage == wpCertificate)
            {
                CleanupCertificate();
            }

            // Back is never blocked; the cleanups above run on every Back from those pages.
            e.Cancel = false;
        }

        private void ctrlWizard_Finish(object sender, EventArgs e)
        {
            //
            // If we're in the middle of running a test, abort it
            // and don't perform any final UI cleanup (handled elsewhere).
            //
            if (m_oBackgroundWorker != null)
            {
                // CancelAsync only sets CancellationPending; the running test has to notice it and
                // stop on its own.
                m_oBackgroundWorker.CancelAsync();
            }

            if (m_oCalWorkbook != null)
            {
                // Saves and closes the workbook only if one is open; the certificate is always
                // cleaned up. Hide keeps the form object alive for its caller.
                PromptFileSaveAndClose();
            }

            CleanupCertificate();
            Hide();
        }

        private void ctrlWizard_Cancel(object sender, EventArgs e)
        {
            //
            // If we're in the middle of running a test, abort it
            // and don't perform any final UI cleanup (handled elsewhere).
            //
            if (m_bContinuing)
            {
                // While tests are running, cancellation is requested both on the worker and
                // through the first group's cancel state, and the dialog stays open showing the
                // cancelling message.
                m_oBackgroundWorker.CancelAsync();
                m_TestGroupList[0].oCancelState = ECancelState.Stop;
                txtUserInfo.Text = SR.Cal_WizardDialog_CancellingTest;
            }
            else
            {
                // With no test running, the workbook is saved and closed and the dialog is hidden.
                PromptFileSaveAndClose();
                Hide();
            }

            // Runs in both branches, so cancelling on the certificate page always releases the
            // certificate.
            if (ctrlWizard.SelectedPage == wpCertificate)
            {
                CleanupCertificate();
            }
        }

        private void ctrlWizard_Next(object sender, EventArgs e)
        {
            //
            // The first time we move to a page, focus on the Continue button so the user
            // understands where focus is.
            //
            if (m_bBtnContinueNeeds1stFocus && btnContinue.Focus())
            { m_bBtnContinueNeeds1stFocus = false; }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Hides the results log and starts the calibration.
        /// </summary>
        private void wpCalibrationDone_PageLoad(object sender, System.EventArgs e)
        {
            // Hides the log before Calibrate prepares the first test group.
            lbResultsLog.Visible = false;
            Calibrate();
        }

        /// <summary>
        /// Shows the default PDF filename, copies the pre-test remarks if no final remarks exist,
        /// saves the certificate to a temporary file and displays it.
        /// </summary>
        /// <param name="oSender">Object triggering the event</param>
        /// <param name="oArgs">Unused, can be null</param>
        private void wpCertificate_PageLoad(object oSender, EventArgs oArgs)
        {
            // The default name is taken again on every load of this page, so it replaces any name
            // chosen with Browse on an earlier visit.
            m_sSaveTextBoxPdfFilename = GetDefaultPdfFileName();
            RenderFilenameWithEllipses(txtSaveFile, m_sSaveTextBoxPdfFilename);
            // Pre-test remarks are copied only when the final remarks are empty, so text edited on
            // this page survives going back and forward.
            if (string.IsNullOrEmpty(txtFinalRemarks.Text))
            {
                txtFinalRemarks.Text = txtPreRemarks.Text;
            }
            // The temporary PDF is written first, and DisplayCertificate then shows it.
            SaveTempFileToDrive();
            DisplayCertificate();
        }

        /// <summary>
        /// Starts running the prepared tests in the background.
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync raises InvalidOperationException if this worker is still busy.
            m_oBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Draws the results log; the header rows are plain, error rows are highlighted.
        /// </summary>
        private void lbResultsLog_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the list has no items, and there is nothing to draw then.
            if (e.Index < 0)
            {
                return;
            }

            // The first three rows are headers, not log entries. For example, item 5 maps to log
            // row 5 - 3 = 2 when IsErrorRow is checked.
            int iHeaderRowCount = 3;
            Brush oTextBrush = null;
            Brush oBackBrush = null;

            if (e.Index < iHeaderRowCount)
            {
                oTextBrush = Brushes.Black;
                oBackBrush = Brushes.White;
            }
            else
            {
                int iLogRow = e.Index - iHeaderRowCount;
                oTextBrush = m_oCalibrationLog.IsErrorRow(iLogRow) ? Brushes.White : Brushes.Black;
                oBackBrush = m_oCalibrationLog.IsErrorRow(iLogRow) ? Brushes.DarkRed : Brushes.White;
            }

            // Filling e.Bounds after DrawBackground paints over the background, including any
            // selection highlight, with the chosen colour.
            e.DrawBackground();
            e.Graphics.FillRectangle(oBackBrush, e.Bounds);
            e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), e.Font, oTextBrush, e.Bounds, StringFormat.GenericDefault);
        }
        #endregion

        #region Event handlers - First page of wizard

        /// <summary>
        /// Event handler for "Check Battery Status" button on the Session page.
        /// Asks user for confirmation, then reads the battery status and saves it.
        /// </summary>
        private void btnCheckBattery_Click(object oSender, EventArgs oArgs)
        {
            // The instrument is read only when the user answers OK; Cancel leaves both the textbox
            // and the workbook unchanged.
            DialogResult eResult = MessageBox.Show(SR.Cal_WizardDialog_CheckBatteryPrompt,
                                                   SR.Cal_WizardDialog_CheckBatteryTitle,
                                                   MessageBoxButtons.OKCancel,
                                                   MessageBoxIcon.Asterisk,
                                                   MessageBoxDefaultButton.Button1);
            if (eResult == DialogResult.OK)
            {
                // Produces "<status> - <timestamp>", where the timestamp uses the same layout as
                // the unit date plus seconds, taken from the PC clock.
                txtBatteryStatus.Text = string.Format("{0} - {1}", m_oF6080Channel.GetBatteryStatus(), DateTime.Now.ToString( "yyyy-MMM-dd  HH:mm:ss" ));
                // Uses whatever workbook is open at the moment, which may still be null if no
                // results file has been opened.
                F6KInfo infoF6k = new F6KInfo(m_oEEPROMDev, m_oCalWorkbook);
                infoF6k.SaveBatteryStatus(txtBatteryStatus.Text);
            }
        }

        /// <summary>
        /// Event handler for "Set Date/Time" button on the Session page
        /// </summary>
        private void btnSetDateTime_Click(object oSender, EventArgs oArgs)
        {
            using (DateTimeDialog oDateTimeDialog = new DateTimeDialog())
            {
                DialogResult eResult = oDateTimeDialog.ShowDialog();
                // UnitDateTime is read even after Cancel but is used only when the dialog was not
                // cancelled.
                DateTime dtUnitDateTime = oDateTimeDialog.UnitDateTime;

                if (eResult != DialogResult.Cancel)
                {
                    m_oF6080Channel.SetDateTime(dtUnitDateTime);
                    // The time is read back from the instrument, so the textbox shows what the
                    // unit actually holds rather than the dialog value.
                    DateTime dtCurrent = m_oF6080Channel.GetDateTime();

                    txtUnitDateTime.Text = dtCurrent.ToString(m_sInternationalDateFmt);
                }
            }
        }

        private void btnSetSerialNumber_Click(object oSender, EventArgs e)
        {
            // The dialog starts with the serial number currently shown on screen.
            SetSerialNumberDialog oSerialNumberDialog = new SetSerialNumberDialog();
            oSerialNumberDialog.SerialNumber = txtSerialNumber.Text;
            oSerialNumberDialog.ShowDialog();

            if (oSerialNumberDialog.DialogResult == DialogResult.OK)
            {
                // The raw entry is written to EEPROM and kept in m_oF6150Info. The formatted form
                // read back from EEPROM is the one shown on screen and saved to the workbook.
                m_oEEPROMDev.SetInstrumentSerialNumber(oSerialNumberDialog.SerialNumber);
                m_oF6150Info.SerialNumber = oSerialNumberDialog.SerialNumber;

                string sFormattedSerialNumber = m_oEEPROMDev.GetFormattedInstrumentSerialNumber();
                txtSerialNumber.Text = sFormattedSerialNumber;

                F6KInfo infoF6k = new F6KInfo(m_oEEPROMDev, m_oCalWorkbook);
                infoF6k.SaveInstrumentSerialNumber(sFormattedSerialNumber);
            }
        }
        private void btnApplyChanges_Click(object oSender, EventArgs oArgs)
        {
            // The document is opened before the remarks are written into it, saved to
            // m_sSavedPdfFilename, closed, and then shown again.
            OpenPdfDocument();
            UpdateRemarks();
            SavePdfDocument(m_sSavedPdfFilename);
            ClosePdfDocument();
            DisplayCertificate();
            m_isRemarksFieldUpdated = false;

        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // An empty result leaves the save textbox and m_sSaveTextBoxPdfFilename unchanged.
            string sFilename = FileInfoDialog(SR.Cal_Wizard_Cert_PdfFileSearch, Obsaro.Util.FileHelper.DefaultCalibrationsFolder, true);
            if (!String.IsNullOrEmpty(sFilename))
            {
                m_sSaveTextBoxPdfFilename = sFilename;
                RenderFilenameWithEllipses(txtSaveFile, m_sSaveTextBoxPdfFilename);
            }
            // The returned name is compared with the last saved PDF name. An empty sFilename also
            // takes this branch whenever m_sSavedPdfFilename is non-empty.
            if (sFilename != m_sSavedPdfFilename)
            {
                SaveTempFileToDrive();
                DisplayCertificate();
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Executed when the textbox for Results File is deselected.
        /// This is a convenient spot to verify the file exists, and show any messagebox, if necessary.
        /// </summary>
        private void TxtResultsFile_Validated(object sender, EventArgs e)
        {
            // The working copy may gain an extension; only this copy, not the textbox text, is
            // checked and stored.
            string sTextboxFilename = txtResultsFile.Text;

            if (string.IsNullOrEmpty(sTextboxFilename))
            {
                //No filename yet, so nothing to process. Just return.
                return;
            }

            //
            // User sometimes forgets to type the ".xls" at the end of the filename.
            // If we don't receive a file extension for the Excel file, we can safely append ".xls"
            // and apply that to the rest of the processing in this function.
            //
            if (Path.GetExtension(sTextboxFilename) == "")
            {
                // For example, "results" becomes "results.xls". A name that already has any
                // extension is left as it is.
                sTextboxFilename += ".xls";
            }

            //
            // If the user entered a file with extension other than .xls, we don't do any other processing.
            //
            if (!IsExcelFileSelected(sTextboxFilename))
            {
                // Any non-Excel name leaves m_sResultsFilename with its earlier value and skips
                // the customer lookup.
                return; //leave now, as the file in the textbox wasn't an Excel file.
            }

            //Set filename variables.
            m_sResultsFilename = sTextboxFilename;

            //If file does not exist, create it.
            if (!File.Exists(sTextboxFilename))
            {
                OpenResultsFile(); //this function is normally run on a Next button trigger, and will create the file when running.
            }

            // The stored full path is shown, shortened with ellipses to fit the textbox.
            RenderFilenameWithEllipses(txtResultsFile, m_sResultsFilename);

            // Get the customer name and show it in the textbox
            txtCustomer.Text = GetCustomerNameFromFile(m_sResultsFilename);

            // Runs only for an Excel name and shows the buttons that depend on the file.
            ValidateFileAndShowButtons();
        }

        private void btnPrintPdf_Click(object sender, EventArgs e)
        {
            // Saves pending changes first, so the file handed to the print action is current.
            SaveChanges();

            ProcessHelper.HandlePrintWithAction(new List<string> { m_sSavedPdfFilename });
        }

        private void btnOpenPdf_Click(object sender, EventArgs e)
        {
            SaveChanges();

            // PdfApp_Finished is passed as the callback for when the external viewer finishes.
            ProcessHelper.HandleOpenWithAction(new List<string> { m_sSavedPdfFilename }, PdfApp_Finished);
        }

        /// <summary>
        /// Called when the external PDF application has finished; reloads the certificate.
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="e"></param>
        private void PdfApp_Finished(object oSender, EventArgs e)
        {
            // Check if this needs to be invoked
            if (InvokeRequired)
            {
                // The callback may arrive off the UI thread, so the call is sent back to the UI
                // thread through Invoke with null arguments, which this method does not use.
                Invoke(new PdfApp_FinishedDelegate(PdfApp_Finished), new object[] { null, null });
                return;
            }

            // The document and its stream are released before DisplayCertificate reloads the
            // certificate from the file.
            ClosePdfDocument();

            CleanDocumentStream();

            DisplayCertificate();
        }
        #endregion
    }
    #endregion
    
}
