/*
 * Shows the wired outputs of the current test in a Syncfusion grid and lets the user edit them,
 * with header rows 1 to 3 and one row per output from row 4 on. Each output row binds an output id
 * drop-down, a COMTRADE channel popup menu, a label, Enable and Invert check boxes and a delete
 * button. Grid edits come back through CellChanged, which wraps each edit in an undo/redo action
 * and then notifies the model change. The channel menu works in two steps: BeforePopup picks the
 * target output from the current row, and Click assigns the channel and records a
 * ChannelIdSwapAction. ResyncToModel fetches the test and rebuilds that menu before
 * ResyncGridToModel binds it into each row.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Drawing;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms.Grid;

using Obsaro.UI;
using Obsaro.Util;
using Obsaro.UI.Grid;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
    /// -----------------------------------------------------------------------------------
    /// <summary>
    /// Panel for viewing/editing the wired outputs used for COMTRADE playback.
    /// </summary>
    /// -----------------------------------------------------------------------------------
    public class PlaybackOutputsPanel : PSLeafPanelBase, ICellChangeListener
    {
        #region Constants and Data Members

        /// <summary>
        /// Index of the first row for outputs (= 4, after the header rows)
        /// </summary>
        private const int s_ixRowFirstOutput = 4;

        /// <summary>
        /// Add-on menu for assigning COMTRADE channels to indicators
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oComtradeIDsMenu = null;

        /// <summary>
        /// Active wired output to assign channels
        /// </summary>
        private WiredOutput m_oActiveTargetOutput = null;

        /// <summary>
        /// Grid of wired outputs
        /// </summary>
        private Obsaro.UI.Grid.BoundGrid grid1;

        /// <summary>
        /// Image list of the panel
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;

        /// <summary>
        /// Designer components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// List of output indicator/channel ids
        /// </summary>
        private StringCollection m_cOutputIDs = new StringCollection();

        #endregion

        public PlaybackOutputsPanel()
        {
            // The designer must create grid1 first, because the two grid setup calls below change
            // its properties and cells.
            InitializeComponent();

            InitializeGrid();
            InitializeGridLiterals();

            // The drop-down list of output ids is built once and shared by every row: LP1 to LP16
            // here, then GP1 to GP96, for 112 entries in all.
            for (int ixLogic = 1; ixLogic <= 16; ixLogic++)
            {
                m_cOutputIDs.Add("LP" + ixLogic);
            }

            // The bound is exclusive, so the last id added is GP96.
            for (int ixGlobal = 1; ixGlobal < 97; ixGlobal++)
            {
                m_cOutputIDs.Add("GP" + ixGlobal);
            }
        }

        #region Clean up

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// -------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // The components container also owns imageList1, which was constructed with it, so
            // disposing the container releases the image list too.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Panel Definition (Designer)

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Instantiate and lay out the inner controls of the panel using the Visual
        /// Studio Forms Designer.
        /// </summary>
        /// -------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaybackOutputsPanel));
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ClickDefaultToExternal;
            this.grid1.ColCount = 8;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 94),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 250),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 83),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 5)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(32, 24);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Flat;
            gridRangeStyle2.StyleInfo.CellType = "";
            gridRangeStyle2.StyleInfo.Text = "$Wired Outputs Setup";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 5, 1, 6);
            gridRangeStyle3.StyleInfo.CellType = "Static";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 8, 3, 8);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.CellType = "";
            gridRangeStyle5.StyleInfo.Text = "#";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.CellType = "";
            gridRangeStyle6.StyleInfo.Text = "$Wired Output";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$COMTRADE Channel";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.CellType = "";
            gridRangeStyle8.StyleInfo.Text = "$Label";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Enable Playback";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Invert Output";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 3);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.CellType = "";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SimpleProportionalResizing | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeColumnInRange;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 8;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 45)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAlways;
            this.grid1.Size = new System.Drawing.Size(783, 327);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 1;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // PlaybackOutputsPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grid1);
            this.Name = "PlaybackOutputsPanel";
            this.Size = new System.Drawing.Size(920, 549);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #region UI Event Handlers

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Event handler for the popup menu that assigns a COMTRADE channel to a wired
        /// output; sets the target output and the enabled state of the menu items each
        /// time the menu is about to show.
        /// </summary>
        /// <param name="oSender">Object sending the event, here the popup menu</param>
        /// <param name="e">Event handler arguments</param>
        /// -------------------------------------------------------------------------------
        private void comtradeIDMenu_BeforePopup(Object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
        {
            // Output rows start at grid row 4, so the current row minus s_ixRowFirstOutput gives
            // the list index; for example, row 5 maps to DefaultWiredOutputs[1]. The output is
            // kept in a field because the Click handler and ChannelIdSwapAction both read it
            // later.
            m_oActiveTargetOutput = m_oTest.DefaultWiredOutputs[grid1.CurrentCell.RowIndex - s_ixRowFirstOutput];

            // Every time the menu opens, item 2 is enabled and items 0, 1, 3 and 4 are disabled.
            m_oComtradeIDsMenu.ParentBarItem.Items[0].Enabled = false;
            m_oComtradeIDsMenu.ParentBarItem.Items[1].Enabled = false;
            m_oComtradeIDsMenu.ParentBarItem.Items[2].Enabled = true;
            m_oComtradeIDsMenu.ParentBarItem.Items[3].Enabled = false;
            m_oComtradeIDsMenu.ParentBarItem.Items[4].Enabled = false;
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Event handler for the COMTRADE channel menu items; assigns the selected channel
        /// to the active wired output.
        /// </summary>
        /// <param name="oSender">Object sending the event, here the clicked menu item</param>
        /// <param name="e">Event handler arguments</param>
        /// -------------------------------------------------------------------------------
        private void comtradeIDMenu_Click(object oSender, EventArgs e)
        {
            BarItem barItem = (oSender as BarItem);

            // Only BarItem senders are handled; any other sender leaves the model untouched.
            if (barItem != null)
            {
                // The previous channel is captured before the assignment so it can be handed to
                // the undo action.
                DigitalChannel oOriginalChannel = m_oActiveTargetOutput.ComtradeChannel;
                // The menu item's Tag carries the channel; a Tag that is not a DigitalChannel sets
                // the channel to null.
                m_oActiveTargetOutput.ComtradeChannel = barItem.Tag as DigitalChannel;
                NotifyModelChanged(true);
                // The model is already changed at this point, so the action's Do pass does not
                // assign again; its constructor reads m_oActiveTargetOutput, which must still
                // point at the output just changed.
                UndoRedoAction oAct = new PlaybackOutputsPanel.ChannelIdSwapAction(oOriginalChannel, m_oActiveTargetOutput.ComtradeChannel, this);
                DoAction(oAct);
            }
        }

        #endregion

        #region UI Framework

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Adjust control layout and extents at initialization.
        /// </summary>
        /// -------------------------------------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The designer sizes the grid against the panel itself; once the panel is loaded and
            // has a parent, the grid sizes against that parent instead.
            grid1.SizingParent = Parent;
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Calculate layout and extents of grid dynamically.
        /// </summary>
        /// -------------------------------------------------------------------------------
        private void InitializeGrid()
        {
            // The batch of changes is wrapped in BeginUpdate/EndUpdate, so the grid repaints once
            // at the end instead of after each change.
            grid1.BeginUpdate();

            grid1.Location = new Point(5, 50);
            // Row 0 and column 0 are hidden, so the visible grid begins at row 1, column 1; column
            // 0 still holds each row's WiredOutput in its Tag.
            grid1.Model.HideRows[0] = true;
            grid1.Model.HideCols[0] = true;

            grid1.ColWidths[1] = 21;

            grid1.ForceVerticalFitToParent = true;
            // Freezing the three header rows keeps the title and column captions in view above the
            // output rows.
            grid1.Rows.FrozenCount = 3;

            grid1.DropDownRowCount = 18;
            // The add button sits in the last header row (row 3) in column 1 with a tag of -1. Its
            // name matches the "AddWiredOutput" case in CellChanged.
            grid1.SetButtonBinding(s_ixRowFirstOutput - 1, 1, this, -1, ECustomCellModel.AddButton, "AddWiredOutput");

            grid1.EndUpdate(true);
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Set up grid literals.
        /// </summary>
        /// -------------------------------------------------------------------------------
        private void InitializeGridLiterals()
        {
            // The designer's placeholder header texts are overwritten with the localized strings.
            grid1.SetCellValue(1, 2, SR.WiredOutput_Setup);
            grid1.SetCellValue(2, 3, SR.WiredOutput_Channel);
            grid1.SetCellValue(2, 4, SR.WiredOutput_ComtradeChnl);
            grid1.SetCellValue(2, 5, SR.WiredOutput_Label);
            grid1.SetCellValue(2, 6, SR.WiredOutput_Enable);
            grid1.SetCellValue(2, 7, SR.WiredOutput_Invert);
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Resync the grids to the model state - any changes made to the model independently
        /// of the grid would occasion this.
        /// </summary>
        /// -------------------------------------------------------------------------------
        protected override void ResyncToModel()
        {
            // The undo/redo history is cleared only when the dispatcher's test differs from the
            // one held, so the old history cannot replay against a different test's outputs.
            if (m_oTest != PSDispatcher.Test)
                ResetActionStacks();

            m_oTest = PSDispatcher.Test;

            // The channel menu is rebuilt on every resync from the playback channels of TransTest;
            // each row's popup binding then refers to this new menu.
            m_oComtradeIDsMenu = BuildPlaybackChannelsMenu((IPlaybackTest)TransTest, new EventHandler(this.comtradeIDMenu_Click));
            m_oComtradeIDsMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(this.comtradeIDMenu_BeforePopup);

            // The false argument does not preserve column widths.
            ResyncSingleGridToModel(grid1, false);
        }

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Copy the model to the grids, clearing out previous values.
        /// </summary>
        /// -------------------------------------------------------------------------------
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Clear out previous row values
            oGrid.RowCount = s_ixRowFirstOutput - 1;

            // With no test, the grid keeps only the three header rows, because RowCount was reset
            // just above.
            if (m_oTest == null)
                return;

            // Row count example: with 2 outputs, RowCount becomes 3 + 2 = 5, so the outputs fill
            // rows 4 and 5.
            int ixCTRow = ((TestBase)TransTest).DefaultWiredOutputs.Count;
            oGrid.RowCount += ixCTRow;
        
            // The row styles are set only when at least one output row exists, because the ranges
            // start at row 4.
            if (ixCTRow > 0)
            {
                // Set up row editing styles
                grid1.SetBaseStyle(EGridBaseStyle.ColumnHeader2, GridRangeInfo.Cells(s_ixRowFirstOutput, 1, grid1.RowCount, 2));
                grid1.SetBaseStyle(EGridBaseStyle.ColumnHeaderSmall, GridRangeInfo.Cells(s_ixRowFirstOutput, 2, grid1.RowCount, 2));
                // Columns 3 and 4 (output id and COMTRADE channel) use the drop-down style, and
                // columns 6 and 7 (Enable and Invert) use check boxes.
                grid1.SetBaseStyle(EGridBaseStyle.DropDown, GridRangeInfo.Cells(s_ixRowFirstOutput, 3, grid1.RowCount, 4));
                grid1.SetBaseStyle(EGridBaseStyle.Checkbox, GridRangeInfo.Cells(s_ixRowFirstOutput, 6, grid1.RowCount, 7));
                // Long channel labels in column 4 are cut off with an ellipsis on a single line
                // instead of wrapping and growing the row.
                grid1.SetTextTrimming(StringTrimming.EllipsisCharacter, GridRangeInfo.Cells(s_ixRowFirstOutput, 4, grid1.RowCount, 4));
                grid1.SetTextWrapping(false, GridRangeInfo.Cells(s_ixRowFirstOutput, 4, grid1.RowCount, 4));
        
                // Binding for each output: the loop index ix is the output's list position and
                // serves as the binding tag. The delete handler in CellChanged later reads that
                // tag as the index to remove.
                for (int ix = 0; ix < ixCTRow; ix++)
                {
                    int ixCTRow2 = ix + s_ixRowFirstOutput;
                    WiredOutput oOutput = ((TestBase)TransTest).DefaultWiredOutputs[ix];
                    // The output object is stored in the hidden column 0 of its row.
                    grid1[ixCTRow2, 0].Tag = oOutput;

                    // Index
                    grid1.SetCellValue(ixCTRow2, 2, ix + 1);

                    // Channel
                    grid1.SetChoiceListBinding(ixCTRow2, 3, this, ix, oOutput, "ChannelID", m_cOutputIDs);

                    // Associated COMTRADE ID (menu)
                    grid1.SetPopupMenuBinding(ixCTRow2, 4, this, ix, null, null, m_oComtradeIDsMenu);
                    // Column 4 shows the assigned channel's label, or stays empty when no channel
                    // is assigned.
                    grid1.SetCellValue(ixCTRow2, 4, oOutput.ComtradeChannel == null ? null : oOutput.ComtradeChannel.Label);
                    // Column 4 is read-only, so its value can change only through the popup menu
                    // handlers.
                    grid1.SetCellReadOnly(ixCTRow2, 4, true);

                    // Label
                    grid1.SetTextBinding(ixCTRow2, 5, this, ix, oOutput, "Label");

                    // Enabled flag
                    grid1.SetCheckBoxBinding(ixCTRow2, 6, this, ix, oOutput, "Enabled");

                    // Invert flag
                    grid1.SetCheckBoxBinding(ixCTRow2, 7, this, ix, oOutput, "IsInvert");
        
                    // Delete button
                    grid1.SetButtonBinding(ixCTRow2, 8, this, ix, ECustomCellModel.DeleteButton, "RemoveWiredOutput");
                }
            }
        
            ResumeLayout();
        }

        #endregion

        #region IChangeListener implementation

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Performs model operations when data in the grid is changed.
        /// </summary>
        /// <param name="oSrcGrid">Grid with data changed</param>
        /// <param name="ixRow">Grid row index</param>
        /// <param name="ixColumn">Grid column index</param>
        /// <param name="oDataSource">The data object being edited (ex: WiredOutput)</param>
        /// <param name="sDataMember">The data member being edited (ex: ChannelID or Label)</param>
        /// <param name="oTag">Tag of the binding (ex: output index)</param>
        /// <param name="oNewValue">New value</param>
        /// <param name="oOldValue">Previous value</param>
        /// -------------------------------------------------------------------------------
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource,
            string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Set by the cases that add or remove an output or change an output id, and passed to
            // NotifyModelChanged at the end.
            bool bCreateNewDialog = false;
            UndoRedoAction oAct = null;

            switch (sDataMember)
            {
            case "ChannelID":

                // A renamed output id goes through HandleChannelRenamed, and its return value
                // decides the flag passed to NotifyModelChanged.
                bCreateNewDialog = HandleChannelRenamed(m_oTest.DefaultWiredOutputs, oDataSource as WiredOutput, (string)oOldValue, (string)oNewValue, false, true);
                oAct = new ChannelIdGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, (string)oNewValue, true, this);
                break;

            case "AddWiredOutput":

                // A null output with position equal to the current count inserts a new entry at
                // the end of the list; the entry itself comes from NewEntry.
                oAct = new WiredOutputInsertDeleteAction(oSrcGrid, ixRow, null, m_oTest.DefaultWiredOutputs.Count, m_oTest);
                bCreateNewDialog = true;
                break;

            case "RemoveWiredOutput":

                // When VerifyGridRowDelete returns true, the handler returns without building an
                // action or sending a model-change notification.
                if (VerifyGridRowDelete(oSrcGrid)) return;
                // The tag is the list index given to the delete button's binding in
                // ResyncGridToModel.
                int ixRemove = (int)oTag;
                WiredOutput oToRemove = m_oTest.DefaultWiredOutputs[ixRemove];
                oAct = new WiredOutputInsertDeleteAction(oSrcGrid, ixRow, oToRemove, ixRemove, m_oTest);
                bCreateNewDialog = true;
                break;

            default:

                // Label, Enabled and IsInvert edits fall to this default case, which records the
                // old value for undo.
                oAct = new Obsaro.Util.GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
                break;
            }

            // The action is recorded before listeners are notified of the model change.
            DoAction(oAct);
            NotifyModelChanged(bCreateNewDialog);
        }

        #endregion

        #region Undo/Redo

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// This panel supports Undo/Redo.
        /// </summary>
        /// -------------------------------------------------------------------------------
        override protected bool SupportsUndoRedo
        {
            get { return true; }
        }

        #endregion

        #region Nested classes
        
        /// -----------------------------------------------------------------------------------
        /// <summary>
        /// Action wrapping insertion and deletion of wired outputs
        /// </summary>
        /// -----------------------------------------------------------------------------------
        protected class WiredOutputInsertDeleteAction : GridRowInsertDeleteAction<WiredOutput>
        {
            #region Constants and Data Members
            /// <summary>
            /// Test context
            /// </summary>
            private readonly TestBase m_oTest;

            /// <summary>
            /// Inserted or removed channel index
            /// </summary>
            private int m_ixChannel;
            #endregion

            #region Constructor

            /// -------------------------------------------------------------------------------
            /// <summary>
            /// Construct the action
            /// </summary>
            /// -------------------------------------------------------------------------------
            internal WiredOutputInsertDeleteAction(BoundGrid oGrid,
                int ixRow, WiredOutput oOutput, int ixChannel, TestBase oTest) :
                    base(oGrid, ixRow, 0, oOutput)
            {
                // The test is kept so that insert and delete work on its DefaultWiredOutputs list
                // directly.
                this.m_oTest = oTest;
                this.m_ixChannel = ixChannel;
            }

            #endregion

            #region Protected Overrides

            /// -------------------------------------------------------------------------------
            /// <summary>
            /// Add the output.
            /// </summary>
            /// -------------------------------------------------------------------------------
            protected override void InsertEntry(int ixPosition, WiredOutput oOutput, EUndoRedoAction eAction)
            {
                // ixPosition is ignored; the entry always goes to the index recorded at
                // construction, so undo and redo hit the same slot.
                m_oTest.DefaultWiredOutputs.Insert(this.m_ixChannel, oOutput);
            }


            /// -------------------------------------------------------------------------------
            /// <summary>
            /// Remove the output.
            /// </summary>
            /// -------------------------------------------------------------------------------
            protected override void DeleteEntry(WiredOutput oOutput, EUndoRedoAction eAction)
            {
                // The entry at the recorded index is removed whatever oOutput is passed in.
                m_oTest.DefaultWiredOutputs.RemoveAt(this.m_ixChannel);
            }

            /// -------------------------------------------------------------------------------
            /// <summary>
            /// Get an unassigned indicator/output channel to populate the new entry.
            /// </summary>
            /// -------------------------------------------------------------------------------
            protected override WiredOutput NewEntry()
            {
                // The new entry takes the first output id the test does not use yet.
                string sOutput = m_oTest.GetFirstUnusedOutput(EFaultType.AllFaults);
                WiredOutput oNew = null;

                // A new entry is built only for a non-empty id; otherwise null is returned.
                if (sOutput.Length > 0)
                {
                    oNew = new WiredOutput();
                    oNew.ChannelID = sOutput;
                    // The label starts out equal to the output id, and the output starts enabled.
                    oNew.Label = sOutput;
                    oNew.Enabled = true;
                    oNew.ParentTest = m_oTest;
                }

                return oNew;
            }
            #endregion
        }

        /// -----------------------------------------------------------------------------------
        /// <summary>
        /// Action wrapping changes to indicator COMTRADE channel assignments
        /// </summary>
        /// -----------------------------------------------------------------------------------
        public class ChannelIdSwapAction : BeforeAfterAction<DigitalChannel>
        {
            /// <summary>
            /// Undo and redo apply to the output that was the panel's active target when the action was built.
            /// </summary>
            private WiredOutput m_oTargetOutput;

            /// -------------------------------------------------------------------------------
            /// <summary>
            /// Basic constructor, takes old and new values
            /// </summary>
            /// -------------------------------------------------------------------------------
            internal ChannelIdSwapAction(DigitalChannel oBeforeChannel, DigitalChannel oAfterChannel, PlaybackOutputsPanel oPanel) :
            base(oBeforeChannel, oAfterChannel)
            {
                // The target output is fixed when the action is built, so later menu use on other
                // rows does not change what this action undoes or redoes.
                m_oTargetOutput = oPanel.m_oActiveTargetOutput;
            }

            #region Prototype Overrides

            /// <summary>
            /// Get the description of this action for potential display in the Undo/Redo drop-downs.
            /// </summary>
            public override string Description
            {
                get
                {
                    return "$" + "Channel Id change";
                }
            }

            /// -------------------------------------------------------------------------------
            /// <summary>
            /// Swap the current value with the channel of the target output
            /// </summary>
            /// <param name="sProperty">not used</param>
            /// <param name="oChannel">not used</param>
            /// <returns>previous current value</returns>
            /// -------------------------------------------------------------------------------
            protected override DigitalChannel SwapValue(string sProperty, DigitalChannel oChannel)
            {
                // Both parameters are ignored. The old current value is returned, and the current
                // value is refreshed from the target output.
                DigitalChannel oReturn = m_oCurrentValue;
                // The current value is read back from the target output, so it reflects the
                // channel assigned by the most recent Act.
                m_oCurrentValue = m_oTargetOutput.ComtradeChannel;

                return oReturn;
            }

            /// -------------------------------------------------------------------------
            /// <summary>
            /// Perform the action
            /// </summary>
            /// <param name="eAction">undo, redo or do</param>
            /// -------------------------------------------------------------------------
            public override void Act(EUndoRedoAction eAction)
            {
                // On Do, the click handler has already assigned the new channel. On undo or redo,
                // the saved value is written to the target output before the base action runs.
                if (eAction != EUndoRedoAction.Do)
                {
                    m_oTargetOutput.ComtradeChannel = this.m_oSavedValue;
                }

                base.Act(eAction);
            }

            #endregion
        }

        #endregion
    }
}
