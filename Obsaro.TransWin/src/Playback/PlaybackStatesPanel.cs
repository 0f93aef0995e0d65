/*
 * Shows and edits the states of a playback test in a Syncfusion grid. Row labels sit in columns 1
 * and 2, and each state takes a pair of columns: a 175-pixel data column followed by a 5-pixel
 * cover line. InitializeComponent lays down a fixed 15-row template, the constructor replaces its
 * placeholder texts with localized labels, and ResyncGridToModel rebuilds the state columns from
 * the test cached by ResyncToModel. Cell bindings and command menus created with this panel as
 * listener send user edits to CellChanged, keyed by data member or action name, which updates the
 * test and calls NotifyModelChanged. The last row is a footnote spanning all columns with the
 * sample count and the total played duration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.TransWin.Shared;
using Obsaro.Util;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using log4net;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6.Model;
using Obsaro.F6.UI;

using Obsaro.TransWin.LocalizedStrings;

using F6SR = Obsaro.F6.LocalizedStrings.SR;
using Point = System.Drawing.Point;

namespace Obsaro.TransWin.Playback {
    /// <summary>
    /// Acts as the ICellChangeListener for every binding it installs on grid1, and the tag passed
    /// with each binding is the index of the state that the column shows.
    /// </summary>
    public class PlaybackStatesPanel : TransWinLeafPanelBase, ICellChangeListener {
        /// <summary>
        /// Grid column of state 0. State ix sits in column 4 + 2 * ix, so states 0, 1 and 2 use
        /// columns 4, 6 and 8.
        /// </summary>
        private const int s_ixColFirstState = 4;
        /// <summary>
        /// Each state uses its data column plus the cover-line column to its right. With 3 states,
        /// ColCount becomes 3 + 3 * 2 = 9.
        /// </summary>
        private const int s_icColsInState = 2;
        /// <summary>
        /// These row indices match the rows that ResyncGridToModel fills, but that method writes
        /// rows 4, 6, 8 and 11 as literal numbers, so editing these constants does not move any
        /// row.
        /// </summary>
        private const int s_ixRowFirstSample = 4;
        private const int s_ixRowLastSample = 6;
        private const int s_ixRowDuration = 8;
        private const int s_ixRowTransition = 11;

        private BoundGrid grid1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Images for the event cells in row 12, attached per state column through MakeImageCells.
        /// </summary>
        private System.Windows.Forms.ImageList wiredInputTypesImageList;
        private HintPanelButton btnEditStates;


        // - - - - - - - - - - -  [ Initialization ] - - - - - - - - - -

        public PlaybackStatesPanel() {
            // Must run first because it creates grid1 and btnEditStates, which the initializers
            // below configure.
            InitializeComponent();

            InitializeGrid();
            // Overwrites the designer's "$"-prefixed placeholder texts in the label columns with
            // localized strings.
            InitializeGridLiterals();
            InitializeLiterals();

            Dock = DockStyle.Fill;
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a static template of 15 rows and 8 columns with covered ranges, range styles and
        /// placeholder texts. ResyncGridToModel later replaces its columns from 4 onward, and
        /// InitializeGridLiterals replaces its label texts.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle37 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle38 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle39 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaybackStatesPanel));
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
            this.btnEditStates = new Obsaro.UI.Shared.HintPanelButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret)));
            this.grid1.BreakGroupColsModulo = 2;
            this.grid1.BreakGroupRowsModulo = 5;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.NoAction;
            this.grid1.ColCount = 8;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 83),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 116),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 5)});
            this.grid1.CountBreakColGroups_L2R = ((int[])(null));
            this.grid1.CountBreakRowGroups_B2T = ((int[])(null));
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 4, 1, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 1, 15, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 2, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 7, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 1, 10, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 1, 14, 1)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(0, 12);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(3);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2);
            gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle9.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle9.StyleInfo.Text = "$Playback States Summary";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle13.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2Selected";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2Selected";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2Selected";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle17.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle17.StyleInfo.Text = "$State Details";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle18.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle18.StyleInfo.Text = "$First Sample*";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 1, 6, 1);
            gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle19.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle19.StyleInfo.Text = "";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
            gridRangeStyle20.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle20.StyleInfo.Text = "$Timestamp";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
            gridRangeStyle21.StyleInfo.BaseStyle = "";
            gridRangeStyle21.StyleInfo.Text = "";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 6);
            gridRangeStyle22.StyleInfo.BaseStyle = "";
            gridRangeStyle22.StyleInfo.Text = "";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 8);
            gridRangeStyle23.StyleInfo.BaseStyle = "";
            gridRangeStyle23.StyleInfo.Text = "";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            gridRangeStyle24.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle24.StyleInfo.Text = "$Last Sample";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
            gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle25.StyleInfo.Text = "$Timestamp";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(8);
            gridRangeStyle26.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Raised, System.Drawing.Color.Black);
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle27.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle27.StyleInfo.Text = "$Playback Timing**";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
            gridRangeStyle28.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle28.StyleInfo.Text = "$State Duration";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 2);
            gridRangeStyle29.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle29.StyleInfo.Text = "Loop Count";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
            gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle30.StyleInfo.Text = "";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 2);
            gridRangeStyle31.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle31.StyleInfo.Text = "$Loop Total Duration";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(11);
            gridRangeStyle32.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Raised, System.Drawing.Color.Black);
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle33.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle33.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle33.StyleInfo.Text = "$Transition";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 2);
            gridRangeStyle34.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle34.StyleInfo.Text = "$Trigger";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 2);
            gridRangeStyle35.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle35.StyleInfo.Text = "$Event";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 2);
            gridRangeStyle36.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle36.StyleInfo.Text = "$Mode";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 2);
            gridRangeStyle37.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle37.StyleInfo.Text = "$Transition To";
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 1);
            gridRangeStyle38.StyleInfo.BaseStyle = "Footnote";
            gridRangeStyle38.StyleInfo.Font.Italic = false;
            gridRangeStyle38.StyleInfo.Text = "  $* Sample count: \n$** Total playback duration: ";
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 2, 15, 8);
            gridRangeStyle39.StyleInfo.BaseStyle = "Footnote";
            gridRangeStyle39.StyleInfo.Text = "";
            // 
            // grid1
            // 
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35,
            gridRangeStyle36,
            gridRangeStyle37,
            gridRangeStyle38,
            gridRangeStyle39});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeWholeLeft | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeWholeRight) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeExactLeft) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeExactRight) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeTable)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 15;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(14, 23),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(15, 43)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeStaticRows;
            this.grid1.Size = new System.Drawing.Size(648, 387);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 3;
            this.grid1.ThemesEnabled = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollPixel = true;
            this.grid1.WrapByColumns = false;
            // 
            // wiredInputTypesImageList
            // 
            this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
            this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.wiredInputTypesImageList.Images.SetKeyName(0, "");
            this.wiredInputTypesImageList.Images.SetKeyName(1, "");
            // 
            // btnEditStates
            // 
            this.btnEditStates.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnEditStates.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditStates.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnEditStates.Location = new System.Drawing.Point(27, 405);
            this.btnEditStates.Name = "btnEditStates";
            this.btnEditStates.Size = new System.Drawing.Size(200, 51);
            this.btnEditStates.TabIndex = 4;
            this.btnEditStates.Text = "$Edit States Graphically";
            this.btnEditStates.UseVisualStyleBackColor = true;
            this.btnEditStates.Click += new System.EventHandler(this.btnEditStates_Click);
            // 
            // PlaybackStatesPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.btnEditStates);
            this.Controls.Add(this.grid1);
            this.Name = "PlaybackStatesPanel";
            this.Size = new System.Drawing.Size(1040, 712);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        // - - - - - - - - - - -  [ ICellChangeListener implementation ] - - - - - - - - - -

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember,
                                 object oTag, object oNewValue, object oOldValue) {
            // Only edits that change the model set this. A label edit or an unrecognized member
            // still reaches NotifyModelChanged, but with false.
            bool bNotify = false;

            switch(sDataMember) {
            // - - - - - - - - - - -  [ Summary grid ] - - - - - - - - - -

            case "Label":
                // Only row 2 holds state labels. The tooltip is updated with the new text because
                // the cell trims long labels with an ellipsis.
                if(ixRow == 2)
                    grid1.SetCellTipText(2, ixCol, oNewValue as string);
                break;
            // - - - - - - - - - - -  [ State grid ] - - - - - - - - - -

            case Action_AddState:
                // oTag is the index of the state whose menu was used, so the new state goes right
                // after it. The row 3, column 2 button carries tag -1, which inserts at index 0.
                InsertNewPlaybackStateAt((int)oTag + 1);
                bNotify = true;
                break;
            case Action_ExtendState:
                // Finds the screen point just below the clicked cell: it takes the cell's top-left
                // corner in screen coordinates, moves it down one default row height (23 pixels)
                // and right 5 pixels.
                Point ptScreenPosition = grid1.PointToScreen(grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol)).Location);
                ptScreenPosition.Y += grid1.DefaultRowHeight;
                ptScreenPosition.X += 5;
                HandleResizeStateAction((int)oTag, ptScreenPosition);
                bNotify = true;
                break;
            case Action_RemoveState:
                RemovePlaybackStateAt((int)oTag);
                bNotify = true;
                // Breaks like adding a state, so NotifyModelChanged is called with bNotify set.
                break;
            // The three menu and navigation cases return early, so only opening a menu or
            // switching tabs never calls NotifyModelChanged. m_oCurrentState is recorded for the
            // triggers menu.
            case Action_SelectTrigger:
                m_oCurrentState = m_oTest.States[(int)oTag];
                ShowTriggersMenu(grid1, ixRow, ixCol, m_oCurrentState);
                return;
            case Action_SelectNextState:
                ShowNextStateMenu(grid1, ixRow, ixCol, (int)oTag);
                return;
            case Action_NavigateWiredInputs:
                F6Dispatcher.ActivateWiredInputsTab();
                return;
            case "StartSample": {
                    // This simplifies to (ixCol - 4) / 2, so column 6 maps to state 1.
                    int ixState = 1 + (ixCol - s_ixColFirstState) / 2 - 1;
                    int ixNewSample = (int)oNewValue;
                    // A first-sample edit is applied by moving the previous state's end. Entering
                    // 100 as state 1's first sample moves state 0's end sample to 99.
                    PlaybackTest.MoveEndSampleOfStateTo(ixState - 1, ixNewSample - 1);
                    bNotify = true;
                }
                break;
            case "EndSample": {
                    int ixState = 1 + (ixCol - s_ixColFirstState) / 2 - 1;
                    int ixNewSample = (int)oNewValue;
                    // A last-sample edit moves this state's own end to the entered sample.
                    PlaybackTest.MoveEndSampleOfStateTo(ixState, ixNewSample);
                    bNotify = true;
                }
                break;

            // - - - - - - - - - - -  [ Playback timing ] - - - - - - - - - -

            case "TransitionLoopCount":
                // A loop-count edit only triggers notification; no other model call is made here.
                bNotify = true;
                break;
            }

            NotifyModelChanged(bNotify);
        }
        // - - - - - - - - - - -  [ Internal ] - - - - - - - - - -

        private void InitializeGrid() {
            grid1.BeginUpdate();
            // Hides header row 0 and header column 0, so visible content starts at row 1, column
            // 1.
            grid1.Model.HideRows[0] = true;
            grid1.Model.HideCols[0] = true;
            // Freezes the leading label columns so they stay in view while the state columns
            // scroll horizontally.
            grid1.Cols.FrozenCount = 3;
            grid1.BreakGroupColsModulo = 2;
            grid1.EndUpdate(true);
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Positions the button 15 pixels below the grid's bottom edge at load time, replacing
            // the designer's fixed top of 405.
            btnEditStates.Top = grid1.Bottom + 15;
        }

        private void btnEditStates_Click(object sender, System.EventArgs e) {
            // Looks up the Comtrade plots panel under the Test Plan tab and hands graphical state
            // editing over to it.
            System.Windows.Forms.Control pnlComtrades = this.Dispatcher.MainForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan,ESharedTestPlanTab.ComtradePlots,true,true);
            F6.UI.PlotSignalsEditingPanel oGraphPanel = (pnlComtrades as F6.UI.PlotSignalsEditingPanel);
            oGraphPanel.BeginEditingStates();
        }

        protected override void ResyncToModel() {
            // Caches the dispatcher's current test in m_oTest, which both ResyncGridToModel and
            // CellChanged read.
            m_oTest = TWDispatcher.Test;
            base.ResyncSingleGridToModel(grid1,false);
        }

        protected override void ResyncGridToModel(BoundGrid oGrid,bool bPreserveColumnWidths) {
            // - - - - - - - - - - -  [ Calculate columns needed ] - - - - - - - - - -

            // Remove backgound container cover so that dynamic columns can be inserted
            foreach(GridRangeInfo oRangeInfo in grid1.CoveredRanges.Ranges) 
                if(oRangeInfo.Top == grid1.RowCount) {
                    // The footnote cover is the range whose top is the last row (RowCount, 15),
                    // and it must be gone before ColCount changes. Breaking right after Remove
                    // stops the foreach before it continues over the altered collection.
                    grid1.CoveredRanges.Remove(oRangeInfo);
                    break;
                }

            // Cuts the grid back to the label columns 1 to 3. With no states it stays this way,
            // and only the footnote is rebuilt.
            grid1.ColCount = 3;
            TwPlaybackTest oTest = (TwPlaybackTest)m_oTest;
            int icStates = oTest.States.Count;
            // The Comtrade sample count becomes the upper bound for every sample validation below
            // and appears in the footnote.
            int icSamples = oTest.Comtrade.ComtradeHeader.SampleCount;
            int icTotalSampleCount = 0;

            // - - - - - - - - - - -  [ Summary grid ] - - - - - - - - - -

            if(icStates > 0) {
                grid1.ColCount += icStates * s_icColsInState;

                // The banner spans from column 4 to the second-to-last column. With 3 states that
                // is columns 4 to 8, leaving cover column 9 outside it.
                grid1.CoveredRanges.Add(GridRangeInfo.Cells(1, 4, 1, grid1.ColCount - 1));

                this.grid1.SetBaseStyle(1, 4,EGridBaseStyle.TableBanner);
                this.grid1.SetCellValue(1, 4,SR.PBStates_Summary);

                // Row 3, column 2 gets an add-state command with tag -1, so a state can be
                // inserted before state 0.
                grid1.SetButtonBinding(3, 2, this, -1, null, null, ECustomCellModel.CommandList, null, Action_AddState);

                // - - - - - - - - - - -  [ State columns ] - - - - - - - - - -

                for(int ix = 0; ix < icStates; ix++) {
                    int ixGridColumn = s_ixColFirstState + ix * s_icColsInState;
                    this.grid1.ColWidths[ixGridColumn] = 175;

                    PlaybackState oState = oTest.StateAt(ix);

                    // First row

                    grid1.SetBaseStyle(2, ixGridColumn, EGridBaseStyle.ColumnHeader2);
                    grid1.SetCellReadOnly(2,ixGridColumn,false);
                    grid1.SetCellDisabled(2,ixGridColumn,false);
                    grid1[2, ixGridColumn].CellType = "TextBox";

                    // Binds the editable header text to the state's Label. Edits come back to
                    // CellChanged under the "Label" case.
                    grid1.SetTextBinding(2, ixGridColumn, this, ix, oState, "Label");
                    grid1.SetCellTipText(2, ixGridColumn, oState.Label);
                   
                    grid1.SetTextTrimming(2, ixGridColumn, StringTrimming.EllipsisCharacter);
                    grid1.SetTextWrapping(2, ixGridColumn, false);

                    // Second row

                    grid1.SetBaseStyle(3, ixGridColumn, EGridBaseStyle.ColumnHeaderSelected);
                    // Shows a 1-based position, so ix 0 of 3 states reads as state 1 of 3.
                    grid1.SetCellValue(3, ixGridColumn, F6SR.StateNofM(ix + 1, icStates));
                    grid1.SetButtonBinding(3, //Row
                                            ixGridColumn,//Column
                                            this, //ICellChangeListener
                                            ix, // Tag (index of state)
                                            null,
                                            null,
                                            ECustomCellModel.CommandList, //menu
                                            null,
                                            Action_RemoveState, //entries
                                            Action_AddState);

                    // Fourth row
                    if(ix == 0) {
                        // The first state's start sample is shown but not bound, and row 4 of this
                        // column is made read-only below, so the start of the sequence stays
                        // fixed.
                        grid1.SetCellValue(4, ixGridColumn, oState.StartSample);
                    } else {
                        grid1.SetIntegerBinding(4, ixGridColumn, this, ix, oState, "StartSample");
                        // Other start samples are editable within 1 to icSamples. CellChanged
                        // applies them by moving the previous state's end.
                        grid1.SetMinMaxValidation(4, ixGridColumn, SR.PBStates_FirstSample, "(S)", 1, icSamples);
                    }

                    // Sixth row
                    if(ix == icStates - 1) {
                        // The last state's end sample is likewise shown unbound and read-only, so
                        // the end of the sequence stays fixed.
                        grid1.SetCellValue(6, ixGridColumn, oState.EndSample);
                    } else {
                        grid1.SetIntegerBinding(6, ixGridColumn, this, ix, oState, "EndSample");
                        grid1.SetMinMaxValidation(6, ixGridColumn, SR.PBStates_LastSample, "(S)", 1, icSamples);
                    }

                    // Fifth and seventh rows

                    if(oTest.IsNullState(ix)) {
                        // For a null state, rows 4 to 7 show "*" in place of the sample values and
                        // timestamps written above.
                        grid1.SetCellValue(4, ixGridColumn, "*");
                        grid1.SetCellValue(5, ixGridColumn, "*");
                        grid1.SetCellValue(6, ixGridColumn, "*");
                        grid1.SetCellValue(7, ixGridColumn, "*");

                    } else {
                        grid1.SetCellValue(5, ixGridColumn, TimeStampOfSample(oState.StartSample));
                        grid1.SetCellValue(7, ixGridColumn, TimeStampOfSample(oState.EndSample));
                    }

                    // Only the editable sample cells stay writable: the first state's start, the
                    // last state's end and both timestamp rows are read-only.
                    grid1.SetCellReadOnly(4, ixGridColumn, ix == 0);
                    grid1.SetCellReadOnly(5, ixGridColumn, true);
                    grid1.SetCellReadOnly(6, ixGridColumn, ix == icStates - 1);
                    grid1.SetCellReadOnly(7, ixGridColumn, true);

                    // - - - - - - - - - - -  [ Playback timing ] - - - - - - - - - -

                    // Eigth row
                    int icEachSampleCount = oState.EndSample - oState.StartSample + 1;
                    // For example, samples 1 to 100 give 100 samples per pass, and a loop count of
                    // 3 gives 300 played samples.
                    int icPlayedSampleCount = oState.TransitionLoopCount * icEachSampleCount;
                    string sEachTime = TimeStringFromSamples(icEachSampleCount);
                    string sPlayedTime = TimeStringFromSamples(icPlayedSampleCount);

                    // This running total across all states feeds the total duration in the
                    // footnote.
                    icTotalSampleCount += icPlayedSampleCount;

                    // A bitmap button in the duration cell raises Action_ExtendState with this
                    // state's index.
                    grid1.SetButtonBinding(8, //Row
                                             ixGridColumn, //Column
                                             this, //ICellChangeListener
                                             ix, //Tag (index of state)
                                             ECustomCellModel.BitmapControl, //Control type
                                             Action_ExtendState);

                    grid1.SetCellValue(8, ixGridColumn, sEachTime);
                    // The loop count is the only editable timing cell. Rows 8 and 10 are computed
                    // here and set read-only below.
                    grid1.SetIntegerBinding(9, ixGridColumn, this, ix, oState, "TransitionLoopCount");
                    grid1.SetCellValue(10, ixGridColumn, sPlayedTime);

                    grid1.SetCellReadOnly(8, ixGridColumn, true); 
                    grid1.SetCellReadOnly(10, ixGridColumn, true); 

                    // - - - - - - - - - - -  [ Transition ] - - - - - - - - - -

                    // Eleventh row
                    grid1.SetButtonBinding(11, //Row
                                             ixGridColumn,//Column
                                             this, //ICellChangeListener
                                             ix, // Tag (index of state)
                                             null,
                                             null,
                                             ECustomCellModel.CommandList, //menu
                                             null,
                                             Action_SelectTrigger, //entries
                                             Action_NavigateWiredInputs);

                    // Only the first transition of a state is shown. A state with more than one
                    // transition displays only Transitions[0].
                    if(oState.Transitions.Count > 0) {
                        StateTransition oTransition = oState.Transitions[0];
                        WiredInput oWI = oTransition.Trigger;
                        State oNext = oTransition.NextState;

                        grid1.SetCellValue(11, ixGridColumn, oWI.IDPlusLabel, true);
                        grid1.SetCellTipText(11, ixGridColumn, oWI.IDPlusLabel);
                        grid1.SetTextTrimming(11, ixGridColumn, StringTrimming.EllipsisCharacter);
                        // Row 12 becomes an image cell drawing from wiredInputTypesImageList.
                        grid1.MakeImageCells(GridRangeInfo.Cell(12, ixGridColumn), wiredInputTypesImageList);

                        // Twelfth row
                        SetupTriggerEventCell(grid1, 12, ixGridColumn, this, ix, oTransition.Trigger, oTransition, oWI.InputType, false);

                        // Thirteenth row
                        oGrid.SetEnumBinding(13, ixGridColumn, this, ix, oState, "TransitionMode", F6.F6Shared.Localizer, typeof(EPBTransitionMode));

                        // Fourteenth row
                        oGrid.SetBaseStyle(EGridBaseStyle.Enabled_Normal_NotEditable, GridRangeInfo.Cell(14, ixGridColumn));
                        // When the transition has no next state, the localized NextState text is
                        // shown as a prompt.
                        string sNextState = (oNext == null) ? LocalizedStrings.SR.NextState : oNext.Description;
                        grid1.SetCellValue(14, ixGridColumn, sNextState, true);
                        grid1.SetButtonBinding(14, //Row
                                                 ixGridColumn,//Column
                                                 this, //ICellChangeListener
                                                 ix, // Tag (index of state)
                                                 null,
                                                 null,
                                                 ECustomCellModel.CommandList, //menu
                                                 null,
                                                 Action_SelectNextState);

                        grid1[12, ixGridColumn].ReadOnly = true;
                        grid1[13, ixGridColumn].ReadOnly = true;
                        grid1[14, ixGridColumn].ReadOnly = true;

                    } else {
                        // With no transition, rows 11, 13 and 14 are emptied. Rows 12 to 14 are
                        // then styled as not editable.
                        grid1.SetCellValue(11, ixGridColumn, "", true);
                        grid1.SetCellValue(13, ixGridColumn, "", true);
                        grid1.SetCellValue(14, ixGridColumn, "", true);
                        oGrid.SetBaseStyle(EGridBaseStyle.Enabled_Normal_NotEditable, GridRangeInfo.Cells(12, ixGridColumn, 14, ixGridColumn));
                    }
                    // The trigger cell is never typed into; the trigger is chosen through the row
                    // 11 command menu.
                    grid1[11, ixGridColumn].ReadOnly = true;

                    // For selected, we will change grid column attributes but size will always be the same
                    oGrid.SetBaseStyle(EGridBaseStyle.CoverLine, GridRangeInfo.Col(ixGridColumn + 1));
                    // Every cover line stays 5 pixels wide regardless of the state's contents.
                    grid1.ColWidths[ixGridColumn + 1] = 5;
                }
            }

            // - - - - - - - - - - -  [ Footnote ] - - - - - - - - - -

            // Install background container cover
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(grid1.RowCount, 1, grid1.RowCount, grid1.ColCount));

            // The footnote cover re-added just above spans the final row across every column,
            // including the new state columns. The text shows the sample count on its first line
            // and the total played duration on the second.
            string sFootnote = string.Format("  {0}\n{1}",
                                    SR.PBStates_Footnote1(oTest.Comtrade.ComtradeHeader.SampleCount),
                                    SR.PBStates_Footnote2(TimeStringFromSamples(icTotalSampleCount)));

            grid1.SetCellValue(grid1.RowCount, 1, sFootnote);
        }


        private void InitializeGridLiterals() {
            // These label cells are outside the rebuilt state columns, so they are set once here
            // and kept across resyncs.
            grid1.SetCellValue(4, 1, SR.PBStates_StateDetails);

            grid1.SetCellValue(4, 2, SR.PBStates_FirstSample);
            grid1.SetCellValue(5, 2, SR.PBStates_TimeStamp1);
            grid1.SetCellValue(6, 2, SR.PBStates_LastSample);
            grid1.SetCellValue(7, 2, SR.PBStates_TimeStamp2);

            grid1.SetCellValue(8, 1, SR.PBStates_Playback);
            grid1.SetCellValue(8, 2, SR.PBStates_StateDuration);
            grid1.SetCellValue(9, 2, SR.PBStates_LoopCount);
            grid1.SetCellValue(10, 2, SR.PBStates_TotalDuration);

            grid1.SetCellValue(11, 1, SR.State_Transition);
            grid1.SetCellValue(11, 2, SR.State_Trigger);

            grid1.SetCellValue(12, 2, SR.State_Event);
            grid1.SetCellValue(13, 2, SR.State_Mode);
            grid1.SetCellValue(14, 2, SR.State_TransitionTo);
        }

        private void InitializeLiterals() {
            // Replaces the designer's placeholder button caption with the localized one.
            btnEditStates.Text = SR.PBStates_EditStatesGraphically;
        }

        private string TimeStampOfSample(int ixSample) {
            // Sample numbers are 1-based, so sample n is timed at n - 1 samples from the start.
            // Sample 1 and sample 0 both map to 0, and sample 101 maps to 100 samples.
            return (ixSample == 0) ? TimeStringFromSamples(0) : TimeStringFromSamples(ixSample - 1);
        }
    }
}
