/*
 * Shows a test's virtual signals in two grids stacked in a horizontal split container, with analog
 * channels above and digital channels below. The constructor builds the controls, then adjusts
 * them; OnLoad binds each grid's sizing to its split panel and hooks resize events so LayoutGrids
 * keeps both grids centred. ResyncToModel reads the current test from the dispatcher and rebuilds
 * each grid, giving the analog grid one row per generated signal with bound name and baseline
 * cells plus add and drop buttons. Edits come back through CellChanged, which refreshes derived
 * maximum cells and reports the model as changed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;

namespace Obsaro.F6.UI
{
	/// <summary>
	/// Displays the virtual signals for the current test.
	/// </summary>
	public class VirtualSignalsPanel : F6LeafPanelBase, Obsaro.UI.Grid.ICellChangeListener
	{
		#region Constants

		/// <summary>
		/// First data row in each grid. Rows 0 to 2 are header rows, and the resync sets RowCount
		/// to this value minus one before adding data rows.
		/// </summary>
		private const int s_ixRow1stAnalog = 3;
		private const int s_ixRow1stDigital = 3;

		private const string ADD_ANALOG = "addAnalog";
		private const string DROP_ANALOG = "dropAnalog";
		private const string ADD_Digital = "addAnalog";
		private const string DROP_Digital = "dropAnalog";

		// analog grid columns
		private const int ADD = 1;
		/// <summary>
		/// Each index is a fixed column position that must match the layout built in
		/// InitializeComponent, where ColCount is 15 and columns 1 and 15 use the invisible style
		/// for the button cells.
		/// </summary>
		private const int NUM = 2;
		private const int NAM = 3;
		private const int BLF = 4;
		private const int PHA = 5;
		private const int USE = 6;
		private const int SRC = 7;
		private const int PRI = 8;
		private const int SEC = 9;
		private const int PS = 10;
		private const int PMAX = 11;
		private const int SMAX = 12;
		private const int TSCA = 13;
		private const int TMAX = 14;
		private const int DELA = 15;

		// digital grid columns
		private const int OUTP = 7;
		/// <summary>
		/// The digital grid has ColCount 9 and reuses indices 1 to 6 from the analog list. DELD is
		/// its last column, which is also given button width.
		/// </summary>
		private const int NORM = 8;
		private const int DELD = 9;
        #endregion

        #region Private Members


        #endregion

        #region Auto Generated 

        System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainer1;
        private Obsaro.UI.Grid.BoundGrid gridAnalog;
        private Obsaro.UI.Grid.BoundGrid gridDigital;
        #endregion Auto Generated
        #region Construction

        /// <summary>
        /// Constructs a new instance
        /// </summary>
        public VirtualSignalsPanel() : base()
		{
			// InitializeComponent must run first, because InitializeGrids and the layout code work
			// on the grids it creates.
			InitializeComponent();
			InitializeGrids();
			InitializeLiterals();

			Dock = DockStyle.Fill;
		}

		#endregion

		#region Private Methods

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			gridAnalog.Properties.BackgroundColor = this.BackColor;
			gridDigital.Properties.BackgroundColor = this.BackColor;

			// This replaces the SizingParent of this panel set in InitializeComponent, so each
			// grid fits its own half of the split rather than the whole panel.
			gridAnalog.SizingParent = splitContainer1.Panel1;
			gridDigital.SizingParent = splitContainer1.Panel2;

			// The handlers are attached only after the sizing parents are set, so the grids are
			// re-centred whenever they resize to fit their panel.
			gridDigital.Resize += grid_Resize;
			gridAnalog.Resize += grid_Resize;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutGrids();
		}

		/// <summary>
		/// Event handler for a grid resize.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grid_Resize(object sender, EventArgs e)
		{
			LayoutGrids();
		}
		/// <summary>
		/// Reloads m_oTest, then rebuilds the digital grid before the analog grid through the base
		/// class.
		/// </summary>
		protected override void ResyncToModel()
		{
			// The test must be fetched before either grid is rebuilt from it.
			m_oTest = ((F6Dispatcher)Dispatcher).Test;
			ResyncSingleGridToModel(gridDigital, true);
			ResyncSingleGridToModel(gridAnalog, true);
		}

		protected override void ResyncGridToModel(Obsaro.UI.Grid.BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Dispatch is by grid reference, so any grid other than gridAnalog takes the digital
			// path.
			if (oGrid == gridAnalog)
			{
				ResyncAnalogGrid(oGrid,  bPreserveColumnWidths);
			}
			else
			{
				ResyncDigitalGrid(oGrid, bPreserveColumnWidths);
			}
		}

		private void ResyncAnalogGrid(Obsaro.UI.Grid.BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// 2 rows at the start for header junk
			oGrid.RowCount = s_ixRow1stAnalog - 1;

			// add rows for selected virtual channels.
			int nOut = PlaybackTest.SignalGenerator.GeneratedSignals.Count;
			// With no generated signals only the header rows remain, and the column hiding and
			// trimming below are not applied.
			if (nOut < 1)
				return;

			// RowCount is reset on each resync, so rows from an earlier build are dropped, but row
			// 2, which holds the header add button, is kept.
			oGrid.RowCount += nOut;

			// hide columns not used
            int[] ixColsHidden = { 2, 8, 9, PS, PMAX, SMAX, TSCA, TMAX };
            // The loop hides the channel number, both transformer ratio columns, P/S, both maximum
            // columns and the test scaling and maximum columns. It leaves the add, name, baseline,
            // phase, enable, source and drop columns visible.
            foreach (int ix in ixColsHidden)
                gridAnalog.HideCols[ix] = true;

			// The name column gets ellipsis trimming from the first data row through the last row.
			oGrid.SetTextTrimming(System.Drawing.StringTrimming.EllipsisCharacter, false, GridRangeInfo.Cells(s_ixRow1stAnalog, 3, oGrid.RowCount, 3));

			// add remainder
			for (int i = 0; i < nOut; ++i)
			{
				// With 4 signals, RowCount becomes 2 + 4 = 6 and the data rows are 3 to 6.
				int ixRow = i + s_ixRow1stAnalog;
                GeneratedSignal oChannel = PlaybackTest.SignalGenerator.GeneratedSignals[i];

                // The add button carries i + 1 as its tag, while the drop button carries i. The
                // header add button in row 2 carries null.
                oGrid.SetButtonBinding(ixRow, ADD, this, i + 1, Obsaro.UI.Grid.ECustomCellModel.Button, ADD_ANALOG);
				// The channel number written here is zero-based, so the first signal shows 0.
				oGrid.SetCellValue(ixRow, NUM, i);

				oGrid.SetTextBinding(ixRow, NAM, this, i, oChannel, "Label", false);
				oGrid.SetTextBinding(ixRow, BLF, this, i, oChannel, "BaselineFormula", false);
				oGrid.SetButtonBinding(ixRow, DELA, this, i, Obsaro.UI.Grid.ECustomCellModel.Cross, DROP_ANALOG);
			}
		}

		private void ResyncDigitalGrid(Obsaro.UI.Grid.BoundGrid oGrid, bool bPreserveColumnWidths)
		{
		}

        /// <summary>
        /// The bindings pass this panel as their listener, so every edit to a bound cell in the
        /// analog grid arrives here with its row and member name.
        /// </summary>
        public void CellChanged(Obsaro.UI.Grid.BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Dispatch is on the bound member name. Scaling changes only affect the test maximum,
            // while ratio changes affect every derived maximum.
            switch (sDataMember)
            {
                case "TestScaling":
                    gridAnalog.RefreshBinding(ixRow, TMAX);
                    break;

                case "Primary":
                case "Secondary":
                case "ChannelPS":
                    gridAnalog.RefreshBinding(ixRow, PMAX);

                    // For these members the data source must be an AnalogChannel, or the cast
                    // throws.
                    AnalogChannel oChan = (AnalogChannel) oDataSource;
                    // The secondary maximum is a plain cell value rather than a binding, so it has
                    // to be recomputed here instead of refreshed.
                    SetSecondaryMax(gridAnalog, ixRow, oChan);
                    // Custom channels keep their test maximum when the ratio changes.
                    if (!oChan.IsCustom)
                        gridAnalog.RefreshBinding(ixRow, TMAX);

                    break;
            }

            // This runs for every edit, including members not handled above.
            NotifyModelChanged(false);
        }

		/// <summary>
		/// Helper method to customize grids
		/// </summary>
		private void InitializeGrids()
		{
			// finish up analog grid
			gridAnalog.BeginUpdate();

			// hide junk
			gridAnalog.HideRows[0] = gridAnalog.HideCols[0] = true;

			// give back/forward button space
			gridAnalog.ColWidths[1] = gridAnalog.ColWidths[15] = 21;
			// These settings override the false fit flag and the margin of 10 set in
			// InitializeComponent.
			gridAnalog.ForceVerticalFitToParent = true;
			gridAnalog.VMargin = 25;

			// freeze rows and columns
			gridAnalog.Rows.FrozenCount = 2;

			// The header add button is set once here rather than in the resync. It stays in place
			// because every resync keeps rows up to 2.
			gridAnalog.SetButtonBinding(2, 1, this, null, Obsaro.UI.Grid.ECustomCellModel.Button, ADD_ANALOG);

			gridAnalog.EndUpdate(false);

			// finish up digital grid
			gridDigital.BeginUpdate();

			// hide junk
			gridDigital.HideRows[0] = gridDigital.HideCols[0] = true;

			// give back/forward button space
			gridDigital.ColWidths[1] = gridDigital.ColWidths[9] = 21;
			gridDigital.ForceVerticalFitToParent = true;
			gridDigital.VMargin = 25;

			// freeze rows and columns
			gridDigital.Rows.FrozenCount = 2;
			// Unlike the analog grid, the digital grid gets no header add button.
			gridDigital.EndUpdate(false);
		}

		/// <summary>
		/// Helper method to initialize literal objects.
		/// </summary>
		private void InitializeLiterals()
		{
		}

		/// <summary>
		/// Helper method to layout the grids
		/// </summary>
		private void LayoutGrids()
		{
            // This centres each grid in its parent using integer division. A grid wider than its
            // parent gets a negative Left.
            gridAnalog.Left = (gridAnalog.Parent.Width - gridAnalog.Width) / 2;
            // This runs on every panel resize and on every grid resize hooked in OnLoad.
            gridDigital.Left = (gridDigital.Parent.Width - gridDigital.Width) / 2;
        }

		/// <summary>
		/// Helper method to set the state of the analog output cell in a grid.
		/// </summary>
		/// <param name="oGrid">grid</param>
		/// <param name="ixRow">row in grid</param>
		/// <param name="oChan">channel that determines the state.</param>
		private void SetSecondaryMax(Obsaro.UI.Grid.BoundGrid oGrid, int ixRow, AnalogChannel oChan)
		{
			// Channels in kA or kV are scaled by 1000 so the value shows in V or A. For example, a
			// SecondaryMaximum of 0.11 in kV shows as "110.0 V", while 0.11 in V shows as "0.11
			// V". Channels that are neither voltage nor current use their own UnitsLabel.
			double dValue = 1000.0, dMag = (oChan.Units == EUnits.kA || oChan.Units == EUnits.kV) ? dValue : 1.0;
			// The maximum is computed directly from SecondaryMaximum each time, with no cached
			// value, so repeated calls give the same result for an unchanged channel.
			double dMax = dMag * oChan.SecondaryMaximum;
			// The format "0.0##" keeps one to three decimals. For example, 2.34567 A shows as
			// "2.346 A", and 5 shows as "5.0".
			string sFmt = String.Format("0.0## {0}", oChan.IsVoltage ? "V" : (oChan.IsCurrent ? "A" : oChan.UnitsLabel));

			// The value goes in as a plain cell with its own format, which is why CellChanged has
			// to call this method again instead of refreshing a binding.
			oGrid.SetCellValue(ixRow, SMAX, dMax, sFmt);
		}
        #region Auto Gerneratd Componet

        protected override void Dispose(bool disposing)
		{
			// The components container is disposed only when disposing is true. It is disposed
			// before the base releases the child controls.
			if ( disposing )
			{
				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Initialize the component
		/// </summary>
		private void InitializeComponent()
		{
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle45 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle46 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle47 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle48 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle49 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle50 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle51 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle52 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle53 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle54 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle55 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle57 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle58 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle59 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle60 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle61 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle62 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle64 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle72 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle73 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle74 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle75 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle76 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle77 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle78 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle79 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle80 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle81 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle82 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle83 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle84 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle85 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.gridAnalog = new Obsaro.UI.Grid.BoundGrid();
			this.gridDigital = new Obsaro.UI.Grid.BoundGrid();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAnalog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDigital)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.gridAnalog);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.gridDigital);
			this.splitContainer1.Size = new System.Drawing.Size(1119, 575);
			this.splitContainer1.SplitterDistance = 272;
			this.splitContainer1.TabIndex = 11;
			// 
			// gridAnalog
			// 
			this.gridAnalog.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridAnalog.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.AllowFocus;
			this.gridAnalog.ColCount = 15;
			this.gridAnalog.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 13),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 56),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 91),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 56),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 61),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 84),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 76),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 48),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 95),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 81),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 21)});
			this.gridAnalog.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 3, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 12, 3, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 13, 2, 14),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 3, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 14),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4)});
			this.gridAnalog.DefaultColWidth = 100;
			this.gridAnalog.DefaultRowHeight = 23;
			this.gridAnalog.ForceGridToExactSize = false;
			this.gridAnalog.ForceVerticalFitToParent = false;
			this.gridAnalog.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridAnalog.HighlightFrozenLine = false;
			this.gridAnalog.HMargin = 10;
			this.gridAnalog.HorizontalThumbTrack = true;
			this.gridAnalog.HScrollPixel = true;
			this.gridAnalog.Location = new System.Drawing.Point(5, 5);
			this.gridAnalog.MaxRows = -1;
			this.gridAnalog.Name = "gridAnalog";
			gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle45.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(15);
			gridRangeStyle46.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle47.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle47.StyleInfo.Text = "$Virtual Analog Channels";
			gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
			gridRangeStyle48.StyleInfo.BaseStyle = "";
			gridRangeStyle48.StyleInfo.Text = "";
			gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 5, 1, 13);
			gridRangeStyle49.StyleInfo.BaseStyle = "";
			gridRangeStyle49.StyleInfo.Text = "";
			gridRangeStyle50.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 14);
			gridRangeStyle50.StyleInfo.BaseStyle = "";
			gridRangeStyle50.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
			gridRangeStyle50.StyleInfo.Text = "";
			gridRangeStyle51.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle51.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle51.StyleInfo.Text = "$Chan No.";
			gridRangeStyle52.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle52.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle52.StyleInfo.Text = "$COMTRADE ChannelID";
			gridRangeStyle53.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle53.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle53.StyleInfo.Text = "$Baseline Function";
			gridRangeStyle54.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle54.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle54.StyleInfo.Text = "$Phase";
			gridRangeStyle55.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
			gridRangeStyle55.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle55.StyleInfo.Text = "$Enable";
			gridRangeStyle57.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
			gridRangeStyle57.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle57.StyleInfo.Text = "$Source";
			gridRangeStyle58.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
			gridRangeStyle58.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle58.StyleInfo.Text = "$Transformer Ratio";
			gridRangeStyle59.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
			gridRangeStyle59.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle59.StyleInfo.Text = "$P/S";
			gridRangeStyle60.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
			gridRangeStyle60.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle60.StyleInfo.Text = "$Max Value (Primary)";
			gridRangeStyle61.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 12);
			gridRangeStyle61.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle61.StyleInfo.Text = "$Max Value (Secondary)";
			gridRangeStyle62.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 13);
			gridRangeStyle62.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle62.StyleInfo.Text = "$Test";
			gridRangeStyle64.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 14);
			gridRangeStyle64.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle73.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
			gridRangeStyle73.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle73.StyleInfo.Text = "$Primary";
			gridRangeStyle74.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
			gridRangeStyle74.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle74.StyleInfo.Text = "$Secondary";
			gridRangeStyle75.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 13);
			gridRangeStyle75.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle75.StyleInfo.Text = "$Scaling";
			gridRangeStyle76.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 14);
			gridRangeStyle76.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle76.StyleInfo.Text = "$Maximum";
			this.gridAnalog.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle45,
            gridRangeStyle46,
            gridRangeStyle47,
            gridRangeStyle48,
            gridRangeStyle49,
            gridRangeStyle50,
            gridRangeStyle51,
            gridRangeStyle52,
            gridRangeStyle53,
            gridRangeStyle54,
            gridRangeStyle55,
            gridRangeStyle57,
            gridRangeStyle58,
            gridRangeStyle59,
            gridRangeStyle60,
            gridRangeStyle61,
            gridRangeStyle62,
            gridRangeStyle64,
            gridRangeStyle73,
            gridRangeStyle74,
            gridRangeStyle75,
            gridRangeStyle76});
			this.gridAnalog.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridAnalog.RowCount = 3;
			this.gridAnalog.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.gridAnalog.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValues;
			this.gridAnalog.Size = new System.Drawing.Size(1068, 104);
			this.gridAnalog.SizingParent = this;
			this.gridAnalog.SmartSizeBox = false;
			this.gridAnalog.TabIndex = 10;
			this.gridAnalog.ThemesEnabled = true;
			this.gridAnalog.VerticalThumbTrack = true;
			this.gridAnalog.VMargin = 10;
			this.gridAnalog.VScrollPixel = true;
			this.gridAnalog.WrapByColumns = false;
			// 
			// gridDigital
			// 
			this.gridDigital.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridDigital.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.AllowFocus;
			this.gridDigital.ColCount = 9;
			this.gridDigital.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 101),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 71),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 71),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 89),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 84),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 21)});
			this.gridDigital.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 3, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4)});
			this.gridDigital.DefaultColWidth = 100;
			this.gridDigital.DefaultRowHeight = 23;
			this.gridDigital.ForceGridToExactSize = false;
			this.gridDigital.ForceVerticalFitToParent = false;
			this.gridDigital.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridDigital.HighlightFrozenLine = false;
			this.gridDigital.HMargin = 10;
			this.gridDigital.HorizontalThumbTrack = true;
			this.gridDigital.HScrollPixel = true;
			this.gridDigital.Location = new System.Drawing.Point(5, 5);
			this.gridDigital.MaxRows = -1;
			this.gridDigital.Name = "gridDigital";
			gridRangeStyle72.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle72.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle77.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
			gridRangeStyle77.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle78.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle78.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle78.StyleInfo.Text = "$Virtual Digital Channels";
			gridRangeStyle79.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle79.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle79.StyleInfo.Text = "$Chan No.";
			gridRangeStyle80.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle80.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle80.StyleInfo.Text = "$COMTRADE ChannelID";
			gridRangeStyle81.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle81.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle81.StyleInfo.Text = "$Baseline Function";
			gridRangeStyle82.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle82.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle82.StyleInfo.Text = "$phase";
			gridRangeStyle83.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
			gridRangeStyle83.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle83.StyleInfo.Text = "$Use in Playback";
			gridRangeStyle84.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
			gridRangeStyle84.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle84.StyleInfo.Text = "$Wired Output";
			gridRangeStyle85.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
			gridRangeStyle85.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle85.StyleInfo.Text = "$Normal State";
			this.gridDigital.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle72,
            gridRangeStyle77,
            gridRangeStyle78,
            gridRangeStyle79,
            gridRangeStyle80,
            gridRangeStyle81,
            gridRangeStyle82,
            gridRangeStyle83,
            gridRangeStyle84,
            gridRangeStyle85});
			this.gridDigital.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridDigital.RowCount = 3;
			this.gridDigital.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.gridDigital.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValues;
			this.gridDigital.Size = new System.Drawing.Size(720, 105);
			this.gridDigital.SizingParent = this;
			this.gridDigital.SmartSizeBox = false;
			this.gridDigital.TabIndex = 11;
			this.gridDigital.ThemesEnabled = true;
			this.gridDigital.VerticalThumbTrack = true;
			this.gridDigital.VMargin = 10;
			this.gridDigital.VScrollPixel = true;
			this.gridDigital.WrapByColumns = false;
			// 
			// VirtualSignalsPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.splitContainer1);
			this.Font = new System.Drawing.Font("Tahoma", 7.813954F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "VirtualSignalsPanel";
			this.Size = new System.Drawing.Size(1119, 575);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridAnalog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDigital)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Auto Gerneratd Componet

		#endregion
	}
}
