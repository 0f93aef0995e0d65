/*
 * Shows wizard plan templates from the web service in a grid and lets the user query, delete,
 * download, open in the wizard, and upload them. The constructor hands the designer controls to
 * base-class properties and registers three hint buttons; HintBtn_Clicked later routes their
 * clicks by the EHint in each button's Tag. Go runs the query, stores the records in
 * m_aoWizardPlans, sorts them with WizardPlanInfoSorter, and resyncs the grid; ResyncGridToModel
 * rebuilds the rows below the two header rows and skips records the column filter blocks. Each
 * data row keeps its WizardPlanInfo in the Tag of hidden column 0, which the delete, download and
 * open actions read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Obsaro.UI.Grid;
using LocalizedStrings = Obsaro.PSLib.LocalizedStrings.SR;
using CysaRo;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.IO;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.PSLib.UI.Wizard;
using Obsaro.Util;
using Obsaro.Preferences;


namespace Obsaro.PSLib.UI
{
    using LocalizedStrings = Obsaro.PSLib.LocalizedStrings.SR;

    /// <summary>
    /// This class is the Wizard Plans panel on the Protection Web tab.
    /// Derived from <see cref="PWebQueryLeafPanelBase"/>.
    /// </summary>
    public partial class WizardPlanPanel : PWebQueryLeafPanelBase, IQueryListener, ICellChangeListener
    {
        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oOuter"></param>
        public WizardPlanPanel(PSOuterTabPanelBase oOuter)
        {
            // Init receives these hints; HintBtn_Clicked casts each button's Tag back to EHint, so
            // any hint added here also needs a case there or it falls through to the base handler.
            List<Tuple<EHint, string>> aoHints = new List<Tuple<EHint, string>>();
            aoHints.Add(new Tuple<EHint, string>(EHint.DownloadWizardTemplate, LocalizedStrings.PWebWizardPlan_HintDownload));
            aoHints.Add(new Tuple<EHint, string>(EHint.UploadWizardTemplate, LocalizedStrings.PWebWizardPlan_HintUpload));
            aoHints.Add(new Tuple<EHint, string>(EHint.OpenWizardTemplate, LocalizedStrings.PWebWizardPlan_HintOpen));
            Init(oOuter, aoHints);

            InitializeComponent();

            // The base-class properties are assigned after InitializeComponent because the
            // designer fields are still null before it runs.
            Grid = grid1;

            CtlFilter = ctlFilter;

            // The initial order is by the metadata column, ascending; SortRow points at row 2,
            // whose cells the designer styles as sortable headers, and Sorter lets the base class
            // re-sort the model.
            SortColumn = METADATA;
            SortAscending = true;
            SortRow = COLHD;
            Sorter = this.SortTemplates;
            
            CtlQuery = queryControl1;
            RecordType = typeof(WizardPlanInfo);

            PnlCenter = pnlCenter;
            PnlQuery = queryPanel;

            // Column 10 holds the per-row delete button and is styled Invisible by the designer,
            // so it is excluded from sorting.
            NoSort = new int[] { DELETE };

            // These run after the base properties are set, since InitializeQueryControl and
            // InitializeColumnFilter work on controls the base class now holds.
            InitializeGrid();
            InitializeLiterals();
            InitializeQueryControl();
            InitializeColumnFilter();

            Dock = DockStyle.Fill;

            // wire internal events
            lnkRefresh.Click += new EventHandler(lnkRefresh_Click);
            // Go is also invoked directly by uploadTemplate after a successful upload.
            btnGo.Click += new EventHandler(btnGo_Click);
            grid1.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(grid_CellClick);
            grid1.SelectedRowChanged += new SelectedRowChangedEventHandler(grid1_SelectedRowChanged);
            grid1.SelectionChanging += new Syncfusion.Windows.Forms.Grid.GridSelectionChangingEventHandler(Grid1OnSelectionChanging);

            EnableHintControl(EHint.UploadWizardTemplate, true); // Always allow upload
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Queries the selected database and replaces the whole model with the result, or shows the
        /// no-records text and empties the grid on failure.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            // When disconnected, the click does nothing and the grid keeps what it shows.
            if (!WebServicesHelper.IsConnected)
                return;
            // The finally block restores the cursor even if the service call throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                List<PWebQuery> aoQueries = queryControl1.GetQueries();
                QueryWizardPlanResponse oPlansResponse = WebServicesHelper.QueryWizardPlans(queryControl1.SelectedDatabase, aoQueries, -1, -1, queryControl1.IncludeSubfolders);

                // This flag separates a failed query from a successful one with zero records;
                // ResyncGridToModel shows nothing while it is false.
                m_bHasResponse = oPlansResponse != null && oPlansResponse.Success;

                if (m_bHasResponse)
                {                        
                    // A fresh list replaces the previous results, so records from an earlier query
                    // never mix with new ones.
                    m_aoWizardPlans = new List<WizardPlanInfo>();
                    m_aoWizardPlans.AddRange(oPlansResponse.Records);

                    // Sorting comes before the resync because grid rows are created in list order.
                    SortTemplates(SortAscending);                    

                    ResyncSingleGridToModel(grid1, false);     // New data needs a "full-column-diff" approach.
                    lblQueryRecordCount.Text = string.Format(LocalizedStrings.PWebQuery_RecordCount, m_aoWizardPlans.Count);
                }
                else
                {
                    lblQueryRecordCount.Text = LocalizedStrings.PWebQuery_NoRecords;
                    // Dropping RowCount to COLHD (2) leaves only the banner and column-header
                    // rows; the old list stays in memory but is hidden because m_bHasResponse is
                    // now false.
                    grid1.RowCount = COLHD;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }       

        /// <summary>
        /// This is called at startup time.
        /// </summary>
        private void InitializeGrid()
        {
            grid1.BeginUpdate();
            // Row 0 and column 0 are hidden, but column 0 still carries each data row's Tag.
            grid1.HideRows[0] = grid1.HideCols[0] = true;    // use a standard invisible/hidden col
            // Freezing COLHD rows keeps the banner (row 1) and headers (row 2) in place; together
            // with the selection mode, selection is meant for data rows from row 3.
            grid1.Rows.FrozenCount = COLHD;
            grid1.UseNewLayoutApproach = true;  // try to fix Go button/query panel display problem
            grid1.RowSelectionMode = EGridRowSelectionMode.AnyNonfrozenRows;
            grid1.EndUpdate();
        }

        /// <summary>
        /// This is called at startup time.
        /// </summary>
        private void InitializeLiterals()
        {
            // Replaces the designer placeholder texts with localized strings.
            lnkRefresh.Text = CysaRo.LocalizedStrings.SR.BrowserRefresh;
            // Row 1 is the banner; the designer covers cells 1 through 9 of that row, so the title
            // set in column 1 spans the table.
            grid1[TABLEHD, METADATA].Text = LocalizedStrings.PWebWizardPlan_GridTitle;
            // These header labels are the same strings used as query column keys in
            // InitializeQueryControl, so query choices read the same as the grid headers.
            grid1[COLHD, METADATA].Text = LocalizedStrings.PWebWizardPlan_Metadata;
            grid1[COLHD, DATABASE_NAME].Text = LocalizedStrings.PWebWizardPlan_Database;
            grid1[COLHD, FILENAME].Text = LocalizedStrings.PWebWizardPlan_Filename;
            grid1[COLHD, CREATE_USER].Text = LocalizedStrings.PWebWizardPlan_CreatedBy;
            grid1[COLHD, CREATE_DATE].Text = LocalizedStrings.PWebWizardPlan_CreatedOn;
            grid1[COLHD, UPDATE_USER].Text = LocalizedStrings.PWebWizardPlan_UpdatedBy;
            grid1[COLHD, UPDATE_DATE].Text = LocalizedStrings.PWebWizardPlan_UpdatedOn;
            grid1[COLHD, USED_USER].Text = LocalizedStrings.TestsetAssets_LastUser;
            grid1[COLHD, USED_DATE].Text = LocalizedStrings.TestsetAssets_LastUsed;
            lblQueryRecordCount.Text = LocalizedStrings.PWebQuery_NoFetch;
            lblFilterRecordCount.Text = LocalizedStrings.PWebQuery_NoFilter;
            btnGo.Text = LocalizedStrings.RetestPlanning_Go;
        }
        #endregion

        #region Implementation of IQueryListener

        /// <summary>
        /// This is called after a "reset" from the database picker. 
        /// </summary>
        public void DBSelected()
        {
            // Go stays disabled until the query control reports a database.
            btnGo.Enabled = (queryControl1.SelectedDatabase != null);
        }

        /// <summary>
        /// Not called.
        /// </summary>
        /// <param name="Valid"></param>
        public void QueriesAreValid(bool Valid)
        {
        }
        #endregion

        #region Private Methods - infrastructure

        /// <summary>
        /// This is called at startup time.
        /// </summary>
        private void InitializeQueryControl()
        {
            // Maps each displayed column label to the WizardPlanInfo property it queries; because
            // the keys are localized text, two labels that translate to the same string would make
            // Add throw.
            queryColumnSet = new Dictionary<string, string>();
            queryColumnSet.Add(LocalizedStrings.PWebWizardPlan_Metadata, nameof(WizardPlanInfo.Metadata));
            queryColumnSet.Add(LocalizedStrings.PWebWizardPlan_Database, nameof(WizardPlanInfo.DatabaseName));
            queryColumnSet.Add(LocalizedStrings.PWebWizardPlan_Filename, nameof(WizardPlanInfo.Filename));
            queryColumnSet.Add(LocalizedStrings.PWebWizardPlan_CreatedBy, nameof(WizardPlanInfo.CreatedBy));
            queryColumnSet.Add(LocalizedStrings.PWebWizardPlan_CreatedOn, nameof(WizardPlanInfo.CreatedDate));
            queryColumnSet.Add(LocalizedStrings.PWebWizardPlan_UpdatedBy, nameof(WizardPlanInfo.UpdatedBy));
            queryColumnSet.Add(LocalizedStrings.PWebWizardPlan_UpdatedOn, nameof(WizardPlanInfo.UpdatedDate));
            queryColumnSet.Add(LocalizedStrings.TestsetAssets_LastUser, nameof(WizardPlanInfo.LastDownloadBy));
            queryColumnSet.Add(LocalizedStrings.TestsetAssets_LastUsed, nameof(WizardPlanInfo.LastDownloadDate));
            queryControl1.Initialize(WebServicesHelper, typeof(WizardPlanInfo), queryColumnSet, false, null);
            // Registering as listener lets the query control call DBSelected when the database
            // picker resets.
            queryControl1.Listener = this;
        }

        /// <summary>
        /// Rebuilds every data row from m_aoWizardPlans, applying the column filter and setting up
        /// the delete button and hidden Tag per row.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Cutting back to the header rows happens before the connection check, so stale rows
            // disappear even when nothing new is shown.
            grid1.RowCount = COLHD;
            
            //return if user is not logged in or failed to login.
            if (!WebServicesHelper.IsConnected || !m_bHasResponse)
                return;

            grid1.RowCount = COLHD;
            // A null list, which is the state before any successful query, counts as zero rows.
            int iRows = m_aoWizardPlans != null ? m_aoWizardPlans.Count : 0;
            oGrid.BackColor = StylePreferences.GridReadonlyCellBackColor;
            if (iRows < 1)
                return;

            // Month/day/year with 24-hour time and no seconds; the "/" in a custom format is
            // replaced by the current culture's date separator.
            const string formatDisplay = "MM/dd/yyyy HH:mm";
            // The filter column is read once and applied to every record in the loop.
            string filterColumn = getFilterColumn();
            int blockedCount = 0;
            for (int i = 0; i < iRows; i++)
            {
                int iGridRow = -1;
                WizardPlanInfo oPlanInfo = m_aoWizardPlans[i];
                if (blockedByFilter(oPlanInfo, filterColumn))   // No grid row was created to match this model
                {
                    blockedCount++;     // Keep track of ignored rows so that we can increment the record counter.
                    continue;
                }

                // We need a new grid row for this info object.
                iGridRow = ++grid1.RowCount;
                grid1.SetCellValue(iGridRow, METADATA, oPlanInfo.Metadata);
                grid1.SetCellValue(iGridRow, DATABASE_NAME, oPlanInfo.DatabaseName);
                // The extension is dropped for display only; sorting by FILENAME still compares
                // the full stored name.
                grid1.SetCellValue(iGridRow, FILENAME, Path.GetFileNameWithoutExtension(oPlanInfo.Filename));
                grid1.SetCellValue(iGridRow, CREATE_USER, oPlanInfo.CreatedBy);
                grid1.SetCellValue(iGridRow, CREATE_DATE, oPlanInfo.CreatedDate.ToString(formatDisplay));
                grid1.SetCellValue(iGridRow, UPDATE_USER, oPlanInfo.UpdatedBy);
                grid1.SetCellValue(iGridRow, UPDATE_DATE, oPlanInfo.UpdatedDate.ToString(formatDisplay));
                grid1.SetCellValue(iGridRow, USED_USER, oPlanInfo.LastDownloadBy);
                // A plan with no LastDownloadDate shows an empty cell; the sorter treats it as
                // DateTime.MinValue, so such plans come first when ascending.
                string lastUsed = "";
                if (oPlanInfo.LastDownloadDate != null)
                    lastUsed = oPlanInfo.LastDownloadDate.Value.ToString(formatDisplay);
                grid1.SetCellValue(iGridRow, USED_DATE, lastUsed);
                // Long values in this row are cut with an ellipsis instead of wrapping.
                grid1.SetTextTrimming(System.Drawing.StringTrimming.EllipsisCharacter, false, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(iGridRow));

                // The button is bound with the DELETE_PLAN member, which is the value CellChanged
                // checks to start deletePlan.
                grid1.SetButtonBinding(iGridRow, DELETE, this, null, ECustomCellModel.Button, DELETE_PLAN);
                // Column 0 is hidden, so the Tag is invisible; deletePlan, downloadToDisk and
                // openToWizard all read the record back from here.
                grid1[iGridRow, 0].Tag = oPlanInfo;     // Store the Info object in the row, for possible use
            }

            // The label reports how many records the filter hid, not how many are shown.
            lblFilterRecordCount.Text = string.Format(LocalizedStrings.PWebQuery_FilterCount, blockedCount);
            // Marks rows 3 through the last row, columns 0 to 11, read-only; with five visible
            // records that is rows 3 to 7.
            grid1.SetCellReadOnly(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRow1stEntry, 0, grid1.RowCount, DELETE + 1), true);

            DoLayout();
        }

        /// <summary>
        /// Orders the model by SortColumn in the given direction; an empty, null or single-entry
        /// list is left as it is.
        /// </summary>
        private void SortTemplates(bool sortAscending)
        {
            if (m_aoWizardPlans == null || m_aoWizardPlans.Count < 2)
                return;

            // List.Sort is not stable, so records with equal keys may change relative order
            // between sorts.
            m_aoWizardPlans.Sort(new WizardPlanInfoSorter(SortColumn, sortAscending));
        }
        #endregion

        #region Implementation of ICellChangeListener


        /// <summary>
        /// Grid callback for cell changes; only the delete button's member leads to an action.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // With an expired session the panel resyncs to the server and the change is dropped.
            if (!WebServicesHelper.IsSessionAlive)
            {
                ResyncToServer();
                return;
            }

            if (!ValidateUserPermissionForAction())
                return;

            // Any other bound member is ignored.
            if (sDataMember == DELETE_PLAN)
            {
                deletePlan(ixRow);
            }
        }
        #endregion

        private bool ValidateUserPermissionForAction()
        {
            return true;
        }

        /// <summary>
        /// Deletes the Wizard Plan from the database server
        /// </summary>
        private void deletePlan(int gridRow)
        {            
            // The record comes from the Tag stored in hidden column 0 by ResyncGridToModel.
            WizardPlanInfo template = grid1[gridRow, 0].Tag as WizardPlanInfo;
            // The confirmation names the plan by its file name without extension plus its
            // metadata.
            string message = string.Format(LocalizedStrings.PWebWizardPlan_ConfirmDelete, Path.GetFileNameWithoutExtension(template.Filename), template.Metadata);
            if (DialogResult.Yes == MessageBox.Show(TopLevelControl, message, CysaRo.LocalizedStrings.SR.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {                
                // The grid and model change only after the server reports the delete succeeded; on
                // failure both stay as they were.
                if (WebServicesHelper.DeleteWizardPlan(template.Id))
                {
                    // With start and end equal, RemoveRange removes just this one row, so no
                    // re-query is needed.
                    grid1.Rows.RemoveRange(gridRow, gridRow);  // you have to remove the row and recount in case the client has sorted by a particular column
                    // Removing from the list keeps a later resync, such as one after re-sorting,
                    // from bringing the deleted plan back.
                    m_aoWizardPlans.Remove(template); // also remove the plan from the model
                }
                else
                    MessageBox.Show(TopLevelControl, LocalizedStrings.PWebWizardPlan_FailDelete, CysaRo.LocalizedStrings.SR.Error, 
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Retrieves the Wizard Plan from the server.
        /// This code will overwrite a file with the same name.
        /// </summary>
        private void downloadToDisk()
        {            
            // With no selection there is nothing to save and no dialog is shown.
            if (grid1.SelectedRows.Count < 1)
                return;

            // The default folder is created so the folder dialog can start in it.
            if (!Directory.Exists(Default_WizardTemplateFolder))
                Directory.CreateDirectory(Default_WizardTemplateFolder);

            string sFolder;
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = Default_WizardTemplateFolder;
                dialog.ShowNewFolderButton = true;
                dialog.Description = LocalizedStrings.PWebWizardPlan_FileDesc;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                sFolder = dialog.SelectedPath;
            }

            // Each selected row is fetched separately; rows without a WizardPlanInfo Tag are
            // skipped, and a failed fetch skips that plan silently.
            foreach (var ixSelected in grid1.SelectedRows)
            {
                WizardPlanInfo template = grid1[ixSelected, 0].Tag as WizardPlanInfo;
                if (template == null)
                    continue;
                var rsp = WebServicesHelper.GetWizardPlan(template.Id);
                if (rsp != null && rsp.Success)
                {
                    var byFile = rsp.File;
                    // Every plan is saved as its base name plus ".pswx" whatever its stored
                    // extension, and WriteAllBytes replaces a same-named file.
                    var sName = Path.GetFileNameWithoutExtension(template.Filename) + ".pswx";
                    File.WriteAllBytes(Path.Combine(sFolder, sName), byFile);
                }
            }
        }
        
        /// <summary>
        /// reads the currently selected template and opens it in the wizard
        /// </summary>
        private void openToWizard()
        {
            // Only the first selected row is used; the selection handler enables Open only when
            // exactly one row is selected.
            int selectedRow = grid1.SelectedRows[0];
            WizardPlanInfo template = grid1[selectedRow, 0].Tag as WizardPlanInfo;
            if (template == null)
                return;

            var rsp = WebServicesHelper.GetWizardPlan(template.Id);
            if (rsp != null && rsp.Success)
            {
                var byFile = rsp.File;
                WizardModel oModel;
                try //try to read and deserialize plan
                {
                    //write the template to a temp file and try to deserialize.
                    var tempFilePath = Path.GetTempFileName();
                    File.WriteAllBytes(tempFilePath, byFile);
                    oModel = WizardModel.DeSerialize(tempFilePath);
                }
                catch (Exception e)
                {
                    // Read or parse failures are shown with the exception message and the wizard
                    // is not opened.
                    MessageBox.Show(this, LocalizedStrings.PWebWizardPlan_ReadFail(e.Message), CysaRo.LocalizedStrings.SR.Error,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                //open wizard
                using (WizardDialogAdv oDlg = new WizardDialogAdv(this.PSDispatcher, Obsaro.F6.UI.EEditHint.AddTestPlanBuilderAdvPlan, 0))
                {
                    // The model is set before ShowDialog so the wizard opens on the downloaded
                    // plan.
                    oDlg.Model = oModel;
                    oDlg.ShowDialog(this);                    
                }
                // the wizard's Cancel ends it by hiding it, which under Mono leaves the main
                // window disabled
                TopLevelControl.Enabled = true;
            }
        }

        /// <summary>
        /// Upload an external template file to the server
        /// </summary>
        private void uploadTemplate()
        {
            // A dead session gets one login attempt; if that fails the panel resyncs to the server
            // and the upload stops.
            if (!WebServicesHelper.IsSessionAlive)
            {
                if (!WebServicesHelper.Login())
                {
                    ResyncToServer();
                    return;
                }
            }

            // The default folder is created so the file dialog can open in it.
            if (!Directory.Exists(Default_WizardTemplateFolder))
                Directory.CreateDirectory(Default_WizardTemplateFolder);

            string sFilename = "";
            
            using (var dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = Default_WizardTemplateFolder;
                dialog.CheckFileExists = true;
                dialog.Filter = LocalizedStrings.PWebWizardPlan_FileFilter;
                dialog.FilterIndex = 0;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                sFilename = dialog.FileName;                
            }

            try
            {
                // Loading the file locally is a check only: a file that does not deserialize as a
                // wizard model is never sent to the server.
                var wizardModel = WizardModel.DeSerialize(sFilename);                
            }
            catch (Exception)
            {
                MessageBox.Show(this, LocalizedStrings.PWebWizardPlan_UnableToLoadTemplate, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            var response = WebServicesHelper.UploadWizardPlan(null, sFilename);

            if (response == null || !response.Success)
            {
                var sErrorMsg = "";
                if (response != null)
                {
                    // The server's error number is turned into its localized enum text for the
                    // failure message.
                    var sError = ((EnumLocalizer)PS.Localizer).EnumString(typeof(EProtectionWebError), (EProtectionWebError)response.ErrorNumber.Value);
                    sErrorMsg = String.Format(LocalizedStrings.PWebWizardPlan_FailUpload, sError);
                }
                else
                    sErrorMsg = string.Format(LocalizedStrings.PWebWizardPlan_FailUpload, "unknown");

                MessageBox.Show(this, sErrorMsg, CysaRo.LocalizedStrings.SR.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            MessageBox.Show(this, LocalizedStrings.PWebWizardPlan_UploadSuccess, CysaRo.LocalizedStrings.SR.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Re-running the query shows the new plan; btnGo_Click ignores its arguments, so nulls
            // are fine.
            btnGo_Click(null, null);
        }

        #region Action handling

        /// <summary>
        /// Handles Download, Open, and Upload Wizard Template buttons
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="e"></param>
        protected override void HintBtn_Clicked(object oSender, EventArgs e)
        {
            // The button's Tag holds the EHint registered in the constructor; hints not handled
            // here go to the base class.
            switch ((EHint)(((Control)oSender).Tag))
            {
                case EHint.DownloadWizardTemplate:
                    downloadToDisk();
                    break;
                case EHint.UploadWizardTemplate:
                    uploadTemplate();
                    break;
                case EHint.OpenWizardTemplate:
                    openToWizard();
                    break;
                default:
                    base.HintBtn_Clicked(oSender, e);
                    break;
            }
        }
        #endregion
        
        /// <summary>
        /// Allow download/open, follow Library/Schemes tab buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Grid1OnSelectionChanging(object sender, Syncfusion.Windows.Forms.Grid.GridSelectionChangingEventArgs e)
        {
            // Only a full clear disables download and open; upload is not touched, matching the
            // constructor's always-enabled upload.
            if (e.Reason == Syncfusion.Windows.Forms.Grid.GridSelectionReason.Clear)
            {
                EnableHintControl(EHint.DownloadWizardTemplate, false);
                EnableHintControl(EHint.OpenWizardTemplate, false);
            }
        }

        /// <summary>
        /// this is the event for getting all of the rows selected
        /// Keep as a compliment to the <see cref="Grid1OnSelectionChanging"/> handler, since
        /// I did not find a way to unselect an item.  This allow download/open disable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grid1_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
        {
            // bPswSelected is true when the only selected row is a header row (index 2 or less);
            // for example, rows 3 and 5 selected enables download but not open, while row 2 alone
            // disables both.
            bool bPswSelected = grid1.SelectedRows.Count == 1 && grid1.SelectedRows[0] <= COLHD;
            EnableHintControl(EHint.DownloadWizardTemplate, !bPswSelected && grid1.SelectedRows.Count > 0);
            EnableHintControl(EHint.OpenWizardTemplate, !bPswSelected && grid1.SelectedRows.Count == 1);
        }
        #region Private vars and Types

        /// <summary>
        /// The Wizard Plan templates recovered from the database.
        /// </summary>
        List<WizardPlanInfo> m_aoWizardPlans;

        /// <summary>
        /// Local copy, so that we don't write to the preferences unnecessarily.
        /// </summary>
        private readonly string Default_WizardTemplateFolder = Path.Combine(Path.Combine(FileHelper.DefaultPersonalDataFolder, LocalizedStrings.TestPlanBuilder_LibraryFolder),
            LocalizedStrings.TestPlanBuilder_TemplateFolder);

        /// <summary>
        /// Remember the flag value because the list might be zero length
        /// because of a failed query or because of real results.
        /// </summary>
        private bool m_bHasResponse;

        /// <summary>
        /// Start row of the read-only range set in ResyncGridToModel.
        /// </summary>
        const int s_ixRow1stEntry = COLHD + 1;  // = 3

        #region Constant indices

        /// <summary>
        /// Row 1 is the banner and row 2 the column headers, matching the designer's range styles.
        /// </summary>
        const int TABLEHD = 1;
        const int COLHD = 2;

        /// <summary>
        /// Data member of each row's delete button; CellChanged compares against it to start a
        /// delete.
        /// </summary>
        const string DELETE_PLAN = "Delete";

        ////columns:  plan metadata/database/filepath/version/user/dates
        const int METADATA = 1;
        const int DATABASE_NAME = 2;
        const int FILENAME = 3;
        const int CREATE_USER = 4;
        const int CREATE_DATE = 5;
        const int UPDATE_USER = 6;
        const int UPDATE_DATE = 7;
        const int USED_USER = 8;
        const int USED_DATE = 9;
        const int DELETE = 10;

        #endregion

        #endregion

        /// <summary>
        /// Compares two plans on one grid column, used by SortTemplates to order the model before
        /// rows are built.
        /// </summary>
        private class WizardPlanInfoSorter : IComparer<WizardPlanInfo>
        {
            private int m_ixCol;
            private int m_iFlip;

            public WizardPlanInfoSorter(int ixCol, bool bAscending)
            {
                m_ixCol = ixCol;
                // The comparison result is multiplied by this, so -1 reverses the order for
                // descending sorts.
                m_iFlip = bAscending ? 1 : -1;
            }
            public int Compare(WizardPlanInfo oInfo1, WizardPlanInfo oInfo2)
            {
                int iOrder;

                switch (m_ixCol)
                {
                    case METADATA:
                        // String.Compare with ignoreCase uses the current culture, and a null
                        // string sorts before any non-null one.
                        iOrder = String.Compare(oInfo1.Metadata, oInfo2.Metadata, true /*ignore case*/);
                        break;
                    case DATABASE_NAME:
                        iOrder = String.Compare(oInfo1.DatabaseName, oInfo2.DatabaseName, true /*ignore case*/);
                        break;
                    case FILENAME:
                        iOrder = String.Compare(oInfo1.Filename, oInfo2.Filename, true /*ignore case*/);
                        break;
                    case CREATE_USER:
                        iOrder = String.Compare(oInfo1.CreatedBy, oInfo2.CreatedBy, true /*ignore case*/);
                        break;
                    case CREATE_DATE:
                        iOrder = DateTime.Compare(oInfo1.CreatedDate, oInfo2.CreatedDate);
                        break;
                    case UPDATE_USER:
                        iOrder = String.Compare(oInfo1.UpdatedBy, oInfo2.UpdatedBy, true /*ignore case*/);
                        break;
                    case UPDATE_DATE:
                        iOrder = DateTime.Compare(oInfo1.UpdatedDate, oInfo2.UpdatedDate);
                        break;
                    case USED_USER:
                        iOrder = String.Compare(oInfo1.LastDownloadBy, oInfo2.LastDownloadBy, true /*ignore case*/);
                        break;
                    case USED_DATE:
                        // Missing download dates count as DateTime.MinValue, so never-downloaded
                        // plans sort as oldest.
                        iOrder = DateTime.Compare(oInfo1.LastDownloadDate ?? DateTime.MinValue, oInfo2.LastDownloadDate ?? DateTime.MinValue);
                        break;
                    default:
                        // Any column without its own case, including DELETE, falls back to
                        // metadata order.
                        iOrder = String.Compare(oInfo1.Metadata, oInfo2.Metadata, true /*ignore case*/);
                        break;
                }
                // For example, a comparison of -1 stays -1 ascending and becomes 1 descending.
                return iOrder * m_iFlip;
            }
        }
    }
}
