/*
 * A modal dialog lets the user pick the destination database for an upload from a database tree
 * that drops down under a combo box, and it also collects comments and two checkbox choices. The
 * constructor hands the upload helper to the tree and registers the dialog as the tree's listener.
 * When the dialog is shown, it either rebuilds the tree or, when no upload database exists,
 * reports an error and cancels. OK writes the selected node's Tag into the helper, and a
 * non-cancel close without a selection is refused. The second class builds a hint-button bar whose
 * Close and previous-work buttons appear only for certain products.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CysaRo;
using Obsaro.UI.Shared;
using Obsaro.PSLib.LocalizedStrings;
using Syncfusion.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Dialog querying the destination database for a file upload.
	/// </summary>
	public class QueryUploadDbDialog : Form, IPWebTreeListener
	{
		/// <summary>
		/// Gets or sets the path of the file to be uploaded.
		/// </summary>
		/// <value>The path of the file to be uploaded.</value>
		public String FilePath
		{
			get;
			set;
		}


		/// <summary>
		/// Gets the entered upload comments.
		/// </summary>
		/// <value>The upload comments.</value>
		public String Comments
		{
			get { return txtComments.Text; }
		}

		/// <summary>
		/// Indicates if the upload is to the same DB the file was downloaded from.
		/// </summary>
		/// <value><c>true</c> if upload is to the same downloaded DB; otherwise, <c>false</c>.</value>
		public bool IsUploadToPrevDb
		{
			get { return chkPrevDb.Checked; }
		}

		/// <summary>
		/// Indicates if the selected DB will be used as upload destination for all
		/// consecutive batch uploads.
		/// </summary>
		/// <value><c>true</c> if consecutive batch uploads should use the same destination;
		/// otherwise, <c>false</c>.</value>
		public bool IsReuseSameDB
		{
			get
			{
				// True in either of two cases: the user left the shown, enabled repeat box
				// checked, or the helper has fewer than two upload databases. For example, with
				// one database the length is 1, which is less than 2, so reuse is true even while
				// the checkbox is hidden.
				return m_bShowRepeatOption && chkRepeat.Enabled && chkRepeat.Checked ||
					m_oHelper.UploadDbInfos != null && m_oHelper.HasUploadDB && ((object[])m_oHelper.UploadDbInfos).Length < 2;
			}
		}


		/// <summary>
		/// Initializes a new instance of the QueryUploadDbDialog.
		/// </summary>
		/// <param name="oHelper">Upstream event listener helper.</param>
		/// <param name="bShowRepeatOption">if set to <c>true</c> the repeat option is displayed.</param>
		/// <param name="bEnableUsePrevPWebDb">if set to <c>true</c> the DB of download is available as destination.</param>
		public QueryUploadDbDialog(Obsaro.PSLib.IO.ProtectionWebServicesHelper oHelper, Boolean bShowRepeatOption,
			Boolean bEnableUsePrevPWebDb)
		{
			InitializeComponent();
			InitializeLiterals();

			m_oHelper = oHelper;
			m_bShowRepeatOption = bShowRepeatOption;

			// Checked by default, so reuse is the default whenever the box is shown;
			// UpdateVisualCues decides whether it is visible and enabled.
			chkRepeat.Checked = true;

			// The designer also gives btnOK DialogResult.OK, and this handler stores the selection
			// before the close is checked in OnClosing.
			btnOK.Click += new EventHandler(btnOK_Click);

			// The tree reads its databases through the same helper whose SelectedUploadDB is set
			// on OK, and it reports selection changes back through HandleFolderSelectionChange.
			dbTree.WebServicesHelper = m_oHelper;
			dbTree.DbSelectionSync = ESyncDbSelection.Upload;
			dbTree.PWebTreeListener = this;
			dbTree.RequiredPrivilegeMask = ERequiredPrivilegeMask.Upload;

			// we'll redirect user on how to create DB if needed
			dbTree.ComboVisible = false;

			// Checked and enabled both follow the flag, so when the flag is false IsUploadToPrevDb
			// stays false and the user cannot change it.
			chkPrevDb.Checked = chkPrevDb.Enabled = bEnableUsePrevPWebDb;

			lblStatus.Text = string.Empty;
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Form.Shown"/> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// The loading text is painted before the rebuild, which may be slow, so the combo does
			// not look empty while it runs.
			System.Threading.Thread.Sleep(0);
			cmbDatabases.Text = Obsaro.PSLib.LocalizedStrings.SR.PWebTree_Loading;
			cmbDatabases.Refresh();

			UpdateVisualCues();

			Cursor = Cursors.WaitCursor;
			this.Refresh();

			// When there is no upload database, setting DialogResult to Cancel closes the modal
			// dialog, and OnClosing then skips the selection check.
			if (m_oHelper.HasAnyUploadDb)
			{
				this.Refresh();
				dbTree.Rebuild();
			}
			else
			{
				MessageBox.Show(this, Obsaro.PSLib.LocalizedStrings.SR.PSDispatcher_PWebNoUploadDB, CysaRo.LocalizedStrings.SR.Error,
					MessageBoxButtons.OK, MessageBoxIcon.Error);

				// what if user did not login? prevent upload
				DialogResult = DialogResult.Cancel;
				this.Hide();
			}

			// Undoes the wait cursor set above on both paths.
			TopLevelControl.Cursor = Cursors.Default;
		}


		/// <summary>
		/// Cancel dialog close if database is not selected.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			// Cancel-result closes skip validation, so Cancel, Escape and the no-database path in
			// OnShown always close.
			if (DialogResult != DialogResult.Cancel)
			{
				if (dbTree.SelectedNode == null)
					e.Cancel = true;

				// The required hint becomes visible on every non-cancel close attempt, including
				// ones that succeed.
				lblRequired.Visible = true;
			}
		}


		private void btnOK_Click(object sender, EventArgs e)
		{
			// With no node selected, the helper keeps its earlier value, and OnClosing then blocks
			// the close.
			if (dbTree.SelectedNode != null)
				m_oHelper.SelectedUploadDB = dbTree.SelectedNode.Tag;
			
			DialogResult = DialogResult.OK;
		}


		#region IPWebTreeListener Members

		/// <summary>
		/// Handles a change of the selected database folder.
		/// </summary>
		/// <param name="oDbInfo">The database info.</param>
		/// <param name="eAction">The tree action.</param>
		public void HandleFolderSelectionChange(Object oDbInfo,
			EDbTreeControlAction eAction)
		{
			// The combo shows the tree's full path after every action, but only the listed actions
			// close the popup and move focus to OK.
			cmbDatabases.Text = dbTree.FullPath;

			switch (eAction)
			{
				case EDbTreeControlAction.NormalSelection:
				case EDbTreeControlAction.NodeRenamed:
				case EDbTreeControlAction.MenuDelete:
					cmbDatabases.PopupContainer.HidePopup();
					btnOK.Focus();
					break;
			}
		}

		#endregion


		#region Visual Cues

		/// <summary>
		/// Connection state gates the OK button, the combo and the repeat box, so nothing can be
		/// chosen until the helper is logged on.
		/// </summary>
		private void UpdateVisualCues()
		{
			bool bLoggedOn = m_oHelper.IsConnected;

			// controls that have no purpose unless m_oHelper logon
			chkRepeat.Enabled = btnOK.Enabled = cmbDatabases.Enabled = bLoggedOn;
				

			// Shown only with more than one upload database, which mirrors the fewer-than-two case
			// in IsReuseSameDB. With three databases the box appears; with one it stays hidden and
			// reuse is implied.
			chkRepeat.Visible = m_bShowRepeatOption && chkRepeat.Enabled && m_oHelper.HasUploadDB && m_oHelper.UploadDbInfos != null &&
                			((Array)m_oHelper.UploadDbInfos).Length > 1;
			lblStatus.Text = bLoggedOn ? CysaRo.LocalizedStrings.SR.EvroviaWeb_ConnectedAs(m_oHelper.ConnectedUserName) : m_oHelper.NotConnectedText;
		}
		#endregion


		#region Private Methods
		/// <summary>
		/// Must run after InitializeComponent, because it overwrites the designer's "$" placeholder
		/// texts on controls that only exist after that call.
		/// </summary>
		private void InitializeLiterals()
		{
			Text = Obsaro.PSLib.LocalizedStrings.SR.QueryUploadDB_Title;
			btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
			btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
			chkRepeat.Text = Obsaro.PSLib.LocalizedStrings.SR.QueryUploadDB_Repeat;
			lblDatabase.Text = Obsaro.PSLib.LocalizedStrings.SR.QueryUploadDB_DB;
			lblRequired.Text = Obsaro.PSLib.LocalizedStrings.SR.QueryUploadDB_reqd;
			lblComments.Text = Obsaro.PSLib.LocalizedStrings.SR.QueryUploadDB_Comment;
			chkPrevDb.Text = Obsaro.PSLib.LocalizedStrings.SR.QueryUploadDB_PrevDB;
		}


		#endregion Private Methods

		#region Private Members

		/// <summary>
		/// Saved from the constructor and read both by IsReuseSameDB and by UpdateVisualCues.
		/// </summary>
		private Boolean m_bShowRepeatOption;
		private Obsaro.PSLib.IO.ProtectionWebServicesHelper m_oHelper;

		#endregion Private Members


		#region Designer Code

		private System.ComponentModel.IContainer components = null;
		private HintPanelButton btnCancel;
		private HintPanelButton btnOK;
		private Syncfusion.Windows.Forms.BannerTextProvider bannerTextProvider1;
		private ToolTip toolTip1;
		private Label lblRequired;
		private Panel panel1;
		private CheckBox chkPrevDb;
		private Label lblStatus;
		private CheckBox chkRepeat;
		private Label lblDatabase;
		private Label lblComments;
		private TextBox txtComments;
		private Syncfusion.Windows.Forms.Tools.ComboDropDown cmbDatabases;
		private DbTreeControl dbTree;

		/// <summary>
		///Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
		{
			// Disposes the components container, which owns the buttons, the banner provider and
			// the tooltip created with it.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.bannerTextProvider1 = new Syncfusion.Windows.Forms.BannerTextProvider(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblRequired = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dbTree = new DbTreeControl();
			this.lblComments = new System.Windows.Forms.Label();
			this.txtComments = new System.Windows.Forms.TextBox();
			this.chkPrevDb = new System.Windows.Forms.CheckBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.cmbDatabases = new Syncfusion.Windows.Forms.Tools.ComboDropDown();
			this.chkRepeat = new System.Windows.Forms.CheckBox();
			this.lblDatabase = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbDatabases)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((Int32)(((Byte)(212)))), ((Int32)(((Byte)(228)))), ((Int32)(((Byte)(250)))));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnCancel.Location = new System.Drawing.Point(675, 362);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(112, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "$Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(((Int32)(((Byte)(212)))), ((Int32)(((Byte)(228)))), ((Int32)(((Byte)(250)))));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnOK.Location = new System.Drawing.Point(544, 361);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(112, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "$OK";
			this.btnOK.UseVisualStyleBackColor = false;
			// 
			// lblRequired
			// 
			this.lblRequired.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
			this.lblRequired.AutoSize = true;
			this.lblRequired.ForeColor = System.Drawing.Color.FromArgb(((Int32)(((Byte)(0)))), ((Int32)(((Byte)(0)))), ((Int32)(((Byte)(192)))));
			this.lblRequired.Location = new System.Drawing.Point(12, 385);
			this.lblRequired.Name = "lblRequired";
			this.lblRequired.Size = new System.Drawing.Size(157, 18);
			this.lblRequired.TabIndex = 37;
			this.lblRequired.Text = "$*Database is required";
			this.lblRequired.Visible = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((Int32)(((Byte)(255)))), ((Int32)(((Byte)(240)))), ((Int32)(((Byte)(225)))));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.dbTree);
			this.panel1.Controls.Add(this.lblComments);
			this.panel1.Controls.Add(this.txtComments);
			this.panel1.Controls.Add(this.chkPrevDb);
			this.panel1.Controls.Add(this.lblStatus);
			this.panel1.Controls.Add(this.cmbDatabases);
			this.panel1.Controls.Add(this.chkRepeat);
			this.panel1.Controls.Add(this.lblDatabase);
			this.panel1.Location = new System.Drawing.Point(63, 28);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(724, 302);
			this.panel1.TabIndex = 43;
			// 
			// dbTree
			// 
			this.dbTree.BackColor = System.Drawing.Color.AliceBlue;
			this.dbTree.ComboVisible = true;
			this.dbTree.Location = new System.Drawing.Point(57, 264);
			this.dbTree.MenusEnabled = true;
			this.dbTree.Name = "dbTree";
			this.dbTree.Size = new System.Drawing.Size(403, 222);
			this.dbTree.TabIndex = 44;
			// 
			// lblComments
			// 
			this.lblComments.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblComments.Location = new System.Drawing.Point(10, 94);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new System.Drawing.Size(202, 40);
			this.lblComments.TabIndex = 46;
			this.lblComments.Text = "$Comments";
			this.lblComments.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtComments
			// 
			this.txtComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.txtComments.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtComments.Location = new System.Drawing.Point(224, 94);
			this.txtComments.MaxLength = 1031;
			this.txtComments.Multiline = true;
			this.txtComments.Name = "txtComments";
			this.txtComments.Size = new System.Drawing.Size(442, 40);
			this.txtComments.TabIndex = 45;
			// 
			// chkPrevDb
			// 
			this.chkPrevDb.Location = new System.Drawing.Point(224, 179);
			this.chkPrevDb.Name = "chkPrevDb";
			this.chkPrevDb.Size = new System.Drawing.Size(442, 53);
			this.chkPrevDb.TabIndex = 2;
			this.chkPrevDb.Text = "$Upload to the same database if file was previously downloaded from ProtectionWeb";
			this.chkPrevDb.UseVisualStyleBackColor = true;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.ForeColor = System.Drawing.Color.DarkGoldenrod;
			this.lblStatus.Location = new System.Drawing.Point(227, 30);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(180, 18);
			this.lblStatus.TabIndex = 42;
			this.lblStatus.Text = "$Logged in as (username)";
			// 
			// cmbDatabases
			// 
			this.cmbDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDatabases.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.cmbDatabases.Location = new System.Drawing.Point(224, 55);
			this.cmbDatabases.MetroColor = System.Drawing.Color.FromArgb(((Int32)(((Byte)(17)))), ((Int32)(((Byte)(158)))), ((Int32)(((Byte)(218)))));
			this.cmbDatabases.Name = "cmbDatabases";
			this.cmbDatabases.Office2007ColorTheme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
			this.cmbDatabases.PopupControl = this.dbTree;
			this.cmbDatabases.Size = new System.Drawing.Size(442, 25);
			this.cmbDatabases.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
			this.cmbDatabases.TabIndex = 0;
			this.cmbDatabases.UseBackColor = true;
			this.cmbDatabases.UseMetroColorsInActiveMode = true;
			this.cmbDatabases.UseOffice2007ColorsInActiveMode = true;
			// 
			// chkRepeat
			// 
			this.chkRepeat.AutoSize = true;
			this.chkRepeat.Location = new System.Drawing.Point(225, 149);
			this.chkRepeat.Name = "chkRepeat";
			this.chkRepeat.Size = new System.Drawing.Size(235, 22);
			this.chkRepeat.TabIndex = 1;
			this.chkRepeat.Text = "$Use same database for all files";
			this.chkRepeat.UseVisualStyleBackColor = true;
			// 
			// lblDatabase
			// 
			this.lblDatabase.Location = new System.Drawing.Point(33, 56);
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Size = new System.Drawing.Size(179, 23);
			this.lblDatabase.TabIndex = 39;
			this.lblDatabase.Text = "$Upload to Database";
			this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// QueryUploadDbDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(850, 417);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblRequired);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QueryUploadDbDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "$File Upload - Destination Database";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbDatabases)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion Designer Code
	}

	#region Panel Designer
	/// <summary>
	/// Wrapper defining common test detail setup elements.
	/// </summary>
	public class TestDetailsOuterPanelBase : DetailsOuterPanelBase
	{
		#region Constructors and Destructors
		/// <summary>
		/// Initializes a new instance of the TestDetailsOuterPanelBase.
		/// </summary>
		public TestDetailsOuterPanelBase()
		{
			// Resizes the base panel's inner tab form and tab control, so those base members must
			// already exist when this runs.
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// Builds the ui.
		/// </summary>
		protected override void BuildUI()
		{
			base.BuildUI();

			// One click handler serves every hint button, and each button passes a different
			// EButtonHint value to it.
			HintText = Obsaro.PSLib.LocalizedStrings.SR.TestResults_Hint;
			EventHandler oClick = new EventHandler(hintButton_Clicked);

			// The order of this array matters, because the code below refers to the Close and
			// previous-work buttons by index.
			HintControls = new Control[]{
				new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_Edit, oClick, EButtonHint.EditTests),
				new HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_Save, oClick, EButtonHint.Save),
				new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_CloseFile, oClick, EButtonHint.Close),
				new HintPanelButton(Obsaro.PSLib.LocalizedStrings.SR.BtnPrevWork, oClick, EButtonHint.PrevTravelerWork),
				new HintPanelButton(Obsaro.PSLib.LocalizedStrings.SR.BtnTools, oClick, EButtonHint.Tools),
				new HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_Run, oClick, EButtonHint.Run,
					!ProtSuite.IsOfficeProduct)
			};

			((IHintButton)this.HintControls[2]).AutofitToText();
			((IHintButton)this.HintControls[3]).AutofitToText();

			// Indices 2 and 3 are the CloseFile and PrevTravelerWork buttons, and they are visible
			// only for the field-test, electrician or inspector products.
			HintControls[2].Visible = HintControls[3].Visible = 
				ProtSuite.IsFieldTestProduct || ProtSuite.IsElectricianProduct ||
				ProtSuite.IsInspectorProduct;
		}

        /// <summary>
		///Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region "Windows Form Designer generated code "

		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)m_oHintPanel).BeginInit();
			m_oInnerTabForm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)m_oInnerTabControl).BeginInit();
			SuspendLayout();
			//
			//m_oInnerTabForm
			//
			m_oInnerTabForm.ClientSize = new System.Drawing.Size(799, 467);
			//
			//m_oInnerTabControl
			//
			m_oInnerTabControl.Size = new System.Drawing.Size(799, 467);
			//
			//TestDetailsOuterPanelBase
			//
			Name = "TestDetailsOuterPanelBase";
			((System.ComponentModel.ISupportInitialize)m_oHintPanel).EndInit();
			m_oInnerTabForm.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)m_oInnerTabControl).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
	#endregion
}
