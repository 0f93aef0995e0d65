/*
 * Shows and edits a test's wired outputs against its simulation states as one grid: output rows
 * hold a channel choice, a label, an enable check box and a remove button, and each state column
 * holds one High/Low image cell per output. The constructor builds the grid's fixed header area
 * and the list of channel IDs. ResyncGridToModel rebuilds every row and column from the current
 * test and binds each cell back to this panel. Edits arrive through CellChanged, which changes the
 * test and then calls NotifyModelChanged.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.TransWin.Shared;
using Obsaro.UI.Grid;

namespace Obsaro.TransWin.StateSimulation
{
    public class WiredOutputsPanel : TransWinLeafPanelBase, ICellChangeListener
    {
        //-----------------------------------------------------------------
        #region Constants and Data
        //-----------------------------------------------------------------
        private const int    s_ixRowFirstOuput  = 4;
        /// <summary>
        /// Columns 1 to 6 hold the add/cog button, channel, label, enable, remove and a narrow
        /// invisible spacer, so state j sits in column 7 + j.
        /// </summary>
        private const int    s_ixColFirstState  = 7;
        /// <summary>
        /// Choice list for the channel column of every output row, filled once in the constructor.
        /// </summary>
        private StringCollection m_cOutputIDs;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;
        #endregion

        //-----------------------------------------------------------------
        public WiredOutputsPanel()
        {
            m_cOutputIDs = new StringCollection();
            // The grid must exist before InitializeGrid and InitializeGridLiterals, which both
            // write to grid1.
            InitializeComponent();
            InitializeGrid();
            InitializeGridLiterals();
            Dock = DockStyle.Fill;
            
            // 16 "LP" IDs and then 96 "GP" IDs give 112 choices, from "LP1" through "GP96".
            for (int i=1 ; i <= 16 ; i++)
                m_cOutputIDs.Add("LP" + i);

            for (int i=1 ; i <= 96 ; i++)
                m_cOutputIDs.Add("GP" + i);

            grid1.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(ChannelIDComboBox_ShowingDropDown);
        }

        //-----------------------------------------------------------------
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
                if (components != null) 
                    components.Dispose();
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WiredOutputsPanel));
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.BreakGroupColsModulo = 2;
            this.grid1.BreakGroupRowsModulo = 5;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DoNothing;
            this.grid1.ColCount = 6;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 20),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 124),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 80),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 22),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 5)});
            this.grid1.CountBreakColGroups_L2R = null;
            this.grid1.CountBreakRowGroups_B2T = null;
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 4),
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1),
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(32, 24);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Flat;
            gridRangeStyle3.StyleInfo.CellType = "";
            gridRangeStyle3.StyleInfo.Text = "$Wired Outputs Setup";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 1, 4);
            gridRangeStyle4.StyleInfo.CellType = "Static";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 5, 3, 5);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.CellType = "";
            gridRangeStyle6.StyleInfo.Text = "$Channel";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.CellType = "";
            gridRangeStyle7.StyleInfo.Text = "$Label";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Enable Output";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
                gridRangeStyle1,
                gridRangeStyle2,
                gridRangeStyle3,
                gridRangeStyle4,
                gridRangeStyle5,
                gridRangeStyle6,
                gridRangeStyle7,
                gridRangeStyle8});
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 13;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
                new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(768, 384);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 1;
            this.grid1.ThemesEnabled = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollPixel = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // WiredOutputsPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grid1);
            this.Name = "WiredOutputsPanel";
            this.Size = new System.Drawing.Size(912, 608);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        //-----------------------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Parent is set by the time the panel loads, so the grid sizes against the parent
            // instead of the panel the designer gave it.
            grid1.SizingParent = this.Parent;
        }

        //-----------------------------------------------------------------
        private void InitializeGrid()
        {
            grid1.BeginUpdate();
            grid1.Location = new Point(5, 50);

            // Hiding header row and column 0 makes the visible grid start at row and column 1,
            // which all the indexes here assume.
            grid1.Model.HideRows[0] = true;
            grid1.Model.HideCols[0] = true;

            grid1.ColWidths[1] = 21; // for cog image

            grid1.ForceVerticalFitToParent = true;
            // Keeps the three header rows and the six fixed columns in view while the state
            // columns and output rows scroll.
            grid1.Rows.FrozenCount = 3;
            grid1.Cols.FrozenCount = 6;
            // Button in cell (3,1), with tag -1 because it belongs to no output; its name
            // "AddWiredOutput" matches the case in CellChanged.
            grid1.SetButtonBinding(
                3,
                1,
                this,
                -1,
                null,
                null,
                ECustomCellModel.Image,
                null,
                new string[] { "AddWiredOutput" }
            );

            grid1.EndUpdate(true);
        }
        //-----------------------------------------------------------------
        private void InitializeGridLiterals()
        {
            // Replaces the designer's "$" placeholder texts with localized strings.
            grid1.SetCellValue(1, 2, LocalizedStrings.SR.WiredOutput_Setup  );
            grid1.SetCellValue(2, 2, LocalizedStrings.SR.WiredOutput_Channel );
            grid1.SetCellValue(2, 3, LocalizedStrings.SR.WiredOutput_Label );
            grid1.SetCellValue(2, 4, LocalizedStrings.SR.WiredOutput_Enable );
        }

        //-----------------------------------------------------------------
        #region	ITestView Impl
        //-----------------------------------------------------------------
        protected override void ResyncToModel()
        {
            m_oTest = TWDispatcher.Test;
            ResyncSingleGridToModel(grid1, false);
        }

        //-----------------------------------------------------------------
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
        //-----------------------------------------------------------------
            TwStateSimulationTest oTest = (TwStateSimulationTest) this.m_oTest;
            // The banner cover spans to the current ColCount, so it is removed before the column
            // count changes and added again at the new width further down.
            grid1.CoveredRanges.Remove(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, grid1.ColCount));
            // Resets to the header area alone; with no states the method returns here, before
            // SuspendLayout, so no ResumeLayout is left unmatched and the banner stays uncovered.
            oGrid.RowCount = 3; // fix + output setup + fix
            oGrid.ColCount = 6;

            int iStateCount = oTest.States.Count;
            if (iStateCount < 1) return;

            this.SuspendLayout();
            int iOutputCount = oTest.DefaultWiredOutputs.Count;
            // With 2 outputs and 3 states, RowCount becomes 5 (outputs in rows 4 and 5) and
            // ColCount becomes 9 (states in columns 7 to 9).
            oGrid.RowCount += iOutputCount;
            oGrid.ColCount += iStateCount;
            grid1.CoveredRanges.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, grid1.ColCount));

            if (iStateCount > 0)
            {
                // For 3 states the header style covers rows 2 and 3 of columns 7 to 9.
                grid1.SetBaseStyle(EGridBaseStyle.ColumnHeader2, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, s_ixColFirstState, 3, s_ixColFirstState + iStateCount - 1));
            }
            if (iOutputCount > 0)
            {
                grid1.SetBaseStyle(EGridBaseStyle.Column, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstOuput, 1, grid1.RowCount, 2));
                // Column2 is applied after Column, so it overrides the style of column 2 set by
                // the line above.
                grid1.SetBaseStyle(EGridBaseStyle.Column2, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstOuput, 2, grid1.RowCount, 2));
                grid1.SetBaseStyle(EGridBaseStyle.Column4, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstOuput, 4, grid1.RowCount, 4));
                // Every output/state cell starts as image 0; the loop below sets the real image
                // per cell.
                grid1.MakeImageCells(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstOuput, s_ixColFirstState, grid1.RowCount, grid1.ColCount), imageList1, 0);
            }

            for (int i=0 ; i<iStateCount ; i++)
            {
                int iCol = s_ixColFirstState + i;
                State oState = oTest.States[i];
                grid1.ColWidths[iCol] = 125;
                // Row 2 edits the state's Label; row 3 shows its position, such as state 2 of 3.
                grid1.SetTextBinding(2, iCol, this, i, oState, "Label");

                grid1.SetCellValue(3, iCol, Obsaro.F6.LocalizedStrings.SR.StateNofM(i+1, iStateCount));
            }
            for (int i=0 ; i<iOutputCount ; i++)
            {
                int    iRow   = s_ixRowFirstOuput + i;
                WiredOutput oOutput = oTest.DefaultWiredOutputs[i];

                // The channel cell offers only the IDs built in the constructor.
                grid1.SetChoiceListBinding(iRow, 2, this, i, oOutput, "ChannelID", m_cOutputIDs);
                grid1.SetTextBinding(iRow, 3, this, i, oOutput, "Label");
                grid1.SetCheckBoxBinding(iRow, 4, this, i, oOutput, "Enabled");

                // Tag i lets the remove handler find this row's output.
                grid1.SetButtonBinding(
                    iRow,
                    5,
                    this,
                    i,
                    null,
                    null,
                    ECustomCellModel.ImagePopUp,
                    null,
                    new string[] { "RemoveWiredOutput" }
                );

                for (int j=0 ; j<iStateCount ; j++)
                {
                    int      iCol = s_ixColFirstState + j;
                    TwStateSimulationState oState = (TwStateSimulationState) oTest.States[j];
                    // LogicOutValues is indexed by output position, so output i's value in state j
                    // is read from state j's list at index i.
                    ELogicOut oLogicOutVal = (ELogicOut) oState.LogicOutValues[i];
                    grid1.SetImageIndex(iRow, iCol, oLogicOutVal == ELogicOut.High ? 1 : 0);
                    // The Point tag carries the output in X and the state in Y, which CellChanged
                    // unpacks for "ToggleOutput".
                    grid1.SetButtonBinding(
                        iRow,
                        iCol,
                        this,
                        new Point(i, j),
                        null,
                        null,
                        ECustomCellModel.None,
                        "ToggleOutput",
                        new string[0]
                        );
                }
            }
            this.ResumeLayout();
            
        }

        //-----------------------------------------------------------------
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
        //-----------------------------------------------------------------
            bool bModelChanged = false;
            TwStateSimulationTest oTest = (TwStateSimulationTest) m_oTest;

            switch (sDataMember)
            {
                case "ChannelID":
                    bModelChanged = HandleChannelRenamed(m_oTest.DefaultWiredOutputs, oDataSource as WiredOutput, (string)oOldValue, (string)oNewValue, true, true);
                    break;

                case "AddWiredOutput":
                    // Adding or removing an output changes the row count, so the model is flagged
                    // as changed and the grid is rebuilt.
                    oTest.AddNewWiredOutput();
                    bModelChanged = true;
                    break;

                case "RemoveWiredOutput":
                    // The tag is the output index given when the remove button was bound during
                    // the resync.
                    int iIx = (int)oTag;
                    oTest.RemoveWiredOutputAt(EFaultType.AllFaults, iIx);
                    bModelChanged = true;
                    break;

                case "ToggleOutput":
                    Point pt = (Point) oTag;
                    int iOutput = pt.X;
                    int iState = pt.Y;
                    TwStateSimulationState oState = (TwStateSimulationState) oTest.States[iState];
                    ELogicOut oLogicOutVal = (ELogicOut) oState.LogicOutValues[iOutput];
                    // Any value other than High becomes High, and High becomes Low.
                    oLogicOutVal = oLogicOutVal != ELogicOut.High ? ELogicOut.High : ELogicOut.Low;
                    oState.LogicOutValues[iOutput] = oLogicOutVal;
                    // Only this one cell's image changes, so it is updated in place and the method
                    // returns before the general notify at the end.
                    grid1.SetImageIndex(ixRow, ixColumn, oLogicOutVal == ELogicOut.High ? 1 : 0);
                    bModelChanged = true;
                    // The plan is changed (a close asks to save), without the resync.
                    NotifyModelChanged(false);
                    return;

            }
            // For a channel change, the result of HandleChannelRenamed decides the flag passed
            // here.
            NotifyModelChanged(bModelChanged);
        }
        #endregion
        
        //-----------------------------------------------------------------
        private void CoverBannerCells(bool bCover)
        //-----------------------------------------------------------------
        {
            // Covers or uncovers the banner across columns 2 to ColCount, the same range that
            // ResyncGridToModel removes and adds.
            if (bCover)
                grid1.CoveredRanges.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, grid1.ColCount));

            else
                grid1.CoveredRanges.Remove(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, grid1.ColCount));
        }
    }
}
