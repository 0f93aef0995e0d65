/*
 * Lets the user pick a local folder and a target database, then hands the .psx file paths found
 * there to a modal status dialog that does the upload. The constructor wires the control events,
 * but OnActivated must run before any handler, because it takes the web services helper from the
 * dispatcher on first activation and registers this panel as the tree control's listener. The
 * database tree control is the combo's popup, and its FullPath is copied into the combo text after
 * each rebuild and each selection change. Each text change and each browse result rechecks whether
 * the upload button is enabled, based on connection state, folder existence and a non-empty
 * database text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Obsaro.PSLib.IO;
using Obsaro.PSLib.LocalizedStrings;
using CysaRo;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.PSLib.UI {
    /// <summary>
    /// Panel for bulk upload of .psx device files from a local folder to a database chosen in the
    /// web database tree.
    /// </summary>
    public class ToolsUploadPanel : PWebLeafPanelBase, IPWebTreeListener {
        #region Private Variables

        private GroupBox grpBulkUpload;
        private CheckBox chkExistingDb;
        private ToolTip toolTip1;
        private RadioButton rbSingle;
        private RadioButton rbMultipleTarget;
        private HintPanelButton btnUploadPS;
        private Label lblTargetDb;
        private HintPanelButton btnFoo;
        private TextBox txtStartingFolder;
        private Label lblStartingFolder;
        private HintPanelButton btnBrowseFolder;
        private CheckBox chkIncludeSubfolders;
        private System.ComponentModel.IContainer components;
        private FolderBrowserDialog folderBrowserDialog1;
        private ComboDropDown cmbDatabases;
        private DbTreeControl pwDbTreeControl1;
        private TextBox txtComments;
        private Label lblComments;
        /// <summary>
        /// Comes from the dispatcher rather than being created here, and the same instance is
        /// shared with the tree control and the upload dialog.
        /// </summary>
        private ProtectionWebServicesHelper m_oHelper;
        /// <summary>
        /// Holds the paths collected by the latest upload click. It is replaced on every click and
        /// passed to the status dialog.
        /// </summary>
        private string[] m_asFilePaths;
        #endregion

        public override string HelpContext {
            get { return "469"; }
        }
       
        #region Construction / Destruction

        /// <summary>
        /// Handlers are attached only after InitializeComponent and InitializeLiterals, so the
        /// texts those two methods set do not raise TextChanged here.
        /// </summary>
        public ToolsUploadPanel(OuterTabPanelBase oOuterPanel) : base(oOuterPanel, false) {
            InitializeComponent();
            InitializeLiterals();
            btnBrowseFolder.Click += btnBrowseFolder_Click;
            btnUploadPS.Click += btnUploadPS_Click;
            txtStartingFolder.TextChanged += txtStartingFolder_TextChanged;
            cmbDatabases.TextChanged += cmbDatabases_TextChanged;
            cmbDatabases.DropDown += cmbDatabases_DropDown;
            Dock = DockStyle.Fill;
        }
        /// <summary>
        /// Disposing the container also disposes the tool tip and any other component registered
        /// with it during InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// pwDbTreeControl1 is set as the PopupControl of cmbDatabases, so the tree appears as that
        /// combo's drop-down. Layout is suspended during setup, and BeginInit/EndInit make the
        /// combo apply its properties together.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            grpBulkUpload = new GroupBox();
            lblComments = new Label();
            txtComments = new TextBox();
            cmbDatabases = new ComboDropDown();
            pwDbTreeControl1 = new Obsaro.PSLib.UI.DbTreeControl();
            btnUploadPS = new Obsaro.UI.Shared.HintPanelButton(components);
            chkIncludeSubfolders = new CheckBox();
            lblTargetDb = new Label();
            txtStartingFolder = new TextBox();
            lblStartingFolder = new Label();
            btnBrowseFolder = new Obsaro.UI.Shared.HintPanelButton(components);
            rbSingle = new RadioButton();
            rbMultipleTarget = new RadioButton();
            chkExistingDb = new CheckBox();
            btnFoo = new Obsaro.UI.Shared.HintPanelButton(components);
            toolTip1 = new ToolTip(components);
            folderBrowserDialog1 = new FolderBrowserDialog();
            grpBulkUpload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDatabases)).BeginInit();
            SuspendLayout();
            //
            // grpBulkUpload
            //
            grpBulkUpload.Controls.Add(lblComments);
            grpBulkUpload.Controls.Add(txtComments);
            grpBulkUpload.Controls.Add(cmbDatabases);
            grpBulkUpload.Controls.Add(btnUploadPS);
            grpBulkUpload.Controls.Add(chkIncludeSubfolders);
            grpBulkUpload.Controls.Add(lblTargetDb);
            grpBulkUpload.Controls.Add(txtStartingFolder);
            grpBulkUpload.Controls.Add(lblStartingFolder);
            grpBulkUpload.Controls.Add(btnBrowseFolder);
            grpBulkUpload.Controls.Add(rbSingle);
            grpBulkUpload.Controls.Add(rbMultipleTarget);
            grpBulkUpload.Controls.Add(chkExistingDb);
            grpBulkUpload.Font = new Font("Tahoma", 9.98019791F, FontStyle.Bold, GraphicsUnit.Point, 0);
            grpBulkUpload.ForeColor = Color.DarkBlue;
            grpBulkUpload.Location = new Point(7, 19);
            grpBulkUpload.Name = "grpBulkUpload";
            grpBulkUpload.Size = new Size(820, 426);
            grpBulkUpload.TabIndex = 13;
            grpBulkUpload.TabStop = false;
            grpBulkUpload.Text = "$Upload Multiple Protection Suite Files to ProtectionWeb";
            //
            // lblComments
            //
            lblComments.AutoSize = true;
            lblComments.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblComments.ForeColor = SystemColors.ControlText;
            lblComments.Location = new Point(20, 281);
            lblComments.Name = "lblComments";
            lblComments.Size = new Size(176, 13);
            lblComments.TabIndex = 37;
            lblComments.Text = "$Comments for the uploaded file(s)";
            //
            // txtComments
            //
            txtComments.Font = new Font("Microsoft Sans Serif", 9.98019791F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtComments.ForeColor = SystemColors.ControlText;
            txtComments.Location = new Point(19, 297);
            txtComments.MaxLength = 1031;
            txtComments.Multiline = true;
            txtComments.Name = "txtComments";
            txtComments.Size = new Size(742, 40);
            txtComments.TabIndex = 36;
            //
            // cmbDatabases
            //
            cmbDatabases.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDatabases.Font = new Font("Microsoft Sans Serif", 9.98019791F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbDatabases.Location = new Point(17, 242);
            cmbDatabases.MetroColor = Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            cmbDatabases.Name = "cmbDatabases";
            cmbDatabases.Office2007ColorTheme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            cmbDatabases.PopupControl = pwDbTreeControl1;
            cmbDatabases.Size = new Size(742, 24);
            cmbDatabases.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            cmbDatabases.TabIndex = 35;
            cmbDatabases.UseBackColor = true;
            cmbDatabases.UseMetroColorsInActiveMode = true;
            cmbDatabases.UseOffice2007ColorsInActiveMode = true;
            //
            // pwDbTreeControl1
            //
            pwDbTreeControl1.BackColor = Color.AliceBlue;
            pwDbTreeControl1.ComboVisible = true;
            pwDbTreeControl1.Location = new Point(938, 76);
            pwDbTreeControl1.MenusEnabled = true;
            pwDbTreeControl1.Name = "pwDbTreeControl1";
            pwDbTreeControl1.Size = new Size(262, 278);
            pwDbTreeControl1.TabIndex = 15;
            //
            // btnUploadPS
            //
            btnUploadPS.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            btnUploadPS.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnUploadPS.ForeColor = Color.DarkBlue;
            btnUploadPS.Location = new Point(385, 364);
            btnUploadPS.Name = "btnUploadPS";
            btnUploadPS.Size = new Size(374, 33);
            btnUploadPS.TabIndex = 17;
            btnUploadPS.Text = "$Upload ProtectionSuite Device Files (*.psx) ...";
            btnUploadPS.UseVisualStyleBackColor = false;
            //
            // chkIncludeSubfolders
            //
            chkIncludeSubfolders.AutoSize = true;
            chkIncludeSubfolders.Checked = true;
            chkIncludeSubfolders.CheckState = CheckState.Checked;
            chkIncludeSubfolders.Font = new Font("Tahoma", 9.98019791F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkIncludeSubfolders.ImageAlign = ContentAlignment.MiddleRight;
            chkIncludeSubfolders.Location = new Point(71, 191);
            chkIncludeSubfolders.Name = "chkIncludeSubfolders";
            chkIncludeSubfolders.Size = new Size(145, 21);
            chkIncludeSubfolders.TabIndex = 24;
            chkIncludeSubfolders.Text = "$Include subfolders";
            //
            // lblTargetDb
            //
            lblTargetDb.AutoSize = true;
            lblTargetDb.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTargetDb.ForeColor = SystemColors.ControlText;
            lblTargetDb.Location = new Point(20, 225);
            lblTargetDb.Name = "lblTargetDb";
            lblTargetDb.Size = new Size(218, 13);
            lblTargetDb.TabIndex = 21;
            lblTargetDb.Text = "$Select target database on Protection Web ";
            //
            // txtStartingFolder
            //
            txtStartingFolder.Font = new Font("Microsoft Sans Serif", 9.98019791F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtStartingFolder.ForeColor = SystemColors.ControlText;
            txtStartingFolder.Location = new Point(17, 162);
            txtStartingFolder.Name = "txtStartingFolder";
            txtStartingFolder.Size = new Size(742, 23);
            txtStartingFolder.TabIndex = 19;
            //
            // lblStartingFolder
            //
            lblStartingFolder.AutoSize = true;
            lblStartingFolder.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblStartingFolder.ForeColor = SystemColors.ControlText;
            lblStartingFolder.Location = new Point(20, 144);
            lblStartingFolder.Name = "lblStartingFolder";
            lblStartingFolder.Size = new Size(150, 13);
            lblStartingFolder.TabIndex = 18;
            lblStartingFolder.Text = "$Select starting folder on Disk";
            //
            // btnBrowseFolder
            //
            btnBrowseFolder.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            btnBrowseFolder.Font = new Font("Tahoma", 11.16279F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnBrowseFolder.ForeColor = SystemColors.ControlText;
            btnBrowseFolder.Location = new Point(768, 162);
            btnBrowseFolder.Name = "btnBrowseFolder";
            btnBrowseFolder.Size = new Size(33, 26);
            btnBrowseFolder.TabIndex = 20;
            btnBrowseFolder.Text = "...";
            btnBrowseFolder.UseVisualStyleBackColor = true;
            //
            // rbSingle
            //
            rbSingle.AutoSize = true;
            rbSingle.Font = new Font("Tahoma", 9.98019791F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rbSingle.Location = new Point(59, 31);
            rbSingle.Name = "rbSingle";
            rbSingle.Size = new Size(262, 21);
            rbSingle.TabIndex = 15;
            rbSingle.Text = "Upload to a single destination database";
            rbSingle.UseVisualStyleBackColor = true;
            //
            // rbMultipleTarget
            //
            rbMultipleTarget.AutoSize = true;
            rbMultipleTarget.Checked = true;
            rbMultipleTarget.Font = new Font("Tahoma", 9.98019791F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rbMultipleTarget.Location = new Point(59, 57);
            rbMultipleTarget.Name = "rbMultipleTarget";
            rbMultipleTarget.Size = new Size(469, 21);
            rbMultipleTarget.TabIndex = 14;
            rbMultipleTarget.TabStop = true;
            rbMultipleTarget.Text = "$Upload to multiple destination databases (Creates databases as needed)";
            rbMultipleTarget.UseVisualStyleBackColor = true;
            //
            // chkExistingDb
            //
            chkExistingDb.CheckAlign = ContentAlignment.TopLeft;
            chkExistingDb.Font = new Font("Tahoma", 9.98019791F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkExistingDb.ForeColor = Color.DarkBlue;
            chkExistingDb.ImageAlign = ContentAlignment.MiddleLeft;
            chkExistingDb.Location = new Point(59, 86);
            chkExistingDb.Name = "chkExistingDb";
            chkExistingDb.Size = new Size(423, 41);
            chkExistingDb.TabIndex = 12;
            chkExistingDb.Text = "$Upload to the same database if file was previously downloaded from ProtectionWeb";
            //
            // btnFoo
            //
            btnFoo.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            btnFoo.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnFoo.ForeColor = SystemColors.ControlText;
            btnFoo.Location = new Point(728, 234);
            btnFoo.Name = "btnFoo";
            btnFoo.Size = new Size(42, 35);
            btnFoo.TabIndex = 23;
            btnFoo.Text = "...";
            btnFoo.UseVisualStyleBackColor = true;
            //
            // toolTip1
            //
            toolTip1.IsBalloon = true;
            //
            // folderBrowserDialog1
            //
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;
            //
            // ToolsUploadPanel
            //
            BackColor = Color.AliceBlue;
            Controls.Add(pwDbTreeControl1);
            Controls.Add(grpBulkUpload);
            Font = new Font("Tahoma", 11.16279F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = Color.DarkBlue;
            Name = "ToolsUploadPanel";
            Size = new Size(1142, 453);
            grpBulkUpload.ResumeLayout(false);
            grpBulkUpload.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDatabases)).EndInit();
            ResumeLayout(false);
        }

        #endregion
        #region Layout

        protected override void OnLayout(LayoutEventArgs e) {
            base.OnLayout(e);
            // Centers the group box and keeps it at least 1 px from the left edge. For example,
            // (1142 - 820) / 2 = 161.
            grpBulkUpload.Left = Math.Max(1, (Width - grpBulkUpload.Width) / 2);
        }

        #endregion
        #region Activation / Deactivation

        public override void OnActivated() {
            base.OnActivated();
            // The helper and tree wiring are set up only on the first activation. The handlers
            // below dereference m_oHelper, so they rely on this having run.
            if (m_oHelper == null) {
                // The helper is handed to the tree control right away, so the panel and the tree
                // use one connection object.
                m_oHelper = ((PSDispatcher)Dispatcher).WebServicesHelper;
                pwDbTreeControl1.WebServicesHelper = m_oHelper;
                pwDbTreeControl1.DbSelectionSync = ESyncDbSelection.Upload;
                // With this panel as its listener, the tree reports selection changes through
                // HandleFolderSelectionChange. The privilege mask set next limits the tree to
                // upload rights.
                pwDbTreeControl1.PWebTreeListener = this;
                pwDbTreeControl1.RequiredPrivilegeMask = ERequiredPrivilegeMask.Upload;
            }
            // Refresh repaints the combo now, so the loading text is visible before the rebuild
            // call returns.
            cmbDatabases.Text = SR.PWebTree_Loading;
            cmbDatabases.Refresh();
            RebuildPWebTree(pwDbTreeControl1);
            // After the rebuild, the tree's selected path replaces the loading text. The enable
            // check and the status cues then work from that state.
            cmbDatabases.Text = pwDbTreeControl1.FullPath;
            CheckPSUploadBtnEnabled();
            UpdateConnectionStatusCues();
        }
        #endregion
        #region Event Handlers

        private void cmbDatabases_TextChanged(object sender, EventArgs e) {
            CheckPSUploadBtnEnabled();
        }
        /// <summary>
        /// A lost connection triggers a login attempt before the popup opens, and the tree is
        /// rebuilt whether or not that login succeeds. The combo text is not reset here;
        /// HandleFolderSelectionChange updates it when a node is picked.
        /// </summary>
        private void cmbDatabases_DropDown(object sender, EventArgs e) {
            if (!m_oHelper.IsConnected) {
                m_oHelper.Login();
            }

            RebuildPWebTree(pwDbTreeControl1);
                        
            UpdateConnectionStatusCues();

        }
        private void txtStartingFolder_TextChanged(object sender, EventArgs e) {
            CheckPSUploadBtnEnabled();
        }
        private void btnUploadPS_Click(object sender, EventArgs e) {
            // These guards repeat part of CheckPSUploadBtnEnabled, but the folder's existence is
            // not checked again here.
            if ( string.IsNullOrWhiteSpace(txtStartingFolder.Text) || 
                 string.IsNullOrWhiteSpace(cmbDatabases.Text) ||
                 !m_oHelper.IsConnected) {
                return;
            }
            // Being connected does not mean the session is alive. Login is tried once, and the
            // click is dropped silently if it fails.
            if ( !m_oHelper.IsSessionAlive && !m_oHelper.Login() ){
                return;
            }

            // A three-letter extension pattern in Directory.GetFiles also matches longer
            // extensions that start with it. An empty folder yields an empty array, which is still
            // handed to the dialog.
            SearchOption oSearchOption = chkIncludeSubfolders.Checked ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            List<string> cFiles = new List<string>();
            // The search option is turned back into a boolean, because that is what this helper
            // takes.
            FileHelper.AddReadableFiles(cFiles, txtStartingFolder.Text, "*.psx", oSearchOption == SearchOption.AllDirectories);
            m_asFilePaths = cFiles.ToArray();

            // Unchecked rbSingle means the multiple-target mode. The dialog is disposed once its
            // modal loop ends.
            using (BulkUploadStatusDialog dialog = new BulkUploadStatusDialog(PSDispatcher, m_oHelper, m_asFilePaths, txtStartingFolder.Text, rbSingle.Checked, chkExistingDb.Checked, txtComments.Text)) {
                // Owning the dialog by the top-level window makes it modal over the whole form,
                // not only this panel.
                dialog.ShowDialog(TopLevelControl);
            }
            // a failed login ends it by hiding it, which under Mono leaves its owner disabled
            TopLevelControl.Enabled = true;
        }
        private void btnBrowseFolder_Click(object sender, EventArgs e) {
            // This overrides the designer's MyComputer root. The dialog always opens at the
            // default personal folder, not at the last chosen path.
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
            folderBrowserDialog1.SelectedPath = FileHelper.DefaultPersonalFolder;
            folderBrowserDialog1.ShowNewFolderButton = false;
            DialogResult oResult = folderBrowserDialog1.ShowDialog(this);
            if (oResult == DialogResult.OK) {
                txtStartingFolder.Text = folderBrowserDialog1.SelectedPath;
                // Only a browsed path updates the tool tip. A path typed by hand keeps whatever
                // tip was set before.
                toolTip1.SetToolTip(txtStartingFolder, txtStartingFolder.Text);
            }
            // Also runs on cancel, so the button reflects any typed path.
            CheckPSUploadBtnEnabled();
        }

        /// <summary>
        /// Called by the tree control as its listener. For any action other than the three below,
        /// only the combo text changes and the popup stays open.
        /// </summary>
        public void HandleFolderSelectionChange(object oDbInfo, EDbTreeControlAction eAction) {
            cmbDatabases.Text = pwDbTreeControl1.FullPath;
            switch(eAction) {
            case EDbTreeControlAction.NormalSelection:
            case EDbTreeControlAction.NodeRenamed:
            case EDbTreeControlAction.MenuDelete: {
                    cmbDatabases.PopupContainer.HidePopup();
                    // Focus moves to the next input the user still has to supply.
                    if ( string.IsNullOrWhiteSpace(txtStartingFolder.Text) ) {
                        txtStartingFolder.Focus();
                    } else {
                        btnUploadPS.Focus();
                }
            }
            break;
            }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Replaces the designer texts with localized strings. It runs once, from the constructor,
        /// so strings are not reloaded later. The folder dialog description is assigned twice, and
        /// the value set last is the one kept.
        /// </summary>
        private void InitializeLiterals() {
            folderBrowserDialog1.Description = CysaRo.LocalizedStrings.SR.BrowserSelectFolder;

            grpBulkUpload.Text       = SR.PWebToolPnl_GrpMulti;
            rbSingle.Text            = SR.PWebToolPnl_UpSingle;
            rbMultipleTarget.Text    = SR.PWebToolPnl_UpMulti;
            chkExistingDb.Text       = SR.PWebToolPnl_Prev;
            chkIncludeSubfolders.Text= SR.PWebToolPnl_SubF;
            lblStartingFolder.Text   = SR.PWebToolPnl_Folder;
            lblTargetDb.Text         = SR.PWebToolPnl_DB;
            btnUploadPS.Text         = SR.PWebToolPnl_BtnUpProtSuite;
            lblComments.Text         = SR.PWebToolPnl_CommentsTitle;
            folderBrowserDialog1.Description = SR.PWebToolPnl_Folder;
        }
        /// <summary>
        /// Directory.Exists is false for a path that is missing, inaccessible or malformed, so a
        /// typed path enables the button only once it names a real folder.
        /// </summary>
        private void CheckPSUploadBtnEnabled() {
            // The loading text counts as a non-empty database here until FullPath replaces it.
            btnUploadPS.Enabled = m_oHelper.IsConnected && 
                                  !string.IsNullOrWhiteSpace(txtStartingFolder.Text) &&
                                  Directory.Exists(txtStartingFolder.Text) &&
                                  !string.IsNullOrWhiteSpace(cmbDatabases.Text);
        }
        #endregion
    }
}
