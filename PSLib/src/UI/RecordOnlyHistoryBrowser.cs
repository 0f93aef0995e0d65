/*
 * Shows a record-only test's run history above a PTCT results pane in a split container.
 * ResyncToModel loads the current test into the history grid, sets its title and leaves the
 * Results tab when the test has no results. Picking a run calls SelectNewTestRun, which finds the
 * run's first primary result, hides or shows the results pane and passes the result to ctlResults.
 * As an ICellChangeListener, CellChanged drops a run when the "dropresult" member changes, then
 * reports the model change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using Obsaro.UI.Shared;
using Obsaro.UI.Grid;
using Obsaro.PSLib.UI;
using Obsaro.Preferences;
using Syncfusion.Windows.Forms;
using Syncfusion.Drawing;

namespace Obsaro.PSLib.UI
{
        public class RecordOnlyHistoryBrowser : F6LeafPanelBase, ICellChangeListener
        {
                #region Member variables

                /// <summary>
                /// The data member name that CellChanged treats as a request to delete the run held
                /// in the cell's tag.
                /// </summary>
                private const string DROP_RESULT = "dropresult";
                
                /// <summary>
                /// Guards ResyncToModel only; SelectNewTestRun here does not read it.
                /// </summary>
                private bool                                                            m_bInResync = false;
                private System.ComponentModel.IContainer                        components;
                private Syncfusion.Windows.Forms.Tools.SplitContainerAdv        splitContainerAdv1;
                private Obsaro.F6.UI.HistoryBrowserGrid                          ctrlTestRunHistory;
                private Obsaro.F6.UI.PTCTResults                                         ctlResults;
                private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;

                #endregion

                #region Construction

                public RecordOnlyHistoryBrowser()
                {
                        InitializeComponent();

                        this.Dock = DockStyle.Fill;

                        // Runs after InitializeComponent, so the plain AliceBlue replaces the
                        // designer's gradient on both panels.
                        splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);
                        splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);
                            
                            
                        ctrlTestRunHistory.SelectedTestRunChanged += new HistoryBrowserGrid.SelectedTestRunChangedEventHandler(ctrlTestRunHistory_SelectedTestRunChanged);
                }

                #endregion

                #region F6LeafControlBase overrides and event handlers

                public override void OnActivated()
                {
                        base.OnActivated();

                        ctrlTestRunHistory.Focus();
                }

                private void ctrlTestRunHistory_SelectedTestRunChanged(TestRun oSelectedTestRun)
                {
                        this.SelectNewTestRun(
                                (oSelectedTestRun != null) ? oSelectedTestRun : null);
                }

                /// <summary>
                /// This is where we're going to do all the syncing of model values to controls.
                /// </summary>
                protected override void ResyncToModel()
                {
                        if (m_bInResync)
                                return;

                        m_oTest = ((PSDispatcher)base.Dispatcher).Test;

                        if (m_oTest == null)
                                return;

                        m_bInResync = true;
                        ctrlTestRunHistory.SetModel((HistorizedTestBase)m_oTest);
                        // Cleared right after SetModel, so only that call is covered by the guard.
                        m_bInResync = false;

                        ProtectionSuiteTestPlan oTestPlan = ((PSDispatcher)base.Dispatcher).TestPlan;
                        // Set whether or not results exist; the number is the test's 1-based
                        // position in the plan.
                        ctrlTestRunHistory.SetTitle(
                                1 + oTestPlan.Tests.IndexOf(m_oTest),
                                        ProtectionSuiteTestPlan.GetLocalizedTestType(m_oTest));

                        // Unlike selection, this does not check whether a test is running.
                        if (!m_oTest.HasAnyResults)
                        {
                                this.Dispatcher.MainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                                this.Dispatcher.MainForm.SetOuterTabEnabled(EPSMainTabs.Results, false);
                        }
                }

                #endregion

                #region ICellChangeListener Members

                /// <summary>
                /// Only the drop action changes the model here; any other cell change still calls
                /// NotifyModelChanged, with false.
                /// </summary>
                public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn,
                        object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
                {
                        bool bReloadPhasor = false;

                        if (sDataMember == DROP_RESULT)
                        {
                                HistorizedTestBase oTest = ((HistorizedTestBase)m_oTest);
                                // The tag must hold the TestRun to drop, or the cast throws.
                                TestRun oRun = ((TestRun)oTag);

                                // The run leaves the test's list first, and then its stored
                                // conditions are removed through the relay's IOHelper.
                                oTest.TestRuns.Remove(oRun);
                                oTest.Relay.IOHelper.RemoveTestConditions(oTest, oRun);

                                bReloadPhasor = true;

                                // Once the last run is gone, the Results tab is left and disabled,
                                // since nothing remains to show.
                                if (!oTest.HasAnyResults)
                                {
                                        // Let's make sure we're not on the results tab, because they can't look at them.
                                        this.Dispatcher.MainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                                        this.Dispatcher.MainForm.SetOuterTabEnabled(EPSMainTabs.Results, false);
                                }

                        }

                        this.NotifyModelChanged(bReloadPhasor);
                }

                #endregion

                #region Private methods
                private void SelectNewTestRun(
                                TestRun oTestRun)
                {
                        // Always passes false here, whatever the resync state.
                        this.F6Dispatcher.SetTestRun(
                                        oTestRun, false);
                
                        // For a test that is not a PTCTBase, oTest is null, so no result info is
                        // found and the results pane is hidden.
                        PTCTBase oTest = m_oTest as PTCTBase;
                        ResultInfoPTCT oResultInfo = null;
                        if (oTest != null && oTestRun != null)
                        {
                                 // Only the first test point result is read; its primary result
                                 // must be a ResultInfoPTCT, or the cast below throws.
                                 TestPointResult oTestPointResult = oTestRun.TestPointResults[0];
                                 if(oTestPointResult != null)
                                 {
                                   
                                        oResultInfo = (ResultInfoPTCT)oTestPointResult.PrimaryResult;
                                }
                        }
                        
                        // Panel2 holds ctlResults, and the hide flag is true when no result info
                        // was found.
                        HideSplitterPanel(splitContainerAdv1, 2,(oResultInfo == null));  
                        this.ctlResults.ResyncResults((PTCTBase)oTest, (ResultInfoPTCT)oResultInfo);

                           // Based only on plottable recorded signals, not on whether a run is
                           // selected.
                           Dispatcher.MainForm.SetInnerTabEnabled(
                                EPSMainTabs.Results,
                                ECommonInnerTabs.RecordedSignals,
                                this.F6Dispatcher.HasPlottableRecordedSignals(true));
                    
                }


                #endregion

                /// <summary> 
                /// Clean up any resources being used.
                /// </summary>
                protected override void Dispose( bool disposing )
                {
                        // Disposing the container also disposes flowLayout1, which was created
                        // inside it.
                        if( disposing && components != null )
                        {
                                components.Dispose();
                        }

                        base.Dispose( disposing );
                }

                #region Component Designer generated code
                /// <summary> 
                /// Required method for Designer support - do not modify 
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent()
                {
                        this.components = new System.ComponentModel.Container();
                        this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
                        this.ctrlTestRunHistory = new Obsaro.F6.UI.HistoryBrowserGrid();
                        this.ctlResults = new Obsaro.F6.UI.PTCTResults();
                        this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
                        ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
                        this.splitContainerAdv1.Panel1.SuspendLayout();
                        this.splitContainerAdv1.Panel2.SuspendLayout();
                        this.splitContainerAdv1.SuspendLayout();
                        ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
                        this.SuspendLayout();
                        // 
                        // splitContainerAdv1
                        // 
                        this.splitContainerAdv1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.LightSteelBlue);
                        this.splitContainerAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.splitContainerAdv1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.FromArgb(255, 192, 128));
                        this.splitContainerAdv1.HotExpandLine = Color.FromArgb(100, 100, 220);
                        this.splitContainerAdv1.Location = new System.Drawing.Point(0, 0);
                        this.splitContainerAdv1.Name = "splitContainerAdv1";
                        this.splitContainerAdv1.Orientation = System.Windows.Forms.Orientation.Vertical;
                        // 
                        // splitContainerAdv1.Panel1
                        // 
                        this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, Color.FromArgb(180, 194, 235), Color.FromArgb(198, 214, 233 ));
                        this.splitContainerAdv1.Panel1.Controls.Add(this.ctrlTestRunHistory);
                        // 
                        // splitContainerAdv1.Panel2
                        // 
                        this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, Color.FromArgb(180, 194, 235), Color.FromArgb(198, 214, 233 ));
                        this.splitContainerAdv1.Panel2.Controls.Add(this.ctlResults);
                        this.splitContainerAdv1.Size = new System.Drawing.Size(1074, 896);
                        this.splitContainerAdv1.SplitterDistance = 250;
                        this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Style5;
                        this.splitContainerAdv1.TabIndex = 28;
                        this.splitContainerAdv1.Text = "splitContainerAdv1";
                        // 
                        // ctrlTestRunHistory
                        // 
                        this.ctrlTestRunHistory.BackColor = Color.AliceBlue;
                        this.ctrlTestRunHistory.Location = new System.Drawing.Point(208, 0);
                        this.ctrlTestRunHistory.Name = "ctrlTestRunHistory";
                        this.ctrlTestRunHistory.Size = new System.Drawing.Size(658, 193);
                        this.ctrlTestRunHistory.TabIndex = 3;
                        // 
                        // ctlResults
                        // 
                        this.ctlResults.BackColor = Color.AliceBlue;
                        this.ctlResults.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.ctlResults.IsHistory = false;
                        this.ctlResults.Location = new System.Drawing.Point(0, 0);
                        this.ctlResults.Name = "ctlResults";
                        this.ctlResults.Size = new System.Drawing.Size(1074, 639);
                        this.ctlResults.TabIndex = 4;
                        // 
                        // flowLayout1
                        // 
                        this.flowLayout1.ContainerControl = this.splitContainerAdv1.Panel1;
                        // 
                        // RecordOnlyHistoryBrowser
                        // 
                        this.Controls.Add(this.splitContainerAdv1);
                        this.Name = "RecordOnlyHistoryBrowser";
                        this.Size = new System.Drawing.Size(1074, 896);
                        this.splitContainerAdv1.Panel1.ResumeLayout(false);
                        this.splitContainerAdv1.Panel2.ResumeLayout(false);
                        ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
                        this.splitContainerAdv1.ResumeLayout(false);
                        ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
                        this.ResumeLayout(false);

                }
                #endregion

        }
}
