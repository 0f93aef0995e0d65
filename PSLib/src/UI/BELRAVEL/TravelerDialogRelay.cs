/*
 * Runs the close-out dialog for a relay traveler in two phases. The constructor fills the
 * controls, restores the saved scope, and evaluates the device's test plans. From those plans it
 * gets the earliest compliance date, the latest run date, a Pass/Fail/Incomplete status and one
 * list row per plan. It then counts nameplate discrepancies and missing mandatory values. When the
 * dialog closes with anything but Cancel, OnFormClosing reads the chosen scope, the compliance
 * fields kept from construction and any coding entered in LongTextDialog. It writes them into the
 * work-order descriptor, then serializes the custom data into the traveler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.BELRAVEL;
using Obsaro.F6.IO;
using Obsaro.Infrastructure;
using Obsaro.PSLib.LocalizedStrings;
using CysaRo;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.BELRAVEL
{
    /// <summary>
    /// Close-out dialog for a relay traveler. It picks the scope of work, lists each test plan's
    /// compliance state and counts nameplate issues. On any close except Cancel it writes the
    /// result into the work-order descriptor and the serialized custom data.
    /// </summary>
    public class TravelerDialogRelay : TravelerDialogBase
    {
        private IContainer components;
        private Label lblTitle;
        private Panel pnlOtherBtns;
        private Label label9;
        private HintPanelButton btnCancel2;
        private HintPanelButton btnIgnore;
        private FlowLayout flowOther;
        private ToolTip toolTip1;
        private FlowLayout flowLayout1;
        private Panel pnlScope;
        private RadioButton rbRepair;
        private RadioButton rbRoutine;
        private Label label3;
        private Panel pnlTasks;
        private ListView lvTestPlans;
        private Label label4;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Panel panel1;
        private Label lblDiscrepancies;
        private HintPanelButton btnShowDiscrepancies;
        private Label label2;
        private Panel panel2;
        /// <summary>
        /// Starts at MaxValue so that the first plan's compliance date is always smaller. It then
        /// holds the minimum across plans.
        /// </summary>
        private DateTime m_dtOverallComplianceDate = DateTime.MaxValue;
        /// <summary>
        /// Starts at MinValue so that any real run date replaces it. It then holds the maximum
        /// across plans.
        /// </summary>
        private DateTime m_dtLastRunAny = DateTime.MinValue;
        /// <summary>
        /// Holds one string row per test plan, built during evaluation and saved with the custom
        /// data on close. The constructor evaluates only once, so the rows are not duplicated.
        /// </summary>
        private List<string[]> m_cTestPlanListItems = new List<string[]>();
        private ColumnHeader columnHeader3;
        private Label lblWorkorderStatus;
        private Label lblComplianceDate;
        private Label txtWorkorderStatus;
        private Label txtComplianceDate;
        private HintPanelButton btnOK;
        private ComboBox cmbOther;
        private RadioButton rbOther;
        private ColumnHeader columnHeader4;
        private RadioButton rbNew;
        private RadioButton rbL4L;
        private Label lblMandatoryCount;
        private Label lblDiscrepancyCount;
        private Label lblMandatory;
        private Label lblMissingAsset;

        /// <summary>
        /// InitTravelerObjects runs before any read of m_oTraveler, m_oCustomData, m_bIsWorkorder
        /// or m_oDevice below.
        /// </summary>
        public TravelerDialogRelay(Relay oDevice, DispatcherBase oDispatcher)
        {
            
            InitializeComponent();
            InitTravelerObjects(oDevice, oDispatcher);
            // Removes the designer's sample rows.
            lvTestPlans.Items.Clear();
            lblTitle.Text = SR.WorkCompleteDlg_TitleNoWO;
            // Restores the saved scope and reason unless the work order was handled elsewhere.
            if (!m_oTraveler.PWebHandledWorkorder)
                
            {
                // Only Routine, Other and Repair are restored here. A saved L4L or New scope
                // leaves all five buttons unchecked, so the user must choose again.
                rbRoutine.Checked = m_oCustomData.ScopeOfWork == EScopeOfWork.Routine;
                rbOther.Checked = m_oCustomData.ScopeOfWork == EScopeOfWork.Other;
                rbRepair.Checked = m_oCustomData.ScopeOfWork == EScopeOfWork.Repair;
                // An exception here, for example from adding a null reason to the combo items, is
                // swallowed, and the combo keeps its presets.
                try
                {
                    // A saved reason that isn't a preset is added so it can be selected.
                    if (!cmbOther.Items.Contains(m_oCustomData.ScopeOtherReason))
                        cmbOther.Items.Add(m_oCustomData.ScopeOtherReason);
                    // The assignment expression returns the reason string, so Text and
                    // SelectedItem both get the same value.
                    cmbOther.SelectedItem = (cmbOther.Text = m_oCustomData.ScopeOtherReason);
                }
                catch { }
                // wk order title
                if (m_bIsWorkorder)
                    lblTitle.Text = SR.WorkCompleteDlg_TitleWO(oDevice.PsxTraveler.WorkorderNumber);
            }
            else
                rbRoutine.Checked = m_bIsWorkorder; // ACTIVE WO ONLY

            // Handlers are attached after the initial Checked values are set, so those settings
            // don't trigger rb_CheckedChanged.
            rbRoutine.CheckedChanged += rb_CheckedChanged;
            rbOther.CheckedChanged += rb_CheckedChanged;
            rbRepair.CheckedChanged += rb_CheckedChanged;
            rbL4L.CheckedChanged += rb_CheckedChanged;
            rbNew.CheckedChanged += rb_CheckedChanged;
            btnShowDiscrepancies.Click += btnShowDiscrepancies_Click;
            // Without a work order, the compliance and last-run dates keep their sentinel values.
            if (m_bIsWorkorder) EvaluateComplianceDateAndStatus(m_oDevice.IOHelper.GetTestPlanDescriptors());
            // Runs with or without a work order, because the nameplate checks don't depend on test
            // plans.
            EvaluateNameplateDiscrepancies();
            // Runs last because it reads the radio states and the asset code set above.
            CheckWorkorderUICues();
        }
       
       
        /// <summary>
        /// base.OnFormClosing runs first. A closing that is not Cancel then goes through scope
        /// selection, optional event coding and the final writes. When the user backs out of the
        /// coding dialog, or no scope is chosen on OK, the close is cancelled and the dialog stays
        /// open. With Ignore, the scope branches are skipped, but a checked Other still opens the
        /// comment dialog and a checked like-for-like still strips test runs at the end.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
           
    
            // Only Cancel skips saving. "Continue Work Later" (Ignore) falls through and stores
            // the data with blank action and outcome.
            if (DialogResult == DialogResult.Cancel)
                return;
            // A single space is stored when a scope sets no action or outcome.
            string outcome = " ", action = " ";
            // Set by the scope branch. It decides whether LongTextDialog asks for the full failure
            // coding.
            bool needEvent = false;
            BelravelWorkOrderDescriptor wd = m_oCustomData.WorkorderDescriptor;
            // These values are captured before the like-for-like branch changes them. They let a
            // backed-out coding dialog restore the asset code and PrevAssetID.
            string origAssetCode = m_oDevice.OldNameplates.Relay.AssetCode, origPrevAssetID = wd.PrevAssetID;
            // Reset on every saving close. Only the routine branch sets it back to true.
            m_oTraveler.PSHandledWorkorder = false;
            // Cleared first so that only the Other scope leaves a reason behind.
            m_oCustomData.ScopeOtherReason = string.Empty;
            if (DialogResult == DialogResult.OK)
            {
                if (rbRoutine.Checked)
                {
                    // outcome based on WO test result; action always "U"
                    outcome = m_eWOStatus == EWorkorderStatus.Pass ? "P" : (m_eWOStatus == EWorkorderStatus.Fail ? "F" : "I");
                    action = "U";
                    m_oTraveler.PSHandledWorkorder = true;
                    m_oCustomData.ScopeOfWork = EScopeOfWork.Routine;
                    // Failure coding is asked for only when the routine result is not Pass.
                    needEvent = (m_eWOStatus != EWorkorderStatus.Pass);
                }
                else if (rbRepair.Checked)
                {
                    m_oCustomData.ScopeOfWork = EScopeOfWork.Repair;
                    needEvent = true;
                }
                else if (rbL4L.Checked)
                {
                    
                    // The parsed value is not used. TryParseExact only tests whether the asset
                    // code already has the hyphenated "D" GUID form.
                    Guid guid = Guid.Empty;
                    action = "L";
                    // A like-for-like swap needs a GUID asset code. A non-GUID code is kept as the
                    // previous asset ID and replaced by a new GUID. An existing GUID leaves
                    // PrevAssetID unchanged.
                    if (!Guid.TryParseExact(m_oDevice.OldNameplates.Relay.AssetCode,"D", out guid))
                    {
                        wd.PrevAssetID = m_oDevice.OldNameplates.Relay.AssetCode;
                        // Guid.ToString() produces the "D" format, so a later like-for-like close
                        // sees a GUID and keeps PrevAssetID as it is.
                        m_oDevice.OldNameplates.Relay.AssetCode = Guid.NewGuid().ToString();
                    }
                    m_oCustomData.ScopeOfWork = EScopeOfWork.L4L;
                    // Appends to the list built by EvaluateNameplateDiscrepancies in the
                    // constructor.
                    m_oCustomData.NameplateDiscrepancies.Add(new NameplateDiscrepancy("LikeForLike Replacement", "", wd.PrevAssetID));
                    needEvent = true;
                }
                else if (rbNew.Checked)
                {
                    action = "N";
                    // New installations write the install indicator and the "N" action, and leave
                    // the outcome blank.
                    wd.NewInstallIndicator = "NewInstall";
                    m_oCustomData.ScopeOfWork = EScopeOfWork.New;
                    needEvent = false;
                }
                else if (rbOther.Checked)
                {
                    m_oCustomData.ScopeOfWork = EScopeOfWork.Other;
                    // Text is read rather than SelectedItem, so a reason typed into the combo is
                    // saved as well as a preset.
                    m_oCustomData.ScopeOtherReason = cmbOther.Text;
                    needEvent = false;
                }
                else
                {
                    // No scope selected: the dialog stays open.
                    MessageBox.Show(Owner, SR.WorkCompleteDlg_RequireScopeMsg, CysaRo.LocalizedStrings.SR.Warning, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Setting Cancel keeps the form open so the user can choose a scope and press
                    // OK again.
                    e.Cancel = true;
                    return;
                }
            }
            // Repair, like-for-like and non-passing routine work need full event coding. Other
            // needs comments only.
            if (needEvent || rbOther.Checked)
            {
                // The stored activity code is passed to the constructor and is also assigned below
                // when full coding is requested.
                using (LongTextDialog dlg = new LongTextDialog(true, needEvent, m_oCustomData.ActivityCode))
                {
                    if (needEvent)
                    {
                        // The fields are prefilled from the custom data, so a repeated close-out
                        // starts from the values entered last time.
                        dlg.CodeGroup = m_oCustomData.CodeGroup;
                        dlg.Coding = m_oCustomData.Coding;
                        dlg.ActivityCodeGroup = m_oCustomData.ActivityCodeGroup;
                        dlg.ActivityCode = m_oCustomData.ActivityCode;
                        dlg.ObjectPart = m_oCustomData.ObjectPart;
                        dlg.ObjectCode = m_oCustomData.ObjectCode;
                        dlg.Damage = m_oCustomData.Damage;
                        dlg.DamageCode = m_oCustomData.DamageCode;
                        dlg.TaskCodeGroup = m_oCustomData.TaskCodeGroup;
                        dlg.TaskCode = m_oCustomData.TaskCode;
                        dlg.ProblemStatement = m_oCustomData.ProblemStatement;

                    }
                    dlg.Comments = m_oCustomData.Comments;
                    // Backing out of the coding dialog keeps this dialog open before any wd field
                    // below is written.
                    if (dlg.ShowDialog(Owner) != DialogResult.OK)
                    {
                        // Undoes only the like-for-like side effects. ScopeOfWork and the cleared
                        // ScopeOtherReason stay as set above.
                        if (rbL4L.Checked)
                        {
                            m_oDevice.OldNameplates.Relay.AssetCode = origAssetCode;
                            wd.PrevAssetID = origPrevAssetID;
                            m_oCustomData.NameplateDiscrepancies.RemoveAt(m_oCustomData.NameplateDiscrepancies.Count - 1);
                        }
                        e.Cancel = true;
                        return;
                    }
                    if (needEvent)
                    {
                        // Each chained assignment writes the dialog value to the work-order
                        // descriptor and to the custom data at once.
                        m_oCustomData.CodeGroup = wd.CodeGroup = dlg.CodeGroup;
                        m_oCustomData.Coding = wd.Coding = dlg.Coding;
                        m_oCustomData.ObjectPart = wd.ObjectPart = dlg.ObjectPart;
                        m_oCustomData.ObjectCode = wd.ObjectCode = dlg.ObjectCode;
                        m_oCustomData.Damage = wd.Damage = dlg.Damage;
                        m_oCustomData.DamageCode = wd.DamageCode = dlg.DamageCode;
                        m_oCustomData.TaskCodeGroup = wd.TaskCodeGroup = dlg.TaskCodeGroup;
                        m_oCustomData.TaskCode = wd.TaskCode = dlg.TaskCode;
                        m_oCustomData.ActivityCodeGroup = wd.ActivityCodeGroup = dlg.ActivityCodeGroup;
                        m_oCustomData.ActivityCode = wd.ActivityCode = dlg.ActivityCode;
                        // A blank problem statement is stored as "none found".
                        m_oCustomData.ProblemStatement = wd.ProblemStatement = string.IsNullOrWhiteSpace(dlg.ProblemStatement) ? "none found" : dlg.ProblemStatement;

                    }
                    // Comments are copied for every scope that reaches this dialog, including
                    // Other, which skips the coding fields.
                    m_oCustomData.Comments = wd.Comments = dlg.Comments;
                }
            }

            // Repair, Other and Ignore keep the single-space action. Routine writes "U",
            // like-for-like "L" and New "N".
            wd.Action = action;
            // outcome
            wd.TestResultIndicator = outcome;
            // This is the latest run across all plans. It stays MinValue when no work order was
            // evaluated.
            wd.InspectionDateTime = m_dtLastRunAny;
            // The current user is recorded both as inspector and as reporter.
            wd.InspectedBy = ProtSuite.UserName;
            wd.ReportedBy = ProtSuite.UserName;
            // The substation comes from the relay nameplate, and the asset type is fixed to "R"
            // for relays.
            wd.WorkorderSubstation = m_oDevice.OldNameplates.Relay.StationName;
            wd.AssetType = "R";
            // This stays MaxValue when there is no work order or no compliance run.
            m_oCustomData.BelravelComplianceDate_utc = m_dtOverallComplianceDate;
            m_oCustomData.WorkorderStatus = m_eWOStatus;
            m_oCustomData.DateTravelerUpdated_utc = DateTime.Now;
            // The same list object filled during evaluation is assigned. The rows from
            // construction are therefore serialized.
            m_oCustomData.TestPlanListItems = m_cTestPlanListItems;
            // The location code is derived again on each saving close from the current
            // SystemVoltage nameplate value.
            m_oCustomData.VFloc = DeriveVFloc();
            if (m_bIsWorkorder)
                m_oCustomData.WorkorderUpdatedDate_utc = DateTime.Now;
            // save them in custom properties
            m_oTraveler.CustomDataXml = XmlSerializerHelper.SerializeToString(m_oCustomData);
            // Runs after serialization, so the saved list items still reflect all runs.
            if (rbL4L.Checked) StripAllButLatestTestRuns();
        }

        /// <summary>
        /// Recomputes the visibility of the compliance cues and the OK state from the current radio
        /// buttons and asset code.
        /// </summary>
        protected override void CheckWorkorderUICues()
        {
            // The compliance date and status show only for a routine inspection on a work order.
            bool showWOCueButton = rbRoutine.Checked && m_bIsWorkorder;
            lblComplianceDate.Visible = txtComplianceDate.Visible = lblWorkorderStatus.Visible =
                txtWorkorderStatus.Visible = showWOCueButton;
            // Like-for-like needs an asset code to move into PrevAssetID, so OK stays disabled
            // without one.
            btnOK.Enabled = (!rbL4L.Checked || !string.IsNullOrWhiteSpace(m_oDevice.OldNameplates.Relay.AssetCode));
        }

        /// <summary>
        /// Makes one pass over the descriptors. Each plan adds a list row, can lower the overall
        /// compliance date, can raise the latest run date, and can demote the status to Fail. After
        /// the loop, the work order's year decides whether the status becomes Incomplete and which
        /// summary texts are shown.
        /// </summary>
        private void EvaluateComplianceDateAndStatus(List<TestPlanDescriptor> cDescriptors)
        {
            lvTestPlans.Items.Clear();
            // Starts as Pass, and any single failed plan demotes the order to Fail.
            m_eWOStatus = EWorkorderStatus.Pass;
            for (int i = 0; i < cDescriptors.Count; i++)
            {
                TestPlanDescriptor tpd = cDescriptors[i];

                // Each value comes from the cached plan when index i is loaded, else from the
                // descriptor. This relies on descriptor order matching the IOHelper plan indexes.
                DateTime tpLastComplianceRunDate_utc = m_oDevice.IOHelper.IsTestPlanLoaded(i)
                    ? m_oDevice.IOHelper.CachedTestPlanAt(i).LastComplianceSessionDate_utc
                    : tpd.LastCompliantSessionDateUtc;
                EPassFail tpLastComplianceRunStatus = m_oDevice.IOHelper.IsTestPlanLoaded(i)
                    ? m_oDevice.IOHelper.CachedTestPlanAt(i).LastComplianceSessionStatus
                    : tpd.LastCompliantSessionStatus;
                string tpRegcode = m_oDevice.IOHelper.IsTestPlanLoaded(i)
                    ? m_oDevice.IOHelper.CachedTestPlanAt(i).RegulatoryCategoryCode
                    : tpd.RegulatoryCategoryCode;
                int tpRequired = m_oDevice.IOHelper.IsTestPlanLoaded(i)
                    ? m_oDevice.IOHelper.CachedTestPlanAt(i).ComplianceRequiredTestCount
                    : tpd.ComplianceRequiredTestCount;
                DateTime tpRunDate_utc = m_oDevice.IOHelper.IsTestPlanLoaded(i)
                    ? m_oDevice.IOHelper.CachedTestPlanAt(i).LastRunDate_utc
                    : tpd.DateLastRun_utc;

                // A blank or Unknown category falls back to the device-wide regulatory category.
                if (string.IsNullOrWhiteSpace(tpRegcode) || tpRegcode == EBuiltinTBMCategory.Unknown.ToString())
                    tpRegcode = m_oDevice.OverallRegulatoryCategoryCode;

                // The earliest compliance date across all plans becomes the overall date. Example:
                // plans dated 2023-05-01 and 2024-02-10 give 2023-05-01. MaxValue is the "none
                // seen yet" start value.
                if (tpLastComplianceRunDate_utc < m_dtOverallComplianceDate)
                    m_dtOverallComplianceDate = tpLastComplianceRunDate_utc;
                // Example: runs on 2024-03-01 and 2024-06-15 leave m_dtLastRunAny at 2024-06-15.
                // This date is later written as the inspection date.
                if (tpRunDate_utc > m_dtLastRunAny)
                    m_dtLastRunAny = tpRunDate_utc;

                // Fail is never reset to Pass inside the loop, so one failing plan marks the whole
                // order Fail.
                if (tpLastComplianceRunStatus == EPassFail.Fail)
                    m_eWOStatus = EWorkorderStatus.Fail;

                // Sentinel dates (MinValue or MaxValue) are shown as "n/a" rather than as a year-1
                // or year-9999 date.
                string sCompDate = (tpLastComplianceRunDate_utc < DateTime.MaxValue && tpLastComplianceRunDate_utc > DateTime.MinValue) ? tpLastComplianceRunDate_utc.ToString("yyyy-MM-dd") : "n/a";
                // The localizer returns the abbreviated text of the pass/fail value for the P/F
                // column.
                string pf = CysaRo.CysaRo.Localizer.EnumString(typeof(EPassFail), tpLastComplianceRunStatus, "ABBR");
                // Example: name "Trip" with category "X" gives "Trip (X)". The same text is used
                // as the row tooltip.
                string sTestPlan = string.Format("{0} ({1})", tpd.Name, tpRegcode);
                string[] tpItemSubStrings = new string[] { sTestPlan, tpRequired.ToString(), sCompDate, pf };
                ListViewItem itemLv = new ListViewItem(tpItemSubStrings);
                // The same array is shown and persisted. Its order (plan, required count, date,
                // P/F) matches the column headers 1, 4, 2, 3.
                m_cTestPlanListItems.Add(tpItemSubStrings);
                itemLv.ToolTipText = sTestPlan;
                lvTestPlans.Items.Add(itemLv);
            }

            int currYear = DateTime.Now.Year;
            // If the first four characters of the due date (or of the start date when the due date
            // is blank) don't parse, TryParse sets currYear to 0. In that case only a MaxValue
            // date marks the order Incomplete.
            int.TryParse((string.IsNullOrWhiteSpace(m_oCustomData.WorkorderDescriptor.WorkorderDueDate)
                ? m_oCustomData.WorkorderDescriptor.WorkorderStartDate
                : m_oCustomData.WorkorderDescriptor.WorkorderDueDate).Substring(0, 4), out currYear);
            // The oldest compliance date must fall in the work order's year or later. Example: due
            // "2024-11-30" gives 2024, so 2023-05-01 makes the order Incomplete. This overrides a
            // Fail status.
            if (m_dtOverallComplianceDate.Year < currYear || m_dtOverallComplianceDate == DateTime.MaxValue)
                m_eWOStatus = EWorkorderStatus.Incomplete;
            // update controls
            txtComplianceDate.Text = m_dtOverallComplianceDate < DateTime.MaxValue && m_dtOverallComplianceDate > DateTime.MinValue ? m_dtOverallComplianceDate.ToString("yyyy-MM-dd") : "(no tests run)";
            // Any status other than Incomplete or Pass is shown as "Fail".
            txtWorkorderStatus.Text = m_eWOStatus == EWorkorderStatus.Incomplete ? "Incomplete" :
                    (m_eWOStatus == EWorkorderStatus.Pass ? "Pass" : "Fail");
        }

        /// <summary>
        /// Rebuilds the discrepancy list. It compares the asset descriptor's values with the relay
        /// nameplate, then checks required nameplate values. It shows the counters m_icDiscrepancy
        /// and m_icMissingMandatory and enables the details button when either counter is above
        /// zero.
        /// </summary>
        private void EvaluateNameplateDiscrepancies()
        {
            // The list is rebuilt on every evaluation, and later additions (like-for-like) append
            // to it.
            m_oCustomData.NameplateDiscrepancies = new List<NameplateDiscrepancy>();
            RelayNameplateAdapter nRelay = m_oDevice.OldNameplates.Relay;
            // The missing-asset warning shows when the asset code is blank.
            lblMissingAsset.Visible = string.IsNullOrWhiteSpace(nRelay.AssetCode);

            // The generic "Relay" nameplate is looked up by field name for the named-field
            // overloads. nRelay exposes the typed properties.
            var belravelRlyNp = m_oDevice.GetNameplate("Relay");
            // Field comparisons need the asset descriptor. The mandatory checks below always run.
            if (m_oCustomData.BelravelAssetDescriptor != null)
            {
                RelayAssetDescriptor belravelAssetDescriptor = m_oCustomData.BelravelAssetDescriptor as RelayAssetDescriptor;
                // These calls take a label, the asset descriptor value and the typed nameplate
                // property, in that order.
                TestDiscrepancy("Asset ID", belravelAssetDescriptor.AssetID, nRelay.AssetCode);
                TestDiscrepancy("Equipment Description", belravelAssetDescriptor.EquipmentDescription, nRelay.Description);
                TestDiscrepancy("Model Number", belravelAssetDescriptor.ModelNumber, nRelay.ModelNumber);
                TestDiscrepancy("Serial Number", belravelAssetDescriptor.SerialNumber, nRelay.SerialNumber);
                TestDiscrepancy("Manufacturer", belravelAssetDescriptor.Manufacturer, nRelay.Manufacturer);
                TestDiscrepancy("Location", belravelAssetDescriptor.Location, nRelay.Location);
                TestDiscrepancy("Station Name", belravelAssetDescriptor.SubstationName, nRelay.StationName);
                TestDiscrepancy("Relay Firmware", belravelAssetDescriptor.RelayFirmware, nRelay.FirmwareVersion);
                // These calls take the nameplate, a field key and the descriptor value, and the
                // comparison reads the field from the nameplate.
                TestDiscrepancy(belravelRlyNp, "AssetType", belravelAssetDescriptor.AssetType);
                TestDiscrepancy(belravelRlyNp, "EquipmentStatus", belravelAssetDescriptor.EquipmentStatus);
                TestDiscrepancy(belravelRlyNp, "InServiceDate", belravelAssetDescriptor.InServiceDate);
                TestDiscrepancy(belravelRlyNp, "ObjectType", belravelAssetDescriptor.ObjectType);
                TestDiscrepancy(belravelRlyNp, "Comments", belravelAssetDescriptor.Comments);
                // SystemVoltage is converted with ToString, so the nameplate text is compared
                // against the formatted descriptor value.
                TestDiscrepancy(belravelRlyNp, "SystemVoltage", belravelAssetDescriptor.SystemVoltage.ToString());
                TestDiscrepancy(belravelRlyNp, "ManufactureDate", belravelAssetDescriptor.ManufacturerDate);
                TestDiscrepancy(belravelRlyNp, "OD43ID", belravelAssetDescriptor.OD43ID);
                TestDiscrepancy(belravelRlyNp, "OD43Revision", belravelAssetDescriptor.OD43RevisionNo);
                //DEVICE SPECIFIC TEST
                TestDiscrepancy(belravelRlyNp, "Position", belravelAssetDescriptor.Position);
                TestDiscrepancy(belravelRlyNp, "RelayPhase", belravelAssetDescriptor.RelayPhase);
                TestDiscrepancy(belravelRlyNp, "RelayCommunication", belravelAssetDescriptor.RelayCommunication);
                TestDiscrepancy(belravelRlyNp, "RelayRackNumber", belravelAssetDescriptor.RelayRackNumber);
                TestDiscrepancy(belravelRlyNp, "AutomationType", belravelAssetDescriptor.AutomationType);
                TestDiscrepancy(belravelRlyNp, "RASID", belravelAssetDescriptor.RASID);
                TestDiscrepancy(belravelRlyNp, "IPAddress", belravelAssetDescriptor.IPAddress);
                }
            // verify that mandatory values exist
            TestMandatory("Manufacturer", nRelay.Manufacturer);
            TestMandatory("Model Number", nRelay.ModelNumber);
            TestMandatory("Serial Number", nRelay.SerialNumber);
            TestMandatory("Substation Name", nRelay.StationName);
            TestMandatory(belravelRlyNp, "EquipmentStatus");
            TestMandatory(belravelRlyNp, "ObjectType");
            TestMandatory(belravelRlyNp, "RelayCommunication");
            TestMandatory(belravelRlyNp, "RelayRackNumber");
            TestMandatory(belravelRlyNp, "SystemVoltage");
            // update controls

            lblDiscrepancyCount.Text = m_icDiscrepancy.ToString();
            lblMandatoryCount.Text = m_icMissingMandatory.ToString();
            // The details button is enabled only when there is at least one discrepancy or missing
            // value.
            btnShowDiscrepancies.Enabled = (m_icDiscrepancy + m_icMissingMandatory > 0);
        }

        /// <summary>
        /// Maps the relay's system voltage to a fixed location code. Matching is exact except at
        /// the low end. Examples: "115kV" becomes 115, giving ...0115. "13.8" is 16 or less, giving
        /// ...0016. "230" or unparseable text gives ...OTHR.
        /// </summary>
        private string DeriveVFloc()
        {
            double kv = 0;
            // Reads the same "Relay" nameplate field that the mandatory check above requires.
            string svStr = m_oDevice.GetNameplate("Relay").GetValue("SystemVoltage");
            // The suffix check is case-insensitive, so "kv", "kV" and "KV" are all stripped.
            if (svStr.ToUpper().EndsWith("KV"))
                svStr = svStr.Substring(0, svStr.Length - 2);
            // Example: "66 kV" becomes "66 KV" in upper case and matches the suffix. The substring
            // is "66 ", Trim gives "66", and the result is ...0066. TryParse uses the current
            // culture's number format.
            if (double.TryParse(svStr.Trim(), out kv))
            {
                // The values are compared exactly as doubles, so "500" and "500.0" match but
                // "499.9" does not.
                if (kv == 500)
                    return "ES-9999-RELY-PD-0500";
                if (kv == 220)
                    return "ES-9999-RELY-PD-0220";
                if (kv == 115)
                    return "ES-9999-RELY-PD-0115";
                if (kv == 66)
                    return "ES-9999-RELY-PD-0066";
                if (kv == 33)
                    return "ES-9999-RELY-PD-0033";
                // This test comes after the exact matches, so zero and negative values also fall
                // into the low band.
                if (kv <= 16)
                    return "ES-9999-RELY-PD-0016";
            }
            // Reached when the text doesn't parse, or when it parses to a value above 16 that
            // matches none of the exact values.
            return "ES-9999-RELY-PD-OTHR";
        }
       
        /// <summary>
        /// Disposes the container that owns the tooltip, the flow layouts and the HintPanelButtons
        /// created with it, then lets the base form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The buttons set DialogResult to OK ("Work Completed"),
        /// Ignore ("Continue Work Later") or Cancel, and OnFormClosing branches on that value. The
        /// combo gets three preset reasons. The list view columns are ordered plan, test count,
        /// compliance date and P/F, matching the row arrays built during evaluation. The three
        /// sample rows added here are cleared by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Item 1",
            "P"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Item 2",
            "F"}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Item 3",
            "P"}, -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TravelerDialogRelay));
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlOtherBtns = new System.Windows.Forms.Panel();
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.btnIgnore = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnCancel2 = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.flowOther = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnShowDiscrepancies = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.pnlScope = new System.Windows.Forms.Panel();
            this.rbNew = new System.Windows.Forms.RadioButton();
            this.rbL4L = new System.Windows.Forms.RadioButton();
            this.cmbOther = new System.Windows.Forms.ComboBox();
            this.rbOther = new System.Windows.Forms.RadioButton();
            this.rbRepair = new System.Windows.Forms.RadioButton();
            this.rbRoutine = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlTasks = new System.Windows.Forms.Panel();
            this.txtWorkorderStatus = new System.Windows.Forms.Label();
            this.txtComplianceDate = new System.Windows.Forms.Label();
            this.lblWorkorderStatus = new System.Windows.Forms.Label();
            this.lblComplianceDate = new System.Windows.Forms.Label();
            this.lvTestPlans = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMissingAsset = new System.Windows.Forms.Label();
            this.lblMandatoryCount = new System.Windows.Forms.Label();
            this.lblDiscrepancyCount = new System.Windows.Forms.Label();
            this.lblMandatory = new System.Windows.Forms.Label();
            this.lblDiscrepancies = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlOtherBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            this.pnlScope.SuspendLayout();
            this.pnlTasks.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Navy;
            this.lblTitle.Location = new System.Drawing.Point(39, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(452, 21);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.Text = "Work Management - Workorder Activity Verification";
            // 
            // pnlOtherBtns
            // 
            this.pnlOtherBtns.Controls.Add(this.btnOK);
            this.pnlOtherBtns.Controls.Add(this.label9);
            this.pnlOtherBtns.Controls.Add(this.btnIgnore);
            this.pnlOtherBtns.Controls.Add(this.btnCancel2);
            this.pnlOtherBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOtherBtns.Location = new System.Drawing.Point(0, 485);
            this.pnlOtherBtns.Name = "pnlOtherBtns";
            this.pnlOtherBtns.Size = new System.Drawing.Size(1004, 69);
            this.pnlOtherBtns.TabIndex = 19;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(111, 20);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(169, 30);
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "Work Completed";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(310, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(267, 21);
            this.label9.TabIndex = 18;
            // 
            // btnIgnore
            // 
            this.btnIgnore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnIgnore.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIgnore.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnIgnore.Location = new System.Drawing.Point(607, 20);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(205, 30);
            this.btnIgnore.TabIndex = 11;
            this.btnIgnore.Text = "Continue Work Later";
            this.btnIgnore.UseVisualStyleBackColor = true;
            // 
            // btnCancel2
            // 
            this.btnCancel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnCancel2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel2.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel2.Location = new System.Drawing.Point(842, 20);
            this.btnCancel2.Name = "btnCancel2";
            this.btnCancel2.Size = new System.Drawing.Size(112, 30);
            this.btnCancel2.TabIndex = 17;
            this.btnCancel2.Text = "Cancel";
            this.btnCancel2.UseVisualStyleBackColor = true;
            // 
            // flowOther
            // 
            this.flowOther.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Far;
            this.flowOther.ContainerControl = this.pnlOtherBtns;
            this.flowOther.HGap = 30;
            this.flowOther.HorzFarMargin = 50;
            this.flowOther.TopMargin = 20;
            // 
            // flowLayout1
            // 
            this.flowLayout1.HGap = 15;
            this.flowLayout1.TopMargin = 20;
            // 
            // btnShowDiscrepancies
            // 
            this.btnShowDiscrepancies.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnShowDiscrepancies.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowDiscrepancies.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnShowDiscrepancies.Location = new System.Drawing.Point(258, 18);
            this.btnShowDiscrepancies.Name = "btnShowDiscrepancies";
            this.btnShowDiscrepancies.Size = new System.Drawing.Size(32, 30);
            this.btnShowDiscrepancies.TabIndex = 17;
            this.btnShowDiscrepancies.Text = "...";
            this.toolTip1.SetToolTip(this.btnShowDiscrepancies, "Inspect nameplate changes");
            this.btnShowDiscrepancies.UseVisualStyleBackColor = true;
            // 
            // pnlScope
            // 
            this.pnlScope.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlScope.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlScope.Controls.Add(this.rbNew);
            this.pnlScope.Controls.Add(this.rbL4L);
            this.pnlScope.Controls.Add(this.cmbOther);
            this.pnlScope.Controls.Add(this.rbOther);
            this.pnlScope.Controls.Add(this.rbRepair);
            this.pnlScope.Controls.Add(this.rbRoutine);
            this.pnlScope.Location = new System.Drawing.Point(26, 43);
            this.pnlScope.Name = "pnlScope";
            this.pnlScope.Size = new System.Drawing.Size(299, 219);
            this.pnlScope.TabIndex = 4;
            // 
            // rbNew
            // 
            this.rbNew.AutoSize = true;
            this.rbNew.Location = new System.Drawing.Point(13, 117);
            this.rbNew.Name = "rbNew";
            this.rbNew.Size = new System.Drawing.Size(147, 25);
            this.rbNew.TabIndex = 8;
            this.rbNew.TabStop = true;
            this.rbNew.Text = "New installation";
            this.rbNew.UseVisualStyleBackColor = true;
            // 
            // rbL4L
            // 
            this.rbL4L.AutoSize = true;
            this.rbL4L.Location = new System.Drawing.Point(13, 86);
            this.rbL4L.Name = "rbL4L";
            this.rbL4L.Size = new System.Drawing.Size(156, 25);
            this.rbL4L.TabIndex = 7;
            this.rbL4L.TabStop = true;
            this.rbL4L.Text = "Like for like swap";
            this.rbL4L.UseVisualStyleBackColor = true;
            // 
            // cmbOther
            // 
            this.cmbOther.FormattingEnabled = true;
            this.cmbOther.Items.AddRange(new object[] {
            "Claims (single functional trip to CB)",
            "Temporary Settings",
            "Other"});
            this.cmbOther.Location = new System.Drawing.Point(34, 177);
            this.cmbOther.Name = "cmbOther";
            this.cmbOther.Size = new System.Drawing.Size(231, 29);
            this.cmbOther.TabIndex = 6;
            // 
            // rbOther
            // 
            this.rbOther.AutoSize = true;
            this.rbOther.Location = new System.Drawing.Point(13, 146);
            this.rbOther.Name = "rbOther";
            this.rbOther.Size = new System.Drawing.Size(70, 25);
            this.rbOther.TabIndex = 5;
            this.rbOther.TabStop = true;
            this.rbOther.Text = "Other";
            this.rbOther.UseVisualStyleBackColor = true;
            // 
            // rbRepair
            // 
            this.rbRepair.AutoSize = true;
            this.rbRepair.Location = new System.Drawing.Point(13, 55);
            this.rbRepair.Name = "rbRepair";
            this.rbRepair.Size = new System.Drawing.Size(76, 25);
            this.rbRepair.TabIndex = 4;
            this.rbRepair.TabStop = true;
            this.rbRepair.Text = "Repair";
            this.rbRepair.UseVisualStyleBackColor = true;
            // 
            // rbRoutine
            // 
            this.rbRoutine.AutoSize = true;
            this.rbRoutine.Location = new System.Drawing.Point(13, 6);
            this.rbRoutine.Name = "rbRoutine";
            this.rbRoutine.Size = new System.Drawing.Size(165, 46);
            this.rbRoutine.TabIndex = 3;
            this.rbRoutine.TabStop = true;
            this.rbRoutine.Text = "Routine inspection\n (ESIN workorder)";
            this.rbRoutine.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 21);
            this.label3.TabIndex = 5;
            this.label3.Text = "Scope of Work";
            // 
            // pnlTasks
            // 
            this.pnlTasks.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlTasks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTasks.Controls.Add(this.txtWorkorderStatus);
            this.pnlTasks.Controls.Add(this.txtComplianceDate);
            this.pnlTasks.Controls.Add(this.lblWorkorderStatus);
            this.pnlTasks.Controls.Add(this.lblComplianceDate);
            this.pnlTasks.Controls.Add(this.lvTestPlans);
            this.pnlTasks.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTasks.Location = new System.Drawing.Point(344, 43);
            this.pnlTasks.Name = "pnlTasks";
            this.pnlTasks.Size = new System.Drawing.Size(557, 371);
            this.pnlTasks.TabIndex = 6;
            // 
            // txtWorkorderStatus
            // 
            this.txtWorkorderStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtWorkorderStatus.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWorkorderStatus.Location = new System.Drawing.Point(302, 335);
            this.txtWorkorderStatus.Name = "txtWorkorderStatus";
            this.txtWorkorderStatus.Size = new System.Drawing.Size(196, 21);
            this.txtWorkorderStatus.TabIndex = 25;
            // 
            // txtComplianceDate
            // 
            this.txtComplianceDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtComplianceDate.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtComplianceDate.Location = new System.Drawing.Point(302, 306);
            this.txtComplianceDate.Name = "txtComplianceDate";
            this.txtComplianceDate.Size = new System.Drawing.Size(196, 21);
            this.txtComplianceDate.TabIndex = 24;
            this.txtComplianceDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWorkorderStatus
            // 
            this.lblWorkorderStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWorkorderStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWorkorderStatus.Location = new System.Drawing.Point(56, 335);
            this.lblWorkorderStatus.Name = "lblWorkorderStatus";
            this.lblWorkorderStatus.Size = new System.Drawing.Size(240, 21);
            this.lblWorkorderStatus.TabIndex = 23;
            this.lblWorkorderStatus.Text = "Workorder Completion Status: ";
            this.lblWorkorderStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblComplianceDate
            // 
            this.lblComplianceDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblComplianceDate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblComplianceDate.Location = new System.Drawing.Point(56, 306);
            this.lblComplianceDate.Name = "lblComplianceDate";
            this.lblComplianceDate.Size = new System.Drawing.Size(240, 21);
            this.lblComplianceDate.TabIndex = 22;
            this.lblComplianceDate.Text = "Overall compliance date: ";
            this.lblComplianceDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lvTestPlans
            // 
            this.lvTestPlans.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader4,
            this.columnHeader2,
            this.columnHeader3});
            listViewItem1.StateImageIndex = 0;
            listViewItem2.StateImageIndex = 0;
            listViewItem3.StateImageIndex = 0;
            this.lvTestPlans.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.lvTestPlans.Location = new System.Drawing.Point(29, 28);
            this.lvTestPlans.Name = "lvTestPlans";
            this.lvTestPlans.Size = new System.Drawing.Size(496, 265);
            this.lvTestPlans.TabIndex = 8;
            this.lvTestPlans.UseCompatibleStateImageBehavior = false;
            this.lvTestPlans.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Test Plan (Regulatory Category)";
            this.columnHeader1.Width = 238;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = " # Tests";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 70;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Compliance Date";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 135;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "P/F";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 45;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(344, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(127, 21);
            this.label4.TabIndex = 7;
            this.label4.Text = "Test Categories";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblMissingAsset);
            this.panel1.Controls.Add(this.lblMandatoryCount);
            this.panel1.Controls.Add(this.lblDiscrepancyCount);
            this.panel1.Controls.Add(this.lblMandatory);
            this.panel1.Controls.Add(this.lblDiscrepancies);
            this.panel1.Controls.Add(this.btnShowDiscrepancies);
            this.panel1.Location = new System.Drawing.Point(26, 318);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(299, 96);
            this.panel1.TabIndex = 18;
            // 
            // lblMissingAsset
            // 
            this.lblMissingAsset.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMissingAsset.ForeColor = System.Drawing.Color.Red;
            this.lblMissingAsset.Location = new System.Drawing.Point(8, 64);
            this.lblMissingAsset.Name = "lblMissingAsset";
            this.lblMissingAsset.Size = new System.Drawing.Size(280, 27);
            this.lblMissingAsset.TabIndex = 22;
            this.lblMissingAsset.Text = "Warning: Asset ID is missing";
            this.lblMissingAsset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMandatoryCount
            // 
            this.lblMandatoryCount.AutoSize = true;
            this.lblMandatoryCount.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMandatoryCount.Location = new System.Drawing.Point(217, 40);
            this.lblMandatoryCount.Name = "lblMandatoryCount";
            this.lblMandatoryCount.Size = new System.Drawing.Size(32, 21);
            this.lblMandatoryCount.TabIndex = 21;
            this.lblMandatoryCount.Text = "99";
            this.lblMandatoryCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDiscrepancyCount
            // 
            this.lblDiscrepancyCount.AutoSize = true;
            this.lblDiscrepancyCount.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscrepancyCount.Location = new System.Drawing.Point(217, 9);
            this.lblDiscrepancyCount.Name = "lblDiscrepancyCount";
            this.lblDiscrepancyCount.Size = new System.Drawing.Size(32, 21);
            this.lblDiscrepancyCount.TabIndex = 20;
            this.lblDiscrepancyCount.Text = "99";
            this.lblDiscrepancyCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMandatory
            // 
            this.lblMandatory.Location = new System.Drawing.Point(6, 37);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(205, 27);
            this.lblMandatory.TabIndex = 19;
            this.lblMandatory.Text = "Mandatory data missing";
            this.lblMandatory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDiscrepancies
            // 
            this.lblDiscrepancies.Location = new System.Drawing.Point(6, 6);
            this.lblDiscrepancies.Name = "lblDiscrepancies";
            this.lblDiscrepancies.Size = new System.Drawing.Size(205, 27);
            this.lblDiscrepancies.TabIndex = 18;
            this.lblDiscrepancies.Text = "Field discrepancies";
            this.lblDiscrepancies.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 290);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 21);
            this.label2.TabIndex = 19;
            this.label2.Text = "Nameplate Data Issues";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.pnlTasks);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.pnlScope);
            this.panel2.ForeColor = System.Drawing.Color.Navy;
            this.panel2.Location = new System.Drawing.Point(39, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(926, 443);
            this.panel2.TabIndex = 32;
            // 
            // TravelerDialogRelay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            this.ClientSize = new System.Drawing.Size(1004, 554);
            this.Controls.Add(this.pnlOtherBtns);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TravelerDialogRelay";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlOtherBtns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flowOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            this.pnlScope.ResumeLayout(false);
            this.pnlScope.PerformLayout();
            this.pnlTasks.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

       
    }
}
