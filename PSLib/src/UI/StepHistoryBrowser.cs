/*
 * A WinForms panel that shows the stored runs of a test: a run history grid above, a grid of the
 * selected run's data-entry results below it, and a PDF viewer on the right that is expanded only
 * for PDF viewer steps. ResyncToModel takes the current test from the dispatcher, binds the
 * history grid to it and reselects the dispatcher's run. Both that path and the history grid's
 * selection event go through SelectNewTestRun, which refills the entries grid, shows or collapses
 * the PDF pane and loads the PDF. Load, activation, layout and splitter moves all call
 * LayoutThisPanel to fit and centre the entries grid. CellChanged deletes a run when a drop-result
 * cell reports a change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.Enums;
using Syncfusion.Windows.Forms.Tools.Events;

using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.Pdf.UI;
using Obsaro.PSLib.LocalizedStrings;
using CysaRo;
using Obsaro.UI.Grid;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
    #region -------------------------------------- KNOWN ISSUES ---------------------------------
    /// \class StepHistoryBrowser
    /// \brief User control to directly use in code. This replaces the "old school"
    /// class that was a regular Panel.
    ///
    /// Implementation notes
    ///
    /// 1. Notice that the GridStyleInfo Styles are added in explicit ORDER! This is important to
    /// keep them in the same order as the styles are generated in code - to ensure that the
    /// style entries match the respective indices of the generated entries.
    #endregion

    #region -------------------------------------- CLASS StepHistoryBrowser ---------------------
    /// \class StepHistoryBrowser
    /// \brief If you want to view the data of a test step that has run successfully, you use this
    /// panel. This panel can be seen as both a data viewer and a data editor.
    ///
    public class StepHistoryBrowser : PSLeafPanelBase, ICellChangeListener
    {
        #region ++++++++++++++++++ CONSTRUCTION and INITIALIZATION ++++++++++++++++++
        #region NOTES
        /// ----------- NOTES -----------
        /// Notes. The instance members present here allow you to encapsulate column enumeration
        /// values and first entry indexing in the related code. The purpose is to allow adding/
        /// removing columns and easily adjusting the code to the new indexing or new number of
        /// columns.
        #endregion

        private const int s_ixRow1stEntry = 3;

        // row element type ids
        private const int BNR = 1;
        /// <summary>
        /// Rows 1 and 2 hold the banner title and the column headers written in InitializeLiterals,
        /// so result entries start at row 3.
        /// </summary>
        private const int HDR = 2;

        // col element type ids
        private const int NUM = 1;
        /// <summary>
        /// The column ids are grid columns 1 to 6; column 0 is hidden in InitializeGrid, and the
        /// designer's covered range over row 2, columns 5 and 6, makes the rating header span both
        /// the PFE text column and the PFI image column.
        /// </summary>
        private const int LBL = 2;
        private const int TXT = 3;
        private const int VAL = 4;
        private const int PFE = 5;
        private const int PFI = 6;

        /// <summary>
        /// Data member name that CellChanged matches to decide that the changed cell asks for a
        /// test run to be removed.
        /// </summary>
        private const string DROP_RESULT = "dropresult";

        /// <summary>
        /// Step type of the current test, refreshed on every ResyncToModel; it decides whether the
        /// PDF pane is shown and a PDF is loaded.
        /// </summary>
        private EPSTestStepType m_ETestStepType;

        /// <summary>
        /// Type last applied by SetPdfSplitterView, so the PDF pane is toggled only when the step
        /// type changes between runs.
        /// </summary>
        private EPSTestStepType m_EPreviousTestStepType;

        /// Flag that tells whether we are currently responding to model change
        private bool m_bInResync;

        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The left/right splitter holds the top/bottom splitter (history above, entries below) in
        /// Panel1 and the PDF viewer in Panel2.
        /// </summary>
        private SplitContainerAdv splitContainerLeftRight;
        private SplitContainerAdv splitContainerTopBottom;
        private HistoryBrowserGrid ctrlTestRunHistory;
        private BoundGrid gridEntries;
        private PdfFormViewerControl ctrlPdfFormViewer;

        public StepHistoryBrowser() : this(false) { }

        public StepHistoryBrowser(bool bIsBatteryUsage)
        {
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();

            // Either splitter moving changes the space for the entries grid, so both re-run the
            // layout.
            splitContainerLeftRight.SplitterMoved += splitContainer_SplitterMoved;
            splitContainerTopBottom.SplitterMoved += splitContainer_SplitterMoved;

            ctrlTestRunHistory.CanDeleteRuns = !ProtSuite.IsInspectorProduct;
            ctrlTestRunHistory.IsCommentReadonly = false;
            ctrlTestRunHistory.SelectedTestRunChanged += ctrlTestRunHistory_SelectedTestRunChanged;
            SplitPanelAdv oSplitter = splitContainerLeftRight.Panel1;
            SplitPanelAdv oSplitter2 = splitContainerLeftRight.Panel2;
            SplitPanelAdv oSplitter3 = splitContainerTopBottom.Panel2;
            // The chained assignment gives all four panels a plain AliceBlue background, replacing
            // the gradients set by the designer.
            BrushInfo oBrushInfo = splitContainerTopBottom.Panel1.BackgroundColor = oSplitter3.BackgroundColor = oSplitter2.BackgroundColor =
                oSplitter.BackgroundColor = new BrushInfo(Color.AliceBlue);

            // Initial splitter position from the history control's width; OnLoad later moves it to
            // two thirds of the width. FixedPanel keeps the left side's size when the control is
            // resized.
            splitContainerLeftRight.SplitterDistance = ctrlTestRunHistory.Width - 75;
            splitContainerLeftRight.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel1;

            //-------------
            gridEntries.ReadOnly = true;
            //-------------

            if (bIsBatteryUsage)
            {
                // For battery use, deleting runs depends on the electrician product flag instead
                // of the inspector flag set above.
                ctrlTestRunHistory.CanDeleteRuns = !ProtSuite.IsElectricianProduct;
                ctrlTestRunHistory.IsCommentReadonly = false;
            }

            Dock = DockStyle.Fill;
            ctrlPdfFormViewer.Dock = DockStyle.Fill;
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // Sizes are only final once loaded: a height of 631 puts the top/bottom splitter at
            // 210, and a width of 960 puts the left/right splitter at 640.
            base.OnLoad(e);

            // Place the splitter a third of the way down
            splitContainerTopBottom.SplitterDistance = splitContainerTopBottom.Height / 3;

            // Load in the middle to grid on second quardant
            splitContainerLeftRight.SplitterDistance = (2 * splitContainerLeftRight.Width) / 3;

            // LayoutThisPanel subtracts twice this top offset from the pane height, so 5 leaves a
            // 10 pixel vertical margin.
            gridEntries.Top = ctrlTestRunHistory.Top = 5;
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

        private void grid_SizeChanged(object sender, EventArgs e)
        {
            LayoutThisPanel();
        }

        private void splitContainer_SplitterMoved(object sender, SplitterMoveEventArgs e)
        {
            LayoutThisPanel();
        }

        private void ctrlTestRunHistory_SelectedTestRunChanged(TestRun oSelectedTestRun)
        {
            // A cleared selection is ignored, so the entries grid keeps showing the last selected
            // run.
            if (oSelectedTestRun == null)
                return;

            SelectNewTestRun(oSelectedTestRun);
        }

        #region Private methods

        /// \method ResyncToModel()
        /// \brief Resyncs the current state of the panel to what is there in the model. The
        /// model should be the one and only truth of what we see on this panel. This is the
        /// heart of the panel - the child controls must already be set up by the derived class
        /// \param none
        /// \return void
        protected override void ResyncToModel()
        {
            // SetModel below can lead back here; while the flag is set, the nested call returns at
            // once.
            if (m_bInResync)
                return;

            // The previous test is kept so the top/bottom splitter is reset to one third only when
            // a different test is shown.
            TestBase oPreviousTest = m_oTest;
            m_oTest = ((PSDispatcher)Dispatcher).Test;
            if (m_oTest == null) return;

            m_ETestStepType = SetTestType(m_oTest);

            m_bInResync = true;
            // Configure
            ctrlTestRunHistory.SetModel((HistorizedTestBase)m_oTest);
            if (oPreviousTest != m_oTest)
            {
                splitContainerTopBottom.SplitterDistance = splitContainerTopBottom.Height / 3;
            }
            m_bInResync = false;

            // A run is reselected only if the test has results and the dispatcher already holds a
            // selected run.
            if (m_oTest.HasAnyResults && F6Dispatcher.SelectedTestRun != null)
            {
                ctrlTestRunHistory.SelectedTestRun = F6Dispatcher.SelectedTestRun;
                SelectNewTestRun(ctrlTestRunHistory.SelectedTestRun);
            }

            // Notify our history browser about its title and whether to delete enable
            ProtectionSuiteTestPlan oPSTestPlan = ((PSDispatcher)Dispatcher).TestPlan;
            // The title number is 1-based: the third test in the plan gets 3.
            ctrlTestRunHistory.SetTitle(1 + oPSTestPlan.Tests.IndexOf(m_oTest), ProtectionSuiteTestPlan.GetLocalizedTestType(m_oTest));

            // done
            LayoutThisPanel();

            // A test without results cannot be browsed, so the Details tab is selected and the
            // Results tab is disabled.
            if (! m_oTest.HasAnyResults)
            {
                Dispatcher.MainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                Dispatcher.MainForm.SetOuterTabEnabled(EPSMainTabs.Results, false);
            }
        }

        /// \method ResyncChildControlsCompleted()
        /// \brief Resyncs the child controls, if needed, after all webs are resynced with the model
        /// \param void
        /// \return void
        protected override void ResyncChildControlsCompleted()
        {
            LayoutThisPanel();
            ctrlTestRunHistory.Refresh();
        }

        /// \method ResyncGridToModel (bbase)
        /// \brief Causes the grid to resync with what's in the model
        /// \return void
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Precondition: the selected run's first test point result must be a
            // ResultInfoDataEntryStep or null, otherwise the cast throws.
            ResultInfoDataEntryStep dataEntrySelectedResult = (ResultInfoDataEntryStep)((PSDispatcher)Dispatcher).SelectedTestRun.TestPointResults[0].PrimaryResult;

            /// Count and create rows for each entry...
            int row = -1;
            int rowCountBefore = gridEntries.RowCount;
            // Old entries are cleared by cutting the grid back to its two header rows and dropping
            // covered ranges from row 3 on; with fewer than 3 rows there is nothing to clear.
            if (rowCountBefore >= s_ixRow1stEntry)
            {
                /// Important - remove ranges first, then reset row count!
                /// Not sure about this syntax here - have to switch the last parameter as well - but not too worried about it!?
                gridEntries.RowCount = s_ixRow1stEntry - 1;
                gridEntries.CoveredRanges.RemoveRows(s_ixRow1stEntry, rowCountBefore);
            }

            // A null or empty result leaves only the banner and header rows.
            if (dataEntrySelectedResult == null || dataEntrySelectedResult.ResultItems.Count < 1)
                return;

            int resultItemsCount = dataEntrySelectedResult.ResultItems.Count;
            // Example: with 4 items, RowCount goes from 2 to 6 and the entries fill rows 3 to 6.
            int rowCountAfter = (gridEntries.RowCount += resultItemsCount);

            //----------new customized method for grid entries
            gridEntries.SetBaseStyle(EGridBaseStyle.Column, GridRangeInfo.Cells(s_ixRow1stEntry, NUM, rowCountAfter, PFE));

            //--------------special setup for these two labels
            gridEntries.MakeImageCells(GridRangeInfo.Cells(s_ixRow1stEntry, PFI, rowCountAfter, PFI), GeneralImagesHelper.PassFailImageList, -1);

            /// Row by row - populate the corresponding row in the grid
            for (int i = 0; i < resultItemsCount; i++)
            {
                DataEntryResultItem oResultItem = dataEntrySelectedResult.ResultItems[i];
                // Item i goes to row 3 + i and is numbered 1 + i in the NUM column.
                row = s_ixRow1stEntry + i;

                gridEntries.SetCellValue(row, NUM, 1 + i);
                gridEntries.SetCellValue(row, LBL, oResultItem.Label);
                gridEntries.SetCellValue(row, TXT, oResultItem.Detail);
                gridEntries.SetCellValue(row, PFE, ((EnumLocalizer)CysaRo.CysaRo.Localizer).EnumString(typeof(EPassFail), oResultItem.Rating));
                // The rating's integer value is used as the index into the pass/fail image list.
                gridEntries.SetImageIndex(row, PFI, (int)oResultItem.Rating);

                // Boolean values are shown as a check box bound to the item's Value property;
                // other types are written as plain cell values.
                if (oResultItem.DataType == EDataEntryData.Boolean)
                {
                    gridEntries.SetCheckBoxBinding(row, VAL, this, null, oResultItem, "Value");
                }
                else
                {
                    gridEntries.SetCellValue(row, VAL, oResultItem.Value);
                }

                // The extra text margins and the larger bold value font are set before the row
                // heights are fitted below.
                gridEntries[row, TXT].TextMargins.Top = gridEntries[row, TXT].TextMargins.Bottom = 5;
                gridEntries[row, VAL].Font.Bold = true;
                gridEntries[row, VAL].Font.Size += 1;
            }

            // Finally resize what ever is left with the increased font size
            gridEntries.RowHeights.ResizeToFit(GridRangeInfo.Cols(LBL, TXT), GridResizeToFitOptions.NoShrinkSize);
        }

        /// \method CellChanged()
        /// \brief Called by the grid custom cell control when the value of the cell changes
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource,
            string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            bool bReset = false;

            // The only cell clicked on is the delete one, and the tag of that one
            // contains the test run object. Delete it...
            //
            if (sDataMember == DROP_RESULT)
            {
                HistorizedTestBase oHistorizedTest = (HistorizedTestBase)m_oTest;
                TestRun oDropTestRun = (TestRun)oTag;

                // The run is removed from the test and its stored test conditions are removed
                // through the relay's IO helper.
                oHistorizedTest.TestRuns.Remove(oDropTestRun);
                oHistorizedTest.Relay.IOHelper.RemoveTestConditions(oHistorizedTest, oDropTestRun);

                bReset = true;
            }

            // Every change is reported; bReset is true only after a run has been deleted.
            NotifyModelChanged(bReset);
        }

        //--------- Initialization -------
        private void InitializeGrid()
        {
            // BeginUpdate and EndUpdate batch the setup so the grid redraws once.
            gridEntries.BeginUpdate();

            // Row 0 and column 0 are the grid headers; hiding them leaves only the banner and
            // custom header rows visible.
            gridEntries.HideCols[0] = gridEntries.HideRows[0] = true;

            gridEntries.UseNewLayoutApproach = true;   //---------------------Not sure about this!?
            gridEntries.Location = new Point(50, 5);

            gridEntries.Properties.BackgroundColor = BackColor;

            gridEntries.EndUpdate();
        }

        private void InitializeLiterals()
        {
            // The banner text goes into cell (1,1), which the designer's covered range stretches
            // across columns 1 to 6.
            gridEntries.SetCellValue(1, 1, SR.DEDlg_GridTitle);
            gridEntries.SetCellValue(2, LBL, SR.DEDlg_Label);
            gridEntries.SetCellValue(2, TXT, SR.DEDlg_Detail);
            gridEntries.SetCellValue(2, VAL, SR.DEDlg_Value);
            gridEntries.SetCellValue(2, PFE, SR.DEDlg_ItemRating);
        }

        private void SelectNewTestRun(TestRun oTestRun)
        {
            // The run is handed to the dispatcher before the grid refill, the PDF pane change and
            // the PDF load that follow.
            F6Dispatcher.SetTestRun(oTestRun, false);

            if (oTestRun == null)
                return;

            ResyncSingleGridToModel(gridEntries, false);

            SetPdfSplitterView();

            if (m_ETestStepType == EPSTestStepType.Pdfviewer)
            {
                // For PDF viewer steps the first test point's primary result is taken as the PDF
                // result whose attachment is loaded.
                GetPDF((ResultInfoPdfStep)oTestRun.TestPointResults[0].PrimaryResult);
            }
        }

        /// \method LayoutThisPanel()
        /// \brief Ensures a proper layout of this panel.
        /// \return void
        protected virtual void LayoutThisPanel()
        {
            SuspendLayout();

            // The grid is fitted to the bottom pane less 7 pixels of width and twice its top
            // offset of height, then centred: a 538 wide pane and a 469 wide grid give a left of
            // 34, never less than 1.
            Size sizPanel = splitContainerTopBottom.Panel2.ClientSize;
            gridEntries.FitExactWithinSize(sizPanel.Width - 7, sizPanel.Height - gridEntries.Top * 2);           ///AllInone
            gridEntries.Left = Math.Max(1, (sizPanel.Width - gridEntries.Width) / 2);

            ResumeLayout(false);
        }

        private EPSTestStepType SetTestType(TestBase oTest)
        {
            return ((ProtectionSuiteTestBase)oTest).TestType;
        }

        private void GetPDF(ResultInfoPdfStep oSelectedResult)
        {
            // A new document is created on each call and filled from the attachment's temporary
            // file for the selected result.
            PdfStep oTest = ((PdfStep)((PSDispatcher)Dispatcher).Test);
            ctrlPdfFormViewer.Document = new O2S.Components.PDFView4NET.PDFDocument();
            ctrlPdfFormViewer.Document.Load(oTest.GetAttachmentTempFile(oSelectedResult));
        }

        private void SetPdfSplitterView()
        {
            if (m_EPreviousTestStepType != m_ETestStepType)
            {
                // PDF viewer steps expand the right pane; every other type collapses it so the
                // history and entries use the full width.
                if (m_ETestStepType == EPSTestStepType.Pdfviewer)
                {
                    splitContainerLeftRight.CollapsedPanel = CollapsedPanel.None;
                    splitContainerLeftRight.Panel2.Show();
                }
                else
                {
                    splitContainerLeftRight.CollapsedPanel = CollapsedPanel.Panel2;
                }
                m_EPreviousTestStepType = m_ETestStepType;
            }


        }

        #endregion

        #region Dispose
        /// \method Dispose(bool)
        /// \brief Clean up any resources being used.
        ///
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the child controls are
            // handled by the base class.
            if (disposing && null != components)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle6 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle7 = new GridRangeStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepHistoryBrowser));
            this.splitContainerLeftRight = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.splitContainerTopBottom = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.ctrlTestRunHistory = new Obsaro.F6.UI.HistoryBrowserGrid();
            this.gridEntries = new BoundGrid();
            this.ctrlPdfFormViewer = new Obsaro.Pdf.UI.PdfFormViewerControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeftRight)).BeginInit();
            this.splitContainerLeftRight.Panel1.SuspendLayout();
            this.splitContainerLeftRight.Panel2.SuspendLayout();
            this.splitContainerLeftRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerTopBottom)).BeginInit();
            this.splitContainerTopBottom.Panel1.SuspendLayout();
            this.splitContainerTopBottom.Panel2.SuspendLayout();
            this.splitContainerTopBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEntries)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerLeftRight
            // 
            this.splitContainerLeftRight.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainerLeftRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLeftRight.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
            this.splitContainerLeftRight.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
            this.splitContainerLeftRight.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLeftRight.Name = "splitContainerLeftRight";
            // 
            // splitContainerLeftRight.Panel1
            // 
            this.splitContainerLeftRight.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerLeftRight.Panel1.Controls.Add(this.splitContainerTopBottom);
            // 
            // splitContainerLeftRight.Panel2
            // 
            this.splitContainerLeftRight.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerLeftRight.Panel2.Controls.Add(this.ctrlPdfFormViewer);
            this.splitContainerLeftRight.Size = new System.Drawing.Size(960, 631);
            this.splitContainerLeftRight.SplitterDistance = 538;
            this.splitContainerLeftRight.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Style7;
            this.splitContainerLeftRight.TabIndex = 29;
            // 
            // splitContainerTopBottom
            // 
            this.splitContainerTopBottom.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainerTopBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTopBottom.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
            this.splitContainerTopBottom.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
            this.splitContainerTopBottom.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTopBottom.Name = "splitContainerTopBottom";
            this.splitContainerTopBottom.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainerTopBottom.Panel1
            // 
            this.splitContainerTopBottom.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerTopBottom.Panel1.Controls.Add(this.ctrlTestRunHistory);
            // 
            // splitContainerTopBottom.Panel2
            // 
            this.splitContainerTopBottom.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerTopBottom.Panel2.Controls.Add(this.gridEntries);
            this.splitContainerTopBottom.Size = new System.Drawing.Size(538, 631);
            this.splitContainerTopBottom.SplitterDistance = 175;
            this.splitContainerTopBottom.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Style7;
            this.splitContainerTopBottom.TabIndex = 27;
            // 
            // ctrlTestRunHistory
            // 
            this.ctrlTestRunHistory.BackColor = System.Drawing.Color.AliceBlue;
            this.ctrlTestRunHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlTestRunHistory.Location = new System.Drawing.Point(0, 0);
            this.ctrlTestRunHistory.Name = "ctrlTestRunHistory";
            this.ctrlTestRunHistory.Size = new System.Drawing.Size(538, 175);
            this.ctrlTestRunHistory.TabIndex = 0;
            // 
            // gridEntries
            // 
            this.gridEntries.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridEntries.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCell;
            this.gridEntries.ColCount = 6;
            this.gridEntries.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 44),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 97),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 183),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 192),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 71),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 33)});
            this.gridEntries.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 6)});
            this.gridEntries.DefaultColWidth = 100;
            this.gridEntries.DefaultRowHeight = 23;
            this.gridEntries.ForceGridToExactSize = false;
            this.gridEntries.ForceVerticalFitToParent = false;
            this.gridEntries.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridEntries.HighlightFrozenLine = false;
            this.gridEntries.HMargin = 10;
            this.gridEntries.HorizontalThumbTrack = true;
            this.gridEntries.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridEntries.HScrollPixel = true;
            this.gridEntries.Location = new System.Drawing.Point(28, 12);
            this.gridEntries.MaxRows = -1;
            this.gridEntries.Name = "gridEntries";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Form Data";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle2.StyleInfo.Text = "#";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle3.StyleInfo.Text = "$Field Name";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle4.StyleInfo.Text = "$Detail";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle5.StyleInfo.Text = "$Value";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle6.StyleInfo.Text = "$P/F Rating";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle7.StyleInfo.Text = "";
            this.gridEntries.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7});
            this.gridEntries.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FixedRowHeight | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnSpecialKeysOnly | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.LeftExpands;
            this.gridEntries.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridEntries.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25)});
            this.gridEntries.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.Formula;
            this.gridEntries.Size = new System.Drawing.Size(469, 290);
            this.gridEntries.SizingParent = this.splitContainerLeftRight.Panel2;
            this.gridEntries.SmartSizeBox = false;
            this.gridEntries.TabIndex = 1;
            this.gridEntries.ThemesEnabled = true;
            this.gridEntries.UseNewLayoutApproach = false;
            this.gridEntries.UseRightToLeftCompatibleTextBox = true;
            this.gridEntries.VerticalThumbTrack = true;
            this.gridEntries.VMargin = 10;
            this.gridEntries.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridEntries.VScrollPixel = true;
            this.gridEntries.WatermarkString = null;
            this.gridEntries.WrapByColumns = false;
            // 
            // ctrlPdfFormViewer
            // 
            this.ctrlPdfFormViewer.HighlightFormFields = false;
            this.ctrlPdfFormViewer.Location = new System.Drawing.Point(43, 169);
            this.ctrlPdfFormViewer.Name = "ctrlPdfFormViewer";
            this.ctrlPdfFormViewer.NeedsSave = false;
            this.ctrlPdfFormViewer.Size = new System.Drawing.Size(328, 293);
            this.ctrlPdfFormViewer.TabIndex = 1;
            this.ctrlPdfFormViewer.ToolsVisible = false;
            this.ctrlPdfFormViewer.AllowFormFill = true;
            // 
            // StepHistoryBrowser
            // 
            this.Controls.Add(this.splitContainerLeftRight);
            this.Name = "StepHistoryBrowser";
            this.Size = new System.Drawing.Size(960, 631);
            this.splitContainerLeftRight.Panel1.ResumeLayout(false);
            this.splitContainerLeftRight.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeftRight)).EndInit();
            this.splitContainerLeftRight.ResumeLayout(false);
            this.splitContainerTopBottom.Panel1.ResumeLayout(false);
            this.splitContainerTopBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerTopBottom)).EndInit();
            this.splitContainerTopBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEntries)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
