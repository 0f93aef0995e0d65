/*
 * Shows one editor per firmware constraint held in the session preferences. On first activation it
 * creates the editors and indexes them by FwType. Later changes to the preferences' F6Metadata
 * mark the panel for resync, and ResyncToModel then refreshes the same editors. A lock flag in the
 * metadata shows the locked label and disables every editor. When the product supports the web
 * service, two hint buttons log in on demand: one fetches fresh metadata and repopulates the
 * editors, the other picks a firmware package and saves it to disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.IO;
using Obsaro.Preferences;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.PSLib.ProtectionWeb.Device;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Shows the instrument firmware requirements held in the session preferences.
	/// </summary>

    public class FirmwarePreferencesPanel : PSLeafPanelBase, ICellChangeListener
	{
		#region Private member variables

		private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlNOrth;
        private AutoLabel lblTitle;
        private System.Windows.Forms.Label lblLocked;
        private BorderLayout borderLayout1;
        private System.Windows.Forms.Panel pnlCenter;
        private FlowLayout flowLayout1;
        private HintPanelButton m_oUpdateButton;
        private HintPanelButton m_oDownloadButton;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Acquire the ProtectionWeb helper lazily to avoid complications in the designer.
        /// </summary>
        private IO.ProtectionWebServicesHelper oPWebHelper
        {
            get
            {
                // Nothing is cached here, so each use reads the singleton again.
                return IO.ProtectionWebServicesHelper.SingletonInstance;
            }
        }

		/// <summary>
		/// Backing store for whether this panel has been activated (this only happens once).
        /// This is used to initialize state which does not depend on whether everything is
        /// still in the base reconstitute state.
		/// </summary>
		private string m_sWatermark;

		/// <summary>
		/// Text the designer gives the panel's watermark; drawn faintly across the panel when set.
		/// </summary>
		public string WatermarkString
		{
			get { return m_sWatermark; }
			set { m_sWatermark = value; Invalidate(); }
		}

		/// <summary>
		/// The base panel paints first, then the watermark is centred over the whole client area.
		/// Its colour is ForeColor with alpha 40 of 255, which keeps it faint. InitializeComponent
		/// sets the watermark to an empty string, so by default nothing extra is drawn.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			if (string.IsNullOrEmpty(m_sWatermark))
				return;
			using (System.Drawing.Brush oBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(40, ForeColor)))
			using (System.Drawing.StringFormat oFormat = new System.Drawing.StringFormat { Alignment = System.Drawing.StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center })
				e.Graphics.DrawString(m_sWatermark, Font, oBrush, ClientRectangle, oFormat);
		}

		/// <summary>
		/// Becomes true only at the end of the first OnActivated. Until then the editors do not
		/// exist, and ResyncToModel does nothing.
		/// </summary>
		private bool m_bHasActivated = false;

		/// <summary>
		/// Backing store for whether this panel is in ResyncToModel.
        /// This is used to suppress updates occuring from populating
        /// the grid, which would then result in re-syncing back to
        /// the preferences model.
		/// </summary>
		private bool m_bInResync;

        /// <summary>
        /// Holds the constraint list read at first activation. Refreshes in
        /// PopulateConstraintControls read the list again from the preferences instead.
        /// </summary>
        private List<FirmwareConstraint> m_cConstraints;

        /// <summary>
        /// One editor per firmware type. Dictionary.Add throws on a repeated FwType, so each type
        /// may appear only once in a constraint list. SetLockedCue walks these values to enable or
        /// disable them all.
        /// </summary>
        private Dictionary<EFirmwareType, FirmwareConstraintEditor> m_cControls = new Dictionary<EFirmwareType, FirmwareConstraintEditor>();

		#endregion

		#region constructor, dispose, initialize literals.

        /// <summary>
        /// Initializes a new instance of the FirmwarePreferencesPanel class.
        /// </summary>
        public FirmwarePreferencesPanel()
        {
            InitializeComponent();
            InitializeLiterals();

            // Set PreferredLocation to Multiple take effect
            // If Panel is dock inside a form, the PreferredLocation value will be ignored.
            this.PreferredLocation = new System.Drawing.Point( 5, 5 );

            // The buttons are created only when the web service is supported. Otherwise both
            // fields stay null, which is why LicenseUpdated checks the same flag before touching
            // them.
            if(ProtSuite.SupportsPWeb)
            {
                m_oUpdateButton = new HintPanelButton(SR.FWPrefs_Update, new EventHandler(btnUpdate_Click));
                m_oDownloadButton = new HintPanelButton(SR.FWAdmin_BtnDownload,new EventHandler(btnDownload_Click));
                m_oUpdateButton.AutofitToText();
                m_oDownloadButton.AutofitToText();
                // The two buttons are handed to the base panel as its hint controls.
                this.HintControls = new Control[] { m_oUpdateButton, m_oDownloadButton };
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.pnlNOrth = new System.Windows.Forms.Panel();
            this.lblTitle = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.lblLocked = new System.Windows.Forms.Label();
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.pnlNOrth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // pnlCenter
            // 
            this.pnlCenter.Location = new System.Drawing.Point(0, 51);
            this.borderLayout1.SetMinimumSize(this.pnlCenter, new System.Drawing.Size(775, 392));
            this.pnlCenter.Name = "pnlCenter";
            this.borderLayout1.SetPosition(this.pnlCenter, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.pnlCenter, new System.Drawing.Size(200, 100));
            this.pnlCenter.Size = new System.Drawing.Size(930, 438);
            this.pnlCenter.TabIndex = 30;
            // 
            // pnlNOrth
            // 
            this.pnlNOrth.Controls.Add(this.lblTitle);
            this.pnlNOrth.Controls.Add(this.lblLocked);
            this.pnlNOrth.Location = new System.Drawing.Point(0, 0);
            this.borderLayout1.SetMinimumSize(this.pnlNOrth, new System.Drawing.Size(775, 51));
            this.pnlNOrth.Name = "pnlNOrth";
            this.borderLayout1.SetPosition(this.pnlNOrth, Syncfusion.Windows.Forms.Tools.BorderPosition.North);
            this.borderLayout1.SetPreferredSize(this.pnlNOrth, new System.Drawing.Size(644, 51));
            this.pnlNOrth.Size = new System.Drawing.Size(930, 51);
            this.pnlNOrth.TabIndex = 28;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = false;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Blue;
            this.lblTitle.Location = new System.Drawing.Point(99, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(350, 24);
            this.lblTitle.TabIndex = 28;
            this.lblTitle.Text = "$Instrument Firmware Requirements";
            // 
            // lblLocked
            // 
            this.lblLocked.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocked.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblLocked.Location = new System.Drawing.Point(475, 12);
            this.lblLocked.Name = "lblLocked";
            this.lblLocked.Size = new System.Drawing.Size(356, 27);
            this.lblLocked.TabIndex = 27;
            this.lblLocked.Text = "$Locked by Administrator";
            this.lblLocked.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLocked.Visible = false;
            // 
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.VGap = 0;
            // 
            // flowLayout1
            // 
            this.flowLayout1.ContainerControl = this.pnlCenter;
            this.flowLayout1.TopMargin = 5;
            // 
            // FirmwarePreferencesPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlNOrth);
            this.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.DarkBlue;
            this.Name = "FirmwarePreferencesPanel";
            this.Size = new System.Drawing.Size(930, 489);
            this.WatermarkString = "";
            this.pnlNOrth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#endregion


		#region PanelBase overrides
        /// <summary>
        /// Raises the <see cref="E:OnActivated"/> event.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            // This runs on every activation, before the first-time guard, so button visibility
            // follows the current product tier even after the editors exist.
            this.LicenseUpdated();

            if (m_bHasActivated) 
            {
                return;
            }
            
            FirmwareConstraintList cList = ProtSuite.SessionF6Preferences.F6Metadata.FirmwareConstraintList;

            m_cConstraints = cList.Constraints;

            // Each editor goes into pnlCenter, where flowLayout1 arranges them in order. If an
            // FwType repeats, the editor is already in the panel when the dictionary Add throws.
            foreach(FirmwareConstraint oConstraint in m_cConstraints)
            {
                FirmwareConstraintEditor oEditor = new FirmwareConstraintEditor(oConstraint, false);

                pnlCenter.Controls.Add(oEditor);

                m_cControls.Add(oConstraint.FwType, oEditor);
            }

            // The lock is applied only after all editors exist, so each one gets the enabled
            // state.
            this.SetLockedCue(cList.IsModifiedByAdmin);

            m_bHasActivated = true;
        }

        private void btnUpdate_Click(object oSender, EventArgs e)
        {
            // Login is tried only when not already connected. A failed login ends the handler
            // without fetching.
            if (!this.oPWebHelper.IsConnected && !this.oPWebHelper.Login())
            {
                return;
            }
            // The editors are repopulated right away rather than waiting for a preferences-changed
            // resync.
            this.oPWebHelper.FetchF6Metadata();
            this.PopulateConstraintControls();
        }

        private void btnDownload_Click(object oSender, EventArgs e)
        {
            if (!this.oPWebHelper.IsConnected && !this.oPWebHelper.Login())
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            // The top-level control is the dialog's owner. The shared helper gives the dialog its
            // connection.
            using (FirmwareSelectionDialog oDlg = new FirmwareSelectionDialog(this.TopLevelControl, this.oPWebHelper, false))
            {
                if(DialogResult.OK == oDlg.ShowDialog(this.TopLevelControl))
                {
                    // This runs only on OK; a cancelled selection downloads nothing.
                    this.DownloadFirmware(oDlg.SelectedFirmware);
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Implements the standard logic to copy values from the preferences model to the panel.  While in this method
        /// the panel will not attempt to synch back to the preferences - a good example is updating cell renderers.
        /// </summary>
        protected override void ResyncToModel()                
        {
            // Before first activation there are no editors to fill, and OnActivated will build
            // them from the current preferences anyway.
            if (!m_bInResync && m_bHasActivated) 
            {
                m_bInResync = true;                
                
                PopulateConstraintControls();
                
                m_bInResync = false;
            }
        }

		#endregion

		#region ICellChangeListener Members

		/// <summary>
		/// Listens to changes to cells ina bound grid.
		/// </summary>
        public void CellChanged(BoundGrid oSrcGrid,
            int            ixRow,
            int            ixColumn,
            object         oDataSource,
            string         sDataMember,
            object         oTag,
            object         oNewValue,
            object         oOldValue)
		{			
		}

		#endregion


        #region HandlePreferencesChanged

        /// <summary>
        /// When the model changes tell the panel it need to be resync'd.
        /// </summary>
        /// <param name="e"></param>
        protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
        {
            base.HandlePreferencesChanged(e);
            // Only a changed F6Metadata value marks the panel for resync; other preference changes
            // leave it as it is.
            if (e.Value is Obsaro.F6.Model.F6Metadata)
            {
                this.NeedsResync = true;
            }
        }

        #endregion

        #region private instance functions

        private void InitializeLiterals()
        {
            lblLocked.Text = SR.PrefGen_FwLocked;
            lblTitle.Text = SR.PrefGen_InstrFW;
        }

        private void PopulateConstraintControls()
        {
            FirmwareConstraintList cList = ProtSuite.SessionF6Preferences.F6Metadata.FirmwareConstraintList;

            foreach(FirmwareConstraint oConstraint in cList.Constraints)
            {
                // An FwType that was not present at first activation gets a new editor here.
                FirmwareConstraintEditor oEditor;
                // An editor that already exists gets the new constraint in place. Editors whose
                // FwType is missing from the current list are left as they are.
                if (m_cControls.TryGetValue(oConstraint.FwType, out oEditor))
                {
                    oEditor.SetConstraint(oConstraint);
                }
                else
                {
                    oEditor = new FirmwareConstraintEditor(oConstraint, false);
                    pnlCenter.Controls.Add(oEditor);
                    m_cControls.Add(oConstraint.FwType, oEditor);
                }
            }

            // The lock is checked again here so that editors added during this pass get the right
            // enabled state too.
            SetLockedCue(cList.IsModifiedByAdmin);
        }

        private void SetLockedCue(bool bIsLocked)
        {
            lblLocked.Visible = bIsLocked;

            foreach(FirmwareConstraintEditor oEditor in m_cControls.Values)
            {
                oEditor.SetEnabled(!bIsLocked);
            }
        }

        private void DownloadFirmware(FirmwareInfo oInfo)
        {
            if(null == oInfo)
            {
                return;
            }
            // This only proposes a file name; the user can change it in the save dialog.
            string sTargetFilename = oInfo.MakeDestFilename("");
            DownloadFileResponse oResponse = null;

            using (SaveFileDialog oDlg = new SaveFileDialog())
            {
                oDlg.Filter = SR.FWAdmin_PkgOnlyFilter;
                oDlg.DefaultExt = ".pkg";
                oDlg.FileName = sTargetFilename;
                oDlg.CheckPathExists = true;
                oDlg.ValidateNames = true;
                oDlg.AddExtension = true;
                oDlg.OverwritePrompt = true;
                // Cancelling the save dialog ends the method before any download starts.
                if (DialogResult.OK != oDlg.ShowDialog(this.TopLevelControl)) 
                {
                    return;
                }
                sTargetFilename = oDlg.FileName;
            }
            // The download starts after the dialog is disposed and writes to the path the user
            // confirmed.
            oResponse = this.oPWebHelper.DownloadFirmwareFile(oInfo, sTargetFilename);
            if (null == oResponse || !oResponse.Success)
            {
                // A null response gets the generic unknown-error text. A failed response gets its
                // own exception message wrapped in the list-error text.
                string sErrordetails = (null == oResponse ? SR.FWAdmin_UnknownError : SR.FWAdmin_ListError(oResponse.ExceptionMessage));
                MessageBox.Show(this.TopLevelControl, sErrordetails, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LicenseUpdated()
        {
            // A basic product hides both web-service buttons, and any other tier shows them.
            bool bIsBasicTester = ProtSuite.IsBasicProduct;

            if (ProtSuite.SupportsPWeb)
            {
                m_oUpdateButton.Visible = !bIsBasicTester;
                m_oDownloadButton.Visible = !bIsBasicTester;
            }
        }

        #endregion
        
    }
}
