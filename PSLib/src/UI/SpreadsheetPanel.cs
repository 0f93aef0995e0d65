/*
 * Hosts the editor for a spreadsheet test step: a grid centred in pnlCenter, with three toolbars
 * and a context menu above it for formatting, sizing, clipboard, import, export and printing.
 * State moves between the grid and the SpreadsheetStep through the copy helpers. ResyncToModel
 * saves the previous step's grid and then loads the current step, and edits mark the model for
 * saving. PrepareUIForTestRun makes lock-marked cells read-only and turns editing off, and
 * CleanupAfterTestRun turns editing back on and reapplies the stored sizes. DoLayout resizes and
 * centres the grid on every layout pass, panel resize or grid resize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Text;

using Obsaro.F6.Model;
using Obsaro.Util;

using Syncfusion.GridExcelConverter;
using Syncfusion.Drawing;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.XlsIO;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// UI Pane to accommodate a test step which consists of a freeform spreadsheet
	/// </summary>
	public class SpreadsheetPanel : PSLeafPanelBase, ISpreadsheetUI
	{
		#region Private Data Members

		const int	s_ixRow1stData			= 4;
		/// <summary>
		/// These are the tags that say which count a toolbar text box edits; see
		/// TextBox_Validating.
		/// </summary>
		const string ROW = "ROW";
		const string COL = "COL";
		const string FROZR = "FROZR";
		const string FROZC = "FROZC";
		/// <summary>
		/// BG and FG are the Tags of the two colour drop-downs; btnTextColor_Click reads them to
		/// choose the text colour or the cell interior.
		/// </summary>
		const string BG = "BG";
		const string FG = "FG";

		/// <summary>
		/// Context menu labels, filled by InitializeLiterals and read by AddContextMenu each time
		/// the menu is rebuilt.
		/// </summary>
		string		m_sLblFormatCells;
		string		m_sLblAutofit;
		string		m_sLblCellBorders;

		/// <summary>
		/// Not created by the designer code; InitializeGrid builds it through
		/// SpreadsheetGrid.CreateDefaultSpreadsheet, passing pnlCenter.
		/// </summary>
		private		SpreadsheetGrid			grid1;

		/// <summary>
		/// Lock icon bitmap loaded from an embedded resource in the constructor.
		/// </summary>
		System.Drawing.Bitmap			m_oLockCellImg;
		/// <summary>
		/// True only while CopyRowColSizesFromTestToGrid is writing stored sizes into the grid.
		/// </summary>
		private		bool					m_bDisableRowColSizeEventHandler;
		/// <summary>
		/// Set by PrepareUIForTestRun and cleared by CleanupAfterTestRun; while it is true, both
		/// clipboard check handlers refuse.
		/// </summary>
		private		bool					m_bDisableCutPasteEvents;
		/// <summary>
		/// Grid size captured by Model_ClipboardPaste just before a paste and put back by
		/// Model_ClipboardPasted just after it.
		/// </summary>
		private		int						m_icRowsBeforePaste,
											m_icColsBeforePaste;
		#endregion Private Data Members

		#region Designer Members

		/// <summary>
		/// Owns the components created with it in InitializeComponent; Dispose releases them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlMenus;
		private System.Windows.Forms.Panel pnlCenter;
		private Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar xpToolBarTop;
		private Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar xpToolBarCenter;
		private Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar xpToolBarBottom;
		private System.Windows.Forms.SaveFileDialog saveDlg;
		private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
		private System.Windows.Forms.ImageList imgRegularIcons;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.ToolTip toolTip1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biUndo;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biRedo;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biCut;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biCopy;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biPaste;
		private Syncfusion.Windows.Forms.Tools.XPMenus.DropDownBarItem biTextFG;
		private Syncfusion.Windows.Forms.Tools.XPMenus.DropDownBarItem biTextBG;
		private Syncfusion.Windows.Forms.PopupControlContainer colorPickerText;
		private Syncfusion.Windows.Forms.ColorUIControl colorUITextFG;
		private Syncfusion.Windows.Forms.PopupControlContainer colorPickerBG;
		private Syncfusion.Windows.Forms.ColorUIControl colorUITextBG;
		private GridAwareTextBoxBarItem textBoxBarItemCellName;
		private GridAwareTextBoxBarItem textBoxBarItemFormula;
		private Syncfusion.Windows.Forms.Grid.GridAwareTextBox gridAwareTextBoxCellName;
		private Syncfusion.Windows.Forms.Grid.GridAwareTextBox gridAwareTextBoxFormula;
		private System.Windows.Forms.CheckBox chkPromptPF;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biBold;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biItalic;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biUnderline;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biLeft;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biCenter;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biRight;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biTop;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biMiddle;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biBottom;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem pbiLabels;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biRowLabelsVisible;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biColLabelsVisible;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ComboBoxBarItem cmbFont;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ComboBoxBarItem cmbFontsize;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem pbiFile;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biLock;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biImportExcel;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biImportCsv;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biExportExcel;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biExportCsv;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biPrint;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biCopyAll;
		private System.Windows.Forms.ImageList lockedImageList;
		private Syncfusion.Windows.Forms.Tools.XPMenus.StaticBarItem lblRows;
		private Syncfusion.Windows.Forms.Tools.XPMenus.TextBoxBarItem txtRows;
		private Syncfusion.Windows.Forms.Tools.XPMenus.StaticBarItem lblCols;
		private Syncfusion.Windows.Forms.Tools.XPMenus.TextBoxBarItem txtCols;
		private Syncfusion.Windows.Forms.Tools.XPMenus.StaticBarItem lblFrozRows;
		private Syncfusion.Windows.Forms.Tools.XPMenus.TextBoxBarItem txtFrozRows;
		private Syncfusion.Windows.Forms.Tools.XPMenus.StaticBarItem lblFrozCols;
		private Syncfusion.Windows.Forms.Tools.XPMenus.TextBoxBarItem txtFrozCols;

		#endregion Designer Members

		#region Constructor

		public SpreadsheetPanel()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Add any constructor code after InitializeComponent call
			InitializeGrid();
			// InitializeLiterals must run before WireMenusAndButtons, which builds the context
			// menu from the labels it sets. InitializeGrid must run before both, because they wire
			// grid1.
			InitializeLiterals();
			// Fills the font name and font size combo lists that UpdateButtonBarItems and the
			// DownClosed handlers work with.
			InitializeLists();
			Dock = DockStyle.Fill;

			WireMenusAndButtons();

			// The layout is redone whenever the centre panel's client area or the grid itself
			// changes size.
			pnlCenter.ClientSizeChanged			+= new EventHandler(pnlCenter_ClientSizeChanged);
			grid1.SelectionChanged	+= new GridSelectionChangedEventHandler(grid1_SelectionChanged);
			grid1.SizeChanged		+= new EventHandler(grid1_SizeChanged);

			// The resizing handlers only style the drag indicators; the size-changed handlers copy
			// the finished sizes into the step.
			grid1.ResizingColumns	+= new GridResizingColumnsEventHandler(grid1_ResizingColumns);
			grid1.ResizingRows		+= new GridResizingRowsEventHandler(grid1_ResizingRows);
			grid1.ColWidthsChanged	+= new GridRowColSizeChangedEventHandler(grid1_RowColSizeChanged);
			grid1.RowHeightsChanged	+= new GridRowColSizeChangedEventHandler(grid1_RowColSizeChanged);

			// ClipboardPaste and ClipboardPasted on the model bracket each paste, so the grid size
			// can be recorded before it and restored after it.
			grid1.ClipboardCanCut				+= new GridCutPasteEventHandler(grid1_clipboardCanCut);
			grid1.ClipboardCanPaste				+= new GridCutPasteEventHandler(grid1_ClipboardCanPaste);
			grid1.Model.ClipboardPaste			+= new GridCutPasteEventHandler(Model_ClipboardPaste);
			grid1.Model.ClipboardPasted			+= new GridCutPasteEventHandler(Model_ClipboardPasted);

			// Moving the current cell or merging cells keeps the toolbar state and merged values
			// consistent.
			grid1.CurrentCellMoved		+= new GridCurrentCellMovedEventHandler(grid1_CurrentCellMoved);
			grid1.CoveredRangesChanged	+= new GridCoveredRangesChangedEventHandler(grid1_CoveredRangesChanged);

			// Initialize the lock cell image
			m_oLockCellImg = new Bitmap(typeof(SpreadsheetPanel).Assembly.GetManifestResourceStream("Obsaro.PSLib.image.LockCell.bmp"));
			// Cyan pixels become transparent, the same key colour lockedImageList and biLock use.
			m_oLockCellImg.MakeTransparent(Color.Cyan);
			// CurrentCellMoved is already wired, so this first move to the first data cell also
			// loads that cell's style into the toolbar buttons.
			grid1.CurrentCell.MoveTo(1, 1);

			// Raised to the top of the z-order among the controls in pnlMenus.
			chkPromptPF.BringToFront();
			chkPromptPF.CheckedChanged += new EventHandler(chkPromptPF_CheckedChanged);

			bool bReadOnly		= false;

			// The three toolbars start enabled; PrepareUIForTestRun later disables them.
			xpToolBarBottom.Enabled = xpToolBarTop.Enabled = xpToolBarCenter.Enabled = !bReadOnly;
		}

		#endregion Constructor
		#region Run mode manipulation

		/// <summary>
		/// Switches the panel to run mode. Pending edits are committed, lock-marked cells lose
		/// their icon and become read-only, and the toolbars, context menu, clipboard and checkbox
		/// are switched off. The table is then autofitted.
		/// </summary>
		public void PrepareUIForTestRun()
		{
			// Pending edits are committed before locked cells are made read-only.
			if (grid1.CurrentCell != null && grid1.CurrentCell.IsEditing)
			{
				grid1.CurrentCell.EndEdit();
				// Moving to -1,-1 leaves no current cell, so no editor stays open during the run.
				grid1.CurrentCell.MoveTo(-1, -1);
			}

			// BeginUpdate and EndUpdate batch the per-cell changes so the grid repaints once, not
			// once per cell.
			grid1.BeginUpdate();
			for (int r = 1; r <= grid1.RowCount; r++)
			{
				for (int c = 1; c <= grid1.ColCount; c++)
				{
					// ImageIndex >= 0 is the lock marker throughout this class. For the run, the
					// icon is removed and the cell is made read-only.
					if (grid1[r, c].ImageIndex >= 0)
					{
						grid1[r, c].ResetImageList();
						grid1[r, c].ReadOnly = true;
					}
				}
			}
			// Only data cells 1..RowCount by 1..ColCount are scanned; headers at index 0 are not
			// touched here.
			grid1.EndUpdate();


			xpToolBarBottom.Enabled = xpToolBarTop.Enabled = xpToolBarCenter.Enabled = false;
			// Removing the context menu keeps format, autofit and border edits out of reach while
			// the toolbars are disabled.
			DropContextMenu();
			// Makes both clipboard check handlers refuse cut and paste for the duration of the
			// run.
			m_bDisableCutPasteEvents = true;

			// The Pass/Fail checkbox is hidden for the run and shown again by CleanupAfterTestRun.
			chkPromptPF.Visible = false;

			// The whole table is autofitted for the run.
			grid1.ColWidths.ResizeToFit(GridRangeInfo.Table());
			// Both widths and heights are fitted across the whole table, so the run shows every
			// cell's content at its natural size.
			grid1.RowHeights.ResizeToFit(GridRangeInfo.Table());
		}

		/// <summary>
		/// Returns the panel to edit mode after a run by committing any open edit and reversing the
		/// toolbar, context menu, clipboard and checkbox changes of PrepareUIForTestRun.
		/// </summary>
		public void CleanupAfterTestRun()
		{
			if (grid1.CurrentCell != null && grid1.CurrentCell.IsEditing)
			{
				grid1.CurrentCell.EndEdit();
				grid1.CurrentCell.MoveTo(-1, -1);
			}
			bool bReadOnly		= false;

			xpToolBarBottom.Enabled = xpToolBarTop.Enabled = xpToolBarCenter.Enabled = !bReadOnly;
			// A new ContextMenu is built from the labels InitializeLiterals stored, because
			// DropContextMenu discarded the old one.
			AddContextMenu();
			m_bDisableCutPasteEvents = false;

			chkPromptPF.Visible = true;
			// Reapplies the row heights and column widths stored in the step.
			CopyRowColSizesFromTestToGrid(SpreadsheetTest, grid1);
		}

		#endregion Run mode manipulation
		#region Layout management

		/// <summary>
		/// The base layout runs first so pnlCenter has its final size before DoLayout reads its
		/// client rectangle.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			DoLayout();
		}

		/// <summary>
		/// pnlCenter_ClientSizeChanged and grid1_SizeChanged both lead to DoLayout. DoLayout sets
		/// the grid's size itself, which can raise SizeChanged again; the second pass computes the
		/// same bounds.
		/// </summary>
		private void pnlCenter_ClientSizeChanged(object sender, EventArgs e)
		{
			DoLayout();
		}

		private void grid1_SizeChanged(object sender, EventArgs e)
		{
			DoLayout();
		}

		public override void OnDeactivated()
		{
			base.OnDeactivated ();
		}

		#endregion Layout management
		#region Spreadsheet events

		/// <summary>
		/// Button states follow the top-left cell of the changed range; an empty range leaves them
		/// as they are.
		/// </summary>
		private void grid1_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
		{
			if (e.Range.RangeType != GridRangeInfoType.Empty)
			{
				UpdateButtonBarItems(e.Range.Top, e.Range.Left);
			}
		}

		private void grid1_CurrentCellMoved(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellMovedEventArgs e)
		{
			// Row and column 0 are headers, and -1,-1 is the no-current-cell position used
			// elsewhere in this class.
			if (grid1.CurrentCell != null && grid1.CurrentCell.RowIndex > 0 && grid1.CurrentCell.ColIndex > 0)
			{
				UpdateButtonBarItems(grid1.CurrentCell.RowIndex, grid1.CurrentCell.ColIndex);
			}
		}

		/// <summary>
		/// Copies one cell's style into the toolbar. The three font toggles copy the font flags,
		/// each alignment button is checked only when it matches that cell, Lock follows the
		/// ImageIndex marker, and the combos show the face name and size. The toggle handlers read
		/// Checked back to choose the opposite value, so this must run after every style change.
		/// </summary>
		private void UpdateButtonBarItems(int ixTop, int ixLeft)
		{
			biBold.Checked		= grid1[ixTop, ixLeft].Font.Bold;
			biItalic.Checked	= grid1[ixTop, ixLeft].Font.Italic;
			biUnderline.Checked	= grid1[ixTop, ixLeft].Font.Underline;

			GridVerticalAlignment citVert = grid1[ixTop, ixLeft].VerticalAlignment;
			biTop.Checked		= citVert == GridVerticalAlignment.Top;
			biMiddle.Checked	= citVert == GridVerticalAlignment.Middle;
			biBottom.Checked	= citVert == GridVerticalAlignment.Bottom;

			GridHorizontalAlignment citHoriz = grid1[ixTop, ixLeft].HorizontalAlignment;
			biLeft.Checked		= citHoriz == GridHorizontalAlignment.Left;
			biCenter.Checked	= citHoriz == GridHorizontalAlignment.Center;
			biRight.Checked		= citHoriz == GridHorizontalAlignment.Right;
			// Same lock test used by PrepareUIForTestRun and ResyncToModel: any ImageIndex of 0 or
			// more counts as locked.
			biLock.Checked		= grid1[ixTop, ixLeft].ImageIndex >= 0;

			cmbFont.TextBoxValue	= grid1[ixTop, ixLeft].Font.Facename;
			// The size is a float shown with ToString, so a size of 10.5 appears as text that
			// cmbFontsize_DownClosed's int.TryParse would reject.
			cmbFontsize.TextBoxValue	= grid1[ixTop, ixLeft].Font.Size.ToString();
		}


		/// <summary>
		/// Runs for both ColWidthsChanged and RowHeightsChanged, so a user drag on either header
		/// edge saves the sizes into the step.
		/// </summary>
		private void grid1_RowColSizeChanged(object sender, GridRowColSizeChangedEventArgs e)
		{
			// The flag is set by CopyRowColSizesFromTestToGrid while it restores sizes.
			if (m_bDisableRowColSizeEventHandler == false)
			{
				CopyRowColSizesFromGridToTest(grid1, SpreadsheetTest);
				// DoLayout sizes the grid from the column and row totals, so any size change has
				// to be followed by a new layout.
				DoLayout();
			}
		}

        /// <summary>
        /// Rows and columns get the same indicator styling, but only a row resize closes an open
        /// cell editor first.
        /// </summary>
        private void grid1_ResizingRows(object sender, GridResizingRowsEventArgs e)
        {
            // An open cell editor is closed before a row resize starts.
            if (grid1.CurrentCell.IsEditing)
            {
                grid1.CurrentCell.Deactivate(false);
            }

            // BoundsIndicatorBorder and SizeIndicatorBorder set how the resize drag is drawn: a
            // thick black gradient border and a thick solid blue border.
            e.BoundsIndicatorBorder = new GridBorder(GridBorderStyle.ThickGradient, Color.Black, GridBorderWeight.Thick);
            e.SizeIndicatorBorder = new GridBorder(GridBorderStyle.Solid, Color.Blue, GridBorderWeight.Thick);
        }

        /// <summary>
        /// Same indicator borders as grid1_ResizingRows.
        /// </summary>
        private void grid1_ResizingColumns(object sender, GridResizingColumnsEventArgs e)
        {
            e.BoundsIndicatorBorder = new GridBorder(GridBorderStyle.ThickGradient, Color.Black, GridBorderWeight.Thick);
            e.SizeIndicatorBorder = new GridBorder(GridBorderStyle.Solid, Color.Blue, GridBorderWeight.Thick);
        }
		#endregion Spreadsheet events
		#region Clipboard events

		private void grid1_clipboardCanCut(object sender, GridCutPasteEventArgs e)
		{
			// The flag is set during a test run, so cut is reported as not allowed.
			if (m_bDisableCutPasteEvents)
			{
				e.Handled		= true;
				e.Result		= false;
				return;
			}
			// Outside a run, cut is reported handled and allowed.
			e.Handled			= e.Result				= true;
		}

		/// <summary>
		/// Runs after the paste has finished, together with Model_ClipboardPaste.
		/// </summary>
		private void Model_ClipboardPasted(object sender, GridCutPasteEventArgs e)
		{
			// Setting the counts back to the recorded values drops any rows or columns the paste
			// added, along with the pasted values that landed in them.
			grid1.RowCount = this.m_icRowsBeforePaste;
			grid1.ColCount = this.m_icColsBeforePaste;
		}

		/// <summary>
		/// Records the size before a paste so Model_ClipboardPasted can put it back. Any rows or
		/// columns the paste added are removed again, and the grid keeps its dimensions.
		/// </summary>
		private void Model_ClipboardPaste(object sender, GridCutPasteEventArgs e)
		{
			m_icRowsBeforePaste = grid1.RowCount;
			m_icColsBeforePaste = grid1.ColCount;
		}

		private void grid1_ClipboardCanPaste(object sender, GridCutPasteEventArgs e)
		{
			if (m_bDisableCutPasteEvents)
			{
				e.Handled		= true;
				e.Result		= false;
				return;
			}
			e.Handled			= e.Result				= true;
			// The paste is offered against the current selection ranges.
			e.RangeList			= grid1.Selections.Ranges;
		}

		/// <summary>
		/// When cells are merged, a value from inside the new covered range is moved to its
		/// top-left cell, the only cell that shows. The break leaves only the column loop, so each
		/// row holding a value writes it in turn and the last such row wins. Merging A1:B2 with
		/// values in B1 and A2 leaves A2's value in A1.
		/// </summary>
		private void grid1_CoveredRangesChanged(object sender, GridCoveredRangesChangedEventArgs e)
		{
			// SetOrReset is true only when ranges are being merged; unmerging leaves the values
			// where they are.
			if (e.SetOrReset)
			{
				foreach (GridRangeInfo oGRI in e.Ranges)
				{
					// Offsets r and c are relative to the range, so ixRow and ixCol walk every
					// cell from Top,Left to Top+Height-1,Left+Width-1.
					for (int r = 0; r < oGRI.Height; r++)
					{
						for (int c = 0; c < oGRI.Width; c++)
						{
							int ixRow = (r + oGRI.Top);
							int ixCol = (c + oGRI.Left);
							// Whitespace-only values count as empty. The top-left cell is checked
							// too, so a value already there stays only if no later row holds a
							// value.
							if (String.IsNullOrWhiteSpace(grid1[ixRow, ixCol].CellValue.ToString()) == false)
							{
								grid1[oGRI.Top, oGRI.Left].CellValue = grid1[ixRow, ixCol].CellValue;
								break;
							}
						}
					}
				}
			}
		}

		#endregion Clipboard events

		#region Menu and Button management
		#region Standard handlers and property setters

		private void ContextMenu_Click(Object oSender, EventArgs e)
		{
			int ixMenu                = ((MenuItem) oSender).Index;

			// These indices follow the item order in AddContextMenu, so both must change together.
			switch(ixMenu)
			{
				case 0:
					// The Syncfusion format dialog edits the grid directly. On OK the whole grid
					// is saved to the step; on cancel nothing is copied.
					using( GridFormatCellDialog oGributes = new GridFormatCellDialog(grid1) )
					{
						if (DialogResult.OK == oGributes.ShowDialog(TopLevelControl))
						{
							// The whole grid is written back because the dialog can change any
							// style property of the selection.
							CopyGridToTest(grid1, SpreadsheetTest);
						}
					}
					break;

				case 1:
					ResizeSelectedRangesToFit();
					break;

				case 2:
					using (PropertyGridDialog  dialog = new PropertyGridDialog ())
					{
						int ixRow, ixCol;
						GetReferenceRowCol(out ixRow, out ixCol);

						GridStyleInfo oSI = grid1[ixRow, ixCol];
						
						// The reference cell's borders are edited through the wrapper. The
						// resulting borders are then applied to every selected range and saved to the
						// step.
						dialog.PropertyGrid.SelectedObject = new GridBordersInfoWrapper(oSI.Borders);
						if (DialogResult.OK == dialog.ShowDialog(TopLevelControl))
						{
							// The new style carries only Borders, so the StyleModifyType.Changes
							// merge in ApplyToSelectedRanges leaves fonts, colours and locks
							// alone.
							GridStyleInfo oBordersSI = new GridStyleInfo();
							oBordersSI.Borders = oSI.Borders;
							ApplyToSelectedRanges(oBordersSI);
							CopyGridToTest(grid1, SpreadsheetTest);
						}
					}
					break;
			}
		}

		private void FontStyle_Click(Object oSender, EventArgs e)
		{
			GridStyleInfo oSI		= new GridStyleInfo();
			// Tag holds the FontStyle value that WireMenusAndButtons gives each of the three
			// toggle buttons.
			BarItem oButton			= (BarItem) oSender;

			// The new value is the opposite of the button's state, which mirrors the reference
			// cell, so a mixed selection all takes the opposite of that cell.
			// ApplyToSelectedRanges then refreshes the button from the grid.
			switch((FontStyle) oButton.Tag)
			{
				case FontStyle.Bold:
					oSI.Font.Bold			= ! oButton.Checked;
					break;

				case FontStyle.Italic:
					oSI.Font.Italic			= ! oButton.Checked;
					break;
				
				case FontStyle.Underline:
					oSI.Font.Underline		= ! oButton.Checked;
					break;
			}
			ApplyToSelectedRanges(oSI);
		}

		private void biLock_Click(Object oSender, EventArgs e)
		{
			BarItem oButton			= (BarItem) oSender;
			GridStyleInfo oSI     = new GridStyleInfo();

			// The image list goes on for unlocking too. Only the index decides the state, and -1
			// is read everywhere as unlocked.
			oSI.ImageList			= this.lockedImageList;
			// Checked mirrors the reference cell. The whole selection is locked when that cell is
			// unlocked and unlocked otherwise; -1 clears the marker.
			oSI.ImageIndex			= (biLock.Checked == false) ? lockedImageList.Images.IndexOfKey("LockCell.bmp") : -1;
			// lockedImageList has a single image keyed "LockCell.bmp" at index 0, so locking
			// stores ImageIndex 0 and the tests for ImageIndex >= 0 then find it.
			ApplyToSelectedRanges(oSI);
		}

		/// <summary>
		/// Tag holds the alignment value set in WireMenusAndButtons. The handler applies it and
		/// then lets ApplyToSelectedRanges refresh which button is checked; VerticalAlignment_Click
		/// works the same way.
		/// </summary>
		private void HorizontalAlignment_Click(Object oSender, EventArgs e)
		{
			GridStyleInfo oSI		= new GridStyleInfo();
			oSI.HorizontalAlignment	= (GridHorizontalAlignment) ((BarItem) oSender).Tag;
			ApplyToSelectedRanges(oSI);
		}

		private void VerticalAlignment_Click(Object oSender, EventArgs e)
		{
			GridStyleInfo oSI		= new GridStyleInfo();
			oSI.VerticalAlignment	= (GridVerticalAlignment) ((BarItem) oSender).Tag;
			ApplyToSelectedRanges(oSI);
		}

		/// <summary>
		/// biUndo_Click and biRedo_Click act on the grid's own command stack. ResyncToModel clears
		/// that stack whenever a different step is loaded.
		/// </summary>
		private void  biUndo_Click(object sender, EventArgs e)
		{
			// Undo and redo are skipped while a command transaction is open.
			if(grid1.CommandStack.InTransaction == false)
			{
				grid1.CommandStack.Undo();
			}
		}

		private void  biRedo_Click(object sender, EventArgs e)
		{
			// Same rule as undo: a redo is skipped while a command transaction is open.
			if(grid1.CommandStack.InTransaction == false)
			{
				grid1.CommandStack.Redo();
			}
		}

		private void biRowColLabelsVisible_Click(Object oSender, EventArgs e)
		{
			// Both label items share this handler and are told apart by comparing the sender, not
			// by their Tags.
			if ( (BarItem) oSender == biRowLabelsVisible )
			{
				// The frozen count is held and cleared while header visibility changes, then
				// restored. The new visibility goes to both the grid and the step, and the button
				// re-reads its state from the grid.
				int frozenCols				= grid1.Cols.FrozenCount;
				grid1.Cols.FrozenCount		= 0;
				SpreadsheetTest.ShowRowHeaders	=
				grid1.ShowRowHeaders		=  ! biRowLabelsVisible.Checked;
				biRowLabelsVisible.Checked	= grid1.ShowRowHeaders;
				// preserve frozen columns
				grid1.Cols.FrozenCount		= frozenCols;
			}
			else
			{
				int frozenRows				= grid1.Rows.FrozenCount;
				grid1.Rows.FrozenCount		= 0;
				SpreadsheetTest.ShowColHeaders	=
				grid1.ShowColumnHeaders		=  ! biColLabelsVisible.Checked;
				biColLabelsVisible.Checked	= grid1.ShowColumnHeaders;
				// preserve frozen rows
				grid1.Rows.FrozenCount		= frozenRows;
			}
		}

		/// <summary>
		/// Called both by the drop-down buttons and by colorUIText_ColorSelected, which passes the
		/// bar item so its Tag is readable.
		/// </summary>
		private void btnTextColor_Click(object sender, EventArgs e)
		{
			string sWhichColor = (string)((BarItem)sender).Tag;
			GridStyleInfo oSI = new GridStyleInfo();

			// FG sets the text colour and BG sets a solid interior brush. Clicking the button
			// itself reapplies the colour last picked.
			if (FG == sWhichColor)
			{
				oSI.TextColor = colorUITextFG.SelectedColor;
			} 
			else if (BG == sWhichColor)
			{
				// A BrushInfo built from one colour gives a solid cell background.
				oSI.Interior = new Syncfusion.Drawing.BrushInfo(colorUITextBG.SelectedColor);
			}
			ApplyToSelectedRanges(oSI);
		}

		private void colorUIText_ColorSelected(object sender, EventArgs e)
		{
			// Routing depends on the control's Name. Any control not named "colorUITextFG" is
			// handled as the background picker.
			if ("colorUITextFG" ==  ((ColorUIControl)sender).Name)
			{
				// The swatch strip on the button icon is repainted before the popup closes, so the
				// button shows the colour that later clicks on it will reapply.
				this.UpdateSwatchImageColor(biTextFG, colorUITextFG.SelectedColor);
				colorPickerText.HidePopup();
				// Passes the bar item as sender so btnTextColor_Click picks foreground or
				// background from its Tag.
				btnTextColor_Click(biTextFG, null);
			}
			else
			{
				this.UpdateSwatchImageColor(biTextBG, colorUITextBG.SelectedColor);
				colorPickerBG.HidePopup();
				btnTextColor_Click(biTextBG, null);
			}
		}

		/// <summary>
		/// The combo's text when the list closes, chosen or typed, becomes the face name of every
		/// selected cell.
		/// </summary>
		private void cmbFont_DownClosed(object sender, EventArgs e)
		{
			GridStyleInfo oSI		= new GridStyleInfo();
			oSI.Font.Facename		= this.cmbFont.TextBoxValue;
			ApplyToSelectedRanges(oSI);
		}

		/// <summary>
		/// Sizes are applied on DownClosed only; text typed into the box without opening the list
		/// is not applied by this handler.
		/// </summary>
		private void cmbFontsize_DownClosed(object sender, EventArgs e)
		{
			GridStyleInfo oSI		= new GridStyleInfo();
			// Only whole numbers parse here, matching the choice list.
			int ptSize;
			if (int.TryParse(this.cmbFontsize.TextBoxValue, out ptSize) == false)
			{
				System.Media.SystemSounds.Beep.Play();
				return;
			}
			// The whole-number size is widened to float for Font.Size; 12 becomes 12.0f.
			oSI.Font.Size			= (float) ptSize;
			ApplyToSelectedRanges(oSI);
		}

		private void  txtRows_TextBoxItemBound(object sender, TextBoxItemBoundEventArgs args)
		{
			// Copies the bar item's ROW, COL, FROZR or FROZC tag onto the hosted TextBox so the
			// shared Validating handler knows which count it edits.
			args.TextBox.Tag		= ((BarItem) sender).Tag;
			// Both handlers are attached to each hosted TextBox, so Enter and loss of focus go
			// through the same validation.
			args.TextBox.Validating	+= new System.ComponentModel.CancelEventHandler(TextBox_Validating);
			args.TextBox.KeyPress	+= new KeyPressEventHandler(TextBox_KeyPress);
		}

		private void TextBox_KeyPress(Object oSender, KeyPressEventArgs e)
		{
			// Enter applies the value without waiting for focus to leave. The key is marked
			// handled only when the value was accepted.
			if (e.KeyChar == '\r')
			{
				// A new CancelEventArgs starts with Cancel false, so only a non-integer entry
				// makes it true.
				System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs();
				TextBox_Validating(oSender, args);

				e.Handled				= (args.Cancel == false);
			}
		}

		/// <summary>
		/// The Tag copied in txtRows_TextBoxItemBound selects the target: ROW and COL change the
		/// grid size, and FROZR and FROZC change the frozen counts in both the grid and the step.
		/// </summary>
		private void TextBox_Validating(object oSender, System.ComponentModel.CancelEventArgs e)
		{
			string	sNewValue							= ((TextBoxBase) oSender).Text;
			string	sType								= (string) ((TextBoxBase) oSender).Tag;

			// Blank text is ignored and accepted. Text that is not an integer beeps and cancels,
			// which keeps focus in the box.
			if ( String.IsNullOrWhiteSpace(sNewValue) == false)
			{
				int icNewValue;
				if (int.TryParse(sNewValue, out icNewValue))
				{
					switch (sType)
					{
						case ROW:
							grid1.RowCount = icNewValue;
							break;

						case COL:
							grid1.ColCount = icNewValue;
							break;

						case FROZR:
							// Frozen counts are written to both the grid and the step.
							SpreadsheetTest.FrozenRows	= grid1.Rows.FrozenCount = icNewValue;
							break;

						case FROZC:
							SpreadsheetTest.FrozenCols = grid1.Cols.FrozenCount = icNewValue;
							break;
					}
                    // Only row and column count changes resize the stored size arrays and redo the
                    // layout.
                    if ((ROW == sType) || (COL == sType))
                    {
                        // After a count change the size arrays are rebuilt to the new length.
                        // Growing from 10 to 12 rows makes RowHeights 13 entries long.
                        CopyRowColSizesFromGridToTest(grid1, SpreadsheetTest);
                        DoLayout();
                    }
				}
				else
				{
					System.Media.SystemSounds.Beep.Play();
					e.Cancel = true;
				}
			}
		}

		private void biCutCpyPaste_Click(object sender, EventArgs e)
		{
			if (sender == biPaste)
			{
				// Paste runs through the grid model, so the ClipboardCanPaste, ClipboardPaste and
				// ClipboardPasted handlers all take part before the grid is saved.
				grid1.Model.CutPaste.Paste();
				CopyGridToTest(grid1, SpreadsheetTest);
			}
			else
			{
				// Cut and copy refuse more than one selection range. Paste and cut write the grid
				// back to the step; copy leaves it unchanged.
				if (grid1.Selections.Ranges.Count > 1)
				{
					MessageBox.Show(TopLevelControl, "$Cannot copy multiple selections", CysaRo.LocalizedStrings.SR.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (sender == biCut)
				{
					grid1.Model.CutPaste.Cut();
					CopyGridToTest(grid1, SpreadsheetTest);
				}
				else
				{
					grid1.Model.CutPaste.Copy();
				}
			}
			// Runs for cut, copy and paste alike, so the grid is sized to its content again after
			// any of them.
			DoLayout();
		}

		/// <summary>
		/// Copies every cell of the table, whatever is selected, using GridClipboardHelper; the
		/// step is not changed.
		/// </summary>
		private void biCopyAll_Click(object sender, EventArgs e)
		{
			GridClipboardHelper.ClipboardCopy(this.grid1, GridRangeInfo.Table());
		}

		/// <summary>
		/// Writes the grid to a new one-sheet workbook. The file format follows the chosen file
		/// name.
		/// </summary>
		private void biExportExcel_Click(object sender, EventArgs e)
		{
        	//Create instance for excel engine
			ExcelEngine excelEngine		= new ExcelEngine();
			//Create instacnce for IApplication interface
			IWorkbook oWorkbook = excelEngine.Excel.Application.Workbooks.Create(1);
			//Create instacnce for excel to grid converter
			GridExcelConverterControl gridConverter = new GridExcelConverterControl();
			// The filter comes from the localized strings and ".xlsx" is the default extension
			// when the user types a bare name.
			SaveFileDialog saveFileDialog			= new SaveFileDialog();
			saveFileDialog.Filter					= PSLib.LocalizedStrings.SR.Filter_Excel;
			saveFileDialog.DefaultExt				= ".xlsx";
			saveFileDialog.CheckPathExists			= true;
			saveFileDialog.ValidateNames			= true;

			if ( saveFileDialog.ShowDialog() == DialogResult.OK )
			{
				// A name ending in ".xls" is written in the 97-2003 format; any other name is
				// written in the 2010 format.
				if (saveFileDialog.FileName.EndsWith(".xls"))
				{
					// The ".xls" test is case-sensitive, so "Book.xls" gets the 97-2003 format
					// while "Book.XLS" gets the 2010 format.
					oWorkbook.Version = ExcelVersion.Excel97to2003;
				}
				else
				{
					oWorkbook.Version = ExcelVersion.Excel2010;
				}
				// GridToExcel fills the first worksheet from the grid model before the save.
				gridConverter.GridToExcel(grid1.Model, oWorkbook.Worksheets[0]);
				oWorkbook.SaveAs(saveFileDialog.FileName);
			}
			// The workbook and engine are closed after the dialog whether the user saved or
			// cancelled.
			oWorkbook.Close();
			excelEngine.Dispose();
		}

		/// <summary>
		/// Reads the first worksheet of a chosen workbook into the grid. Any text colour that came
		/// in fully transparent is made opaque, the row and column boxes are updated, and the grid
		/// is saved to the step.
		/// </summary>
		private void biImportExcel_Click(object sender, EventArgs e)
		{
			//Create instance for excel engine
			ExcelEngine excelEngine = new ExcelEngine();
			//Create instacnce for IApplication interface
			IApplication application = excelEngine.Excel;
			//Create instacnce for excel to grid converter
			GridExcelConverterControl gridConverter = new GridExcelConverterControl();

			// The dialog opens in the user's Documents folder.
			OpenFileDialog openFileDialog			= new OpenFileDialog();
			openFileDialog.Filter = PSLib.LocalizedStrings.SR.Filter_Excel;
			openFileDialog.DefaultExt = ".xlsx";
			openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			try
			{
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					// ExcelOpenType.Automatic lets the library detect the file format from the
					// file itself.
					IWorkbook workbook = application.Workbooks.Open(openFileDialog.FileName, ExcelOpenType.Automatic);
					IWorksheet worksheet = workbook.Worksheets[0];
					// Only the first worksheet is read; any other sheets in the workbook are
					// ignored.
					gridConverter.ExcelToGrid(worksheet, grid1.Model);

                    // Contrary to the documentation, importing a cell doesn't copy alpha from importing sheet.
                    grid1.BeginUpdate();
                    for (int r = 1; r <= grid1.RowCount; r++)
					{
						for (int c = 1; c <= grid1.ColCount; c++)
						{
                            // Only fully transparent colours are touched: the RGB value is kept
                            // and alpha is forced to 255.
                            if (grid1[r, c].TextColor.A == 0)
                            {
                                // Color.FromArgb(255, color) keeps the RGB channels, so an
                                // imported ARGB (0, 255, 0, 0) becomes (255, 255, 0, 0), opaque
                                // red.
                                grid1[r, c].TextColor = Color.FromArgb(255, grid1[r, c].TextColor);
                            }
                        }
					}
                    grid1.EndUpdate();

                    grid1.Refresh();
					// The workbook is closed only on this success path; the finally block disposes
					// the engine in every case.
					workbook.Close();
					// The toolbar boxes follow the imported sheet's size before the grid is saved
					// to the step.
					txtCols.TextBoxValue = grid1.ColCount.ToString();
					// The count boxes are set directly; the new values are not run through
					// TextBox_Validating.
					txtRows.TextBoxValue = grid1.RowCount.ToString();

                    CopyGridToTest(grid1, SpreadsheetTest);
				}
			}
			catch (Exception ex)
			{
				// When opening or converting throws, the message is shown and the step is not
				// updated, since CopyGridToTest never runs.
				MessageBox.Show(ex.Message.ToString());
			}
			finally
			{
				excelEngine.Dispose();
			}
		}

		/// <summary>
		/// Converts the grid through a one-sheet workbook, as the Excel export does, but saves only
		/// the first worksheet as a text file.
		/// </summary>
		private void biExportCsv_Click(object sender, EventArgs e)
		{
			//Create instance for excel engine
			ExcelEngine excelEngine		= new ExcelEngine();
			//Create instacnce for IApplication interface
			IWorkbook oWorkbook = excelEngine.Excel.Application.Workbooks.Create(1);
			//Create instacnce for excel to grid converter
			GridExcelConverterControl gridConverter = new GridExcelConverterControl();
			// The filter and default extension are set for CSV.
			SaveFileDialog saveFileDialog			= new SaveFileDialog();
			saveFileDialog.Filter					= PSLib.LocalizedStrings.SR.Filter_CSV;
			saveFileDialog.DefaultExt				= ".csv";
			saveFileDialog.CheckPathExists			= true;
			saveFileDialog.ValidateNames			= true;

			if ( saveFileDialog.ShowDialog() == DialogResult.OK )
			{
				// The grid is copied into the worksheet only after the user confirms a file name.
				gridConverter.GridToExcel(grid1.Model, oWorkbook.Worksheets[0]);
				// The file is comma-separated and ASCII-encoded, so characters outside ASCII are
				// written as '?'.
				oWorkbook.Worksheets[0].SaveAs(saveFileDialog.FileName, ",", Encoding.ASCII);
			}
			// Closed and disposed after the dialog whether or not a file was written.
			oWorkbook.Close();
			excelEngine.Dispose();
		}

		/// <summary>
		/// Loads a CSV file through the Excel engine into the grid and saves the result to the
		/// step.
		/// </summary>
		private void biImportCsv_Click(object sender, EventArgs e)
		{
			//Create instance for excel engine
			ExcelEngine excelEngine = new ExcelEngine();
			//Create instacnce for IApplication interface
			IApplication application		= excelEngine.Excel;
			// Stays null until the user confirms a file, and is closed only when the import
			// finishes without an exception.
			IWorkbook oWorkBook				= null;
			//Create instacnce for excel to grid converter
			GridExcelConverterControl gridConverter = new GridExcelConverterControl();

			OpenFileDialog openFileDialog			= new OpenFileDialog();
			openFileDialog.Filter					= PSLib.LocalizedStrings.SR.Filter_CSV;
			openFileDialog.DefaultExt				= ".csv";
			openFileDialog.InitialDirectory			= Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			try
			{
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					// ExcelOpenType.Automatic lets the engine detect the CSV layout, and the first
					// worksheet of the resulting workbook holds the rows.
					oWorkBook						= application.Workbooks.Open(openFileDialog.FileName, ExcelOpenType.Automatic);
					gridConverter.ExcelToGrid(oWorkBook.Worksheets[0], grid1.Model);
					grid1.Refresh();

                    CopyGridToTest(grid1, SpreadsheetTest);
                    oWorkBook.Close();
				}
			}
			catch (Exception ex)
			{
				// Errors are shown as a message box; the engine is still disposed in the finally
				// block.
				MessageBox.Show(ex.Message.ToString());
			}
			finally
			{
				excelEngine.Dispose();
			}
		}

		/// <summary>
		/// Prints through a Syncfusion GridPrintDocument built over the live grid, after the
		/// standard print dialog.
		/// </summary>
		private void biPrint_Click(object sender, EventArgs e)
		{
			if (this.grid1 != null)
			{
				try
				{
					GridPrintDocument gridPrintDocument = new GridPrintDocument(this.grid1);
					PrintDialog printDialog			=	new PrintDialog();
					printDialog.Document			=	gridPrintDocument;
					// AllowSelection lets the user print only the selected cells.
					printDialog.AllowSelection		=	true;
					// The print dialog allows printing a selection or a page range.
					printDialog.AllowSomePages		=	true;
					// Print runs only when the dialog returns OK.
					if (printDialog.ShowDialog() == DialogResult.OK)
						gridPrintDocument.Print();
				}
				catch (Exception e1)
				{
					MessageBox.Show(e1.Message.ToString());
				}
			}
		}

		/// <summary>
		/// Writes the checkbox state straight into the dispatcher's current step. ResyncToModel
		/// sets Checked from the step, which raises this handler too when the value changes.
		/// </summary>
		private void chkPromptPF_CheckedChanged(object sender, EventArgs e)
		{
			((SpreadsheetStep) ((PSDispatcher) base.Dispatcher).Test).PromptForPFRating = ((CheckBox) sender).Checked;
			// The change is reported to the model at once; this handler does not call
			// CopyGridToTest.
			NotifyModelChanged(false);
		}
		#endregion Standard handlers and property setters
		#region Grid/Test copying and initialization

		protected override void ResyncToModel()
		{
			// Order matters here. The grid still holds the previous step's edits, so they are
			// saved into that step before the grid is reloaded. A step with no grid data is seeded
			// with the default sheet first.
			SpreadsheetStep oFormerStep = SpreadsheetTest;
			// SpreadsheetTest reads m_oTest, so from this line on it returns the new step while
			// oFormerStep still holds the previous one.
			m_oTest = PSDispatcher.Test;

			// This is a reference comparison: a resync with the same step object skips the
			// save-back and the undo reset but still reloads the grid.
			if (oFormerStep != SpreadsheetTest)
			{
				if (oFormerStep != null)
				{
					CopyGridToTest(grid1, oFormerStep);
				}
				if (SpreadsheetTest.GridData == null)
				{
					InitializeSpreadsheetTest();
				}
			}

			// The grid is reloaded from the step on every call, including a resync for the same
			// step.
			CopyTestToGrid(SpreadsheetTest, grid1);
			if (oFormerStep != SpreadsheetTest)
			{
				// Clearing the stack while it is disabled keeps undo from reaching back into the
				// previous step's edits.
				grid1.CommandStack.Enabled = false;
				grid1.CommandStack.Clear();	// Without this the cell won't reflect the Find/Replace in the current form
				grid1.CommandStack.Enabled = true;

				grid1.CurrentCell.MoveTo(-1, -1);	// prevents cell from coming up in edit mode
				grid1.CurrentCell.MoveTo(1, 1);
				grid1.Focus();
			}

			// Setting Checked can raise chkPromptPF_CheckedChanged, which writes the same value
			// back to the step.
			chkPromptPF.Checked			= SpreadsheetTest.PromptForPFRating;
			txtRows.TextBoxValue		= grid1.RowCount.ToString();
			txtCols.TextBoxValue		= grid1.ColCount.ToString();
			txtFrozRows.TextBoxValue	= grid1.Rows.FrozenCount.ToString();
			txtFrozCols.TextBoxValue	= grid1.Cols.FrozenCount.ToString();
			// Registers this panel with the step as its ISpreadsheetUI.
			SpreadsheetTest.SpreadsheetUI	= this;

			// Every cell whose ImageIndex marks it locked, headers at index 0 included, gets
			// lockedImageList back so the lock icon has a list to draw from.
			grid1.BeginUpdate();
			for (int r = 0; r <= grid1.RowCount; r++)
			{
				for (int c = 0; c <= grid1.ColCount; c++)
				{
					if (grid1[r, c].ImageIndex >= 0)
					{
						grid1[r, c].ImageList	= lockedImageList;
					}
				}
			}
			grid1.EndUpdate();

			grid1.Refresh();
			DoLayout();
		}

		/// <summary>
		/// Saves the full sheet state of any SpreadsheetGrid into a step: data, sizes, covered
		/// ranges, frozen counts and header visibility. It then marks the model as needing a save.
		/// InitializeSpreadsheetTest uses it with a default grid that is not on screen.
		/// </summary>
		private void CopyGridToTest(SpreadsheetGrid oGrid, SpreadsheetStep oSpreadsheetTest)
		{
			// This is null when the model's test is not a SpreadsheetStep.
			if (oSpreadsheetTest == null)		{	return;	}

			// The step takes the grid's Data object as it is returned by the grid.
			oSpreadsheetTest.GridData			= oGrid.Data;
			CopyRowColSizesFromGridToTest(oGrid, oSpreadsheetTest);
			CopyCoveredRangesFromGridToTest(oGrid, oSpreadsheetTest);

			oSpreadsheetTest.FrozenRows			= oGrid.Rows.FrozenCount;
			oSpreadsheetTest.FrozenCols			= oGrid.Cols.FrozenCount;

			oSpreadsheetTest.ShowRowHeaders		= oGrid.ShowRowHeaders;
			oSpreadsheetTest.ShowColHeaders		= oGrid.ShowColumnHeaders;

			// Every caller reaching this line leaves the model flagged for saving, including the
			// seeding of a new step.
			PSDispatcher.ModelNeedsSave = true;
		}

		private void CopyRowColSizesFromGridToTest(SpreadsheetGrid oGrid, SpreadsheetStep oSpreadsheetTest)
		{
			if (oSpreadsheetTest == null)		{	return;	}

	 		// Slot 0 holds the header size, so a 10-row grid needs 11 entries. An array of the
	 		// right length is reused; an array of any other length is replaced.
	 		if (oSpreadsheetTest.RowHeights == null || oSpreadsheetTest.RowHeights.Length != oGrid.RowCount + 1)
			{
				oSpreadsheetTest.RowHeights			= new int[oGrid.RowCount + 1];
			}
	 		if (oSpreadsheetTest.ColWidths == null || oSpreadsheetTest.ColWidths.Length != oGrid.ColCount + 1)
			{
				oSpreadsheetTest.ColWidths			= new int[oGrid.ColCount + 1];
			}

			int ixRow, ixCol;
			for (ixRow = 0; ixRow <= oGrid.RowCount; ixRow++)
			{
				oSpreadsheetTest.RowHeights[ixRow]	= oGrid.RowHeights[ixRow];
			}
			for (ixCol = 0; ixCol <= oGrid.ColCount; ixCol++)
			{
				oSpreadsheetTest.ColWidths[ixCol]	= oGrid.ColWidths[ixCol];
			}
		}

		/// <summary>
		/// Builds a new list on each call, so ranges removed from the grid also disappear from the
		/// step.
		/// </summary>
		private void CopyCoveredRangesFromGridToTest(SpreadsheetGrid oGrid, SpreadsheetStep oSpreadsheetTest)
		{
			if (oSpreadsheetTest == null)		{	return;	}

			List<int[]> lCoveredRanges			= new List<int[]>();
			foreach (GridRangeInfo oGRI in oGrid.CoveredRanges)
			{
				// Stored as [top, left, height, width]; CopyCoveredRangesFromTestToGrid reads them
				// back in that order with FromTlhw.
				lCoveredRanges.Add(new int[] { oGRI.Top, oGRI.Left, oGRI.Height, oGRI.Width });
			}
			// The stored list replaces the previous one as a whole.
			oSpreadsheetTest.CoveredRanges		= lCoveredRanges;
		}


		private void CopyTestToGrid(SpreadsheetStep oSpreadsheetTest, SpreadsheetGrid oGrid)
		{
			// Data goes in first because the size loops that follow take their bounds from the
			// loaded row and column counts.
			oGrid.Model.Data			= oSpreadsheetTest.GridData;
			CopyRowColSizesFromTestToGrid(oSpreadsheetTest, oGrid);
			CopyCoveredRangesFromTestToGrid(oSpreadsheetTest, oGrid);

			// Each frozen count is also written to its toolbar box, so the boxes match the loaded
			// step.
			oGrid.Cols.FrozenCount		= oSpreadsheetTest.FrozenCols;
			txtFrozCols.TextBoxValue	= oGrid.Cols.FrozenCount.ToString();

			oGrid.Rows.FrozenCount		= oSpreadsheetTest.FrozenRows;
			txtFrozRows.TextBoxValue	= oGrid.Rows.FrozenCount.ToString();

			biRowLabelsVisible.Checked	=
			oGrid.ShowRowHeaders		= oSpreadsheetTest.ShowRowHeaders;

			biColLabelsVisible.Checked	=
			oGrid.ShowColumnHeaders		= oSpreadsheetTest.ShowColHeaders;

			// The step's FormulaContext is given to the grid with the rest of the loaded state.
			oGrid.FormulaContext		= oSpreadsheetTest.FormulaContext;
		}

		private void CopyRowColSizesFromTestToGrid(SpreadsheetStep oSpreadsheetTest, SpreadsheetGrid oGrid)
		{
			// Setting sizes here can raise ColWidthsChanged and RowHeightsChanged. The flag keeps
			// grid1_RowColSizeChanged from copying half-restored sizes back into the step partway
			// through the loop.
			m_bDisableRowColSizeEventHandler	= true;

			if (oSpreadsheetTest.RowHeights != null)
			{
				// The arrays are read at 0..RowCount and 0..ColCount, with slot 0 for the header.
				// They must hold at least RowCount + 1 and ColCount + 1 entries, as
				// CopyRowColSizesFromGridToTest writes them.
				for (int ixRow = 0; ixRow <= oGrid.RowCount; ixRow++)
				{
					// Each assignment can raise RowHeightsChanged; with the flag set,
					// grid1_RowColSizeChanged ignores it.
					oGrid.RowHeights[ixRow]				= oSpreadsheetTest.RowHeights[ixRow];
				}
			}
			if (oSpreadsheetTest.ColWidths != null)
			{
				for (int ixCol = 0; ixCol <= oGrid.ColCount; ixCol++)
				{
					oGrid.ColWidths[ixCol]				= oSpreadsheetTest.ColWidths[ixCol];
				}
			}
			// Cleared after both loops, so size changes made after this point are saved to the
			// step again.
			m_bDisableRowColSizeEventHandler	= false;
		}

		private void CopyCoveredRangesFromTestToGrid(SpreadsheetStep oSpreadsheetTest, SpreadsheetGrid oGrid)
		{
			// Existing covered ranges are dropped first so the grid holds only the step's ranges.
			// CoveredRanges must not be null.
			oGrid.ResetCoveredRanges();
			// Each stored entry is [top, left, height, width]; [2, 1, 2, 3] merges rows 2-3 across
			// columns 1-3.
			foreach (int[] aGRI in oSpreadsheetTest.CoveredRanges)
			{
				oGrid.CoveredRanges.Add(GridRangeInfo.FromTlhw(aGRI[0], aGRI[1], aGRI[2], aGRI[3]));
			}
		}

		private void InitializeSpreadsheetTest()
		{
			// Built without a parent, only to seed the new step's stored data.
			SpreadsheetGrid oGrid				= SpreadsheetGrid.CreateDefaultSpreadsheet(null);
			// The default grid's data, sizes, covered ranges, frozen counts and header flags all
			// go into the new step in one call.
			CopyGridToTest(oGrid, SpreadsheetTest);
		}
		#endregion Grid/Test copying and initialization
		#region Initialization

		/// <summary>
		/// Creates the visible grid before the literals and wiring that refer to grid1.
		/// </summary>
		private	void	InitializeGrid()
		{
			SuspendLayout();

			grid1					= SpreadsheetGrid.CreateDefaultSpreadsheet(pnlCenter);
			grid1.BorderStyle = BorderStyle.None;
			
			ResumeLayout(false); // leave for OnLayout to handle
		}

		/// <summary>
		/// Replaces the designer's placeholder texts, marked with a leading "$", with localized
		/// strings from the two LocalizedStrings classes. It also stores the three context menu
		/// labels.
		/// </summary>
		private void InitializeLiterals()
		{
			biPrint.Text = CysaRo.LocalizedStrings.SR.RtfBarPrint;
			biPrint.Tooltip = CysaRo.LocalizedStrings.SR.RtfBarPrintTT;
			biUndo.Text = CysaRo.LocalizedStrings.SR.RtfBarUndo;
			biUndo.Tooltip = CysaRo.LocalizedStrings.SR.RtfBarUndoTT;
			biRedo.Text = CysaRo.LocalizedStrings.SR.RtfBarRedo;
			biRedo.Tooltip = CysaRo.LocalizedStrings.SR.RtfBarRedoTT;
			biCut.Text = CysaRo.LocalizedStrings.SR.RtfBarCut;
			biCut.Tooltip = CysaRo.LocalizedStrings.SR.RtfBarCutTT;
			biCopy.Text = CysaRo.LocalizedStrings.SR.RtfBarCopy;
			biCopy.Tooltip = CysaRo.LocalizedStrings.SR.RtfBarCopyTT;
			biPaste.Text = CysaRo.LocalizedStrings.SR.RtfBarPaste;
			biPaste.Tooltip = CysaRo.LocalizedStrings.SR.RtfBarPasteTT;
			biTextFG.Tooltip = CysaRo.LocalizedStrings.SR.RtfBarTextColorTT;
			// The checkbox text comes from the shared string table, like the clipboard and undo
			// texts above it.
			chkPromptPF.Text = CysaRo.LocalizedStrings.SR.RtfPromptForPF;

            biLock.Text = PSLib.LocalizedStrings.SR.SprdshtBar_LockCells;

			pbiFile.Text			= PSLib.LocalizedStrings.SR.SprdshtBar_File;
			saveDlg.Filter			= PSLib.LocalizedStrings.SR.Filter_Text_RichText;

			lblRows.Text			= PSLib.LocalizedStrings.SR.SprdShtBar_Rows;
			lblCols.Text			= PSLib.LocalizedStrings.SR.SprdShtBar_Cols;
			lblFrozRows.Text		= PSLib.LocalizedStrings.SR.SprdShtBar_FrozRows;
			lblFrozCols.Text		= PSLib.LocalizedStrings.SR.SprdShtBar_FrozCols;
			cmbFont.Text			= PSLib.LocalizedStrings.SR.SprdShtBar_Font;

			biImportExcel.Text		= PSLib.LocalizedStrings.SR.SprdShtBar_ImportXls;
			biImportCsv.Text		= PSLib.LocalizedStrings.SR.SprdshtBar_ImportCvs;
			biExportExcel.Text		= PSLib.LocalizedStrings.SR.SprdshtBar_ExportXls;
			biExportCsv.Text		= PSLib.LocalizedStrings.SR.SprdshtBar_ExportCvs;
			biCopyAll.Text			= PSLib.LocalizedStrings.SR.SprdshtBar_CopyAll;

			pbiLabels.Text			= PSLib.LocalizedStrings.SR.SprdShtBar_Labels;
			biRowLabelsVisible.Text	= PSLib.LocalizedStrings.SR.SprdShtBar_RowLabels;
			biColLabelsVisible.Text	= PSLib.LocalizedStrings.SR.SprdShtBar_ColLabels;

			// These three labels are read only by AddContextMenu, which is first called from
			// WireMenusAndButtons.
			m_sLblFormatCells			= PSLib.LocalizedStrings.SR.SprdshtCMenu_FormatCells;
			m_sLblAutofit				= PSLib.LocalizedStrings.SR.SprdshtCMenu_Autofit;
			m_sLblCellBorders			= PSLib.LocalizedStrings.SR.SprdshtCMenu_CellBorders;
		}

		/// <summary>
		/// The font list is taken from the fonts installed when the panel is built; fonts added
		/// later do not appear.
		/// </summary>
		private void InitializeLists()
		{
			foreach (FontFamily ff in (new System.Drawing.Text.InstalledFontCollection()).Families)
			{
				// Family names go in as they are reported, in the collection's order.
				cmbFont.ChoiceList.Add(ff.Name);
			}
			// Offers sizes 8 through 24; 25 is excluded.
			for (int ptSize = 8; ptSize < 25; ptSize++)
			{
				cmbFontsize.ChoiceList.Add(ptSize.ToString());
			}
		}

		/// <summary>
		/// Connects every toolbar item to its handler and gives each shared handler's buttons the
		/// Tags it switches on. It then builds the context menu and ties the cell name and formula
		/// boxes to grid1.
		/// </summary>
		private void WireMenusAndButtons()
		{
				// Wire buttons

			biUndo.Click				+= new EventHandler(biUndo_Click);
			biRedo.Click				+= new EventHandler(biRedo_Click);

			// FontStyle_Click casts these Tags back to FontStyle, so every button wired to it
			// needs one.
			biBold.Tag					= FontStyle.Bold;
			biItalic.Tag				= FontStyle.Italic;
			biUnderline.Tag				= FontStyle.Underline;
			biBold.Click				+= new EventHandler(FontStyle_Click);
			biItalic.Click				+= new EventHandler(FontStyle_Click);
			biUnderline.Click			+= new EventHandler(FontStyle_Click);

			biLeft.Tag					= GridHorizontalAlignment.Left;
			biCenter.Tag				= GridHorizontalAlignment.Center;
			biRight.Tag					= GridHorizontalAlignment.Right;
			biLeft.Click				+= new EventHandler(HorizontalAlignment_Click);
			biCenter.Click				+= new EventHandler(HorizontalAlignment_Click);
			biRight.Click				+= new EventHandler(HorizontalAlignment_Click);

			biTop.Tag					= GridVerticalAlignment.Top;
			biMiddle.Tag				= GridVerticalAlignment.Middle;
			biBottom.Tag				= GridVerticalAlignment.Bottom;
			biTop.Click					+= new EventHandler(VerticalAlignment_Click);
			biMiddle.Click				+= new EventHandler(VerticalAlignment_Click);
			biBottom.Click				+= new EventHandler(VerticalAlignment_Click);

			biLock.Click				+= new EventHandler(biLock_Click);

			biTextFG.Tag				= FG;
			biTextBG.Tag				= BG;
			biTextFG.Click				+= new EventHandler(btnTextColor_Click);
			biTextBG.Click				+= new EventHandler(btnTextColor_Click);
			colorUITextFG.ColorSelected	+= new EventHandler(colorUIText_ColorSelected);
			colorUITextBG.ColorSelected	+= new EventHandler(colorUIText_ColorSelected);

			cmbFont.DownClosed			+= new EventHandler(this.cmbFont_DownClosed);
			cmbFontsize.DownClosed		+= new EventHandler(this.cmbFontsize_DownClosed);

			biRowLabelsVisible.Tag		= ROW;
			biColLabelsVisible.Tag		= COL;
			biRowLabelsVisible.Click	+= new EventHandler(biRowColLabelsVisible_Click);
			biColLabelsVisible.Click	+= new EventHandler(biRowColLabelsVisible_Click);

			biCut.Click					+= new EventHandler(biCutCpyPaste_Click);
			biCopy.Click				+= new EventHandler(biCutCpyPaste_Click);
			biPaste.Click				+= new EventHandler(biCutCpyPaste_Click);

			biCopyAll.Click				+= new EventHandler(biCopyAll_Click);
			biExportExcel.Click			+= new EventHandler(biExportExcel_Click);
			biImportExcel.Click			+= new EventHandler(biImportExcel_Click);
			biExportCsv.Click			+= new EventHandler(biExportCsv_Click);
			biImportCsv.Click			+= new EventHandler(biImportCsv_Click);
			biPrint.Click				+= new EventHandler(biPrint_Click);

			// These Tags are copied onto each hosted TextBox by txtRows_TextBoxItemBound and drive
			// the switch in TextBox_Validating.
			txtRows.Tag					= ROW;
			txtCols.Tag					= COL;
			txtFrozRows.Tag				= FROZR;
			txtFrozCols.Tag				= FROZC;
			// All four count boxes share one bound handler, and through it the same validation and
			// Enter handling.
			txtRows.TextBoxItemBound	+= new TextBoxItemBoundEventHandler(txtRows_TextBoxItemBound);
			txtCols.TextBoxItemBound	+= new TextBoxItemBoundEventHandler(txtRows_TextBoxItemBound);
			txtFrozRows.TextBoxItemBound	+= new TextBoxItemBoundEventHandler(txtRows_TextBoxItemBound);
			txtFrozCols.TextBoxItemBound	+= new TextBoxItemBoundEventHandler(txtRows_TextBoxItemBound);

			// Needs the labels from InitializeLiterals, which the constructor runs first.
			AddContextMenu();
			
			gridAwareTextBoxCellName.BackColor			= gridAwareTextBoxFormula.BackColor = Color.White;
			// The cell-name and formula boxes are wired to grid1 first, then hosted in their
			// toolbar items.
			gridAwareTextBoxCellName.WireGrid(grid1);
			textBoxBarItemCellName.WireGridAwareTextBox(gridAwareTextBoxCellName, grid1, true);
			gridAwareTextBoxFormula.WireGrid(grid1);
			textBoxBarItemFormula.WireGridAwareTextBox(gridAwareTextBoxFormula, grid1, false);
		}

		private void AddContextMenu()
		{
			// Item order sets the index that ContextMenu_Click switches on: 0 is format cells, 1
			// is autofit, 2 is borders.
			ContextMenu oContextMenu					= new ContextMenu();
			EventHandler oEH							= new EventHandler(ContextMenu_Click);
			oContextMenu.MenuItems.Add(new MenuItem(m_sLblFormatCells, oEH));
			oContextMenu.MenuItems.Add(new MenuItem(m_sLblAutofit, oEH));
            oContextMenu.MenuItems.Add(new MenuItem(m_sLblCellBorders, oEH));
			// Replaces any menu already on the grid.
			grid1.ContextMenu							= oContextMenu;
		}

		/// <summary>
		/// Pairs with AddContextMenu: PrepareUIForTestRun drops the menu and CleanupAfterTestRun
		/// builds a new one.
		/// </summary>
		private void DropContextMenu()
		{
			grid1.ContextMenu							= null;
		}

		#endregion Initialization
		#region Processing

		/// <summary>
		/// Merges a partial style into every selection range and into the current cell, refreshes
		/// the toolbar from the cell that was changed, and marks the model for saving. All toolbar
		/// formatting handlers end here.
		/// </summary>
		private void ApplyToSelectedRanges(GridStyleInfo oSI)
		{
			foreach (GridRangeInfo oRange in grid1.Selections.Ranges)
			{
				// Changes merges only the properties set on oSI. A style carrying just a colour
				// leaves fonts, borders and locks as they were.
				grid1.ChangeCells(oRange, oSI, StyleModifyType.Changes);
			}

			// The current cell is changed on its own as well, since it need not lie within
			// Selections.Ranges.
			if (grid1.CurrentCell != null && grid1.CurrentCell.RowIndex > 0 && grid1.CurrentCell.ColIndex > 0)
			{
				grid1.ChangeCells(CurCellRange, oSI, StyleModifyType.Changes);
				UpdateButtonBarItems(CurCellRange.Top, CurCellRange.Left);
			}
			else if (grid1.Selections.Ranges.Count > 0)
			{
				// ExpandRange turns whole-row, whole-column or table ranges into concrete cell
				// bounds within 1..RowCount and 1..ColCount.
				GridRangeInfo oFirst		= grid1.Selections.Ranges[0].ExpandRange(1, 1, grid1.RowCount, grid1.ColCount);
				UpdateButtonBarItems(oFirst.Top, oFirst.Left);
			}
			// Only the dirty flag is set here; the step's GridData is the object handed over by
			// CopyGridToTest.
			PSDispatcher.ModelNeedsSave = true;
		}

		/// <summary>
		/// Autofits widths and heights for each selected range and for the current cell, then flags
		/// the model for saving.
		/// </summary>
		private void ResizeSelectedRangesToFit()
		{
			// ExpandRanges turns whole-row, whole-column or table selections into concrete cell
			// ranges within the grid's size before ResizeToFit.
			foreach (GridRangeInfo oRange in grid1.Selections.Ranges.ExpandRanges(1, 1, grid1.RowCount, grid1.ColCount))
			{
				grid1.ColWidths.ResizeToFit(oRange);
				grid1.RowHeights.ResizeToFit(oRange);
				PSDispatcher.ModelNeedsSave = true;
			}

			// The current cell is fitted on its own because it need not lie inside any selection
			// range.
			if (grid1.CurrentCell != null && grid1.CurrentCell.RowIndex > 0 && grid1.CurrentCell.ColIndex > 0)
			{
				GridRangeInfo oCurrent		= GridRangeInfo.Cell(grid1.CurrentCell.RowIndex, grid1.CurrentCell.ColIndex);
				grid1.ColWidths.ResizeToFit(oCurrent);
				grid1.RowHeights.ResizeToFit(oCurrent);
				PSDispatcher.ModelNeedsSave = true;
			}
		}

		/// <summary>
		/// Picks the cell whose style the border dialog starts from: the current cell when there is
		/// one, else the top-left of the last selection range. With no current cell and column C
		/// selected, that is row 1, column 3.
		/// </summary>
		private void GetReferenceRowCol(out int ixRow, out int ixCol)
		{
			// Starts at the first data cell; both branches below then replace it.
			ixRow						= ixCol = 1;
			if (grid1.CurrentCell != null && grid1.CurrentCell.RowIndex > 0 && grid1.CurrentCell.ColIndex > 0)
			{
				ixRow					= grid1.CurrentCell.RowIndex;
				ixCol					= grid1.CurrentCell.ColIndex;
			}
			else
			{
				// With no usable current cell, the last selection range, expanded to real cells,
				// supplies the reference cell.
				GridRangeInfo oFirst	= grid1.Selections.Ranges[grid1.Selections.Ranges.Count - 1].ExpandRange(1, 1, grid1.RowCount, grid1.ColCount);
				ixRow					= oFirst.Top;
				ixCol					= oFirst.Left;
			}
		}

		#endregion Processing
		#region Helpers

		/// <summary>
		/// Wraps the current cell's position as a one-cell range for ChangeCells.
		/// </summary>
		private GridRangeInfo CurCellRange
		{
			get
			{
				// Callers must first check that CurrentCell is not null.
				return GridRangeInfo.Cell(grid1.CurrentCell.RowIndex, grid1.CurrentCell.ColIndex);
			}
		}

		// perhaps should be moved to gui
		private void UpdateSwatchImageColor(BarItem oItem, Color newColor)
		{
			// Overwrites a 14 by 3 pixel strip (x 1 to 14, y 13 to 15) with the picked colour, so
			// the icon must be at least 15 wide and 16 high or SetPixel throws. The edited copy
			// replaces the list entry.
			Bitmap oImage				=	new Bitmap(imgRegularIcons.Images[oItem.ImageIndex].Clone() as Image);

			for (int y = 13; y <= 15; y++)
			{
				for (int x = 1; x <= 14; x++)
				{
					oImage.SetPixel(x, y, newColor);
				}
			}
			// Writing the edited copy back replaces the image at the item's ImageIndex, so the
			// button's icon changes.
			imgRegularIcons.Images[oItem.ImageIndex] = oImage;
		}

		/// <summary>
		/// Sizes the grid to its content and centres it in pnlCenter, turning scrollbars on only
		/// when the panel caps the size.
		/// </summary>
		private void DoLayout()
		{
			SuspendLayout();

			// The grid is sized to its content plus 30 px, capped by the panel, and centred. With
			// columns totalling 400 in a 1000 px wide panel, width is 430 and left is (1000 - 430)
			// / 2 = 285. Left never drops below 2.
			int cx					= grid1.ColWidths.GetTotal(0, grid1.ColCount);
			int cy					= grid1.RowHeights.GetTotal(0, grid1.RowCount);
            grid1.Width             = Math.Min(30 + cx, pnlCenter.ClientRectangle.Width);
            // This uses grid1.Top before it is set below, which is 10 once a layout has run. With
            // a 600 px high panel, height is capped at 600 - 30 = 570.
            grid1.Height            = Math.Min(30 + cy, pnlCenter.ClientRectangle.Height - (grid1.Top + 20));

            grid1.Left				= Math.Max(2, (pnlCenter.ClientRectangle.Width - grid1.Width) / 2);
			grid1.Top				= 10;

			// Scrollbars are enabled only when the cap left the grid smaller than its content plus
			// the 30 px margin.
			grid1.HScrollBehavior	= grid1.Width < cx + 30 ?
										GridScrollbarMode.Enabled :
										GridScrollbarMode.Disabled;
			grid1.VScrollBehavior	= grid1.Height < cy + 30 ?
										GridScrollbarMode.Enabled :
										GridScrollbarMode.Disabled;
			// The scroll positions are reset and the scrollbars rebuilt to match the scroll
			// behaviours just chosen.
			grid1.HScroll			= grid1.VScroll = false;
			grid1.UpdateScrollBars();

			// ResumeLayout(false) does not run a pending layout pass, which would call back into
			// DoLayout through OnLayout.
			ResumeLayout(false);

		}

		#endregion Helpers
		#endregion Menu and Button management
		#region Properties

		private SpreadsheetStep SpreadsheetTest
		{
			get
			{
				// Null when the test is not a SpreadsheetStep; the copy helpers return early on
				// null.
				return m_oTest as SpreadsheetStep;
			}
		}

		public override string HelpContext
		{
			get
			{
				return "423";
			}
		}

		#endregion Properties

		#region Dispose and Designer Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the four parts created with it in InitializeComponent: both image
			// lists, the border layout and the tooltip.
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
		/// Designer-built layout. borderLayout1 places pnlMenus at the top, 105 px high, and
		/// pnlCenter in the centre. pnlMenus holds the three toolbars, the Pass/Fail checkbox and
		/// the two grid-aware text boxes, which sit at (-100, -100) until the bottom toolbar hosts
		/// them. pnlCenter starts with the two hidden colour picker popups; the grid is added later
		/// by InitializeGrid. lockedImageList has one image keyed "LockCell.bmp", and
		/// imgRegularIcons supplies the button icons by index.
		/// </summary>
		private void InitializeComponent()
		{
			this.components		= new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpreadsheetPanel));
			Syncfusion.Windows.Forms.MetroColorTable metroColorTable1 = new Syncfusion.Windows.Forms.MetroColorTable();
			Syncfusion.Windows.Forms.MetroColorTable metroColorTable2 = new Syncfusion.Windows.Forms.MetroColorTable();
			this.pnlMenus = new System.Windows.Forms.Panel();
			this.xpToolBarCenter = new Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar();
			this.cmbFont = new Syncfusion.Windows.Forms.Tools.XPMenus.ComboBoxBarItem();
			this.cmbFontsize = new Syncfusion.Windows.Forms.Tools.XPMenus.ComboBoxBarItem();
			this.biBold = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.imgRegularIcons = new System.Windows.Forms.ImageList(this.components);
			this.biItalic = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biUnderline = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biLeft = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biCenter = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biRight = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biTop = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biMiddle = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biBottom = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biTextFG = new Syncfusion.Windows.Forms.Tools.XPMenus.DropDownBarItem();
			this.colorPickerText = new Syncfusion.Windows.Forms.PopupControlContainer();
			this.colorUITextFG = new Syncfusion.Windows.Forms.ColorUIControl();
			this.biTextBG = new Syncfusion.Windows.Forms.Tools.XPMenus.DropDownBarItem();
			this.colorPickerBG = new Syncfusion.Windows.Forms.PopupControlContainer();
			this.colorUITextBG = new Syncfusion.Windows.Forms.ColorUIControl();
			this.biLock = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.chkPromptPF = new System.Windows.Forms.CheckBox();
			this.gridAwareTextBoxFormula = new Syncfusion.Windows.Forms.Grid.GridAwareTextBox();
			this.gridAwareTextBoxCellName = new Syncfusion.Windows.Forms.Grid.GridAwareTextBox();
			this.xpToolBarBottom = new Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar();
			this.textBoxBarItemCellName = new Obsaro.PSLib.UI.GridAwareTextBoxBarItem();
			this.textBoxBarItemFormula = new Obsaro.PSLib.UI.GridAwareTextBoxBarItem();
			this.xpToolBarTop = new Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar();
			this.pbiFile = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.biCopyAll = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biImportExcel = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biImportCsv = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biExportExcel = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biExportCsv = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biPrint = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.lblRows = new Syncfusion.Windows.Forms.Tools.XPMenus.StaticBarItem();
			this.txtRows = new Syncfusion.Windows.Forms.Tools.XPMenus.TextBoxBarItem();
			this.lblCols = new Syncfusion.Windows.Forms.Tools.XPMenus.StaticBarItem();
			this.txtCols = new Syncfusion.Windows.Forms.Tools.XPMenus.TextBoxBarItem();
			this.biCut = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biCopy = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biPaste = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biUndo = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biRedo = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.lblFrozRows = new Syncfusion.Windows.Forms.Tools.XPMenus.StaticBarItem();
			this.txtFrozRows = new Syncfusion.Windows.Forms.Tools.XPMenus.TextBoxBarItem();
			this.lblFrozCols = new Syncfusion.Windows.Forms.Tools.XPMenus.StaticBarItem();
			this.txtFrozCols = new Syncfusion.Windows.Forms.Tools.XPMenus.TextBoxBarItem();
			this.pbiLabels = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.biRowLabelsVisible = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.biColLabelsVisible = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.saveDlg = new System.Windows.Forms.SaveFileDialog();
			this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lockedImageList = new System.Windows.Forms.ImageList(this.components);
			this.pnlMenus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbFont)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbFontsize)).BeginInit();
			this.colorPickerText.SuspendLayout();
			this.colorPickerBG.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
			this.pnlCenter.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMenus
			// 
			this.pnlMenus.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlMenus.Controls.Add(this.xpToolBarCenter);
            this.pnlMenus.Controls.Add(this.chkPromptPF);
            this.pnlMenus.Controls.Add(this.gridAwareTextBoxFormula);
            this.pnlMenus.Controls.Add(this.gridAwareTextBoxCellName);
            this.pnlMenus.Controls.Add(this.xpToolBarBottom);
            this.pnlMenus.Controls.Add(this.xpToolBarTop);
            this.pnlMenus.Location = new System.Drawing.Point(0, 0);
			this.borderLayout1.SetMinimumSize(this.pnlMenus, new System.Drawing.Size(1194, 100));
			this.pnlMenus.Name = "pnlMenus";
			this.borderLayout1.SetPosition(this.pnlMenus, Syncfusion.Windows.Forms.Tools.BorderPosition.Top);
			this.borderLayout1.SetPreferredSize(this.pnlMenus, new System.Drawing.Size(1194, 105));
			this.pnlMenus.Size = new System.Drawing.Size(1194, 105);
			this.pnlMenus.TabIndex = 9;
			// 
			// xpToolBarCenter
			// 
			this.xpToolBarCenter.Bar.BarName = "";
			this.xpToolBarCenter.Bar.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.cmbFont,
            this.cmbFontsize,
            this.biBold,
            this.biItalic,
            this.biUnderline,
            this.biLeft,
            this.biCenter,
            this.biRight,
            this.biTop,
            this.biMiddle,
            this.biBottom,
            this.biTextFG,
            this.biTextBG,
            this.biLock});
			this.xpToolBarCenter.Bar.Manager = null;
			this.xpToolBarCenter.Bar.SeparatorIndices.AddRange(new int[] {
            0,
            1,
            2,
            3,
            4,
            5,
            6,
            8,
            11});
			this.xpToolBarCenter.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.xpToolBarCenter.Location = new System.Drawing.Point(8, 37);
            this.xpToolBarCenter.Name = "xpToolBarCenter";
			this.xpToolBarCenter.SeparatorIndices.AddRange(new int[] {
            0,
            1,
            2,
            3,
            4,
            5,
            6,
            8,
            11,
            14,
            17});
            this.xpToolBarCenter.Size = new System.Drawing.Size(598, 25);
			this.xpToolBarCenter.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.xpToolBarCenter.TabIndex = 13;
			this.xpToolBarCenter.Text = "xpToolBar3";
			// 
			// cmbFont
			// 
			this.cmbFont.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.cmbFont.ID = "$Font";
			this.cmbFont.MinWidth = 75;
			this.cmbFont.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.RaisedOuter;
			this.cmbFont.ShowToolTipInPopUp = false;
			this.cmbFont.Text = "$Font";
			// 
			// cmbFontsize
			// 
			this.cmbFontsize.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.cmbFontsize.ShowToolTipInPopUp = false;
			// 
			// biBold
			// 
			this.biBold.Checked = true;
			this.biBold.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biBold.ImageIndex = 14;
			this.biBold.ImageList = this.imgRegularIcons;
			this.biBold.ShowToolTipInPopUp = false;
			// 
			// imgRegularIcons
			// 
			this.imgRegularIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgRegularIcons.ImageStream")));
			this.imgRegularIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imgRegularIcons.Images.SetKeyName(0, "");
			this.imgRegularIcons.Images.SetKeyName(1, "");
			this.imgRegularIcons.Images.SetKeyName(2, "");
			this.imgRegularIcons.Images.SetKeyName(3, "");
			this.imgRegularIcons.Images.SetKeyName(4, "");
			this.imgRegularIcons.Images.SetKeyName(5, "");
			this.imgRegularIcons.Images.SetKeyName(6, "");
			this.imgRegularIcons.Images.SetKeyName(7, "");
			this.imgRegularIcons.Images.SetKeyName(8, "");
			this.imgRegularIcons.Images.SetKeyName(9, "");
			this.imgRegularIcons.Images.SetKeyName(10, "");
			this.imgRegularIcons.Images.SetKeyName(11, "");
			this.imgRegularIcons.Images.SetKeyName(12, "");
			this.imgRegularIcons.Images.SetKeyName(13, "");
			this.imgRegularIcons.Images.SetKeyName(14, "");
			this.imgRegularIcons.Images.SetKeyName(15, "");
			this.imgRegularIcons.Images.SetKeyName(16, "");
			this.imgRegularIcons.Images.SetKeyName(17, "");
			this.imgRegularIcons.Images.SetKeyName(18, "AlignTop.bmp");
			this.imgRegularIcons.Images.SetKeyName(19, "AlignMiddle.bmp");
			this.imgRegularIcons.Images.SetKeyName(20, "AlignBottom.bmp");
			this.imgRegularIcons.Images.SetKeyName(21, "textbg.bmp");
			// 
			// biItalic
			// 
			this.biItalic.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biItalic.ImageIndex = 15;
			this.biItalic.ImageList = this.imgRegularIcons;
			this.biItalic.ShowToolTipInPopUp = false;
			// 
			// biUnderline
			// 
			this.biUnderline.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biUnderline.ImageIndex = 16;
			this.biUnderline.ImageList = this.imgRegularIcons;
			this.biUnderline.ShowToolTipInPopUp = false;
			// 
			// biLeft
			// 
			this.biLeft.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biLeft.ImageIndex = 11;
			this.biLeft.ImageList = this.imgRegularIcons;
			this.biLeft.ShowToolTipInPopUp = false;
			this.biLeft.Tooltip = "$Left align";
			// 
			// biCenter
			// 
			this.biCenter.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biCenter.ImageIndex = 13;
			this.biCenter.ImageList = this.imgRegularIcons;
			this.biCenter.ShowToolTipInPopUp = false;
			this.biCenter.Tooltip = "$Center";
			// 
			// biRight
			// 
			this.biRight.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biRight.ImageIndex = 12;
			this.biRight.ImageList = this.imgRegularIcons;
			this.biRight.ShowToolTipInPopUp = false;
            this.biRight.Tooltip = "$Right align";
            // 
            // biTop
            // 
            this.biTop.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biTop.ImageIndex = 18;
			this.biTop.ImageList = this.imgRegularIcons;
			this.biTop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.biTop.ShowToolTipInPopUp = false;
			this.biTop.Tooltip = "$Top align";
			// 
			// biMiddle
			// 
			this.biMiddle.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biMiddle.ImageIndex = 19;
			this.biMiddle.ImageList = this.imgRegularIcons;
			this.biMiddle.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.biMiddle.ShowToolTipInPopUp = false;
			this.biMiddle.Tooltip = "$Middle align";
			// 
			// biBottom
			// 
			this.biBottom.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biBottom.ImageIndex = 20;
			this.biBottom.ImageList = this.imgRegularIcons;
			this.biBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.biBottom.ShowToolTipInPopUp = false;
			this.biBottom.Tooltip = "$Bottom align";
			// 
			// biTextFG
			// 
			this.biTextFG.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biTextFG.ImageIndex = 7;
			this.biTextFG.ImageList = this.imgRegularIcons;
			this.biTextFG.PopupControlContainer = this.colorPickerText;
			this.biTextFG.ShowToolTipInPopUp = false;
			this.biTextFG.Tooltip = "$Select text color";
			// 
			// colorPickerText
			// 
			this.colorPickerText.Controls.Add(this.colorUITextFG);
			this.colorPickerText.Location = new System.Drawing.Point(1097, 369);
			this.colorPickerText.Name = "colorPickerText";
			this.colorPickerText.Size = new System.Drawing.Size(216, 248);
			this.colorPickerText.TabIndex = 10;
			this.colorPickerText.Visible = false;
			// 
			// colorUITextFG
			// 
			this.colorUITextFG.ColorGroups = Syncfusion.Windows.Forms.ColorUIGroups.StandardColors;
			this.colorUITextFG.Dock = System.Windows.Forms.DockStyle.Fill;
			this.colorUITextFG.Flag = false;
			this.colorUITextFG.Location = new System.Drawing.Point(0, 0);
			this.colorUITextFG.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
			this.colorUITextFG.MetroForeColor = System.Drawing.Color.White;
			this.colorUITextFG.Name = "colorUITextFG";
			metroColorTable1.ArrowChecked = System.Drawing.Color.Black;
			metroColorTable1.ArrowInActive = System.Drawing.Color.White;
			metroColorTable1.ArrowNormal = System.Drawing.Color.Gray;
			metroColorTable1.ArrowPushed = System.Drawing.Color.Black;
			metroColorTable1.ScrollerBackground = System.Drawing.Color.White;
			metroColorTable1.ThumbChecked = System.Drawing.Color.Black;
			metroColorTable1.ThumbInActive = System.Drawing.Color.White;
			metroColorTable1.ThumbNormal = System.Drawing.Color.Gray;
			metroColorTable1.ThumbPushed = System.Drawing.Color.Black;
			this.colorUITextFG.ScrollMetroColorTable = metroColorTable1;
			this.colorUITextFG.SelectedColor = System.Drawing.Color.RosyBrown;
			this.colorUITextFG.Size = new System.Drawing.Size(216, 248);
			this.colorUITextFG.StandardTabName = "Web Colors";
			this.colorUITextFG.TabIndex = 0;
			// 
			// biTextBG
			// 
			this.biTextBG.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biTextBG.ImageIndex = 21;
			this.biTextBG.ImageList = this.imgRegularIcons;
			this.biTextBG.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.biTextBG.PopupControlContainer = this.colorPickerBG;
			this.biTextBG.ShowToolTipInPopUp = false;
			// 
			// colorPickerBG
			// 
			this.colorPickerBG.Controls.Add(this.colorUITextBG);
			this.colorPickerBG.Location = new System.Drawing.Point(1097, 101);
			this.colorPickerBG.Name = "colorPickerBG";
			this.colorPickerBG.Size = new System.Drawing.Size(216, 248);
			this.colorPickerBG.TabIndex = 11;
			this.colorPickerBG.Visible = false;
			// 
			// colorUITextBG
			// 
			this.colorUITextBG.ColorGroups = Syncfusion.Windows.Forms.ColorUIGroups.StandardColors;
			this.colorUITextBG.Dock = System.Windows.Forms.DockStyle.Fill;
			this.colorUITextBG.Flag = false;
			this.colorUITextBG.Location = new System.Drawing.Point(0, 0);
			this.colorUITextBG.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
			this.colorUITextBG.MetroForeColor = System.Drawing.Color.White;
			this.colorUITextBG.Name = "colorUITextBG";
			metroColorTable2.ArrowChecked = System.Drawing.Color.Black;
			metroColorTable2.ArrowInActive = System.Drawing.Color.White;
			metroColorTable2.ArrowNormal = System.Drawing.Color.Gray;
			metroColorTable2.ArrowPushed = System.Drawing.Color.Black;
			metroColorTable2.ScrollerBackground = System.Drawing.Color.White;
			metroColorTable2.ThumbChecked = System.Drawing.Color.Black;
			metroColorTable2.ThumbInActive = System.Drawing.Color.White;
			metroColorTable2.ThumbNormal = System.Drawing.Color.Gray;
			metroColorTable2.ThumbPushed = System.Drawing.Color.Black;
			this.colorUITextBG.ScrollMetroColorTable = metroColorTable2;
			this.colorUITextBG.SelectedColor = System.Drawing.Color.RosyBrown;
			this.colorUITextBG.Size = new System.Drawing.Size(216, 248);
			this.colorUITextBG.StandardTabName = "Web Colors";
			this.colorUITextBG.TabIndex = 0;
			// 
			// biLock
			// 
			this.biLock.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biLock.ID = "$Lock cells";
			this.biLock.Image = ((Syncfusion.Windows.Forms.Tools.XPMenus.ImageExt)(resources.GetObject("biLock.Image")));
			this.biLock.ImageTransparentColor = System.Drawing.Color.Cyan;
			this.biLock.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.CheckedNormal;
			this.biLock.ShowToolTipInPopUp = false;
			this.biLock.Text = "$Lock cells";
			// 
			// chkPromptPF
			// 
			this.chkPromptPF.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.chkPromptPF.BackColor = System.Drawing.Color.Transparent;
			this.chkPromptPF.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkPromptPF.Location = new System.Drawing.Point(934, 39);
			this.chkPromptPF.Name = "chkPromptPF";
			this.chkPromptPF.Size = new System.Drawing.Size(257, 24);
			this.chkPromptPF.TabIndex = 12;
			this.chkPromptPF.Text = "$Prompt for Pass/Fail rating";
			this.chkPromptPF.UseVisualStyleBackColor = false;
			// 
			// gridAwareTextBoxFormula
			// 
			this.gridAwareTextBoxFormula.DisabledBackColor = System.Drawing.SystemColors.Window;
			this.gridAwareTextBoxFormula.EnabledBackColor = System.Drawing.SystemColors.Window;
			this.gridAwareTextBoxFormula.Location = new System.Drawing.Point(-100, -100);
			this.gridAwareTextBoxFormula.Name = "gridAwareTextBoxFormula";
			this.gridAwareTextBoxFormula.Size = new System.Drawing.Size(100, 20);
			this.gridAwareTextBoxFormula.TabIndex = 10;
			// 
			// gridAwareTextBoxCellName
			// 
			this.gridAwareTextBoxCellName.DisabledBackColor = System.Drawing.SystemColors.Window;
			this.gridAwareTextBoxCellName.EnabledBackColor = System.Drawing.SystemColors.Window;
			this.gridAwareTextBoxCellName.Location = new System.Drawing.Point(-100, -100);
			this.gridAwareTextBoxCellName.Name = "gridAwareTextBoxCellName";
			this.gridAwareTextBoxCellName.Size = new System.Drawing.Size(100, 20);
			this.gridAwareTextBoxCellName.TabIndex = 9;
			// 
			// xpToolBarBottom
			// 
			this.xpToolBarBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.xpToolBarBottom.Bar.BarName = "";
			this.xpToolBarBottom.Bar.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.textBoxBarItemCellName,
            this.textBoxBarItemFormula});
			this.xpToolBarBottom.Bar.Manager = null;
			this.xpToolBarBottom.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.xpToolBarBottom.Location = new System.Drawing.Point(8, 69);
            this.xpToolBarBottom.Name = "xpToolBarBottom";
            this.xpToolBarBottom.Size = new System.Drawing.Size(2151, 23);
			this.xpToolBarBottom.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.xpToolBarBottom.TabIndex = 8;
			this.xpToolBarBottom.Text = "xpToolBar2";
			// 
			// textBoxBarItemCellName
			// 
			this.textBoxBarItemCellName.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.textBoxBarItemCellName.MinWidth = 100;
			this.textBoxBarItemCellName.ShowToolTipInPopUp = false;
			this.textBoxBarItemCellName.TextBoxValue = null;
			this.textBoxBarItemCellName.Value = null;
			// 
			// textBoxBarItemFormula
			// 
			this.textBoxBarItemFormula.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.textBoxBarItemFormula.MinWidth = 1000;
			this.textBoxBarItemFormula.ShowToolTipInPopUp = false;
			this.textBoxBarItemFormula.TextBoxValue = null;
			this.textBoxBarItemFormula.Value = null;
			// 
			// xpToolBarTop
			// 
			this.xpToolBarTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.xpToolBarTop.Bar.BarName = "";
			this.xpToolBarTop.Bar.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.pbiFile,
            this.lblRows,
            this.txtRows,
            this.lblCols,
            this.txtCols,
            this.biCut,
            this.biCopy,
            this.biPaste,
            this.biUndo,
            this.biRedo,
            this.lblFrozRows,
            this.txtFrozRows,
            this.lblFrozCols,
            this.txtFrozCols,
            this.pbiLabels});
			this.xpToolBarTop.Bar.Manager = null;
			this.xpToolBarTop.Bar.SeparatorIndices.AddRange(new int[] {
            0,
            1,
            3,
            5,
            8,
            10,
            12,
            14});
			this.xpToolBarTop.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.xpToolBarTop.Location = new System.Drawing.Point(8, 3);
            this.xpToolBarTop.Name = "xpToolBarTop";
			this.xpToolBarTop.SeparatorIndices.AddRange(new int[] {
            0,
            1,
            3,
            5,
            8,
            10,
            12,
            14,
            18});
            this.xpToolBarTop.Size = new System.Drawing.Size(1810, 25);
			this.xpToolBarTop.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.xpToolBarTop.TabIndex = 6;
			this.xpToolBarTop.Text = "xpToolBar1";
			// 
			// pbiFile
			// 
			this.pbiFile.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.pbiFile.ID = "$File";
			this.pbiFile.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.biCopyAll,
            this.biImportExcel,
            this.biImportCsv,
            this.biExportExcel,
            this.biExportCsv,
            this.biPrint});
			this.pbiFile.MetroColor = System.Drawing.Color.LightSkyBlue;
			this.pbiFile.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.RaisedOuter;
			this.pbiFile.SeparatorIndices.AddRange(new int[] {
            3,
            5,
            1});
			this.pbiFile.ShowToolTipInPopUp = false;
			this.pbiFile.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
			this.pbiFile.Text = "$File";
			// 
			// biCopyAll
			// 
			this.biCopyAll.ID = "$Copy entire grid to clipboard";
			this.biCopyAll.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.RaisedOuter;
			this.biCopyAll.ShowToolTipInPopUp = false;
			this.biCopyAll.Text = "$Copy entire grid to clipboard";
			// 
			// biImportExcel
			// 
			this.biImportExcel.ID = "$Import - Excel";
			this.biImportExcel.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.RaisedOuter;
			this.biImportExcel.ShowToolTipInPopUp = false;
			this.biImportExcel.Text = "$Import - Excel...";
			// 
			// biImportCsv
			// 
			this.biImportCsv.ID = "$Import - CSV";
			this.biImportCsv.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.RaisedOuter;
			this.biImportCsv.ShowToolTipInPopUp = false;
			this.biImportCsv.Text = "$Import - CSV...";
			// 
			// biExportExcel
			// 
			this.biExportExcel.ID = "$Export - Excel";
			this.biExportExcel.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.RaisedOuter;
			this.biExportExcel.ShowToolTipInPopUp = false;
			this.biExportExcel.Text = "$Export - Excel...";
			// 
			// biExportCsv
			// 
			this.biExportCsv.ID = "$Export - CSV...";
			this.biExportCsv.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.RaisedOuter;
			this.biExportCsv.ShowToolTipInPopUp = false;
			this.biExportCsv.Text = "$Export - CSV...";
			// 
			// biPrint
			// 
			this.biPrint.ID = "$Print...";
			this.biPrint.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.RaisedOuter;
			this.biPrint.ShowToolTipInPopUp = false;
			this.biPrint.Text = "$Print...";
			// 
			// lblRows
			// 
			this.lblRows.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.lblRows.ID = "Rows";
			this.lblRows.ShowToolTipInPopUp = false;
			this.lblRows.Text = "$Rows";
			// 
			// txtRows
			// 
			this.txtRows.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.txtRows.ID = "Row";
			this.txtRows.ShowToolTipInPopUp = false;
			this.txtRows.Value = "";
			// 
			// lblCols
			// 
			this.lblCols.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.lblCols.ID = "$Cols";
			this.lblCols.ShowToolTipInPopUp = false;
			this.lblCols.Text = "$Cols";
			// 
			// txtCols
			// 
			this.txtCols.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.txtCols.ShowToolTipInPopUp = false;
			this.txtCols.Value = "";
			// 
			// biCut
			// 
			this.biCut.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biCut.ImageIndex = 4;
			this.biCut.ImageList = this.imgRegularIcons;
			this.biCut.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.CheckedNormal;
			this.biCut.ShowToolTipInPopUp = false;
			this.biCut.Tooltip = "$Cut selection to clipboard";
			// 
			// biCopy
			// 
			this.biCopy.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biCopy.ID = "Copy";
			this.biCopy.ImageIndex = 5;
			this.biCopy.ImageList = this.imgRegularIcons;
			this.biCopy.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.CheckedNormal;
			this.biCopy.ShowToolTipInPopUp = false;
			this.biCopy.Tooltip = "$Copy selection to clipboard";
			// 
			// biPaste
			// 
			this.biPaste.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biPaste.ID = "Paste";
			this.biPaste.ImageIndex = 6;
			this.biPaste.ImageList = this.imgRegularIcons;
			this.biPaste.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.CheckedNormal;
			this.biPaste.ShortcutText = "Ctl-V, Shf-Ins";
			this.biPaste.ShowToolTipInPopUp = false;
			this.biPaste.Tooltip = "$Paste clipboard content";
			// 
			// biUndo
			// 
			this.biUndo.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biUndo.ID = "Undo";
			this.biUndo.ImageIndex = 2;
			this.biUndo.ImageList = this.imgRegularIcons;
			this.biUndo.ShowToolTipInPopUp = false;
			this.biUndo.Text = "$Undo";
			this.biUndo.Tooltip = "$Undo previous changes";
			// 
			// biRedo
			// 
			this.biRedo.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.biRedo.ID = "Redo";
			this.biRedo.ImageIndex = 3;
			this.biRedo.ImageList = this.imgRegularIcons;
			this.biRedo.ShowToolTipInPopUp = false;
			this.biRedo.Text = "$Redo";
			this.biRedo.Tooltip = "$Redo previous undone changes";
			// 
			// lblFrozRows
			// 
			this.lblFrozRows.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.lblFrozRows.ID = "$Frozen Rows";
			this.lblFrozRows.ShowToolTipInPopUp = false;
			this.lblFrozRows.Text = "$Frozen Rows";
			// 
			// txtFrozRows
			// 
			this.txtFrozRows.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.txtFrozRows.ShowToolTipInPopUp = false;
			this.txtFrozRows.Value = "";
			// 
			// lblFrozCols
			// 
			this.lblFrozCols.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.lblFrozCols.ID = "$Frozen Columns";
			this.lblFrozCols.ShowToolTipInPopUp = false;
			this.lblFrozCols.Text = "$Frozen Columns";
			// 
			// txtFrozCols
			// 
			this.txtFrozCols.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.txtFrozCols.ShowToolTipInPopUp = false;
			this.txtFrozCols.Value = "";
			// 
			// pbiLabels
			// 
			this.pbiLabels.CustomTextFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.pbiLabels.ID = "$Labels...";
			this.pbiLabels.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.biRowLabelsVisible,
            this.biColLabelsVisible});
			this.pbiLabels.MetroColor = System.Drawing.Color.LightSkyBlue;
			this.pbiLabels.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.RaisedOuter;
			this.pbiLabels.ShowToolTipInPopUp = false;
			this.pbiLabels.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
			this.pbiLabels.Text = "$Labels...";
			// 
			// biRowLabelsVisible
			// 
			this.biRowLabelsVisible.Checked = true;
			this.biRowLabelsVisible.ID = "$Show Row Labels";
			this.biRowLabelsVisible.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.RaisedOuter;
			this.biRowLabelsVisible.ShowToolTipInPopUp = false;
			this.biRowLabelsVisible.Text = "$Show Row Labels";
			// 
			// biColLabelsVisible
			// 
			this.biColLabelsVisible.Checked = true;
			this.biColLabelsVisible.ID = "$Show Column Labels";
			this.biColLabelsVisible.PaintStyle = Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.RaisedOuter;
			this.biColLabelsVisible.ShowToolTipInPopUp = false;
			this.biColLabelsVisible.Text = "$Show Column Labels";
			// 
			// saveDlg
			// 
			this.saveDlg.DefaultExt = "rtf";
			this.saveDlg.Filter = "Rich Text (RTF) Files|*.rtf|Text files|*.txt";
			this.saveDlg.RestoreDirectory = true;
			this.saveDlg.CheckPathExists = true;
			this.saveDlg.ValidateNames = true;
			// 
			// borderLayout1
			// 
			this.borderLayout1.ContainerControl = this;
			this.borderLayout1.HGap = 0;
			this.borderLayout1.VGap = 0;
			// 
			// pnlCenter
			// 
			this.pnlCenter.Controls.Add(this.colorPickerBG);
			this.pnlCenter.Controls.Add(this.colorPickerText);
			this.pnlCenter.Location = new System.Drawing.Point(0, 105);
			this.borderLayout1.SetMinimumSize(this.pnlCenter, new System.Drawing.Size(1194, 655));
			this.pnlCenter.Name = "pnlCenter";
			this.borderLayout1.SetPosition(this.pnlCenter, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
			this.borderLayout1.SetPreferredSize(this.pnlCenter, new System.Drawing.Size(780, 515));
			this.pnlCenter.Size = new System.Drawing.Size(1194, 655);
			this.pnlCenter.TabIndex = 12;
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// lockedImageList
			// 
			this.lockedImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("lockedImageList.ImageStream")));
			this.lockedImageList.TransparentColor = System.Drawing.Color.Cyan;
			this.lockedImageList.Images.SetKeyName(0, "LockCell.bmp");
			// 
			// SpreadsheetPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlMenus);
            this.Name = "SpreadsheetPanel";
			this.Size = new System.Drawing.Size(1194, 760);
            this.pnlMenus.ResumeLayout(false);
            this.pnlMenus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbFont)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbFontsize)).EndInit();
			this.colorPickerText.ResumeLayout(false);
			this.colorPickerBG.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
			this.pnlCenter.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Designer Code

	}
}
