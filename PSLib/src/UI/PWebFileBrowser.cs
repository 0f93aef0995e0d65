/*
 * Shows device records from a remote protection web service: a database tree on the left, a
 * filtered device list on the right, connection controls on top, and filter and query controls at
 * the bottom. Selecting a tree node calls back into HandleFolderSelectionChange, which fetches
 * descriptors into cDescriptors, and RefreshGrid copies the ones passing the column filter into
 * the list view. The Query button fetches by query instead, and bPerformingQuery keeps the tree
 * selection it causes from replacing those results. Context-menu actions work on the selected
 * descriptors and then call the Refresh link handler, which rebuilds the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.PSLib.ProtectionWeb.Device;
using Obsaro.PSLib.IO;
using Obsaro.UI.Shared;
using CysaRo.LocalizedStrings;
using Obsaro.Util;
using Obsaro.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.IO;
using SRPSLib = Obsaro.PSLib.LocalizedStrings.SR;
using System.ComponentModel;

namespace Obsaro.PSLib.UI
{
	[ToolboxItem(false)]
	public class PWebFileBrowser : FileLeafPanelBase, IPWebTreeListener, 
                                    IWebFileBrowser
	{
        /// <summary>
        /// The integer values are used as indexes into the context menu items and HintControls, and
        /// BuildGridContextMenu adds the items in this member order, so reordering members moves
        /// which control each index reaches.
        /// </summary>
        private enum EPWebDeviceAction
		{
			Delete,
			EditColumns,
			MoveTo,
			Versions,
			ListView2Clipboard,
		}

        private readonly ProtectionWebServicesHelper m_oHelper;

        private DbTreeControl m_oTreeControl;
		private PopupMenu m_oRelayListMenu;
        /// <summary>
        /// Created on first use and then reused, so the dialog keeps its queries, database and
        /// subdatabase choice between runs.
        /// </summary>
        private QueryRelaysDialog queryDialog;
        /// <summary>
        /// True only while btnQuery_Click runs its query, so the tree selection raised by
        /// SelectRoot does not rebuild the list and overwrite the query results.
        /// </summary>
        private bool bPerformingQuery = false;
        /// <summary>
        /// Last fetched descriptors, unfiltered; RefreshGrid filters from this list, so a filter
        /// change needs no server call. It is null until the first fetch.
        /// </summary>
        private List<IFileDescriptor> cDescriptors;

		#region components
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button btnLogin;
		private System.Windows.Forms.GroupBox grpTop;
        private System.Windows.Forms.GroupBox grpBot;
        private System.Windows.Forms.ToolTip toolTip1;
		private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout;
        private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayoutSplitterRight;
		private System.Windows.Forms.LinkLabel lnkRefresh;
		private System.Windows.Forms.LinkLabel lnkLogoff;
        private ColumnFilter ctlFilter;
        private CheckBox chkIncludeSubdatabases;
        private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerAdv1;
        private CheckBox chkClearQuery;
        private Button btnQuery;
        #endregion

        #region accessors

        protected override bool SupportsMerge { get { return false; } }
        #endregion

        /// <summary>
        /// The helper must be stored before InitializePWebTree, because the tree control is built
        /// with m_oHelper, and the list view must exist before its context menu and key handler are
        /// attached.
        /// </summary>
        public PWebFileBrowser(ProtectionWebServicesHelper oHelper,
            IFileHandler oHandler, FileListColumnInfo[] aoColumnInfo)
		{
			InitializeComponent();
            m_oFileHandler = oHandler;
            m_oHelper = oHelper;

            InitializePWebTree();
            InitializeListView(aoColumnInfo);
            InitializeColumnFilter(aoColumnInfo);
            InitializeLiterals();

            lnkLogoff.Click += new EventHandler(lnkLogoff_Click);
            btnLogin.Click += new EventHandler(btnLogin_Click);
            btnQuery.Click += new EventHandler(btnQuery_Click);
            lnkRefresh.Click += new EventHandler(lnkRefresh_Click);
            chkIncludeSubdatabases.CheckedChanged += new EventHandler(chkIncludeSubdatabases_CheckedChanged);
            // Clears this panel whenever a ServerDisconnected notification is raised through
            // PWebLeafPanelBase.
            PWebLeafPanelBase.ServerDisconnected += new EventHandler(PWebLeafPanelBase_ServerDisconnected);
        }

        #region IPWebTreeListener

        /// <summary>
        /// MenuAdd only empties the grid. NormalSelection and MenuDelete refetch the list when a
        /// database object is given and no query is running. Any other action is ignored.
        /// </summary>
        public void HandleFolderSelectionChange(object oDbInfo,
            EDbTreeControlAction eAction)
        {
            if (eAction == EDbTreeControlAction.MenuAdd)
            {
                ClearGrid();
                return;
            }

            if (eAction == EDbTreeControlAction.NormalSelection || 
                eAction == EDbTreeControlAction.MenuDelete)
            {
                if (oDbInfo != null && !bPerformingQuery)
                {
                    RebuildRelayList();
                    base.ListView.List.Focus();
                }
            }
        }
        #endregion

        /// <summary>
        /// Connected shows image 0 and the user name; disconnected shows image 1. The logoff link
        /// text switches with the state, so that link also works as Connect. The shared status on
        /// PWebLeafPanelBase is updated as well.
        /// </summary>
        private void UpdateConnectionStatusCues()
		{
            Boolean bConnected = m_oHelper.IsConnected;
            this.btnLogin.ImageIndex = bConnected ? 0 : 1;
            this.lblStatus.Text = bConnected
                ? SR.EvroviaWeb_ConnectedAs(m_oHelper.ConnectedUserName)
                : SRPSLib.ProtectionWeb_NotConnected;
            this.lnkLogoff.Text = bConnected ? SR.EvroviaWeb_Logoff : SR.EvroviaWeb_Connect;

            PWebLeafPanelBase.UpdateConnectionStatusCues();
		}

        /// <summary>
        /// Refresh paints the label at once, because the login that follows runs on the UI thread
        /// and would otherwise block painting until it returns.
        /// </summary>
        public void ShowConnectingCue()
        {
            lblStatus.Text = SR.EvroviaWeb_Connecting;
            lblStatus.Refresh();
            lblStatus.Visible = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblStatus.BringToFront();
            // The image list is set at load, and the ImageIndex values chosen in
            // UpdateConnectionStatusCues refer to this list.
            btnLogin.ImageList = GeneralImagesHelper.WebServiceConnectedList;
        }

        /// <summary>
        /// When disconnected, the tree and grid are emptied. Otherwise the tree is rebuilt with the
        /// database cache kept (false), which is cheaper than the cache-clearing rebuild done on
        /// login or refresh.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated ();
            UpdateConnectionStatusCues();

            if (!m_oHelper.IsConnected)
            {
                m_oTreeControl.Clear();
                ClearGrid();
                return;
            }

            RebuildTree(false);
        }

        #region event handler
        
        /// <summary>
        /// On a successful login the tree is rebuilt with the database cache cleared. The status
        /// cues are updated in both outcomes, so a failed login shows the disconnected text again.
        /// </summary>
        private void btnLogin_Click(object sender, System.EventArgs e)
        {
            ShowConnectingCue();
            if (m_oHelper.Login())
            {
                RebuildTree(true);
            }

            UpdateConnectionStatusCues();
		}

		/// <summary>
		/// Acts as Log off while connected and as Connect otherwise, matching the link text set in
		/// UpdateConnectionStatusCues.
		/// </summary>
		private void lnkLogoff_Click(object sender, System.EventArgs e)
		{
            if (m_oHelper.IsConnected)
            {
                m_oHelper.Disconnect();
                Clear();
            }
            else
            {
                btnLogin_Click(null, null);
            }
		}

        void PWebLeafPanelBase_ServerDisconnected(object sender, EventArgs e)
        {
            Clear();
        }

        private void Clear()
        {
            m_oTreeControl.Clear();
            UpdateConnectionStatusCues();
			m_oListView.List.Items.Clear();
			this.Refresh();
        }

        /// <summary>
        /// Tries to log in again only when the session is not alive. If that login fails, the panel
        /// is cleared; otherwise the tree is rebuilt with the database cache cleared.
        /// </summary>
        private void lnkRefresh_Click(object sender, System.EventArgs e)
        {
            if (!m_oHelper.IsSessionAlive && !m_oHelper.Login())
            {
                Clear();
            }
            else
            {
                RebuildTree(true);
            }

            UpdateConnectionStatusCues();
        }

        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            // A login is attempted when disconnected, and the dialog opens whether or not that
            // attempt succeeded.
            if (!m_oHelper.IsConnected)
            {
                this.btnLogin_Click(null, null);
            }

            if (queryDialog == null)
            {
                queryDialog = new QueryRelaysDialog(m_oHelper, 
                    typeof(DeviceInfoAdapter),
                    ProtectionWebDeviceDescriptor.MakeQueryColumnSet(),
                    ProtectionWebDeviceDescriptor.MakePicklistsSet());
            }

            var eDlgRet = queryDialog.ShowDialog(this.TopLevelControl);

            // Cancel leaves the current grid and tree selection untouched.
            if (eDlgRet == DialogResult.Cancel)
                return;

            bPerformingQuery = true;
            // Selecting the root raises the tree's selection callback, which the flag set just
            // above turns into a no-op.
            m_oTreeControl.SelectRoot();

            var queries = queryDialog.Queries;
            var selDB = queryDialog.SelectedDatabase;
            bool inclSub = queryDialog.IncludeSubdatabases;

            RebuildRelayList(queries, selDB, inclSub);

            bPerformingQuery = false;
        }
        #endregion

        #region Context
        /// <summary>
        /// Each menu item's Tag holds its EPWebDeviceAction. The handler stops when the session is
        /// dead and a fresh login fails. Delete, EditColumns and MoveTo end with a full refresh;
        /// Versions and ListView2Clipboard change nothing on the server and skip it.
        /// </summary>
        void gridMenu_ItemClicked(object oSender, EventArgs e)
		{
            if (!m_oHelper.IsSessionAlive)
            {
                if (!m_oHelper.Login())
                    return;
            }

            var bRefresh = true;

            var item = (BarItem)oSender;
			var eAction = (EPWebDeviceAction) item.Tag;

            this.TopLevelControl.Cursor = Cursors.WaitCursor;

            var aoDescriptors = this.ListView.ValidSelectedFileDescriptors;
			switch (eAction)
			{
                case EPWebDeviceAction.Delete:
                {
					// Once the user confirms "all" in the prompt, the out value turns true and
					// later items are deleted without asking. Declining an item only skips that
					// item.
					var bDeleteAll = false;
                    // Each selected descriptor is cast to ProtectionWebDeviceDescriptor, so a
                    // descriptor of another type throws InvalidCastException.
                    foreach (ProtectionWebDeviceDescriptor dd_tmp in aoDescriptors)
					{
						if (!bDeleteAll  && !PSMainForm.DeleteConfirmed(this.TopLevelControl, dd_tmp.Name, (aoDescriptors.Length > 1), out bDeleteAll))
							continue;

                        ProtectionWebDeviceDescriptor dd = dd_tmp;
                        // The wait cursor is set again for each item because the end of the
                        // previous iteration restores the default cursor.
                        this.TopLevelControl.Cursor = Cursors.WaitCursor;
                        var bReturn = m_oHelper.DeleteDevice(dd);
                        if (!bReturn)
                        {
                            MessageBox.Show(this.TopLevelControl, SRPSLib.PWebBrowse_DelRelayFail,
                                            CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                        }
                        this.TopLevelControl.Cursor = Cursors.Default;
                    }

                    break;
                }
                case EPWebDeviceAction.EditColumns:
                {
                    using (var dlg = new PWebBulkEditCatalogDialog(m_oHelper, aoDescriptors))
                    {
                        dlg.ShowDialog(this.TopLevelControl);
                    }
                    break;
                }
                case EPWebDeviceAction.MoveTo:
                {
                    using (var dlg = new QueryPWebUploadFolderDialog(aoDescriptors.Length))
                    {
                        if (dlg.ShowDialog(this.TopLevelControl) == DialogResult.OK)
                        {
                            this.TopLevelControl.Cursor = Cursors.WaitCursor;
                            var dbID = dlg.DatabaseID;

                            // Converts the IFileDescriptor array into the device descriptor array
                            // that MoveDevicesToDatabase takes.
                            var ds = aoDescriptors.ToList().ConvertAll(o => (ProtectionWebDeviceDescriptor)o).ToArray();

                            // MoveDevicesToDatabase returns one bool per device, and the false
                            // ones are counted. For example, results {true, false, false} give 2
                            // and the plural message; a single false gives PWebTree_FailOne.
                            var iFailedCount = m_oHelper.MoveDevicesToDatabase(ds, dbID).Count(b => !b);
                            if (iFailedCount > 0)
                            {
                                var sFailed = iFailedCount > 1
                                                  ? SRPSLib.PWebTree_Fail(iFailedCount)
                                                  : SRPSLib.PWebTree_FailOne;
                                MessageBox.Show(this.TopLevelControl, sFailed, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                            }

                            this.TopLevelControl.Cursor = Cursors.Default;
                        }

                    }


                    break;

                }

                case EPWebDeviceAction.Versions:
                {
                    using (var dlg = new DownloadPWebVersionDialog(aoDescriptors))
					{
						dlg.ShowDialog(this.TopLevelControl);
					}

					bRefresh = false;
					break;
				}

                case EPWebDeviceAction.ListView2Clipboard:
                    ListViewClipboardHelper.ClipboardCopy(this.ListView.List);
                    bRefresh = false;
                    break;
            }

			if (bRefresh)
                this.lnkRefresh_Click(null, null);

			this.TopLevelControl.Cursor = Cursors.Default;
		}

        /// <summary>
        /// The menu is cancelled when no download database is selected, when the user is not an
        /// admin on it, or when the selection holds no valid descriptor. Versions is enabled only
        /// for exactly one valid selection, because its index equals
        /// (int)EPWebDeviceAction.Versions.
        /// </summary>
        private void relayListMenu_BeforePopup(object sender, CancelMouseEventArgs e)
        {
            var oDB = (DatabaseInfo)m_oHelper.SelectedDownloadDB;
            bool isAdmin = oDB != null ? oDB.Permissions.UserIsAdmin : false;
            this.m_oRelayListMenu.ParentBarItem.Items[(int)EPWebDeviceAction.Versions].Enabled = this.ListView.ValidSelectedCountExactly1;

            e.Cancel = !isAdmin || this.ListView.ValidSelectedCountEmpty;
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Handles the Delete key only when connected and exactly one row is selected, asking a
        /// single-item confirmation and then refreshing. The out value from the prompt is not used
        /// here.
        /// </summary>
        private void List_KeyDown(object sender, KeyEventArgs e)
        {
            if (!m_oHelper.IsConnected)
                return;

            if ((e.KeyCode == Keys.Delete) && this.ListView.List.SelectedItems.Count == 1)
            {
                var relay = (ProtectionWebDeviceDescriptor)this.ListView.List.SelectedItems[0].Tag;
                bool bCancel;
                if (!PSMainForm.DeleteConfirmed(TopLevelControl, relay.Name, false, out bCancel))
                    return;

                m_oHelper.DeleteDevice(relay);
                this.lnkRefresh_Click(null, null);
            }
        }

        protected override void fileListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.AdjustHintControlsForSelection(this.ListView.List.SelectedItems.Count);
        }

        /// <summary>
        /// Index 1 (EditColumns) needs exactly one selected row, indexes 2 and up need at least
        /// one, and index 0 is left as it is. For example, with 3 rows selected, index 1 is
        /// disabled and indexes 2 and up are enabled.
        /// </summary>
        private void AdjustHintControlsForSelection(int icSelected)
        {
            this.HintControls[(int)EPWebDeviceAction.EditColumns].Enabled = (icSelected == 1);

            for (var ii = 2; ii < this.HintControls.Length; ii++)
                this.HintControls[ii].Enabled = (icSelected > 0);
        }

        #endregion

        /// <summary>
        /// Refetches the normal folder listing with the new subdatabase flag, which replaces any
        /// query results shown.
        /// </summary>
        private void chkIncludeSubdatabases_CheckedChanged(object sender, System.EventArgs e)
        {
            this.RebuildRelayList();
        }

        private void ctlFilter_FilterChanged(object sender, System.EventArgs e)
        {
            this.RefreshGrid();
        }

        /// <summary>
        /// The grid is cleared before the login check, so a failed login leaves it empty while
        /// cDescriptors keeps its previous contents. The finally block restores the cursor on the
        /// early return and on exceptions.
        /// </summary>
        public void RebuildRelayList()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.ClearGrid();

                if (!m_oHelper.IsSessionAlive && !m_oHelper.Login())
                    return;

                cDescriptors = m_oHelper.GetDownloadFiles(false, chkIncludeSubdatabases.Checked);

                this.RefreshGrid(); // populates grid
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same flow as the parameterless overload, but the descriptors come from QueryRelays with
        /// the dialog's database, queries and subdatabase flag.
        /// </summary>
        private void RebuildRelayList(List<PWebQuery> queries, DatabaseInfo db, bool inclSub)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.ClearGrid();

                if (!m_oHelper.IsSessionAlive && !m_oHelper.Login())
                    return;
                else
                {
                    cDescriptors = m_oHelper.QueryRelays(db, queries, -1, -1, inclSub);
                }

                this.RefreshGrid();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void RefreshGrid()
        {
            this.ClearGrid();

            if (cDescriptors == null || cDescriptors.Count < 1)
                return;

            // Entry 0 of the filter combo is "no filter", so subtracting 1 maps the choice to a
            // zero-based column. FilterColumn 3 gives column 2; FilterColumn 0 gives -1, which
            // turns the column check off.
            var icFilterColumn = ctlFilter.FilterColumn - 1;
            var bCheckColumn = icFilterColumn >= 0;

            // fill grid
            base.ListView.List.BeginUpdate();

            var oSorter = this.m_oListView.List.ListViewItemSorter;
            // Without a sorter the list does not re-sort on every Add. Assigning the saved sorter
            // again afterwards makes the ListView sort once.
            base.ListView.List.ListViewItemSorter = null;

            foreach (var vd in cDescriptors)
            {
                if (!ctlFilter.MatchesFilter(bCheckColumn, vd.GetFilterText(icFilterColumn))) continue;

                this.m_oListView.List.Items.Add(vd.MakeListViewItem (false));
            }

            base.ListView.List.EndUpdate();

            this.ListView.List.ListViewItemSorter = oSorter;

            // The list is disabled when no download database is selected or the user lacks extract
            // permission, and every hint control from index 1 onward is then disabled whatever the
            // selection.
            var oDb = (DatabaseInfo)m_oHelper.SelectedDownloadDB;
            this.ListView.List.Enabled = oDb != null && oDb.Permissions.UserCanExtract;
            if(!this.ListView.List.Enabled)
            {
                for (var ii = 1; ii < this.HintControls.Length; ii++)
                    this.HintControls[ii].Enabled = false;
            }
        }

        /// <summary>
        /// Resets the hint controls as if nothing were selected, because clearing the items may not
        /// raise the selection-changed handler.
        /// </summary>
        private void ClearGrid()
        {
            m_oListView.List.Items.Clear();
            m_oListView.List.SelectedIndices.Clear();
            AdjustHintControlsForSelection(0);
        }

        /// <summary>
        /// Refresh repaints the panel with the wait cursor before the rebuild, which blocks the UI
        /// thread. Clearing the database cache first makes the rebuild reload database data rather
        /// than reuse it.
        /// </summary>
        private void RebuildTree(bool bRebuildDbCache)
        {
            this.Dispatcher.MainForm.Cursor = Cursors.WaitCursor;
            this.Refresh();

            if (bRebuildDbCache)
                m_oHelper.ClearDbCache();

            m_oTreeControl.Rebuild();
            this.Dispatcher.MainForm.Cursor = Cursors.Default;
        }

        private void InitializeLiterals()
        {
            this.lblStatus.Text = m_oHelper.NotConnectedText;
            this.lnkRefresh.Text = SR.BrowserRefresh;
            this.lnkLogoff.Text = SR.EvroviaWeb_Connect;
            this.btnQuery.Text = SRPSLib.PWebQueryControl_Query + "...";
            this.chkIncludeSubdatabases.Text = SRPSLib.AddWOItems_Include;
            this.toolTip1.SetToolTip(this.btnLogin, SR.EvroviaWebUploadDB_BtnConnect);
        }

        private void InitializeColumnFilter(FileListColumnInfo[] aoColumns)
        {
            // The "no filter" entry must stay at index 0, ahead of the columns in aoColumns order,
            // because RefreshGrid relies on that offset of one.
            this.ctlFilter.ColumnItems.Add(SR.ColFilterDisp_NoFilter);
            this.ctlFilter.FilterColumn = 0;

            foreach (var oInfo in aoColumns)
                this.ctlFilter.ColumnItems.Add(oInfo.Text);

            this.ctlFilter.FilterChanged += ctlFilter_FilterChanged;
        }

        private void InitializeListView(FileListColumnInfo[] aoColumnInfo)
        {
            // The base builder places the list view in the right split panel; m_oListView is used
            // right after, so this call must come first.
            BasicBuildListView(splitContainerAdv1.Panel2, aoColumnInfo, EFileList.ProtectionWeb, true);
            m_oListView.Dock = DockStyle.Fill;
            this.ListView.List.Margin = new Padding(0);
            this.ListView.List.Padding = new Padding(0);
            ListView.List.MultiSelect = true;

            // The menu is built before it is handed to the list view, so ContextPopupMenu never
            // receives a null menu.
            BuildGridContextMenu();
            ListView.ContextPopupMenu = m_oRelayListMenu;
            ListView.List.KeyDown += List_KeyDown;
        }

        private void InitializePWebTree()
        {
            // Passes this panel, which implements IPWebTreeListener, so the tree reports selection
            // changes back through HandleFolderSelectionChange.
            m_oTreeControl = new DbTreeControl(m_oHelper, ESyncDbSelection.Download, this, ERequiredPrivilegeMask.Query);
            m_oTreeControl.ComboVisible = false;

            var gb = new GroupBox();
            gb.Controls.Add(m_oTreeControl);
            this.splitContainerAdv1.Panel1.Controls.Add(gb);
            gb.Dock = DockStyle.Fill;
            m_oTreeControl.Dock = DockStyle.Fill;
        }

		private void BuildGridContextMenu()
		{
            var parentItem = MenuHelper.CreateParentItem("");
            MenuHelper.AddItem<EPWebDeviceAction>(parentItem, gridMenu_ItemClicked, PS.Localizer, EPWebDeviceAction.Delete);
            MenuHelper.AddItem<EPWebDeviceAction>(parentItem, gridMenu_ItemClicked, PS.Localizer, EPWebDeviceAction.EditColumns);
            MenuHelper.AddItem<EPWebDeviceAction>(parentItem, gridMenu_ItemClicked, PS.Localizer, EPWebDeviceAction.MoveTo);
            MenuHelper.AddItem<EPWebDeviceAction>(parentItem, gridMenu_ItemClicked, PS.Localizer, EPWebDeviceAction.Versions);
            // Marks a separator after the Versions item (index 3) and, below, after the clipboard
            // item (index 4), so the menu positions keep matching the enum values.
            parentItem.SeparatorIndices.Add ( parentItem.Items.Count - 1 );

            MenuHelper.AddItem<EPWebDeviceAction>(parentItem, gridMenu_ItemClicked, PS.Localizer, EPWebDeviceAction.ListView2Clipboard);
            parentItem.SeparatorIndices.Add ( parentItem.Items.Count - 1 );

            this.m_oRelayListMenu = new PopupMenu();
            this.m_oRelayListMenu.BeforePopup += relayListMenu_BeforePopup;
            this.m_oRelayListMenu.ParentBarItem = parentItem;
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the tree, menu and dialogs created in
			// code are not added to it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.borderLayout = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.grpTop = new System.Windows.Forms.GroupBox();
            this.grpBot = new System.Windows.Forms.GroupBox();
            this.chkIncludeSubdatabases = new System.Windows.Forms.CheckBox();
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            this.lnkLogoff = new System.Windows.Forms.LinkLabel();
            this.btnLogin = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.ctlFilter = new Obsaro.UI.Shared.ColumnFilter();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.borderLayoutSplitterRight = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.chkClearQuery = new System.Windows.Forms.CheckBox();
            this.btnQuery = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout)).BeginInit();
            this.grpTop.SuspendLayout();
            this.grpBot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
            this.splitContainerAdv1.Panel1.SuspendLayout();
            this.splitContainerAdv1.Panel2.SuspendLayout();
            this.splitContainerAdv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayoutSplitterRight)).BeginInit();
            this.SuspendLayout();
            // 
            // borderLayout
            // 
            this.borderLayout.BottomMargin = 5;
            this.borderLayout.ContainerControl = this;
            this.borderLayout.HGap = 0;
            this.borderLayout.HorzFarMargin = 10;
            this.borderLayout.HorzNearMargin = 10;
            this.borderLayout.TopMargin = 1;
            this.borderLayout.VGap = 2;
            // 
            // grpTop
            // 
            this.grpTop.Controls.Add(this.chkIncludeSubdatabases);
            this.grpTop.Controls.Add(this.lnkRefresh);
            this.grpTop.Controls.Add(this.lnkLogoff);
            this.grpTop.Controls.Add(this.btnLogin);
            this.grpTop.Controls.Add(this.lblStatus);
            this.grpTop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpTop.ForeColor = System.Drawing.Color.Blue;
            this.grpTop.Location = new System.Drawing.Point(10, 1);
            this.grpTop.Margin = new System.Windows.Forms.Padding(0);
            this.borderLayout.SetMinimumSize(this.grpTop, new System.Drawing.Size(934, 50));
            this.grpTop.Name = "grpTop";
            this.borderLayout.SetPosition(this.grpTop, Syncfusion.Windows.Forms.Tools.BorderPosition.Top);
            this.borderLayout.SetPreferredSize(this.grpTop, new System.Drawing.Size(800, 60));
            this.grpTop.Size = new System.Drawing.Size(934, 60);
            this.grpTop.TabIndex = 1;
            this.grpTop.TabStop = false;
            // 
            // chkIncludeSubdatabases
            // 
            this.chkIncludeSubdatabases.AutoSize = true;
            this.chkIncludeSubdatabases.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.chkIncludeSubdatabases.Location = new System.Drawing.Point(624, 28);
            this.chkIncludeSubdatabases.Name = "chkIncludeSubdatabases";
            this.chkIncludeSubdatabases.Size = new System.Drawing.Size(159, 18);
            this.chkIncludeSubdatabases.TabIndex = 23;
            this.chkIncludeSubdatabases.Text = "Include subdatabases";
            this.chkIncludeSubdatabases.UseVisualStyleBackColor = true;
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkRefresh.AutoSize = true;
            this.lnkRefresh.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkRefresh.Location = new System.Drawing.Point(843, 28);
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.Size = new System.Drawing.Size(66, 18);
            this.lnkRefresh.TabIndex = 22;
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.Text = "$Refresh";
            // 
            // lnkLogoff
            // 
            this.lnkLogoff.AutoSize = true;
            this.lnkLogoff.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkLogoff.Location = new System.Drawing.Point(491, 28);
            this.lnkLogoff.Name = "lnkLogoff";
            this.lnkLogoff.Size = new System.Drawing.Size(62, 18);
            this.lnkLogoff.TabIndex = 21;
            this.lnkLogoff.TabStop = true;
            this.lnkLogoff.Text = "$Log off";
            // 
            // btnLogin
            // 
            this.btnLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnLogin.Location = new System.Drawing.Point(430, 20);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(42, 35);
            this.btnLogin.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnLogin, "$database");
            this.btnLogin.UseVisualStyleBackColor = true;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.AliceBlue;
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.BurlyWood;
            this.lblStatus.Location = new System.Drawing.Point(7, 10);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(378, 48);
            this.lblStatus.TabIndex = 10;
            this.lblStatus.TabStop = false;
            this.lblStatus.Text = "$EvroviaWeb is not connected";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitContainerAdv1
            // 
            this.splitContainerAdv1.Location = new System.Drawing.Point(10, 65);
            this.splitContainerAdv1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerAdv1.Padding = new System.Windows.Forms.Padding(0);
            this.borderLayout.SetMinimumSize(this.splitContainerAdv1, new System.Drawing.Size(1024, 472));
            this.splitContainerAdv1.Name = "splitContainerAdv1";
            // 
            // splitContainerAdv1.Panel1
            // 
            this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(252))))), System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255))))));
            this.splitContainerAdv1.Panel1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerAdv1.Panel1.Padding = new System.Windows.Forms.Padding(0);
            // 
            // splitContainerAdv1.Panel2
            // 
            this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(252))))), System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255))))));
            this.splitContainerAdv1.Panel2.Font = new System.Drawing.Font("Tahoma", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainerAdv1.Panel2.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerAdv1.Panel2.Padding = new System.Windows.Forms.Padding(0);
            this.borderLayout.SetPosition(this.splitContainerAdv1, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout.SetPreferredSize(this.splitContainerAdv1, new System.Drawing.Size(1024, 337));
            this.splitContainerAdv1.Size = new System.Drawing.Size(934, 437);
            this.splitContainerAdv1.SplitterDistance = 159;
            this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Standard;
            this.splitContainerAdv1.TabIndex = 7;
            this.splitContainerAdv1.Text = "splitContainerAdv1";
            // 
            // grpBot
            // 
            this.grpBot.Controls.Add(this.ctlFilter);
            this.grpBot.Controls.Add(this.chkClearQuery);
            this.grpBot.Controls.Add(this.btnQuery);
            this.grpBot.Margin = new System.Windows.Forms.Padding(0);
            this.borderLayout.SetPosition(this.grpBot, Syncfusion.Windows.Forms.Tools.BorderPosition.Bottom);
            this.borderLayout.SetPreferredSize(this.grpBot, new System.Drawing.Size(900, 50));
            this.grpBot.Name = "grpBot";
            this.grpBot.Size = new System.Drawing.Size(900, 50);
            this.grpBot.TabIndex = 1;
            this.grpBot.TabStop = false;
            // 
            // ctlFilter
            // 
            this.ctlFilter.Location = new System.Drawing.Point(0, 0);
            this.ctlFilter.Margin = new System.Windows.Forms.Padding(0);
            this.ctlFilter.Name = "ctlFilter";
            this.ctlFilter.Size = new System.Drawing.Size(800, 50);
            this.ctlFilter.TabIndex = 8;
            // 
            // chkClearQuery
            // 
            this.chkClearQuery.Location = new System.Drawing.Point(820, 15);
            this.chkClearQuery.Size = new System.Drawing.Size(20, 20);
            this.chkClearQuery.Name = "chkClearQuery";
            this.chkClearQuery.Text = "";
            this.chkClearQuery.Visible = false;
            this.chkClearQuery.Enabled = false;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(840, 15);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Text = "$Query...";
            this.btnQuery.AutoSize = true;
            this.toolTip1.SetToolTip(this.btnQuery, "$Query to select a subset of relays");
            this.btnQuery.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // borderLayoutSplitterRight
            // 
            this.borderLayoutSplitterRight.HGap = 1;
            this.borderLayoutSplitterRight.VGap = 0;
            // 
            // PWebQueryBrowser
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.splitContainerAdv1);
            this.Controls.Add(this.grpTop);
            this.Controls.Add(this.grpBot);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PWebQueryBrowser";
            this.Size = new System.Drawing.Size(964, 574);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout)).EndInit();
            this.grpTop.ResumeLayout(false);
            this.grpTop.PerformLayout();
            this.grpBot.ResumeLayout(false);
            this.grpBot.PerformLayout();
            this.splitContainerAdv1.Panel1.ResumeLayout(false);
            this.splitContainerAdv1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
            this.splitContainerAdv1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayoutSplitterRight)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
