/*
 * Base panel that lists a test's run history in the top pane of a split container, with the lower
 * pane left for subclasses through SelectNewTestRun and LayoutThisPanel. ResyncToModel takes the
 * current test from the dispatcher, reloads the history grid and restores the dispatcher's
 * selected run. It then sets the grid title and turns off the Results tab when the test has no
 * results. A selection change in the grid flows through SelectNewTestRun back to the dispatcher.
 * Grid cell edits bound to the drop member remove a run before the panel reports a model change.
 */
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Grid;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	#region class HistoryBrowserBase

	public class HistoryBrowserBase : F6LeafPanelBase, ICellChangeListener
	{
		#region Constants

		/// <summary>
		/// Data member name that CellChanged treats as a request to delete the run held in the
		/// cell's tag.
		/// </summary>
		private const string DROP_RESULT = "dropresult";

		#endregion

		#region Ctor / Dtor

		public HistoryBrowserBase()
		{
			InitializeComponent();

			splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);

			this.splitContainer1.SplitterMoved += new Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventHandler(this.splitContainer_SplitterMoved);
			ctrlTestRunHistory.SelectedTestRunChanged += new HistoryBrowserGrid.SelectedTestRunChangedEventHandler(ctrlTestRunHistory_SelectedTestRunChanged);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region FormEvents

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// Gives the run list a third of the height, e.g. 378 pixels tall gives a splitter at
			// 126.
			this.splitContainer1.SplitterDistance = this.splitContainer1.Height / 3;
			this.ctrlTestRunHistory.Top = 5;
		}

		public override void OnActivated()
		{
			base.OnActivated();

			ctrlTestRunHistory.Focus();
			LayoutThisPanel();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);

			LayoutThisPanel();
		}

		private void grid_SizeChanged(object sender, System.EventArgs e)
		{
			LayoutThisPanel();
		}

		private void splitContainer_SplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
		{
			LayoutThisPanel();
		}

		private void ctrlTestRunHistory_SelectedTestRunChanged(TestRun oSelectedTestRun)
		{
			// A null selection is ignored, so the lower pane keeps the last run shown.
			if (oSelectedTestRun != null)
			{
				SelectNewTestRun(oSelectedTestRun);
			}
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Set while the grid model is reset, so a nested ResyncToModel call during that time
		/// returns at once.
		/// </summary>
		private bool m_bInResync = false;
		protected override void ResyncToModel()
		{
			if (m_bInResync)
				return;

			TestBase oTestPrev = m_oTest;
			m_oTest = ((PSDispatcher)Dispatcher).Test;

			if (m_oTest == null)
				return;

			m_bInResync = true;
			// Reset the test run list
			this.ctrlTestRunHistory.SetModel((HistorizedTestBase)m_oTest);

			// The splitter is reset only when the test differs, so a resync of the same test keeps
			// the user's split.
			if (oTestPrev != m_oTest)
				this.splitContainer1.SplitterDistance = this.splitContainer1.Height / 3;
			m_bInResync = false;

			// Make complete test run selection
			if (m_oTest.HasAnyResults && (null != F6Dispatcher.SelectedTestRun))
			{
				this.ctrlTestRunHistory.SelectedTestRun = F6Dispatcher.SelectedTestRun;
				this.SelectNewTestRun(this.ctrlTestRunHistory.SelectedTestRun);
			}
			// The title number is the 1-based position in the plan, e.g. index 2 shows 3, and a
			// test not found gives 0.
			ProtectionSuiteTestPlan oTestPlan = ((PSDispatcher)Dispatcher).TestPlan;
			// Set the title of the test run list
			this.ctrlTestRunHistory.SetTitle(1 + oTestPlan.Tests.IndexOf(m_oTest), ProtectionSuiteTestPlan.GetLocalizedTestType(m_oTest));

			LayoutThisPanel();

			// A test with no results sends the user to Details and turns off the Results tab.
			if (!m_oTest.HasAnyResults)
			{
				Dispatcher.MainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
				Dispatcher.MainForm.SetOuterTabEnabled(EPSMainTabs.Results, false);
			}
		}


		public virtual void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			bool bForceModelChange = false;
			if (sDataMember == DROP_RESULT)
			{
				HistorizedTestBase oTest = (HistorizedTestBase)m_oTest;
				TestRun oTestRun = (TestRun)oTag;
				// The run is removed from the test and its test conditions from the relay's IO
				// helper, and the model change is then forced; other edits notify without forcing.
				oTest.TestRuns.Remove(oTestRun);
				oTest.Relay.IOHelper.RemoveTestConditions(oTest, oTestRun);
				bForceModelChange = true;
			}
			NotifyModelChanged(bForceModelChange);
		}

		protected virtual void SelectNewTestRun(TestRun oTestRun)
		{
			F6Dispatcher.SetTestRun(oTestRun, false);
		}
		#endregion

		#region Layout

		/// <summary>
		/// Empty hook that is called on layout, activation, grid resize, splitter moves and resync.
		/// </summary>
		protected virtual void LayoutThisPanel()
		{
		}
		#endregion

		#region Designer generated stuff

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainer1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
			this.ctrlTestRunHistory = new Obsaro.F6.UI.HistoryBrowserGrid();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
			this.splitContainer1.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
			this.splitContainer1.Panel1.Controls.Add(this.ctrlTestRunHistory);
			this.splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
			this.splitContainer1.Size = new System.Drawing.Size(736, 378);
			this.splitContainer1.SplitterDistance = 346;
			this.splitContainer1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Standard2010;
			this.splitContainer1.TabIndex = 0;
			// 
			// ctrlTestRunHistory
			// 
			this.ctrlTestRunHistory.BackColor = System.Drawing.Color.AliceBlue;			
			this.ctrlTestRunHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlTestRunHistory.Location = new System.Drawing.Point(0, 0);
			this.ctrlTestRunHistory.Name = "ctrlTestRunHistory";
			this.ctrlTestRunHistory.Size = new System.Drawing.Size(736, 346);
			this.ctrlTestRunHistory.TabIndex = 0;
			// 
			// HistoryBrowserBase
			// 
			this.Name = "HistoryBrowserBase";
			this.Size = new System.Drawing.Size(736, 378);
			this.Controls.Add(this.splitContainer1);
			this.splitContainer1.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Members

		private System.ComponentModel.IContainer components;
		protected HistoryBrowserGrid ctrlTestRunHistory;
		protected Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainer1;


		#endregion
	}
	#endregion

}
