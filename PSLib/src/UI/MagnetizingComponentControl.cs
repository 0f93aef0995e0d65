/*
 * This control shows the magnetizing branches of the current test's power model as a grid, one row
 * per branch below a banner row and two header rows. ResyncToModel takes the test from the
 * dispatcher and rebuilds the grid in ResyncGridToModel. It then sizes the control around the grid
 * through DoLayout. Each branch row binds its label, rating, X by R and flux cells to the branch,
 * with this control as the change listener. Edits and ellipsis clicks come back through
 * CellChanged, which may open the settings dialog and then reports the model change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Grid of magnetizing branches, one row per entry in MagBranches, with a settings button per
	/// row.
	/// </summary>
	public class MagnetizingComponentControl : Obsaro.UI.LeafPanels.LeafControlBase, Obsaro.UI.Grid.ICellChangeListener
	{
		
		/// <summary>
		/// Holds the same value as the literal first data row, 4, used throughout
		/// ResyncGridToModel.
		/// </summary>
		private const int s_ixRow1stSource = 4;
        /// <summary>
        /// Data member name given to the ellipsis button binding; CellChanged compares against it
        /// to tell a button click from a value edit.
        /// </summary>
        private const string MAGNETIZATIONDATA = "MagnetizationData";
        
		/// <summary>
		/// Null until the first ResyncToModel, so the accessors below must not be used before then.
		/// </summary>
		protected TestBase m_oTest;
        

        #region Convenience Accessors

		/// <summary>
		/// Throws InvalidCastException if the current test is not a PowerModelPlaybackTest.
		/// </summary>
		protected PowerModelPlaybackTest TransientPowerModelTest { get { return (PowerModelPlaybackTest)m_oTest; } }
        /// <summary>
        /// A reference cast of a null PowerModelInput yields null, which ResyncGridToModel checks
        /// before building rows.
        /// </summary>
        protected Obsaro.ETAModel.PowerSystemModelBase TransmissionLineModel { get { return (Obsaro.ETAModel.PowerSystemModelBase)TransientPowerModelTest.PowerModelInput; } }

        /// <summary>
        /// Reports the full grid only because InitializeGrid sets ForceGridToExactSize.
        /// </summary>
        public Size GridExactSize
        {
            get
            {
                return new Size(this.grid1.ExactWidth, this.grid1.ExactHeight);
           
            }
        }

        /// <summary>
        /// Dereferenced for every branch row to get the bus label, so it must be set before a
        /// resync that finds any branches.
        /// </summary>
        public Obsaro.F6.UI.controls.PsmDiagramControl ParentDiagramControl
        {
            get;
            set;
        }

		#endregion

		#region Column & Row Assignments from Layout

        /// <summary>
        /// Grid columns are 1-based here, because column 0 is hidden in InitializeGrid.
        /// </summary>
        private const int CNUM = 1;
        private const int CLBL = 2;
        private const int CBUS = 3;
        private const int CMVA = 4;
        private const int CXBYR = 5;
        /// <summary>
        /// Shares column 6 with CFLUXQA; the row-2 header is covered across columns 6 to 8.
        /// </summary>
        private const int CREMFLUX = 6; // And Qa, Qb & Qc: single header row & label
        private const int CFLUXQA = 6;
        private const int CFLUXQB = 7;
        private const int CFLUXQC = 8;
        private const int CBTN = 9; // Button for transformer settings such as winding resistance

		/// <summary>
		/// Row 0 is hidden, so the banner is the first visible row.
		/// </summary>
		private const int RBNR = 1;
		private const int RHDR2 = 2; // Top Header Only
		private const int RHDR3 = 3; // Bottom Header Secondary Winding
        /// <summary>
        /// The banner text is written at column 1, and the designer covers it across columns 1 to
        /// 8.
        /// </summary>
        private const int CBNR = 1;

		#endregion

		#region Constructor

		/// <summary>
		/// InitializeComponent must come first, since it creates grid1, which the two later calls
		/// use.
		/// </summary>
		public MagnetizingComponentControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Grid specific setup
			InitializeGrid();
			// Initialize Literals
			InitializeLiterals();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			grid1.Properties.BackgroundColor = this.BackColor;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			DoLayout();
		}

		/// <summary>
		/// For example, a grid of exactly 500 by 120 pixels gives a control of 520 by 140.
		/// </summary>
		private void DoLayout()
		{
			// Adds 20 px to each dimension around the grid's exact size.
			this.Size = new Size(this.GridExactSize.Width + 20, this.GridExactSize.Height + 20);
		}

        protected override void ResyncToModel()
		{
			// Must run before the resync, because TransmissionLineModel reads through m_oTest.
			m_oTest = ((Obsaro.F6.UI.F6Dispatcher)Dispatcher).Test;

			ResyncSingleGridToModel(this.grid1, true);
            // Runs after the rows are rebuilt, so the control's size follows the new row count.
            DoLayout();

		}

        /// <summary>
        /// Row count and styles go to grid1, while bindings go to oGrid; ResyncToModel passes
        /// grid1, so both refer to the same grid there.
        /// </summary>
        protected override void ResyncGridToModel(Obsaro.UI.Grid.BoundGrid oGrid, bool bPreserveColumnWidths)
		{
            //Resetting row count
            grid1.RowCount = 3;


            Obsaro.ETAModel.PowerSystemModelBase oPsModel = this.TransmissionLineModel;
            // A null model also leaves only the header rows, since RowCount was already reset to
            // 3.
            if (oPsModel == null)
                return;

            int transformerCount = oPsModel.MagBranches.Count;

			// With no branches, the grid keeps only the banner and header rows, and the read-only,
			// button and binding setup below is skipped.
			if( 0 == transformerCount )
				return;

            // Three header rows plus one row per branch; for example, 2 branches give a RowCount
            // of 5, with data on rows 4 and 5.
            int rc = grid1.RowCount + transformerCount;
            grid1.RowCount = rc;

			// Set CNUM & CBUS to ReadOnly
          	this.grid1.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.ReadOnly, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, rc, 1));
            this.grid1.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.ReadOnly, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 3, rc, 3));

            // Gives column 9 of every data row the button style that the ellipsis binding below
            // uses.
            this.grid1.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.Button, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 9, rc, 9));
			

            // The displayed number is 1-based and follows the order of MagBranches.
            int ixTfmr = 1;
            // Data starts at row 4, the first row below the banner (row 1) and the two header rows
            // (rows 2 and 3).
            int rIdx = 4;
            // Every binding passes this as the listener, so edits in these cells arrive in
            // CellChanged. BusId is cast to EFaultLocation to look up its label, and the format
            // strings round the display, for example MVA 99.6 shows as 100 and Qa 0.12345 as
            // 0.123.
            foreach (Obsaro.ETAModel.PowerModelMagBranch oTfmrCfg in oPsModel.MagBranches) {
                // Index
                this.grid1.SetCellValue(rIdx, CNUM, ixTfmr);
                // Label
                this.grid1.SetTextBinding(rIdx, CLBL, this, null, oTfmrCfg, "Label"); // this=ICellChangeListener
                // BUS
                this.grid1.SetCellValue(rIdx, CBUS, this.ParentDiagramControl.GetFaultLocationLabel((Obsaro.ETAModel.EFaultLocation)oTfmrCfg.BusId));
                // SInom
                oGrid.SetDecimalBinding(rIdx, CMVA, this, null, oTfmrCfg, "BaseMVARating", "0");
                // XbyR
                oGrid.SetDecimalBinding(rIdx, CXBYR, this, null, oTfmrCfg, "XbyR", "0.000");
                // RemFluxQa
                oGrid.SetDecimalBinding(rIdx, CFLUXQA, this, null, oTfmrCfg, "Qa", "0.000");
                // RemFluxQb
                oGrid.SetDecimalBinding(rIdx, CFLUXQB, this, null, oTfmrCfg, "Qb", "0.000");
                // RemFluxQc
                oGrid.SetDecimalBinding(rIdx, CFLUXQC, this, null, oTfmrCfg, "Qc", "0.000");


                //Configratuion Button
                oGrid.SetButtonBinding(rIdx, CBTN, this, oTfmrCfg, Obsaro.UI.Grid.ECustomCellModel.EllipsisCellModel, new string[] { MAGNETIZATIONDATA });
               
                // Both counters advance together, so rIdx always equals ixTfmr + 3.
                ixTfmr++;
                rIdx++;
            }

		}

		
		public void CellChanged( Obsaro.UI.Grid.BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue ) // <== ICellChangeListener
		{
			Rectangle rBounds = grid1.RangeInfoToRectangle( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( ixRow, ixCol ) );
			// Allow descendant grids to update first
			bool bImmediate = true;
           
            // Only the button column's data member opens the dialog. The cast requires oTag to be
            // a PowerModelMagBranch.
            if (sDataMember == MAGNETIZATIONDATA)
            {
                // The using block disposes the dialog once the modal ShowDialog returns.
                using (MagnetizationDataDialog scd = new MagnetizationDataDialog((Obsaro.ETAModel.PowerModelMagBranch)oTag))
                {
                    scd.ShowDialog();
                }
            }
			// Runs for every bound edit, and after the modal dialog closes whatever its result.
			NotifyModelChanged(bImmediate);
             
            
		}

		#endregion

		#region Grid Initializations
        /// <summary>
        /// BeginUpdate and EndUpdate bracket the grid-level changes so they are applied as one
        /// batch.
        /// </summary>
        private void InitializeGrid()
		{
			grid1.BeginUpdate();
                        
			#region Grid Level Setup
            // Overrides the designer's false so that GridExactSize reports the full grid used by
            // DoLayout.
            grid1.ForceGridToExactSize = true;
            // Hides the row and column header cells so the visible grid starts at row 1 and column
            // 1.
            grid1.HideCols[0] = grid1.HideRows[0] = true;
            // Replaces the designer width of column 9.
            grid1.ColWidths[CBTN] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
			#endregion

			#region Grid Freeze Panes
			
			// Frozen Panes
            grid1.Rows.FrozenCount = RHDR3;

			#endregion

			grid1.EndUpdate();

            //Location of grid.
            grid1.Location = new Point(1, 1);
		}

		private void InitializeLiterals()
		{
            //Title strings and headers
            grid1[RBNR, CNUM].Text = "Magnetizing Component";
            // This runs after InitializeComponent, so it replaces the header texts set there.
            grid1[RHDR2, CNUM].Text = "#";
            grid1[RHDR2, CLBL].Text = "Label";
            grid1[RHDR2, CBUS].Text = "Location";
            grid1[RHDR2, CMVA].Text = "MVA Rating";
            grid1[RHDR2, CXBYR].Text = "X by R Ratio";
            // Row 2 is covered from column 6 to 8, so this one header spans all three phase
            // columns beneath it.
            grid1[RHDR2, CREMFLUX].Text = "Remnant Flux (pu)";
            grid1[RHDR3, CFLUXQA].Text = "Ph A (Qa)";
            grid1[RHDR3, CFLUXQB].Text = "Ph B (Qb)";
            grid1[RHDR3, CFLUXQC].Text = "Ph C (Qc)";
        }

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			// Called whether or not disposing is true, so the base class always runs its own
			// cleanup.
			base.Dispose( disposing );
		}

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
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCell;
            this.grid1.ColCount = 9;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 24),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 107),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 61),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 48),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 63),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 25)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 8)});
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
            this.grid1.Location = new System.Drawing.Point(3, 3);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
            gridRangeStyle1.StyleInfo.BaseStyle = "";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(1);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "$Magnetizing Component";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 9);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.StyleInfo.Font.Size = 7F;
            gridRangeStyle4.StyleInfo.Text = "";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "#";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Label";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "Location ($Bus)";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$MVA Rating";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$X by R Ratio";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Remnant Flux (pu)";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle12.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle13.StyleInfo.Text = "$Ph A (Qa)";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle14.StyleInfo.Text = "$Ph B (Qb)";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle15.StyleInfo.Text = "$Ph C (Qc)";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle16.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle16.StyleInfo.Text = "";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle17.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
            gridRangeStyle18.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 9);
            gridRangeStyle19.StyleInfo.BaseStyle = "Invisible";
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
            gridRangeStyle19});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSameMode | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeProportionally | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FillWidth;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 4;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 23)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeEmptyCells;
            this.grid1.Size = new System.Drawing.Size(859, 164);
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
            // MagnetizingComponentControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid1);
            this.Name = "MagnetizingComponentControl";
            this.Size = new System.Drawing.Size(561, 134);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region Member Variables 



		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Created in InitializeComponent, and every other method of this control depends on it
		/// existing.
		/// </summary>
		private Obsaro.UI.Grid.BoundGrid grid1;
		#endregion
		#endregion
	}
}
