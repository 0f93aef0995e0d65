/*
 * Shows a power model's circuit breakers in a bound grid, one row per breaker below three frozen
 * header rows, and keeps the control sized to the grid. The constructor builds the grid, then
 * shapes it, then writes the header text, and that order is required because the later steps use
 * grid1. ResyncToModel fetches the test from the dispatcher, rebuilds the rows from the model's
 * breaker list and resizes the control. Edits in bound cells come back through CellChanged, which
 * marks the model as changed.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Obsaro.UI.Shared;
using Obsaro.ETAModel;
using Obsaro.F6.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.F6.UI.controls;

namespace Obsaro.PSLib.UI
{
    public class CircuitBreakerControl : LeafControlBase, ICellChangeListener
    {
        #region Constants

        /// <summary>
        /// First data row: rows 1 to 3 hold the banner and the two merged header rows.
        /// </summary>
        private const int s_ixRow1stData = 4;
        /// <summary>
        /// Grid column indices for each breaker field.
        /// </summary>
        private const int NUM = 1;
        private const int LBL = 2;
        private const int LOC = 3;
        private const int STATUS = 4;
        private const int POPEN = 5;
        private const int CTIME = 6;
        private const int OTIME = 7;
        /// <summary>
        /// Grid row indices of the banner and the two header rows.
        /// </summary>
        private const int RBNR = 1;
        private const int RHD2 = 2;
        private const int RHD3 = 3;

        #endregion Constants

        #region Fields =======================================================

        protected TestBase m_oTest;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.ComponentModel.IContainer components;

        #endregion Fields

        #region Properties ===================================================

        /// <summary>
        /// Throws on the cast if the test is not a PowerModelPlaybackTest.
        /// </summary>
        protected PowerModelPlaybackTest TransientPowerModelTest
        {
            get
            {
                return (PowerModelPlaybackTest)m_oTest;
            }
        }

        /// <summary>
        /// The cast passes a null input through, which makes ResyncGridToModel leave only the
        /// header rows.
        /// </summary>
        protected PowerSystemModelBase TransmissionLineModel
        {
            get
            {
                return (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;
            }
        }

        /// <summary>
        /// The grid's full content size, which DoLayout uses to size the control.
        /// </summary>
        public Size GridExactSize
        {
            get
            {
                return new Size(
                    this.grid1.ExactWidth,
                    this.grid1.ExactHeight
                );
            }
        }

        /// <summary>
        /// Must be set before a resync, because the Location column is looked up through it.
        /// </summary>
        public Obsaro.F6.UI.controls.PsmDiagramControl ParentDiagramControl
        {
            get;
            set;
        }

        #endregion Properties

        #region Constructors

        public CircuitBreakerControl()
        {
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
        }

        #endregion Constructors

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs at load time so the grid background follows the control's BackColor as the
            // parent set it.
            this.grid1.Properties.BackgroundColor = this.BackColor;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            DoLayout();
        }

        protected override void ResyncToModel()
        {
            // The test has to be fetched first, because the model properties read from m_oTest.
            m_oTest = ((F6Dispatcher)Dispatcher).Test;
            ResyncSingleGridToModel(grid1, true);

            DoLayout();
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Drops old data rows so that only the three header rows remain before the rows are
            // rebuilt.
            grid1.RowCount = 3;

            PowerSystemModelBase oModel = this.TransmissionLineModel;

            if (oModel == null)
            {
                return;
            }

            int cBreakers = oModel.CBs.Count;

            if (cBreakers == 0)
            {
                return;
            }

            // For example, 2 breakers give a RowCount of 3 + 2 = 5, so the data is in rows 4 and
            // 5.
            int ixLastRow = this.grid1.RowCount + cBreakers;
            this.grid1.RowCount = ixLastRow;

            // The number and location columns are shown read-only because they are not bound to
            // the model.
            this.grid1.SetBaseStyle(EGridBaseStyle.NumberRO, GridRangeInfo.Cells(s_ixRow1stData, 1, ixLastRow, 1));
            this.grid1.SetBaseStyle(EGridBaseStyle.NumberRO, GridRangeInfo.Cells(s_ixRow1stData, 3, ixLastRow, 3));

            // The breaker number starts at 1 and moves together with ixRow.
            int ixCB = 1;
            int ixRow = s_ixRow1stData;

            double dNomFreq = m_oTest.RelayNominalFrequency;

            foreach (PowerModelCircuitBreaker oCB in oModel.CBs)
            {
                this.grid1.SetCellValue(ixRow, 1, ixCB);
                // Maps the breaker's measurement point to a node through the diagram control and
                // shows its localized name. The dictionary indexer throws if the location has no
                // entry.
                this.grid1.SetCellValue(ixRow, 3, ETA.Localizer.EnumString(typeof(ENode), ParentDiagramControl.GetEMeasurementPointToENodeDictionary()[oCB.Location]));

                // Each binding registers this control as the listener, so edits end up in
                // CellChanged.
                this.grid1.SetTextBinding
                (
                    ixRow,
                    LBL,
                    this,
                    null,
                    oCB,
                    "Label"
                );

                this.grid1.SetEnumBinding
                (
                    ixRow,
                    STATUS,
                    this,
                    null,
                    oCB,
                    "Status",
                    ETA.Localizer,
                    typeof(ECBStatus)
                );

                this.grid1.SetEnumBinding
                (
                    ixRow,
                    POPEN,
                    this,
                    null,
                    oCB,
                    "SinglePoleOpening",
                    ETA.Localizer,
                    typeof(ECBPolesOpening)
                );

                // Times are bound with unknown units, session preferences and the relay nominal
                // frequency from the test.
                this.grid1.SetTimeUnitsBinding
                (
                    ixRow, 
                    CTIME, 
                    this,
                    null,
                    oCB, 
                    "ClosingTime",
                    ETimeBindingUnits.Unknown,
                    TabPanelBase.SessionPreferences,
                    dNomFreq
                );

                this.grid1.SetTimeUnitsBinding
                (
                    ixRow, 
                    OTIME, 
                    this,
                    null,
                    oCB, 
                    "OpeningTime",
                    ETimeBindingUnits.Unknown,
                    TabPanelBase.SessionPreferences,
                    dNomFreq
                );

                ixCB++;
                ixRow++;
            }
        }

        public void CellChanged
        (
            BoundGrid oSrcGrid,
            int ixRow,
            int ixCol,
            object oDataSource,
            string sDataMember,
            object oTag,
            object oNewValue,
            object oOldValue
        )
        {
            // Every edit of a bound cell marks the model as changed, whatever cell or value it
            // was.
            NotifyModelChanged(true);
        }

        private void InitializeGrid()
        {
            grid1.RowSelectionMode = EGridRowSelectionMode.None;

            // Overrides the designer's false setting so that GridExactSize reports the size of the
            // whole content.
            this.grid1.ForceGridToExactSize = true;

            this.grid1.HeaderRowCount = 3;

            this.grid1.BeginUpdate();

            // Hides the grid's own header row 0 and column 0, leaving rows 1 to 3 as the visible
            // header.
            this.grid1.HideCols[0] = this.grid1.HideRows[0] = true;

            // Keeps the banner and header rows fixed.
            this.grid1.Rows.FrozenCount = 3;

            this.grid1.HeaderRowCount = 3;

            this.grid1.EndUpdate();

            this.grid1.Location = new Point(1, 1);
        }

        private void InitializeLiterals()
        {
            // Replaces the designer's "$"-prefixed header texts with plain English labels.
            this.grid1[RBNR, NUM].Text = "Circuit Breakers";
            this.grid1[RHD2, NUM].Text = "#";
            this.grid1[RHD2, LBL].Text = "Label";
            this.grid1[RHD2, LOC].Text = "Location";
            this.grid1[RHD2, STATUS].Text = "Status";
            this.grid1[RHD2, POPEN].Text = "Poles Opening";
            this.grid1[RHD2, CTIME].Text = "Closing Time (s)";
            this.grid1[RHD2, OTIME].Text = "Opening Time (s)";
        }

        private void DoLayout()
        {   
            // Adds a 20 pixel margin, so a 462 x 150 grid gives a 482 x 170 control.
            this.Size = new Size(
                this.GridExactSize.Width + 20,
                this.GridExactSize.Height + 20);
        }

        #endregion Methods

        #region Code Generated By VS

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit Dispose call, not when finalizing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Sets up the grid layout: row 1 is merged across columns 1 to 7, and each column's header
        /// cell spans rows 2 and 3.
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
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(10));
            this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(2));
            this.grid1.ColCount = 7;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 24),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 63),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 64),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 72),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 58)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Circuit Breaker";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle2.StyleInfo.Text = "#";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "$Label";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Location";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Status";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Poles Opening";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Closing Time";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Opening Time";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 5;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25)});
            this.grid1.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)(2));
            this.grid1.Size = new System.Drawing.Size(462, 150);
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
            // CircuitBreakerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.grid1);
            this.Name = "CircuitBreakerControl";
            this.Size = new System.Drawing.Size(462, 150);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Code Generated By VS
    }
}
