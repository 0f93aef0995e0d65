namespace Obsaro.PSLib.UI
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using Obsaro.Metadata;
  using Obsaro.PSLib.LocalizedStrings;
  using Obsaro.PSLib.UI.BELRAVEL;
  using Obsaro.UI.OuterTabPanels;
  using Obsaro.UI.Shared;

  /// <summary>
  /// UI to manage Picklists.
  /// </summary>
  public class PicklistsPanel : PWebLeafPanelBase
  {
    #region Members
    private int m_iImportCount;
    #endregion

    #region Constructor
    /// <summary>
    /// Constructor with parent.
    /// </summary>
    /// <param name="oOuterPanel">Parent container.</param>
    public PicklistsPanel(PSOuterTabPanelBase oOuterPanel)
      : base(oOuterPanel, false)
    {
      // InitializeLiterals sets Text on controls created here, so it must run after
      // InitializeComponent.
      InitializeComponent();
      InitializeLiterals();

      // Initializes the control.
      PreferredLocation = new Point(5, 5);

      // Adds Types column to Picklist list display
      ctrlListEditor.ShowTypesColumn(new string[]
        { SR.PicklistPanel_Name, SR.PicklistPanel_Type }
      );

      // Move the item editor to the right by 100 px - for backward compatibility.
      ctrlItemEditor.Left += 100;

      // Default control size.
      this.Width = ctrlItemEditor.Right + ctrlListEditor.Left;

      // Feeds System Configuration Editor settings
      if (ProtSuite.IsBELRAVELProduct)
      {
        // The import button goes in the last slot of HintControls. BasicResyncToServer enables
        // that slot by position, so anything appended after this call would take its place.
        AddBELRAVELButtonsToHintControls();
      }

      // Subscribe to events
      lnkRefresh.Click += new EventHandler(lnkRefresh_Click);
      ctrlItemEditor.ApplyOrRevertBtnClicked += new PicklistItemEditor.ApplyOrRevertEventHandler(ctrlItemEditor_BtnPressed);
      ctrlListEditor.PicklistListChanged += new PicklistListEditor.PicklistListChangedEventHandler(ctrlListEditor_PicklistListChanged);

      SetImportCount(0);

    } // PicklistsPanel()
    #endregion

    #region Public
    /// <summary>
    /// Help context for this panel.
    /// </summary>
    public override string HelpContext
    {
      get { return "377"; }
    }

    /// <summary>
    /// Called when the user is moving away from this tab to a different dashboard.
    /// 
    /// Prompt user to save any changes that haven't been saved yet. Give them a chance to abort the move.
    /// </summary>
    /// <returns>false to let PowerPanel proceed with panel deactivation. true to abort the deactivation.</returns>
    public override bool OnDeactivating()
    {
      // Give the base a chance to say yay or nay
      bool bHandled = base.OnDeactivating();
      // A veto from the base wins, and the save prompt is not shown.
      if (bHandled)
      {
        return bHandled;
      }

      bHandled = CheckForUncommittedChanges();

      return bHandled;
    } // OnDeactivating()
    #endregion

    #region Private
    private void ctrlItemEditor_BtnPressed(bool bIsApply)
    {
      if (bIsApply)
      {
        SaveMetadata();
      }
      else
      {
        RevertMetadata();
      }
    }

    private void btnBatteryImport_Clicked(object oSender, EventArgs e)
    {
      this.Cursor = Cursors.WaitCursor;

      System.Collections.Generic.List<Obsaro.F6.Model.BatteryInfo> lstFiles =
        BatteryMakeModelConfigImportHelper.ReadBatteryInfoFromExcelFile();

      // A null list means nothing was read, so the method returns before any login attempt or
      // server call.
      if (lstFiles == null)
      {
        this.Cursor = Cursors.Default;
        return;
      }

      // Login is tried only when not already connected. If it fails, the import is dropped and the
      // data read from the file is discarded.
      if (!WebServicesHelper.IsConnected && !WebServicesHelper.Login())
      {
        this.Cursor = Cursors.Default;
        return;
      }

      // Re-populate battery infos
      if (lstFiles.Count > 0)
      {
        var batteryInfos = WebServicesHelper.F6Metadata.BatteryInfos;
        // The list is replaced in place on the cached metadata. SaveF6Metadata saves that whole
        // object, so picklist edits made on it and not yet applied are saved too.
        batteryInfos.Clear();
        batteryInfos.AddRange(lstFiles);
        WebServicesHelper.SaveF6Metadata();
        // The same object is passed as both old and new because the change was made in place.
        PSDispatcher.OnPreferencesChanged(
          new Obsaro.Preferences.PreferencesChangedEventArgs(
            Obsaro.Preferences.EPreferenceHint.Battery,
            WebServicesHelper.F6Metadata,
            WebServicesHelper.F6Metadata)
          );
      }

      this.Cursor = Cursors.Default;
    } // btnBatteryImport_Clicked

    #endregion

    #region Private metadata methods

    /// <summary>
    /// Prompt user to save any changes that haven't been saved yet. Give them a chance to abort the move.
    /// </summary>
    /// <returns>
    /// true when there are uncommitted changes and the user hit Cancel, so the move should be aborted;
    /// false otherwise.
    /// </returns>
    private bool CheckForUncommittedChanges()
    {
      // No dialog is shown when neither editor is dirty. The dialog defaults to Cancel, so
      // pressing Enter keeps the user on this panel. OK lets the move go ahead.
      if ((ctrlListEditor.HasUncommittedChanges || ctrlItemEditor.HasUncommittedChanges) &&
        (
          System.Windows.Forms.DialogResult.Cancel ==
          MessageBox.Show(TopLevelControl,
                          SR.PicklistPanel_Warning,
                          CysaRo.LocalizedStrings.SR.Warning,
                          MessageBoxButtons.OKCancel,
                          MessageBoxIcon.Hand,
                          MessageBoxDefaultButton.Button2) // Default to Cancel
        )
       )
      {
        return true;
      }
      return false;
    } // CheckForUncommittedChanges()

    /// <summary>
    /// Save the current meta data in use.
    /// </summary>
    private void SaveMetadata()
    {
      WebServicesHelper.SaveF6Metadata();
    }

    /// <summary>
    /// Revert the picklist data in UI and server in use to the last fetched data.
    /// </summary>
    private void RevertMetadata()
    {
      // PickLists is read after the fetch so the list editor gets the refetched data.
      WebServicesHelper.FetchF6Metadata();
      ctrlListEditor.Picklists = WebServicesHelper.F6Metadata.PickLists;

      // Refreshes the panel from the server.
      ResyncToServer();
    }
    #endregion

    #region Event handlers

    /// <summary>
    /// Handles a new picklist being selected.
    /// This code is for when they click on a new picklist.
    /// If the current one is dirty, no selections should be allowed.
    /// Else, we pop up the newly selected one for them to edit.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event args.</param>
    private void ctrlListEditor_PicklistListChanged(object sender, PicklistListChangedEventArgs e)
    {
      // While the item editor is dirty, every list operation is refused, including New, Delete,
      // Apply and Revert, and the item editor keeps its picklist.
      if (ctrlItemEditor.HasUncommittedChanges)
      {
        ctrlListEditor.SetBtnsVisible(false);
        MessageBox.Show(this,
                        SR.PicklistPanel_ListIsDirty,
                        CysaRo.LocalizedStrings.SR.Information,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
        ctrlItemEditor.Focus();
        return;
      }

      Picklist oCurrentPicklist = e.SelectedPicklist;

      // A null selection skips the operation and just leaves the item editor empty.
      if (oCurrentPicklist != null)
      {
        switch (e.OperationType)
        {
          case Obsaro.UI.Shared.EOperationType.New:
            {
              // This changes WebServicesHelper.F6Metadata. In this handler, SaveF6Metadata is
              // reached only through the Apply case.
              WebServicesHelper.F6Metadata.AddCustomPickList(e.SelectedCode,
                                                             e.SelectedPicklist.Name,
                                                             true);
              break;
            }
          case Obsaro.UI.Shared.EOperationType.Delete:
            {
              WebServicesHelper.F6Metadata.RemovePickList(e.SelectedCode);
              // Nulling this keeps the deleted picklist out of the item editor.
              oCurrentPicklist = null;
              break;
            }
          case Obsaro.UI.Shared.EOperationType.Apply:
            {
              SaveMetadata();
              break;
            }
          case Obsaro.UI.Shared.EOperationType.Revert:
            {
              RevertMetadata();
              break;
            }
        }
      }

      // Clears the item editor and shows the current picklist, if any.
      ctrlItemEditor.Picklist = null;
      if (oCurrentPicklist != null)
      {
        // Only Advanced and CustomFreeEntry picklists can be edited. Other types are shown with
        // the editor disabled.
        ctrlItemEditor.Enabled = (oCurrentPicklist.Type == EPicklistListType.List ||
                                  oCurrentPicklist.Type == EPicklistListType.FreeText);

        ctrlItemEditor.Picklist = oCurrentPicklist;
      }
    }
    #endregion

    #region Initialization methods
    /// <summary>
    /// Initializes web service-interfacing buttons.
    /// </summary>
    private void AddBELRAVELButtonsToHintControls()
    {
      // Extends the buttons array.
      Control[] oCtrl = base.HintControls;
      // Arrays have a fixed length, so a new array one longer is built. For example, 3 existing
      // controls give a length of 4, and the import button goes at index 3.
      int iCtrlCount = oCtrl.Length;
      base.HintControls = new Control[iCtrlCount + 1];
      Array.Copy(oCtrl, base.HintControls, iCtrlCount);

      // Adds the import button.
      HintPanelButton hpbImportBDP =
        new HintPanelButton(SR.SBConfig_BtnImport, btnBatteryImport_Clicked, false);
      hpbImportBDP.AutofitToText();
      base.HintControls[iCtrlCount] = hpbImportBDP;
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Sets up text UI for this page.
    /// </summary>
    private void InitializeLiterals()
    {
      lnkRefresh.Text = CysaRo.LocalizedStrings.SR.BrowserRefresh;

      ctrlListEditor.Title = SR.PicklistPanel_AvailablePicklists;
    }

    /// <summary>
    /// Checks to see if we are logged in, and the server
    /// supports Picklists.
    /// </summary>
    private bool IsConnectedToWebServices()
    {
      // For F6, make sure we're connected to test manager
      if (!WebServicesHelper.IsConnected ||
        (WebServicesHelper.F6Metadata == null) ||
        WebServicesHelper.F6Metadata.PickLists.Count < 2)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// The number of battery makes/models was recently imported.
    /// </summary>
    /// <param name="i">Number.</param>
    private void SetImportCount(int i)
    {
      m_iImportCount = i;
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Grabs all the latest info from the server and updates UI.
    /// </summary>
    protected override void BasicResyncToServer()
    {
      // Clearing first means a failed check leaves empty, disabled editors rather than stale data.
      ClearLists();

      // This result also drives the enabled state of the last hint control.
      bool bResult = IsConnectedToWebServices();

      // Enables the BELRAVEL button.
      base.HintControls[base.HintControls.Length - 1].Enabled = bResult;

      if (bResult)
      {
        WebServicesHelper.FetchF6Metadata();
        // The fetch can leave F6Metadata null. In that case the list stays cleared, but the
        // editors are still enabled.
        if (WebServicesHelper.F6Metadata != null)
        {
          ctrlListEditor.Picklists = WebServicesHelper.F6Metadata.PickLists;
        }
        bResult = true;
      }

      ctrlItemEditor.Enabled = bResult;
      ctrlListEditor.Enabled = bResult;

      // Apply and Revert stay hidden after a resync until an edit shows them again.
      ctrlItemEditor.SetBtnsVisible(false);
    }

    /// <summary>
    /// Clears picklist and schema definition callouts lists.
    /// </summary>
    private void ClearLists()
    {
      ctrlItemEditor.Picklist = null;

      ctrlListEditor.ClearListView();
      ctrlListEditor.SetBtnsVisible(false);
      ctrlItemEditor.SetBtnsVisible(false);
    }


    #endregion

    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// <param name="disposing">Dispose managed resources.</param>
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    } // Dispose(bool)
    #endregion

    #region Auto-generated code
    private IContainer components;
    private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
    private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
    private System.Windows.Forms.LinkLabel lnkRefresh;
    private Obsaro.UI.Shared.PicklistItemEditor ctrlItemEditor;
    private Obsaro.UI.Shared.HintPanelButton object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd;
    private Obsaro.UI.Shared.HintPanelButton object_707807ee_db3c_461d_a411_ac3bcb8e1cb9;
    private Obsaro.UI.Shared.PicklistListEditor ctrlListEditor;
    private Obsaro.UI.Shared.HintPanelButton btnRevert;
    private Obsaro.UI.Shared.HintPanelButton btnApply;

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
      this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
      this.ctrlListEditor = new Obsaro.UI.Shared.PicklistListEditor();
      this.btnRevert = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.btnApply = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.ctrlItemEditor = new Obsaro.UI.Shared.PicklistItemEditor();
      this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9 = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.lnkRefresh = new System.Windows.Forms.LinkLabel();
      ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
      this.ctrlListEditor.SuspendLayout();
      this.ctrlItemEditor.SuspendLayout();
      this.SuspendLayout();
      // 
      // borderLayout1
      // 
      this.borderLayout1.ContainerControl = this;
      this.borderLayout1.HGap = 0;
      this.borderLayout1.VGap = 0;
      // 
      // flowLayout1
      // 
      this.flowLayout1.TopMargin = 25;
      // 
      // ctrlListEditor
      // 
      this.ctrlListEditor.BackColor = System.Drawing.Color.AliceBlue;
      this.ctrlListEditor.Controls.Add(this.btnRevert);
      this.ctrlListEditor.Controls.Add(this.btnApply);
      this.ctrlListEditor.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ctrlListEditor.Location = new System.Drawing.Point(3, 65);
      this.ctrlListEditor.Name = "ctrlListEditor";
      this.ctrlListEditor.Picklists = null;
      this.ctrlListEditor.SelectedCode = null;
      this.ctrlListEditor.Size = new System.Drawing.Size(347, 368);
      this.ctrlListEditor.TabIndex = 31;
      this.ctrlListEditor.Title = "<$picklist name>";
      // 
      // btnRevert
      // 
      this.btnRevert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.btnRevert.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnRevert.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnRevert.Location = new System.Drawing.Point(176, 325);
      this.btnRevert.Name = "btnRevert";
      this.btnRevert.Size = new System.Drawing.Size(100, 30);
      this.btnRevert.TabIndex = 50;
      this.btnRevert.Text = "Revert";
      this.btnRevert.UseVisualStyleBackColor = false;
      this.btnRevert.Visible = false;
      // 
      // btnApply
      // 
      this.btnApply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.btnApply.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnApply.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnApply.Location = new System.Drawing.Point(52, 325);
      this.btnApply.Name = "btnApply";
      this.btnApply.Size = new System.Drawing.Size(100, 30);
      this.btnApply.TabIndex = 49;
      this.btnApply.Text = "Apply";
      this.btnApply.UseVisualStyleBackColor = false;
      this.btnApply.Visible = false;
      // 
      // ctrlItemEditor
      // 
      this.ctrlItemEditor.BackColor = System.Drawing.Color.AliceBlue;
      this.ctrlItemEditor.Controls.Add(this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd);
      this.ctrlItemEditor.Controls.Add(this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9);
      this.ctrlItemEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ctrlItemEditor.IsAdminEditor = true;
      this.ctrlItemEditor.Location = new System.Drawing.Point(370, 65);
      this.ctrlItemEditor.Name = "ctrlItemEditor";
      this.ctrlItemEditor.Picklist = null;
      this.ctrlItemEditor.SelectedPicklistItem = null;
      this.ctrlItemEditor.Size = new System.Drawing.Size(477, 367);
      this.ctrlItemEditor.TabIndex = 30;
      // 
      // object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd
      // 
      this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd.ForeColor = System.Drawing.Color.DarkBlue;
      this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd.Location = new System.Drawing.Point(185, 325);
      this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd.Name = "object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd";
      this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd.Size = new System.Drawing.Size(100, 30);
      this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd.TabIndex = 38;
      this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd.Text = "Revert";
      this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd.UseVisualStyleBackColor = false;
      this.object_f14f1723_579f_4a4a_9ac0_dd3872ee73bd.Visible = false;
      // 
      // object_707807ee_db3c_461d_a411_ac3bcb8e1cb9
      // 
      this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9.ForeColor = System.Drawing.Color.DarkBlue;
      this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9.Location = new System.Drawing.Point(52, 325);
      this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9.Name = "object_707807ee_db3c_461d_a411_ac3bcb8e1cb9";
      this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9.Size = new System.Drawing.Size(100, 30);
      this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9.TabIndex = 37;
      this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9.Text = "Apply";
      this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9.UseVisualStyleBackColor = false;
      this.object_707807ee_db3c_461d_a411_ac3bcb8e1cb9.Visible = false;
      // 
      // lnkRefresh
      // 
      this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lnkRefresh.AutoSize = true;
      this.lnkRefresh.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lnkRefresh.Location = new System.Drawing.Point(662, 17);
      this.lnkRefresh.Name = "lnkRefresh";
      this.lnkRefresh.Size = new System.Drawing.Size(71, 19);
      this.lnkRefresh.TabIndex = 32;
      this.lnkRefresh.TabStop = true;
      this.lnkRefresh.Text = "$Refresh";
      // 
      // PicklistsPanel
      // 
      this.BackColor = System.Drawing.Color.AliceBlue;
      this.Controls.Add(this.lnkRefresh);
      this.Controls.Add(this.ctrlItemEditor);
      this.Controls.Add(this.ctrlListEditor);
      this.Name = "PicklistsPanel";
      this.Size = new System.Drawing.Size(860, 454);
      ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
      this.ctrlListEditor.ResumeLayout(false);
      this.ctrlListEditor.PerformLayout();
      this.ctrlItemEditor.ResumeLayout(false);
      this.ctrlItemEditor.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    } // InitializeComponent()
    #endregion
  }
}
