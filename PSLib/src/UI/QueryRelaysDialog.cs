/*
 * Modal dialog that wraps a QueryControl and exposes its database pick, include-subdatabases flag
 * and queries to the caller. The constructor initializes the control with the database pick
 * enabled and registers itself as listener; OK stays disabled until the control reports a database
 * selection, and the tree is built only once the dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.PSLib.IO;
using PickList = Obsaro.Metadata.Picklist;

namespace Obsaro.PSLib.UI
{
    public partial class QueryRelaysDialog : Form, IQueryListener
    {
        //! what selection criteria has the user indicated?
        public List<PWebQuery> Queries
        {
            // Recomputed from the current clauses on each read.
            get { return queryControl1.GetQueries(); }
        }
        public DatabaseInfo SelectedDatabase
        {
            get { return queryControl1.SelectedDatabase; }
        }
        public Boolean IncludeSubdatabases
        {
            get { return queryControl1.IncludeSubfolders; }
        }

        public QueryRelaysDialog(ProtectionWebServicesHelper pwsh, Type queryType, Dictionary<string, string> queryColumnSet, Dictionary<string, PickList> pickLists)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            InitializeLiterals();

            queryControl1.Initialize(pwsh, queryType, queryColumnSet, false, pickLists);
            queryControl1.Listener = this;
            btnOK.Enabled = false;
        }

        private void InitializeLiterals()
        {
            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
            Text = Obsaro.PSLib.LocalizedStrings.SR.QueryRelays_Title;
            lblHeader.Visible = false;
        }


        /// <summary>
        /// Rebuild needs the control to have a parent form, which holds once the dialog is shown.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            queryControl1.Rebuild();    // now ok to build tree.
        }
        public void DBSelected()
        {
            // Once enabled, OK stays enabled; nothing here disables it again.
            btnOK.Enabled = true;
        }

        public void QueriesAreValid(Boolean valid)
        {
            // don't have any polling mechanism, so there's no specific action to take
        }
    }
}
