/*
 * Shows the playback test's default wired outputs in a bound grid, with one row per output below
 * three frozen header rows. ResyncToModel takes the current test, rebuilds the COMTRADE channel
 * popup menu and then rebuilds the grid, binding each row's channel ID, label, enable and invert
 * cells to its output. Cell edits and the add and remove buttons come back through CellChanged,
 * which updates the output list and then calls NotifyModelChanged. BeforePopup records which
 * output the current row maps to, so the menu click that follows knows which output gets the
 * chosen channel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.UI.Grid;
using Obsaro.TransWin.Shared;
using Obsaro.TransWin.LocalizedStrings;

namespace Obsaro.TransWin.Playback
{
	public class WiredOutputsPanel : TransWinLeafPanelBase, ICellChangeListener
	{
		/// <summary>
		/// Grid row of output index ix is ix + 4, so output 0 sits in row 4 and row 6 maps back to
		/// index 2.
		/// </summary>
		const int s_ixRowFirstOutput = 4;
		/// <summary>
		/// Choice list for the channel ID drop-down, filled in the constructor with LP1 to LP16 and
		/// then GP1 to GP96, 112 entries in all.
		/// </summary>
		StringCollection		m_cOutputIDs;
		PopupMenu				m_oComtradeIDsMenu;
		/// <summary>
		/// Set by comtradeIDMenu_BeforePopup and read by comtradeIDMenu_Click, so a click relies on
		/// BeforePopup having run first for the same row.
		/// </summary>
		WiredOutput				m_oActiveTargetOutput;

		TwPlaybackTest TWPlaybackTest
		{
			get
			{
				return (TwPlaybackTest)m_oTest;
			}
		}

		public WiredOutputsPanel()
		{
			m_cOutputIDs = new StringCollection();

			InitializeComponent();
			InitializeGrid();
			InitializeGridLiterals();

			for (int ix = 1; ix <= 16; ix++)
			{
				m_cOutputIDs.Add("LP" + ix);
			}
			for (int ix = 1; ix < 97; ix++)
			{
				m_cOutputIDs.Add("GP" + ix);
			}

			grid1.CurrentCellShowingDropDown += new GridCurrentCellShowingDropDownEventHandler(ChannelIDComboBox_ShowingDropDown);
		}

		#region Windows Form Designer generated code

		private Obsaro.UI.Grid.BoundGrid grid1;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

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

		/// <summary>
		/// Initializes the form contents.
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
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SelectOnFirstClick;
			this.grid1.ColCount = 7;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 94),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 250),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 83),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 5)});
			this.grid1.CountBreakColGroups_L2R = null;
			this.grid1.CountBreakRowGroups_B2T = null;
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6)});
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
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle2.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Flat;
			gridRangeStyle2.StyleInfo.CellType = "";
			gridRangeStyle2.StyleInfo.Text = "$Wired Outputs Setup";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 4, 1, 5);
			gridRangeStyle3.StyleInfo.CellType = "Static";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 7, 3, 7);
			gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.CellType = "";
			gridRangeStyle5.StyleInfo.Text = "$Wired Output";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$COMTRADE Channel";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.CellType = "";
			gridRangeStyle7.StyleInfo.Text = "$Label";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.StyleInfo.Text = "$Enable Playback";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.StyleInfo.Text = "$Invert Output";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle10.StyleInfo.CellType = "";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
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
            gridRangeStyle11});
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 8;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 45)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAllCells;
			this.grid1.Size = new System.Drawing.Size(783, 327);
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
			this.Size = new System.Drawing.Size(920, 549);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void comtradeIDMenu_BeforePopup(object oSender, CancelMouseEventArgs e)
		{
			// Subtracts the first-output row from the current row to get the index into
			// DefaultWiredOutputs.
			m_oActiveTargetOutput = m_oTest.DefaultWiredOutputs[grid1.CurrentCell.RowIndex - s_ixRowFirstOutput];

			// Only the third menu item is left enabled while the popup is open.
			m_oComtradeIDsMenu.ParentBarItem.Items[0].Enabled = false;
			m_oComtradeIDsMenu.ParentBarItem.Items[1].Enabled = false;
			m_oComtradeIDsMenu.ParentBarItem.Items[2].Enabled = true;
			m_oComtradeIDsMenu.ParentBarItem.Items[3].Enabled = false;
		}

		private void comtradeIDMenu_Click(object oSender, EventArgs e)
		{
			BarItem oMenuItem = oSender as BarItem;

			if (oMenuItem != null)
			{
				// The channel comes from the clicked item's Tag; a Tag that is not a
				// DigitalChannel assigns null.
				m_oActiveTargetOutput.ComtradeChannel = oMenuItem.Tag as DigitalChannel;

				NotifyModelChanged(true);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Once the panel has a parent, grid sizing follows that parent instead of the panel
			// set in InitializeComponent.
			grid1.SizingParent = this.Parent;
		}

		#region UI Initialization
		void InitializeGrid()
		{
			grid1.BeginUpdate();

			grid1.Location = new Point(5, 50);
			grid1.Model.HideRows[0] = true;
			grid1.Model.HideCols[0] = true;
			grid1.ColWidths[1] = 21;
			grid1.ForceVerticalFitToParent = true;
			// Keeps the three header rows in view while the output rows scroll.
			grid1.Rows.FrozenCount = 3;

			// The add button in row 3 binds the data member "AddWiredOutput", which CellChanged
			// switches on.
			grid1.SetButtonBinding(3, 1, this, -1, null, null, ECustomCellModel.DropDownButton, null, "AddWiredOutput");

			grid1.EndUpdate(true);
		}
		#endregion

		#region Grid Literal Initialization
		void InitializeGridLiterals()
		{
			grid1.SetCellValue(1, 2, SR.WiredOutput_Setup);
			grid1.SetCellValue(2, 2, SR.WiredOutput_Channel);
			grid1.SetCellValue(2, 3, SR.WiredOutput_ComtradeChnl);
			grid1.SetCellValue(2, 4, SR.WiredOutput_Label);
			grid1.SetCellValue(2, 5, SR.WiredOutput_Enable);
			grid1.SetCellValue(2, 6, SR.WiredOutput_Invert);
		}
		#endregion

		#region IWindow Support
		protected override void ResyncToModel()
		{
			m_oTest = TWDispatcher.Test;
			// The menu is rebuilt and its BeforePopup handler attached on every resync, so it
			// lists the channels of the test just fetched.
			m_oComtradeIDsMenu	= BuildPlaybackChannelsMenu((TwPlaybackTest)m_oTest, new EventHandler(comtradeIDMenu_Click));
			m_oComtradeIDsMenu.BeforePopup += new CancelMouseEventHandler(comtradeIDMenu_BeforePopup);
			ResyncSingleGridToModel(grid1, false);
		}

		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Cuts the grid back to the header rows, dropping stale output rows, then adds one row
			// per output; for example, 5 outputs give a RowCount of 8, with outputs in rows 4 to
			// 8.
			oGrid.RowCount	= 3;

			if (m_oTest == null)
				return;

			int ixRow = s_ixRowFirstOutput;
			int cOutputs = TWPlaybackTest.DefaultWiredOutputs.Count;

			oGrid.RowCount += cOutputs;

			if (cOutputs > 0)
			{
				grid1.SetBaseStyle(EGridBaseStyle.DropDownList, GridRangeInfo.Cells(s_ixRowFirstOutput, 1, grid1.RowCount, 2));
				grid1.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRowFirstOutput, 2, grid1.RowCount, 3));
				grid1.SetBaseStyle(EGridBaseStyle.MultilineInfo, GridRangeInfo.Cells(s_ixRowFirstOutput, 5, grid1.RowCount, 6));
				grid1.SetTextTrimming(StringTrimming.EllipsisCharacter, GridRangeInfo.Cells(s_ixRowFirstOutput, 3, grid1.RowCount, 3));
				grid1.SetTextWrapping(false, GridRangeInfo.Cells(s_ixRowFirstOutput, 3, grid1.RowCount, 3));

				for (int ix = 0; ix < cOutputs; ix++, ixRow++)
				{
					WiredOutput oOutput = TWPlaybackTest.DefaultWiredOutputs[ix];

					// The row's output is kept in the Tag of hidden column 0.
					grid1[ixRow, 0].Tag = oOutput;

					// The output index ix is passed with each binding; CellChanged receives it as
					// oTag for RemoveWiredOutput.
					grid1.SetChoiceListBinding(ixRow, 2, this, ix, oOutput, "ChannelID", m_cOutputIDs);
					grid1.SetPopupMenuBinding(ixRow, 3, this, ix, null, null, m_oComtradeIDsMenu);
					// Column 3 shows the channel label as read-only text; an output with no
					// channel gets a null cell value.
					grid1.SetCellValue(ixRow, 3, (oOutput.ComtradeChannel == null) ? null : oOutput.ComtradeChannel.Label);
					grid1.SetCellReadOnly(ixRow, 3, true);
					grid1.SetTextBinding(ixRow, 4, this, ix, oOutput, "Label");
					grid1.SetCheckBoxBinding(ixRow, 5, this, ix, oOutput, "Enabled");
					grid1.SetCheckBoxBinding(ixRow, 6, this, ix, oOutput, "IsInvert");
					grid1.SetButtonBinding(ixRow, 7, this, ix, null, null, ECustomCellModel.CloseXButton, null, "RemoveWiredOutput");
				}
			}

			this.ResumeLayout();
		}
		#endregion


		#region ICellListener Implementation
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			bool bNotify = false;

			switch (sDataMember)
			{
				case "ChannelID":
					bNotify = HandleChannelRenamed(m_oTest.DefaultWiredOutputs, oDataSource as WiredOutput, (string)oOldValue, (string)oNewValue, true, true);
					break;

				case "AddWiredOutput":
				{
					// An empty ID means no output is free, so nothing is added, but the model
					// change is still notified.
					string channelID = TWPlaybackTest.GetFirstUnusedOutput(EFaultType.AllFaults);
					if(channelID.Length > 0)
					{
						WiredOutput oWiredOutput = new WiredOutput();
					
						oWiredOutput.ChannelID = channelID;
						oWiredOutput.Label = channelID;
						oWiredOutput.Enabled = true;
						oWiredOutput.ParentTest = TWPlaybackTest;

						TWPlaybackTest.DefaultWiredOutputs.Add(oWiredOutput);
					}
					
					bNotify = true;
				}
				break;

				case "RemoveWiredOutput":
				{
					// oTag is the output index bound to the clicked row; removing it shifts every
					// later output down by one index.
					int ix = (int)oTag;
					m_oTest.DefaultWiredOutputs.RemoveAt(ix);
					bNotify = true;
				}
				break;
			}

			// Runs for every change, passing false when the data member matched no case.
			NotifyModelChanged(bNotify);
		}
		#endregion
    }
}
