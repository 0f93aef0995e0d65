/*
 * Hosts the suite's main window. On load it creates the dispatcher and every outer tab panel, then
 * keeps tab visibility, enablement and titles in step with the licensed product flags and with the
 * dispatcher's current relay, test plan and test. Hint buttons, the lazily built Run, Save, Edit
 * and Tools popup menus and the F11/F12 key combinations all lead to the same dispatcher calls,
 * and IsRunOptionEnabled gates keyboard and menu runs alike. During a test the progress panel gets
 * add-in controls for wait, pass/fail, creep, control-panel and transducer steps, and a 200 ms
 * timer drives a go-at-time countdown. The overlay check box is shown only when
 * m_bIsVisibleChkOverlayResults, which tab changes and product checks set, allows it and the form
 * is wider than s_iDeclutterStatuBar.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Obsaro.UI;
using Obsaro.UI.Shared;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.IO;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.F6.Model;
using Obsaro.UI.OuterTabPanels;
using Obsaro.F6.UI;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.Util;
using CysaRo;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.IO;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using System.Text;
using Obsaro.PSLib.UI.Wizard;
using Diag = System.Diagnostics;
using BarItem = Syncfusion.Windows.Forms.Tools.XPMenus.BarItem;
using ParentBarItem = Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem;

namespace Obsaro.PSLib.UI {
    /// <summary>
    /// Main form of the protection suite.
    /// </summary>
    public class PSMainForm : Obsaro.UI.Shared.MainFormBase, ICountdownDisplay {
        #region Fields
        /// <summary>Form width at or below which the status bar hides the overlay check box.</summary>
        protected static int s_iDeclutterStatuBar = 1080;

        /// <summary>
        /// Positions of Save menu items, recorded by CreatePopupMenu_Save as it adds them and read
        /// by menuSave_BeforePopup; because they are static, the Save menu built last by any
        /// instance sets them.
        /// </summary>
        protected static int s_ixSavePWebMenuItem;
        protected static int s_ixSaveComtradeMenuItem;
        protected static int s_ixSaveRecordingMenuItem;
        protected static int s_ixSaveCharItem;

        /// <summary>Suppresses the timebase combo box handler while it is synced from preferences.</summary>
        private bool m_bIgnoreTimebaseEvent = false;

        /// <summary>
        /// Files outer panel, created by CreateNewFilesTabPanel during BuildUI; many handlers
        /// dereference it, so they can only work after OnLoad has run.
        /// </summary>
        protected Obsaro.UI.OuterTabPanels.FilesTabPanel m_oPnlFiles;

        /// <summary>
        /// Popup menus built on first use by ShowHintButtonPopupMenu. A null field means the menu
        /// is built on the next request, and LicenseUpdated uses this to rebuild the Save menu.
        /// </summary>
        protected PopupMenu m_oMenuRun;
        protected PopupMenu m_oMenuSave;
        protected PopupMenu m_oMenuEdit;
        protected PopupMenu m_oMenuTools;

        /// <summary>
        /// Hint button that was clicked last; menuRun_Clicked passes it on as the anchor for run
        /// mode selection.
        /// </summary>
        protected Control m_oTargetControlForPopup;
        #endregion

        #region Private Controls
        private Label lblTimeUnits;
        private ComboBox cmbTimebase;
        private TestNavigator testNavigator1;
        private BatteryWidget batteryWidget1;
        /// <summary>
        /// Progress panel add-ins, created lazily and then reused. Only the creep panel is set back
        /// to null, by ClearProgressCreepStep, so its limits are read again for the next creep
        /// step.
        /// </summary>
        private TestProgressAddInCreep m_oAddInCreepPanel;
        private TestProgressAddInExtern m_oAddInPassFail;
        private HintPanelButton m_oAddInHintButton;
        /// <summary>
        /// Countdown state: its length (negative means no countdown), the local time of day at
        /// which it started, and the go-at time shown to the user.
        /// </summary>
        private TimeSpan m_oCountdownStart;
        private TimeSpan m_oStartTime;
        private TimeSpan m_oGoAtTime;
        /// <summary>
        /// Ticks every 200 ms while a countdown runs. StartCountdownProgress enables it, and
        /// SetCountdownProgress disables it once the time is reached.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private CheckBox chkOverlayResults;
        private Button btnNotification;
        private Button btnWhereAmI;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Properties

        /// <summary>
        /// Delegates to the dispatcher, so it can only be read after CreateDispatcher has run in
        /// OnLoad.
        /// </summary>
        public bool IsEmpty { get { return PSDispatcher.IsEmpty; } }

        /// <summary>Gets whether the battery is on.</summary>
        public bool IsBatteryOn { get { return batteryWidget1.IsBatteryOn; } }
        /// <summary>Gets or sets whether the battery widget will be displayed.</summary>
        public bool BatteryWidgeVisible { 
            get { return batteryWidget1.Visible; } 
            set { batteryWidget1.Visible = value; } 
        }

        /// <summary>
        /// A flag that indicates that we are executing the main form closing event. This property
        /// is used by the F6BatteryControl to determine if the user is updating the battery volt from 
        /// a open dialog or the closing event (dialog will not be shown on closing event).
        /// </summary>
        public bool InClosingEvent { get; private set; }

        /// <summary>Gets the volt target entered by the user for the constant current battery.</summary>
        public double BatteryVoltage { get { return batteryWidget1.Voltage; } }

        /// <summary>
        /// True only when a test is selected and that test is neither a DocumentsStep nor a
        /// BatteryStep.
        /// </summary>
        private bool CanTestHaveResults {
            get {
                return PSDispatcher.Test != null &&
                    !(PSDispatcher.Test is DocumentsStep || PSDispatcher.Test is BatteryStep);
            }
        }

        /// <summary>
        /// Both properties cast the same dispatcher field, and each throws InvalidCastException if
        /// the object is not of that type. Overrides of CreateDispatcher must therefore create a
        /// PSDispatcher.
        /// </summary>
        public PSDispatcher PSDispatcher { get { return (PSDispatcher)m_oDispatcher; } }
        public F6Dispatcher F6Dispatcher { get { return (F6Dispatcher)m_oDispatcher; } }

        public bool NotificationVisible {
            get { return btnNotification.Visible; }
            set { btnNotification.Visible = value;}
        }

        /// <summary>
        /// Set by PSMainForm_KeyDown while Ctrl and Shift are held without Alt, and cleared by
        /// PSMainForm_KeyUp on the release of any key.
        /// </summary>
        public bool IsCtrlShiftDown { get; set; }

        /// <summary>
        /// The getter yields false and the setter does nothing when the constructor removed the
        /// navigator.
        /// </summary>
        public bool TestNavigatorEnabled {
            get { return testNavigator1 != null ? testNavigator1.Enabled : false;}
            set {  if (testNavigator1 != null) testNavigator1.Enabled = value;}
        }

        #endregion
        #region Constructors
        /// <summary>
        /// Public construction always includes the protection-suite status bar widgets.
        /// </summary>
        public PSMainForm()
            : this(true) {
        }

        /// <summary>
        /// Whether the overlay check box may be shown at all; it is actually visible only if the
        /// form is also wider than s_iDeclutterStatuBar.
        /// </summary>
        private bool m_bIsVisibleChkOverlayResults = true;
        protected PSMainForm(bool bIncludePSWidgets) {
            InitializeComponent();
            this.lblTimeUnits.Text = SR.MainForm_TimeUnits;

            // Fills the timebase combo with the EDisplayUnitsTime values, so that
            // cmbTimebase_SelectedIndexChanged can cast SelectedValue back to that enum.
            CysaRo.CysaRo.Localizer.FillFromEnum(cmbTimebase, typeof(EDisplayUnitsTime), "SYMBOL");

            if (bIncludePSWidgets) {
                chkOverlayResults.Text = SR.PrefGen_ShowLatest;
                // Default this check box to be invisible until outerTabControl_SelectedIndexChanged() determines the details tab is selected.
                chkOverlayResults.Visible = false;

                // These handlers use chkOverlayResults without a null check, so they are attached
                // only when the widget is kept.
                chkOverlayResults.CheckedChanged += new EventHandler(chkOverlayResults_CheckedChanged);
                this.m_oOuterTabControl.SelectedIndexChanged += new EventHandler(outerTabControl_SelectedIndexChanged);
                btnNotification.Click += new EventHandler(btnNotification_Click);
                btnWhereAmI.Click += new EventHandler(btnWhereAmI_Click);
                this.SizeChanged += PSMainForm_SizeChanged;
            } else {

                // Without the suite widgets, the check box and the navigator are removed from the
                // status panel and their fields become null. Every later use either checks for
                // null or is never wired.
                m_oStatusPanel.Controls.Remove(chkOverlayResults);
                m_oStatusPanel.Controls.Remove(testNavigator1);
                chkOverlayResults = null;
                testNavigator1 = null;
            }

            // Replaces the designer tooltip text with the localized one.
            this.toolTip1.SetToolTip(btnWhereAmI, SR.MainTab_WhereAmI);
            // With KeyPreview set, these handlers see every key before the focused control does,
            // which keeps IsCtrlShiftDown current.
            this.KeyDown += new KeyEventHandler(PSMainForm_KeyDown);
            this.KeyUp += new KeyEventHandler(PSMainForm_KeyUp);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Applies the width rule again on resize. At width 1080 the box hides; at 1081 it shows
        /// again if the selected tab allows it.
        /// </summary>
        private void PSMainForm_SizeChanged(object sender, EventArgs e) {
            chkOverlayResults.Visible = m_bIsVisibleChkOverlayResults && this.Width > s_iDeclutterStatuBar;
        }

        /// <summary>
        /// Designer-generated layout. KeyPreview makes the form's KeyDown handlers receive F11/F12
        /// even while a child control has focus. The status panel controls anchored to the right
        /// keep their distance from the right edge as the window widens.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSMainForm));
            this.lblTimeUnits = new System.Windows.Forms.Label();
            this.cmbTimebase = new System.Windows.Forms.ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.chkOverlayResults = new System.Windows.Forms.CheckBox();
            this.batteryWidget1 = new Obsaro.F6.UI.BatteryWidget();
            this.btnNotification = new System.Windows.Forms.Button();
            this.btnWhereAmI = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.testNavigator1 = new Obsaro.PSLib.UI.TestNavigator();
            ((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.m_oStatusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // borderLayout1
            // 
            this.borderLayout1.SetMinimumSize(this.m_oOuterTabControl, new System.Drawing.Size(0, 0));
            this.borderLayout1.SetPosition(this.m_oOuterTabControl, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.m_oOuterTabControl, new System.Drawing.Size(664, 312));
            // 
            // m_oOuterTabControl
            // 
            this.m_oOuterTabControl.Size = new System.Drawing.Size(976, 376);
            // 
            // m_oStatusPanel
            // 
            this.m_oStatusPanel.Controls.Add(this.btnWhereAmI);
            this.m_oStatusPanel.Controls.Add(this.btnNotification);
            this.m_oStatusPanel.Controls.Add(this.chkOverlayResults);
            this.m_oStatusPanel.Controls.Add(this.testNavigator1);
            this.m_oStatusPanel.Controls.Add(this.lblTimeUnits);
            this.m_oStatusPanel.Controls.Add(this.cmbTimebase);
            this.m_oStatusPanel.Controls.Add(this.batteryWidget1);
            this.m_oStatusPanel.Location = new System.Drawing.Point(0, 376);
            this.borderLayout1.SetMinimumSize(this.m_oStatusPanel, new System.Drawing.Size(1051, 33));
            this.borderLayout1.SetPreferredSize(this.m_oStatusPanel, new System.Drawing.Size(1051, 33));
            this.m_oStatusPanel.Size = new System.Drawing.Size(976, 33);
            // 
            // lblTimeUnits
            // 
            this.lblTimeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTimeUnits.AutoSize = true;
            this.lblTimeUnits.Location = new System.Drawing.Point(876, 9);
            this.lblTimeUnits.Name = "lblTimeUnits";
            this.lblTimeUnits.Size = new System.Drawing.Size(44, 16);
            this.lblTimeUnits.TabIndex = 14;
            this.lblTimeUnits.Text = "$Time";
            this.lblTimeUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTimebase
            // 
            this.cmbTimebase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTimebase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimebase.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTimebase.FormattingEnabled = true;
            this.cmbTimebase.Location = new System.Drawing.Point(926, 5);
            this.cmbTimebase.Name = "cmbTimebase";
            this.cmbTimebase.Size = new System.Drawing.Size(46, 24);
            this.cmbTimebase.TabIndex = 13;
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timSeconds_Tick);
            // 
            // chkOverlayResults
            // 
            this.chkOverlayResults.AutoSize = true;
            this.chkOverlayResults.Location = new System.Drawing.Point(694, 6);
            this.chkOverlayResults.Name = "chkOverlayResults";
            this.chkOverlayResults.Size = new System.Drawing.Size(143, 20);
            this.chkOverlayResults.TabIndex = 17;
            this.chkOverlayResults.Text = "$Show latest results";
            this.chkOverlayResults.UseVisualStyleBackColor = true;
            // 
            // batteryWidget1
            // 
            this.batteryWidget1.BackColor = System.Drawing.Color.AliceBlue;
            this.batteryWidget1.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.batteryWidget1.Location = new System.Drawing.Point(2, 2);
            this.batteryWidget1.Name = "batteryWidget1";
            this.batteryWidget1.Size = new System.Drawing.Size(188, 26);
            this.batteryWidget1.TabIndex = 12;
            // 
            // btnNotification
            // 
            this.btnNotification.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNotification.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnNotification.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNotification.BackgroundImage")));
            this.btnNotification.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNotification.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNotification.Location = new System.Drawing.Point(836, 3);
            this.btnNotification.Name = "btnNotification";
            this.btnNotification.Size = new System.Drawing.Size(35, 26);
            this.btnNotification.TabIndex = 18;
            this.btnNotification.UseVisualStyleBackColor = false;
            this.btnNotification.Visible = false;
            // 
            // btnWhereAmI
            // 
            this.btnWhereAmI.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnWhereAmI.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnWhereAmI.BackgroundImage")));
            this.btnWhereAmI.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnWhereAmI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWhereAmI.Location = new System.Drawing.Point(652, 3);
            this.btnWhereAmI.Name = "btnWhereAmI";
            this.btnWhereAmI.Size = new System.Drawing.Size(35, 26);
            this.btnWhereAmI.TabIndex = 19;
            this.toolTip1.SetToolTip(this.btnWhereAmI, "$Where am I ??");
            this.btnWhereAmI.UseVisualStyleBackColor = false;
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // testNavigator1
            // 
            this.testNavigator1.BackColor = System.Drawing.Color.Transparent;
            this.testNavigator1.Location = new System.Drawing.Point(194, 1);
            this.testNavigator1.Margin = new System.Windows.Forms.Padding(0);
            this.testNavigator1.Name = "testNavigator1";
            this.testNavigator1.NextEnabled = true;
            this.testNavigator1.PrevEnabled = true;
            this.testNavigator1.Size = new System.Drawing.Size(450, 30);
            this.testNavigator1.TabIndex = 15;
            // 
            // PSMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(976, 409);
            this.KeyPreview = true;
            this.Name = "PSMainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.m_oStatusPanel.ResumeLayout(false);
            this.m_oStatusPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Adjusts the availability of all tabs.
        /// </summary>
        public void AdjustTabsEnabledAndDynamicTitles() {
            // Order matters: enablement comes first, then the titles, then visibility, which may
            // hide tabs that were just enabled.
            AdjustTabsEnabled();
            AdjustTestPlanTabTitle();
            AdjustDynamicTabTitles();
            AdjustMainFormTitle();
            AdjustTabsVisibility();
        }

        private void AdjustTabsVisibility() {
            // these are mutually exclusive:
            bool bIsControlPanelProduct = ProtSuite.IsControlPanelProduct;
            bool bIsCalibrationProduct = ProtSuite.IsCalibrationProduct;
            bool bIsBulkDbConverter = ProtSuite.IsBulkDbConverter;

            // this is exclusive of the first 3, but together comprise "basic" products:
            bool bIsOfficeProduct = ProtSuite.IsOfficeProduct;

            // one or the other or the other:
            bool bIsBasicProduct = ProtSuite.IsElectricianProduct || ProtSuite.IsInspectorProduct
                || bIsControlPanelProduct || bIsCalibrationProduct || bIsBulkDbConverter;

            // A station battery device, or any device in the Electrician edition, trades the
            // device parameter, settings, worksheet and function tabs for the battery parameter
            // tab. It also hides the overlay box.
            bool bIsStationBattery = PSDispatcher.Relay.IsStationBattery || ProtSuite.IsElectricianProduct;

            //Is it a Advanced product
            bool bIsProAndFieldProduct = !bIsBasicProduct && (ProtSuite.IsAdminProduct || ProtSuite.IsSupervisorProduct);

            // The control panel, calibration and bulk converter editions hide these five tabs,
            // leaving only their product-specific ones.
            this.SetOuterTabVisible(ECysaRoMainTabs.Files, !bIsControlPanelProduct && !bIsCalibrationProduct && !bIsBulkDbConverter);
            this.SetOuterTabVisible(EPSMainTabs.Device, !bIsControlPanelProduct && !bIsCalibrationProduct && !bIsBulkDbConverter);
            this.SetOuterTabVisible(EPSMainTabs.Details, !bIsControlPanelProduct && !bIsCalibrationProduct && !bIsBulkDbConverter);
            this.SetOuterTabVisible(EPSMainTabs.Results, !bIsControlPanelProduct && !bIsCalibrationProduct && !bIsBulkDbConverter);
            this.SetOuterTabVisible(ECysaRoMainTabs.Preferences, !bIsControlPanelProduct && !bIsCalibrationProduct && !bIsBulkDbConverter);
            // Basic editions still get the test plan tab once a device has more than one plan;
            // with zero or one plan it stays hidden.
            this.SetOuterTabVisible(EPSMainTabs.TestPlan, !bIsBasicProduct || this.PSDispatcher.Relay.IOHelper.TestPlanCount > 1);
            this.SetOuterTabVisible(EPSMainTabs.Reports, !bIsBasicProduct);
            // Hidden only when both the basic flag combined here and ProtSuite.IsBasicProduct are
            // set.
            this.SetOuterTabVisible(EPSMainTabs.Tools, !bIsBasicProduct || !ProtSuite.IsBasicProduct);
            this.SetOuterTabVisible(EPSMainTabs.Admin, bIsProAndFieldProduct);
            this.SetOuterTabVisible(EPSMainTabs.BelravelAdmin, bIsProAndFieldProduct && ProtSuite.IsBELRAVELProduct);
            // Office editions never show metering. Otherwise it appears for advanced editions, the
            // control panel edition, or any edition with calibration capability.
            this.SetOuterTabVisible(EF6SharedMainTabs.Metering, !bIsOfficeProduct && (!bIsBasicProduct || bIsControlPanelProduct || ProtSuite.HasCalibrationProductCapability));
            this.SetOuterTabVisible(EPSMainTabs.StandaloneControlPanel, !bIsOfficeProduct && (!bIsBasicProduct || bIsControlPanelProduct));

            this.SetInnerTabVisible(EPSMainTabs.Device, EDeviceTabs.TestPlans, !bIsBasicProduct || this.PSDispatcher.Relay.IOHelper.TestPlanCount > 1);
            this.SetInnerTabVisible(EPSMainTabs.Device, EDeviceTabs.DevParameters, !bIsStationBattery);
            this.SetInnerTabVisible(EPSMainTabs.Device, EDeviceTabs.BattParameters, bIsStationBattery);
            this.SetInnerTabVisible(EPSMainTabs.Device, EDeviceTabs.Settings, !bIsStationBattery);
            this.SetInnerTabVisible(EPSMainTabs.Device, ECommonInnerTabs.Worksheet, !bIsStationBattery);
            this.SetInnerTabVisible(EPSMainTabs.Device, EDeviceTabs.RelayFunctions, !bIsStationBattery);

            this.SetInnerTabVisible(ECysaRoMainTabs.Preferences, EPreferenceTabs.General, !bIsBasicProduct);
            this.SetInnerTabVisible(ECysaRoMainTabs.Preferences, EPreferenceTabs.Units, !bIsBasicProduct);
            this.SetInnerTabVisible(ECysaRoMainTabs.Preferences, EPreferenceTabs.Plotting, !bIsBasicProduct);
            this.SetInnerTabVisible(ECysaRoMainTabs.Preferences, EPreferenceTabs.Compliance, !bIsBasicProduct && !ProtSuite.IsBelravelSupervisorProduct);
            this.SetInnerTabVisible(ECysaRoMainTabs.Preferences, EPreferenceTabs.Firmware, !bIsBasicProduct);

            this.SetInnerTabVisible(EF6SharedMainTabs.Metering, EF6InstrumentTab.IecTesting, !bIsStationBattery && ProtSuite.HasCalibrationProductCapability);

            // Admin inner tabs are only set when the Admin tab itself is visible; otherwise they
            // keep whatever state they had before.
            if (bIsProAndFieldProduct) {
                //only show these for pro and admin
                this.SetInnerTabVisible(EPSMainTabs.Admin, EAdminTabs.RetestPlanner, !ProtSuite.IsBelravelSupervisorProduct);
                this.SetInnerTabVisible(EPSMainTabs.Admin, EAdminTabs.RetestCateg, !ProtSuite.IsBelravelSupervisorProduct);
                this.SetInnerTabVisible(EPSMainTabs.Admin, EAdminTabs.Picklists, !ProtSuite.IsBelravelSupervisorProduct);
                this.SetInnerTabVisible(EPSMainTabs.Admin, EAdminTabs.Users, !ProtSuite.IsBelravelSupervisorProduct);
                this.SetInnerTabVisible(EPSMainTabs.Admin, EAdminTabs.Firmware, !ProtSuite.IsBelravelSupervisorProduct);
                this.SetInnerTabVisible(EPSMainTabs.Admin, EAdminTabs.WizardPlan, !ProtSuite.IsBelravelSupervisorProduct && (ProtSuite.IsDeveloperProduct || ProtSuite.EnableNewTestWizard));
            }
            if (bIsProAndFieldProduct && ProtSuite.IsBELRAVELProduct) {
                //Show this only for supervisor and Pro
                this.SetInnerTabVisible(EPSMainTabs.BelravelAdmin, EBelravelTabs.BelravelDiscrepancies, !ProtSuite.IsBelravelSupervisorProduct);
            }

            if (!bIsBasicProduct) {
                this.SetInnerTabVisible(EPSMainTabs.Tools, EToolsTabs.CharacteristicsEditor, !ProtSuite.IsBelravelSupervisorProduct);
                this.SetInnerTabVisible(EPSMainTabs.Tools, EToolsTabs.ProtestConverter, !ProtSuite.IsBelravelSupervisorProduct);
                this.SetInnerTabVisible(EPSMainTabs.Tools, EToolsTabs.Touchup, !ProtSuite.IsBelravelSupervisorProduct);
            }
            // The bulk converter counts as a basic product, so the Tools block above is skipped.
            // Here its converter tab is forced visible and the license tab hidden.
            if (ProtSuite.IsBulkDbConverter) {
                this.SetInnerTabVisible(EPSMainTabs.Tools, EToolsTabs.ProtestConverter, true);
                this.SetInnerTabVisible(ECysaRoMainTabs.Help, EHelpTab.License, false);
            }

            // Batteries don't have results, so the overlay check box stays hidden for them.
            this.m_bIsVisibleChkOverlayResults = !bIsStationBattery;
            // The check box is null when the constructor dropped the suite widgets.
            if (this.chkOverlayResults != null) {
                this.chkOverlayResults.Visible = this.m_bIsVisibleChkOverlayResults
                        && this.Width > s_iDeclutterStatuBar && !bIsStationBattery;
            }
        }

        /// <summary>
        /// Device is enabled when there is any relay, TestPlan when a plan is selected, and Details
        /// only when a test is selected in a non-empty plan. The plan's Tests is read only after
        /// the plan is known to be non-null.
        /// </summary>
        public void AdjustTabsEnabled() {
            bool bPlanSelected = (this.PSDispatcher.TestPlan != null);
            bool bTestSelected = (this.PSDispatcher.Test != null);
            this.SetOuterTabEnabled(EPSMainTabs.Device, this.PSDispatcher.Relay != null);
            this.SetOuterTabEnabled(EPSMainTabs.TestPlan, bPlanSelected);
            this.SetOuterTabEnabled(EPSMainTabs.Details, bPlanSelected && bTestSelected && this.PSDispatcher.TestPlan.Tests.Count > 0);
            this.AdjustResultsTabEnabled();

            // To get rid of outertab when a tab is closed
            if (m_oProgressPanel == null || !m_oProgressPanel.Visible) {
                // While no progress panel shows, a selection left on a disabled tab moves down to
                // the nearest enabled tab with a lower index. It stops at index 0 even if that tab
                // is disabled. Example: selection 4 with tabs 4 and 3 disabled ends at 2.
                int ix = this.m_oOuterTabControl.SelectedIndex;
                while (ix > 0 && !this.m_oOuterTabControl.TabPages[ix].TabEnabled) {
                    ix--;
                }
                this.m_oOuterTabControl.SelectedIndex = ix;
            }
            // The plots and recorded-signals inner tabs are enabled only while the dispatcher has
            // something plottable of that kind.
            this.SetInnerTabEnabled(EPSMainTabs.Details, ETransTabs.ComtradePlots,
                F6Dispatcher.HasPlottableTestPlanSignals(false));
            this.SetInnerTabEnabled(EPSMainTabs.Results, ECommonInnerTabs.RecordedSignals,
                F6Dispatcher.HasPlottableRecordedSignals(true));
        }

        /// <summary>
        /// Builds the Details tab title from the selected test's 1-based position and its label,
        /// cut to 25 characters plus an ellipsis. A 30-character label in the third slot gives
        /// position 3 and the first 25 characters followed by "...".
        /// </summary>
        public void AdjustDynamicTabTitles() {
            int ixTest = 0;
            string sLabel = null;
            ProtectionSuiteTestPlan oPlan = this.PSDispatcher.TestPlan;
            bool bTestSelected = (oPlan != null && oPlan.Test != null);
            if (bTestSelected) {
                TestBase oTest = oPlan.Test;
                if (!string.IsNullOrEmpty(oTest.Label)) {
                    sLabel = oTest.Label.Length > 25 ? oTest.Label.Substring(0, 25) + "..." : oTest.Label;
                }
                // IndexOf yields -1 for a test that is not in the plan's list, which makes the
                // position 0.
                ixTest = 1 + oPlan.Tests.IndexOf(oTest);
            }
            this.SetOuterTabTitle(EPSMainTabs.Details,
                bTestSelected ? SR.TestStepDetailsTab_DynTitle(ixTest, sLabel) : SR.MainTab_Details);
        }

        /// <summary>
        /// All three overloads do nothing when the constructor removed the navigator.
        /// </summary>
        public void UpdateTestNavigator(int ixNewSelection) {
            if (testNavigator1 != null) testNavigator1.Update(ixNewSelection);
        }

        public void UpdateTestNavigator(ProtectionSuiteTestPlan oPlan) {
            if (testNavigator1 != null) testNavigator1.Update(PSDispatcher);
        }

        public void UpdateTestNavigator(TestBase oTest) {
            if (testNavigator1 != null) testNavigator1.Update(oTest);
        }

        /// <summary>
        /// Updates the test plan tab title to reflect the current selection.
        /// </summary>
        protected virtual void AdjustTestPlanTabTitle() {
            // Falls back to the plain tab name when no plan is selected.
            ProtectionSuiteTestPlan oPlan = this.PSDispatcher.TestPlan;
            string sNewTitle = (oPlan == null) ? SR.MainTab_TestPlan : SR.TestPlanTab_DynTitle(oPlan.Label);
            SetOuterTabTitle(EPSMainTabs.TestPlan, sNewTitle);
        }

        /// <summary>
        /// Results is enabled once the test has results, or while a GenericResponseTest is running,
        /// even before it has any results.
        /// </summary>
        protected virtual void AdjustResultsTabEnabled() {
            bool bPlanSelected = (this.PSDispatcher.TestPlan != null);
            bool bTestSelected = (this.PSDispatcher.Test != null);
            bool bEnabled = bPlanSelected && bTestSelected && (this.PSDispatcher.Test.HasAnyResults ||
                (this.PSDispatcher.Test is GenericResponseTest && this.PSDispatcher.IsTestRunning));
            this.SetOuterTabEnabled(EPSMainTabs.Results, bEnabled);
        }

        /// <summary>
        /// Adjusts the form title based on the Relay and FileName.
        /// </summary>
        public virtual void AdjustMainFormTitle() {
            // Builds the title from device and plan, then the package file name in brackets, then
            // the product name. Relay R1 with plan P1 and a package ending in unit.pkg gives "R1:
            // P1 [unit.pkg] - " followed by Application.ProductName.
            StringBuilder text = new StringBuilder();

            // unless calibrating or bulk converting, display device name and test plan title.
            if (ProtSuite.IsCalibrationProduct) {
                // Calibration takes priority over device details, and the bulk converter shows
                // only the product name.
                text.Append("F6150 Calibration - ");
            } else if (this.PSDispatcher != null && this.PSDispatcher.Relay != null
                    && !ProtSuite.IsBulkDbConverter) {
                if (this.PSDispatcher.TestPlan != null) {
                    text.AppendFormat("{0}: {1}",
                        this.PSDispatcher.Relay.Name, this.PSDispatcher.TestPlan.Label);
                } else {
                    text.Append(this.PSDispatcher.Relay.Name);
                }
                if (!string.IsNullOrEmpty(this.PSDispatcher.PackagePath)) {
                    text.AppendFormat(" [{0}]", Path.GetFileName(this.PSDispatcher.PackagePath));
                }
                text.Append(" - ");
            }
            text.Append(Application.ProductName);
            this.Text = text.ToString();
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Display the main and wizard screen.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            // Steps run in this order: narrow-screen check, dispatcher creation, UI build, tab
            // enablement, then the event wiring that needs the dispatcher and the panels to exist.
            base.OnLoad(e);

            this.Cursor = Cursors.WaitCursor;

            bool bTerminalSetup_MustReadAbove = false;
            // On a screen no wider than s_iDeclutterStatuBar the overlay box starts hidden. Later
            // tab changes assign the flag again and reapply the width rule.
            if (Screen.GetBounds(this).Width <= s_iDeclutterStatuBar || bTerminalSetup_MustReadAbove) {
                this.m_bIsVisibleChkOverlayResults = false;
                if (this.chkOverlayResults != null) {
                    this.chkOverlayResults.Visible = false;
                }
            }
            // CreateDispatcher must come before BuildUI, whose panels are built against
            // PSDispatcher.
            CreateDispatcher();
            BuildUI();
            this.AdjustTabsEnabled();
            m_oDispatcher.PreferencesChanged += new PreferencesChangedEventHandler(Dispatcher_PreferencesChanged);
            this.Cursor = Cursors.Default;

            // The combo is synced from preferences before its handler is attached, so this first
            // selection is neither written back nor broadcast.
            this.cmbTimebase.SelectedValue = TabPanelBase.SessionPreferences.UnitsTime;
            this.cmbTimebase.SelectedIndexChanged += new EventHandler(cmbTimebase_SelectedIndexChanged);
            // Attached here rather than in the constructor because the handler reads
            // m_oDispatcher.
            this.KeyDown += new KeyEventHandler(ProtSuiteMainFormBase_KeyDown);
            batteryWidget1.WireEvents();

            // Instrument verification is skipped when the command line contains
            // -NOVERIFYINSTRUMENT in any letter case, and in the bulk converter and office
            // editions. It also runs only if the metering panel found is an F6InstrumentPanel.
            if (!Environment.CommandLine.ToUpper().Contains("-NOVERIFYINSTRUMENT")
                && !(ProtSuite.IsBulkDbConverter || ProtSuite.IsOfficeProduct)) {
                Control oLeaf = FindInnerTabPanelBySelectors(EF6SharedMainTabs.Metering, EF6InstrumentTab.Main);
                if (oLeaf is F6InstrumentPanel) {
                    ((F6InstrumentPanel)oLeaf).VerifyInstrument(true, true, false);
                }
            }

            // Places the Where-am-I button one pixel to the right of the navigator.
            if (testNavigator1 != null) {
                btnWhereAmI.Left = testNavigator1.Right + 1;
            }
        }

        /// <summary>
        /// Pending editor state is pushed into the model before the dispatcher decides whether
        /// closing may go ahead.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {
            this.InClosingEvent = true;
            if (this.CurrentLeaf is PSDualNotesPanel) { //the rtf controls need to sync their state
                ((PSDualNotesPanel)CurrentLeaf).FlushRtfToModel();
            }

            //We need to commit any possibly pending edit values because we may use them for cleaning up
            //cached instrument values in this.PSDispatcher.CanClose
            Control oFocusedControl = this.FindFocusedControl(this);
            // Only a grid that owns the focused control and is in edit mode is touched; (-1, -1)
            // moves its current cell out of any cell.
            BoundGrid oEditableGrid = oFocusedControl != null ? oFocusedControl.Parent as BoundGrid : null;
            if (oEditableGrid != null && oEditableGrid.CurrentCell.IsEditing) { //Will commit values as cell is exited
                oEditableGrid.CurrentCell.MoveTo(-1, -1);
            }

            // Either refusal cancels the close. Because of short-circuit evaluation, the suite
            // singleton is asked only when the dispatcher agrees.
            if (!this.PSDispatcher.CanClose() || !ProtSuite.SingletonInstance.CanClose()) {
                e.Cancel = true;
            }
            this.PSDispatcher.DidClose();
            base.OnFormClosing(e);
            this.InClosingEvent = false;
        }

        /// <summary>
        /// Shuts the dispatcher down before the base handler runs, and removes PWebLeafPanelBase's
        /// static listeners last.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e) {
            this.PSDispatcher.ShutDown();
            base.OnFormClosed(e);
            PWebLeafPanelBase.RemoveStaticListeners();
        }

        /// <summary>
        /// Returns a manually ramped test to zero before stopping.
        /// </summary>
        protected override void HandleStopTest() {
            // A GenericResponseTest in manual ramp mode is sent back to zero before the base stop
            // runs.
            if (PSDispatcher.Test is Obsaro.F6.Model.GenericResponseTest && ((Obsaro.F6.Model.GenericResponseTest)PSDispatcher.Test).RampMode == ERampMode.Manual) {
                PSDispatcher.HandleCreepEvent(ECreepAction.BackToZero);
            }
            base.HandleStopTest();
            // The standalone control panel's session ends with the stop of its progress panel
            // (after the base, whose disabled stop button the disconnect enables again).
            if (PSDispatcher.IsStandaloneCPRunning) {
                ((ControlPanelOverview)this.FindInnerTabPanelBySelectors(EPSMainTabs.StandaloneControlPanel, ECommonInnerTabs.Overview)).Disconnect();
            }
        }

        /// <summary>
        /// Ignores keys while the UI is disabled. F1 opens context help for the current outer tab.
        /// F11 and F12 run tests, or on the standalone control panel tab connect it and toggle its
        /// output.
        /// </summary>
        private void ProtSuiteMainFormBase_KeyDown(object sender, KeyEventArgs e) {
            if (!this.m_oDispatcher.MainForm.IsUIEnabled) { return; }

            if (e.KeyCode == Keys.F1) {
                OuterTabPanelBase opTab = this.OuterTabPanel as OuterTabPanelBase;
                if (opTab == null) { return; }
                string ctx = opTab.HelpContext;
                if (ctx != null && !ContextSensitiveHelper.ShowHelp(this, ctx)) {
                    MessageBox.Show(SR.HelpError);
                }
                return;
            }

            if (e.KeyCode == Keys.F12 || e.KeyCode == Keys.F11) {
                if (IsStandaloneCPTab) {
                    HandleCPTabF12Key(e);
                    return;
                }
                // Keyboard runs need a Run hint control on the current outer tab, which also
                // anchors any run-mode popup; without one the key is ignored.
                Control oTargetControlForPopup = ((OuterTabPanelBase)this.OuterTabPanel).FindHintControlByTag(EButtonHint.Run);

                if (oTargetControlForPopup == null) { return; }

                // The modifiers match the Run menu shortcuts: plain F12 runs the selected test,
                // plain F11 resumes, Alt runs all selected points, Shift auto-runs from the
                // selection, Ctrl+Shift auto-runs from the top and Ctrl opens run options. Alt
                // together with Shift or Ctrl does nothing, and any modifier with F11 acts as it
                // does with F12.
                ETestRunOptions eOption = ETestRunOptions.SelectedTest;
                if (e.Alt) {
                    if (e.Shift || e.Control) { return; }
                    eOption = ETestRunOptions.AllSelectedTests;
                } else if (e.Shift) {
                    if (e.Control) {
                        eOption = ETestRunOptions.AutoRunFromTop;
                    } else {
                        eOption = ETestRunOptions.AutoRunFromSelected;
                    }
                } else if (e.Control) {
                    eOption = ETestRunOptions.SelectRunOptions;
                } else if (e.KeyCode == Keys.F11) {
                    eOption = ETestRunOptions.RunResume;
                }
                // HandleRunOption checks IsRunOptionEnabled again, so keys obey the same enabling
                // as the Run menu.
                HandleRunOption(eOption, oTargetControlForPopup);
            }
        }

        /// <summary>
        /// While the progress panel has focus, only F12 on the standalone control panel tab is
        /// handled.
        /// </summary>
        protected override void m_oProgressPanel_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F12 && IsStandaloneCPTab) {
                HandleCPTabF12Key(e);
            }
        }

        /// <summary>
        /// The first F12 connects the standalone control panel test; once it is connected, each F12
        /// toggles the system output.
        /// </summary>
        private void HandleCPTabF12Key(KeyEventArgs e) {
            if (e.KeyCode == Keys.F12) {
                ControlPanelOverview oTP = (ControlPanelOverview)this.FindInnerTabPanelBySelectors(
                        EPSMainTabs.StandaloneControlPanel, ECommonInnerTabs.Overview, !this.IsCPOverview);

                if (!this.PSDispatcher.Relay.StandaloneCPTest.IsConnected)
                    oTP.Connect();
                else
                    oTP.ToggleSystemOut();
            }
        }
        #endregion

        #region Toolbar Events

        /// <summary>
        /// Stores and persists the new time unit, broadcasts it, then resyncs the visible leaf.
        /// Dispatcher_PreferencesChanged receives the broadcast and sets the combo under
        /// m_bIgnoreTimebaseEvent, so the loop ends there.
        /// </summary>
        private void cmbTimebase_SelectedIndexChanged(object oSender, EventArgs e) {
            if (m_bIgnoreTimebaseEvent) { return; }

            EDisplayUnitsTime eUnits = (EDisplayUnitsTime)cmbTimebase.SelectedValue;
            TabPanelBase.SessionPreferences.UnitsTime = eUnits;
            TabPanelBase.SessionPreferences.RWUnitsTime();
            base.Dispatcher.OnPreferencesChanged(new PreferencesChangedEventArgs(EPreferenceHint.Unit, EPreferenceItem.TimeBase, eUnits));
            if (this.CurrentLeaf is LeafPanelBase) {
                ((LeafPanelBase)this.CurrentLeaf).ResyncToModelIfNeeded();
            }
        }

        /// <summary>
        /// Remembers the sender as the popup anchor. It then shows a menu for pulldown buttons, or
        /// dispatches on the button's EButtonHint tag directly. The sender must be a Control that
        /// implements IHintButton.
        /// </summary>
        public virtual void HintButton_Clicked(object oSender, EventArgs e) {
            m_oTargetControlForPopup = (Control)oSender;
            IHintButton oButton = (IHintButton)oSender;
            EButtonHint eHint = (EButtonHint)oButton.Tag;
            if (oButton.IsPulldown) {
                ShowHintButtonPopupMenu(oSender, eHint);
                return;
            }

            // Otherwise do immediate dispatching.
            switch (eHint) {
                // Even when they are not pulldowns, New and the two edit buttons open the Edit
                // menu.
                case EButtonHint.New:
                case EButtonHint.EditPlans:
                case EButtonHint.EditTests:
                    ShowHintButtonPopupMenu(oSender, eHint);
                    break;
                case EButtonHint.Save:
                    this.PSDispatcher.SaveRelay();
                    break;
                // Close replaces the current device by creating a new one: a station battery in
                // the Electrician edition, otherwise a relay.
                case EButtonHint.Close:
                    if (ProtSuite.IsElectricianProduct) {
                        this.PSDispatcher.CreateNewStationBattery();
                    } else {
                        this.PSDispatcher.CreateNewRelay();
                    }
                    return;
                case EButtonHint.PrevTravelerWork:
                    this.PSDispatcher.ShowPrevTravelerWork();
                    break;
                case EButtonHint.OpenPlan:
                    TestPlansPanel p = (TestPlansPanel)this.FindInnerTabPanelBySelectors(EPSMainTabs.Device, EDeviceTabs.TestPlans);
                    p.OpenSelectedTestPlan();
                    break;
                case EButtonHint.OpenTest:
                    this.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                    break;
                case EButtonHint.Run:
                    // Station battery runs switch to the Details tab before the test starts.
                    if (this.PSDispatcher.Relay.IsStationBattery) {
                        this.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                    }
                    this.PSDispatcher.RunTest(ETestRunOptions.SelectedTest);
                    break;
                case EButtonHint.RunResume:
                    if (this.PSDispatcher.Relay.IsStationBattery) {
                        this.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                    }
                    this.PSDispatcher.RunTest(ETestRunOptions.RunResume);
                    break;
                // Casts the current test to DataEntryStep, so this hint requires such a step. A
                // new data entry run is allocated before the battery test is flagged as running
                // and the model change is announced.
                case EButtonHint.ElectricianNew:
                    this.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                    ((DataEntryStep)this.PSDispatcher.Test).AllocateNewDataEntryRun(this.PSDispatcher.BasicAdminInfo, this.PSDispatcher.Relay);
                    this.PSDispatcher.SetBatteryTestRunning(true);
                    this.PSDispatcher.NotifyModelChanged();
                    break;
                case EButtonHint.ElectricianResume:
                    this.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                    this.PSDispatcher.SetBatteryTestRunning(true);
                    this.PSDispatcher.NotifyModelChanged();
                    break;
                // Starts PSControlPanel.exe from the application folder as a separate process,
                // with no arguments and that folder as working directory.
                case EButtonHint.ControlPanel:
                    ProcessStartInfo oStartInfo =
                        new ProcessStartInfo(Path.Combine(Application.StartupPath, "PSControlPanel.exe"), string.Empty);
                    oStartInfo.WorkingDirectory = Application.StartupPath;
                    Process p2 = new Process { StartInfo = oStartInfo };
                    p2.Start();
                    break;
                case EButtonHint.Tools:
                    ShowHintButtonPopupMenu(oSender, eHint);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the extended Save menu has more than two items, so the plain one is left alone. The
        /// extended menu has ten items, which makes lastIndex 10 - 4 = 6, the raw PMU item. That
        /// item is shown only for a PMU test and enabled once the test has results and a selected
        /// run.
        /// </summary>
        private void menuSave_BeforePopup(object sender, CancelMouseEventArgs e) {
            if (m_oMenuSave.ParentBarItem.Items.Count > 2) {
                m_oMenuSave.ParentBarItem.Items[s_ixSavePWebMenuItem].Visible = this.PSDispatcher.WebServicesHelper != null && !ProtSuite.IsBasicProduct;
                m_oMenuSave.ParentBarItem.Items[s_ixSavePWebMenuItem].Visible = ProtSuite.SupportsPWeb;
                // Saving to the web needs a saved package or unsaved changes.
                m_oMenuSave.ParentBarItem.Items[s_ixSavePWebMenuItem].Enabled = !string.IsNullOrEmpty(this.PSDispatcher.Relay.IOHelper.PackagePath) || this.PSDispatcher.ModelNeedsSave;
                m_oMenuSave.ParentBarItem.Items[s_ixSaveComtradeMenuItem].Enabled = F6Dispatcher.HasPlottableTestPlanSignals(false);
                m_oMenuSave.ParentBarItem.Items[s_ixSaveRecordingMenuItem].Enabled = F6Dispatcher.HasPlottableRecordedSignals(true);
                m_oMenuSave.ParentBarItem.Items[s_ixSaveCharItem].Enabled = this.PSDispatcher.CharacteristicNeedsSave;
                int lastIndex = m_oMenuSave.ParentBarItem.Items.Count - 4;
                m_oMenuSave.ParentBarItem.Items[lastIndex].Visible = F6Dispatcher.Test is PmuTestBase;
                if (m_oMenuSave.ParentBarItem.Items[lastIndex].Visible) {
                    m_oMenuSave.ParentBarItem.Items[lastIndex].Enabled = F6Dispatcher.Test.HasAnyResults && F6Dispatcher.SelectedTestRun != null;
                }
            }
        }

        /// <summary>
        /// Each item's Tag is the ESave value that CreatePopupMenu_Save gave it.
        /// </summary>
        private void menuSave_Clicked(object oSender, EventArgs e) {
            switch ((ESave)((BarItem)oSender).Tag) {
                case ESave.Save: this.PSDispatcher.SaveRelay(); break;
                case ESave.SaveAs: this.PSDispatcher.SaveRelay(true, false); break;
                case ESave.SaveAsStripFormulas: this.PSDispatcher.SaveRelay(true, true); break;
                case ESave.SaveToWebService: this.PSDispatcher.SaveRelayToWebService(); break;
                case ESave.CloseFile:
                    // as the Close button: a station battery in the Electrician edition
                    if (ProtSuite.IsElectricianProduct) {
                        this.PSDispatcher.CreateNewStationBattery();
                    } else {
                        this.PSDispatcher.CreateNewRelay();
                    }
                    break;
                case ESave.SaveRawPmu: this.PSDispatcher.SaveRawPmuResult(); break;
                case ESave.SaveChar: this.PSDispatcher.SaveCharacteristic(false); break;
                case ESave.SaveCharAs: this.PSDispatcher.SaveCharacteristic(true); break;
                case ESave.SaveAsComtrade: this.PSDispatcher.SavePlanAsComtrade(this.PSDispatcher.Test); break;
                case ESave.SaveRecordingAsComtrade:
                    this.PSDispatcher.SaveRecordingAsComtrade(F6Dispatcher.SelectedTestRun.TestConditions.Test);
                    break;
            }
        }

        /// <summary>
        /// The Tools menu has a single item, so every click opens the vector calculator.
        /// </summary>
        private void menuTools_Clicked(object oSender, EventArgs e) {
            VectorCalcToolsPanel.LaunchVectorCalculator();
        }

        // where 013's BuildEditButtonSubMenu puts the items this form indexes 0 to 24
        private static readonly int[] s_aixEditItemsOf013 = { 0, 1, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 21, 22, 31, 32, 33, 34 };

        /// <summary>
        /// Resets visibility, texts and enabled states of the Edit menu just before it opens. The
        /// inputs are the current leaf panel, the outer tab and the dispatcher's selection.
        /// </summary>
        private void menuEdit_BeforePopup(object sender, CancelMouseEventArgs e) {
            BarItems oParentItems = m_oMenuEdit.ParentBarItem.Items;
            // 013 builds more items than the indices below know (station battery at 2, a function
            // Insert, the fault and element groups): those stay hidden, the others are indexed as
            // s_aixEditItemsOf013 maps them.
            BarItems oItemsOf013 = oParentItems;
            // The new collection only serves to address the same items by the indices below. Every
            // item is hidden first, so any item not listed stays hidden.
            oParentItems = new BarItems();
            foreach (BarItem oItem in oItemsOf013) { oItem.Visible = false; }
            foreach (int ix in s_aixEditItemsOf013) { oParentItems.Add(oItemsOf013[ix]); }
            oParentItems[0].Visible = !ProtSuite.IsElectricianProduct && !ProtSuite.IsInspectorProduct;
            oParentItems[1].Visible = ProtSuite.IsDeveloperProduct;
            oParentItems[2].Visible = !ProtSuite.IsElectricianProduct;


            // Paste entries depend on context: a generic entry outside steps, details and results;
            // a plan entry, enabled when plans are selected; two step entries; and a results
            // entry, enabled when the test has results.
            if (oParentItems[2].Visible) {
                //this is a list of display names and enabled states that exists in two copies:
                ParentBarItem oPasteMenu = (ParentBarItem)oParentItems[2];

                oPasteMenu.Items[0].Visible = !IsTestStepsLeaf && !IsDetailOuterTab && !IsResultOuterTab;

                oPasteMenu.Items[1].Visible = IsTestPlansLeaf;
                oPasteMenu.Items[1].Enabled = IsTestPlansLeaf && ((TestPlansPanel)CurrentLeaf).HasSelectedPlans;

                oPasteMenu.Items[2].Visible = IsTestStepsLeaf;
                oPasteMenu.Items[3].Visible = IsTestStepsLeaf;
                oPasteMenu.Items[3].Enabled = IsTestStepsLeaf && ((TestStepsPanel)CurrentLeaf).HasSelectedTests;

                oPasteMenu.Items[4].Visible = IsDetailOuterTab || IsResultOuterTab;
                oPasteMenu.Items[4].Enabled = (IsDetailOuterTab || IsResultOuterTab) && this.PSDispatcher.Test.HasAnyResults;
            }

            // Clear-by-user is offered only in IsBelravelAdminProduct, and only when the catalog
            // lists at least one operator.
            if (ProtSuite.IsBelravelAdminProduct) {
                oParentItems[3].Visible = FillItemsClearResultsByUsers((ParentBarItem)oParentItems[3]);
            } else {
                oParentItems[3].Visible = false;
            }

            oParentItems[4].Visible = IsTestPlansLeaf;
            oParentItems[5].Visible = IsTestPlansLeaf;
            oParentItems[6].Visible = oParentItems[7].Visible = IsTestPlansLeaf;
            oParentItems[8].Visible = IsTestStepsLeaf;
            oParentItems[9].Visible = IsTestStepsLeaf;
            oParentItems[10].Visible = IsTestStepsLeaf;
            oParentItems[11].Visible = oParentItems[12].Visible = IsDetailOuterTab || IsResultOuterTab || IsTestStepsLeaf;
            oParentItems[13].Visible = oParentItems[14].Visible = IsDetailOuterTab || IsResultOuterTab || IsTestPlansLeaf || IsTestStepsLeaf;
            oParentItems[15].Visible = oParentItems[16].Visible = oParentItems[17].Visible = IsTestPlansLeaf || IsTestStepsLeaf;
            oParentItems[18].Visible = oParentItems[19].Visible = IsRelayFunctionPnl;
            oParentItems[20].Visible = IsRelayFunctionPnl;
            oParentItems[21].Visible = oParentItems[22].Visible = oParentItems[23].Visible = IsDataEntryOverview;
            oParentItems[24].Visible = IsDetailOuterTab &&
                (this.PSDispatcher.Test is TransientPlaybackTest);

            // Texts switch to plural forms when more than one plan or test is selected, or when
            // the clipboard holds several items.
            bool bHasMultipleSelectedPlans = this.PSDispatcher.MultiSelectPlansList.Count > 1;
            bool bHasMultipleItemsOnClipboard = ClipboardHelper.IsMultiple;

            oParentItems[5].Text = bHasMultipleSelectedPlans ? F6.LocalizedStrings.SR.AddPlanMenu_AppendCopy_pl : F6.LocalizedStrings.SR.AddPlanMenu_AppendCopy;
            oParentItems[6].Text = bHasMultipleItemsOnClipboard ? F6.LocalizedStrings.SR.AddPlanMenu_AppendClipboard_pl : F6.LocalizedStrings.SR.AddPlanMenu_AppendClipboard;
            oParentItems[7].Text = bHasMultipleSelectedPlans ? F6.LocalizedStrings.SR.MenuPlanCopy_pl : F6.LocalizedStrings.SR.MenuPlanCopy;

            bool bHasMultipleSelectedTests = this.PSDispatcher.MultiSelectTestsList.Count > 1;

            oParentItems[8].Text = bHasMultipleSelectedTests ? F6.LocalizedStrings.SR.AddTestMenu_AppendCopy_pl : F6.LocalizedStrings.SR.AddTestMenu_AppendCopy;
            oParentItems[9].Text = bHasMultipleItemsOnClipboard ? F6.LocalizedStrings.SR.AddTestMenu_AppendClipboard_pl : F6.LocalizedStrings.SR.AddTestMenu_AppendClipboard;
            oParentItems[10].Text = bHasMultipleSelectedTests ? F6.LocalizedStrings.SR.MenuTestCopy_pl : F6.LocalizedStrings.SR.MenuTestCopy;

            // Move items are retitled for plans or tests. With plan index 0 of 3, Up is disabled
            // while Down and Move To are enabled. A single plan disables all three, and an index
            // of -1 disables Up and Down.
            if (IsTestPlansLeaf) {
                oParentItems[5].Enabled = this.PSDispatcher.Relay.IOHelper.TestPlanCount > 0;
                oParentItems[6].Enabled = ClipboardHelper.ClipboardContainsTestPlan;
                oParentItems[7].Enabled = this.PSDispatcher.Relay.IOHelper.TestPlanCount > 0;
                int testPlanIndex = this.PSDispatcher.Relay.IOHelper.TestPlanIndexOf(this.PSDispatcher.TestPlan);
                oParentItems[15].Text = F6.LocalizedStrings.SR.EItemMove_Up_Plan;
                oParentItems[16].Text = F6.LocalizedStrings.SR.EItemMove_Down_Plan;
                oParentItems[17].Text = F6.LocalizedStrings.SR.EItemMove_To_Plan;
                oParentItems[15].Enabled = testPlanIndex > 0;
                oParentItems[16].Enabled = testPlanIndex >= 0 && testPlanIndex < this.PSDispatcher.Relay.IOHelper.TestPlanCount - 1;
                oParentItems[17].Enabled = this.PSDispatcher.Relay.IOHelper.TestPlanCount > 1;

            } else if (IsTestStepsLeaf) {
                // A SelectedTestIndex of -1 means no test is selected; it disables append-copy,
                // copy, Up and Down.
                oParentItems[8].Enabled = this.PSDispatcher.TestPlan.SelectedTestIndex >= 0;
                oParentItems[9].Enabled = ClipboardHelper.ClipboardContainsTest;
                oParentItems[10].Enabled = this.PSDispatcher.TestPlan.SelectedTestIndex >= 0;
                oParentItems[15].Text = F6.LocalizedStrings.SR.EItemMove_Up_Test;
                oParentItems[16].Text = F6.LocalizedStrings.SR.EItemMove_Down_Test;
                oParentItems[17].Text = F6.LocalizedStrings.SR.EItemMove_To_Test;
                oParentItems[15].Enabled = this.PSDispatcher.TestPlan.SelectedTestIndex > 0;
                oParentItems[16].Enabled = this.PSDispatcher.TestPlan.SelectedTestIndex >= 0
                    && this.PSDispatcher.TestPlan.SelectedTestIndex < this.PSDispatcher.TestPlan.Tests.Count - 1;
                oParentItems[17].Enabled = this.PSDispatcher.TestPlan.Tests.Count > 1;

            } else if (IsRelayFunctionPnl) {
                // Replace-paste needs both a selected function and a function on the clipboard.
                bool bCutCopyEnabled = ((DeviceFunctionPanel)CurrentLeaf).SelectedRelayFunction != null;
                oParentItems[18].Enabled = bCutCopyEnabled;
                oParentItems[19].Enabled = ClipboardHelper.ClipboardContainsRelayFunction;
                oParentItems[20].Enabled = ClipboardHelper.ClipboardContainsRelayFunction
                    & bCutCopyEnabled;

            } else if (IsDataEntryOverview) {
                oParentItems[21].Enabled = ((DataEntryOverview)(CurrentLeaf)).HasSelectedItem;
                oParentItems[22].Enabled = oParentItems[23].Enabled = ClipboardHelper.ClipboardContainsDataEntryItem;
            }

            // Of the interim run items, the first pair depends on the current test and the second
            // on the relay as a whole.
            if (IsResultOuterTab || IsDetailOuterTab || IsTestPlansLeaf || IsTestStepsLeaf) {
                oParentItems[11].Enabled = oParentItems[12].Enabled = this.PSDispatcher.Test != null && this.PSDispatcher.Test.HasInterimTestRun;
                oParentItems[13].Enabled = oParentItems[14].Enabled = this.PSDispatcher.Relay != null && this.PSDispatcher.Relay.HasAnyInterimRuns;
            }
        }

        /// <summary>
        /// Replaces the submenu with one item per operator in the relay's catalog, each tagged
        /// ClearResultsByUsersAndAllVersions. Returns false, with an empty submenu, when there is
        /// no descriptor or no catalog.
        /// </summary>
        private bool FillItemsClearResultsByUsers(ParentBarItem oParent) {
            oParent.Items.Clear();

            if (this.PSDispatcher.Relay.IOHelper.RelayDescriptor == null
                || this.PSDispatcher.Relay.IOHelper.RelayDescriptor.Catalog == null) { return false; }

            foreach (string o in this.PSDispatcher.Relay.IOHelper.RelayDescriptor.Catalog.GetOperatorList()) {
                MenuHelper.AddItem(oParent, o, menuEdit_Clicked, EEditHint.ClearResultsByUsersAndAllVersions);
            }

            return oParent.Items.Count > 0;
        }

        /// <summary>
        /// The Tag's type selects the action, checked in this order: move, relay function
        /// clipboard, data entry clipboard, edit hint. Any other non-null tag goes to InsertTests.
        /// </summary>
        private void menuEdit_Clicked(object oSender, EventArgs e) {
            object oTag = ((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)oSender).Tag;
            if (oTag is EItemMove) {
                if (this.CurrentLeaf is TestStepsPanel) {
                    // Up and Down move by one, so for test index 2, Up gives 1 and Down gives 3.
                    // Move To asks for a target, offering the current 1-based position and the
                    // count; a negative answer cancels.
                    int from = this.PSDispatcher.TestPlan.SelectedTestIndex;
                    int to = from + ((EItemMove)oTag == EItemMove.Up ? -1 : 1);

                    if ((EItemMove)oTag == EItemMove.To) {
                        to = MoveToPositionDialog.Show(this, from + 1, this.PSDispatcher.TestPlan.Tests.Count);
                        if (to < 0) { return; }
                    }
                    this.PSDispatcher.TestPlan.MoveTestAtTo(from, to);
                    this.PSDispatcher.UpdateTestNavigator();
                } else if (this.CurrentLeaf is TestPlansPanel) {
                    int from = this.PSDispatcher.Relay.IOHelper.TestPlanIndexOf(this.PSDispatcher.TestPlan);
                    int to = from + ((EItemMove)oTag == EItemMove.Up ? -1 : 1);

                    if ((EItemMove)oTag == EItemMove.To) {
                        to = MoveToPositionDialog.Show(this, from + 1, this.PSDispatcher.Relay.IOHelper.TestPlanCount);
                        if (to < 0) { return; }
                    }
                    this.PSDispatcher.Relay.IOHelper.MovePlanAtTo(from, to);
                }
                // Reached after a move on any leaf, even when neither list panel is current.
                this.PSDispatcher.NotifyModelChanged(true);
                return;
            }

            if (oTag is ERelayFunctionCutPaste) {
                DeviceFunctionPanel oFnPnl = (DeviceFunctionPanel)CurrentLeaf;
                if ((ERelayFunctionCutPaste)oTag == ERelayFunctionCutPaste.Copy) {
                    ClipboardHelper.SaveRelayFunctionToClipboard(oFnPnl.SelectedRelayFunction);
                } else {
                    bool bPasteAtEnd = ERelayFunctionCutPaste.PasteAtEnd == (ERelayFunctionCutPaste)oTag;
                    Relay oR = this.PSDispatcher.Relay;
                    DeviceFunctionBase oFunctionToPaste = ClipboardHelper.GetRelayFunction(this, oR);

                    if (oFunctionToPaste != null) {
                        // Paste-at-end appends the function with a label made unique. Otherwise
                        // the clipboard function replaces the selected one at the same index. A
                        // null result from the clipboard leaves the relay unchanged.
                        int ix = bPasteAtEnd ? oR.Functions.Count : oR.Functions.IndexOf(oFnPnl.SelectedRelayFunction);

                        if (bPasteAtEnd) {
                            // Get unique label
                            oFunctionToPaste.Label = oFnPnl.GetUniqueLabelForPastedFunction(oFunctionToPaste);
                        } else {
                            oR.Functions.RemoveAt(ix);
                        }
                        oR.Functions.Insert(ix, oFunctionToPaste);
                        oFnPnl.SelectFunction(oFunctionToPaste);
                        base.Dispatcher.NotifyModelChanged(true);
                    }
                }
            } else if (oTag is EDataEntryCutPaste) {
                DataEntryOverview oOvr = (DataEntryOverview)CurrentLeaf;
                if ((EDataEntryCutPaste)oTag == EDataEntryCutPaste.CopyItem) {
                    ClipboardHelper.SaveDataEntryItemsToClipboard(oOvr.SelectedItems);
                } else {
                    EDataEntryCutPaste eCutPaste = (EDataEntryCutPaste)oTag;
                    bool bPasteAtEnd = EDataEntryCutPaste.PasteAtEnd == eCutPaste;
                    bool bPasteBefore = EDataEntryCutPaste.PasteBeforeTarget == eCutPaste;
                    DataEntryStep oStep = (DataEntryStep)this.PSDispatcher.Test;
                    List<DataEntryItem> oItemToPaste = ClipboardHelper.GetDataEntryItems(this, oStep);

                    if (oItemToPaste != null) {
                        // Items are inserted in clipboard order at consecutive positions; with
                        // target 3 and two items they land at 3 and 4.
                        int ix = bPasteAtEnd ? oStep.Items.Count : (bPasteBefore ? oOvr.InsertBeforeTarget : oOvr.InsertAfterTarget);
                        foreach (DataEntryItem oItem in oItemToPaste) {
                            oStep.Items.Insert(ix, oItem);
                            ix++;
                        }
                        base.Dispatcher.NotifyModelChanged(true);
                    }
                }
            } else if (oTag is EEditHint) {
                this.PSDispatcher.HandleEditAction(oSender, (EEditHint)oTag, 0);
            } else if (oTag != null) {
                // Any other tag is handed to InsertTests with position -1.
                this.PSDispatcher.InsertTests(oTag, -1);
                this.PSDispatcher.NotifyModelChanged(true);
            }
        }

        /// <summary>
        /// Just before the menu opens, every Run item is enabled by the same rule the keys use.
        /// </summary>
        private void menuRun_BeforePopup(object sender, CancelMouseEventArgs e) {
            foreach (BarItem oBarItem in m_oMenuRun.ParentBarItem.Items) {
                oBarItem.Enabled = IsRunOptionEnabled((ETestRunOptions)oBarItem.Tag);
            }
        }

        /// <summary>
        /// SelectedTest and both auto-runs are always allowed, and InteractiveTest never is. Resume
        /// needs a data entry or PDF step with results. Single points need a response test with
        /// more than one test point. Run options need a state simulation or playback test, and
        /// satellite sync needs a plan that contains such tests.
        /// </summary>
        private bool IsRunOptionEnabled(ETestRunOptions eRun) {
            TestBase oTest = this.PSDispatcher.Test;
            GenericResponseTest oGRT = oTest as GenericResponseTest;

            switch (eRun) {
                case ETestRunOptions.SelectedTest:
                    return true;
                case ETestRunOptions.RunResume:
                    return (oTest is DataEntryStep && ((DataEntryStep)oTest).HasAnyResults) 
                        || (oTest is PdfStep && ((PdfStep)oTest).HasAnyResults);
                case ETestRunOptions.AllSelectedTests:
                    return (oGRT != null && oGRT.ResponseTest.MultipleTestPoints != null
                        && oGRT.ResponseTest.MultipleTestPoints.Count > 1);
                case ETestRunOptions.SelectRunOptions:
                    return (oTest is StateSimulationTest || oTest is TransientPlaybackTest);
                case ETestRunOptions.AutoRunFromSelected:
                    return true;
                case ETestRunOptions.AutoRunFromTop:
                    return true;
                case ETestRunOptions.InteractiveTest:
                    return false;
                case ETestRunOptions.AutoRunSatelliteSync:
                    // Reads the current plan, so this option assumes a plan is selected.
                    return this.PSDispatcher.TestPlan.HasAnySatSyncTests;
                default:
                    return false;
            }
        }

        private void menuRun_Clicked(object oSender, EventArgs e) {
            ETestRunOptions eRun = (ETestRunOptions)((BarItem)oSender).Tag;
            HandleRunOption(eRun, this.m_oTargetControlForPopup);
        }

        /// <summary>
        /// Run options and satellite sync first ask the dispatcher for the user's choices; a false
        /// answer abandons the run.
        /// </summary>
        private void HandleRunOption(ETestRunOptions eRun, Control oTargetControlForPopup) {
            if (!IsRunOptionEnabled(eRun)) { return; }

            if (eRun == ETestRunOptions.SelectRunOptions) {
                if (!this.PSDispatcher.SelectRunMode(oTargetControlForPopup)) {
                    return;
                }
            } else if (eRun == ETestRunOptions.AutoRunSatelliteSync) {
                if (!this.PSDispatcher.SelectSatSyncAutorun()) {
                    return;
                }
            } else if (eRun == ETestRunOptions.InteractiveTest) {
                MessageBox.Show("tbd");
                return;
            }
            this.PSDispatcher.RunTest(eRun);
        }
        #endregion
        #region Control Surface Click Events

        private void WaitStepProceed_click(object oSender, EventArgs e) {
            this.PSDispatcher.ProceedWaitingTest();
        }

        /// <summary>
        /// Sends the clicked button's ECreepAction tag to the dispatcher and shows the returned
        /// value. It then keeps the up/down buttons disabled on the UI thread for 500 ms with an
        /// FInstrument2253, or 100 ms otherwise.
        /// </summary>
        private void CreepStepProgress_click(object oSender, EventArgs e) {
            m_oAddInCreepPanel.Value = this.PSDispatcher.HandleCreepEvent(
                (ECreepAction)((Control)oSender).Tag);
            m_oAddInCreepPanel.DisableUpDown();
            System.Threading.Thread.Sleep(this.PSDispatcher.Instrument is Obsaro.F6.Services.FInstrument2253 ? 500 : 100);
            m_oAddInCreepPanel.EnableUpDown();
        }

        private void AddInPassFailProgress_click(object oSender, EventArgs e) {
            this.PSDispatcher.HandleExternStatusEvent(m_oAddInPassFail.Status);
        }

        private void TransducerNextProgress_click(object oSender, EventArgs e) {
            MessageBox.Show("Next");
        }

        /// <summary>
        /// Handles only the three preference changes that affect this form: time base, suppressed
        /// test-due info, and metadata columns.
        /// </summary>
        private void Dispatcher_PreferencesChanged(object sender, PreferencesChangedEventArgs e) {
            if (e.Hint == EPreferenceHint.Unit && e.IsItemEqual(EPreferenceItem.TimeBase)) {
                // The flag stops cmbTimebase_SelectedIndexChanged from broadcasting again the
                // value it just received.
                m_bIgnoreTimebaseEvent = true;
                cmbTimebase.SelectedValue = e.Value;
                m_bIgnoreTimebaseEvent = false;
            } else if (e.Hint == EPreferenceHint.Preferences && e.IsItemEqual(F6.Preferences.EPreferenceItemF6.SuppressTestDueInfo)) {
                // SuppressTestDueInfo hides or restores the two test-due columns.
                this.AdjustFileBrowserWidths();
            } else if (e.Hint == Obsaro.Preferences.EPreferenceHint.Preferences && e.Item is F6.Model.F6Metadata) {
                // Metadata changes rebuild the columns of the file browser and, when present, of
                // the web file browser.
                m_oPnlFiles.FileBrowser.ModifyBrowserColumns(Obsaro.F6.IO.RelayDescriptor.ColumnsInfo);
                PWebFileBrowser oFileBrowserPWeb = (PWebFileBrowser)this.FindInnerTabPanelBySelectors(ECysaRoMainTabs.Files,
                    EFilePanelTab.PWebTab);
                if (oFileBrowserPWeb != null) {
                    oFileBrowserPWeb.ModifyBrowserColumns(ProtectionWebDeviceDescriptor.ColumnsInfo);
                }
            }
        }

        /// <summary>
        /// Each 200 ms tick recomputes the countdown text.
        /// </summary>
        private void timSeconds_Tick(object sender, EventArgs e) {
            SetCountdownProgress();
        }

        /// <summary>
        /// Toggling the box writes the session preference and broadcasts it.
        /// </summary>
        private void chkOverlayResults_CheckedChanged(object sender, EventArgs e) {
            ProtSuite.SessionF6Preferences.OverlayLatestResult = this.chkOverlayResults.Checked;
            base.Dispatcher.OnPreferencesChanged(new PreferencesChangedEventArgs(EPreferenceHint.Preferences, Obsaro.F6.Preferences.EPreferenceItemF6.OverlayLatestResult, chkOverlayResults.Checked));
        }

        /// <summary>
        /// The overlay box is offered only on the Details tab. When shown, it reloads its state
        /// from the session preference.
        /// </summary>
        private void outerTabControl_SelectedIndexChanged(object sender, EventArgs e) {
            this.m_bIsVisibleChkOverlayResults = (this.OuterTabSelector is EPSMainTabs &&
                (EPSMainTabs)this.OuterTabSelector == EPSMainTabs.Details);

            this.chkOverlayResults.Visible = this.m_bIsVisibleChkOverlayResults &&
                    this.Width > s_iDeclutterStatuBar;
            if (chkOverlayResults.Visible) {
                chkOverlayResults.Checked = ProtSuite.SessionF6Preferences.OverlayLatestResult;
            }

            // On Details, Results or TestPlan, if the relay's active settings group differs from
            // the plan descriptor's group, the relay is switched to the plan's group and the model
            // is resynced.
            if (this.OuterTabSelector is EPSMainTabs &&
                ((EPSMainTabs)this.OuterTabSelector == EPSMainTabs.Details ||
                 (EPSMainTabs)this.OuterTabSelector == EPSMainTabs.Results ||
                 (EPSMainTabs)this.OuterTabSelector == EPSMainTabs.TestPlan)
            ) {
                //The idea here is that while selecting tests/testplan/results, the active settings group
                //defaults to whatever the testplan was saved with
                if (this.PSDispatcher.TestPlanDescriptor.SettingsGroupIndex
                    != this.PSDispatcher.Relay.ActiveSettingsGroupIndex
                ) {
                    this.PSDispatcher.Relay.SetActiveSettingsGroup(this.PSDispatcher.TestPlanDescriptor.SettingsGroupIndex);
                    this.PSDispatcher.NotifyModelResync(true);
                }
            }
        }

        private void btnNotification_Click(object sender, EventArgs e) {
            this.FindInnerTabPanelBySelectors(EPSMainTabs.Tools, EToolsTabs.Notifications, true);
        }

        private void btnWhereAmI_Click(object sender, EventArgs e) {
            using (WhereAmIDialog oDialog = new WhereAmIDialog(this)) {
                oDialog.ShowDialog(this);
            }
            // Enter or a double-click in its tree ends it by hiding it, which under Mono leaves
            // its owner disabled
            this.Enabled = true;
        }

        private void PSMainForm_KeyDown(object sender, KeyEventArgs e) {
            this.IsCtrlShiftDown = e.Shift && e.Control && !e.Alt;
        }

        private void PSMainForm_KeyUp(object sender, KeyEventArgs e) {
            this.IsCtrlShiftDown = false;
        }

        #endregion
        #region Static Methods

        /// <summary>
        /// Returns true only when the dialog ends with OK. RepeatForAll is read from the dialog
        /// whatever the answer, so callers get it on cancel too.
        /// </summary>
        public static bool DeleteConfirmed(Control oTopLevel, string sItem, bool bShowRepeatOption, out bool RepeatForAll) {
            using (ConfirmDeleteDialog oDialog = new ConfirmDeleteDialog(sItem, bShowRepeatOption)) {
                DialogResult eResult = oDialog.ShowDialog(oTopLevel);
                RepeatForAll = oDialog.RepeatForAll;
                return DialogResult.OK == eResult;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Unwraps an MRU entry to the descriptor it holds and skips web device descriptors; the
        /// rest are wrapped again before they go into the files panel's list.
        /// </summary>
        public void UpdateMRU(IFileDescriptor oFileDescriptor) {
            oFileDescriptor = MRUDescriptor.GetInnerFileDescriptor(oFileDescriptor);
            if (oFileDescriptor is ProtectionWebDeviceDescriptor) {
                return;
            }

            MRUDescriptor oMruDescriptor = new MRUDescriptor(oFileDescriptor);
            m_oPnlFiles.UpdateMRU(oMruDescriptor);
        }

        /// <summary>
        /// Shows the shared Continue button without locking any tabs. SetProgressWaitStep adds the
        /// same button through BeginUserInteraction instead.
        /// </summary>
        public void SetProgressAddContinue() {
            if (m_oAddInHintButton == null) {
                m_oAddInHintButton = new HintPanelButton(SR.BtnContinue,
                    new EventHandler(WaitStepProceed_click));
            }
            this.DecorateProgressPanel(m_oAddInHintButton);
        }

        /// <summary>
        /// Tab enabled states are saved before anything is disabled, so EndUserInteraction can
        /// restore them. The UI stays enabled with a normal cursor while the user acts, and the
        /// hint panels stay off.
        /// </summary>
        private void BeginUserInteraction(Control oAddin, EPSMainTabs eOuterTab, bool bDisableOtherOuterTabs, object[] aoInnerTabSelectors) {
            this.SaveTabEnabledStates(eOuterTab);
            this.DecorateProgressPanel(oAddin);
            if (bDisableOtherOuterTabs) {
                this.DisableAllOuterTabsExcept(eOuterTab);
            }
            this.EnableOnlyInnerTabs(eOuterTab, aoInnerTabSelectors);
            this.SetHintPanelsEnabled(false);
            this.SetUIEnabled(true, Cursors.Default);
        }

        /// <summary>
        /// Undoes BeginUserInteraction: restores the saved tab states, removes the add-in, and
        /// returns to a disabled UI with a wait cursor before turning the hint panels back on.
        /// </summary>
        public void EndUserInteraction() {
            this.RestoreTabEnabledStates();
            this.UnDecorateProgressPanel();
            this.SetUIEnabled(false, Cursors.WaitCursor);
            this.SetHintPanelsEnabled(true);
        }

        public void SetProgressWaitStep(params object[] aoInnerTabSelectors) {
            if (m_oAddInHintButton == null) {
                m_oAddInHintButton = new HintPanelButton(SR.BtnContinue,
                    new EventHandler(WaitStepProceed_click));
            }
            // Locks the user to the Details tab, with only the given inner tabs enabled.
            this.BeginUserInteraction(m_oAddInHintButton, EPSMainTabs.Details, true, aoInnerTabSelectors);
        }

        public void SetProgressPassFailStep(bool bDisableOtherOuterTabs, params object[] aoInnerTabSelectors) {
            if (m_oAddInPassFail == null) {
                m_oAddInPassFail = new TestProgressAddInExtern(new EventHandler(AddInPassFailProgress_click));
            }
            this.BeginUserInteraction(m_oAddInPassFail, EPSMainTabs.Details, bDisableOtherOuterTabs, aoInnerTabSelectors);
        }

        /// <summary>
        /// A standalone control panel keeps its own tab plus the device, plan, details and results
        /// tabs usable. An embedded control panel step locks every outer tab except TestPlan.
        /// </summary>
        public void SetProgressCPStep(bool bIsStandaloneCP, TestProgressAddInCP oCtrl) {
            this.BeginUserInteraction(oCtrl, bIsStandaloneCP ? EPSMainTabs.StandaloneControlPanel : EPSMainTabs.TestPlan, !bIsStandaloneCP,
                new object[] {
                ECommonInnerTabs.Overview,
                ECommonInnerTabs.Sources,
                ECommonInnerTabs.Timers,
                EControlPanelTabs.CombinedIO,
                EControlPanelTabs.SymmetricCalc,
                EControlPanelTabs.Metering,
                ECommonInnerTabs.Notes
                });
            // Refresh repaints the progress panel with the new add-in at once.
            this.m_oProgressPanel.Refresh();
            if (bIsStandaloneCP) {
                this.DisableAllOuterTabsExcept(EPSMainTabs.Device, EPSMainTabs.TestPlan, EPSMainTabs.Details, EPSMainTabs.Results, EPSMainTabs.StandaloneControlPanel);
            }
        }

        /// <summary>
        /// Reads offset, units and limit from the test; the cast requires a manual ramp response
        /// test. An existing panel is reused with its earlier values until ClearProgressCreepStep
        /// resets it.
        /// </summary>
        public void SetProgressCreepStep(GenericResponseTest oGRT) {
            double dOffsetValue = oGRT.ResponseTest.OffsetValue.CurrentValue;
            string sActionUnits = oGRT.ResponseTest.ActionUnits;
            double dCreepLimit = ((ResponseTestRampManual)oGRT.ResponseTest).LimitValue.CurrentValue;
            if (m_oAddInCreepPanel == null) {
                m_oAddInCreepPanel = new TestProgressAddInCreep(
                    new EventHandler(CreepStepProgress_click), dOffsetValue, dCreepLimit, sActionUnits);
            }
            this.BeginUserInteraction(m_oAddInCreepPanel, EPSMainTabs.Details, true, new object[] { ECommonInnerTabs.Notes });
        }


        /// <summary>
        /// Displays the button that collects recorded data next to the progress panel.
        /// </summary>
        public void AddCollectButton(PlaybackTestBase oTest) {
            // The button's Tag carries the test, which Collect_click flags to interrupt and
            // collect its recorded data.
            HintPanelButton btnStop = new HintPanelButton(F6.LocalizedStrings.SR.ProgressCollectRecordedData, Collect_click);
            btnStop.Height *= 2;
            btnStop.Width = 200;
            btnStop.Tag = oTest;
            this.DecorateProgressPanel(btnStop);
        }

        public void RemoveCollectButton() {
            this.UnDecorateProgressPanel();
        }

        private void Collect_click(object sender, EventArgs e) {
            ((PlaybackTestBase)((HintPanelButton)sender).Tag).InterruptAndCollectRecordedData = true;
        }

        /// <summary>
        /// Creates a new transducer add-in on each call.
        /// </summary>
        public void SetProgressTransducerManualEntry(TransducerTestBase oTransducerTest) {                 
            TestProgressAddInTransducer addIn = new TestProgressAddInTransducer(oTransducerTest, m_oDispatcher);
            this.DecorateProgressPanel(addIn);
        }

        /// <summary>
        /// Returns null when the panel has no transducer add-in, which
        /// ClearProgressManualTransducer relies on.
        /// </summary>
        public TestProgressAddInTransducer GetTransducerProgressAddin() {
            return (TestProgressAddInTransducer)m_oProgressPanel.FindAddedWidgetByType(typeof(TestProgressAddInTransducer));
        }

        /// <summary>
        /// Stopping the timer and marking the countdown negative keeps a later tick or
        /// SetCountdownProgress call from showing an old countdown.
        /// </summary>
        public override void HideProgressPanel() {
            if (timer1 != null) {
                timer1.Enabled = false;
            }
            this.m_oCountdownStart = TimeSpan.FromSeconds(-1);
            base.HideProgressPanel();
        }

        /// <summary>
        /// Ends the interaction only if a creep panel existed, so a second call does nothing.
        /// </summary>
        public void ClearProgressCreepStep() {
            if (m_oAddInCreepPanel != null) {
                m_oAddInCreepPanel = null;
                this.EndUserInteraction();
            }
        }

        public void ClearProgressManualTransducer() {
            if (GetTransducerProgressAddin() != null) {
                this.UnDecorateProgressPanel();
            }
        }

        /// <summary>
        /// The countdown length is the go-at time minus the instrument's time. The text is shown at
        /// once and then refreshed by the timer. With instrument time 10:00:00 and go-at 10:00:30,
        /// it counts down from 30 seconds.
        /// </summary>
        public void StartCountdownProgress(TimeSpan oInstrumentTime, TimeSpan oGoAtTime) {
            m_oGoAtTime = oGoAtTime;
            m_oCountdownStart = oGoAtTime.Subtract(oInstrumentTime);
            m_oStartTime = DateTime.Now.TimeOfDay;
            this.SetCountdownProgress();
            timer1.Enabled = true;
        }

        /// <summary>
        /// Overrides may create another dispatcher, but it must be a PSDispatcher for the
        /// PSDispatcher property to work.
        /// </summary>
        protected virtual void CreateDispatcher() {
            m_oDispatcher = new PSDispatcher(this);
        }

        public void StopCountdownProgress() {
            timer1.Enabled = false;
        }

        public void RefreshFileBrowserFileList() {
            m_oPnlFiles.FileBrowser.RefreshFileList();
        }

        /// <summary>
        /// The remaining time is the countdown length minus the local time elapsed since the start.
        /// Once it reaches zero, or if no countdown is set, progress shows Running and the timer
        /// stops. With 30 seconds and 12.4 elapsed, 17.6 remain, which rounds to 18 and is
        /// converted at 10,000,000 ticks per second.
        /// </summary>
        private void SetCountdownProgress() {
            if (m_oCountdownStart.TotalSeconds < 0) {
                this.SetProgress(F6.LocalizedStrings.SR.ETestProgress_Running);
                timer1.Enabled = false;
            } else {
                TimeSpan tsRemaining = m_oCountdownStart.Subtract(DateTime.Now.TimeOfDay.Subtract(m_oStartTime));
                if (tsRemaining.Ticks <= 0) {
                    this.SetProgress(F6.LocalizedStrings.SR.ETestProgress_Running);
                    timer1.Enabled = false;
                } else {
                    this.SetProgress(F6.LocalizedStrings.SR.GoAtTimeMessage(m_oGoAtTime,
                        new TimeSpan(10000000 * (long)Math.Round(tsRemaining.TotalSeconds, 0))));
                }
            }
        }

        /// <summary>
        /// Covers the two columns starting at TestDueColumnIndex. Width 0 hides them; otherwise
        /// each gets its default width from ColumnsInfo.
        /// </summary>
        private void AdjustFileBrowserWidths() {
            bool bHideDates = ProtSuite.SessionF6Preferences.SuppressTestDueInfo;
            for (int i = 0; i < 2; i++) {
                int ix = i + F6.IO.RelayDescriptor.TestDueColumnIndex;
                m_oPnlFiles.FileBrowser.List.Columns[ix].Width = bHideDates ? 0 : F6.IO.RelayDescriptor.ColumnsInfo[ix].Width;
            }
        }
        #endregion

        #region Main Menus
        /// <summary>
        /// Override to implement platform-specific handling of HintButton clicking, such as references to forms
        /// to be displayed or alerts for unimplemented features. You may want to use this method to dispatch
        /// to concrete main form types the opening of platform-specific tabs and forms in the future.
        /// </summary>
        protected virtual void ShowHintButtonPopupMenu(object oSender, EButtonHint eHint) {
            // Builds each menu on first request and shows it just below the sender's bottom left
            // corner. Hints without a menu show a message box that names the hint.
            PopupMenu oMenu = null;
            switch (eHint) {
                case EButtonHint.New:
                case EButtonHint.EditPlans:
                case EButtonHint.EditTests:
                    if (m_oMenuEdit == null) { CreatePopupMenu_Edit(); }
                    oMenu = m_oMenuEdit;
                    break;
                case EButtonHint.Save:
                    if (m_oMenuSave == null) { CreatePopupMenu_Save(true); }
                    oMenu = m_oMenuSave;
                    break;
                case EButtonHint.Run:
                    if (m_oMenuRun == null) { CreatePopupMenu_Run(); }
                    oMenu = m_oMenuRun;
                    break;
                case EButtonHint.Tools:
                    if (m_oMenuTools == null) { CreatePopupMenu_Tools(); }
                    oMenu = m_oMenuTools;
                    break;
                case EButtonHint.Edit:
                case EButtonHint.OpenPlan:
                case EButtonHint.OpenTest:
                default:
                    break;
            }
            if (oMenu != null) {
                Control oCon = (Control)oSender;
                oMenu.Show(oCon, new Point(0, oCon.Height));
            } else {
                MessageBox.Show("pulldown: " + eHint.ToString(), "tbd");
            }
        }

        /// <summary>
        /// Eight run items whose shortcuts match the F11/F12 handling in
        /// ProtSuiteMainFormBase_KeyDown. The first item is checked, and separators sit at indices
        /// 3, 4, 6 and 7.
        /// </summary>
        protected void CreatePopupMenu_Run() {
            EventHandler oHandler = new EventHandler(menuRun_Clicked);
            ParentBarItem oParentItems = new ParentBarItem();
            oParentItems.Items.Add(MenuHelper.CreateItem
                (F6.LocalizedStrings.SR.ETestRunOptions_SelectedTest_Menu, oHandler, ETestRunOptions.SelectedTest, Shortcut.F12));
            oParentItems.Items.Add(MenuHelper.CreateItem
                (F6.LocalizedStrings.SR.ETestRunOptions_SingleTestResume_Menu, oHandler, ETestRunOptions.RunResume, Shortcut.F11));
            oParentItems.Items.Add(MenuHelper.CreateItem
                (F6.LocalizedStrings.SR.ETestRunOptions_SinglePoint_Menu, oHandler, ETestRunOptions.AllSelectedTests, Shortcut.AltF12));
            oParentItems.Items.Add(MenuHelper.CreateItem
                (F6.LocalizedStrings.SR.ETestRunOptions_SelectRunOptions_Menu, oHandler, ETestRunOptions.SelectRunOptions, Shortcut.CtrlF12));
            oParentItems.Items.Add(MenuHelper.CreateItem
                (F6.LocalizedStrings.SR.ETestRunOptions_AutoRunFromSelection_Menu, oHandler, ETestRunOptions.AutoRunFromSelected, Shortcut.ShiftF12));
            oParentItems.Items.Add(MenuHelper.CreateItem
                (F6.LocalizedStrings.SR.ETestRunOptions_AutoRunTop_Menu, oHandler, ETestRunOptions.AutoRunFromTop, Shortcut.CtrlShiftF12));
            oParentItems.Items.Add(MenuHelper.CreateItem
                (F6.LocalizedStrings.SR.ETestRunOptions_AutorunSelected_Menu, oHandler, ETestRunOptions.InteractiveTest, false));
            oParentItems.Items.Add(MenuHelper.CreateItem
                (F6.LocalizedStrings.SR.ETestRunOptions_AutorunSatelliteSync_Menu, oHandler, ETestRunOptions.AutoRunSatelliteSync));

            oParentItems.Items[0].Checked = true;

            oParentItems.SeparatorIndices.Add(3);
            oParentItems.SeparatorIndices.Add(4);
            oParentItems.SeparatorIndices.Add(6);
            oParentItems.SeparatorIndices.Add(7);

            m_oMenuRun = new PopupMenu();
            m_oMenuRun.ParentBarItem = oParentItems;
            m_oMenuRun.BeforePopup += new CancelMouseEventHandler(menuRun_BeforePopup);
        }

        protected void CreatePopupMenu_Tools() {
            EventHandler oHandler = new EventHandler(menuTools_Clicked);
            ParentBarItem oParentItems = new ParentBarItem();
            oParentItems.Items.Add(MenuHelper.CreateItem(
                PSLib.LocalizedStrings.SR.EToolsMenu_VectorCalc, oHandler, EToolsMenu.VectorCalc));

            m_oMenuTools = new PopupMenu();
            m_oMenuTools.ParentBarItem = oParentItems;
        }

        /// <summary>
        /// The plain variant has only Save and Save As. The extended one has ten items and records
        /// the positions of the web, COMTRADE, recording and characteristic items in the static
        /// indices. It hides the web and characteristic saves for basic editions.
        /// </summary>
        protected void CreatePopupMenu_Save(bool bAllowExtendedOptions) {
            EventHandler oHandler = new EventHandler(menuSave_Clicked);
            ParentBarItem oParentItems = new ParentBarItem();
            oParentItems.Items.Add(MenuHelper.CreateItem(CysaRo.LocalizedStrings.SR.Save, oHandler, ESave.Save));
            oParentItems.Items.Add(MenuHelper.CreateItem(CysaRo.LocalizedStrings.SR.SaveAs, oHandler, ESave.SaveAs));
            if (bAllowExtendedOptions) {
                oParentItems.Items.Add(MenuHelper.CreateItem(PSLib.LocalizedStrings.SR.HintBtn_SaveToProtectionWeb, oHandler, ESave.SaveToWebService));
                s_ixSavePWebMenuItem = oParentItems.Items.Count - 1;
                oParentItems.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.SaveAsStripFormulas, oHandler, ESave.SaveAsStripFormulas));
                oParentItems.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.SaveAsComtrade, oHandler, ESave.SaveAsComtrade));
                s_ixSaveComtradeMenuItem = oParentItems.Items.Count - 1;
                oParentItems.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.SaveRecordingAsComtrade, oHandler, ESave.SaveRecordingAsComtrade));
                s_ixSaveRecordingMenuItem = oParentItems.Items.Count - 1;
                oParentItems.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.SavePmuRawData, oHandler, ESave.SaveRawPmu));
                oParentItems.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.CloseDevice, oHandler, ESave.CloseFile));
                //characteristics
                oParentItems.Items.Add(MenuHelper.CreateItem(PSLib.LocalizedStrings.SR.HintBtn_MenuSaveCharacteristic, oHandler, ESave.SaveChar));
                s_ixSaveCharItem = oParentItems.Items.Count - 1;
                oParentItems.Items.Add(MenuHelper.CreateItem(PSLib.LocalizedStrings.SR.HintBtn_MenuSaveCharacteristicAs, oHandler, ESave.SaveCharAs));

                bool b = ProtSuite.IsBasicProduct;
                oParentItems.Items[s_ixSavePWebMenuItem].Visible = !b && this.PSDispatcher.WebServicesHelper != null;
                oParentItems.Items[s_ixSaveCharItem].Visible = !b;
                oParentItems.Items[s_ixSaveCharItem + 1].Visible = !b;

                oParentItems.SeparatorIndices.Add(2);
                oParentItems.SeparatorIndices.Add(3);
                oParentItems.SeparatorIndices.Add(4);
                oParentItems.SeparatorIndices.Add(5);
                oParentItems.SeparatorIndices.Add(7);
                oParentItems.SeparatorIndices.Add(8);
            }
            m_oMenuSave = new PopupMenu();
            // BeforePopup adjusts visibility and enabling each time the menu opens, on top of the
            // initial visibility set here.
            m_oMenuSave.BeforePopup += new CancelMouseEventHandler(menuSave_BeforePopup);
            m_oMenuSave.ParentBarItem = oParentItems;
        }

        /// <summary>
        /// Uses the shared Edit submenu builder, whose item layout s_aixEditItemsOf013 maps.
        /// </summary>
        private void CreatePopupMenu_Edit() {
            m_oMenuEdit= new PopupMenu();
            m_oMenuEdit.ParentBarItem = F6.UI.CommonMenuElements.BuildEditButtonSubMenu(new EventHandler(menuEdit_Clicked));
            // 013 tags its move-to item Undefined; menuEdit_Clicked asks for the position on To
            m_oMenuEdit.ParentBarItem.Items[18].Tag = EItemMove.To;
            m_oMenuEdit.BeforePopup += new CancelMouseEventHandler(menuEdit_BeforePopup);
        }
        #endregion

        #region Updating Licensing Context

        /// <summary>
        /// Calibration counts as non-basic here. Shows or hides Tools, Admin, the web preference
        /// tab, the web browser tab and its save button. The Reports hint buttons are hidden for
        /// the Electrician and Inspector editions.
        /// </summary>
        internal void LicenseUpdated() {
            bool bIsBasicProduct = ProtSuite.IsBasicProduct && !ProtSuite.IsCalibrationProduct;
            bool bIsAdminproduct = ProtSuite.IsAdminProduct;
            bool bIsSupervisor = ProtSuite.IsSupervisorProduct;

            TabPageAdv oOuterTab = this.FindOuterTabPageBySelector(EPSMainTabs.Tools);
            oOuterTab.TabVisible = !bIsBasicProduct;

            oOuterTab = this.FindOuterTabPageBySelector(EPSMainTabs.Admin);
            oOuterTab.TabVisible = bIsAdminproduct || bIsSupervisor;

            // The web preference and web browser tabs may not exist, hence the null checks.
            TabPageAdv innerTab = this.FindInnerTabPageBySelectors(ECysaRoMainTabs.Preferences, EPreferenceTabs.PWeb);
            if (innerTab != null) {
                innerTab.TabVisible = !bIsBasicProduct;
            }

            // Adjust the File::RT4 tab's Save to Web button:
            m_oPnlFiles.SetSaveToWebEnabled(!bIsBasicProduct);

            TabPageAdv oBrowserTab = ((OuterTabPanelBase)m_oPnlFiles).FindInnerTabPageBySelector(EFilePanelTab.PWebTab);
            if (oBrowserTab != null) {
                oBrowserTab.TabVisible = !bIsBasicProduct;
            }

            ((TabPanelBase)m_oPnlFiles.FileBrowser).HintControls[m_oPnlFiles.FileBrowser.HintButtonIndex_Reports].Visible =
                ((TabPanelBase)m_oPnlFiles.MruPanel).HintControls[((FileLeafPanelBase)m_oPnlFiles.MruPanel).HintButtonIndex_Reports].Visible = !ProtSuite.IsElectricianProduct && !ProtSuite.IsInspectorProduct;
            // Dropping the Save menu makes ShowHintButtonPopupMenu build it again, so its item
            // visibility follows the new license.
            m_oMenuSave = null;
        }

        /// <summary>
        /// Follows ActiveControl down through nested containers and returns the innermost control.
        /// It returns the argument itself if that is not a container, and null if some container
        /// has no active control.
        /// </summary>
        public Control FindFocusedControl(Control control) {
            IContainerControl container = control as IContainerControl;
            while (container != null) {
                control = container.ActiveControl;
                container = control as IContainerControl;
            }
            return control;
        }
        #endregion

        /// <summary>
        /// Outer tabs are added in the order shown. The files panel is created first because the
        /// wiring below reads it. LicenseUpdated runs last, after the web browser tab exists, so it
        /// can hide that tab.
        /// </summary>
        protected virtual void BuildUI() {
            this.m_oOuterTabControl.ImageList = GeneralImagesHelper.IkkaCheckmarkImageList;
            CreateNewFilesTabPanel();
            this.AddOuterTabPanel(m_oPnlFiles, CysaRo.LocalizedStrings.SR.MainTab_Files, ECysaRoMainTabs.Files);
            this.AddOuterTabPanel(new DevicePanel(), PSLib.LocalizedStrings.SR.MainTab_Relay, EPSMainTabs.Device);
            this.AddOuterTabPanel(new TestPlanPanel(), PSLib.LocalizedStrings.SR.MainTab_TestPlan, EPSMainTabs.TestPlan);
            this.AddOuterTabPanel(new DetailsOuterPanelBase(), PSLib.LocalizedStrings.SR.MainTab_Details, EPSMainTabs.Details);
            this.AddOuterTabPanel(new GRTHistoryPanel(), PSLib.LocalizedStrings.SR.MainTab_ResultsHistory, EPSMainTabs.Results);
            this.AddOuterTabPanel(new ReportsPanel(), PSLib.LocalizedStrings.SR.MainTab_Reports, EPSMainTabs.Reports);
            InstrumentsTabPanel oPnlInstruments = new InstrumentsTabPanel(true);
            this.AddOuterTabPanel(oPnlInstruments, CysaRo.LocalizedStrings.SR.MainTab_Instrument, EF6SharedMainTabs.Metering);
            oPnlInstruments.AddInnerTabPanel(new SampleValueConfigPanel(), PSLib.LocalizedStrings.SR.ToolsTab_61850Test, EToolsTabs.Iec61850Tools);
            this.AddOuterTabPanel(new ToolsPanel(), PSLib.LocalizedStrings.SR.MainTab_Tools, EPSMainTabs.Tools);

            this.AddOuterTabPanel(new AdminPanel(), PSLib.LocalizedStrings.SR.MainTab_Admin, EPSMainTabs.Admin);
            if (ProtSuite.IsBELRAVELProduct) {
                this.AddOuterTabPanel(new BelravelAdminPanel(), "BELRAVEL/Admin", EPSMainTabs.BelravelAdmin);
            }

            this.AddOuterTabPanel(new ControlPanelDetailsPanel(true), PSLib.LocalizedStrings.SR.MainForm_ControlPanelTab, EPSMainTabs.StandaloneControlPanel);
            this.AddOuterTabPanel(new PreferencesTabPanel(), CysaRo.LocalizedStrings.SR.MainTab_Preferences, ECysaRoMainTabs.Preferences);

            // Developer editions get PsOldLicensePanel; all others get PsLicensePanel.
            bool bOldPassResults = true;
            if (ProtSuite.IsDeveloperProduct) { bOldPassResults = false; }
            HelpTabPanel oPnlHelp = new HelpTabPanel(false, true);
            oPnlHelp.AddInnerTabPanel(bOldPassResults ? new PsLicensePanel() : (Control)new PsOldLicensePanel(),
                                      CysaRo.LocalizedStrings.SR.HelpTabLicenseTab, EHelpTab.License);
            this.AddOuterTabPanel(oPnlHelp, CysaRo.LocalizedStrings.SR.MainTab_Help, ECysaRoMainTabs.Help);

            // Now that all tabs exist, wire the New hint buttons.
            m_oPnlFiles.FileBrowser.HintControls[m_oPnlFiles.FileBrowser.HintButtonIndex_New] =
                new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_New, new EventHandler(HintButton_Clicked), EButtonHint.New);

            // The MRU panel gets the same New button as the file browser, sending EButtonHint.New
            // to HintButton_Clicked.
            m_oPnlFiles.MruPanel.HintControls[m_oPnlFiles.MruPanel.HintButtonIndex_New] =
                new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_New, new EventHandler(HintButton_Clicked), EButtonHint.New);

            // The web file browser tab exists only when ProtSuite.SupportsPWeb is set.
            if (ProtSuite.SupportsPWeb) {
                PWebFileBrowser oFileBrowser = new PWebFileBrowser(this.PSDispatcher.WebServicesHelper, this.PSDispatcher, ProtectionWebDeviceDescriptor.ColumnsInfo);
                m_oPnlFiles.AddInnerTabPanel(oFileBrowser, PSLib.LocalizedStrings.SR.ProtectionWeb_TabTitle, EFilePanelTab.PWebTab);
                oFileBrowser.HintControls[oFileBrowser.HintButtonIndex_New] =
                    new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_New, new EventHandler(HintButton_Clicked), EButtonHint.New);
            }
            if (ProtSuite.IsBELRAVELProduct) {
                m_oPnlFiles.AddInnerTabPanel(new BelravelWorkordersPanel(m_oPnlFiles, false), "My (BELRAVEL) Workorders", EToolsTabs.MyBelravelWorkorders);
            }

            this.LicenseUpdated();
            m_oPnlFiles.RefreshHint();
        }
        /// <summary>
        /// Column widths are applied once the panel exists, following the current
        /// SuppressTestDueInfo preference.
        /// </summary>
        protected void CreateNewFilesTabPanel() {
            m_oPnlFiles = new FilesTabPanel(this.PSDispatcher);
            m_oPnlFiles.FileBrowser.RetainUniqueFoldersByType = false;
            m_oPnlFiles.FileBrowser.TypeSelectorsVisible = false;
            if (m_oPnlFiles.WebServicePanel != null) {
                m_oPnlFiles.WebServicePanel.TypeSelectorsVisible = false;
            }
            m_oPnlFiles.FileBrowser.EnableColumnFilter(false);
            AdjustFileBrowserWidths();
        }

        /// <summary>
        /// These selector checks compare the current outer tab selector with an enum value, or test
        /// the type of the current leaf panel.
        /// </summary>
        private bool IsFilesOuterTab { get { return this.OuterTabSelector.Equals(ECysaRoMainTabs.Files); } }
        private bool IsPlanOuterTab { get { return this.OuterTabSelector.Equals(EPSMainTabs.TestPlan); } }
        private bool IsDetailOuterTab { get { return this.OuterTabSelector.Equals(EPSMainTabs.Details); } }
        private bool IsResultOuterTab { get { return this.OuterTabSelector.Equals(EPSMainTabs.Results); } }
        private bool IsStandaloneCPTab { get { return this.OuterTabSelector.Equals(EPSMainTabs.StandaloneControlPanel); } }
        private bool IsTestStepsLeaf { get { return this.CurrentLeaf is TestStepsPanel; } }
        private bool IsTestPlansLeaf { get { return this.CurrentLeaf is TestPlansPanel; } }
        private bool IsHistorizedTest { get { return this.PSDispatcher.Test != null && this.PSDispatcher.Test is HistorizedTestBase; } }
        private bool IsRelayFunctionPnl { get { return this.CurrentLeaf is DeviceFunctionPanel; } }
        private bool IsDataEntryOverview { get { return this.CurrentLeaf is DataEntryOverview; } }
        private bool IsComtradePanel { get { return this.CurrentLeaf is ComtradePanel; } }
        private bool IsCPOverview { get { return this.CurrentLeaf is ControlPanelOverview; } }

        /// <summary>
        /// Tags of the Save menu items; menuSave_Clicked switches on them.
        /// </summary>
        internal enum ESave {
            Save, SaveAs, SaveToWebService, SaveAsComtrade, SaveRecordingAsComtrade, CloseFile, SaveAsStripFormulas, SaveRawPmu,
            SaveChar, SaveCharAs
        }
    }
}
