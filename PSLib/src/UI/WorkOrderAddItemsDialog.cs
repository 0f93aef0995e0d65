/*
 * A dialog in which the user picks the relay test plans that belong to one work order. A database
 * tree in the left panel calls HandleFolderSelectionChange, which rebuilds a checkable
 * multi-column tree of relays and their plans fetched through the web services helper. Checking or
 * unchecking a plan node edits the shared selection list, while the list of items the work order
 * had at the start stays unchanged. Pressing OK sends both lists to the helper. An empty selection
 * beeps and keeps the dialog open. The first fill is put off until the form is first activated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Util;
using Obsaro.Infrastructure;
using Obsaro.IO;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.Reporting;
using CysaRo;
using Obsaro.UI.Shared;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;

namespace Obsaro.PSLib.UI
{
    public class WorkOrderAddItemsDialog : Form, IPWebTreeListener
    {
        private HintPanelButton btnOK;
        private HintPanelButton btnCancel;
        private Panel panel1;
        private IContainer components;
        /// <summary>
        /// Groups a node's tag, id, label, pass/fail status and timestamp. The constructor assigns
        /// each field exactly as given.
        /// </summary>
        private class NodeInfo
        {
            public Guid Guid;
            public string Label;
            public EPassFail Status;
            public DateTime Timestamp;
            public object Tag;

            public NodeInfo(object oTag, Guid oUid, string sLabel, EPassFail eStatus, DateTime oTimestamp)
            {
                Tag = oTag;
                Guid = oUid;
                Label = sLabel;
                Status = eStatus;
                Timestamp = oTimestamp;
            }
        }

        /// <summary>
        /// Filled only by the constructor and never edited afterwards. It is passed next to the
        /// current selection to UpdateWorkOrderTestPlans.
        /// </summary>
        private List<WoTestPlanSelection> m_cOldWoTestPlans = new List<WoTestPlanSelection>();
        /// <summary>
        /// A separate list from m_cOldWoTestPlans, though both start out holding the same objects.
        /// node_CheckStateChanged adds and removes entries here only.
        /// </summary>
        private List<WoTestPlanSelection> m_cSelectedWoTestPlans = new List<WoTestPlanSelection>();

        private Label lblTitle;
        private Panel pnlTree;
        /// <summary>
        /// Built by InitializePWebTree. Its Visible flag decides whether
        /// HandleFolderSelectionChange reloads anything.
        /// </summary>
        private DbTreeControl m_oTree;
        private Guid m_oWorkOrderid;
        private String m_sWorkOrderNumber;
        private MultiColumnTreeView multiColumnTreeView1;
        /// <summary>
        /// Holds node_CheckStateChanged so that AddTreeNode can attach the same handler to every
        /// node it creates.
        /// </summary>
        private EventHandler m_evtNodeCheckedChanged;
        /// <summary>
        /// True only while UpdateRelaysAndPlansList adds nodes and restores their checks.
        /// </summary>
        private bool m_bUpdating;
        private CheckBox chkIncludeSubdatabases;
        private ProtectionWebServicesHelper m_oWebServicesHelper;
        /// <summary>
        /// Set after construction and cleared by the first OnActivated, so the plan list is loaded
        /// once on activation.
        /// </summary>
        private Boolean m_firstTime;

        /// <summary>
        /// Earlier work-order items start out in both the original list and the selection list, so
        /// they show as checked and only changes need sending. A null cItems leaves both lists
        /// empty.
        /// </summary>
        public WorkOrderAddItemsDialog(ProtectionWebServicesHelper oWebServicesHelper, WorkOrderInfo oInfo, IEnumerable<WorkOrderItemInfo> cItems)
        {
            m_oWebServicesHelper = oWebServicesHelper;
            m_oWorkOrderid = oInfo.WorkOrderId;
            m_sWorkOrderNumber = oInfo.WorkOrderNumber;

            if (cItems != null)
            {
                foreach (WorkOrderItemInfo oItem in cItems)
                {
                    WoTestPlanSelection oSelected = CreateWoItemSelection(oItem.DeviceId, oItem.PsxTestPlanId);
                    m_cOldWoTestPlans.Add(oSelected);
                    m_cSelectedWoTestPlans.Add(oSelected);
                }
            }

            // Must come before InitializeLiterals and InitializePWebTree, because it creates the
            // buttons, labels, columns and pnlTree those methods write to.
            InitializeComponent();
            InitializeLiterals();
            Cursor = Cursors.WaitCursor;
            // Passes this form as the tree's listener, so tree actions come back through
            // HandleFolderSelectionChange.
            InitializePWebTree();
            // The plan list is not filled here. OnActivated fills it on first activation, once the
            // form is showing.
            m_oTree.Rebuild();
            m_firstTime = true;
            Cursor = Cursors.Default;

            // AddTreeNode subscribes every new node through this delegate, so it must be set
            // before the plan list is first filled.
            m_evtNodeCheckedChanged = node_CheckStateChanged;
            btnOK.Click += btnOK_Click;
            chkIncludeSubdatabases.CheckedChanged += chkIncludeSubdatabases_CheckedChanged;

            // Clears the sample relays and plans the designer put in the tree.
            multiColumnTreeView1.Nodes.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The plan tree has four columns: the node text, the last run time, the pass/fail text,
        /// and a narrow last column for the status icon. OK and Cancel carry DialogResult values,
        /// so a click closes the form unless OnClosing cancels it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new TreeNodeAdvStyleInfo();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItemStyleInfo treeNodeAdvSubItemStyleInfo1 = new TreeNodeAdvSubItemStyleInfo();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdvStyleInfo treeColumnAdvStyleInfo1 = new TreeColumnAdvStyleInfo();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv1 = new TreeColumnAdv();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv2 = new TreeColumnAdv();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv3 = new TreeColumnAdv();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv4 = new TreeColumnAdv();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem1 = new TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv1 = new TreeNodeAdv(new TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem1});
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem2 = new TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv2 = new TreeNodeAdv(new TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem2});
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem3 = new TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv3 = new TreeNodeAdv(new TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem3});
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem4 = new TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv4 = new TreeNodeAdv(new TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem4});
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem5 = new TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv5 = new TreeNodeAdv(new TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem5});
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem6 = new TreeNodeAdvSubItem();
            Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv6 = new TreeNodeAdv(new TreeNodeAdvSubItem[] {
            treeNodeAdvSubItem6});
            this.btnOK = new HintPanelButton(this.components);
            this.btnCancel = new HintPanelButton(this.components);
            this.panel1 = new Panel();
            this.pnlTree = new Panel();
            this.multiColumnTreeView1 = new MultiColumnTreeView();
            this.lblTitle = new Label();
            this.chkIncludeSubdatabases = new CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.multiColumnTreeView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.BackColor = Color.FromArgb(212, 228, 250);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = Color.DarkBlue;
            this.btnOK.Location = new Point(635, 434);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(117, 35);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.BackColor = Color.FromArgb(212, 228, 250);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.DarkBlue;
            this.btnCancel.Location = new Point(766, 434);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(117, 35);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(255, 240, 225);
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pnlTree);
            this.panel1.Controls.Add(this.multiColumnTreeView1);
            this.panel1.Font = new Font("Tahoma", 11.25F);
            this.panel1.ForeColor = Color.DarkRed;
            this.panel1.Location = new System.Drawing.Point(39, 58);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(847, 356);
            this.panel1.TabIndex = 1;
            // 
            // pnlTree
            // 
            this.pnlTree.Location = new Point(0, 0);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new Size(230, 351);
            this.pnlTree.TabIndex = 16;
            // 
            // multiColumnTreeView1
            // 
            this.multiColumnTreeView1.AutoAdjustMultiLineHeight = true;
            this.multiColumnTreeView1.BackColor = Color.FromArgb(255, 240, 225);
            treeNodeAdvStyleInfo1.InteractiveCheckBox = true;
            treeNodeAdvStyleInfo1.ShowCheckBox = true;
            this.multiColumnTreeView1.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair[] {
            new StyleNamePair("Standard", treeNodeAdvStyleInfo1),
            new StyleNamePair("Standard - SubItem", treeNodeAdvSubItemStyleInfo1),
            new StyleNamePair("Standard - Column", treeColumnAdvStyleInfo1)});
            treeColumnAdv1.Highlighted = false;
            treeColumnAdv1.Width = 275;
            treeColumnAdv2.Highlighted = false;
            treeColumnAdv2.Text = "$Last Run";
            treeColumnAdv2.Width = 175;
            treeColumnAdv3.Highlighted = false;
            treeColumnAdv3.Text = "p/f";
            treeColumnAdv3.Width = 75;
            treeColumnAdv4.Highlighted = false;
            treeColumnAdv4.Width = 50;
            this.multiColumnTreeView1.Columns.AddRange(new TreeColumnAdv[] {
            treeColumnAdv1,
            treeColumnAdv2,
            treeColumnAdv3,
            treeColumnAdv4});
            this.multiColumnTreeView1.ColumnsHeaderBackground = new BrushInfo(Color.AliceBlue);
            this.multiColumnTreeView1.HelpTextControl.BorderStyle = BorderStyle.FixedSingle;
            this.multiColumnTreeView1.HelpTextControl.Location = new System.Drawing.Point(0, 0);
            this.multiColumnTreeView1.HelpTextControl.Name = "m_helpText";
            this.multiColumnTreeView1.HelpTextControl.Size = new Size(63, 19);
            this.multiColumnTreeView1.HelpTextControl.TabIndex = 0;
            this.multiColumnTreeView1.HelpTextControl.Text = "help text";
            this.multiColumnTreeView1.InteractiveCheckBoxes = true;
            this.multiColumnTreeView1.Location = new Point(236, 0);
            this.multiColumnTreeView1.Name = "multiColumnTreeView1";
            treeNodeAdvSubItem1.Text = "Node0";
            treeNodeAdv1.Expanded = true;
            treeNodeAdv1.InteractiveCheckBox = true;
            treeNodeAdvSubItem2.Text = "Node1";
            treeNodeAdv2.Expanded = true;
            treeNodeAdv2.ShowCheckBox = true;
            treeNodeAdv2.Text = "Test Plan 1";
            treeNodeAdvSubItem3.Text = "Node2";
            treeNodeAdv3.ShowCheckBox = true;
            treeNodeAdv3.Text = "TestPlan 2";
            treeNodeAdv1.Nodes.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv[] {
            treeNodeAdv2,
            treeNodeAdv3});
            treeNodeAdv1.ShowCheckBox = true;
            treeNodeAdv1.ShowOptionButton = false;
            treeNodeAdv1.Text = "Relay 1";
            treeNodeAdvSubItem4.Text = "Node0";
            treeNodeAdv4.Expanded = true;
            treeNodeAdvSubItem5.Text = "Node2";
            treeNodeAdv5.Text = "TestPlan 1";
            treeNodeAdvSubItem6.Text = "Node3";
            treeNodeAdv6.Text = "TestPlan 2";
            treeNodeAdv4.Nodes.AddRange(new TreeNodeAdv[] {
            treeNodeAdv5,
            treeNodeAdv6});
            treeNodeAdv4.Text = "Relay 2";
            this.multiColumnTreeView1.Nodes.AddRange(new TreeNodeAdv[] {
            treeNodeAdv1,
            treeNodeAdv4});
            this.multiColumnTreeView1.ShowCheckBoxes = true;
            this.multiColumnTreeView1.Size = new Size(600, 354);
            this.multiColumnTreeView1.TabIndex = 15;
            this.multiColumnTreeView1.Text = "multiColumnTreeView1";
            this.multiColumnTreeView1.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.multiColumnTreeView1.ToolTipControl.BorderStyle = BorderStyle.FixedSingle;
            this.multiColumnTreeView1.ToolTipControl.Location = new Point(0, 0);
            this.multiColumnTreeView1.ToolTipControl.Name = "m_toolTip";
            this.multiColumnTreeView1.ToolTipControl.Size = new Size(53, 19);
            this.multiColumnTreeView1.ToolTipControl.TabIndex = 1;
            this.multiColumnTreeView1.ToolTipControl.Text = "toolTip";
            this.multiColumnTreeView1.TransparentControls = true;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 10.69307F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = Color.DarkRed;
            this.lblTitle.Location = new Point(34, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(358, 19);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "$Select Test Plans to include in WorkOrder";
            // 
            // chkIncludeSubdatabases
            // 
            this.chkIncludeSubdatabases.Font = new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.chkIncludeSubdatabases.ForeColor = Color.DarkRed;
            this.chkIncludeSubdatabases.Location = new System.Drawing.Point(620, 11);
            this.chkIncludeSubdatabases.Name = "chkIncludeSubdatabases";
            this.chkIncludeSubdatabases.Padding = new Padding(5, 0, 0, 0);
            this.chkIncludeSubdatabases.Size = new Size(266, 37);
            this.chkIncludeSubdatabases.TabIndex = 18;
            this.chkIncludeSubdatabases.Text = "$Include subdatabases";
            this.chkIncludeSubdatabases.UseVisualStyleBackColor = true;
            // 
            // WorkOrderAddItemsDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(925, 485);
            this.Controls.Add(this.chkIncludeSubdatabases);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Tahoma", 8.930233F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkOrderAddItemsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "<title>";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.multiColumnTreeView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Activated fires each time the form gains focus. The m_firstTime check makes only the
        /// first one load the list, passing no database info and a normal-selection action.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (m_firstTime)
            {
                HandleFolderSelectionChange(null, EDbTreeControlAction.NormalSelection);
                m_firstTime = false;
            }
        }

        /// <summary>
        /// Runs after btnOK_Click, because the OK button's DialogResult closes the form only once
        /// its Click handlers have run.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // An empty selection cancels an OK close, so the dialog stays open. The beep in
            // btnOK_Click runs first.
            if (DialogResult == DialogResult.OK && m_cSelectedWoTestPlans.Count < 1)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// When at least one plan is selected, the update is sent before the form closes. With
        /// nothing selected it only beeps, and OnClosing then keeps the form open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (m_cSelectedWoTestPlans.Count > 0)
            {
                // Sends the original and current selections together, before the dialog closes.
                m_oWebServicesHelper.UpdateWorkOrderTestPlans(m_oWorkOrderid, m_cOldWoTestPlans, m_cSelectedWoTestPlans);
                return;
            }
            System.Media.SystemSounds.Beep.Play();
        }

        /// <summary>
        /// Checking a relay node does nothing here. Relay nodes carry a
        /// ProtectionWebDeviceDescriptor tag and return early.
        /// </summary>
        private void node_CheckStateChanged(Object oSender, EventArgs e)
        {
            TreeNodeAdv oNode = (TreeNodeAdv)oSender;
            // m_bUpdating is set while the list is rebuilt. Without it, restoring a node's Checked
            // state would fire this handler and add a plan that is already selected a second time.
            // Relay nodes carry descriptor tags and are never added.
            if (m_bUpdating || oNode.Tag is IFileDescriptor || oNode.Tag is DeviceInfo)
            {
                return;
            }

            // Any other tag must be a WoTestPlanSelection, which is what UpdateRelaysAndPlansList
            // puts on plan nodes.
            WoTestPlanSelection oWoTestPlan = (WoTestPlanSelection)oNode.Tag;

            if (oNode.Checked)
            {
                // No duplicate check is made here. A repeat add is prevented only by the
                // m_bUpdating guard during rebuilds.
                m_cSelectedWoTestPlans.Add(oWoTestPlan);
            }
            else
            {
                // List.Remove takes out only the first match, using Equals.
                m_cSelectedWoTestPlans.Remove(oWoTestPlan);
            }
        }

        /// <summary>
        /// Listener callback from the database tree. Only add, delete and normal selection reload
        /// the plan list. Other actions leave it unchanged.
        /// </summary>
        public void HandleFolderSelectionChange(object oDbInfo, EDbTreeControlAction eAction)
        {
            if (m_oTree.Visible)
            {
                if (eAction == EDbTreeControlAction.MenuAdd || eAction == EDbTreeControlAction.NormalSelection ||
                    eAction == EDbTreeControlAction.MenuDelete)
                {
                    Cursor = Cursors.WaitCursor;
                    UpdateRelaysAndPlansList();
                    DoLayout();
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Reloads with or without subdatabases. The selection list is kept, so plans that still
        /// appear come back checked.
        /// </summary>
        private void chkIncludeSubdatabases_CheckedChanged(object sender, EventArgs e)
        {
            UpdateRelaysAndPlansList();
        }

        /// <summary>
        /// Clears the tree, logs in if the session has ended, then adds one node per relay and one
        /// child per test plan. Each plan node's checkbox is restored from m_cSelectedWoTestPlans
        /// while node events are ignored.
        /// </summary>
        private void UpdateRelaysAndPlansList()
        {
            // Shows the database tree and the subdatabase checkbox each time the list is rebuilt.
            m_oTree.Visible = chkIncludeSubdatabases.Visible = true;

            // The list is cleared before the login check, so a failed login leaves an empty list
            // and m_bUpdating stays false.
            multiColumnTreeView1.Nodes.Clear();

            if (!m_oWebServicesHelper.IsSessionAlive)
            {
                if (!m_oWebServicesHelper.Login())
                    return;
            }

            m_bUpdating = true;

            // The second argument follows the subdatabase checkbox. A null result leaves the tree
            // empty.
            List<IFileDescriptor> cDownloads = m_oWebServicesHelper.GetDownloadFiles(true, chkIncludeSubdatabases.Checked);
            if (cDownloads != null)
            {
                // Each element is cast to ProtectionWebDeviceDescriptor. An element of another
                // type throws InvalidCastException.
                foreach (ProtectionWebDeviceDescriptor oIfileDescriptor in cDownloads)
                {
                    // The relay label is built from the device name and its plan count.
                    TreeNodeAdv oRelayNode = AddTreeNode(multiColumnTreeView1.Nodes,
                                                         SR.Report_TreeNodeRelay(oIfileDescriptor.Name,
                                                                                 oIfileDescriptor.DeviceInfo.PlanCount),
                                                         oIfileDescriptor);
                    oRelayNode.InteractiveCheckBox = true;

                    foreach (ProtectionWeb.Navigation.TestPlanInfo oInfo in oIfileDescriptor.DeviceInfo.TestPlans)
                    {
                        var oSelected = CreateWoItemSelection(oIfileDescriptor.DeviceInfo.DeviceId, oInfo.PsxTestPlanId);

                        TreeNodeAdv oPlanNode = AddTreeNode(oRelayNode.Nodes, oInfo.Name, oSelected);

                        AddTestPlanDetails(oPlanNode, oInfo.ComplianceRun_utc, oInfo.PassFail, true);
                        // A new selection object is built for each plan. List.Contains uses
                        // Equals, so the check survives a rebuild only if WoTestPlanSelection
                        // equality compares its ids. This keeps earlier choices across database
                        // changes and the subdatabase toggle.
                        oPlanNode.Checked = m_cSelectedWoTestPlans.Contains(oSelected);
                        oPlanNode.InteractiveCheckBox = true;
                    }

                    // Sizes are recalculated after all child plans are added, before the relay is
                    // expanded.
                    oRelayNode.RecalculateAllDimensions();
                    oRelayNode.Expand();
                }
            }

            m_bUpdating = false;
        }

        /// <summary>
        /// Pairs a device id with a test plan id. The constructor and the tree rebuild both use it,
        /// so their selections are built the same way.
        /// </summary>
        WoTestPlanSelection CreateWoItemSelection(Guid oRelayId, Guid oPsxTestPlanId)
        {
            return new WoTestPlanSelection(oRelayId, oPsxTestPlanId);
        }

        /// <summary>
        /// The node is added to the collection before its handler and tag are set, so a change
        /// during Add does not reach node_CheckStateChanged.
        /// </summary>
        private TreeNodeAdv AddTreeNode(TreeNodeAdvCollection oNodes, string sText, object oTag)
        {
            TreeNodeAdv oNode = new TreeNodeAdv(sText);

            oNodes.Add(oNode);

            oNode.CheckStateChanged += m_evtNodeCheckedChanged;
            oNode.Tag = oTag;

            return oNode;
        }

        /// <summary>
        /// Adds the last run time, the localized pass/fail text and an empty cell, in column order.
        /// A null timestamp gives an empty cell, and DateTime.MinValue gives "*" through
        /// FormatTimestamp.
        /// </summary>
        private void AddTestPlanDetails(TreeNodeAdv oNode, DateTime? dtTimestamp, EPassFail eStatus, bool bIncludePFIcon)
        {
            AddNewSubItem(oNode, dtTimestamp.HasValue ? FormatTimestamp(dtTimestamp.Value) : string.Empty);
            AddNewSubItem(oNode, CysaRo.CysaRo.Localizer.EnumString(typeof(EPassFail), eStatus));
            AddNewSubItem(oNode, string.Empty);

            if (bIncludePFIcon)
            {
                // The image index is the EPassFail value itself, so the tree's image list must
                // follow the enum order.
                oNode.SubItems[3].RightImageIndices = new int[] { (int)eStatus };
            }
        }

        /// <summary>
        /// Every subitem is centered in its column.
        /// </summary>
        private void AddNewSubItem(TreeNodeAdv oParentNode, string s)
        {
            TreeNodeAdvSubItem oSubItem = new TreeNodeAdvSubItem(s);
            oSubItem.Alignment = StringAlignment.Center;
            oParentNode.SubItems.Add(oSubItem);
        }

        /// <summary>
        /// Returns "*" for DateTime.MinValue. Otherwise it returns the year, abbreviated month, day
        /// and the hour and minute.
        /// </summary>
        private string FormatTimestamp(DateTime oTimestamp)
        {
            // Timestamps at DateTime.MinValue show as "*".
            if (oTimestamp <= DateTime.MinValue)
            {
                return "*";
            }

            // The month abbreviation comes from the current culture. There are two spaces before
            // the 24-hour time.
            string sFormat = "yyyy-MMM-dd  HH:mm";
            return oTimestamp.ToString(sFormat);
        }

        /// <summary>
        /// The window caption and the title label both show the work order number.
        /// </summary>
        private void InitializeLiterals()
        {
            // Replaces the "$" placeholder texts set by the designer with localized strings.
            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
            chkIncludeSubdatabases.Text = SR.AddWOItems_Include;
            Text = SR.AddWOItems_Title(m_sWorkOrderNumber);
            lblTitle.Text = SR.AddWOItems_Title(m_sWorkOrderNumber);
            multiColumnTreeView1.Columns[1].Text = SR.AddWOItems_LastRun;
        }

        /// <summary>
        /// Builds the database tree in download mode with an Admin privilege mask, then docks it to
        /// fill pnlTree.
        /// </summary>
        private void InitializePWebTree()
        {
            m_oTree = new DbTreeControl(m_oWebServicesHelper, ESyncDbSelection.Download, this, ERequiredPrivilegeMask.Admin);
            m_oTree.ComboVisible = false;
            m_oTree.Dock = DockStyle.Fill;
            pnlTree.Controls.Add(m_oTree);
        }

        /// <summary>
        /// The body is empty, so the call after each reload changes nothing.
        /// </summary>
        private void DoLayout()
        {
        }

    }
}
