/*
 * Provides an admin panel where a connected user edits per-firmware-type version constraints and
 * uploads or manages firmware packages on the server. The constructor builds one
 * FirmwareConstraintEditor per constraint in the session preferences, keyed by type in
 * m_cControls, and Apply, Revert and resync all share these editors. BasicResyncToServer fetches
 * metadata and calls PopulateConstraintControls, which loads the server firmware list into the
 * editors and sets each editor's constraint from that metadata. An edit shows Apply and Revert and
 * runs validation. Apply copies editor values into the web-services metadata, saves it and
 * broadcasts a reload hint, while the Versions hint button opens a popup that leads to upload or
 * manage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Metadata;
using Obsaro.Preferences;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Device;
using CysaRo;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Enabled reflects the outcome of the last BasicResyncToServer, and the Versions button is
	/// added to the inherited hint controls rather than placed in a panel.
	/// </summary>
	public class FirmwareAdminPanel : PWebLeafPanelBase
	{
		/// <summary>
		/// Tag values attached to the two Versions menu items, read back by menuVersions_Clicked to
		/// choose its path.
		/// </summary>
		private enum EVersionHint
		{
			Upload,
			Manage
		}

		public override string HelpContext => "298";

		private const int s_ixRow1stEntry = 3;
		private const string s_sOPTIONS = "InspectOptions";
		private const int TABLEHD = 1;
		private const int COLHD = 2;
		private const int SNUM = 1;
		private const int CPU = 2;
		private const int MDL = 3;
		private const int CDT = 4;
		private const int FVER = 5;
		private const int FID = 6;
		private const int USR = 7;
		private const int LDT = 8;
		private const int OPT = 9;
		private const int FLG = 10;
		/// <summary>
		/// Read only in the constructor to decide which editors exist. Later constraint values come
		/// from WebServicesHelper.F6Metadata instead.
		/// </summary>
		private List<FirmwareConstraint> m_cConstraints;
		/// <summary>
		/// The key set is fixed at construction, and every lookup by type in Apply and
		/// PopulateConstraintControls depends on it.
		/// </summary>
		private Dictionary<EFirmwareType, FirmwareConstraintEditor> m_cControls = new Dictionary<EFirmwareType, FirmwareConstraintEditor>();
		/// <summary>
		/// Null until the first Versions click, then kept and reused.
		/// </summary>
		private PopupMenu m_oMenuVersions;

		private IContainer components;
		private BorderLayout borderLayout1;
		private Panel pnlCenter;
		private Panel pnlTop;
		private LinkLabel lnkRefresh;
		private FlowLayout flowLayoutSouth;
		private AutoLabel lblTitle;
		private FlowLayout flowLayoutCenter;
		private Panel panel1;
		private HintPanelButton btnRevert;
		private HintPanelButton btnApply;
		private Label lblError;

		/// <summary>
		/// The constructor dereferences the session preferences' metadata directly, so that
		/// metadata must be loaded before the panel is built.
		/// </summary>
		public FirmwareAdminPanel(OuterTabPanelBase oOuterPanel)
			: base(oOuterPanel, false)
		{
			InitializeComponent();
			InitializeLiterals();

			PreferredLocation = new Point(5, 5);

			lnkRefresh.Click += new EventHandler(lnkRefresh_Click);

			// Only the set of editors comes from here. PopulateConstraintControls later loads the
			// server's constraint values into them.
			m_cConstraints = ProtSuite.SessionF6Preferences.F6Metadata.FirmwareConstraintList.Constraints;
			foreach (FirmwareConstraint oConstraint in m_cConstraints)
			{
				FirmwareConstraintEditor oVersionCtrl = new FirmwareConstraintEditor(oConstraint, true);
				// One editor per firmware type. A duplicate FwType in the constraint list makes
				// Add throw, so construction fails.
				m_cControls.Add(oConstraint.FwType, oVersionCtrl);
				pnlCenter.Controls.Add(oVersionCtrl);
				// Every editor routes its edits to the same handler, so any change anywhere
				// re-runs validation across all editors.
				oVersionCtrl.ValueChanged += new EventHandler(VersionCtrl_ValueChanged);
			}

			btnApply.Click += new EventHandler(btnApply_Click);
			btnRevert.Click += new EventHandler(btnRevert_Click);

			// For example, if the base exposes two hint controls, the new array holds three and
			// the Versions button sits at index 2.
			Control[] aMoreHints = HintControls;
			int ixOldLength = aMoreHints.Length;

			// The base hint controls are copied first, so the Versions button always ends up last.
			HintControls = new Control[ixOldLength + 1];
			Array.Copy(aMoreHints, HintControls, ixOldLength);

			HintPanelMultiButton oBtnVersions = new HintPanelMultiButton(LocalizedStrings.SR.FWAdmin_BtnVersions, btnVersions_Clicked, null);
			HintControls[ixOldLength] = oBtnVersions;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Shows the connection cues as soon as the panel loads.
			UpdateConnectionStatusCues();
		}

		private void btnVersions_Clicked(object oSender, EventArgs e)
		{
			// Versions and Apply both need a live session, and a failed or cancelled login leaves
			// the panel unchanged.
			if (!WebServicesHelper.IsConnected)
			{
				if (!WebServicesHelper.Login())
					return;
			}

			// The menu is built on first use and reused afterwards.
			if (m_oMenuVersions == null)
				CreateVersionsMenu();

			Control oBtn = (Control)oSender;
			// Opens the menu just below the clicked button, aligned with its left edge.
			m_oMenuVersions.Show(oBtn, new Point(0, oBtn.Height));
		}

		private void menuVersions_Clicked(object oSender, EventArgs e)
		{
			// The Tag is the EVersionHint given in CreateVersionsMenu. Manage returns early, and
			// every other value falls through to the upload path.
			EVersionHint iCmd = (EVersionHint)((BarItem)oSender).Tag;
			switch (iCmd)
			{
				case EVersionHint.Manage:
					ShowManageVersionsDlg();
					return;
			}

			// Stays null only when the file dialog is not confirmed, and in that case the method
			// returns before uploading or resyncing.
			string sFilename = null;
			using (OpenFileDialog oDlg = new OpenFileDialog())
			{
				oDlg.CheckFileExists = true;
				oDlg.Filter = LocalizedStrings.SR.FWAdmin_PkgFilter;
				oDlg.FilterIndex = 1;
				oDlg.Multiselect = false;
				if (DialogResult.OK == oDlg.ShowDialog(TopLevelControl))
				{
					sFilename = oDlg.FileName;
				}
				else
					return;
			}

			// The version dialog supplies the upload's type and version, and only the file name
			// without its directory is sent as the suggested name.
			using (FirmwareVersionDialog oDlg2 = new FirmwareVersionDialog(sFilename))
			{
				if (oDlg2.ShowDialog(TopLevelControl) == DialogResult.OK)
				{
					FirmwareInfo fwInfo = new FirmwareInfo();
					fwInfo.Type = oDlg2.FwType;
					fwInfo.Version = oDlg2.FwVersion;
					fwInfo.SuggestedFilename = Path.GetFileName(sFilename);

					UploadFileResponse oResponse = WebServicesHelper.UploadFirmwareFile(fwInfo, sFilename);
					// A null response gives an empty detail message, while a failed response shows
					// the server's exception text.
					if (oResponse == null || !oResponse.Success)
					{
						MessageBox.Show(TopLevelControl, LocalizedStrings.SR.FWAdmin_UploadError((oResponse == null) ? "" : oResponse.ExceptionMessage), CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}

			// This runs after an upload error or a cancelled version dialog, but not after a
			// cancelled file dialog.
			ResyncToServer();
		}

		private void VersionCtrl_ValueChanged(object sender, EventArgs e)
		{
			// Any edit reveals Apply and Revert, but CheckErrors may then disable Apply.
			btnApply.Visible = btnRevert.Visible = true;

			CheckErrors();
		}

		/// <summary>
		/// Apply does no validity check of its own. It relies on CheckErrors having disabled the
		/// button while any editor is invalid.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			if (!WebServicesHelper.IsConnected)
			{
				if (!WebServicesHelper.Login())
					return;
			}

			// Edits are copied onto the constraint objects held by the web-services metadata, not
			// onto m_cConstraints. The indexer throws if the server lists a firmware type that had
			// no editor when the panel was built.
			FirmwareConstraintList cConstraints = (WebServicesHelper.F6Metadata).FirmwareConstraintList;
			foreach (FirmwareConstraint cConstraint in cConstraints.Constraints)
			{
				FirmwareConstraintEditor oVersionCtrl = m_cControls[cConstraint.FwType];
				// Only the version policy and the version are copied, so other fields of each
				// server constraint keep their values.
				cConstraint.FWVersionPolicy = oVersionCtrl.Constraint.FWVersionPolicy;
				cConstraint.FwVersion = oVersionCtrl.Constraint.FwVersion;
			}

			(WebServicesHelper.F6Metadata).FirmwareConstraintList.IsModifiedByAdmin = true;
			// The buttons are hidden before saving, so they stay hidden even if the save does not
			// take effect.
			btnApply.Visible = btnRevert.Visible = false;
			WebServicesHelper.SaveF6Metadata();
			// The same metadata object is passed as both old and new value. Listeners are told to
			// reload rather than to compare.
			PSDispatcher.OnPreferencesChanged(new PreferencesChangedEventArgs(EPreferenceHint.F6MetadataNeedsReload, WebServicesHelper.F6Metadata, WebServicesHelper.F6Metadata));
		}

		private void btnRevert_Click(object sender, EventArgs e)
		{
			PopulateConstraintControls();
			// Revert reloads from the metadata already held and fetches the firmware list again;
			// it does not fetch metadata.
			btnApply.Visible = btnRevert.Visible = lblError.Visible = false;
		}

		/// <summary>
		/// Metadata is fetched before PopulateConstraintControls reads its constraint list, and the
		/// cues are updated last so they match the final Enabled state.
		/// </summary>
		protected override void BasicResyncToServer()
		{
			// The panel stays disabled unless it is connected, metadata was fetched, and the
			// editors populated without error.
			Enabled = false;
			if (IsConnectedToWebServices())
			{
				// make sure we have the latest FirmwareConstraints
				WebServicesHelper.FetchF6Metadata();

				// If F6Metadata is still null after fetching, the editors are left as they were
				// and the panel stays disabled.
				if (WebServicesHelper.F6Metadata != null)
				{
					Enabled = PopulateConstraintControls();
				}
			}

			UpdateConnectionStatusCues();
		}

		/// <summary>
		/// Replaces the designer placeholder texts, which start with $, with localized strings.
		/// </summary>
		private void InitializeLiterals()
		{
			lnkRefresh.Text = CysaRo.LocalizedStrings.SR.BrowserRefresh;
			btnApply.Text = CysaRo.LocalizedStrings.SR.BtnApply;
			btnRevert.Text = CysaRo.LocalizedStrings.SR.BtnRevert;
			lblTitle.Text = LocalizedStrings.SR.FWAdmin_Title;
			lblError.Text = LocalizedStrings.SR.FWAdmin_ErrorPrompt;
		}

		/// <summary>
		/// If the firmware list cannot be fetched, shows an error box and returns false, leaving
		/// the editors untouched. Otherwise it adds each listed version to its type's editor, then
		/// sets every editor's constraint from the current metadata.
		/// </summary>
		private bool PopulateConstraintControls()
		{
			// Repopulating drops the pending-edit cues, because the editors are reset to server
			// values.
			btnApply.Visible = btnRevert.Visible = lblError.Visible = false;
			List<FirmwareInfo> fwInfoList;
			GetClientFileListResponse oResponse = WebServicesHelper.GetFirmwareList(out fwInfoList);
			if (oResponse == null || !oResponse.Success)
			{
				string sMessage = (oResponse == null) ? LocalizedStrings.SR.FWAdmin_DownloadFail : LocalizedStrings.SR.FWAdmin_DownloadError(oResponse.ExceptionMessage);
				MessageBox.Show(TopLevelControl, sMessage, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				return false;
			}

			// For example, two entries of one type with versions 1.2 and 1.3 add both strings to
			// that type's editor, in list order.
			foreach (FirmwareInfo fwInfo in fwInfoList)
			{
				// Throws KeyNotFoundException if the server returns firmware of a type that has no
				// editor.
				m_cControls[fwInfo.Type].AddToVersionsList(fwInfo.Version.ToString());
			}

			FirmwareConstraintList cConstraints = WebServicesHelper.F6Metadata.FirmwareConstraintList;
			foreach (FirmwareConstraintEditor cControl in m_cControls.Values)
			{
				// Versions are added before SetConstraint runs, so each editor's list already
				// holds the server versions when its constraint is set.
				cControl.SetConstraint(cConstraints.GetConstraint(cControl.FwType));
			}

			return true;
		}

		/// <summary>
		/// For example, a connected session whose metadata has one pick list returns false, so
		/// BasicResyncToServer keeps the panel disabled.
		/// </summary>
		private bool IsConnectedToWebServices()
		{
			// The panel is treated as disconnected unless the metadata holds at least two pick
			// lists.
			if (!WebServicesHelper.IsConnected || WebServicesHelper.F6Metadata == null || WebServicesHelper.F6Metadata.PickLists.Count < 2)
			{
				return false;
			}

			return true;
		}

		private void ClearLists()
		{
			// Calls Clear on each editor, in the dictionary's enumeration order.
			foreach (FirmwareConstraintEditor ctrl in m_cControls.Values)
			{
				ctrl.Clear();
			}
		}

		/// <summary>
		/// Apply is enabled only when every editor is valid. The loop stops at the first invalid
		/// one.
		/// </summary>
		private void CheckErrors()
		{
			bool bIsValid = true;

			foreach (FirmwareConstraintEditor ctrl in m_cControls.Values)
			{
				if (!ctrl.IsValid)
				{
					bIsValid = false;
					break;
				}
			}

			// For example, with three editors where the second is invalid, the loop stops there,
			// the error label shows and Apply is disabled, although Apply may still be visible.
			lblError.Visible = !bIsValid;
			btnApply.Enabled = bIsValid;
		}

		private void ShowManageVersionsDlg()
		{
			// The wait cursor covers building and showing the modal dialog and is restored after
			// the dialog is disposed.
			Cursor = Cursors.WaitCursor;
			using (FirmwareSelectionDialog oDlg = new FirmwareSelectionDialog(TopLevelControl, WebServicesHelper, true))
			{
				oDlg.ShowDialog(TopLevelControl);
			}

			Cursor = Cursors.Default;
		}

		private void CreateVersionsMenu()
		{
			// Both items share one handler, which tells them apart only by the EVersionHint each
			// one carries.
			ParentBarItem parent = new ParentBarItem();
			EventHandler handler = new EventHandler(menuVersions_Clicked);
			MenuHelper.AddItem(parent, LocalizedStrings.SR.FWAdmin_MnuUpload, handler, EVersionHint.Upload);
			MenuHelper.AddItem(parent, LocalizedStrings.SR.FWAdmin_MnuManage, handler, EVersionHint.Manage);

			m_oMenuVersions = new PopupMenu();
			m_oMenuVersions.ParentBarItem = parent;
		}

		/// <summary>
		/// Disposes the designer container, which was handed to the layouts and the two buttons
		/// when they were created.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// pnlTop sits north, pnlCenter sits in the center with the editors flowed by
		/// flowLayoutCenter, and panel1 sits south holding the error label and buttons, all three
		/// of which start hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.borderLayout1 = new BorderLayout(this.components);
			this.pnlCenter = new Panel();
			this.pnlTop = new Panel();
			this.lblTitle = new AutoLabel();
			this.lnkRefresh = new LinkLabel();
			this.panel1 = new Panel();
			this.lblError = new Label();
			this.btnRevert = new HintPanelButton(this.components);
			this.btnApply = new HintPanelButton(this.components);
			this.flowLayoutSouth = new FlowLayout(this.components);
			this.flowLayoutCenter = new FlowLayout(this.components);
			((ISupportInitialize)(this.borderLayout1)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.panel1.SuspendLayout();
			((ISupportInitialize)(this.flowLayoutSouth)).BeginInit();
			((ISupportInitialize)(this.flowLayoutCenter)).BeginInit();
			this.SuspendLayout();
			// 
			// borderLayout1
			// 
			this.borderLayout1.ContainerControl = this;
			this.borderLayout1.HGap = 0;
			this.borderLayout1.VGap = 0;
			// 
			// pnlCenter
			// 
			this.pnlCenter.Location = new Point(0, 86);
			this.borderLayout1.SetMinimumSize(this.pnlCenter, new Size(1035, 399));
			this.pnlCenter.Name = "pnlCenter";
			this.borderLayout1.SetPosition(this.pnlCenter, BorderPosition.Center);
			this.borderLayout1.SetPreferredSize(this.pnlCenter, new Size(990, 172));
			this.pnlCenter.Size = new Size(900, 320);
			this.pnlCenter.TabIndex = 22;
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.lblTitle);
			this.pnlTop.Controls.Add(this.lnkRefresh);
			this.pnlTop.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.pnlTop.ForeColor = Color.Blue;
			this.pnlTop.Location = new Point(0, 0);
			this.borderLayout1.SetMinimumSize(this.pnlTop, new Size(1035, 30));
			this.pnlTop.Name = "pnlTop";
			this.borderLayout1.SetPosition(this.pnlTop, BorderPosition.North);
			this.borderLayout1.SetPreferredSize(this.pnlTop, new Size(934, 86));
			this.pnlTop.Size = new Size(900, 86);
			this.pnlTop.TabIndex = 23;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = false;
			this.lblTitle.Font = new Font("Tahoma", 12.11881F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new Point(33, 48);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(403, 24);
			this.lblTitle.TabIndex = 30;
			this.lblTitle.Text = "$Instrument Firmware Version Control";
			// 
			// lnkRefresh
			// 
			this.lnkRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lnkRefresh.AutoSize = true;
			this.lnkRefresh.Font = new Font("Tahoma", 10.69307F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
			this.lnkRefresh.Location = new Point(780, 6);
			this.lnkRefresh.Name = "lnkRefresh";
			this.lnkRefresh.Size = new Size(71, 19);
			this.lnkRefresh.TabIndex = 17;
			this.lnkRefresh.TabStop = true;
			this.lnkRefresh.Text = "$Refresh";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblError);
			this.panel1.Controls.Add(this.btnRevert);
			this.panel1.Controls.Add(this.btnApply);
			this.panel1.Location = new Point(0, 406);
			this.panel1.Name = "panel1";
			this.borderLayout1.SetPosition(this.panel1, BorderPosition.South);
			this.borderLayout1.SetPreferredSize(this.panel1, new Size(411, 54));
			this.panel1.Size = new Size(900, 54);
			this.panel1.TabIndex = 24;
			// 
			// lblError
			// 
			this.lblError.AutoSize = true;
			this.lblError.Font = new Font("Tahoma", 9.980198F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblError.ForeColor = Color.Red;
			this.lblError.Location = new Point(45, 19);
			this.lblError.Name = "lblError";
			this.lblError.Size = new Size(284, 17);
			this.lblError.TabIndex = 41;
			this.lblError.Text = "$There are errors that must be resolved";
			this.lblError.Visible = false;
			// 
			// btnRevert
			// 
			this.btnRevert.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnRevert.BackColor = Color.FromArgb(212, 228, 250);
			this.btnRevert.Font = new Font("Tahoma", 9.980198F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnRevert.ForeColor = Color.DarkBlue;
			this.btnRevert.Location = new Point(713, 12);
			this.btnRevert.Name = "btnRevert";
			this.btnRevert.Size = new Size(100, 30);
			this.btnRevert.TabIndex = 40;
			this.btnRevert.Text = "$Revert";
			this.btnRevert.UseVisualStyleBackColor = false;
			this.btnRevert.Visible = false;
			// 
			// btnApply
			// 
			this.btnApply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnApply.BackColor = Color.FromArgb(212, 228, 250);
			this.btnApply.Font = new Font("Tahoma", 9.980198F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnApply.ForeColor = Color.DarkBlue;
			this.btnApply.Location = new Point(588, 12);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new Size(100, 30);
			this.btnApply.TabIndex = 39;
			this.btnApply.Text = "$Apply";
			this.btnApply.UseVisualStyleBackColor = false;
			this.btnApply.Visible = false;
			// 
			// flowLayoutSouth
			// 
			this.flowLayoutSouth.TopMargin = 4;
			// 
			// flowLayoutCenter
			// 
			this.flowLayoutCenter.ContainerControl = this.pnlCenter;
			this.flowLayoutCenter.TopMargin = 5;
			// 
			// FirmwareAdminPanel
			// 
			this.BackColor = Color.AliceBlue;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlCenter);
			this.Font = new Font("Tahoma", 9.980198F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FirmwareAdminPanel";
			this.Size = new Size(900, 460);
			((ISupportInitialize)(this.borderLayout1)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((ISupportInitialize)(this.flowLayoutSouth)).EndInit();
			((ISupportInitialize)(this.flowLayoutCenter)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
