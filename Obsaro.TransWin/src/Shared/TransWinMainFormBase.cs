/*
 * Shared main-window behaviour for the TransWin tools: a status strip (battery widget, file label,
 * test selector, manage button, time-units selector), save and new-window popup menus, and a
 * go-at-time countdown in the progress panel. Model work goes through the dispatcher
 * (TWDispatcher), which is called to check for unsaved changes, save, stop or run tests.
 * DecorateFrame redraws the title and status strip whenever the file or selected test changes.
 * Time-unit changes flow both ways between the combo box and the dispatcher's PreferencesChanged
 * event, with a flag suppressing the echo. Derived forms assign the dispatcher and build the tab
 * panels before the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Obsaro.Infrastructure;
using Obsaro.IO;
using Obsaro.Preferences;
using Obsaro.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.F6.Model;
using Obsaro.F6.Model.TW;
using Obsaro.F6.UI;

using L=Obsaro.TransWin.LocalizedStrings;

namespace Obsaro.TransWin.Shared
{
    ////////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>   Base class for all TransWin main forms.</summary>
    ////////////////////////////////////////////////////////////////////////////////////////////////////

    public class TransWinMainFormBase : MainFormBase, ICountdownDisplay
    {
        #region Member data  ****************************************************

        /// <summary>
        /// Casts the base Dispatcher and throws InvalidCastException if a derived form installs a
        /// dispatcher that is not a TransWinDispatcherBase.
        /// </summary>
        public TransWinDispatcherBase TWDispatcher
        {
            get {  return (TransWinDispatcherBase) Dispatcher; }
        }

        /// <summary>
        /// Set by CloseSilently so the next OnFormClosing skips the unsaved-changes prompt;
        /// OnFormClosing clears it again.
        /// </summary>
        private bool                        m_bIgnoreClosingCheck = false;
        /// <summary>
        /// True while the combo box is being updated from a preferences event, so
        /// cmbTimebase_SelectedIndexChanged does not broadcast that change back.
        /// </summary>
        private bool                        m_bIgnoreTimebaseEvent = false;

        /// <summary>
        /// Assigned by derived forms, for example from BuildFileTabsPanel, and must be set before
        /// UpdateMRU is called.
        /// </summary>
        protected FilesTabPanel             m_oPnlFiles             = null;

        private ToolTip toolTip1;
        private BatteryWidget batteryWidget1;
        private System.Windows.Forms.Timer timSeconds;
        private Label lblFile;
        private ComboBox cmbTestName;
        private Button btnManage;
        protected PopupMenu                 m_oSaveMenu             = null;

        private Label lblTimeUnits;
        private ComboBox cmbTimebase;
        private System.ComponentModel.IContainer components;

        public BatteryWidget BatteryWidget  { get { return batteryWidget1; } }

        /// <summary>
        /// Instrument-clock time at which the test starts; only its hour, minute and second parts
        /// appear in the countdown text.
        /// </summary>
        private TimeSpan m_oGoAtTime;
        /// <summary>
        /// Time left until m_oGoAtTime, reduced by one second per timer tick; a negative value
        /// means the countdown is over.
        /// </summary>
        private TimeSpan m_oCountdownRemaining;

        #endregion

        #region Construction  ***************************************************

		/// <summary>
		/// InitializeLiterals must follow InitializeComponent because it writes to the controls
		/// created there; filling cmbTimebase from EDisplayUnitsTime here gives OnLoad values to
		/// select.
		/// </summary>
		public TransWinMainFormBase()
		{
            InitializeComponent();
            InitializeLiterals();
            m_oStatusPanel.Visible = true;
            CysaRo.CysaRo.Localizer.FillFromEnum(cmbTimebase, typeof(EDisplayUnitsTime));
        }

        /// <summary>
        /// Designer layout of the status strip; texts beginning with $ are placeholders that
        /// InitializeLiterals replaces with localized strings, and the 1000 ms timer interval
        /// drives the one-second countdown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnManage = new System.Windows.Forms.Button();
            this.timSeconds = new System.Windows.Forms.Timer(this.components);
            this.lblFile = new System.Windows.Forms.Label();
            this.cmbTestName = new System.Windows.Forms.ComboBox();
            this.batteryWidget1 = new Obsaro.F6.UI.BatteryWidget();
            this.lblTimeUnits = new System.Windows.Forms.Label();
            this.cmbTimebase = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.m_oStatusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_oOuterTabControl
            // 
            this.borderLayout1.SetMinimumSize(this.m_oOuterTabControl, new System.Drawing.Size(0, 0));
            this.borderLayout1.SetPosition(this.m_oOuterTabControl, Syncfusion.Windows.Forms.Tools.BorderPosition.Left);
            this.borderLayout1.SetPreferredSize(this.m_oOuterTabControl, new System.Drawing.Size(664, 312));
            this.m_oOuterTabControl.Size = new System.Drawing.Size(1180, 376);
            // 
            // m_oStatusPanel
            // 
            this.m_oStatusPanel.Controls.Add(this.batteryWidget1);
            this.m_oStatusPanel.Controls.Add(this.lblTimeUnits);
            this.m_oStatusPanel.Controls.Add(this.cmbTimebase);
            this.m_oStatusPanel.Controls.Add(this.lblFile);
            this.m_oStatusPanel.Controls.Add(this.cmbTestName);
            this.m_oStatusPanel.Controls.Add(this.btnManage);
            this.m_oStatusPanel.Location = new System.Drawing.Point(0, 376);
            this.borderLayout1.SetMinimumSize(this.m_oStatusPanel, new System.Drawing.Size(1051, 33));
            this.borderLayout1.SetPreferredSize(this.m_oStatusPanel, new System.Drawing.Size(1051, 33));
            this.m_oStatusPanel.Size = new System.Drawing.Size(1180, 33);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ShowAlways = true;
            // 
            // btnManage
            // 
            this.btnManage.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnManage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnManage.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManage.Location = new System.Drawing.Point(569, 4);
            this.btnManage.Name = "btnManage";
            this.btnManage.Size = new System.Drawing.Size(30, 23);
            this.btnManage.TabIndex = 26;
            this.btnManage.Text = "...";
            this.btnManage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.btnManage, "$Manage multiple tests in this test plan");
            this.btnManage.UseVisualStyleBackColor = false;
            // 
            // timSeconds
            // 
            this.timSeconds.Interval = 1000;
            this.timSeconds.Tick += new System.EventHandler(this.timSeconds_Tick);
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(274, 6);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(28, 18);
            this.lblFile.TabIndex = 25;
            this.lblFile.Text = "    ";
            this.lblFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbTestName
            // 
            this.cmbTestName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTestName.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTestName.FormattingEnabled = true;
            this.cmbTestName.Location = new System.Drawing.Point(317, 3);
            this.cmbTestName.Name = "cmbTestName";
            this.cmbTestName.Size = new System.Drawing.Size(245, 24);
            this.cmbTestName.TabIndex = 23;
            // 
            // batteryWidget1
            // 
            this.batteryWidget1.BackColor = System.Drawing.Color.AliceBlue;
            this.batteryWidget1.DefaultBatteryVoltage = 0;
            this.batteryWidget1.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.batteryWidget1.Location = new System.Drawing.Point(-1, 2);
            this.batteryWidget1.Name = "batteryWidget1";
            this.batteryWidget1.Size = new System.Drawing.Size(238, 26);
            this.batteryWidget1.TabIndex = 22;
            // 
            // lblTimeUnits
            // 
            this.lblTimeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTimeUnits.Location = new System.Drawing.Point(915, 6);
            this.lblTimeUnits.Name = "lblTimeUnits";
            this.lblTimeUnits.Size = new System.Drawing.Size(108, 18);
            this.lblTimeUnits.TabIndex = 28;
            this.lblTimeUnits.Text = "$Time units";
            this.lblTimeUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTimebase
            // 
            this.cmbTimebase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTimebase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimebase.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTimebase.FormattingEnabled = true;
            this.cmbTimebase.Location = new System.Drawing.Point(1030, 2);
            this.cmbTimebase.Name = "cmbTimebase";
            this.cmbTimebase.Size = new System.Drawing.Size(145, 26);
            this.cmbTimebase.TabIndex = 27;
            // 
            // TransWinMainFormBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1180, 409);
            this.KeyPreview = true;
            this.Name = "TransWinMainFormBase";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.m_oStatusPanel.ResumeLayout(false);
            this.m_oStatusPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Public methods  *************************************************

        /// <summary>
        /// Asks to save first and stops if the user cancels. When this is the only open window, the
        /// form stays open and gets a fresh test plan; otherwise it closes without a second prompt,
        /// since CheckSave has already run.
        /// </summary>
        public void CloseTestPlan()
        {
            if (DialogResult.Cancel == TWDispatcher.CheckSave()) return;
            if (1 == TransWin.SingletonInstance.FormsCount)
            {
                TWDispatcher.CreateNewTestPlan();
            }
            else
            {
                CloseSilently();
            }
        }

        /// <summary>
        /// Called by dispatcher to close form without asking if user wants to save.
        /// </summary>
        public void CloseSilently()
        {
            // Without this flag, OnFormClosing would call CheckSave again.
            m_bIgnoreClosingCheck = true;
            Close();
        }
        
        public void UpdateMRU(DefaultFileDescriptor oFile)
        {
            m_oPnlFiles.UpdateMRU(oFile);
        }


        /// <summary>
        /// Creates and shows the "New Window" popup menu.
        /// </summary>
        public void ShowNewWindowPopupMenu(Control oControl)
        {
            PopupMenu oPopupMenu = CreateNewWindowMenu();

            // The menu opens just below the control's bottom-left corner; a new menu is built on
            // every call.
            oPopupMenu.Show(oControl, new System.Drawing.Point(0, oControl.Height));
        }

        public void ShowSaveSaveAsPopupMenu(Control oControl, ESave eSave, bool bEnableSaveAsComtrade)
        {
            // The save menu is built once and reused; saveSaveAsMenu_BeforePopup enables or
            // disables its export items each time it is shown.
            if (null == m_oSaveMenu)
            {
                CreateSaveSaveAsMenu();
            }
            m_oSaveMenu.Show(oControl, new System.Drawing.Point(0, oControl.Height));
        }

        /// <summary>
        /// Builds the title from the label, an optional [test] suffix, the file-type title and the
        /// product name; for example, a plan labelled Plan1 with two tests and current test T2
        /// gives "Plan1 [T2] - type title - product".
        /// </summary>
        public void DecorateFrame(bool bSameFile, TestPlanBase oTestPlan)
        {
            bool            bHasFile = TWDispatcher.HasFilename;
            string          sLabel;
            string          sTitle;
            bool            bHasMultipleTests = (1 < oTestPlan.Tests.Count);

            sLabel = TWDispatcher.FileNameOrLabel;
            if (bHasMultipleTests)
            {
                sLabel += string.Format(" [{0}]", oTestPlan.Test.Label);
            }
            Text = string.Format("{0} - {1} - {2}", sLabel, TWLib.Localizer.EnumString(typeof(EFileType), TWDispatcher.FileType, "WindowTitle"), Application.ProductName);

            // The combo is rebuilt only for a different file, so it stays intact when just the
            // selected test changes. Setting SelectedIndex fires cmbTestName_SelectedIndexChanged,
            // which returns early because the index already matches the plan.
            if (!bSameFile)
            {
                FillTestNameComboBox();
                cmbTestName.SelectedIndex = oTestPlan.SelectedTestIndex;
            }

            string sFilePath = (null == TWDispatcher.CurrentFileDescriptor) ? string.Empty : TWDispatcher.CurrentFileDescriptor.FullPath;
            // With no file, the label shows the plan label and the tooltip is cleared; the test
            // combo and manage button are then placed just right of the label, whose width follows
            // its AutoSize text.
            lblFile.Text = bHasFile ? Path.GetFileName(sFilePath) : sLabel;
            toolTip1.SetToolTip(lblFile, bHasFile ? sFilePath : string.Empty);
            cmbTestName.Visible = bHasMultipleTests;
            btnManage.Visible = TWDispatcher.FileType == EFileType.StateSimul;
            cmbTestName.Left = lblFile.Right + 5;
            btnManage.Left = cmbTestName.Right + 5;

            Refresh();
        }
        #endregion

        #region Winform event handlers  *****************************************

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer there is no dispatcher or session, so wiring stops here.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            batteryWidget1.WireEvents();

            // The timebase is set before its handler is attached, so this initial selection does
            // not raise a preferences change.
            cmbTimebase.SelectedValue = TabPanelBase.SessionPreferences.UnitsTime;


            btnManage.Click += btnManage_Click;
            cmbTestName.SelectedIndexChanged += cmbTestName_SelectedIndexChanged;
            cmbTimebase.SelectedIndexChanged += cmbTimebase_SelectedIndexChanged;
            Dispatcher.PreferencesChanged += Dispatcher_PreferencesChanged;
            
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The close is cancelled only when the user cancels the save prompt; the flag is
            // cleared either way, so a later close prompts again.
            if (!m_bIgnoreClosingCheck && DialogResult.Cancel == TWDispatcher.CheckSave())
            {
                e.Cancel = true;
            }
            m_bIgnoreClosingCheck = false;

            base.OnFormClosing(e);
        }
        protected override void progressButton_Click(object sender, EventArgs e)
        {
            // Shows an aborting message and disables the button so the abort cannot be requested
            // twice while StopTest runs.
            SetProgress(L.SR.AbortingTest + "...");
            ProgressButtonEnabled = false;
            TWDispatcher.StopTest();
            HideProgressPanel();
        }
        #endregion

        #region Delegates
        private void cmbTestName_SelectedIndexChanged(object sender, EventArgs e)
        {
            TestPlanBase oTestPlan = TWDispatcher.TestPlan;
            // Returns when the combo already shows the plan's selection, which happens when
            // DecorateFrame or btnManage_Click set SelectedIndex from the plan, avoiding a second
            // model notification.
            if (oTestPlan.SelectedTestIndex == cmbTestName.SelectedIndex) return;

            oTestPlan.SelectedTestIndex = cmbTestName.SelectedIndex;
            m_oDispatcher.NotifyModelChanged(true);
            DecorateFrame(true,  oTestPlan);

            // The recording icon and battery settings are refreshed from the newly selected test.
            TWDispatcher.SetRecordingEnabledIcon(oTestPlan.Test.RecordingModel.RecordingEnabled);
            TWDispatcher.SetBatteryFromTest();
        }

        void cmbTimebase_SelectedIndexChanged(object oSender, System.EventArgs e)
        {
            // Skips echoes of a change that arrived through Dispatcher_PreferencesChanged.
            if (m_bIgnoreTimebaseEvent) return;
            EDisplayUnitsTime eUnitsTime = (EDisplayUnitsTime)cmbTimebase.SelectedValue;
            TabPanelBase.SessionPreferences.UnitsTime = eUnitsTime;
            // The new unit is stored in the session preferences and broadcast; the current leaf
            // panel is then asked to resync so its displayed times use the new unit.
            Dispatcher.OnPreferencesChanged(new PreferencesChangedEventArgs(EPreferenceHint.PreferenceChanged, EPreferenceItem.UnitsTime, eUnitsTime));
            if (CurrentLeaf is LeafPanelBase)
            {
                ((LeafPanelBase)CurrentLeaf).ResyncToModelIfNeeded();
            }
        }

        void Dispatcher_PreferencesChanged(object sender, PreferencesChangedEventArgs e)
        {
            if (EPreferenceHint.PreferenceChanged == e.Hint && e.IsItemEqual(EPreferenceItem.UnitsTime))
            {
                // Setting SelectedValue raises SelectedIndexChanged; the flag stops that handler
                // from broadcasting the same preference back, which would re-enter this handler.
                m_bIgnoreTimebaseEvent = true;
                cmbTimebase.SelectedValue = e.Value;
                m_bIgnoreTimebaseEvent = false;
            }
        }

        private void timSeconds_Tick(object sender, EventArgs e)
        {
            // Called once per second; when the remaining time goes negative, SetCountdownProgress
            // switches to the running message and stops the timer.
            m_oCountdownRemaining = m_oCountdownRemaining.Subtract(TimeSpan.FromSeconds(1));
            SetCountdownProgress();
        }

        private void btnManage_Click(object sender, EventArgs e)
        {
            TestPlanBase oTestPlan = TWDispatcher.TestPlan;
            // The dialog works on the dispatcher's plan; afterwards the combo is rebuilt from the
            // plan's tests, the previously current test is assigned again and the combo selects
            // the plan's resulting index.
            TestBase oTest = oTestPlan.Test;
            TestMgmtDialog dlgManage = new TestMgmtDialog(TWDispatcher);
            // Places the dialog near the bottom-left of the form's client area, 25 pixels above
            // its bottom edge.
            dlgManage.Location = new Point(60, ClientRectangle.Bottom - dlgManage.Height - 25);
            dlgManage.ShowDialog(this);
            dlgManage.Dispose();
            FillTestNameComboBox();
            oTestPlan.Test = oTest;
            cmbTestName.SelectedIndex = oTestPlan.SelectedTestIndex;
            cmbTestName.Visible = ((null != oTestPlan) && (1 < oTestPlan.Tests.Count));

            Dispatcher.NotifyModelChanged(true);
        }

        private void mainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on, so F12 reaches this handler whichever control has focus; the test
            // runs immediately only while the UI is enabled.
            if (Keys.F12 == e.KeyCode && m_oDispatcher.MainForm.IsUIEnabled)
            {
                TWDispatcher.RunImmediate();
            }

        }

        /// <summary>
        /// Event handler for when the user clicks the +New arrow button
        /// </summary>
        protected void newWindowHintBtn_Clicked(object oSender, EventArgs e)
        {
            // The pulldown part of a hint button opens the new-window menu; a plain button click,
            // or a menu item from CreateNewWindowMenu whose tag holds an EFileType, goes to the
            // dispatcher.
            if ((oSender is IHintButton) && ((IHintButton)(oSender)).IsPulldown)
            {
                ShowNewWindowPopupMenu((Control) oSender);
            }
            else
            {
                TWDispatcher.HandleNewWindowMenuItemClick(oSender);
            }
        }

        private void saveSaveAsMenuItem_Clicked(object oSender, EventArgs e)
        {
            // The tag is the ESave value attached in CreateSaveSaveAsMenu; Save and SaveAs share
            // the default branch, which passes true only for SaveAs.
            ESave eSoS = (ESave)((BarItem)oSender).Tag;
           
            switch (eSoS)
            {
            case ESave.SavePlanAsComtrade :
                // Plan export is offered for state simulation and playback tests; the cast throws
                // if the current test is neither.
                if (TWDispatcher.Test is IStateSimulationTest)
                    TWDispatcher.SaveSSimulPlanAsComtrade((IStateSimulationTest)TWDispatcher.Test);
                else
                    TWDispatcher.SaveAsComtradeWithGeneratedSignals((TwPlaybackTest)TWDispatcher.Test);
                break;
            case ESave.SaveRecordingAsComtrade :
                TWDispatcher.SaveRecordingAsComtrade(TWDispatcher.Test);
                break;
            default :
                TWDispatcher.SaveModel(eSoS == ESave.SaveAs);
                break;
            }
        }

        private void saveSaveAsMenu_BeforePopup(object sender, CancelMouseEventArgs e)
        {
            PopupMenu   oPopMenu    = m_oSaveMenu;
            TestBase    oTest       = TWDispatcher.Test;

            // A state simulation or playback plan can be exported only when the test drives
            // outputs: sources, wired outputs or, for playback, generated signals. A recording's
            // sources are recorded, not driven, so its plan has nothing to export.
            Boolean     bHasOutputs = (oTest is IStateSimulationTest || oTest is IPlaybackTest)  && ( (0 < oTest.Sources.Count) || (0 < oTest.DefaultWiredOutputs.Count));
            // Playback tests also count generated signals; for example, a playback test with no
            // sources or wired outputs but one generated signal still enables plan export.
            if (oTest is IPlaybackTest ipbt)
            {
                bHasOutputs |= (0 < ipbt.SignalGenerator.GeneratedSignals.Count);
            }
            // Indices 2 and 3 are the plan and recording COMTRADE items, in the order
            // CreateSaveSaveAsMenu adds them, so that order must be kept. The is checks make plan
            // export false for a null test, and the recording item needs a recording model with
            // results.
            oPopMenu.ParentBarItem.Items[2].Enabled = bHasOutputs;
            oPopMenu.ParentBarItem.Items[3].Enabled = (null != oTest) && (oTest.RecordingModel != null) && (oTest.RecordingModel.HasResults);
        }

        #endregion

        #region Count down progress bar  **************************************************

        public override void HideProgressPanel()
        {
            // Stops the countdown and marks it finished with a negative remaining time before
            // hiding the panel.
            if (timSeconds != null) timSeconds.Enabled = false;

            m_oCountdownRemaining = TimeSpan.FromSeconds(-1);
            base.HideProgressPanel();
        }

        public void StartCountdownProgress(TimeSpan oInstrumentTime, TimeSpan oGoAtTime)
        {
            m_oGoAtTime = oGoAtTime;
            // Example: a go-at time of 10:00:30 with the instrument at 10:00:25 gives five
            // seconds; the text shows 5 at once and counts down to 0 on later ticks, then switches
            // to the running message.
            m_oCountdownRemaining = oGoAtTime.Subtract(oInstrumentTime);
            SetCountdownProgress();
            timSeconds.Enabled = true;
        }

        public void StopCountdownProgress()
        {
            timSeconds.Enabled = false;
        }

        private void SetCountdownProgress()
        {
            // Only the seconds component is tested; while it is zero or more, the go-at message
            // shows the target time and the remaining hours, minutes and seconds.
            if (m_oCountdownRemaining.Seconds >= 0)
            {
                SetProgress(L.SR.GoAtTimeMessage(m_oGoAtTime.Hours, m_oGoAtTime.Minutes, m_oGoAtTime.Seconds,
                                                 m_oCountdownRemaining.Hours, m_oCountdownRemaining.Minutes, m_oCountdownRemaining.Seconds));
            }
            else
            {
                // Print the usual run message
                SetProgress(L.SR.ETestStatus_RunningTest);
                timSeconds.Enabled = false;
            }
        }

        #endregion
        #region Protected methods  **********************************************
        /// <summary>
        /// Constructs FileTypeInfo entries for playback, state simulation and recording, each with
        /// its localized name, file patterns, column info, a name string and the default data
        /// folder, then returns a files panel bound to the dispatcher.
        /// </summary>
        protected FilesTabPanel BuildFileTabsPanel()
        {
            DefaultFileScanner oScanner;

            new FileTypeInfo(
                (int) EFileType.Playback,
                TWLib.Localizer.EnumString(typeof(EFileType), EFileType.Playback),
                new string[] { "*.cfg", "*.pl4", "*.playback.xml" },
                DefaultFileDescriptor.ColumnInfo,
                "PlayBack",
                TransWin.DefaultDataFolder
            );

            new FileTypeInfo(
                (int) EFileType.StateSimul,
                TWLib.Localizer.EnumString(typeof(EFileType), EFileType.StateSimul),
                new string[] { "*.ss1", "*.ss2", "*.ssimul.xml"},
                DefaultFileDescriptor.ColumnInfo,
                "StateSimul",
                TransWin.DefaultDataFolder
            );
            
            new FileTypeInfo(
                (int) EFileType.Recording,
                TWLib.Localizer.EnumString(typeof(EFileType), EFileType.Recording),
                new string[] { "*.record.xml" },
                DefaultFileDescriptor.ColumnInfo,
                "Recording",
                TransWin.DefaultDataFolder
            );

            oScanner = new DefaultFileScanner();
            oScanner.ProgressThreshold = 300;

            return new FilesTabPanel(TWDispatcher);
        }

        protected void BuildInstrumentImageList()
        {
            Syncfusion.Windows.Forms.Tools.TabPageAdv oPage;
            
            // The Instruments tab, when present, shows image 0 of the shared checkmark list, so
            // derived forms must add that tab first.
            m_oOuterTabControl.ImageList = Obsaro.Util.GeneralImagesHelper.IkkaCheckmarkImageList;

            oPage = FindOuterTabPageBySelector(EF6SharedMainTabs.Instruments);
            if (null != oPage) oPage.ImageIndex = 0;
        }
        #endregion

        #region Private methods  ************************************************
        /// <summary>
        /// Can be called (mostly in the Designer) to build a bitmap from an embedded resource name.
        /// </summary>
        private System.Drawing.Bitmap GetBitmap(string sName)
        {
            // GetType() is the runtime type, so the resource is read from the derived form's
            // assembly.
            return new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream(sName));
        }
        /// <summary>
        /// Items are added in TestPlan.Tests order, so a combo index equals the test's index in the
        /// plan; callers set SelectedIndex afterwards.
        /// </summary>
        private void FillTestNameComboBox()
        {
            cmbTestName.Items.Clear();
            foreach (TestBase jTest in TWDispatcher.TestPlan.Tests)
            {
                cmbTestName.Items.Add(jTest.Label);
            }

        }

        private PopupMenu CreateNewWindowMenu()
        {
            PopupMenu       oPopupMenu = new PopupMenu();
            EventHandler    evtClick = new EventHandler(newWindowHintBtn_Clicked);
            ParentBarItem   oNewMenu = new ParentBarItem();

            oNewMenu.Items.Add(CreateBarItem(L.SR.Main_StateSimulation,  evtClick, EFileType.StateSimul));
            oNewMenu.Items.Add(CreateBarItem(L.SR.Main_TransientPlayback, evtClick, EFileType.Playback));
            oNewMenu.Items.Add(CreateBarItem(L.SR.Main_DataRecording,    evtClick, EFileType.Recording));
            
            oPopupMenu.ParentBarItem = oNewMenu;
            return oPopupMenu;
        }

        private void CreateSaveSaveAsMenu()
        {
            PopupMenu         oPopupMenu = new PopupMenu();
            EventHandler      evtClick = new EventHandler(saveSaveAsMenuItem_Clicked);
            ParentBarItem     oSaveMenu = new ParentBarItem();
            
            oSaveMenu.Items.Add(CreateBarItem(CysaRo.LocalizedStrings.SR.Save, evtClick, ESave.Save));
            oSaveMenu.Items.Add(CreateBarItem(CysaRo.LocalizedStrings.SR.SaveAs, evtClick, ESave.SaveAs));
            oSaveMenu.Items.Add(CreateBarItem(Obsaro.F6.LocalizedStrings.SR.SaveAsComtrade, evtClick, ESave.SavePlanAsComtrade));
            oSaveMenu.Items.Add(CreateBarItem(Obsaro.F6.LocalizedStrings.SR.SaveRecordingAsComtrade, evtClick, ESave.SaveRecordingAsComtrade));
            // A separator at index 2 divides Save and Save As from the two COMTRADE exports.
            oSaveMenu.SeparatorIndices.Add(2);

            m_oSaveMenu = new PopupMenu();
            // BeforePopup updates which export items are enabled each time the menu opens.
            m_oSaveMenu.BeforePopup += new CancelMouseEventHandler(saveSaveAsMenu_BeforePopup);
            m_oSaveMenu.ParentBarItem = oSaveMenu;
        }


        private BarItem CreateBarItem(string sText, EventHandler evtClick, object oTag)
        {
            BarItem oItem = new BarItem(sText, evtClick);
            // The tag carries the enum value that the click handlers read back.
            oItem.Tag = oTag;
            oItem.ShowMnemonicUnderlinesAlways = true;
            return oItem;
        }

        /// <summary>
        /// Replaces the designer placeholder texts with localized ones.
        /// </summary>
        private void InitializeLiterals()
        {
            toolTip1.SetToolTip(btnManage, L.SR.Main_ManageTests_TT);
            lblTimeUnits.Text = L.SR.PrefUnit_TimeUnits;
        }
        #endregion
    }
}
