/*
 * Shows the sources and loads of the current test's power system model in a grid, one row per
 * element, and binds each editable cell to a member of that element. The constructor builds the
 * designer grid, then hides the grid's own headers, freezes the header rows and writes the header
 * text. On each ResyncToModel the control takes the test from the dispatcher and rebuilds the rows
 * from a list of sources followed by loads. During that rebuild it also enables or disables the
 * matching nodes on ParentDiagramControl. It then resizes itself around the grid. Edits reported
 * back through CellChanged mark the model as changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Obsaro.F6.Model;
using Obsaro.ETAModel;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Obsaro.UI.LeafPanels;
using Obsaro.UI;
using System.Diagnostics;
using Obsaro.F6.UI;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.UI.controls;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Grid control listing the sources and loads of a power system model.
    /// </summary>
    public class SourcesControl : LeafControlBase, ICellChangeListener
    {
        #region Constants
        /// <summary>
        /// Rows 1 to 3 are the banner and the two header rows that are frozen in InitializeGrid, so
        /// the first data row is row 4.
        /// </summary>
        private const int s_ixRow1stSource = 4;

        /// <summary>
        /// Column 1 holds the left banner text and column 13 holds the right banner text.
        /// </summary>
        private const int CBNR = 1;
        private const int CBNR2 = 13;
        /// <summary>
        /// Data column indices. They match the designer's 17 columns, with column 0 hidden as the
        /// grid's own header.
        /// </summary>
        private const int CNUM = 1;
        private const int CTYP = 2;
        private const int CLBL = 3;
        private const int CBUS = 4;
        private const int CENB = 5;
        private const int CVLT = 6;
        private const int CPOW = 7;
        private const int CPOWREAC = 8;
        /// <summary>
        /// Several column constants share an index. The row-2 group header and the row-3 parameter
        /// header both use one column: 9 is Reactive Power over Minimum, 11 is Positive Sequence
        /// over Resistance, and 13 is Zero Sequence over Resistance.
        /// </summary>
        private const int CREA = 9;
        private const int CMIN = 9;
        private const int CMAX = 10;
        private const int CPOS = 11;
        private const int CPSR = 11;
        private const int CPSX = 12;
        private const int CZERO = 13;
        private const int CZSR = 13;
        private const int CZSX = 14;
        private const int CREALVOLT = 15;
        private const int CREACVOLT = 16;
        private const int CLOADTYPE = 17;

        /// <summary>
        /// Row 1 is the banner, row 2 holds the group headers and row 3 holds the parameter
        /// headers.
        /// </summary>
        private const int RBNR = 1;
        private const int RHDR2 = 2;
        private const int RHDR3 = 3;


        #endregion Constants

        #region Protected & Private Fields
        // The Test we are viewing/editing
        protected TestBase m_oTest;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only child control. Every header, row and binding built by this class lives in it.
        /// </summary>
        private BoundGrid grid1;

        #endregion Protected & Private Fields

        #region Private/Protected Properties

        /// <summary>
        /// m_oTest is assigned only in ResyncToModel, so this property has a value only after the
        /// first resync.
        /// </summary>
        protected PowerModelPlaybackTest TransientPowerModelTest
        {
            get
            {
                // This cast throws InvalidCastException if the current test is another TestBase
                // type.
                return (PowerModelPlaybackTest)m_oTest;
            }
        }

        protected PowerSystemModelBase TransmissionLineModel
        {
            get
            {
                // When PowerModelInput is null the cast gives null, and ResyncGridToModel then
                // leaves only the header rows.
                return (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;
            }
        }

        /// <summary>
        /// Pixel size of the grid content. DoLayout adds a margin to it.
        /// </summary>
        public Size GridExactSize
        {
            get
            {
                return new Size(this.grid1.ExactWidth, this.grid1.ExactHeight);
            }
        }

        #endregion Private/Protected Properties

        #region Public Properties
        /// <summary>
        /// Set by the owning diagram control. ResyncGridToModel reads bus labels and diagram nodes
        /// from it whenever the model has any source or load, so it must be assigned before such a
        /// resync.
        /// </summary>
        public PsmDiagramControl ParentDiagramControl
        {
            get;
            set;
        }
        #endregion Public Properties

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.WriteRow;
            this.grid1.ColCount = 17;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 24),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 56),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 63),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 61),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 59),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 57),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 51),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 63),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 63),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 69),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 66),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 67),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 67),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 54),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(16, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(17, 76)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 2, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 9, 2, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 13, 2, 14),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 3, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 15, 3, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 16, 3, 16),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 17, 3, 17),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 13, 1, 17)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(3, 3);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle1.StyleInfo.Font.Bold = false;
            gridRangeStyle1.StyleInfo.Font.Facename = "Tahoma";
            gridRangeStyle1.StyleInfo.Font.Italic = false;
            gridRangeStyle1.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle1.StyleInfo.Font.Strikeout = false;
            gridRangeStyle1.StyleInfo.Font.Underline = false;
            gridRangeStyle1.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(1);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Font.Bold = true;
            gridRangeStyle3.StyleInfo.Text = "$Sources";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 13);
            gridRangeStyle4.StyleInfo.Font.Bold = true;
            gridRangeStyle4.StyleInfo.Font.Size = 7F;
            gridRangeStyle4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle4.StyleInfo.Text = "($All units in pu)      ";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 14);
            gridRangeStyle5.StyleInfo.Font.Size = 7F;
            gridRangeStyle5.StyleInfo.Text = "";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "#";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$S/L";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Label";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Location (Bus)";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Enabled";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Voltage";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Real Power";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 9);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "$Reactive Power";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle15.StyleInfo.Text = "$Positive Sequence ";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 12);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 13);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle17.StyleInfo.Text = "$Zero Sequence";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 14);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 15);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle19.StyleInfo.Text = "$Real Voltage Factor";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 16);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle20.StyleInfo.Text = "$Reactive Voltage Factor";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 17);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle21.StyleInfo.Text = "$Connection Type";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle23.StyleInfo.Text = "$Voltage (pu)";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle25.StyleInfo.Font.Bold = false;
            gridRangeStyle25.StyleInfo.Font.Size = 8F;
            gridRangeStyle25.StyleInfo.Text = "$Minimum";
            gridRangeStyle25.StyleInfo.TextColor = System.Drawing.SystemColors.WindowFrame;
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
            gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle26.StyleInfo.Font.Bold = false;
            gridRangeStyle26.StyleInfo.Font.Size = 8F;
            gridRangeStyle26.StyleInfo.Text = "$Maximum";
            gridRangeStyle26.StyleInfo.TextColor = System.Drawing.SystemColors.WindowFrame;
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle27.StyleInfo.Font.Bold = false;
            gridRangeStyle27.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle27.StyleInfo.Text = "$Resistance";
            gridRangeStyle27.StyleInfo.TextColor = System.Drawing.SystemColors.WindowFrame;
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 12);
            gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle28.StyleInfo.Font.Bold = false;
            gridRangeStyle28.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle28.StyleInfo.Text = "$Reactance";
            gridRangeStyle28.StyleInfo.TextColor = System.Drawing.SystemColors.WindowFrame;
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 13);
            gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle29.StyleInfo.Font.Bold = false;
            gridRangeStyle29.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle29.StyleInfo.Text = "$Resistance";
            gridRangeStyle29.StyleInfo.TextColor = System.Drawing.SystemColors.WindowFrame;
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 14);
            gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle30.StyleInfo.Font.Bold = false;
            gridRangeStyle30.StyleInfo.Font.Size = 8.25F;
            gridRangeStyle30.StyleInfo.Text = "$Reactance";
            gridRangeStyle30.StyleInfo.TextColor = System.Drawing.SystemColors.WindowFrame;
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 15, 3, 17);
            gridRangeStyle31.StyleInfo.BaseStyle = "ColumnHeader2";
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
            gridRangeStyle31});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Compat | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeByRange)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.NotFocusAnchorCell)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 5;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(1049, 142);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 0;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // SourcesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid1);
            this.Name = "SourcesControl";
            this.Size = new System.Drawing.Size(1160, 152);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        #region Constructor
        public SourcesControl() : base()
        {
            InitializeComponent();

            // Both calls below work on grid1, so they must run after InitializeComponent has
            // created it.
            InitializeGrid();

            InitializeLiterals();
        }

        #endregion Constructor

        #region Customized or Overriden Base Class methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The grid background is given the control's own back color.
            this.grid1.Properties.BackgroundColor = BackColor;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            DoLayout();
        }

        /// <summary>
        /// Runs on every layout pass and after each resync. For example, a grid of 1000 by 120
        /// pixels makes the control 1020 by 140.
        /// </summary>
        private void DoLayout()
        {
            // Resize self to contain entire grid
            this.Size = new Size(GridExactSize.Width + 20, GridExactSize.Height + 20);
        }

        /// <summary>
        /// Called when we have a new Test; resync to information from model
        /// </summary>
        protected override void ResyncToModel()
        {
            // The cast throws if Dispatcher is not an F6Dispatcher.
            m_oTest = ((F6Dispatcher)Dispatcher).Test;

            ResyncSingleGridToModel(grid1, /* bPreserveColumnWidths = */ true);
            // The resync changes the row count and so the grid height, so the control is resized
            // again afterwards.
            DoLayout();
        }

        /// <summary>
        /// Rebuilds every data row from the current model. Each element gets the # number, the S/L
        /// text, bound cells for its own members and plain cells in the other type's columns. Its
        /// diagram node is switched on or off to match its Enabled value.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Cut the grid back to its three header rows first, so the early returns below leave a
            // grid with headers only and no rows from the previous model.
            grid1.RowCount = 3;

            PowerSystemModelBase pswModelBase = TransmissionLineModel;

            if (pswModelBase == null)
                return;

            int countSources = pswModelBase.Sources.Count;
            int countLoads = pswModelBase.Loads.Count;

            // On this early return, and on the null one above, the hidden-column state from the
            // previous model is left unchanged.
            if (countSources == 0 && countLoads == 0)
                return;

            // Sources go in before loads, so all source rows come first, and the # numbering runs
            // on from the last source into the loads.
            List<PowerModelLoadSourceBase> modelList = new List<PowerModelLoadSourceBase>();
            modelList.AddRange(pswModelBase.Sources);
            modelList.AddRange(pswModelBase.Loads);

            // Rows are 1-based and data starts at row 4, so the last data row index equals the new
            // RowCount. For example, 2 sources and 1 load give RowCount 6 and data rows 4 to 6.
            int nrows = grid1.RowCount + modelList.Count;
            grid1.RowCount = nrows;

            // Columns 2 (S/L), 8, 15, 16 and 17 only have content in load rows. They are set both
            // ways on every resync because the grid keeps its hidden state from the previous
            // model.
            if (countLoads == 0)
            {
                this.grid1.Model.HideCols[2] = true;
                this.grid1.Model.HideCols[8] = true;
                this.grid1.Model.HideCols[15] = true;
                this.grid1.Model.HideCols[16] = true;
                this.grid1.Model.HideCols[17] = true;
            }
            else
            {
                this.grid1.Model.HideCols[2] = false;
                this.grid1.Model.HideCols[8] = false;
                this.grid1.Model.HideCols[15] = false;
                this.grid1.Model.HideCols[16] = false;
                this.grid1.Model.HideCols[17] = false;
            }
            // Each range covers only the data rows, from s_ixRow1stSource up to nrows inclusive.
            grid1.SetBaseStyle(EGridBaseStyle.NonEmptyCell, GridRangeInfo.Cells(s_ixRow1stSource, CNUM, nrows, CNUM));       // # not editable for now
            grid1.SetBaseStyle(EGridBaseStyle.NonEmptyCell, GridRangeInfo.Cells(s_ixRow1stSource, CTYP, nrows, CTYP));       // S/L combobox is non-editable
            grid1.SetBaseStyle(EGridBaseStyle.NonEmptyCell, GridRangeInfo.Cells(s_ixRow1stSource, CBUS, nrows, CBUS));
            grid1.SetBaseStyle(EGridBaseStyle.Checkbox, GridRangeInfo.Cells(s_ixRow1stSource, CENB, nrows, CENB));
            // Source rows replace this combo style with a plain cell further down, so only load
            // rows keep the connection-type list.
            grid1.SetBaseStyle(EGridBaseStyle.ComboEditableList, GridRangeInfo.Cells(s_ixRow1stSource, CLOADTYPE, nrows, CLOADTYPE));

            // iCount is the 1-based number shown in the # column and irow is the grid row. The two
            // advance together, so iCount is always irow minus 3.
            int iCount = 1;
            int irow = s_ixRow1stSource;

            //find the source/load elements in the diagram so they can be enabled/disabled
            IEnumerable<Node> sources = ParentDiagramControl.CurrentSourceElements;
            // Both node lists are read once. Every element then scans the whole list of its type.
            IEnumerable<Node> loads = ParentDiagramControl.CurrentLoadElements;

            foreach (PowerModelLoadSourceBase model in modelList)
            {
                grid1.SetCellValue(irow, CNUM, iCount);

                // If the element is neither a source nor a load, etype stays invalid. The assert
                // fires in debug builds and the S/L cell shows the localized text for the invalid
                // value.
                ELoadSource etype = ELoadSource.LoadSourceInvalid;

                if (model is PowerModelSource)
                {
                    etype = ELoadSource.Source;

                    PowerModelSource source = (PowerModelSource)model;

                    // Each binding receives this control, which implements ICellChangeListener.
                    grid1.SetTextBinding(irow, CLBL, this, /* tag = */ null, source, /* member = */ "Label");
                    // BusId is cast to EFaultLocation, and the diagram control supplies the text
                    // shown for it.
                    grid1.SetCellValue(irow, CBUS, ParentDiagramControl.GetFaultLocationLabel((EFaultLocation)source.BusId));
                    // Source number 1 has its Enabled cell changed from the column's checkbox
                    // style to a non-empty cell before the binding is set.
                    if (source.SourceNo == 1)
                    {
                        grid1.SetBaseStyle(irow, CENB, EGridBaseStyle.NonEmptyCell);
                    }
                    grid1.SetCheckBoxBinding(irow, CENB, this, /* tag = */ null, source, /* member = */ "Enabled");
                    // Decimal values are shown with three places, so a voltage of 1.05 appears as
                    // 1.050.
                    grid1.SetDecimalBinding(irow, CVLT, this, /* tag = */ null, source, /* member = */ "SpVoltage", "0.000");
                    grid1.SetDecimalBinding(irow, CPOW, this, /* tag = */ null, source, /* member = */ "Pscheduleg", "0.000");
                    grid1.SetDecimalBinding(irow, CMIN, this, /* tag = */ null, source, /* member = */ "Qmin", "0.000");
                    grid1.SetDecimalBinding(irow, CMAX, this, /* tag = */ null, source, /* member = */ "Qmax", "0.000");
                    // The resistances R1 and R0 use four places, so 0.0123 appears as 0.0123
                    // instead of 0.012.
                    grid1.SetDecimalBinding(irow, CPSR, this, /* tag = */ null, source, /* member = */ "R1", "0.0000");
                    grid1.SetDecimalBinding(irow, CPSX, this, /* tag = */ null, source, /* member = */ "X1", "0.000");
                    grid1.SetDecimalBinding(irow, CZSR, this, /* tag = */ null, source, /* member = */ "R0", "0.0000");
                    grid1.SetDecimalBinding(irow, CZSX, this, /* tag = */ null, source, /* member = */ "X0", "0.000");
                    // These columns hold load-only values, so a source row gets plain cells there
                    // with nothing bound.
                    grid1.SetBaseStyle(irow, CPOWREAC, EGridBaseStyle.NonEmptyCell);
                    grid1.SetBaseStyle(irow, CREALVOLT, EGridBaseStyle.NonEmptyCell);
                    grid1.SetBaseStyle(irow, CREACVOLT, EGridBaseStyle.NonEmptyCell);
                    grid1.SetBaseStyle(irow, CLOADTYPE, EGridBaseStyle.NonEmptyCell);

                    //find the source elements and enable/disable them
                    foreach (Node sourceElement in sources)
                    {
                        // Diagram nodes are matched by name, e.g. SourceNo 2 matches "source2".
                        // Every node with that name is toggled, and nodes with no matching source
                        // are left as they are.
                        String sourceName = "source" + source.SourceNo.ToString();
                        // String.Equals compares case-sensitively, so a node named "Source2" does
                        // not match "source2".
                        if (sourceElement.Name.Equals(sourceName))
                        {
                            // The diagram shows the enabled state the model has at this resync.
                            if (source.Enabled.CurrentValue)
                            {
                                ParentDiagramControl.EnableSource(sourceElement);
                            }
                            else
                            {
                                ParentDiagramControl.DisableSource(sourceElement);
                            }
                        }
                    }
                }
                else if (model is PowerModelLoad)
                {
                    etype = ELoadSource.Load;

                    PowerModelLoad load = (PowerModelLoad)model;
                    grid1.SetTextBinding(irow, CLBL, this, /* tag = */ null, load, /* member = */ "Label");
                    grid1.SetCellValue(irow, CBUS, ParentDiagramControl.GetFaultLocationLabel((EFaultLocation)load.BusId));
                    grid1.SetCheckBoxBinding(irow, CENB, this, /* tag = */ null, load, /* member = */ "Enabled");
                    // A load's RealPower shares column 7 with a source's Pscheduleg.
                    grid1.SetDecimalBinding(irow, CPOW, this, /* tag = */ null, load, /* member = */ "RealPower", "0.000");
                    grid1.SetDecimalBinding(irow, CPOWREAC, this, /* tag = */ null, load, /* member = */ "ReactivePower", "0.000");
                    // The load members P and Q are bound to the Real and Reactive Voltage Factor
                    // columns.
                    grid1.SetDecimalBinding(irow, CREALVOLT, this, /* tag = */ null, load, /* member = */ "P", "0.000");
                    grid1.SetDecimalBinding(irow, CREACVOLT, this, /* tag = */ null, load, /* member = */ "Q", "0.000");
                    // The enum values are localized through ETA.Localizer and shown in the combo
                    // list style set on this column before the loop.
                    grid1.SetEnumBinding(irow, CLOADTYPE, this, /* tag = */ null, load, /* member = */ "Type", ETA.Localizer, typeof(ELoadType));
                    // These columns hold source-only values (voltage, Q min/max, sequence
                    // impedances), so a load row gets plain cells there.
                    grid1.SetBaseStyle(irow, CVLT, EGridBaseStyle.NonEmptyCell);
                    // CREA and CMIN are both 9, and CZERO and CZSR are both 13. These lines
                    // therefore cover the Minimum and zero-sequence Resistance cells.
                    grid1.SetBaseStyle(irow, CREA, EGridBaseStyle.NonEmptyCell);
                    grid1.SetBaseStyle(irow, CMAX, EGridBaseStyle.NonEmptyCell);
                    grid1.SetBaseStyle(irow, CPSR, EGridBaseStyle.NonEmptyCell);
                    grid1.SetBaseStyle(irow, CPSX, EGridBaseStyle.NonEmptyCell);
                    grid1.SetBaseStyle(irow, CZERO, EGridBaseStyle.NonEmptyCell);
                    grid1.SetBaseStyle(irow, CZSX, EGridBaseStyle.NonEmptyCell);

                    //find the load elements and enable/disable them
                    foreach (Node loadElement in loads)
                    {
                        // Same name matching as for sources, e.g. LoadNo 3 matches "load3".
                        String loadName = "load" + load.LoadNo.ToString();
                        if (loadElement.Name.Equals(loadName))
                        {
                            if (load.Enabled.CurrentValue)
                            {
                                ParentDiagramControl.EnableLoad(loadElement);
                            }
                            else
                            {
                                ParentDiagramControl.DisableLoad(loadElement);
                            }
                        }
                    }
                }
                else
                    Debug.Assert(false, "Unexpected type of load/source in model list");

                // This cell is written through oGrid. ResyncToModel passes grid1, so it lands in
                // the same grid as the other cells.
                oGrid.SetCellValue(irow, CTYP, ETA.Localizer.EnumString(typeof(ELoadSource), etype));

                ++iCount;
                ++irow;
            }
        }

        /// <summary>
        /// Every edit reported by a bound cell marks the model as changed. The cell, member and
        /// values passed in are not looked at.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, Object oDataSource, String sDataMember, Object oTag, Object oNewValue, Object oOldValue)
        {
            NotifyModelChanged(true);
            return;
        }


        #endregion Model Change Handling Methods

        /// <summary>
        /// Sets up header visibility, frozen rows and the initially hidden columns.
        /// </summary>
        private void InitializeGrid()
        {
            // The header changes between BeginUpdate and EndUpdate are applied as one update of
            // the grid.
            grid1.BeginUpdate();
            //
            // Hide the grid's own row and column headers
            //
            grid1.ForceGridToExactSize = true;
            // Row 0 and column 0 are the grid's own headers. The headers shown come from rows 1 to
            // 3 and column 1.
            grid1.HideCols[0] = grid1.HideRows[0] = true;
            //
            // Freeze our top headers
            //
            grid1.Rows.FrozenCount = 3;

            grid1.EndUpdate();

            // Place grid at (1,1) so there's some room above/left
            grid1.Location = new Point(1, 1);
            //
            // Load-only columns stay hidden until there are loads
            //
            this.grid1.Model.HideCols[2] = true;
            // No model is loaded yet at this point. ResyncGridToModel shows or hides these columns
            // again on each resync.
            this.grid1.Model.HideCols[8] = true;
            this.grid1.Model.HideCols[15] = true;
            this.grid1.Model.HideCols[16] = true;
            this.grid1.Model.HideCols[17] = true;
        }

        private void InitializeLiterals()
        {
            // The banner is two covered ranges in row 1, columns 1 to 12 and 13 to 17, so its text
            // goes in column 1 and column 13.
            grid1[1, CBNR].Text = "Sources/Loads";
            grid1[1, CBNR2].Text = "All units in pu";

            // Group Headers
            grid1[RHDR2, CNUM].Text = "#";
            grid1[RHDR2, CTYP].Text = "S/L";
            grid1[RHDR2, CLBL].Text = "Label";
            grid1[RHDR2, CBUS].Text = "Location (Bus)";
            grid1[RHDR2, CENB].Text = "Enabled";

            grid1[RHDR2, CVLT].Text = "Voltage (pu)";
            grid1[RHDR2, CPOW].Text = "Real Power (pu)";
            grid1[RHDR2, CPOWREAC].Text = "Reactive Power (pu)";
            // Column 8 is its own header spanning rows 2 and 3 for the load's reactive power.
            // Columns 9 and 10 share one group header over the source's Minimum and Maximum.
            grid1[RHDR2, CREA].Text = "Reactive Power (pu)";
            grid1[RHDR2, CPOS].Text = "Positive Sequence (pu)";
            grid1[RHDR2, CZERO].Text = "Zero Sequence (pu)";

            grid1[RHDR2, CREALVOLT].Text = "Real Voltage Factor";
            grid1[RHDR2, CREACVOLT].Text = "Reactive Voltage Factor";
            grid1[RHDR2, CLOADTYPE].Text = "Load Connection Type";


            // Parameter Headers
            grid1[RHDR3, CREA].Text = "Minimum";
            grid1[RHDR3, CMAX].Text = "Maximum";
            grid1[RHDR3, CPSR].Text = "Resistance";
            grid1[RHDR3, CPSX].Text = "Reactance";
            grid1[RHDR3, CZSR].Text = "Resistance";
            grid1[RHDR3, CZSX].Text = "Reactance";
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            // grid1 is not disposed here. It sits in Controls, and the base Control disposal
            // disposes its child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion Dispose
    }
}
