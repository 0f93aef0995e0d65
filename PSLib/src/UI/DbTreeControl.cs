/*
 * Shows a tree of web-service databases under a root-folder combo box, and reports every selection
 * change, context-menu action and rename to an IPWebTreeListener. Rebuild asks WebServicesHelper
 * to fill the tree. After a selection changes, the selected node's Tag is copied into the helper's
 * upload or download slot. The listener is then notified with m_eRecentAction, which mouse-down
 * and the Add and Delete menu actions set beforehand. A right-click opens a popup menu that is
 * built once and reused; its click handler finds the target node through the menu's
 * ParentBarItem.Tag. WebServicesHelper and PWebTreeListener must be assigned before the tree is
 * used, because the handlers dereference both without null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms.Tools;

using Obsaro.Util;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.PSLib.LocalizedStrings;
using AS = Obsaro.PSLib.ActionSet;


namespace Obsaro.PSLib.UI
{
    public partial class DbTreeControl : UserControl
    {
        /// <summary>
        /// Built on the first right-click by BuildTreeNodeMenu and reused afterwards. Its
        /// ParentBarItem.Tag holds the node that was right-clicked.
        /// </summary>
        private PopupMenu m_oTreeNodeMenu;
        /// <summary>
        /// Read by treeDatabases_AfterSelect, so a selection caused by a right-click, an Add or a
        /// Delete is reported with that cause rather than as a normal selection.
        /// </summary>
        private EDbTreeControlAction m_eRecentAction;

        #region public properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ProtectionWebServicesHelper WebServicesHelper
        {
            get;
            set;
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPWebTreeListener PWebTreeListener
        {
            get;
            set;
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ERequiredPrivilegeMask RequiredPrivilegeMask
        {
            get;
            set;
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ESyncDbSelection DbSelectionSync
        {
            get;
            set;
        }
        public bool ComboVisible
        {
            get { return cmbRootFolder.Visible; }
            // Re-runs the layout every time, because the tree's docking and border position depend
            // on whether the combo is shown.
            set { cmbRootFolder.Visible = value; FixLayout(value); }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FullPath
        {
            // Empty when nothing is selected; otherwise the names from the top of the tree down to
            // the selected node, each preceded by a backslash.
            get
            {
                if (treeDatabases.SelectedNode == null)
                    return string.Empty;

                return GetFullPath( treeDatabases.SelectedNode );
            }
        }
        public bool MenusEnabled
        {
            get;
            set;
        }
        public TreeNodeAdv SelectedNode
        {
            get { return treeDatabases.SelectedNode; }
        }
        public TreeViewAdv TreeView
        {
            get { return treeDatabases; }
        }
        #endregion

        /// <summary>
        /// Chains to the parameterless constructor, so the designer controls and the event wiring
        /// exist before the collaborators are stored.
        /// </summary>
        public DbTreeControl( ProtectionWebServicesHelper oHelper, ESyncDbSelection eDbSync, IPWebTreeListener oListener, ERequiredPrivilegeMask eMask ) : this()
        {
            WebServicesHelper = oHelper; 
            DbSelectionSync = eDbSync;
            PWebTreeListener = oListener; 
            RequiredPrivilegeMask = eMask;
        }
        public DbTreeControl()
        {
            MenusEnabled = true;
            InitializeComponent();
            treeDatabases.MouseDown += new MouseEventHandler( treeDatabases_MouseDown );
            treeDatabases.MouseUp += new MouseEventHandler( treeDatabases_MouseUp );
            treeDatabases.BeforeSelect += new TreeNodeAdvBeforeSelectEventHandler( treeDatabases_BeforeSelect );
            treeDatabases.AfterSelect += new EventHandler( treeDatabases_AfterSelect );

            // Renaming goes through these three methods
            treeDatabases.BeforeEdit += new TreeViewAdvBeforeEditEventHandler( treeDatabases_BeforeEdit );
            // A rename runs BeforeEdit, then NodeEditorValidating, then either NodeEditorValidated
            // or EditCancelled. Both of the last two go to NodeEditorDone, so the node's display
            // text is rebuilt whether the edit succeeds or not.
            treeDatabases.NodeEditorValidating += new TreeNodeAdvCancelableEditEventHandler( treeDatabases_NodeEditorValidating );
            treeDatabases.NodeEditorValidated += new TreeNodeAdvEditEventHandler( treeDatabases_NodeEditorDone );
            treeDatabases.EditCancelled += new TreeNodeAdvEditEventHandler( treeDatabases_NodeEditorDone );
            treeDatabases.LabelEdit = true;
        }

        #region private methods

        /// <summary>
        /// Walks up through the parents and stops at the first node whose Tag is null, which adds
        /// an empty string. For example, Sales under Main under an untagged parent yields
        /// "\Main\Sales". A Tag that is not a DatabaseInfo throws InvalidCastException.
        /// </summary>
        private string GetFullPath( TreeNodeAdv oNode )
        {
            DatabaseInfo dbi = (DatabaseInfo)oNode.Tag;
            if (dbi == null)
                return string.Empty;

            return GetFullPath( oNode.Parent ) + "\\" + dbi.Name;
        }

        /// <summary>
        /// Sends the selected node's Tag, or null when nothing is selected, together with the
        /// action. Throws NullReferenceException if PWebTreeListener has not been set.
        /// </summary>
        private void NotifyListener( EDbTreeControlAction eAction )
        {
            object oCurrentSelection = null;

            if (treeDatabases.SelectedNode != null)
                oCurrentSelection = treeDatabases.SelectedNode.Tag;

            PWebTreeListener.HandleFolderSelectionChange( oCurrentSelection, eAction );
        }

        #region public methods

        public void Clear()
        {
            treeDatabases.Nodes.Clear();
            // The tree is emptied first, so the listener always receives a null selection here.
            NotifyListener( EDbTreeControlAction.NormalSelection );
        }
        public void Rebuild()
        {
            WebServicesHelper.FillPWebDatabaseTree( treeDatabases, DbSelectionSync, RequiredPrivilegeMask );

            // Send a notification that nothing changed if this node and nothing else triggers a notification
            if (treeDatabases.SelectedNode == null && treeDatabases.Nodes.Count == 0)
                NotifyListener(EDbTreeControlAction.NormalSelection);
        }
        public void SetSelectedNodeEnabledAppearance( bool bEnabled )
        {
            // Passes SelectedNode unchanged, which is null when nothing is selected.
            WebServicesHelper.SetNodeEnabledAppearance( treeDatabases.SelectedNode, bEnabled );
        }
        #endregion
        #endregion

        #region form event handlers

        void treeDatabases_BeforeSelect( object sender, TreeViewAdvCancelableSelectionEventArgs e )
        {
            // Only the first node in the pending selection is checked. If the helper reports it as
            // disabled, the whole selection change is cancelled.
            if (e.SelectedNodes.Count > 0)
            {
                TreeNodeAdv node = e.SelectedNodes[0];

                if (!WebServicesHelper.IsEnabledNode( node ) )
                    e.Cancel = true;
            }
        }
        void treeDatabases_AfterSelect( object sender, EventArgs e )
        {
            if (treeDatabases.SelectedNode == null)
                return;

            // The selected Tag is stored only for Download or Upload sync modes. With any other
            // mode nothing is stored, but the listener is still notified.
            if (DbSelectionSync == ESyncDbSelection.Download)
                WebServicesHelper.SelectedDownloadDB = treeDatabases.SelectedNode.Tag;
            else if (DbSelectionSync == ESyncDbSelection.Upload)
                WebServicesHelper.SelectedUploadDB = treeDatabases.SelectedNode.Tag;

            NotifyListener( m_eRecentAction );
        }

        private void treeDatabases_MouseDown( object oSender, MouseEventArgs e )
        {
            // Mouse-down fires before the selection changes, so AfterSelect can report whether the
            // selection came from a right-click.
            m_eRecentAction = e.Button == MouseButtons.Right ? EDbTreeControlAction.RightMouseClick : EDbTreeControlAction.NormalSelection;
        }
        private void treeDatabases_MouseUp( object sender, MouseEventArgs e )
        {
            // RMouseDownNode is the node under the cursor when the right button went down, which
            // may differ from the selected node.
            if (e.Button == MouseButtons.Right)
                FireRightMouseMenu( treeDatabases.RMouseDownNode );
        }
        private void FireRightMouseMenu( TreeNodeAdv oNode )
        {
            // Requires a node and MenusEnabled, then the node's query permission. If the session
            // has expired, a login is attempted and the menu is not shown if it fails.
            if (oNode != null && MenusEnabled )
            {
                // Only allow menus if user has query permissions for the node selected

                PermissionInfo pi = ((DatabaseInfo)oNode.Tag).Permissions;
                if (pi.UserCanQuery)
                {
                    if (!WebServicesHelper.IsSessionAlive)
                        if (!WebServicesHelper.Login())
                            return;

                    if (m_oTreeNodeMenu == null)
                        BuildTreeNodeMenu();

                    m_oTreeNodeMenu.ParentBarItem.Tag = oNode;
                    // The indices follow the order in BuildTreeNodeMenu: 0 Add, 1 Delete, 2
                    // Rename, 3 Details, 4 SendNotification. The first four need admin rights, and
                    // Delete is then disabled on the first top-level node. For example, an admin
                    // right-clicking that first node gets Add, Rename and Details, and
                    // SendNotification only if they may notify.
                    for (int i = 0; i < 4; i++)
                        m_oTreeNodeMenu.ParentBarItem.Items[i].Enabled = pi.UserIsAdmin;

                    if (oNode == TreeView.Nodes[0])
                        m_oTreeNodeMenu.ParentBarItem.Items[1].Enabled = false;

                    m_oTreeNodeMenu.ParentBarItem.Items[4].Enabled = pi.UserCanNotify;

                    // The screen position of the cursor, moved 5 pixels down, is converted to tree
                    // client coordinates.
                    m_oTreeNodeMenu.Show( treeDatabases, treeDatabases.PointToClient( new Point( MousePosition.X, 5 + MousePosition.Y ) ) );
                }
            }
        }

        private void m_oTreeNodeMenu_BeforePopup( object sender, Syncfusion.Windows.Forms.CancelMouseEventArgs e )
        {
            NotifyListener( EDbTreeControlAction.BeforeMenuPopup );
        }

        private void m_oTreeNodeMenu_Collapse( object sender, EventArgs e )
        {
            NotifyListener( EDbTreeControlAction.AfterMenuCollapse );
        }

        /// <summary>
        /// The session is checked again because time may pass between opening the menu and
        /// clicking. The cast expects each menu item's Tag to hold its ETreeMenuAction.
        /// </summary>
        private void treeNodeMenu_click( object oSender, EventArgs e )
        {
            if (!WebServicesHelper.IsSessionAlive)
                if (!WebServicesHelper.Login()) 
                    return;

            TreeNodeAdv oNode = (TreeNodeAdv)m_oTreeNodeMenu.ParentBarItem.Tag;
            DatabaseInfo dbi = (DatabaseInfo)oNode.Tag;

            ETreeMenuAction eAct = (ETreeMenuAction) ((BarItem)oSender).Tag;
            switch (eAct)
            {
                case ETreeMenuAction.Add:
                    this.m_eRecentAction = EDbTreeControlAction.MenuAdd;
                    // The new name is chosen to be unique among the clicked node's children. The
                    // helper call returns null, or Success false, on failure; both cases show the
                    // add-failure message.
                    CreateSubDatabaseResponse csdr = WebServicesHelper.CreateDatabase( dbi, GetUniqueNewDbName( oNode.Nodes ) );
                    if (csdr != null && csdr.Success)
                    {
                        // A response can report Success and NoPermission together. In that case no
                        // node is added and only the permission error is shown.
                        if (csdr.NoPermission)
                        {
                            MessageBox.Show(TopLevelControl, SR.PWebTree_Add_NoPermission, CysaRo.LocalizedStrings.SR.Error,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                        else
                        {
                            // The new node is added with query privilege, plus upload privilege
                            // when the tree syncs uploads. It is then selected and put straight
                            // into label editing, so the rename handlers finish its naming.
                            ERequiredPrivilegeMask eMask = ERequiredPrivilegeMask.Query;
                            if (DbSelectionSync == ESyncDbSelection.Upload)
                                eMask |= ERequiredPrivilegeMask.Upload;

                            TreeNodeAdv newNode = WebServicesHelper.AddDatabaseNode(oNode, csdr.DatabaseInfo, eMask);
                            treeDatabases.SelectedNode = newNode;
                            treeDatabases.BeginEdit(newNode);
                        }
                    }
                    else
                        MessageBox.Show(TopLevelControl, SR.PWebTree_AddFail, CysaRo.LocalizedStrings.SR.Error,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case ETreeMenuAction.Delete:
                    this.m_eRecentAction = EDbTreeControlAction.MenuDelete;
                    bool bIsAdmin;
                    if (PSMainForm.DeleteConfirmed(TopLevelControl, dbi.Name, false, out bIsAdmin))
                    {
                        // The delete call is synchronous, so a wait cursor is shown around it. The
                        // node is removed from the tree only if the server reports success.
                        TopLevelControl.Cursor = Cursors.WaitCursor;
                        bool bSuccess = WebServicesHelper.DeleteDatabase( dbi );
                        TopLevelControl.Cursor = Cursors.Default;
                        if (bSuccess)
                            oNode.Parent.Nodes.Remove( oNode );
                        else
                            MessageBox.Show(TopLevelControl, SR.PWebTree_DelFail, CysaRo.LocalizedStrings.SR.Error,
                                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case ETreeMenuAction.Rename:
                    // The listener hears about the rename even when the user is not an admin. In
                    // that case no edit starts, and BeforeEdit would cancel one anyway.
                    NotifyListener( EDbTreeControlAction.MenuRename );
                    if (dbi.Permissions.UserIsAdmin)
                        treeDatabases.BeginEdit( oNode );
                    break;
                case ETreeMenuAction.Details:
                    NotifyListener( EDbTreeControlAction.MenuDetails );
                    using (DbInfoDialog dlg = new DbInfoDialog( dbi ))
                    {
                        // After OK, an admin's change saves the dbi's current Name and
                        // Description, and the node's text is then rebuilt from it. On a server
                        // failure the tree is left unchanged and an error is shown.
                        if (DialogResult.OK == dlg.ShowDialog(TopLevelControl) && dbi.Permissions.UserIsAdmin)
                        {
                            if (WebServicesHelper.UpdateDatabase( dbi.Id, dbi.Name, dbi.Description ))
                                oNode.Text = WebServicesHelper.MakeDbFolderName( dbi );
                            else
                                MessageBox.Show(TopLevelControl, SR.PWebTree_ModFail, CysaRo.LocalizedStrings.SR.Error,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                    break;

                case ETreeMenuAction.SendNotification:
                    NotifyListener( EDbTreeControlAction.MenuNotification );
                    using (SendNotificationDialog dlg = new SendNotificationDialog(WebServicesHelper))
                    {
                        // The notification dialog opens positioned on the right-clicked database.
                        dlg.StartingDbNode = oNode;
                        dlg.ShowDialog( TopLevelControl );
                    }
                    break;

            }
        }

        private void treeDatabases_NodeEditorValidating( object sender, TreeNodeAdvCancelableEditEventArgs e )
        {
            DatabaseInfo dbi = (DatabaseInfo)e.Node.Tag;

            // A blank or whitespace label cancels the edit and shows a warning without contacting
            // the server.
            if (string.IsNullOrWhiteSpace( e.Label ))
            {
                treeDatabases.EndEdit( true );

                MessageBox.Show(TopLevelControl, SR.PWebTree_BlankDBName, LocalizedStrings.SR.Warning,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only admins reach the server, and the description is sent as an empty string. A
            // failed update cancels the edit. dbi.Name changes only after the server accepts the
            // new name.
            if (dbi.Permissions.UserIsAdmin)
            {
                if (!WebServicesHelper.UpdateDatabase( dbi.Id, e.Label, string.Empty ))
                    e.Cancel = true;

                if (!e.Cancel)
                    dbi.Name = e.Label;
            }
        }
        private void treeDatabases_NodeEditorDone( object sender, TreeNodeAdvEditEventArgs e )
        {
            // During editing the node shows the raw name set by BeforeEdit. Here it is switched
            // back to the display form built by MakeDbFolderName, and the listener is told a
            // rename happened even after a cancel.
            e.Node.Text = WebServicesHelper.MakeDbFolderName( (DatabaseInfo)e.Node.Tag );
            NotifyListener( EDbTreeControlAction.NodeRenamed );
        }
        private void treeDatabases_BeforeEdit( object sender, TreeNodeAdvBeforeEditEventArgs e )
        {
            DatabaseInfo dbi = (DatabaseInfo)e.Node.Tag;
            // Non-admins cannot start editing. Admins edit the plain Name rather than the composed
            // display text.
            if (dbi.Permissions.UserIsAdmin)
                e.Node.Text = dbi.Name;
            else
                e.Cancel = true;
        }
        #endregion

        #region control management

        public void SelectRoot()
        {
            // Setting SelectedNode raises BeforeSelect and AfterSelect, so a disabled first node
            // is not selected.
            treeDatabases.SelectedNode = treeDatabases.Root.FirstNode;
        }

        /// <summary>
        /// Only the first five values appear in the menu, in the order given by eArray, not in this
        /// declaration order.
        /// </summary>
        private enum ETreeMenuAction 
        { 
            Add, 
            Delete, 
            Rename, 
            SendNotification, 
            Details, 
            ModifyPrivileges, 
            MakeRoot, 
            RestoreRoot, 
            AddUser 
        }

        private void BuildTreeNodeMenu()
        {
            ParentBarItem pbi = MenuHelper.CreateParentItem( string.Empty );
            EventHandler oClick = new EventHandler( treeNodeMenu_click );

            ETreeMenuAction[] eArray = new ETreeMenuAction[] {
                ETreeMenuAction.Add,  
                ETreeMenuAction.Delete, 
                ETreeMenuAction.Rename, 
                ETreeMenuAction.Details, 
                ETreeMenuAction.SendNotification
            };
            foreach( ETreeMenuAction eMenu in eArray)
                MenuHelper.AddItem<ETreeMenuAction>( pbi, oClick, PS.Localizer, eMenu );

            // Separators are placed at item indices 3 and 4, around Details and SendNotification.
            pbi.SeparatorIndices.AddRange( new int[] { 3,4 } );

            m_oTreeNodeMenu = new PopupMenu();
            m_oTreeNodeMenu.ParentBarItem = pbi;
            m_oTreeNodeMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler( m_oTreeNodeMenu_BeforePopup );
            m_oTreeNodeMenu.Collapse += new EventHandler( m_oTreeNodeMenu_Collapse );
        }

        private string GetUniqueNewDbName( TreeNodeAdvCollection cNodes )
        {
            string sName = SR.PWebTree_NewDbName;
            // Checks the base name, then the base name followed by 1 up to the child count: count
            // + 1 candidates for at most count taken names, so one is free. For example, if the
            // base name were Db and the children were Db and db1, the checks run Db (taken), Db1
            // (taken), then Db2, which is returned.
            for (int i = 1; i < 2 + cNodes.Count; i++)
            {
                if (!IsNameInUse( cNodes, sName ))
                    return sName;

                sName = SR.PWebTree_NewDbName + i.ToString();
            }

            return SR.PWebTree_NewDbName;
        }
        private bool IsNameInUse( TreeNodeAdvCollection cNodes, string sTest )
        {
            // The comparison ignores case. Every child's Tag must be a DatabaseInfo.
            foreach (TreeNodeAdv tna in cNodes)
                if (string.Compare( ((DatabaseInfo)tna.Tag).Name, sTest, true ) == 0)
                    return true;

            return false;
        }

        private void FixLayout( bool bComboVisible )
        {
            // When the combo is shown, the tree is undocked before the BorderLayout positions are
            // set; when the combo is hidden, both controls leave the layout and the tree fills the
            // control. The setter has already set cmbRootFolder.Visible to match the parameter.
            if (bComboVisible)
                treeDatabases.Dock = DockStyle.None;

            borderLayout.SetPosition( cmbRootFolder, cmbRootFolder.Visible ? BorderPosition.Top : BorderPosition.None );
            borderLayout.SetPosition( treeDatabases, cmbRootFolder.Visible ? BorderPosition.Center : BorderPosition.None );
            
            if (!bComboVisible)
                treeDatabases.Dock = DockStyle.Fill;
        }
        #endregion
    }
}
