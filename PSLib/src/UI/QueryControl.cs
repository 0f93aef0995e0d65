/*
 * Hosts a database picker and a vertical list of query clauses, and turns the clauses into
 * PWebQuery objects for its owner. Initialize must run first: it stores the helper and picklists,
 * sets the tree to report picks to HandleFolderSelectionChange, builds the display-name-to-type
 * map by reflection and adds the first clause. Clauses call AddClause and DelClause on this
 * control, which keeps at least one clause in the panel. The listener hears of each database pick,
 * and GetQueries gathers the result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Syncfusion.Windows.Forms.Tools;
using PickList = Obsaro.Metadata.Picklist;

namespace Obsaro.PSLib.UI
{
    public partial class QueryControl : UserControl, IPWebTreeListener, IQueryOwner
    {
        private ProtectionWebServicesHelper m_oHelper = null;
        private Type         m_tTargetType;
        private Dictionary<string, string> m_cQueryColumnSet;
        /// <summary>
        /// Maps each display name in the query column set to the type of the target type's property
        /// it names; built in Initialize and handed to every new clause.
        /// </summary>
        private Dictionary<string, Type> m_cDisplayToTypeSet;
        private Dictionary<string, PickList> m_cPicklists;

        private Label lblDatabase;
        private ComboDropDown cmbDatabases;
        private DbTreeControl dbTree;
        private FlowLayoutPanel pnlClauseHolder;
        private Label lblQuery;
        private CheckBox chkIncludeSubs;
        private Button btnClear;
        public IQueryListener Listener { get; set; }
        
        public DatabaseInfo SelectedDatabase { get; set; }
        public Boolean IncludeSubfolders
        {
            // Reports false whenever the checkbox is disabled, as after Initialize with
            // disableDbPick, even if it is checked.
            get { return chkIncludeSubs.Enabled && chkIncludeSubs.Checked; }
            set { chkIncludeSubs.Checked = value; }
        }
        
        public QueryControl()
        {
            InitializeComponent();
        }

        public void HandleFolderSelectionChange(object oDbInfo, EDbTreeControlAction eAction)
        {
            SelectedDatabase = (DatabaseInfo)oDbInfo;
            cmbDatabases.Text = dbTree.FullPath;

            // Only these three actions close the drop-down; other actions leave the popup open.
            if ( (eAction == EDbTreeControlAction.NormalSelection) || (eAction == EDbTreeControlAction.NodeRenamed) || (eAction == EDbTreeControlAction.MenuDelete) )
            {
                cmbDatabases.PopupContainer.HidePopup();
            }
            
            // Lets the owner react; the relays dialog enables its OK button here.
            if (Listener != null) Listener.DBSelected();
        }

        private void QueryControl_Load(object sender, EventArgs e)
        {
            if ( ( m_oHelper == null) || ( cmbDatabases == null) ) return;
            if ( m_oHelper.IsConnected == false) return;
            // Shown again (the query dialog is kept for the next query), the tree keeps the
            // databases it loaded and the field its pick.
            if (SelectedDatabase != null) return;
            
            cmbDatabases.Text = LocalizedStrings.SR.PWebTree_Loading;
            cmbDatabases.Refresh();
            base.Refresh();

            this.TopLevelControl.Cursor = Cursors.WaitCursor;
            // The wait cursor covers the read of HasAnyUploadDb; when it is false the loading text
            // is cleared and the field left empty.
            bool expanded = m_oHelper.HasAnyUploadDb;
            this.TopLevelControl.Cursor = Cursors.Default;

            if (expanded == false)
            {
                cmbDatabases.Text = "";
                base.Refresh();
                return;
            }
        }
        
        #region initialization
        private void InitializeLiterals()
        {
            btnClear.Text = LocalizedStrings.SR.PWebQueryControl_Clear;
            chkIncludeSubs.Text = LocalizedStrings.SR.PWebQueryControl_InclSub;
            lblQuery.Text = LocalizedStrings.SR.PWebQueryControl_Query;
            lblDatabase.Text = LocalizedStrings.SR.PWebQueryControl_Database;
        }

        public void AddClause(QueryClause added)
        {
            if (added != null) throw new Exception("NYI");
            // Each clause gets this control as owner, so its own delete can call DelClause, and it
            // takes the three shared maps as they stand at this moment.
            QueryClause newbie = new QueryClause(this);
            newbie.Initialize(m_cQueryColumnSet, m_cDisplayToTypeSet, m_cPicklists);
            pnlClauseHolder.Controls.Add(newbie);
        }
        public void DelClause(QueryClause deleted)
        {
            // Removing the last clause would empty the panel, so the panel is reset to one fresh
            // clause instead.
            if (pnlClauseHolder.Controls.Count == 1)
                btnClear_Click(null, null);
            else
                pnlClauseHolder.Controls.Remove(deleted);
        }
        
        
        public void Initialize(ProtectionWebServicesHelper webServicesHelper, Type type, Dictionary<string,string> queryColumnSet, Boolean disableDbPick=false, Dictionary<string,PickList> pickLists = null)
        {
            m_oHelper = webServicesHelper;
            m_cQueryColumnSet = queryColumnSet;
            m_tTargetType = type;
            m_cPicklists = pickLists;
            IncludeSubfolders = true;
            InitializeLiterals();
            InitializeDbtree();
            // With disableDbPick the tree, combo and checkbox are disabled and hidden, so no
            // database pick arrives and Rebuild skips the tree.
            if (disableDbPick)
            {
                dbTree.Enabled = false;
                cmbDatabases.Enabled = false;
                chkIncludeSubs.Enabled = false;
                lblDatabase.Visible = false;
                dbTree.Visible = false;
                cmbDatabases.Visible = false;
                chkIncludeSubs.Visible = false;
            }

            m_cDisplayToTypeSet = new Dictionary<string, Type>();
            // Example: an entry "Name" -> "RelayName" looks up the public property RelayName on
            // the target type and maps "Name" to its type; a missing property throws, and the map
            // must be full before AddClause below.
            foreach (var kv in m_cQueryColumnSet)
            {
                PropertyInfo info = m_tTargetType.GetProperty(kv.Value);
                if (info == null)
                    throw new Exception("Propertyname doesn't exist");
                m_cDisplayToTypeSet.Add(kv.Key, info.PropertyType);
            }

            AddClause(null);
        }

        private void InitializeDbtree()
        {
            dbTree.WebServicesHelper = m_oHelper;
            dbTree.DbSelectionSync = ESyncDbSelection.None;
            dbTree.PWebTreeListener = this;
            dbTree.RequiredPrivilegeMask = ERequiredPrivilegeMask.Admin;
            dbTree.ComboVisible = false;    // we've already got a combo. No need to create another.
        }

        #endregion initialization
        public void Rebuild()
        {
            // Runs only once the control sits on a form and the tree is enabled; the form is
            // refreshed first so it paints before the tree rebuild.
            if ((this.ParentForm != null) && (dbTree.Enabled))
            {
                this.Cursor = Cursors.WaitCursor;
                this.ParentForm.Refresh();
                dbTree.Rebuild();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// assemble all query results, and pass them back.
        /// skip disabled clauses
        /// </summary>
        /// <returns>a list of quertyresults -- it could be empty</returns>
        public List<PWebQuery> GetQueries()
        {
            List<PWebQuery> results = new List<PWebQuery>();
            // Controls other than QueryClause are ignored, as are clauses whose GetPWebQuery
            // returns null.
            foreach (var control in pnlClauseHolder.Controls)
            {
                QueryClause clause = control as QueryClause;
                if (clause != null)
                {
                    PWebQuery result = clause.GetPWebQuery();
                    if (result != null)
                        results.Add(result);
                }
            }
            return results;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Drops every clause, then adds one blank clause so the panel is never left empty.
            pnlClauseHolder.Controls.Clear();
            AddClause(null);
        }

        internal void UpdatePicklists(Dictionary<string, PickList> pickLists)
        {
            // Stored first so clauses added later start with the new lists, then pushed to each
            // existing clause.
            m_cPicklists = pickLists;
            foreach (var control in pnlClauseHolder.Controls)
            {
                QueryClause clause = control as QueryClause;
                if (clause != null) clause.UpdatePicklist(pickLists);
            }
        }


    }
}
