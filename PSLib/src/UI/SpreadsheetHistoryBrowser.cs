/*
 * Shows a test run's spreadsheet result as a read-only grid in the right-hand panel of the
 * inherited split container. Selecting a run copies the grid data, frozen rows and columns, header
 * visibility, row heights, column widths and covered ranges from the run's first test point
 * result. Later changes to the grid's size or to its row and column sizes re-run the layout, which
 * fits the grid to its content and centres it.
 */
using System;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;


namespace Obsaro.PSLib.UI
{
	public class SpreadsheetHistoryBrowser : HistoryBrowserBase
	{
		private SpreadsheetGrid grid1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList lockedImageList;

		public SpreadsheetHistoryBrowser()
		{
			InitializeComponent();
            SuspendLayout();
			// The grid is built after InitializeComponent because it is placed in
			// splitContainer1.Panel2, which must already exist.
			this.grid1 = SpreadsheetGrid.CreateDefaultSpreadsheet(this.splitContainer1.Panel2);
            ResumeLayout(false);

			this.grid1.ReadOnly = true;
			this.grid1.Top = 10;
			Dock = DockStyle.Fill;
		}

		protected override void SelectNewTestRun(TestRun oTestRun)
		{
			base.SelectNewTestRun(oTestRun);
			
			// The run needs at least one test point result, and the cast throws if its primary
			// result is not a spreadsheet step.
			ResultInfoSpreadsheetStep ris = (ResultInfoSpreadsheetStep) oTestRun.TestPointResults[0].PrimaryResult;
			// Lets the loading code below write into the read-only grid until it is switched back
			// off.
			grid1.IgnoreReadOnly = true;

			this.grid1.Model.Data = ris.GridData;
			this.grid1.Cols.FrozenCount = ris.FrozenCols;
			this.grid1.Rows.FrozenCount = ris.FrozenRows;
			this.grid1.ShowRowHeaders = ris.ShowRowHeaders;
			this.grid1.ShowColumnHeaders = ris.ShowColHeaders;
			this.grid1.BorderStyle = BorderStyle.None;

			this.grid1.SizeChanged += new EventHandler(grid1_SizeChanged);
			grid1.ColWidthsChanged += new GridRowColSizeChangedEventHandler(grid1_RowColChanged);
			grid1.RowHeightsChanged += new GridRowColSizeChangedEventHandler(grid1_RowColChanged);

			// The loop includes index 0, the header row, so the stored array needs RowCount + 1
			// entries.
			if (ris.RowHeights != null)
				for (int i = 0; i <= grid1.RowCount; i++)
					grid1.RowHeights[i] = ris.RowHeights[i];

			if (ris.ColWidths != null)
				for (int i = 0; i <= grid1.ColCount; i++)
					grid1.ColWidths[i] = ris.ColWidths[i];

			grid1.CoveredRanges.Clear();
			// Each stored array holds top, left, height and width, in that order.
			foreach (int[] ranges in ris.CoveredRanges)
				grid1.CoveredRanges.Add(GridRangeInfo.FromTlhw(ranges[0], ranges[1], ranges[2], ranges[3]));

			grid1.IgnoreReadOnly = false;
			this.grid1.Refresh();
			this.grid1.Left = Math.Max(1, (this.splitContainer1.Panel2.ClientRectangle.Width - this.grid1.Width) / 2);
		}

		private void grid1_RowColChanged(object sender, GridRowColSizeChangedEventArgs e)
		{
			LayoutThisPanel();
		}

		private void grid1_SizeChanged(object sender, System.EventArgs e)
		{
			LayoutThisPanel();
		}

		protected override void LayoutThisPanel()
		{
			// Layout is skipped while the control has no parent.
			if (Parent == null) return;
			int width = splitContainer1.Panel2.ClientRectangle.Width;
			int height = splitContainer1.Panel2.ClientRectangle.Height;

			// For example, a 500-pixel-wide panel and columns totalling 300 give a width of 325
			// and a left edge of 87.
			grid1.Width = Math.Min(width - 10, grid1.ColWidths.GetTotal(0, grid1.ColCount) + 25);
			grid1.Height = Math.Min(height - 15, grid1.RowHeights.GetTotal(0, grid1.RowCount) + 25);

			grid1.HScrollBehavior = grid1.VScrollBehavior = GridScrollbarMode.Automatic;
			grid1.Left = Math.Max(5, (width - grid1.Width) / 2);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpreadsheetHistoryBrowser));
			this.lockedImageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ctrlTestRunHistory
			// 
			this.ctrlTestRunHistory.Location = new System.Drawing.Point(0, 0);
			this.ctrlTestRunHistory.Size = new System.Drawing.Size(1887, 400);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
			this.splitContainer1.Size = new System.Drawing.Size(1887, 883);
			this.splitContainer1.SplitterDistance = 400;
			// 
			// lockedImageList
			// 
			this.lockedImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("lockedImageList.ImageStream"));
			this.lockedImageList.TransparentColor = System.Drawing.Color.Cyan;
			this.lockedImageList.Images.SetKeyName(0, "LockCell.bmp");
			// 
			// SpreadsheetHistoryBrowser
			// 
			this.Name = "SpreadsheetHistoryBrowser";
			this.Size = new System.Drawing.Size(1887, 883);
			this.splitContainer1.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
