/*
 * Shows the current test's wired inputs in a fixed grid, pairing each input with the default wired
 * output at the same index on one row, and records user edits as undoable actions. ResyncToModel
 * takes the dispatcher's test and moves the status-change handler to it. On its first run it also
 * lays out the grid, sets the localized headers and builds the input-type popup menu, then rebinds
 * the grid rows. Text, enum and checkbox edits come back through CellChanged. Type changes come
 * from the popup menu through inputType_Click, which writes the model, redraws the row and records
 * an InputTypeSwapAction. The column constants and s_ixRow1stChan describe the layout that
 * InitializeComponent builds, so the two must change together.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.Protocol;
using Obsaro.F6.UI;

using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Grid;

using Obsaro.Util;

using Syncfusion.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.PSLib.UI {
    /// <summary>
    /// Summary description for ControlPanelIOPanel.
    /// </summary>
    public class ControlPanelIOPanel : F6LeafPanelBase, ICellChangeListener {
        //----------------------------------------------------------------
        #region ControlPanel Members

        private Obsaro.UI.Grid.BoundGrid gridIO;
        /// <summary>
        /// Loaded from the resource stream in InitializeComponent and shared by the type cells and
        /// the menu items, so its image order must match the indices passed in
        /// BuildInputTypePopupMenu.
        /// </summary>
        private System.Windows.Forms.ImageList wiredInputTypesImageList;
        /// <summary>
        /// Created in InitializeComponent, and the image list is added to it; Dispose releases this
        /// container, which also covers the image list.
        /// </summary>
        private System.ComponentModel.IContainer components;

        // ix of first channel row
        // [[note coupling to grid row/col layout]]
        private const int s_ixRow1stChan = 5;

        /// <summary>
        /// The 'input type' pop-up menu. Grid cells that type as input types
        /// use this via a PopupMenuBinding.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu 
            m_oInputTypeMenu;

        // grid column indices
        private const int ADD = 1;
        /// <summary>
        /// Each value is a column of the header layout in InitializeComponent; for example COND is
        /// 7, whose header cell (3,7) is the Condition title and where SetupCondition binds the
        /// enum.
        /// </summary>
        private const int LNID = 2;
        private const int LNLBL = 3;
        private const int TYPE = 4;
        private const int COND = 7;
        private const int LPID = 9;
        private const int LPLBL = 10;
        private const int NCLS = 11;
        private const int DEL = 12;


        /// <summary>
        /// Managed components are released only when disposing is true; the finalizer path (false)
        /// goes straight to the base class.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle __grsty33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelIOPanel));
            this.gridIO = new Obsaro.UI.Grid.BoundGrid();
            this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridIO)).BeginInit();
            this.SuspendLayout();
            // 
            // gridIO
            // 
            this.gridIO.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ActivateAndEdit;
            this.gridIO.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DoNothing;
            this.gridIO.ColCount = 12;
            this.gridIO.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 21),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 22),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 60),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 80),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 22),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 43),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 26),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 125),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 15),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 60),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 80),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 63),
                                                                                                      new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 22)});
            this.gridIO.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
                                                                                                     Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 4, 2),
                                                                                                     Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 4, 3),
                                                                                                     Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 4, 6),
                                                                                                     Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 3, 1),
                                                                                                     Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 9, 4, 9),
                                                                                                     Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 10, 4, 10),
                                                                                                     Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 11),
                                                                                                     Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 11, 4, 11),
                                                                                                     Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 9, 2, 11),
                                                                                                     Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 7),
                                                                                                     Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 7, 4, 7)});
            this.gridIO.DefaultColWidth = 100;
            this.gridIO.DefaultRowHeight = 23;
            this.gridIO.DropDownRowCount = -1;
            this.gridIO.ForceGridToExactSize = false;
            this.gridIO.ForceVerticalFitToParent = false;
            this.gridIO.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridIO.GridLineColor = System.Drawing.SystemColors.GrayText;
            this.gridIO.HighlightFrozenLine = false;
            this.gridIO.HMargin = 10;
            this.gridIO.HorizontalThumbTrack = true;
            this.gridIO.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridIO.HScrollPixel = true;
            this.gridIO.Location = new System.Drawing.Point(16, 8);
            this.gridIO.MaxRows = -1;
            this.gridIO.Name = "gridIO";
            this.gridIO.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            __grsty.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            __grsty.StyleInfo.BaseStyle = "Invisible";
            __grsty1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(8);
            __grsty1.StyleInfo.BaseStyle = "Invisible";
            __grsty2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(12);
            __grsty2.StyleInfo.BaseStyle = "Invisible";
            __grsty3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            __grsty3.StyleInfo.BaseStyle = "Invisible";
            __grsty4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            __grsty4.StyleInfo.BaseStyle = "TableBanner";
            __grsty4.StyleInfo.Text = "$Logic Inputs and Outputs";
            __grsty5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            __grsty5.StyleInfo.BaseStyle = "ColumnHeader2BlueGradient";
            __grsty5.StyleInfo.Text = "$Inputs";
            __grsty6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 6);
            __grsty6.StyleInfo.BaseStyle = "  ";
            __grsty6.StyleInfo.Text = "";
            __grsty7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            __grsty7.StyleInfo.BaseStyle = "ColumnHeader2BlueGradient";
            __grsty7.StyleInfo.Text = "$Outputs";
            __grsty8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 2, 11);
            __grsty8.StyleInfo.BaseStyle = "";
            __grsty8.StyleInfo.Text = "";
            __grsty9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            __grsty9.StyleInfo.BaseStyle = "ColumnHeader2";
            __grsty9.StyleInfo.Text = "$Channel ID";
            __grsty10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            __grsty10.StyleInfo.BaseStyle = "ColumnHeader2";
            __grsty10.StyleInfo.Text = "$Label";
            __grsty11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            __grsty11.StyleInfo.BaseStyle = "ColumnHeader2";
            __grsty11.StyleInfo.Text = "$Input Type";
            __grsty12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 5, 3, 6);
            __grsty12.StyleInfo.BaseStyle = "";
            __grsty13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            __grsty13.StyleInfo.BaseStyle = "ColumnHeader2";
            __grsty13.StyleInfo.Text = "$Condition";
            __grsty14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            __grsty14.StyleInfo.BaseStyle = "ColumnHeader2";
            __grsty14.StyleInfo.Text = "$Channel ID";
            __grsty15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
            __grsty15.StyleInfo.BaseStyle = "ColumnHeader2";
            __grsty15.StyleInfo.Text = "$Label";
            __grsty16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
            __grsty16.StyleInfo.BaseStyle = "ColumnHeader3";
            __grsty16.StyleInfo.Text = "$Invert Output";
            __grsty17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 6);
            __grsty17.StyleInfo.BaseStyle = " ";
            __grsty18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
            __grsty18.StyleInfo.BaseStyle = "ReadOnly";
            __grsty18.StyleInfo.Text = "LN1";
            __grsty19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 9);
            __grsty19.StyleInfo.BaseStyle = "ReadOnly";
            __grsty19.StyleInfo.Text = "LP1";
            __grsty20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            __grsty20.StyleInfo.BaseStyle = "ReadOnly";
            __grsty20.StyleInfo.Text = "LN2";
            __grsty21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 9);
            __grsty21.StyleInfo.BaseStyle = "ReadOnly";
            __grsty21.StyleInfo.Text = "LP2";
            __grsty22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
            __grsty22.StyleInfo.BaseStyle = "ReadOnly";
            __grsty22.StyleInfo.Text = "LN3";
            __grsty23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 9);
            __grsty23.StyleInfo.BaseStyle = "ReadOnly";
            __grsty23.StyleInfo.Text = "LP3";
            __grsty24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
            __grsty24.StyleInfo.BaseStyle = "ReadOnly";
            __grsty24.StyleInfo.Text = "LN4";
            __grsty25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 9);
            __grsty25.StyleInfo.BaseStyle = "ReadOnly";
            __grsty25.StyleInfo.Text = "LP4";
            __grsty26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 2);
            __grsty26.StyleInfo.BaseStyle = "ReadOnly";
            __grsty26.StyleInfo.Text = "LN5";
            __grsty27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 9);
            __grsty27.StyleInfo.BaseStyle = "ReadOnly";
            __grsty27.StyleInfo.Text = "LP5";
            __grsty28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 2);
            __grsty28.StyleInfo.BaseStyle = "ReadOnly";
            __grsty28.StyleInfo.Text = "LN6";
            __grsty29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 9);
            __grsty29.StyleInfo.BaseStyle = "ReadOnly";
            __grsty29.StyleInfo.Text = "LP6";
            __grsty30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 2);
            __grsty30.StyleInfo.BaseStyle = "ReadOnly";
            __grsty30.StyleInfo.Text = "LN7";
            __grsty31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 9);
            __grsty31.StyleInfo.BaseStyle = "ReadOnly";
            __grsty31.StyleInfo.Text = "LP7";
            __grsty32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 2);
            __grsty32.StyleInfo.BaseStyle = "ReadOnly";
            __grsty32.StyleInfo.Text = "LN8";
            __grsty33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 9);
            __grsty33.StyleInfo.BaseStyle = "ReadOnly";
            __grsty33.StyleInfo.Text = "LP8";
            this.gridIO.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
                                                                                                     __grsty,
                                                                                                     __grsty1,
                                                                                                     __grsty2,
                                                                                                     __grsty3,
                                                                                                     __grsty4,
                                                                                                     __grsty5,
                                                                                                     __grsty6,
                                                                                                     __grsty7,
                                                                                                     __grsty8,
                                                                                                     __grsty9,
                                                                                                     __grsty10,
                                                                                                     __grsty11,
                                                                                                     __grsty12,
                                                                                                     __grsty13,
                                                                                                     __grsty14,
                                                                                                     __grsty15,
                                                                                                     __grsty16,
                                                                                                     __grsty17,
                                                                                                     __grsty18,
                                                                                                     __grsty19,
                                                                                                     __grsty20,
                                                                                                     __grsty21,
                                                                                                     __grsty22,
                                                                                                     __grsty23,
                                                                                                     __grsty24,
                                                                                                     __grsty25,
                                                                                                     __grsty26,
                                                                                                     __grsty27,
                                                                                                     __grsty28,
                                                                                                     __grsty29,
                                                                                                     __grsty30,
                                                                                                     __grsty31,
                                                                                                     __grsty32,
                                                                                                     __grsty33});
            this.gridIO.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.CellEdge | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeProportionally));
            this.gridIO.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridIO.RowCount = 12;
            this.gridIO.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
                                                                                                         new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridIO.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValues;
            this.gridIO.Size = new System.Drawing.Size(666, 315);
            this.gridIO.SizingParent = this;
            this.gridIO.SmartSizeBox = false;
            this.gridIO.TabIndex = 2;
            this.gridIO.ThemesEnabled = true;
            this.gridIO.UseNewLayoutApproach = false;
            this.gridIO.VerticalThumbTrack = true;
            this.gridIO.VMargin = 10;
            this.gridIO.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridIO.VScrollPixel = true;
            this.gridIO.WatermarkString = null;
            this.gridIO.WrapByColumns = false;
            // 
            // wiredInputTypesImageList
            // 
            this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
            this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.wiredInputTypesImageList.Images.SetKeyName(0, "");
            this.wiredInputTypesImageList.Images.SetKeyName(1, "");
            // 
            // ControlPanelIOPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.gridIO);
            this.Name = "ControlPanelIOPanel";
            this.Size = new System.Drawing.Size(961, 440);
            ((System.ComponentModel.ISupportInitialize)(this.gridIO)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        //#########################################################
        // Control Panel specific properties

        private ControlPanelStep CPTest {
            get {
                // A null m_oTest gives null. A test of any other type throws InvalidCastException.
                return (ControlPanelStep)m_oTest;
            }
        }

        public string StartCh { get; set; }
        public string StopCh { get; set; }
        public ECPTimerCondition StartCN { get; set; }
        public ECPTimerCondition StopCN { get; set; }


        /// <summary>
        /// Undefined is the enum's zero value, so it is what an unset ECPTimerCondition field or
        /// property holds.
        /// </summary>
        public enum ECPTimerCondition {
            Undefined,
            CO,
            OC,
            Any
        }

        #endregion



        /// <summary>
        /// Override HelpContext for inherited classes
        /// </summary>
        public override string HelpContext {
            get { 
                return "316"; 
            }
        }
        /// <summary>
        /// Starts true so the first ResyncToModel runs InitializePanel; InitializePanel clears it,
        /// so grid setup, header text and the menu are built once per panel instance.
        /// </summary>
        private bool m_bFirstSync = true;

        /// <summary>
        /// Dock is set after the designer code, so the panel fills its parent, and LayoutThisPanel
        /// then centres the grid against that full client width.
        /// </summary>
        public ControlPanelIOPanel() {
            InitializeComponent();
            Dock = DockStyle.Fill;
        }


        //----------------------------------------------------------------
        #region layout

        protected override void OnLayout(LayoutEventArgs e) {
            // The base layout runs first, and then the grid is resized and recentred on every
            // layout pass.
            base.OnLayout( e );
            LayoutThisPanel();
        }
        #endregion

        
        #region Event Handlers
        //#######################################################
        #region Input and Output Events

        private void inputType_Click(object oSender, EventArgs e) {
            // The row and column come from the grid's current cell rather than from the menu, so
            // the type that is drawn and the row that is changed are those of the cell that opened
            // the menu.
            Syncfusion.Windows.Forms.Grid.GridCurrentCell ccCurrent;
            ccCurrent = gridIO.CurrentCell;
            // The grid row becomes a list index by subtracting the first channel row; grid row 7
            // maps to WiredInputs[2]. The current cell must be a channel row, or the index falls
            // outside the list.
            WiredInput oInput = m_oTest.WiredInputs[ccCurrent.RowIndex - s_ixRow1stChan];
            // The old type is read before the model is written, so the undo action can restore it.
            EWiredInput eBeforeType = oInput.InputType;
            // This relies on each menu item's Tag holding its EWiredInput.
            EWiredInput eInputType = (EWiredInput) ((BarItem)oSender).Tag;
            // The model is written before the redraw, so DisplayWiredInputType and SetupCondition
            // both see the new type.
            oInput.InputType = eInputType;
            DisplayWiredInputType(
                gridIO, ccCurrent.RowIndex, ccCurrent.ColIndex, oInput.InputType);

            // The condition binding depends on the input type, so it has to be rebuilt whenever
            // the type changes.
            SetupCondition(
                ccCurrent.RowIndex
            );

            this.NotifyModelChanged( false );

            // [[Do UndoRedo stuff...]]
            UndoRedoAction oAction;
            // The action keeps the old and new type together with the cell coordinates, so a later
            // undo or redo can redraw that same cell without the current selection.
            oAction = new InputTypeSwapAction(
                eBeforeType, oInput.InputType, ccCurrent.RowIndex, ccCurrent.ColIndex, oInput, this);

            this.DoAction(oAction);
        }

        /// <summary>
        /// Holds the input type before and after the change, plus the cell that shows it, so undo
        /// and redo can redraw the same cell.
        /// </summary>
        public class InputTypeSwapAction : BeforeAfterAction<EWiredInput> {
            /// <summary>
            /// The panel reference lets undo and redo reach its grid and SetupCondition; the input
            /// is held directly, not looked up by row again.
            /// </summary>
            private ControlPanelIOPanel m_oPanel;
            private int m_ixRow, m_ixCol;
            private WiredInput m_oInput;

            internal InputTypeSwapAction(
                EWiredInput eBefore, EWiredInput eAfter, 
                int ixRow, int ixCol, WiredInput oInput, ControlPanelIOPanel oPanel) 
            : base(eBefore, eAfter){
                m_oPanel = oPanel;
                m_ixRow = ixRow;
                m_ixCol = ixCol;
                m_oInput = oInput;
            }
            public override string Description {
                get {
                    return "$input type change";
                }
            }
            /// <summary>
            /// sProperty is ignored. The new type is written and the previous one is returned, so
            /// each call reverses the one before it.
            /// </summary>
            protected override EWiredInput SwapValue( string sProperty, EWiredInput eValue ) {
                // For example, with the input at Range72, a call with Contact writes Contact and
                // returns Range72, which is the value that reverses it.
                EWiredInput eFormerValue = m_oInput.InputType;
                m_oInput.InputType = eValue;
                return( eFormerValue );
            }

            public override void Act( EUndoRedoAction eAction ) {
                // The base class runs first, so m_oInput already holds the restored type when the
                // grid is redrawn from it.
                base.Act( eAction );
                // A Setup pass leaves the grid alone, because inputType_Click has already drawn
                // the new type and condition before it calls DoAction. Undo and redo redraw the
                // stored cell.
                if(eAction!=EUndoRedoAction.Setup) {
                    DisplayWiredInputType(m_oPanel.gridIO, m_ixRow, m_ixCol, m_oInput.InputType);
                    m_oPanel.SetupCondition(m_ixRow);
                }
            }

        }


        #endregion


        /// <summary>
        /// Attached in ResyncToModel to the current step only, so it fires for the test that the
        /// panel is showing.
        /// </summary>
        private void test_ControlPanelStatusChanged(F6ProtocolBase oProtocol,
        ControlPanelStep oTest) {
            bool bEnabled = oTest.IsConnected;
            int ixRow = gridIO.RowCount;
            if(ixRow >= 5) {
                // IsConnected true disables the cells and false enables them. The range covers
                // columns 3 to 11 of every channel row, from row 5 down to RowCount, so with
                // RowCount 12 that is rows 5 to 12.
                gridIO.SetCellDisabled(GridRangeInfo.Cells(5, 3, ixRow, 11), bEnabled);
            }
        }
        #endregion

        #region Panel Resyncing

        /// <summary>
        /// Each resync picks up the dispatcher's test, moves the status handler if the test
        /// changed, initializes once and then rebinds the grid.
        /// </summary>
        protected override void ResyncToModel() {
            // The old step is captured before m_oTest is replaced, so its handler can be detached.
            ControlPanelStep oTestOld = CPTest;
            // The undo history belongs to one test, so it is cleared when the dispatcher holds a
            // different one.
            if(m_oTest != base.F6Dispatcher.Test) {
                base.ResetActionStacks();
            }
            m_oTest = base.F6Dispatcher.Test;

            // Handlers are swapped only when the step changes, so repeated resyncs do not attach
            // duplicates.
            if(oTestOld != CPTest) {
                if(oTestOld != null) {
                    oTestOld.ControlPanelStatusChanged -=
                    new ControlPanelStep.ControlPanelStatusChangedEventHandler(
                    test_ControlPanelStatusChanged);
                }
                if(CPTest != null) {
                    CPTest.ControlPanelStatusChanged +=
                    new ControlPanelStep.ControlPanelStatusChangedEventHandler(
                    test_ControlPanelStatusChanged);
                }
            }

            // The flag is cleared inside InitializePanel, so this runs only on the first resync.
            if(m_bFirstSync) {
                InitializePanel();
            }
            // On the first pass InitializePanel has already run here, so the frozen header rows
            // and m_oInputTypeMenu exist before the rows are bound.
            ResyncSingleGridToModel(gridIO, true);
        }

        /// <summary>
        /// Always writes to gridIO, whatever grid is passed in; nothing happens when there is no
        /// test or it has no wired inputs.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths) {
            // number of wired inputs/outputs to be displayed
            int cInputs = (((object)m_oTest != null &&
            m_oTest.WiredInputs != null) ? m_oTest.WiredInputs.Count : 0);
            if(cInputs > 0) {
                // RowCount is used as the last row, inclusive, because the ranges below run from
                // row 5 through it.
                int ixLastRow = gridIO.RowCount;
                // -- setting styles will clear existing bindings
                gridIO.SetBaseStyle(EGridBaseStyle.NoteNoBorderGray,
                GridRangeInfo.Cells(5, 2, ixLastRow, 2));
                gridIO.SetBaseStyle(EGridBaseStyle.NoteNoBorderGray,
                GridRangeInfo.Cells(5, 9, ixLastRow, 9));
                gridIO.SetBaseStyle(EGridBaseStyle.Editing,
                GridRangeInfo.Cells(5, 5, ixLastRow, 5));
                gridIO.SetBaseStyle(EGridBaseStyle.PopupMenu,
                GridRangeInfo.Cells(5, 6, ixLastRow, 6));
                // initialize images for wired input types
                gridIO.MakeImageCells(GridRangeInfo.Cells(5, 4, ixLastRow, 4),
                wiredInputTypesImageList, -1);
                // Each grid row pairs input nRow with output nRow, so WiredOutputs needs at least
                // as many entries as WiredInputs. Channel rows run from 5 to RowCount, so the 12
                // rows hold 8 channels at most.
                for(int nRow = 0; nRow < cInputs; ++nRow) {
                    int ixRow = nRow + 5;
                    WiredInput oInput = ((TestBase)CPTest).WiredInputs[nRow];
                    WiredOutput oOutput = ((TestBase)CPTest).DefaultWiredOutputs[nRow];
                    // This writes to the model during display, and no undo action is recorded.
                    if(oInput.AnalogRecordingRange == EAnalogRange.Unknown)
                        oInput.AnalogRecordingRange = EAnalogRange.EightyVolts;
                    // The panel, which implements ICellChangeListener, is handed to each binding
                    // along with the row's list index nRow.
                    gridIO.SetTextBinding(ixRow, 2, this, nRow, oInput, "ChannelID");
                    gridIO.SetTextBinding(ixRow, 3, this, nRow, oInput, "Label");
                    // The tip text is taken from the label at resync time, so the full label stays
                    // readable when the cell trims it with an ellipsis.
                    gridIO.SetCellTipText(ixRow, 3, oInput.Label);
                    gridIO.SetTextTrimming(ixRow, 3, System.Drawing.StringTrimming.EllipsisCharacter, false);
                    // The borders between columns 4, 5 and 6 are removed so the three cells read
                    // as one type cell.
                    gridIO[ixRow, 4].Borders.Right = gridIO[ixRow, 5].Borders.Right = StyledGrid.s_oBorderNone;
                    gridIO[ixRow, 4].Borders.Bottom =
                    gridIO[ixRow, 5].Borders.Bottom = gridIO[ixRow, 6].Borders.Bottom =
                    StyledGrid.s_oBorderSolid;
                    // The type is drawn and the popup menu bound in column 6, the same cell the
                    // menu handler later redraws.
                    DisplayWiredInputType(gridIO, ixRow, 6, oInput.InputType);
                    gridIO.SetPopupMenuBinding(ixRow, 6, this, nRow, null, null, m_oInputTypeMenu);
                    // SetupCondition recomputes the list index as ixRow minus s_ixRow1stChan,
                    // which equals nRow here because both offsets are 5.
                    SetupCondition(ixRow);
                    gridIO.SetTextBinding(ixRow, 9, this, nRow, oOutput, "ChannelID");
                    gridIO.SetTextBinding(ixRow, 10, this, nRow, oOutput, "Label");
                    gridIO.SetCellTipText(ixRow, 10, oOutput.Label);
                    gridIO.SetTextTrimming(ixRow, 10, System.Drawing.StringTrimming.EllipsisCharacter, false);
                    gridIO.SetCheckBoxBinding(ixRow, 11, this, nRow, oOutput, "IsInvert");
                }
            }
        }

        /// <summary>
        /// Rebinds the condition cell in column 7 for one row; for example, row 6 maps to
        /// WiredInputs[1]. It is called from the resync loop, from inputType_Click and from undo
        /// and redo, so the enum binding always follows the current type.
        /// </summary>
        private void SetupCondition(int ixRow){
            int ix = ixRow - s_ixRow1stChan;
            WiredInput oInput = CPTest.WiredInputs[ix];
            // Both voltage-level types use "CPPot"; only Contact uses "CPContact".
            string sDesc = (oInput.InputType == EWiredInput.Contact) ? "CPContact" : "CPPot";
                gridIO.SetEnumBinding(ixRow, 7, this, ix, oInput, "NormalDigitalState", 
                F6Shared.Localizer, typeof(Obsaro.F6.Model.Comtrade.ENormalState), sDesc);

        }

        #endregion

        #region ICellChangeListener Members

        /// <summary>
        /// Receives edits made through the row bindings and records an undoable grid action that
        /// keeps the old value and the current step. Unlike inputType_Click, it runs the action
        /// before notifying the model change.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn,
        object oDataSource, string sDataMember, object oTag,
        object oNewValue, object oOldValue) {
            // Only oOldValue is handed to the action; oNewValue is not passed.
            UndoRedoAction oAction = 
                new F6LeafPanelBase.FrontPanelChangeGridAction(oSrcGrid, ixRow, 
                    ixColumn, oDataSource, sDataMember, oOldValue, CPTest);
            this.DoAction(oAction);
            this.NotifyModelChanged(false);
        }
        #endregion

        #region Misc. Initialization


        /// <summary>
        /// The flag is cleared first; the grid is laid out before the literals are written, and the
        /// menu is built last.
        /// </summary>
        private void InitializePanel() {
            m_bFirstSync = false;
            // -- INITIALIZE GRIDS --
            InitializeGrids();
            // -- INITIALIZE GRID LITERALS:
            InitializeGridLiterals();
            // -- INITIALIZE MENUS
            BuildInputTypePopupMenu();
        }

        /// <summary>
        /// The changes are batched between BeginUpdate and EndUpdate. LayoutThisPanel later sets
        /// only Left and Size, so the Top of 50 set here stays.
        /// </summary>
        protected void InitializeGrids() {
            gridIO.BeginUpdate();
            gridIO.Top = 50;
            // -- HIDE COLUMN 0 and ROW 0 --
            gridIO.HideRows[0] = gridIO.HideCols[0] = true;
            // This setting and the widths below override the values from InitializeComponent, for
            // example columns 1 and 12 go from 22 to 21 pixels.
            gridIO.UseNewLayoutApproach = true;
            // Keeps header rows 1 to 4 fixed; channel rows start at row 5, which is
            // s_ixRow1stChan.
            gridIO.Rows.FrozenCount = 4;
            gridIO.ColWidths[1] = gridIO.ColWidths[12] = 21;
            gridIO.ColWidths[6] = 26;
            gridIO.EndUpdate(true);
        }

        /// <summary>
        /// Replaces the header text set in the designer with localized strings, cell for cell in
        /// the same header positions.
        /// </summary>
        protected void InitializeGridLiterals() {
            gridIO[1, 2].Text = SR.CPIO_Title;
            gridIO[2, 2].Text = SR.CPIO_Inputs;
            gridIO[2, 9].Text = SR.CPIO_Outputs;
            gridIO[3, 2].Text = SR.CPIO_ID;
            gridIO[3, 3].Text = SR.CPIO_Label;
            gridIO[3, 4].Text = SR.CPIO_Type;
            gridIO[3, 7].Text = SR.CPIO_Condition;
            gridIO[3, 9].Text = SR.CPIO_ID;
            gridIO[3, 10].Text = SR.CPIO_Label;
            gridIO[3, 11].Text = SR.CPIO_Invert;
        }

        #endregion

        /// <summary>
        /// Toggles the invert checkbox in column 11 of each output row. For example, with bEnable
        /// false, IsShowing true and 3 outputs, rows 5, 6 and 7 become disabled. With bEnable false
        /// and the panel not showing, nothing changes.
        /// </summary>
        private void SetInvertOutEnabled(bool bEnable) {
            int cOutputs = (((object)m_oTest != null &&
                m_oTest.DefaultWiredOutputs != null) ? m_oTest.DefaultWiredOutputs.Count : 0);
            // Enable/Disable - but always visible when panel is included in CONFIGURE
            if(bEnable || base.IsShowing) {
                for(int ixRow = 0; ixRow < cOutputs; ++ixRow) {
                    // -- note: checkbox binder is disabled, so we have to handle clicks ourselves
                    gridIO.SetCellDisabled(s_ixRow1stChan + ixRow, 11, !bEnable);
                }
            }
        }


        #region Popup menu initialization
        /// <summary>
        /// Assigns a popup menu to input type grid cells.
        /// </summary>
        private void BuildInputTypePopupMenu() {
            // -- DIG INPUT TYPE MENU --

            EventHandler oInputTypeHandler = new EventHandler(inputType_Click);
            // The root item holds the three type entries; a single PopupMenu is built from it and
            // shared by every row's type cell binding.
            ParentBarItem oInputTypeRoot = new ParentBarItem();
            // Image 0 is for Contact, and both voltage-level types share image 1 of the two-image
            // list.
            oInputTypeRoot.Items.Add(NewBarItem(EWiredInput.Contact, oInputTypeHandler, 0));
            oInputTypeRoot.Items.Add(NewBarItem(EWiredInput.Range72, oInputTypeHandler, 1));
            oInputTypeRoot.Items.Add(NewBarItem(EWiredInput.Range300, oInputTypeHandler, 1));
            m_oInputTypeMenu = new PopupMenu();
            m_oInputTypeMenu.ParentBarItem = oInputTypeRoot;
        }

        private BarItem NewBarItem(EWiredInput eType, EventHandler oHandler, int ixImage) {
            // The item text is the localized name of the enum value, and eType goes along with it
            // so the click handler can tell which type was chosen.
            BarItem oItem = MenuHelper.CreateItem(F6Shared.Localizer.EnumString(
                typeof(EWiredInput), eType), oHandler, eType);
            oItem.ImageList = this.wiredInputTypesImageList;
            oItem.ImageIndex = ixImage;
            return oItem;
        }

        private void BuildChannelsMenu() {
        }

        #endregion

        /// <summary>
        /// Runs on every layout. For example, with a client width of 961 and a grid 666 wide, Left
        /// is (961 - 666) / 2 = 147 in integer division.
        /// </summary>
        private void LayoutThisPanel() {
            // The grid is sized to its exact content because both of its scrollbars are disabled.
            gridIO.Size = new Size(gridIO.ExactWidth, gridIO.ExactHeight);
            // Centres the grid, but keeps at least 1 pixel of left margin when the panel is
            // narrower than the grid.
            gridIO.Left = Math.Max(1, (ClientRectangle.Width - gridIO.Width) / 2);
        }

        /// <summary>
        /// Returning true lets this panel take part in undo and redo through the DoAction calls
        /// above.
        /// </summary>
        protected override bool SupportsUndoRedo {
            get {
                return true;
            }
        }
    }
}
