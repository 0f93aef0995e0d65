/*
 * Lets the user pick relays, test plans, tests and test runs for a printed report, choose a
 * pass/fail summary or a test-details report, and then builds the report parameters and renders
 * them either in process or through a separate reporter process. The panel has two modes: with a
 * file-descriptor list it shows one tree branch per relay file, optionally sorted by nameplate
 * columns, and with no list it shows the relay currently open in the dispatcher. The tree is
 * always rebuilt whole, by ClearTree followed by RebuildTree, after which UpdateNodeStatus applies
 * the date window and the pass/fail filters to run visibility and rolls statuses up to tests and
 * plans. Control settings are written back into the shared session report preferences, but most
 * handlers skip that until OnLoad has filled the controls and set m_bControlsInitialized.
 * BuildReport reads the tree's check states and the content options to fill the parameters'
 * sources, selections and contents.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;
using TreeNodeAdv = Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv;
using TreeNodeAdvCollection = Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvCollection;

using CysaRo.LocalizedStrings;
using Obsaro.F6.LocalizedStrings;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Infrastructure;
using Obsaro.IO;
using Obsaro.UI.Shared;
using Obsaro.Units;
using Obsaro.F6.Preferences;
using Obsaro.F6.Model;
using Obsaro.F6.IO;
using Obsaro.Reporting.Services;
using Obsaro.Reporting.Services.UI;
using Obsaro.F6.Reporting.Services;
using Obsaro.F6.Reporting.Services.ReportTypes;
using Obsaro.F6.UI;
using System.Text;


namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// This panel represents the "Reports" tab and contains all components related to printing the data.
	/// </summary>
	public partial class ReportSelectorPanel : PSLeafPanelBase, IReportPanel
	{
		/// <summary>
		/// Distinct bit values, so the three status checkboxes combine into one mask in
		/// SetFilterMask; for example Passed and Warning checked gives 1 + 4 = 5.
		/// </summary>
		private const int 	PASS_FLAG			= 1;
		private const int 	FAIL_FLAG			= 2;
		private const int	WARN_FLAG			= 4;

        /// <summary>
        /// Depth of each node kind, counted from the relay nodes at the top: relay, plan, test,
        /// run. AnyCheckedNodesAtLevel, CountCheckedNodesAtLevel and RollupChildPassFails compare
        /// against these, and NodeLevel returns -1 for a node it cannot classify.
        /// </summary>
        private const int LEVEL_RELAY			= 1;
        private const int LEVEL_PLAN			= 2;
        private const int LEVEL_TEST			= 3;
		private const int LEVEL_RUN				= 4;
        /// <summary>
        /// Offsets of the status column and of the status image column, counted past the per-node
        /// sort-field columns; with two sort fields the status sits at sub-item 5 and the image at
        /// 6. AddSubItems, UpdatePassFailRollup and RollupChildPassFails all depend on this layout.
        /// </summary>
        private const int s_ixPassFailSubItem   = 3;
        private const int s_ixImageSubItem      = 4;
        /// <summary>
        /// Tag given to the single relay node built for the open relay; NodeLevel treats any string
        /// tag as relay level, and SaveNodeState skips it because it is not a NodeInfo.
        /// </summary>
        private const string CUR_RELAY         = "CURR";
        
        /// <summary>
        /// Bit mask of the checked status filters, recomputed by SetFilterMask on every filter
        /// change and read by IncludeByStatus.
        /// </summary>
        private int m_iPassFailCheckboxFlags;
        /// <summary>
        /// Becomes true only at the end of OnLoad; until then the guarded handlers leave the
        /// session preferences alone, so filling the controls from those preferences in
        /// UpdateControls does not write values back.
        /// </summary>
        private bool m_bControlsInitialized = false;
        /// <summary>
        /// Set by RebuildTree while nodes are added, so the many check changes fired during the
        /// build do not each recount the tree; RebuildTree recounts once at the end.
        /// </summary>
        private bool m_bIgnoreTestCountEvents = false;
        /// <summary>
        /// Path of the relay file handed to the report in open-relay mode: the package path, or a
        /// temp copy that is deleted after rendering.
        /// </summary>
        private string m_sCurrentFilePath;
        /// <summary>
        /// Display name of the open relay: the relay's name when it has no package path, otherwise
        /// the package file name.
        /// </summary>
        private string m_sCurrentDisplay;

        /// <summary>
        /// Relay files to report on; null selects open-relay mode. The array is the caller's own
        /// reference, and SortFileDescriptors reorders it in place.
        /// </summary>
        private IFileDescriptor[] m_aoFileDescriptors;
        /// <summary>
        /// Applies styling to the parameters in BuildReport; a false result there cancels the whole
        /// report.
        /// </summary>
        private ReportStylingControl m_oStylingControl;
        /// <summary>
        /// Test-details content flags taken from the session preferences, edited through the
        /// content dialog and copied into the report contents when Test Details is chosen.
        /// </summary>
        private TestDetailsReportContentFlags m_oContentFlags;
        /// <summary>
        /// Session report preferences; the handlers below persist control state into this object,
        /// and UpdateControls reads it back on load.
        /// </summary>
        private ReportSelectorPreferences m_oReportSelectorPreferences;

        /// <summary>
        /// The tree inside the test selection control, held directly for building and walking
        /// nodes.
        /// </summary>
        private MultiColumnTreeView m_oTree;
        /// <summary>
        /// True after ClearTree and false after RebuildTree; UpdateNodeStatus does nothing while it
        /// is true, which keeps date-window events from walking a tree that is not built.
        /// </summary>
        private bool m_bIsTreeEmpty= true;

        /// <summary>
        /// Column headers the file list is sorted by, in priority order; its count also sets how
        /// many leading sort-value sub-items precede the fixed columns on each node.
        /// </summary>
        private List<string> m_oSortFields;

        /// <summary>
        /// Checked and expanded state of each node keyed by the descriptor in its NodeInfo.Tag;
        /// filled before an open-relay rebuild and emptied after restoring.
        /// </summary>
        private Dictionary<object, NodeState> m_cNodesStates = new Dictionary<object, NodeState>();
        
        /// <summary>
        /// Parameterless constructor passes a null styling control.
        /// </summary>
        public ReportSelectorPanel() : this(null)
		{
		}

        /// <summary>
        /// Loads the session preferences, takes the tree out of the selection control, sets the
        /// first visibility of the option controls, wires every handler and starts with an empty
        /// tree. Handlers are wired after InitializeComponent, so the designer's default values do
        /// not fire them; preference values are applied later, in OnLoad.
        /// </summary>
        public ReportSelectorPanel(ReportStylingControl oStylingControl)
        {
            InitializeComponent();

            // Preferences
            m_oContentFlags = ProtSuite.SessionF6Preferences.TestDetailsReportContentFlags;
            m_oReportSelectorPreferences = ProtSuite.SessionF6Preferences.ReportSelectorPreferences;

            m_oStylingControl = oStylingControl;

            m_oTree = ctrlTestSelection.TreeView;        

            // Pass/fail-only options start visible and the content button disabled;
            // rbTestDetails_CheckedChanged later sets these from whichever report type is
            // selected.
            this.chkNercFercIncludeResults.Visible = true;
            this.chkNercFercIncludeInstrument.Visible = true;
            this.chkNercFercIncludeDocSteps.Visible = true;
            this.chkNercFercSortBy.Visible = false;
            this.btnContent.Enabled = false;
            // The suppress-rollup option stays hidden, and its preference is cleared on every
            // construction, so UpdateControls shows it unchecked and AddContentSelections keeps
            // status rollup on unless the box is set in between.
            this.chkSuppressStatusRollup.Visible = false;
            this.m_oReportSelectorPreferences.SuppressStatusRollup = false;

            // Hook into our testing selecting events
            this.ctrlTestSelection.TestCountChanged += new EventHandler(ctrlTestSelection_TestCountChanged);
            this.ctrlTestSelection.ReportWindowChanged += new EventHandler(ctrlTestSelection_ReportWindowChanged);
            this.ctrlTestSelection.SelectAllLink.Click += new EventHandler(this.SelectAllNone_Click);
            this.ctrlTestSelection.SelectNoneLink.Click += new EventHandler(this.SelectAllNone_Click);

            // Both filter radios, the three status boxes and the latest-run box share one handler,
            // which recomputes the mask, persists the filters and refreshes run visibility.
            this.rbFilterShowAll.CheckedChanged += new EventHandler(this.filter_Changed);
            this.rbFilterBy.CheckedChanged += new EventHandler(this.filter_Changed);
            // Each report-type radio has two CheckedChanged handlers; multicast delegates run them
            // in the order they are added here.
            this.rbTestDetails.CheckedChanged += new EventHandler(this.rbTestDetails_CheckedChanged);
            this.rbPassFailSummary.CheckedChanged += new EventHandler(this.rbPassFailSummary_CheckedChanged);
            this.chkFilterFailed.CheckedChanged += new EventHandler(this.filter_Changed);
            this.chkFilterPassed.CheckedChanged += new EventHandler(this.filter_Changed);
            this.chkFilterWarning.CheckedChanged += new EventHandler(this.filter_Changed);
            this.chkFilterLatestRun.CheckedChanged += new EventHandler(this.filter_Changed);
            this.chkNercFercIncludeResults.CheckedChanged += new EventHandler(chkNercFercIncludeResults_CheckedChanged);
            this.chkNercFercIncludeInstrument.CheckedChanged += new EventHandler(chkNercFercIncludeInstrument_CheckedChanged);
            this.chkNercFercIncludeDocSteps.CheckedChanged += new EventHandler(chkNercFercIncludeDocSteps_CheckedChanged);
            this.chkNercFercSortBy.CheckedChanged += new EventHandler(chkNercFercSortBy_CheckedChanged);
            this.chkSuppressStatusRollup.CheckedChanged += new System.EventHandler(this.chkSuppressStatusRollup_CheckedChanged);

            this.rbPassFailSummary.CheckedChanged += new EventHandler(this.reporttype_Changed);
            this.rbTestDetails.CheckedChanged += new EventHandler(reporttype_Changed);
            this.btnContent.Click += new EventHandler(this.btnContent_Click);
            this.btnSortColumns.Click += new EventHandler(this.btnSortColumns_Click);
            this.txtReportTitle.TextChanged += new EventHandler(this.title_Changed);

            // Init display stuff
            Dock = DockStyle.Fill;
            // The filter group's top is the control's own top plus the reporting-window group's
            // top inside it, plus 5 pixels.
            grpDrilldown.Top = ctrlTestSelection.Top + ctrlTestSelection.ReportingWindowGrp.Top + 5; // align "choose criteria" with underlying grp box

            // Set up list of sort fields:
            m_oSortFields = new List<string>();

            // Marks the tree empty so date-window events arriving before the first build are
            // ignored by UpdateNodeStatus.
            ClearTree();
        }

        #region UI handler

        /// <summary>
        /// Fixed help-topic identifier returned to the base panel.
        /// </summary>
        public override string HelpContext
        {
            get { return "402"; }
        }

		/// <summary>
		/// Switches the panel to a list of relay files, or back to open-relay mode when given null,
		/// and rebuilds the tree from scratch. For each file that is the dispatcher's active file
		/// with unsaved changes, the user is asked whether to save it before the tree is built.
		/// </summary>
		public void SetFileList(IFileDescriptor[] aoFiles)
		{
			ClearTree();

			InitializeSelectors();

			m_aoFileDescriptors = aoFiles;

			if(aoFiles != null)
			{
                foreach (IFileDescriptor oFile in aoFiles)
				{
                    if (PSDispatcher.IsThisActiveFileAndNeedsSave(oFile.FullPath))
                    {
                        // Repaints the panel before the modal message box appears over it.
                        this.Refresh();
                        if (MessageBox.Show(null, Obsaro.PSLib.LocalizedStrings.SR.ReportSelector_ActiveFileHasUnsavedChanges, CysaRo.LocalizedStrings.SR.Information, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            PSDispatcher.SaveRelay(false, false);
                        }
                    }
                }
			}

			RebuildTree();
            // Sort-by applies only to pass/fail reports over more than one file; with one file or
            // none it is hidden and unchecked. With several files but Test Details selected, its
            // visibility is left as it was, and it is checked only when visible and the preference
            // asks for it.
            if (aoFiles != null && aoFiles.Length > 1)
            {
                if (this.rbPassFailSummary.Checked)
                {
                    this.chkNercFercSortBy.Visible = true;
                }
                // Setting Checked here runs chkNercFercSortBy_CheckedChanged, which writes
                // straight into IncludeSortBy and may replace or clear the sort fields.
                this.chkNercFercSortBy.Checked = this.chkNercFercSortBy.Visible && m_oReportSelectorPreferences.IncludeSortBy;
            }
            else
            {
                this.chkNercFercSortBy.Visible = false;
                this.chkNercFercSortBy.Checked = false;
            }

			// We're good
			NeedsResync = false;
		}

        #endregion

        #region  resync to model

        /// <summary>
        /// Rebuilds the tree after the model changes. In open-relay mode it first adopts the
        /// dispatcher's relay if it differs, then saves each node's check and expand state,
        /// rebuilds, and restores those states so an edit does not reset the user's selection. With
        /// a file list the tree is rebuilt with default checks.
        /// </summary>
        protected override void ResyncToModel()
        {
            // If the relay does not match then
            // clear the file list and make us equal the dispatcher
            if (m_oRelay != PSDispatcher.Relay && m_aoFileDescriptors == null)
            {
                m_oRelay = PSDispatcher.Relay;
                // SetFileList(null) already clears and rebuilds once; the rebuild below runs again
                // for the saved-state path.
                this.SetFileList(null);
            }

            if (m_aoFileDescriptors == null)
            {
                // States are saved and restored only in open-relay mode, where the tree is rebuilt
                // from refreshed descriptors.
                SaveNodesStates();
            }

            // Rebuild everything
            ClearTree();
            RebuildTree();

            if (m_aoFileDescriptors == null)
            {
                RestoreNodesStates();
            }
        }

        #endregion

		#region callbacks

		/// <summary>
		/// Order matters: literals and control values are set before m_bControlsInitialized becomes
		/// true, so the guarded handlers fired while UpdateControls sets each control only update
		/// visibility and the tree, not the preferences.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			InitializeLiterals();
			InitializeSelectors();
			UpdateControls();

			m_bControlsInitialized = true;
        }

		public override void OnActivated()
		{
			base.OnActivated();
		}

        /// <summary>
        /// Opens the content dialog on the current flags and copies the choices back only on OK;
        /// the flags object belongs to the session preferences, so later reports read the new
        /// choices.
        /// </summary>
        private void btnContent_Click(object sender, EventArgs e)
		{
			using (ReportContentDialog oDlg = new ReportContentDialog())
			{
				this.CopyContentValuesToDialog(oDlg, m_oContentFlags);
                // Called after the values are copied in, so the dialog can set which boxes are
                // enabled from them.
                oDlg.SetEnabledCheckBoxes();
				if (DialogResult.OK == oDlg.ShowDialog(this.TopLevelControl))
				{
					CopyContentValuesFromDialog(oDlg, m_oContentFlags);
				}
			}
		}

		/// <summary>
		/// Responds to Select All or Select None.  If Select All was picked,
		/// makes it so.  Otherwise, unchecks everything.
		/// </summary>
		private void SelectAllNone_Click(System.Object sender, EventArgs e)
		{
			// One handler serves both links; any sender other than the Select All link means
			// Select None.
			bool b_SelectAll = sender == ctrlTestSelection.SelectAllLink;

			// Walks the four fixed tree levels and sets each enabled node; disabled nodes, such as
			// runs UpdateNodeStatus disabled because they were never run, keep their check. The
			// ArrayList casts rely on the node collections deriving from ArrayList.
			m_oTree.BeginUpdate();
			
			foreach ( TreeNodeAdv t_Node in (ArrayList)m_oTree.Nodes)
				{
					if (t_Node.Enabled)
						t_Node.Checked = b_SelectAll;

					foreach (TreeNodeAdv t_ChildNodeAdv in (ArrayList)t_Node.Nodes)
						{
							if (t_ChildNodeAdv.Enabled)
								t_ChildNodeAdv.Checked = b_SelectAll;

							foreach (TreeNodeAdv t_DescNodeNodeAdv in (ArrayList)t_ChildNodeAdv.Nodes)
								{
									if (t_DescNodeNodeAdv.Enabled)
										t_DescNodeNodeAdv.Checked = b_SelectAll;

									foreach (TreeNodeAdv t_RunNodeNodeAdv in (ArrayList)t_DescNodeNodeAdv.Nodes)
									{
										if (t_RunNodeNodeAdv.Enabled)
											t_RunNodeNodeAdv.Checked = b_SelectAll;
									}
								}
						}
				}

			m_oTree.EndUpdate(true);
		}

        /// <summary>
        /// Persists the option only after OnLoad, so filling the box from preferences does not
        /// write it back.
        /// </summary>
        private void chkNercFercIncludeResults_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bControlsInitialized)
            {
                m_oReportSelectorPreferences.IncludeTestResults = this.chkNercFercIncludeResults.Checked;
            }
        }

        /// <summary>
        /// Same guard as the results option.
        /// </summary>
        private void chkNercFercIncludeInstrument_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bControlsInitialized)
            {
                m_oReportSelectorPreferences.IncludeInstrument = this.chkNercFercIncludeInstrument.Checked;
            }
        }

        /// <summary>
        /// Same guard; this box drives two content values in AddContentSelections.
        /// </summary>
        private void chkNercFercIncludeDocSteps_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bControlsInitialized)
            {
                m_oReportSelectorPreferences.IncludeDocSteps = this.chkNercFercIncludeDocSteps.Checked;
            }
        }

        /// <summary>
        /// Unlike the other option handlers this one writes IncludeSortBy even before OnLoad, and
        /// it also drives the sort columns: checking the visible box replaces them with the station
        /// and circuit columns in that order and disables the sort-order button; unchecking clears
        /// them only when they are exactly those two in that order, so a list the user built by
        /// hand survives. The tree is rebuilt to show the new columns once the controls are
        /// initialized.
        /// </summary>
        private void chkNercFercSortBy_CheckedChanged(object sender, EventArgs e)
        {
            m_oReportSelectorPreferences.IncludeSortBy = this.chkNercFercSortBy.Checked;

            // If sort by substation+circuit, clear the sort columns and add substation and circuit.
            // Otherwise, clear the sort columns if they hold exactly substation and circuit
            this.btnSortColumns.Enabled = !this.chkNercFercSortBy.Visible || !this.chkNercFercSortBy.Checked;
            if (this.chkNercFercSortBy.Visible && this.chkNercFercSortBy.Checked)
            {
                m_oSortFields.Clear();             
                m_oSortFields.Add(F6.LocalizedStrings.SR.FileBrowserColumn_Station);
                m_oSortFields.Add(F6.LocalizedStrings.SR.FileBrowserColumn_Circuit);
            }
            else
            {
                bool bHasStationAndCircuitSorting = false;
                if (m_oSortFields.Count == 2 && m_oSortFields[0] == F6.LocalizedStrings.SR.FileBrowserColumn_Station && m_oSortFields[1] == F6.LocalizedStrings.SR.FileBrowserColumn_Circuit)
                {
                    bHasStationAndCircuitSorting = true;
                }

                if (bHasStationAndCircuitSorting)
                {
                    m_oSortFields.Clear();
                }
            }
         
            if (m_bControlsInitialized)
            {
                ClearTree();
                RebuildTree();
            }
        }

        /// <summary>
        /// Persists the suppress-rollup choice after OnLoad; AddContentSelections reads the box
        /// itself, not the preference.
        /// </summary>
        private void chkSuppressStatusRollup_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bControlsInitialized)
            {
                m_oReportSelectorPreferences.SuppressStatusRollup = this.chkSuppressStatusRollup.Checked;
            }
        }

		/// <summary>
		/// Runs when a test node's check changes. Checking a test checks only its first run, and
		/// only if that run is visible; unchecking a test unchecks every run. Run checkboxes are
		/// not interactive, so this handler and the select links are what set them.
		/// </summary>
		private void TestNode_CheckStateChanged(object oSender, EventArgs e)
		{
			// If we just checked a node, check its "first" one
            // If we just unchecked a node, do not show any run checked under the test
			TreeNodeAdv oTestNode = (TreeNodeAdv)oSender;
			if (oTestNode.HasNodes)
			{
				if ( oTestNode.Checked)
                    oTestNode.Nodes[0].Checked = oTestNode.Nodes[0].Visible; //do not check the node if the node is hidden
                else
                    for(int i=0; i < oTestNode.Nodes.Count; i++)
                        oTestNode.Nodes[i].Checked = false;
            }
		}

        /// <summary>
        /// Lays out only once the panel has a parent, since sizes before that are meaningless.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
		{
			if (Parent != null)
				LayoutThisPanel();    

			base.OnLayout(e);
		}

		/// <summary>
		/// Lays out our panel
		/// </summary>
		private void Parent_SizeChanged(object sender, System.EventArgs e)
		{
			LayoutThisPanel();
		}

		/// <summary>
		/// Responds to changes in the TestCount property in the TestSelectionControl,
		/// updating the count display as appropriate.  Also, if we have no selected tests,
		/// disable the OK button since nothing is checked to report on.
		/// </summary>
		private void ctrlTestSelection_TestCountChanged(System.Object sender, EventArgs e)
		{
			// RebuildTree sets this flag while adding nodes and afterwards calls this handler
			// directly with null arguments once the tree is complete.
			if (m_bIgnoreTestCountEvents)
				return;

			// Any relay node not fully unchecked enables every hint control that has a Tag; one
			// partially checked relay is enough. The count text then shows checked relays and
			// checked tests, where partial checks count too.
			bool enabled = AnyCheckedNodesAtLevel(LEVEL_RELAY);
			foreach (Control hintControl in HintControls)
			{
				if (hintControl.Tag != null)
					hintControl.Enabled = enabled;
			}
			ctrlTestSelection.TestCountText = Obsaro.PSLib.LocalizedStrings.SR.Report_DetailCounts(
				CountCheckedNodesAtLevel(LEVEL_RELAY),
				CountCheckedNodesAtLevel(LEVEL_TEST));
		}


		/// <summary>
		/// The date window changed. Run visibility is refreshed before the initialization check, so
		/// it follows the window even while OnLoad sets the control's dates; preferences are
		/// written only afterwards. The date option is stored by precedence: all-available first,
		/// then recent months, otherwise an explicit from/to range.
		/// </summary>
		private void ctrlTestSelection_ReportWindowChanged(System.Object sender, EventArgs e)
		{
            UpdateNodeStatus(true);

			if (!m_bControlsInitialized)
				return;

			m_oReportSelectorPreferences.FromDate = ctrlTestSelection.FromDate;
			m_oReportSelectorPreferences.ToDate = ctrlTestSelection.ToDate;
			if (ctrlTestSelection.AllAvailableOption)
				m_oReportSelectorPreferences.ReportingReportOption = ReportSelectorPreferences.EDateOption.AllAvailable;
			else if (ctrlTestSelection.IsRecentDates)
				m_oReportSelectorPreferences.ReportingReportOption = ReportSelectorPreferences.EDateOption.RecentTests;
			else
				m_oReportSelectorPreferences.ReportingReportOption = ReportSelectorPreferences.EDateOption.FromTo;
			m_oReportSelectorPreferences.ReportingTestMonths = ctrlTestSelection.RecentMonths;

            UpdateNodeStatus(true);
        }

		private void filter_Changed(object sender, EventArgs e)
		{
			// The mask is recomputed first so IncludeByStatus, called from UpdateNodeStatus below,
			// sees the current boxes.
			SetFilterMask();

            // Status boxes are usable only in "show only" mode; the latest-run box stays enabled
            // in both modes.
            this.chkFilterFailed.Enabled =
            this.chkFilterPassed.Enabled = 
            this.chkFilterWarning.Enabled= this.rbFilterBy.Checked;

			if (m_bControlsInitialized)
			{
				m_oReportSelectorPreferences.FilterPassed = chkFilterPassed.Checked;
				m_oReportSelectorPreferences.FilterFailed = chkFilterFailed.Checked;
				m_oReportSelectorPreferences.FilterWarning = chkFilterWarning.Checked;
				m_oReportSelectorPreferences.ShowOnlyLatest = chkFilterLatestRun.Checked;
				m_oReportSelectorPreferences.FilterOption = this.rbFilterShowAll.Checked ? ReportSelectorPreferences.ETestRunFiltering.ShowAll : ReportSelectorPreferences.ETestRunFiltering.ShowOnlyTestRuns;

                UpdateNodeStatus(true);
            }
		}


		/// <summary>
		/// Persists the report type; both radios fire it, so it runs for each radio that changes
		/// state.
		/// </summary>
		private void reporttype_Changed(object sender, System.EventArgs e)
		{
			if (m_bControlsInitialized)
				m_oReportSelectorPreferences.PassFailSummaryOption = rbPassFailSummary.Checked;
		}

		/// <summary>
		/// Edits go to the title of whichever report type is selected, so each type keeps its own
		/// title in the preferences.
		/// </summary>
		private void title_Changed(object sender, System.EventArgs e)
		{
			if (m_bControlsInitialized)
			{
				if (this.rbPassFailSummary.Checked)
					m_oReportSelectorPreferences.PFReportTitle = this.txtReportTitle.Text;
				else
					m_oReportSelectorPreferences.DetailReportTitle = this.txtReportTitle.Text;
			}
		}

		/// <summary>
		/// Runs whenever rbTestDetails gains or loses its check, that is on every switch between
		/// the two types. Pass/fail-only options show only for the pass/fail summary, sort-by also
		/// needing more than one file; the content button is enabled only for test details; and the
		/// title box is reloaded with the stored title of the selected type, which in turn fires
		/// title_Changed.
		/// </summary>
		private void rbTestDetails_CheckedChanged(object sender, EventArgs e)
		{
			this.chkNercFercIncludeResults.Visible = this.rbPassFailSummary.Checked;
			this.chkNercFercIncludeInstrument.Visible = this.rbPassFailSummary.Checked;
			this.chkNercFercIncludeDocSteps.Visible = this.rbPassFailSummary.Checked;
			this.chkNercFercSortBy.Visible = this.rbPassFailSummary.Checked && (m_aoFileDescriptors != null && m_aoFileDescriptors.Length > 1);
            this.btnSortColumns.Enabled = !this.chkNercFercSortBy.Checked || !this.chkNercFercSortBy.Visible;
            this.btnContent.Enabled = !this.rbPassFailSummary.Checked;
            this.txtReportTitle.Text = this.rbTestDetails.Checked ? m_oReportSelectorPreferences.DetailReportTitle : m_oReportSelectorPreferences.PFReportTitle;
		}

        /// <summary>
        /// When switching type with sort-by checked, the box stays checked only if the sort columns
        /// are still exactly station then circuit; otherwise it is unchecked, which runs its own
        /// handler to persist that and rebuild the tree.
        /// </summary>
        private void rbPassFailSummary_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkNercFercSortBy.Checked)
            {
                bool bHasStationAndCircuitSorting = false;
                if (m_oSortFields.Count == 2 && m_oSortFields[0] == F6.LocalizedStrings.SR.FileBrowserColumn_Station && m_oSortFields[1] == F6.LocalizedStrings.SR.FileBrowserColumn_Circuit)
                {
                    bHasStationAndCircuitSorting = true;
                }

                this.chkNercFercSortBy.Checked = bHasStationAndCircuitSorting;
            }
        }

		#endregion

		/// <summary>
		/// Empties the tree and the count text and marks the tree empty, so UpdateNodeStatus and
		/// date-window events skip it until RebuildTree runs.
		/// </summary>
		private void ClearTree()
		{
			m_oTree.BeginUpdate();

			m_oTree.Nodes.Clear();
				
			m_oTree.EndUpdate(true);

			m_bIsTreeEmpty = true;

			ctrlTestSelection.TestCountText = String.Empty;
		}

		/// <summary>
		/// Rebuilds every node from the file list or from the open relay. Column headers are set
		/// from the sort fields before nodes are added, so each node's leading sub-items line up
		/// with them. Count events are suppressed while nodes change and fired once at the end.
		/// </summary>
		private void RebuildTree()
		{
			Cursor = Cursors.WaitCursor;
            // The sort-order button is shown only when there are files to sort.
            this.btnSortColumns.Visible = m_aoFileDescriptors != null;

			m_bIgnoreTestCountEvents = this.ctrlTestSelection.IgnoreCollectionChanged = true;

            ctrlTestSelection.ColumnHeaders = m_oSortFields;
			m_oTree.BeginUpdate();
		
			if (m_aoFileDescriptors == null)
				RebuildTreeFromOpenRelayModel();
			else
				RebuildTreeFromFileList();

			// Cleared before UpdateNodeStatus, which would otherwise return at once.
			m_bIsTreeEmpty = false;

			// False because this method already holds BeginUpdate.
			UpdateNodeStatus(false);

			m_oTree.Root.RecalculateAllDimensions();
			m_oTree.EndUpdate(true);
			m_bIgnoreTestCountEvents = this.ctrlTestSelection.IgnoreCollectionChanged = false;
			this.ctrlTestSelection_TestCountChanged(null, null);
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Sorts the descriptors first so relay nodes appear in sort order. Each file becomes a
		/// relay node tagged with its descriptor, with one plan branch per plan in its catalog; the
		/// sort-column values are computed once per file and the same list is shared by every plan,
		/// test and run node of that file. The relay's text is set after its plans, since it shows
		/// the plan count.
		/// </summary>
		private void RebuildTreeFromFileList()
		{
            SortFileDescriptors();
            
			foreach(IFileDescriptor oFileDesc in m_aoFileDescriptors)
			{
				// Recent-file wrappers are unwrapped; the inner descriptor must be a
				// RelayDescriptor or the cast throws.
				RelayFileCatalog oCat = ((RelayDescriptor)MRUDescriptor.GetInnerFileDescriptor(oFileDesc)).Catalog;

				TreeNodeAdv tnRelay = AddTreeNode(m_oTree.Nodes, oFileDesc);

                tnRelay.InteractiveCheckBox = true;

				foreach(TestPlanDescriptor oPlanDesc in oCat.PlanDescriptors)
				{
					AddPlanToTree(tnRelay, oPlanDesc, GetNodeSortFieldData(oFileDesc, m_oSortFields));
				}

				tnRelay.Text = Obsaro.PSLib.LocalizedStrings.SR.Report_TreeNodeRelay(oCat.RelayDescriptor.Relay, oCat.PlanDescriptors.Count);
                tnRelay.Expand();
            }
		}


        /// <summary>
        /// Adds one plan with its enabled tests and all their runs. Plan nodes get empty type, time
        /// and status sub-items, later filled by UpdatePassFailRollup. Only enabled plans get an
        /// interactive checkbox. Tests start checked but not interactive, with a handler that keeps
        /// their runs in step; disabled tests are left out of the tree.
        /// </summary>
        private void AddPlanToTree(TreeNodeAdv oRelayNode, TestPlanDescriptor oPlanDesc, List<string> cSortData)
		{
            NodeInfo oNI = new NodeInfo(oPlanDesc, Guid.Empty, oPlanDesc.Name, oPlanDesc.TestPlanStatus, oPlanDesc.DateLastRun_utc, cSortData);

            TreeNodeAdv tnPlan = AddTreeNode(oRelayNode.Nodes, oNI);
            this.AddSubItems(tnPlan, string.Empty, DateTime.MinValue, EPassFail.Unknown,false);
            tnPlan.InteractiveCheckBox = oPlanDesc.PlanEnabled;

            foreach (TestDescriptor oTestDesc in oPlanDesc.TestDescriptors)
            {
                if (oTestDesc.TestEnabled)
                {
                    // A test's timestamp is its first run's time, or MinValue when it has no runs;
                    // its Guid is the test Id, which the run nodes below reuse.
                    oNI = new NodeInfo(oTestDesc, oTestDesc.Id, oTestDesc.Name, oTestDesc.Status, oTestDesc.TestRuns.Count > 0 ? oTestDesc.TestRuns[0].TimeStamp_utc : DateTime.MinValue, cSortData);

                    TreeNodeAdv tnTest = AddTreeNode(tnPlan.Nodes, oNI);
                    tnTest.Checked = true;
                    tnTest.InteractiveCheckBox = false;
                    tnTest.CheckStateChanged += new EventHandler(TestNode_CheckStateChanged);
                    this.AddSubItems(tnTest, oTestDesc.LocalizedType, oTestDesc.LastRun_utc, oTestDesc.Status,false);

                    bool bHasRuns = oTestDesc.TestRuns != null && oTestDesc.TestRuns.Count > 0;
                    if (bHasRuns)
                    {
                        // Runs are added in list order and only the first is checked;
                        // UpdateNodeStatus later treats that first run as the latest one for the
                        // latest-run filter.
                        int iLimit = oTestDesc.TestRuns.Count;

                        for (int x = 0; x < iLimit; x++)
                        {
                            TestRunDescriptor oTestRunDesc = oTestDesc.TestRuns[x];

                            oNI = new NodeInfo(oTestRunDesc, oTestDesc.Id, Obsaro.PSLib.LocalizedStrings.SR.Report_TreeNodeTestRunNo, oTestRunDesc.Status, oTestRunDesc.TimeStamp_utc, cSortData);

                            TreeNodeAdv tnRun = AddTreeNode(tnTest.Nodes, Obsaro.PSLib.LocalizedStrings.SR.Report_TreeNodeTestRunNo, oNI);
                            tnRun.Enabled = false;	// so we don't get auto-select like the prev logic	
                            tnRun.EnabledButtons = true;
                            tnRun.InteractiveCheckBox = false;
                            tnRun.Visible = true;
                            tnRun.Checked = (x == 0); // select only the first one	
                            // Enabled again after the check is set; UpdateNodeStatus later
                            // disables runs whose status is NotRun.
                            tnRun.Enabled = true;
                            // Only run nodes get a status icon here; plan and test icons come from
                            // the rollup.
                            this.AddSubItems(tnRun, string.Empty, oTestRunDesc.TimeStamp_utc, oTestRunDesc.Status, true);
                        }
                    }

                    // At this point every run is still visible, so the label counts all runs;
                    // UpdateNodeStatus rewrites it after filtering. A test with no runs gets a
                    // separate label without counts.
                    tnTest.Text = bHasRuns ? Obsaro.PSLib.LocalizedStrings.SR.Report_TreeNodeTest(oTestDesc.Name, VisibleChildren(tnTest), oTestDesc.TestRuns.Count) : Obsaro.PSLib.LocalizedStrings.SR.Report_TreeNodeTestNoRuns(oTestDesc.Name);
                }
            }

            // The plan label uses the descriptor's test count, not the number of test nodes added.
            tnPlan.Text = Obsaro.PSLib.LocalizedStrings.SR.Report_TreeNodePlan(oPlanDesc.Name, oPlanDesc.TestCount);
		}

        /// <summary>
        /// Returns one display value per sort field, in field order, using the comparer's column
        /// lookup; a null field list gives an empty list, so the nodes get no leading sort
        /// sub-items.
        /// </summary>
        private List<string> GetNodeSortFieldData(IFileDescriptor oFileDesc, List<string> oSortFields)
        {
            CompareDescriptor oCompare = new CompareDescriptor(oSortFields);
            List<string> oSubItems = new List<string>();
            if (oSortFields != null)
            {
                foreach (string oField in oSortFields)
                {
                    oSubItems.Add(oCompare.GetColumnValue(oFileDesc, oField));
                }
            }

            return oSubItems;
        }

		/// <summary>
		/// Builds the single relay branch for the open relay, tagged with CUR_RELAY and checked.
		/// With no relay set it adds nothing and the tree stays empty. Plans are read by index
		/// through the relay's refreshed descriptors.
		/// </summary>
		private void RebuildTreeFromOpenRelayModel()
		{
			if (m_oRelay == null)
				return;

			int iLimit = m_oRelay.IOHelper.GetTestPlanDescriptors().Count;
		
			TreeNodeAdv tnRelay = AddTreeNode(m_oTree.Nodes, CUR_RELAY);
            tnRelay.InteractiveCheckBox = true;
            
            for(int x = 0; x < iLimit; x++)
				{
                    TestPlanDescriptor oPlanDesc = m_oRelay.IOHelper.GetRefreshedDescriptorAt(x);

                    AddPlanToTree(tnRelay, oPlanDesc, m_oSortFields);
				}

			tnRelay.Text = Obsaro.PSLib.LocalizedStrings.SR.Report_TreeNodeRelay(m_oRelay.Name, iLimit);
            tnRelay.Checked = true;
            tnRelay.Expand();
		}


		/// <summary>
		/// Applies the date window, latest-run and status filters to every run, disables and
		/// unchecks NotRun runs, then updates each test's label, expander and status and each
		/// plan's status. Pass false when the caller already holds BeginUpdate. For example, with
		/// latest-only checked, a test with three runs in the window shows only its first run, and
		/// its label counts 1 visible run out of 3.
		/// </summary>
		private void UpdateNodeStatus(bool bBracketUpdates)
		{
			if (m_bIsTreeEmpty)
				return;

			if ( bBracketUpdates )
				m_oTree.BeginUpdate();
		
			foreach ( TreeNodeAdv tnRelay in (ArrayList)m_oTree.Nodes )
				{
					foreach ( TreeNodeAdv tnPlan in (ArrayList)tnRelay.Nodes )
						{
							foreach (TreeNodeAdv tnTest in (ArrayList)tnPlan.Nodes)
							{
								// The first run under each test counts as the latest; the flag
								// drops after the first iteration.
								bool bIsLatest = true;

								foreach (TreeNodeAdv tnTestRun in (ArrayList)tnTest.Nodes)
								{
                                    NodeInfo oNI = (NodeInfo)tnTestRun.Tag;
                                    tnTestRun.Visible = IncludeThisTestRun(oNI.Timestamp_utc, oNI.Status, bIsLatest);
                                    // A run that was never run cannot be checked, so it is also
                                    // unchecked here.
                                    tnTestRun.Enabled = oNI.Status != EPassFail.NotRun;
									if ( !tnTestRun.Enabled)
										tnTestRun.Checked = false;
                                    bIsLatest = false;
								}

								if (tnTest.HasNodes)
								{
									int vizChildren		= VisibleChildren(tnTest);
									tnTest.Text				= Obsaro.PSLib.LocalizedStrings.SR.Report_TreeNodeTest(((NodeInfo)tnTest.Tag).Label, vizChildren, tnTest.Nodes.Count);
									// A test with no visible runs loses its expand button.
									tnTest.ShowPlusMinus	= vizChildren > 0;
                                    UpdatePassFailRollup(tnTest);
								}

                            }

							// The plan's rollup runs after all its tests are updated, so it reads
							// their new statuses.
							if ( tnPlan.HasNodes)
                                UpdatePassFailRollup(tnPlan);

						}

					tnRelay.RecalculateAllDimensions();
				}

			if ( bBracketUpdates )
				m_oTree.EndUpdate(true);
		}

        /// <summary>
        /// Writes a rolled-up status onto a parent: the enum value as the status sub-item's Tag,
        /// which RollupChildPassFails reads for the next level up, its localized text, and an image
        /// index equal to the enum value on the following sub-item. The offset first skips the
        /// sort-field columns.
        /// </summary>
        private void UpdatePassFailRollup(TreeNodeAdv oParent)
        {
            if (oParent.HasNodes)
            {
                int ix_subItem = m_oSortFields == null ? 0: m_oSortFields.Count;
                EPassFail oPassFail = RollupChildPassFails(oParent);
                oParent.SubItems[ix_subItem + s_ixPassFailSubItem].Tag = oPassFail;
                oParent.SubItems[ix_subItem + s_ixPassFailSubItem].Text = CysaRo.CysaRo.Localizer.EnumString(typeof(EPassFail), oPassFail);
                oParent.SubItems[ix_subItem + s_ixPassFailSubItem + 1].RightImageIndices = new int[] { (int)oPassFail };
            }
        }

		/// <summary>
		/// Adds a node with placeholder text; callers set the real text once counts are known.
		/// </summary>
		private TreeNodeAdv AddTreeNode(TreeNodeAdvCollection oNodes, object oTag)
		{
			return AddTreeNode(oNodes, "<new>", oTag);
		}

        private TreeNodeAdv AddTreeNode(TreeNodeAdvCollection oNodes, string sText, object oTag)
        {
			TreeNodeAdv tnNew = new TreeNodeAdv(sText);
			
			oNodes.Add(tnNew);
			tnNew.Tag = oTag;

			return tnNew;
		}

        /// <summary>
        /// Appends a node's sub-items: one per sort value, then the type text, the timestamp in
        /// local time (blank for MinValue), the localized status carrying the status as data, and
        /// an empty image column. When asked, the run's status icon goes on the image column,
        /// shifted by the sort-value count; with one sort field that is sub-item 5.
        /// </summary>
        private void AddSubItems(TreeNodeAdv oNode, string sText1, DateTime dtTimestamp_utc, EPassFail eStatus,bool bIncludePFIcon)
        {
            int iAdj = 0;
            if (oNode.Tag is NodeInfo)
            {
                NodeInfo oNI = oNode.Tag as NodeInfo;
                if (oNI != null && oNI.SortFields != null)
                {
                    foreach (string sSortField in oNI.SortFields)
                    {
                        ctrlTestSelection.AddNewSubItem(oNode, sSortField);
                    }
                    iAdj = oNI.SortFields.Count;
                }
            }
            ctrlTestSelection.AddNewSubItem(oNode, sText1);
            ctrlTestSelection.AddNewSubItem(oNode, dtTimestamp_utc > DateTime.MinValue ? ctrlTestSelection.FormatTimestamp(dtTimestamp_utc.ToLocalTime()) : String.Empty);
			ctrlTestSelection.AddNewSubItem(oNode, CysaRo.CysaRo.Localizer.EnumString(typeof(EPassFail), eStatus), eStatus);
			ctrlTestSelection.AddNewSubItem(oNode, string.Empty);
            
            if (bIncludePFIcon)
                oNode.SubItems[s_ixImageSubItem + iAdj].RightImageIndices = new int[]{(int)eStatus};

        }

		/// <summary>
		/// A run is shown only if its UTC time is inside the control's date range, both ends
		/// inclusive, and it passes both the latest-run and the status filter. The latest clause
		/// reduces to "latest-only off, or this is the latest run"; with latest-only on, a second
		/// run is hidden even when its status passes.
		/// </summary>
		private bool IncludeThisTestRun(DateTime oTimeStamp_utc, EPassFail ePassFail, bool bIsLatestRun)
		{
			bool bInsideRange	=	(oTimeStamp_utc >= ctrlTestSelection.DateRangeStart_utc) &&
									(oTimeStamp_utc <= ctrlTestSelection.DateRangeEnd_utc);

			return  (!chkFilterLatestRun.Checked || (chkFilterLatestRun.Checked && bIsLatestRun)) &&
                    bInsideRange &&
					IncludeByStatus(ePassFail);
		}

		/// <summary>
		/// In show-all mode every status passes. Otherwise the status maps to its flag and passes
		/// when that bit is in the mask; any status other than Pass, Fail and Warning is hidden.
		/// With mask 5 (Passed and Warning), Fail gives 2 &amp; 5 = 0 and is hidden, Warning gives
		/// 4 &amp; 5 = 4 and is shown.
		/// </summary>
		private bool IncludeByStatus(EPassFail ePassFail)
		{
			if (this.rbFilterShowAll.Checked)
				return true;

			int iFlag;

			switch(ePassFail)
				{
					case EPassFail.Pass	:	iFlag = PASS_FLAG;	break;
					case EPassFail.Fail :	iFlag = FAIL_FLAG;	break;
					case EPassFail.Warning  :	iFlag = WARN_FLAG;	break;

					default				:	return false;
				}

			return (iFlag & m_iPassFailCheckboxFlags)!=0;
		}

	
		/// <summary>
		/// Counts direct children only.
		/// </summary>
		private int VisibleChildren(TreeNodeAdv tnParent)
		{
			int vizKids = 0;

			foreach(TreeNodeAdv tnKid in (ArrayList)tnParent.Nodes)
				if ( tnKid.Visible )
					vizKids++;

			return vizKids;
		}

        /// <summary>
        /// Combines the statuses stored on visible children with TestRun.MoreSevere, starting from
        /// Unknown. For a test it returns after the first visible run, so a test shows the status
        /// of its topmost shown run; runs Fail (hidden), Pass, Fail give Pass. For a plan it stops
        /// as soon as the result is Fail; with no visible children the result is Unknown.
        /// </summary>
        private EPassFail RollupChildPassFails(TreeNodeAdv oParent)
        {   
            EPassFail ePassFail = EPassFail.Unknown;

            foreach (TreeNodeAdv tnKid in (ArrayList)oParent.Nodes)
            {
                if (tnKid.Visible)
                {
                    int ix_subItem = m_oSortFields == null ? 0 : m_oSortFields.Count;
                    ePassFail = TestRun.MoreSevere(ePassFail, (EPassFail)tnKid.SubItems[ix_subItem + s_ixPassFailSubItem].Tag);
                    if (NodeLevel(oParent) == LEVEL_TEST)
                        return ePassFail;
                    if (ePassFail == EPassFail.Fail)
                        return ePassFail;
                }
            }
            return ePassFail;
        }

		/// <summary>
		/// Because the flags are distinct bits, the sum equals their bitwise OR.
		/// </summary>
		private void SetFilterMask()
		{
			m_iPassFailCheckboxFlags =
										(chkFilterPassed.Checked ? PASS_FLAG : 0) +
										(chkFilterFailed.Checked ? FAIL_FLAG : 0) +
										(chkFilterWarning.Checked ? WARN_FLAG : 0);
		}

		/// <summary>
		/// True as soon as a node at the given level is checked or partially checked.
		/// </summary>
		private bool AnyCheckedNodesAtLevel( int iLevel )
		{
			foreach ( TreeNodeAdv tnRelay in m_oTree.Nodes )
				{
					if (iLevel == LEVEL_RELAY && (tnRelay.CheckState != CheckState.Unchecked))
						return true;

					foreach ( TreeNodeAdv tnPlan in tnRelay.Nodes )
						{
							if (iLevel == LEVEL_PLAN && (tnPlan.CheckState != CheckState.Unchecked))
								return true;

							foreach (TreeNodeAdv tnTest in tnPlan.Nodes)
							{
								if (iLevel == LEVEL_TEST && (tnTest.CheckState != CheckState.Unchecked))
									return true;

								foreach (TreeNodeAdv tnRun in tnTest.Nodes)
								{
									if (iLevel == LEVEL_RUN && (tnRun.CheckState != CheckState.Unchecked))
										return true;
								}
							}
						}
				}

			return false;
		}

		/// <summary>
		/// Counts nodes at the given level that are checked or partially checked; a partially
		/// checked relay with 3 of its 5 tests checked gives 1 at relay level and 3 at test level.
		/// </summary>
		private int CountCheckedNodesAtLevel( int iLevel )
		{
			int count = 0;

			foreach ( TreeNodeAdv tnRelay in m_oTree.Nodes )
				{
					if (iLevel == LEVEL_RELAY && (tnRelay.CheckState != CheckState.Unchecked))
						count++;

					foreach ( TreeNodeAdv tnPlan in tnRelay.Nodes )
						{
							if (iLevel == LEVEL_PLAN && (tnPlan.CheckState != CheckState.Unchecked))
								count++;

							foreach (TreeNodeAdv tnTest in tnPlan.Nodes)
							{
								if (iLevel == LEVEL_TEST && (tnTest.CheckState != CheckState.Unchecked))
									count++;

								foreach (TreeNodeAdv tnRun in tnTest.Nodes)
								{
									if (iLevel == LEVEL_RUN && (tnRun.CheckState != CheckState.Unchecked))
										count++;
								}
							}
						}
				}

			return count;
		}

		/// <summary>
		/// Builds the report parameters from the current selections and renders the report.
		/// </summary>
		public void BuildReport(Obsaro.Reporting.Services.EReportOutput eReportOutput)
		{
            // Builds the parameters in a fixed order: type and contents from the radios, title and
            // time units, styling, content options, sources and selections, then a progress
            // estimate before rendering.
            F6ReportParameters oParms = new F6ReportParameters();
            oParms.Type = (rbTestDetails.Checked) ? (ReportType)new TestDetailsReportType() : new NercFercReportType();
			oParms.Contents	= oParms.Type.GetContents();
            oParms.Style.TitleText = this.txtReportTitle.Text;
            oParms.ReportTimeUnits = TabPanelBase.SessionPreferences.UnitsTime;
			oParms.ReportOutput = eReportOutput;

		
			// A false return ends the build before the cursor changes or any file is written.
			if (!m_oStylingControl.ApplyReportSyling(oParms))
				return;

			TopLevelControl.Cursor = Cursors.WaitCursor;
			TopLevelControl.Refresh();

            bool deleteSource = false;
            
			AddContentSelections(oParms);

            // Open-relay mode needs a file on disk for the report source, so the relay is written
            // to a temp file when it has no package path or has unsaved changes, and that temp
            // file is deleted after rendering.
            if (m_aoFileDescriptors == null)
            {
                //  - always save relay if it does not have a path
                //  - otherwise save relay to temp only if the model needs saving
                bool saveRelay = string.IsNullOrEmpty(PSDispatcher.PackagePath) ||
                                PSDispatcher.ModelNeedsSave;

                m_sCurrentFilePath = saveRelay ? PSDispatcher.SaveRelayToTemp() : PSDispatcher.PackagePath;
                m_sCurrentDisplay = string.IsNullOrEmpty(PSDispatcher.PackagePath) ? m_oRelay.Name : Path.GetFileName(PSDispatcher.PackagePath);
                deleteSource = saveRelay;
            }

            // Selections are added after m_sCurrentFilePath is set, because open-relay sources use
            // that path.
            AddTestSelections(oParms);

			// With three sources this gives 1 + 6 = 7 ticks, and a test-details report with a
			// top-level summary adds 3 more, for 10.
			oParms.EstimatedProgressTickCount = 1 + (2 * oParms.Sources.Count); // relay model + actual rendering of reports (supporting two output formats per source)
			if (rbTestDetails.Checked && ((TestDetailsReportType)oParms.Type).IncludesAnyTopLevelSummary((TestDetailsReportContents)oParms.Contents))
				oParms.EstimatedProgressTickCount += oParms.Sources.Count; // Top summary TOC Updates

			// In a subprocess the reporter deletes the temp source itself when told to; in process
			// it is deleted here after rendering, and the time converter's reference frequency is
			// set again from the open relay.
			if (ReportHelper.RunReportInSubprocess)
				LaunchReporterAndWait((F6ReportParameters)oParms, deleteSource);
			else
			{
				ReportHelper.RenderReportAdv(oParms, (Form)Dispatcher.MainForm);

                if (deleteSource)
                    File.Delete(m_sCurrentFilePath);

                if (PSDispatcher.Relay != null)
                    TimeUnitsConverter.Instance.ReferenceFrequency = PSDispatcher.RelayNominalFrequency;
			}

			TopLevelControl.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Creates one report source per relay node, named by position (Source0, Source1, ...); the
        /// counter also advances for unchecked relays, so names keep tree position. Only relays not
        /// fully unchecked add their source and selections. Plan check states are not read; a test
        /// counts when checked or partial and visible. Each visible checked run is added by its
        /// test's Guid and index, and a test with none is added whole.
        /// </summary>
        private void AddTestSelections(ReportParameters oParms)
        {
			bool bIsCurrentRelay = m_aoFileDescriptors == null;
			int i = 0;
            foreach ( TreeNodeAdv tnRelay in m_oTree.Nodes )
            {
				// In open-relay mode every relay node maps to the saved path; otherwise the node's
				// descriptor supplies the path.
				string sSourcePath = bIsCurrentRelay ? m_sCurrentFilePath : ((IFileDescriptor)tnRelay.Tag).FullPath;

				ReportSource oSource = ((F6ReportType)oParms.Type).GetF6ReportSource(sSourcePath, F6ReportType.ESource.PrintedReport, string.Format("Source{0}",i++));                

                if (tnRelay.CheckState != CheckState.Unchecked)
                {
					oParms.Sources.Add(oSource);
					foreach (TreeNodeAdv tnPlan in tnRelay.Nodes)
					{
						foreach (TreeNodeAdv tnTest in tnPlan.Nodes)
						{
							if (tnTest.CheckState != CheckState.Unchecked && tnTest.Visible)
							{
								bool b_Checked = false;
								for (int j = 0; j < tnTest.Nodes.Count; j++)
								{
									TreeNodeAdv tnRun = tnTest.Nodes[j];
									if (tnRun.Visible && tnRun.Checked)
									{
										// A run's Guid is its test's Id, so the index j tells the
										// runs apart; with run 0 hidden and run 1 checked, index 1
										// is added.
										AddTestRunToReport(oParms, sSourcePath, ((NodeInfo)tnRun.Tag).Guid, j);
										b_Checked = true;
									}
								}
								if (!b_Checked)
									AddTestToReport(oParms, sSourcePath, ((NodeInfo)tnTest.Tag).Guid);

							}
						}
					}
                }
            }
        }

		/// <summary>
		/// Looks the source up by path; when none is found the selection is dropped without notice.
		/// The null run index selects the test as a whole.
		/// </summary>
		private void AddTestToReport( ReportParameters oParms, string sSourcePath, Guid oOid )
		{
			ReportSource oSource = oParms.Sources.Find(sSourcePath);
			if (oSource != null)
			{
				SelectedItem testId = new SelectedItem(oSource, oOid, null);
				oParms.Selection.Add(testId);
			}
		}
		/// <summary>
		/// Same lookup as AddTestToReport, with the run index added to the selection.
		/// </summary>
		private void AddTestRunToReport(ReportParameters oParms, string sSourcePath, Guid oOid, int ixRun)
		{
			ReportSource oSource = oParms.Sources.Find(sSourcePath);
			if (oSource != null)
			{
				SelectedItem testRun = new SelectedItem(oSource, oOid, ixRun);
				oParms.Selection.Add(testRun);
			}
		}
		
        /// <summary>
        /// Fills the report contents for the chosen type. Test details copies every flag from the
        /// session content flags; the pass/fail summary reads the checkboxes, where the doc-steps
        /// box drives two content values, sort-by details need the box both visible and checked,
        /// and status rollup is on unless the suppress box is checked.
        /// </summary>
        private void AddContentSelections(ReportParameters oParms)
        {
            if (rbTestDetails.Checked)
            {
                TestDetailsReportContents oContent = (TestDetailsReportContents)((TestDetailsReportType)oParms.Type).GetContents();

                oContent.IncludeTopLevelRelaySummaryValue = m_oContentFlags.IncludeTopSummaryRelay;
                oContent.IncludeTopLevelTestPlansSummaryValue = m_oContentFlags.IncludeTopSummaryPlan;
                oContent.IncludeTopLevelTestsSummaryValue = m_oContentFlags.IncludeTopSummaryTest;
                oContent.IncludeTopLevelTestRunsSummaryValue = m_oContentFlags.IncludeTopSummaryRun;

                oContent.IncludeRelayValue = m_oContentFlags.IncludeRelay;
                oContent.IncludeRelayPlansSummaryValue = m_oContentFlags.IncludeRelayPlanSummary;
                oContent.IncludeRelayNameplateValue = m_oContentFlags.IncludeRelayNameplate;
                oContent.IncludeRelayAssocNameplateValue = m_oContentFlags.IncludeRelayAssocNameplate;
                oContent.IncludeRelaySettingsValue = m_oContentFlags.IncludeRelaySettings;
                oContent.IncludeRelayFoundLeftSettingsValue = m_oContentFlags.IncludeRelayAsFoundLeft;
                oContent.IncludeRelayAllSettingsValue = m_oContentFlags.IncludeRelaySettingsHistory;
                oContent.IncludeRelayWorksheetValue = m_oContentFlags.IncludeRelayWorksheet;
                oContent.IncludeRelayNotesValue = m_oContentFlags.IncludeRelayNotes;
                oContent.IncludeRelayInstrumentsUsedValue = m_oContentFlags.IncludeRelayInstruments;

                oContent.IncludePlanValue = m_oContentFlags.IncludePlan;
                oContent.IncludePlanTestsSummaryValue = m_oContentFlags.IncludePlanTestSummary;
                oContent.IncludePlanWorksheetValue = m_oContentFlags.IncludePlanWorksheet;
                oContent.IncludePlanNotesValue = m_oContentFlags.IncludePlanNotes;
                oContent.IncludeTestDetailDocStepsValue = m_oContentFlags.IncludePlanDocSteps;

                oContent.IncludeTestValue = m_oContentFlags.IncludeCurrTest;
                oContent.IncludeTestRunsSummaryValue = m_oContentFlags.IncludeCurrTest_RunSummary;
                oContent.IncludeTestParametersValue = m_oContentFlags.IncludeCurrTest_CurrParms;
                oContent.IncludeTestWorksheetValue = m_oContentFlags.IncludeCurrTestWorksheet;
                oContent.IncludeTestSenseSettingsValue = m_oContentFlags.IncludeCurrTestSense;
                oContent.IncludeTestPointsValue = m_oContentFlags.IncludeCurrTestPoints;
                oContent.IncludeTestPlannedPlotValue = m_oContentFlags.IncludeTestDetailsPlot;
                oContent.IncludeTestNotesValue = m_oContentFlags.IncludeCurrTestNotes;
                oContent.IncludeTestAuxTimersValue = m_oContentFlags.IncludeCurrTestAuxTimers;
                oContent.IncludeTestInstrumentInfoValue = m_oContentFlags.IncludeCurrTestInstrument;
                oContent.IncludeTestSpreadsheetValue = m_oContentFlags.IncludeCurrTestSpreadsheet;
                oContent.IncludeTestControlPanelValue = m_oContentFlags.IncludeCurrTestControlPanel;

                oContent.IncludeHistoryValue = m_oContentFlags.IncludeHistory;
                oContent.IncludeHistoryParametersValue = m_oContentFlags.IncludeRunTestParms;
                oContent.IncludeHistorySenseSettingsValue = m_oContentFlags.IncludeRunSenseSettings;
                oContent.IncludeHistoryPlannedPlotValue = m_oContentFlags.IncludeRunPlanPlot;
                oContent.IncludeHistoryNotesValue = m_oContentFlags.IncludeRunNotes;
                oContent.IncludeHistoryResultsValue = m_oContentFlags.IncludeRunResults;
                oContent.IncludeHistoryResultsPlotValue = m_oContentFlags.IncludeRunResultsPlot;
                oContent.IncludeHistoryRecordingsValue = m_oContentFlags.IncludeRunRecordings;
                oContent.IncludeHistoryAuxTimersValue = m_oContentFlags.IncludeRunExtraTimers;
                oContent.IncludeHistorySpreadsheetValue = m_oContentFlags.IncludeRunSpreadsheet;
                oContent.IncludeHistoryControlPanelValue = m_oContentFlags.IncludeRunControlPanel;
                oContent.IncludeHistoryDataEntryValue = m_oContentFlags.IncludeRunDataEntry;
                oParms.Contents = oContent;
            }
            else
            {
                NercFercReportReportContents oContent = (NercFercReportReportContents)oParms.Type.GetContents();

                oContent.IncludeTestResultsValue = this.chkNercFercIncludeResults.Checked;
                oContent.IncludeTestInstrumentInfoValue = this.chkNercFercIncludeInstrument.Checked;
                oContent.IncludeInstrumentDetailsValue = this.chkNercFercIncludeDocSteps.Checked;
                oContent.IncludeTestSummaryDocStepsValue = this.chkNercFercIncludeDocSteps.Checked;
				oContent.IncludeSortByDetailsValue = this.chkNercFercSortBy.Visible && this.chkNercFercSortBy.Checked;
                oContent.IncludeStatusRollupValue = !this.chkSuppressStatusRollup.Checked;
                oParms.Contents = oContent;
            }
        }

		private void InitializeSelectors()
		{
		}

		/// <summary>
		/// Copies the preferences into the controls: report type, titles, date option and dates,
		/// filters and pass/fail options. Each assignment fires the control's handler, but the
		/// guarded ones do not write back yet. A date option other than the three listed leaves the
		/// control's setting as it was.
		/// </summary>
		private void UpdateControls()
		{
			this.rbPassFailSummary.Checked = m_oReportSelectorPreferences.PassFailSummaryOption;
			this.rbTestDetails.Checked = !m_oReportSelectorPreferences.PassFailSummaryOption;
			// Blank titles get a fixed default, which is stored back in the preference.
			if(string.IsNullOrWhiteSpace(m_oReportSelectorPreferences.DetailReportTitle))
			{
				m_oReportSelectorPreferences.DetailReportTitle = "ProtectionSuite Test Details";
			}
			if(string.IsNullOrWhiteSpace(m_oReportSelectorPreferences.PFReportTitle))
			{
				m_oReportSelectorPreferences.PFReportTitle = "ProtectionSuite Pass-Fail Report";
			}
			this.txtReportTitle.Text = this.rbTestDetails.Checked ? m_oReportSelectorPreferences.DetailReportTitle : m_oReportSelectorPreferences.PFReportTitle;

			switch(m_oReportSelectorPreferences.ReportingReportOption)
				{
					case ReportSelectorPreferences.EDateOption.AllAvailable  : this.ctrlTestSelection.AllAvailableOption  = true; break;
					case ReportSelectorPreferences.EDateOption.RecentTests    : this.ctrlTestSelection.IsRecentDates    = true; break;
					case ReportSelectorPreferences.EDateOption.FromTo : this.ctrlTestSelection.DateRangeOption      = true; break;
				}
			this.ctrlTestSelection.RecentMonths = m_oReportSelectorPreferences.ReportingTestMonths;
			// MinValue marks an unset date; the default range runs from one year before now to
			// now.
			if (m_oReportSelectorPreferences.FromDate == DateTime.MinValue)
				m_oReportSelectorPreferences.FromDate = DateTime.Now.AddYears(-1);
			this.ctrlTestSelection.FromDate = m_oReportSelectorPreferences.FromDate;
			if (m_oReportSelectorPreferences.ToDate == DateTime.MinValue)
				m_oReportSelectorPreferences.ToDate	= DateTime.Now;
			this.ctrlTestSelection.ToDate = m_oReportSelectorPreferences.ToDate;

            rbFilterBy.Checked = true;
			this.chkFilterPassed.Checked = m_oReportSelectorPreferences.FilterPassed;
			this.chkFilterFailed.Checked = m_oReportSelectorPreferences.FilterFailed;
			this.chkFilterWarning.Checked = m_oReportSelectorPreferences.FilterWarning;
            this.chkFilterLatestRun.Checked = m_oReportSelectorPreferences.ShowOnlyLatest;
            this.chkSuppressStatusRollup.Checked = m_oReportSelectorPreferences.SuppressStatusRollup;
			switch(m_oReportSelectorPreferences.FilterOption)
				{
					case ReportSelectorPreferences.ETestRunFiltering.ShowAll		:	this.rbFilterShowAll.Checked = true;	break;
					case ReportSelectorPreferences.ETestRunFiltering.ShowOnlyTestRuns	:	this.rbFilterBy.Checked = true;	break;
				}

			this.chkNercFercIncludeResults.Checked = m_oReportSelectorPreferences.IncludeTestResults;
			this.chkNercFercIncludeInstrument.Checked = m_oReportSelectorPreferences.IncludeInstrument;
            this.chkNercFercIncludeDocSteps.Checked = m_oReportSelectorPreferences.IncludeDocSteps;
            this.chkNercFercSortBy.Checked = m_oReportSelectorPreferences.IncludeSortBy;
		}

		private void InitializeLiterals()
		{
			lblTitle.Text               = Obsaro.PSLib.LocalizedStrings.SR.ReportDetails_Title;
			lblType.Text				= Obsaro.PSLib.LocalizedStrings.SR.ReportSelector_Type;

			grpDrilldown.Text						= Obsaro.PSLib.LocalizedStrings.SR.ReportDetails_Filtering;
			this.rbFilterShowAll.Text				= Obsaro.PSLib.LocalizedStrings.SR.ReportDetails_ShowAll;
			this.rbFilterBy.Text					= Obsaro.PSLib.LocalizedStrings.SR.ReportDetails_ShowOnly;
			this.rbPassFailSummary.Text				= Obsaro.PSLib.LocalizedStrings.SR.ReportSelector_PF;
			this.rbTestDetails.Text					= Obsaro.PSLib.LocalizedStrings.SR.ReportSelector_Details;
            this.btnSortColumns.Text                = Obsaro.PSLib.LocalizedStrings.SR.ReportSelector_SortColumns;

			this.chkFilterPassed.Text				= Obsaro.PSLib.LocalizedStrings.SR.ReportDetails_Passed;
			this.chkFilterFailed.Text				= Obsaro.PSLib.LocalizedStrings.SR.ReportDetails_Failed;
			this.chkFilterWarning.Text			    = Obsaro.PSLib.LocalizedStrings.SR.ReportDetails_Warning;
			this.chkFilterLatestRun.Text			= Obsaro.PSLib.LocalizedStrings.SR.ReportDetails_Latest;
            this.chkNercFercIncludeResults.Text     = Obsaro.PSLib.LocalizedStrings.SR.ReportContent_NercFercResults;
            this.chkNercFercIncludeInstrument.Text  = Obsaro.PSLib.LocalizedStrings.SR.ReportContent_NercFercInstrument;
            this.chkNercFercIncludeDocSteps.Text    = Obsaro.PSLib.LocalizedStrings.SR.ReportContent_NercFercDocSteps;
            this.chkNercFercSortBy.Text             = Obsaro.PSLib.LocalizedStrings.SR.ReportContent_NercFercSortBy;
            this.chkSuppressStatusRollup.Text       = Obsaro.PSLib.LocalizedStrings.SR.ReportContent_NercFercSuppressStatusRollup;

            this.btnContent.Text    = Obsaro.PSLib.LocalizedStrings.SR.ReportDetails_SelectContent;
		}

        /// <summary>
        /// Fits the selection control to the center panel's height less its top and a 10-pixel
        /// margin, centers it horizontally but never left of 1, and places the filter group 20
        /// pixels right of the reporting-window group. A 931-wide panel and 775-wide control give
        /// left = 78. A zero height means the panel is not laid out yet, so it only invalidates.
        /// </summary>
        private void LayoutThisPanel()
		{
			if (this.pnlCenter.ClientRectangle.Height == 0)
				{
                    Invalidate();
					return;
					}

			ctrlTestSelection.Height    = this.pnlCenter.ClientRectangle.Height - ctrlTestSelection.Top - 10;

			ctrlTestSelection.Left		= Math.Max(1, (pnlCenter.Width - ctrlTestSelection.Width)/2);
			grpDrilldown.Left			= ctrlTestSelection.Left + ctrlTestSelection.ReportingWindowGrp.Right + 20;
		}

		/// <summary>
		/// Records check and expand state of every NodeInfo node, recursively; relay nodes carry no
		/// NodeInfo, so their own state is not kept.
		/// </summary>
		private void SaveNodesStates()
		{
			m_cNodesStates.Clear();
            
			foreach (TreeNodeAdv tnRelay in m_oTree.Nodes)
			{
					SaveNodeState(tnRelay);
			}
		}

		private void SaveNodeState(TreeNodeAdv oNode)
		{
			NodeInfo oNI = oNode.Tag as NodeInfo;
			if (oNI != null)
			{
				// Dictionary.Add needs each descriptor to appear on one node only; a repeated key
				// throws ArgumentException.
				m_cNodesStates.Add(oNI.Tag, new NodeState(oNode.Checked, oNode.Expanded));
			}

			if (oNode.HasNodes)
			{
				foreach (TreeNodeAdv tnChild in oNode.Nodes)
				{
					SaveNodeState(tnChild);
				}
			}
		}

		/// <summary>
		/// Applies saved states to nodes whose descriptor key is found, then empties the dictionary
		/// so old states are never applied to a later rebuild. Nodes without a saved state keep the
		/// defaults from AddPlanToTree.
		/// </summary>
		private void RestoreNodesStates()
		{
			if (m_cNodesStates.Count > 0)
			{
				foreach (TreeNodeAdv tnRelay in m_oTree.Nodes)
				{
					RestoreNodeState(tnRelay);
				}
			}
			m_cNodesStates.Clear();
		}

		private void RestoreNodeState(TreeNodeAdv oNode)
		{
			NodeInfo oNI = oNode.Tag as NodeInfo;
			if (oNI != null)
			{
				// Keys match by the descriptor objects' equality, so a node whose descriptor
				// compares unequal after the rebuild keeps its default state.
				if (m_cNodesStates.ContainsKey(oNI.Tag))
				{
					NodeState oState = m_cNodesStates[oNI.Tag];
					oNode.Checked = oState.Checked;
					oNode.Expanded = oState.Expanded;
				}
			}

			if (oNode.HasNodes)
			{
				foreach (TreeNodeAdv tnChild in oNode.Nodes)
				{
					RestoreNodeState(tnChild);
				}
			}
		}

		/// <summary>
		/// Tag object of each plan, test and run node. Tag holds the descriptor; Guid is empty for
		/// plans and the test Id for tests and runs; Label, Status and the UTC time feed labels,
		/// filtering and rollups; SortFields holds the sort-column values shown first.
		/// </summary>
		private class NodeInfo
		{
			public Guid Guid;
			public string Label;
			public EPassFail Status;
			public DateTime Timestamp_utc;
			public object Tag;
			public List<string> SortFields;
			public NodeInfo(object oTag, Guid oUid, string sLabel, EPassFail eStatus, DateTime oTimestamp_utc, List<string> oSortFields)
			{
				this.Tag = oTag;
				this.Guid = oUid;
				this.Label = sLabel;
				this.Status = eStatus;
				this.Timestamp_utc = oTimestamp_utc;
                this.SortFields = oSortFields;
			}
		}

		/// <summary>
		/// Snapshot of one node used by SaveNodeState and RestoreNodeState.
		/// </summary>
		private class NodeState
		{
			internal bool Checked { get; set; }
			internal bool Expanded { get; set; }
			internal NodeState(bool bChecked, bool bExpanded)
			{
				this.Checked = bChecked;
				this.Expanded = bExpanded;
			}
		}

		/// <summary>
		/// Classifies a node by its tag: a string or file descriptor is a relay; a NodeInfo is
		/// classified by its inner tag, accepting either model objects or descriptors; anything
		/// else gives -1.
		/// </summary>
		private int NodeLevel(TreeNodeAdv oNode)
		{
			if (oNode.Tag is String || oNode.Tag is IFileDescriptor)
				return LEVEL_RELAY;

			NodeInfo oNI = oNode.Tag as NodeInfo;
			if (oNI == null)
				return -1;

			if (oNI.Tag is Obsaro.F6.Model.ProtectionSuiteTestPlan || oNI.Tag is TestPlanDescriptor)
				return LEVEL_PLAN;
			else if (oNI.Tag is TestBase || oNI.Tag is TestDescriptor)
				return LEVEL_TEST;
			else if (oNI.Tag is TestRun || oNI.Tag is TestRunDescriptor)
				return LEVEL_RUN;

			return -1;

		}

		/// <summary>
		/// Copies the dialog back into the flags; the names differ between the two sides (the
		/// dialog's IncludeRelayAllSettings maps to IncludeRelaySettingsHistory), so this mapping
		/// must stay paired with CopyContentValuesToDialog.
		/// </summary>
		private void CopyContentValuesFromDialog(ReportContentDialog oDlg, TestDetailsReportContentFlags oFlags)
		{
			oFlags.IncludeTopSummaryRelay = oDlg.IncludeTopSummaryRelay;
			oFlags.IncludeTopSummaryPlan = oDlg.IncludeTopSummaryPlan;
			oFlags.IncludeTopSummaryRun =	oDlg.IncludeTopSummaryRun;
            oFlags.IncludeTopSummaryTest = oDlg.IncludeTopSummaryTest;

			oFlags.IncludeRelay = oDlg.IncludeRelay;
			oFlags.IncludeRelayPlanSummary = oDlg.IncludeRelayPlansSummary;
			oFlags.IncludeRelayNameplate = oDlg.IncludeRelayNameplate;
			oFlags.IncludeRelayAssocNameplate = oDlg.IncludeRelayAssocNameplate;
			oFlags.IncludeRelaySettings = oDlg.IncludeRelaySettings;
			oFlags.IncludeRelayAsFoundLeft = oDlg.IncludeRelayFoundLeftSettings;
			oFlags.IncludeRelaySettingsHistory = oDlg.IncludeRelayAllSettings;
			oFlags.IncludeRelayWorksheet = oDlg.IncludeRelayWorksheet;
            oFlags.IncludeRelayNotes = oDlg.IncludeRelayNotes;
			oFlags.IncludeRelayInstruments = oDlg.IncludeRelayInstrumentsUsed;

			oFlags.IncludePlan = oDlg.IncludePlan;
			oFlags.IncludePlanTestSummary = oDlg.IncludePlanTestsSummary;
			oFlags.IncludePlanWorksheet = oDlg.IncludePlanWorksheet;
            oFlags.IncludePlanNotes = oDlg.IncludePlanNotes;
			oFlags.IncludePlanDocSteps = oDlg.IncludePlanDocSteps;

			oFlags.IncludeCurrTest = oDlg.IncludeTest;
			oFlags.IncludeCurrTest_RunSummary = oDlg.IncludeTestRunsSummary;
            oFlags.IncludeCurrTest_CurrParms = oDlg.IncludeTestParameters;
            oFlags.IncludeCurrTestWorksheet = oDlg.IncludeTestWorksheet;
            oFlags.IncludeCurrTestSense = oDlg.IncludeTestSenseSettings;
            oFlags.IncludeCurrTestPoints = oDlg.IncludeTestPoints;
            oFlags.IncludeTestDetailsPlot = oDlg.IncludeTestPlannedPlot;
            oFlags.IncludeCurrTestAuxTimers = oDlg.IncludeTestAuxTimers;
            oFlags.IncludeCurrTestNotes = oDlg.IncludeTestNotes;
            oFlags.IncludeCurrTestInstrument = oDlg.IncludeTestInstrumentInfo;
            oFlags.IncludeCurrTestSpreadsheet = oDlg.IncludeTestSpreadsheet;
            oFlags.IncludeCurrTestControlPanel = oDlg.IncludeTestControlPanel;

			oFlags.IncludeHistory = oDlg.IncludeHistory;
            oFlags.IncludeRunTestParms = oDlg.IncludeHistoryParameters;
            oFlags.IncludeRunSenseSettings = oDlg.IncludeHistorySenseSettings;
            oFlags.IncludeRunPlanPlot = oDlg.IncludeHistoryPlannedPlot;
            oFlags.IncludeRunNotes = oDlg.IncludeHistoryNotes;
            oFlags.IncludeRunResults = oDlg.IncludeHistoryResults;
            oFlags.IncludeRunResultsPlot = oDlg.IncludeHistoryResultsPlot;
			oFlags.IncludeRunRecordings = oDlg.IncludeHistoryRecordings;
            oFlags.IncludeRunExtraTimers = oDlg.IncludeHistoryAuxTimers;
            oFlags.IncludeRunSpreadsheet = oDlg.IncludeHistorySpreadsheet;
            oFlags.IncludeRunControlPanel = oDlg.IncludeHistoryControlPanel;
            oFlags.IncludeRunDataEntry = oDlg.IncludeHistoryDataEntry;
		}

		/// <summary>
		/// IncludeTopSummaryNone is set before the four specific top-summary values are copied over
		/// it.
		/// </summary>
		private void CopyContentValuesToDialog(ReportContentDialog oDlg, TestDetailsReportContentFlags oFlags)
		{
			oDlg.IncludeTopSummaryNone = true;

			oDlg.IncludeTopSummaryRelay = oFlags.IncludeTopSummaryRelay;
			oDlg.IncludeTopSummaryPlan = oFlags.IncludeTopSummaryPlan;
			oDlg.IncludeTopSummaryRun = oFlags.IncludeTopSummaryRun;
            oDlg.IncludeTopSummaryTest = oFlags.IncludeTopSummaryTest;

			oDlg.IncludeRelay = oFlags.IncludeRelay;
			oDlg.IncludeRelayPlansSummary = oFlags.IncludeRelayPlanSummary;
			oDlg.IncludeRelayNameplate = oFlags.IncludeRelayNameplate;
			oDlg.IncludeRelayAssocNameplate = oFlags.IncludeRelayAssocNameplate;
			oDlg.IncludeRelaySettings = oFlags.IncludeRelaySettings;
			oDlg.IncludeRelayFoundLeftSettings = oFlags.IncludeRelayAsFoundLeft;
			oDlg.IncludeRelayAllSettings = oFlags.IncludeRelaySettingsHistory;
			oDlg.IncludeRelayWorksheet = oFlags.IncludeRelayWorksheet;
            oDlg.IncludeRelayNotes = oFlags.IncludeRelayNotes;
			oDlg.IncludeRelayInstrumentsUsed = oFlags.IncludeRelayInstruments;

			oDlg.IncludePlan = oFlags.IncludePlan;
			oDlg.IncludePlanTestsSummary = oFlags.IncludePlanTestSummary;
			oDlg.IncludePlanNotes = oFlags.IncludePlanNotes;
			oDlg.IncludePlanWorksheet = oFlags.IncludePlanWorksheet;
			oDlg.IncludePlanDocSteps = oFlags.IncludePlanDocSteps;

			oDlg.IncludeTest = oFlags.IncludeCurrTest;
			oDlg.IncludeTestRunsSummary = oFlags.IncludeCurrTest_RunSummary;
			oDlg.IncludeTestParameters = oFlags.IncludeCurrTest_CurrParms;
			oDlg.IncludeTestWorksheet = oFlags.IncludeCurrTestWorksheet;
			oDlg.IncludeTestSenseSettings = oFlags.IncludeCurrTestSense;
			oDlg.IncludeTestPoints = oFlags.IncludeCurrTestPoints;
			oDlg.IncludeTestPlannedPlot = oFlags.IncludeTestDetailsPlot;
            oDlg.IncludeTestAuxTimers = oFlags.IncludeCurrTestAuxTimers;
            oDlg.IncludeTestNotes = oFlags.IncludeCurrTestNotes;
			oDlg.IncludeTestInstrumentInfo = oFlags.IncludeCurrTestInstrument;
			oDlg.IncludeTestSpreadsheet = oFlags.IncludeCurrTestSpreadsheet;
            oDlg.IncludeTestControlPanel = oFlags.IncludeCurrTestControlPanel;

			oDlg.IncludeHistory = oFlags.IncludeHistory;
			oDlg.IncludeHistoryParameters = oFlags.IncludeRunTestParms;
			oDlg.IncludeHistorySenseSettings = oFlags.IncludeRunSenseSettings;
			oDlg.IncludeHistoryPlannedPlot = oFlags.IncludeRunPlanPlot;
			oDlg.IncludeHistoryNotes = oFlags.IncludeRunNotes;
			oDlg.IncludeHistoryResults = oFlags.IncludeRunResults;
			oDlg.IncludeHistoryResultsPlot = oFlags.IncludeRunResultsPlot;
			oDlg.IncludeHistoryRecordings = oFlags.IncludeRunRecordings;
			oDlg.IncludeHistoryAuxTimers = oFlags.IncludeRunExtraTimers;
			oDlg.IncludeHistorySpreadsheet = oFlags.IncludeRunSpreadsheet;
            oDlg.IncludeHistoryControlPanel = oFlags.IncludeRunControlPanel;
            oDlg.IncludeHistoryDataEntry = oFlags.IncludeRunDataEntry;
		}

		/// <summary>
		/// Serializes the parameters to a temp file, starts the reporter executable from the
		/// application's folder with the context flag and the parameters path, and blocks the
		/// calling thread until it exits. A product tag is put before those arguments when a
		/// licence feature bit is set or the application's command line, upper-cased, contains that
		/// tag.
		/// </summary>
		private void LaunchReporterAndWait(F6ReportParameters oParms, bool bIsTempSource)
		{
			// When true the reporter deletes the temp relay file once it finishes.
			oParms.DeleteSourceOnCompletion = bIsTempSource;

			// Serialize parms to a temp file
			string sTempParmsPath = Path.GetTempFileName();
			F6ReportParameters.Serializer.Serialize(oParms, sTempParmsPath);

			// Launch PSReporter with the parameters file
			string sReporterPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "PSReporter.exe");
            StringBuilder sb = new StringBuilder();
            if ((Obsaro.F6.Util.F6LicenseHelper.Features & 8) > 0 || Environment.CommandLine.ToUpper().Contains(ReportEngine.PRODUCT_BELRAVEL))
            {
                sb.Append(ReportEngine.PRODUCT_BELRAVEL);
            }
            sb.Append(ReportEngine.REPORT_CONTEXT_FLAG + ReportEngine.PARMS_ARG_TAG + sTempParmsPath);
			ProcessStartInfo psi = new ProcessStartInfo(sReporterPath, sb.ToString());
			Process reprocess = new Process { StartInfo = psi };
			reprocess.Start();

			// Wait for completion
			reprocess.WaitForExit();
		}

        /// <summary>
        /// Offers the first file type's sortable columns as the available list and the current sort
        /// fields, in order, as the selected list. Without file-browser info it does nothing. On OK
        /// the sort list becomes the dialog's list and the tree is rebuilt; the sort-by checkbox is
        /// not changed here. Cancel leaves everything as it was.
        /// </summary>
        private void btnSortColumns_Click(object sender, EventArgs e)
        {
            List<string> cFromItems = new List<string>();
            List<string> cToItems = new List<string>();

            // Display options are not guaranteed, make sure we have something to work with
            if (PSDispatcher.FileBrowserInfo == null || PSDispatcher.FileBrowserInfo.FileTypesInfo.Length == 0)
            {
                return;
            }

            // Get sortable column ifnormation from file browser column info
            foreach (FileListColumnInfo oInfo in PSDispatcher.FileBrowserInfo.FileTypesInfo[0].ColumnsInfo)
            {
                if (IsColumnSortable(oInfo))
                {
                    cFromItems.Add(oInfo.Text);
                }
            }

            // Remove already selected sorting items from the from list.
            foreach (string sSortField in m_oSortFields)
            {
                // Remove drops only the first match, and a sort field missing from the available
                // list is still added to the selected list.
                cFromItems.Remove(sSortField);
                cToItems.Add(sSortField);
            }

            using (DualListEditDialog oDlg = new DualListEditDialog())
            {
                oDlg.FromListTitle = Obsaro.PSLib.LocalizedStrings.SR.ReportSelector_AvailableSortColumns;
                oDlg.ToListTitle = Obsaro.PSLib.LocalizedStrings.SR.ReportSelector_SelectedSortColumns;
                oDlg.DialogTitle  = Obsaro.PSLib.LocalizedStrings.SR.ReportSelector_SelectSortColumns;

                oDlg.FromList = cFromItems;
                oDlg.ToList = cToItems;
                if (oDlg.ShowDialog() == DialogResult.OK)
                {
                    // Destination list has the sorting information
                    m_oSortFields = oDlg.ToList;

                    ClearTree();
                    RebuildTree();
                }
            }
        }

        /// <summary>
        /// Excludes five columns by their localized header text; every other column is offered,
        /// including ones GetColumnValue does not recognize, which yield empty values.
        /// </summary>
        private bool IsColumnSortable(FileListColumnInfo oInfo)
        {
            if (oInfo.Text != F6.LocalizedStrings.SR.FileBrowserColumn_File && 
                oInfo.Text != F6.LocalizedStrings.SR.FileBrowserColumn_Path &&
                oInfo.Text != F6.LocalizedStrings.SR.FileBrowserColumn_RegCat && 
                oInfo.Text != F6.LocalizedStrings.SR.FileBrowserColumn_Due &&
                oInfo.Text != F6.LocalizedStrings.SR.FileBrowserColumn_Apparatus)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sorts a copy and writes it back into the same array, so the caller's array passed to
        /// SetFileList is reordered too. An empty sort list leaves the order unchanged.
        /// List&lt;T&gt;.Sort is not stable, so files with equal keys may change order.
        /// </summary>
        private void SortFileDescriptors()
        {
            if (m_oSortFields != null && m_oSortFields.Count > 0)
            {
                List<IFileDescriptor> oList = new List<IFileDescriptor>(m_aoFileDescriptors);
                CompareDescriptor oCompare = new CompareDescriptor(m_oSortFields);
                oList.Sort(oCompare);
                for (int i = 0; i < oList.Count; i++)
                {
                    m_aoFileDescriptors[i] = oList[i];
                }
            }
        }

        /// <summary>
        /// Orders descriptors by the sort fields in priority order: the first field whose trimmed
        /// values differ decides, through the natural string sorter, and descriptors equal in every
        /// field compare as 0. It also supplies the column-value lookup used for node sub-items.
        /// </summary>
        public class CompareDescriptor : IComparer<IFileDescriptor>
        {
            List<string> m_oSortFields;
            public CompareDescriptor(List<string> oSortFields)
            {
                m_oSortFields = oSortFields;
            }

            public int Compare(IFileDescriptor oFD1, IFileDescriptor oFD2)
            {
                foreach (string sField in m_oSortFields)
                {
                    string sCol1 = GetColumnValue(oFD1, sField).Trim();
                    string sCol2 = GetColumnValue(oFD2, sField).Trim();
                    if (sCol1 != sCol2)
                    {
                        return Obsaro.Util.NaturalStringSorter.Compare(sCol1, sCol2);
                    }
                }
                return 0;
            }

            /// <summary>
            /// Maps a localized column header to a nameplate or descriptor value; an unknown header
            /// gives an empty string. Dates use yyyy-MM-dd, so text order matches date order, with
            /// "*" for an unset date and "~" when the catalog is missing.
            /// </summary>
            public string GetColumnValue(IFileDescriptor oFileDesc, string sText)
            {
                // Wrapped descriptors are unwrapped first; the inner one must be a RelayDescriptor.
                F6.IO.RelayDescriptor oDesc = (F6.IO.RelayDescriptor)MRUDescriptor.GetInnerFileDescriptor(oFileDesc);
                RelayNameplateAdapter oNameplate = new RelayNameplateAdapter(oDesc.Nameplate);
                string sValue = string.Empty;

                if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Device)
                {
                    sValue = oNameplate.Name;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Company)
                {
                    sValue = oNameplate.Company;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Division)
                {
                    sValue = oNameplate.Division;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Location)
                {
                    sValue = oNameplate.Location;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Station)
                {
                    sValue = oNameplate.StationName;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Manufacturer)
                {
                    sValue = oNameplate.Manufacturer;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Model)
                {
                    sValue = oNameplate.ModelNumber;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_SerialNumber)
                {
                    sValue = oNameplate.SerialNumber;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Asset)
                {
                    sValue = oNameplate.AssetCode;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_SpecID)
                {
                    sValue = oNameplate.SpecialID;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Function)
                {
                    sValue = oNameplate.Function;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Circuit)
                {
                    sValue = oNameplate.Circuit;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Description)
                {
                    sValue = oNameplate.Description;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_PlanCount)
                {
                    sValue = oDesc.Catalog != null ? oDesc.Catalog.PlanDescriptors.Count.ToString() : "~";
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Mod)
                {
                    sValue = oDesc.ChangeInfo.DateModified_utc == DateTime.MinValue ? "*" : oDesc.ChangeInfo.DateModified_utc.ToString("yyyy-MM-dd");
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_LastAnyRun)
                {
                    sValue = oDesc.DateLastRun_utc == DateTime.MinValue ? "*" : oDesc.DateLastRun_utc.ToString("yyyy-MM-dd");
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_LastCompliantRun)
                {
                    sValue = oDesc.DateLastCompliantRun_utc == DateTime.MinValue ? "*" : oDesc.DateLastCompliantRun_utc.ToString("yyyy-MM-dd");
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_Created)
                {
                    sValue = oDesc.ChangeInfo.DateCreated_utc == DateTime.MinValue ? "*" : oDesc.ChangeInfo.DateCreated_utc.ToString("yyyy-MM-dd");
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_CreatedBy)
                {
                    sValue = oDesc.ChangeInfo.CreatedBy;
                }
                else if (sText == F6.LocalizedStrings.SR.FileBrowserColumn_FormulaErrs)
                {
                    sValue = oDesc.Catalog != null ? oDesc.TotalErrorCount.ToString() : "~";
                }
                return sValue;
            }
        }       
    }
}
