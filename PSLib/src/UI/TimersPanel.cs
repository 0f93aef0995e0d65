/*
 * Shows a test's timers as rows of an editable grid, one row per timer below three header rows,
 * and turns cell edits, button clicks and menu choices into undoable actions. ResyncToModel takes
 * the current test from the dispatcher, clears the undo stacks when the test object has changed,
 * and rebuilds the grid through ResyncGridToModel, which binds each row's cells to its timer's
 * properties. Bound cells report back through CellChanged, which builds a cell-change,
 * insert/delete or state/trigger swap action, runs it with DoAction and then calls
 * NotifyModelChanged. The test context passed to the constructor decides which timer subtype is
 * created and how the start column behaves: sample numbers for playback contexts, a state picker
 * for SSim, a response-test state otherwise. The nested action classes carry insert, delete, move
 * and start-state changes so they can be undone and redone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.F6;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using CysaRo;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Grid panel for the timer list; as an ICellChangeListener it receives every bound cell edit
    /// in CellChanged, where the cell's tag is the zero-based timer index.
    /// </summary>
    public class TimersPanel : PSLeafPanelBase, ICellChangeListener
    {
        #region Fields

        /// <summary>
        /// Row 0 is hidden and rows 1 to 3 hold the title and two header rows, so timer i sits in
        /// grid row i + 4 (timer 0 in row 4, timer 2 in row 6).
        /// </summary>
        private const int s_ixRow1stTimer = 4;

        private const int INSRT = 1;
        private const int TITLE = 2;

        /// <summary>
        /// Column indices. Some share a number because the row-2 and row-3 headers name the same
        /// column differently: 4 is the expected-result group and its operation cell, 6 is
        /// tolerance and minus, 11 is stop event and input.
        /// </summary>
        private const int NUMBR = 2;
        private const int LABEL = 3;
        private const int EXPEC = 4;
        private const int OPNOP = 4;
        private const int TIME  = 5;
        private const int TOLR  = 6;
        private const int MINUS = 6;
        private const int PLUS  = 7;
        private const int ABSPC = 8;
        private const int SEVER = 9;
        private const int START = 10;
        private const int STOP  = 11;
        private const int INPUT = 11;
        private const int COND  = 12;
        private const int DELET = 13;
        private readonly ETestContext m_eTestContext;

        // Contextual menu for Item Clicked
        private PopupMenu m_oMenuMoveItem;
        /// <summary>
        /// Timer of the row last handled by CellChanged, or null for the add button (tag -1); the
        /// state menu click handlers and the navigate commands cast it to a timer subtype.
        /// </summary>
        private PSTimerBase m_oCurrentTimer;

        private BoundGrid grid1;

        private ImageList wiredInputTypesImageList;

        private System.ComponentModel.IContainer components;
        public PSStateSimulTimer oSecondTimer;
        #endregion

        #region Public Properties

        /// <summary>
        /// Transient and MultiPlayback tests use PSPlaybackTimer and a numeric start sample instead
        /// of a start state.
        /// </summary>
        private bool IsPlaybackTestContext
        {
            get
            {
                return m_eTestContext == ETestContext.Transient || m_eTestContext == ETestContext.MultiPlayback;
            }
        }

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// The context must be stored before InitializeGridLiterals, which reads
        /// IsPlaybackTestContext to title the start column.
        /// </summary>
        public TimersPanel(ETestContext eContext)
        {
            m_eTestContext = eContext;

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Runs after InitializeComponent because grid1 is created there.
            InitializeGrid();
            InitializeGridLiterals();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimersPanel));
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell)));
            this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCell));
            this.grid1.ColCount = 13;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 29),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 64),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 150),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 115),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 120),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 21)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 3, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 13, 3, 13),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 2, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 9)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.DropDownRowCount = -1;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(3, 3);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.Text = "$Timers Setup";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 13);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "#";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Label";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Expected Result";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Tolerance";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 8);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Start State";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.CellType = "Static";
            gridRangeStyle11.StyleInfo.Text = "$Stop Event";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 3);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle13.StyleInfo.Text = "$Op";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle14.StyleInfo.Text = "$Time";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle15.StyleInfo.Text = "$Minus";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle16.StyleInfo.Text = "$Plus";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle17.StyleInfo.Text = "$Abs/Percent";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle18.StyleInfo.Text = "$Severity";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle20.StyleInfo.CellType = "TextBox";
            gridRangeStyle20.StyleInfo.Text = "$Input";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 12);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle21.StyleInfo.CellType = "Static";
            gridRangeStyle21.StyleInfo.Text = "$Condition";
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
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.UseWheelMouse | (Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.UseWheelMouse | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle))));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 11;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeValues;
            this.grid1.Size = new System.Drawing.Size(1041, 288);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 2;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // wiredInputTypesImageList
            // 
            this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
            this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.wiredInputTypesImageList.Images.SetKeyName(0, "");
            this.wiredInputTypesImageList.Images.SetKeyName(1, "");
            // 
            // TimersPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grid1);
            this.Name = "TimersPanel";
            this.Size = new System.Drawing.Size(1150, 323);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Built lazily from ResyncToModel. Each submenu item carries an EItemMove in its Tag,
        /// which moveItemMenu_Click reads; the parent item's Tag is set to the timer index just
        /// before the menu pops up.
        /// </summary>
        private void BuildMoveItemPopupMenu()
        {
            m_oMenuMoveItem = new PopupMenu();
            m_oMenuMoveItem.ParentBarItem = CommonMenuElements.BuildMoveItemSubmenu( new EventHandler( moveItemMenu_Click ) );
            m_oMenuMoveItem.BeforePopup += new CancelMouseEventHandler( moveItemMenu_BeforePopup );
        }

        protected void InitializeGrid()
        {
            grid1.BeginUpdate();

            grid1.Location = new Point( 5, 5 );
            // Hides the grid's own header row and column; with three frozen rows the title and
            // both header rows stay visible while the timer rows scroll.
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            grid1.ColWidths[1] = StylePreferences.GridButtonCellWidth;
            grid1.Rows.FrozenCount = 3;
            grid1.ForceVerticalFitToParent = true;

            // The add button in row 3, column 1 has tag -1, so CellChanged receives "AddTimer"
            // with no current timer.
            grid1.SetButtonBinding( 3, 1, this, -1, ECustomCellModel.Button_Add, new string[] { "AddTimer" } );

            grid1.EndUpdate( false );
        }

        protected void InitializeGridLiterals()
        {
            grid1[1, 2].Text = SR.Timers_SetupTitle;
            grid1[2, 3].Text = SR.Timers_Label;
            grid1[2, 4].Text = SR.Timers_ExpectedResult;
            grid1[3, 4].Text = SR.Timers_Mode;
            grid1[3, 5].Text = SR.Timers_Time;
            grid1[2, 6].Text = SR.Timers_Tolerance;
            grid1[3, 6].Text = SR.Timers_Minus;
            grid1[3, 7].Text = SR.Timers_Plus;
            grid1[3, 8].Text = SR.Timers_AbsOrPercent;
            grid1[3, 9].Text = SR.Timers_Severity;

            // Playback tests start a timer at a sample number, the other contexts at a state, so
            // the header text follows the context.
            string sStartTitle = IsPlaybackTestContext ? SR.Timers_StartSample : SR.Timers_StartState;
            grid1[2, START].Text = sStartTitle;
            grid1[2, 11].Text = SR.Timers_StopEvent;
            grid1[3, 11].Text = SR.Timers_Input;
            grid1[3, COND].Text = SR.Timers_Condition;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Reached from the menu opened by ShowStatesMenu in CellChanged, after CellChanged has set
        /// m_oCurrentTimer. A Tag that is not a State sets the start state to null.
        /// </summary>
        private void statesMenu_click( object oSender, EventArgs e )
        {
            BarItem barItem = oSender as BarItem;
            PSStateSimulTimer oTimer = (PSStateSimulTimer)m_oCurrentTimer;

            if( barItem != null )
            {
                oTimer.StartState = barItem.Tag as State;

                NotifyModelChanged( true );
            }
        }

        /// <summary>
        /// Response-test counterpart of statesMenu_click; the Tag is unboxed to EResponseTestState,
        /// so each item of that menu must carry one.
        /// </summary>
        private void grtStatesMenu_click(object oSender, EventArgs e)
        {
            BarItem barItem = oSender as BarItem;
            PSResponseTestTimer oTimer = (PSResponseTestTimer)m_oCurrentTimer;

            if( barItem != null )
            {
                oTimer.StartState = (EResponseTestState)barItem.Tag;

                NotifyModelChanged( true );
            }
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // The sizing parent can only be the real parent once the panel has been added to one,
            // which is why this happens at load rather than in InitializeComponent.
            this.grid1.SizingParent = this.Parent;
            this.grid1.SizeChanged += grid1_SizeChanged;

            // Growing the width by one pixel raises SizeChanged, so the handler above sizes the
            // panel to the grid at load.
            grid1.Width += 1;
        }

        /// <summary>
        /// Keeps a 10-pixel margin: a grid whose right edge is at 1044 and bottom at 290 gives a
        /// 1054 by 300 panel.
        /// </summary>
        private void grid1_SizeChanged( object sender, EventArgs e )
        {
            // make the panel size equal the grid size
            this.Size = new Size( 10 + grid1.Right, 10 + grid1.Bottom );
        }

        /// <summary>
        /// With fewer than two timers there is nothing to reorder, so the popup is cancelled. The
        /// parent item's Tag becomes the timer index (current row 6 gives index 2).
        /// </summary>
        private void moveItemMenu_BeforePopup( Object oSender, CancelEventArgs e )
        {
            if( m_oTest.Timers.Count < 2 )
            {
                e.Cancel = true;
                return;
            }

            m_oMenuMoveItem.ParentBarItem.Tag = grid1.CurrentCell.RowIndex - s_ixRow1stTimer;
            // The first item is enabled unless the row is the first timer; the second unless the
            // row is the last grid row, which is the last timer; the third only when there are
            // more than two timers.
            m_oMenuMoveItem.ParentBarItem.Items[0].Enabled = grid1.CurrentCell.RowIndex > s_ixRow1stTimer;
            m_oMenuMoveItem.ParentBarItem.Items[1].Enabled = grid1.CurrentCell.RowIndex < grid1.RowCount;
            m_oMenuMoveItem.ParentBarItem.Items[2].Enabled = m_oTest.Timers.Count > 2;
        }

        /// <summary>
        /// The destination is one above or below for any move except To: entry 2 moved down gives
        /// 3. For To the dialog supplies the index, and a negative result ends the handler with
        /// nothing changed.
        /// </summary>
        private void moveItemMenu_Click( Object oSender, EventArgs e )
        {
            EItemMove eMove = (EItemMove) ( ( BarItem ) oSender ).Tag;

            int ixEntry = (int) m_oMenuMoveItem.ParentBarItem.Tag;
            int ixDest = ixEntry + ( eMove == EItemMove.Up ? -1 : 1 );

            if( eMove == EItemMove.To )
            {
                ixDest = MoveToPositionDialog.Show( Dispatcher.MainForm, ixEntry, m_oTest.Timers.Count );
                if( ixDest < 0 )
                    return;
            }

            // The move runs as an undoable action, and the grid is then reset because every row's
            // bindings depend on its index.
            UndoRedoAction oAction = new TimerMoveItemAtToAction( ixEntry, ixDest, m_oTest );
            this.DoAction( oAction );

            NotifyModelChanged( true );
        }

        #endregion

        #region Other Update Methods

        /// <summary>
        /// The popup menu must exist before the rebuild, because each row's number cell is bound to
        /// it.
        /// </summary>
        protected override void ResyncToModel()
        {
            if( m_oMenuMoveItem == null )
            {
                BuildMoveItemPopupMenu();
            }

            // Undo and redo actions hold references to the old test, so both stacks are cleared
            // when the dispatcher shows a different test.
            if( m_oTest != this.PSDispatcher.Test )
            {
                this.ResetActionStacks();
            }

            m_oTest = this.PSDispatcher.Test;

            ResyncSingleGridToModel( grid1, false );
        }

        // called by base : ResyncGridsToModel
        protected override void ResyncGridToModel( BoundGrid oGrid, bool bPreserveColumnWidths )
        {
            // Gives zero when there is no test or no timer list, which leaves only the three
            // header rows.
            int nTimers = (m_oTest != null && m_oTest.Timers != null) ? m_oTest.Timers.Count : 0;

            // The grid is cut back to the header rows and then grown by one row per timer: two
            // timers give RowCount 5, with timers in rows 4 and 5.
            grid1.RowCount = 3;
            if (nTimers > 0)
            {
                grid1.RowCount += nTimers;
                grid1.SetBaseStyle(EGridBaseStyle.Label, GridRangeInfo.Cells(s_ixRow1stTimer, 1, grid1.RowCount, 1));
                EGridBaseStyle eEGridBaseStyle1 = this.IsPlaybackTestContext ? EGridBaseStyle.Checkbox : EGridBaseStyle.DoubleDashes;
                grid1.SetBaseStyle(eEGridBaseStyle1, GridRangeInfo.Cells(s_ixRow1stTimer, START, grid1.RowCount, START));
                grid1.SetBaseStyle(EGridBaseStyle.DoubleDashes, GridRangeInfo.Cells(s_ixRow1stTimer, EXPEC, grid1.RowCount, EXPEC));
                // The condition column shows images from the two-image wired input list.
                grid1.MakeImageCells(GridRangeInfo.Cells(s_ixRow1stTimer, 12, grid1.RowCount, 12), wiredInputTypesImageList, -1);

                EDisplayUnitsTime eTimeUnits = TabPanelBase.SessionPreferences.UnitsTime;

                for (int i = 0; i < nTimers; i++)
                {
                    int ixRow = i + s_ixRow1stTimer;
                    PSTimerBase timer = (PSTimerBase)m_oTest.Timers[i];
                    // An expected value that holds a formula disables the operation cell.
                    bool bExpectedWithFormula = timer.Expected.Value.HasFormula;
                    grid1.SetItemNumberBtnPopup(ixRow, NUMBR, this, i, m_oMenuMoveItem, i);
                    grid1.SetTextBinding(ixRow, LABEL, this, i, timer, "Label");
                    grid1.SetEnumBinding(ixRow, OPNOP, this, i, timer.Expected, "Operation", F6Shared.Localizer,
                        typeof(EResultExpected), "SYMB", new object[] { EResultExpected.CloseSensing });
                    grid1.SetCellDisabled(ixRow, OPNOP, bExpectedWithFormula);
                    // When the operation is not Value and the expected value has no formula, the
                    // time cell shows "*" and is read-only instead of being bound. Otherwise it
                    // edits the value in the session's time units.
                    bool bTimeDisabled = timer.Expected.Operation != EResultExpected.Value &&
                                         !timer.Expected.Value.HasFormula;
                    if (bTimeDisabled)
                    {
                        grid1.SetCellValue(ixRow, TIME, "*");
                    }
                    else
                    {
                        grid1.SetFormulaTimeBinding(ixRow, TIME, this, i, timer.Expected, "Value", eTimeUnits);
                    }
                    grid1.SetCellReadOnly(ixRow, TIME, bTimeDisabled);
                    // The row-3 Minus and Plus headers are shared by all rows, so the last timer
                    // in Value mode decides whether they read Min/Max or Minus/Plus.
                    if (timer.Expected.Operation == EResultExpected.Value)
                    {
                        if (timer.Expected.ToleranceType == ETolerance.MinMax)
                        {
                            grid1[3, MINUS].Text = SR.Timers_Min;
                            grid1[3, PLUS].Text = SR.Timers_Max;
                        }
                        else
                        {
                            grid1[3, MINUS].Text = SR.Timers_Minus;
                            grid1[3, PLUS].Text = SR.Timers_Plus;
                        }
                        // Percent tolerances are edited as decimals shown with a percent sign; any
                        // other tolerance type is edited as a time in the session's units.
                        if (timer.Expected.ToleranceType != ETolerance.Percent)
                        {
                            grid1.SetFormulaTimeBinding(ixRow, MINUS, this, i, timer.Expected.Tolerance, "Minus",
                                eTimeUnits);
                            grid1.SetFormulaTimeBinding(ixRow, PLUS, this, i, timer.Expected.Tolerance, "Plus", eTimeUnits);
                        }
                        else
                        {
                            grid1.SetDecimalBinding(ixRow, MINUS, this, i, timer.Expected.Tolerance, "Minus", "0.00 \\%");
                            grid1.SetDecimalBinding(ixRow, PLUS, this, i, timer.Expected.Tolerance, "Plus", "0.00 \\%");
                        }
                        grid1.SetBaseStyle(EGridBaseStyle.DoubleDashes, GridRangeInfo.Cell(ixRow, ABSPC));
                        grid1.SetBaseStyle(EGridBaseStyle.DoubleDashes, GridRangeInfo.Cell(ixRow, SEVER));

                        grid1.SetEnumBinding(ixRow, ABSPC, this, i, timer.Expected, "ToleranceType", CysaRo.CysaRo.Localizer,
                            typeof(ETolerance), null, new object[] { ETolerance.Undefined, ETolerance.None });
                    }
                    else
                    {
                        // Timers whose operation is not Value have no tolerance, so the minus,
                        // plus and abs/percent cells of the row are read-only.
                        grid1.SetCellReadOnly(GridRangeInfo.Cells(ixRow, MINUS, ixRow, ABSPC), true);
                    }
                    grid1.SetEnumBinding(ixRow, SEVER, this, i, timer.Expected, "Severity", F6Shared.Localizer,
                        typeof(ESeverity), "SHORT", new object[] { ESeverity.Undefined, ETolerance.None });
                    // The start column depends on the context. In playback contexts it is an
                    // integer sample limited to between 1 and the test's SampleCount.
                    if (IsPlaybackTestContext)
                    {
                        PlaybackTestBase dataPlayback = (PlaybackTestBase)m_oTest;
                        PSPlaybackTimer timerPlayback = (PSPlaybackTimer)timer;
                        grid1.SetIntegerBinding(ixRow, START, this, i, timerPlayback, "StartSample", "0");
                        grid1.SetMinMaxValidation(ixRow, START, LocalizedStrings.SR.PBStates_FirstSample, "", 1, (double)dataPlayback.SampleCount);
                    }
                    else if (m_eTestContext == ETestContext.SSim)
                    {
                        // In SSim the cell shows the start state's label. It is read-only, so the
                        // state can only change through its two button commands, and the tip text
                        // repeats the label for narrow columns.
                        PSStateSimulTimer timerStateSimul = (PSStateSimulTimer)timer;
                        grid1.SetButtonBinding(ixRow, START, this, i, timerStateSimul.StartState, "Label", ECustomCellModel.Button_States, null, new string[] { "SelectStartState", "NavigateStartState" });
                        grid1.SetCellTipText(ixRow, START, timerStateSimul.StartState != null ? timerStateSimul.StartState.Label : null );
                        grid1[ixRow, START].ReadOnly = true;
                    }
                    else
                    {
                        // Response tests bind the start state enum itself; its select and navigate
                        // commands go to CellChanged like the SSim ones.
                        grid1.SetButtonBinding(ixRow, START, this, i, timer, "StartState", ECustomCellModel.Button_States, null, new string[] { "SelectStartGRTState", "NavigateGrtState"});
                        grid1.SetCellReadOnly( ixRow, START, true );
                    }
                    // The stop column shows the trigger's IDPlusLabel, shortened with an ellipsis
                    // and repeated in the tip. It is read-only, so only the select command changes
                    // the trigger.
                    grid1.SetButtonBinding(ixRow, STOP, this, i, timer.Trigger, "IDPlusLabel", ECustomCellModel.Button_States, null, new string[] { "SelectTrigger", "NavigateTrigger"});
                    grid1.SetCellTipText(ixRow, STOP, timer.Trigger != null ? timer.Trigger.IDPlusLabel : "" );
                    grid1.SetTextTrimming( ixRow, STOP, StringTrimming.EllipsisCharacter );
                    grid1[ixRow, STOP].ReadOnly = true;

                    // A timer without a trigger sets up its condition cell as a contact input.
                    EWiredInput inputType = timer.Trigger != null ? timer.Trigger.InputType : EWiredInput.Contact;
                    SetupTriggerEventCell(grid1, ixRow, COND, this, i, timer.Trigger, timer, inputType, !this.IsPlaybackTestContext);

                    // The delete button carries the row's timer index, which CellChanged uses to
                    // remove the timer.
                    grid1.SetButtonBinding(ixRow, DELET, this, i, ECustomCellModel.Button_Delete, new string[] { "RemoveTimer" });
                }
            }
        }

        /// <summary>
        /// oTag is the timer index, or -1 for the add button. Most cases build an action and fall
        /// through to the shared DoAction and NotifyModelChanged at the end. The select and
        /// navigate cases return early: the select cases run their own swap action, the navigate
        /// cases run none. bResetNeeded asks for a full rebuild when rows change or when the change
        /// alters which cells are bound.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            bool bResetNeeded = false;
            int ixTimer = (int)oTag;

            m_oCurrentTimer = ixTimer < 0 ? null : (PSTimerBase)m_oTest.Timers[ixTimer];

            UndoRedoAction oAction = null;

            switch( sDataMember )
            {
                case "Label":
                    // A Label change from the start column belongs to the SSim start state, so the
                    // tip text is refreshed to the new label.
                    if (ixColumn == START)
                    {
                        grid1.SetCellTipText(ixRow, START, oNewValue as string);
                    }
                    oAction = new GridCellChangeAction( oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue );
                    break;

                case "AddTimer":
                    // With 128 or more timers no timer is added and no action is built.
                    if (m_oTest.Timers.Count >= 128)
                        break;
                    bResetNeeded = true;
                    // A null timer and index -1 mean a new timer; the action obtains it through
                    // NewEntry, which appends it to the list.
                    oAction = new TimerInputInsertDeleteAction(oSrcGrid, ixRow, null, -1, m_oTest, this);
                    ClearSimDetailsStack(m_oTest);
                    break;

                case "RemoveTimer":
                    // A true result ends the handler before anything is removed.
                    if (VerifyGridRowDelete(( StyledGrid ) oSrcGrid)) return;

                    TimerBase oTrigger = m_oTest.Timers[ixTimer];
                    oAction = new TimerInputInsertDeleteAction(oSrcGrid, ixRow, oTrigger, ixTimer, m_oTest, this);
                    bResetNeeded = true;
                    // Details stacks are cleared only when the removed timer's trigger is one of
                    // the test's wired inputs.
                    if (UsageCountTimer(oTrigger) > 0)
                        ClearSimDetailsStack(m_oTest);

                    break;

                // StartState is read again right after ShowStatesMenu, so the before/after pair
                // captures a choice made through statesMenu_click while the menu was shown. The
                // swap action then records the change for undo.
                case "SelectStartState":
                    PSStateSimulTimer oTimer = (PSStateSimulTimer)m_oTest.Timers[ixTimer];
                    State oBefore = oTimer.StartState;

                    ShowStatesMenu(grid1, ixRow, ixColumn, new EventHandler(statesMenu_click), SR.MenuItemNone);

                    State oAfter = oTimer.StartState;

                    oAction = new SelectStateSwapAction(oBefore, oAfter, oTimer);
                    this.DoAction( oAction );
                    return;

                case "SelectStartGRTState":
                    PSResponseTestTimer oGRTTimer = (PSResponseTestTimer)m_oTest.Timers[ixTimer];
                    EResponseTestState eBeforeState = oGRTTimer.StartState;

                    ShowGRTStatesMenu(grid1, ixRow, ixColumn, new EventHandler(grtStatesMenu_click), F6Shared.Localizer);
                    EResponseTestState eAfterState = oGRTTimer.StartState;

                    oAction = new GRTSelectStateSwapAction(eBeforeState, eAfterState, oGRTTimer);
                    this.DoAction(oAction);
                    return;

                // The navigate cases use m_oCurrentTimer, which was set from the tag at the top of
                // this method.
                case "NavigateStartState":
                    PSStateSimulTimer oNavToTimer = (PSStateSimulTimer)m_oCurrentTimer;

                    GoToStatesTab(oNavToTimer.StartState);
                    return;

                case "NavigateGrtState":
                    PSResponseTestTimer oNavToGrtTimer= (PSResponseTestTimer)m_oCurrentTimer;

                    GoToStatesTab(oNavToGrtTimer.StartState);
                    return;

                // The trigger is compared by label before and after the menu. When it changed, the
                // last wired input is taken as the new trigger, and a grown wired input count
                // tells the swap action that a new input was created.
                case "SelectTrigger":
                    PSTimerBase oTrigTimer = (PSTimerBase) m_oTest.Timers[ixTimer];
                    string sBefore = oTrigTimer.Trigger != null ? oTrigTimer.Trigger.Label : null;
                    int nWiredInputs = m_oTest.WiredInputs.Count;

                    ShowTriggersMenu(grid1, ixRow, ixColumn, m_oCurrentTimer);

                    string sAfter = oTrigTimer.Trigger != null ? oTrigTimer.Trigger.Label : null;
                    if (sBefore != sAfter)
                    {
                        WiredInput oNewTrigger = m_oTest.WiredInputs[m_oTest.WiredInputs.Count - 1];

                        oAction = new F6LeafPanelBase.TriggerSwapAction(sBefore, m_oTest.WiredInputs.Count > nWiredInputs, oNewTrigger, m_oTest, oTrigTimer);
                        this.DoAction( oAction );
                    }
                    return;

                case "NavigateTrigger":
                    F6Dispatcher.ActivateWiredInputsTab();

                    return;

                // These members decide whether the time cell is bound or shows "*", and which
                // tolerance format and headers are used, so the grid needs a full rebuild.
                case "ToleranceType":
                case "Plus":
                case "Operation":
                case "Value":
                case "Minus":
                    oAction = new GridCellChangeAction( oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue );
                    bResetNeeded = true;
                    break;

                default:
                    oAction = new GridCellChangeAction( oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue );
                    break;
            }

            // When the current timer's trigger is one of the wired inputs, the details panel's
            // undo stacks are cleared before the action runs.
            if (m_oCurrentTimer != null && UsageCountTimer(m_oCurrentTimer) > 0)
                Dispatcher.MainForm.ClearOtherPanelStacks(EPSMainTabs.Details, (object)ESSimTabs.Details);
            this.DoAction( oAction );

            NotifyModelChanged( bResetNeeded );
        }
        #endregion

        #region Timer List Maintenance

        /// <summary>
        /// Creates the timer subtype that ResyncGridToModel casts to for this context. It is added
        /// to the list before the label is set, so the label uses the new count: the third timer is
        /// named with the timer text followed by 3. New timers start with a MinMax tolerance.
        /// </summary>
        private PSTimerBase AppendTimer()
        {
            PSTimerBase oTimer;
            if (IsPlaybackTestContext)
                oTimer = new PSPlaybackTimer();
            else if (m_eTestContext == ETestContext.SSim)
                oTimer = new PSStateSimulTimer();
            else
                oTimer = new PSResponseTestTimer();

            m_oTest.Timers.Add(oTimer);
            oTimer.ParentTest = m_oTest;
            oTimer.Label = string.Format("{0} {1}", SR.Timers_Timer, (m_oTest.Timers.Count));
            oTimer.Expected.ToleranceType = ETolerance.MinMax;
        
            return oTimer;
        }

        private void RemoveTimer(int ixPosition)
        {
            m_oTest.Timers.RemoveAt(ixPosition);
        }

        /// <summary>
        /// Counts the wired inputs that compare equal with == to the timer's trigger. Callers only
        /// test whether the result is above zero.
        /// </summary>
        private int UsageCountTimer(TimerBase oTimer)
        {
            int nCount = 0;
            foreach (WiredInput oInput in m_oTest.WiredInputs)
            {
                if (oTimer.Trigger == oInput)
                    nCount++;
            }

            return nCount;
        }

        /// <summary>
        /// Selects the state by index, or index 0 when the timer has no start state; other test
        /// types are ignored.
        /// </summary>
        private void GoToStatesTab(State oState)
        {
            if (m_oTest is StateSimulationTest)
                ((SSimStateDetailsPanel)Dispatcher.MainForm.FindInnerTabPanelBySelectors(
                    EPSMainTabs.Details, ESSimTabs.Details, true)).SelectState(oState == null ? 0 : oState.Index);
        }

        private void GoToStatesTab(EResponseTestState eState)
        {
            if( m_oTest is GenericResponseTest )
            {
                ResponseTestStatesPanel panel = (ResponseTestStatesPanel)Dispatcher.MainForm.FindInnerTabPanelBySelectors(
                    EPSMainTabs.Details, ECommonInnerTabs.States, true);
                // Application.DoEvents processes pending window messages before the panel scrolls
                // to the state.
                Application.DoEvents();
                panel.ScrollToState(eState);
            }
        }
        #endregion

        #region Class TimerInputInsertDeleteAction

        /// <summary>
        /// Undoable insert or delete of a timer row. For an add, the index starts at -1 and
        /// NewEntry replaces it with the appended timer's position; for a delete, it is the removed
        /// timer's index.
        /// </summary>
        protected class TimerInputInsertDeleteAction : GridRowInsertDeleteAction<TimerBase>
        {
            private int m_ixTimer;
            private TestBase m_oTest;
            private TimersPanel m_oPanel;

            internal TimerInputInsertDeleteAction( BoundGrid oGrid, int ixRow, TimerBase oTimer, int ixTimer,
                                                     TestBase oTest, TimersPanel oPanel )
                : base( oGrid, ixRow, 0, oTimer )
            {
                m_oTest = oTest;
                m_ixTimer = ixTimer;
                m_oPanel = oPanel;
            }

            protected override void InsertEntry( int ixPosition, TimerBase oTimer,
                                                 UndoRedoAction.EUndoRedoAction eAction )
            {
                // The Contains check prevents a second copy when the timer is already in the list,
                // for example right after NewEntry appended it.
                if (!m_oTest.Timers.Contains(oTimer))
                    m_oTest.Timers.Insert( m_ixTimer, oTimer );
            }

            protected override void DeleteEntry( TimerBase oTimer,
                                                 UndoRedoAction.EUndoRedoAction eAction )
            {
                // Removes by the stored position, not by object, so it relies on m_ixTimer still
                // pointing at this timer.
                m_oPanel.RemoveTimer( m_ixTimer );
            }

            protected override TimerBase NewEntry()
            {
                PSTimerBase oTimer = m_oPanel.AppendTimer();
                // Records the position of the appended timer so that later undo and redo steps
                // remove and reinsert it at that index.
                m_ixTimer = m_oTest.Timers.Count - 1;

                return oTimer;
            }
        }
        #endregion

        #region Class TimerMoveItemAtToAction

        /// <summary>
        /// Undoable reorder of one timer; the test's MoveTimerAtTo does the actual move.
        /// </summary>
        protected class TimerMoveItemAtToAction : GridMoveItemAtToAction
        {
            private readonly TestBase m_oTest;

            internal TimerMoveItemAtToAction( int ixPos, int ixDest, TestBase oTest )
                : base( ixPos, ixDest )
            {
                m_oTest = oTest;
            }

            protected override void MoveEntryAtTo( int ixPos, int ixDest,
                                                   UndoRedoAction.EUndoRedoAction eAction )
            {
                int ixEntry = ixPos;
                int ixCurCol = ixDest;

                // Undo runs the move backwards: a move from 2 to 3 is undone by moving the entry
                // at 3 back to 2.
                if( eAction == UndoRedoAction.EUndoRedoAction.Undo )
                {
                    ixEntry = ixDest;
                    ixCurCol = ixPos;
                }

                m_oTest.MoveTimerAtTo( ixEntry, ixCurCol );
            }

        }
        #endregion

        #region Undo/Redo Support

        protected override bool SupportsUndoRedo { get { return true; } }

        /// <summary>
        /// Undoable start-state choice for a state-simulation timer. The before and after states
        /// are captured around the menu in CellChanged; the timer's property is written here on
        /// each undo or redo.
        /// </summary>
        protected class SelectStateSwapAction : BeforeAfterAction<State>
        {
            private PSStateSimulTimer m_oTimer;

            public SelectStateSwapAction( State oBeforeState, State oAfterState, PSStateSimulTimer oTimer )
                : base( oBeforeState, oAfterState )
            {
                m_oTimer = oTimer;
            }

            public override string Description { get { return "$state change"; } }

            /// <summary>
            /// Returns the value held so far and replaces it with the timer's current start state,
            /// so successive calls alternate between the two states.
            /// </summary>
            protected override State SwapValue( string sProperty, State cValue )
            {
                State cReturn = m_oCurrentValue;
                m_oCurrentValue = m_oTimer.StartState;

                return cReturn;
            }

            /// <summary>
            /// Except on Redo, the saved value is written back to the timer before the base action
            /// runs.
            /// </summary>
            public override void Act( UndoRedoAction.EUndoRedoAction eAction )
            {
                // This resets the local fields used for swapping state...
                if (eAction != UndoRedoAction.EUndoRedoAction.Redo)
                    m_oTimer.StartState = m_oSavedValue;

                base.Act( eAction );

                // ... and this updates the ui
            }

        }

        /// <summary>
        /// Same swap logic as SelectStateSwapAction, but for a response-test timer's enum start
        /// state.
        /// </summary>
        protected class GRTSelectStateSwapAction : BeforeAfterAction<EResponseTestState>
        {
            private PSResponseTestTimer m_oTimer;

            public GRTSelectStateSwapAction(EResponseTestState oBeforeState, EResponseTestState oAfterState, PSResponseTestTimer oTimer)
                : base(oBeforeState, oAfterState)
            {
                m_oTimer = oTimer;
            }

            public override string Description { get { return "$state change"; } }

            /// <summary>
            /// Returns the held value and stores the timer's current state, so the before and after
            /// states alternate across calls.
            /// </summary>
            protected override EResponseTestState SwapValue(string sProperty, EResponseTestState cValue)
            {
                EResponseTestState eReturn = m_oCurrentValue;
                m_oCurrentValue = m_oTimer.StartState;

                return eReturn;
            }

            /// <summary>
            /// Except on Redo, the timer's start state is reset to the saved value before the base
            /// action runs.
            /// </summary>
            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                // This resets the local fields used for swapping state...
                if (eAction != UndoRedoAction.EUndoRedoAction.Redo)
                    m_oTimer.StartState = m_oSavedValue;

                base.Act(eAction);

                // ... and this updates the ui
            }

        }
        #endregion
    }
}
