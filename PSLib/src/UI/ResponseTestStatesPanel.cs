/*
 * Displays a grid of sources against five response-test states (prefault, offset, action, extend,
 * reset), binds its cells to the model and turns each edit into an undoable action. The
 * constructor builds a fixed skeleton with one placeholder source row and three Phasor controls in
 * the last row. ResyncToModel then rebuilds the source rows with SetSources and binds every cell
 * in ResyncGridToModel, which also sets m_ixRowPhasor. Edits arrive in CellChanged, which wraps
 * them in an UndoRedoAction, runs DoAction and calls NotifyModelChanged. Mouse presses on the
 * phasor row are forwarded to the Phasor under the cursor, which reports back through
 * phasor_PhasorChanging and phasor_PhasorChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Obsaro.Infrastructure;
using Obsaro.UI.Shared;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Util;
using Obsaro.UI.Grid;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using Obsaro.PSLib.Util;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Maintains the Sources State Matrix
	/// </summary>
	public class ResponseTestStatesPanel : ResponseTestLeafPanelBase, ICellChangeListener
	{
		/// <summary>
		/// Grid row of first source. (Top three rows are headers)
		/// </summary>
		private const int s_ixRowFirstSource = 4;

		/// <summary>
		/// Number of rows below the sources.
		/// </summary>
		private const int s_icRowsAtBottom = 5;
		private const int s_icColsInState = 4;

		/// <summary>
		/// First grid column of each response test state.
		/// </summary>
		private const int s_ixColState1 = 7;
		/// <summary>
		/// Resulting layout: 7-9 prefault amplitude, phase and frequency, 10 spacer, 11 offset, 12
		/// spacer, 13-21 action, 22 spacer, 23 extend, 24 spacer, 25-27 reset. The spacer columns
		/// are the 5-pixel invisible columns set in InitializeComponent.
		/// </summary>
		private const int s_ixColState2 = 11;
		private const int s_ixColState3 = 13;
		private const int s_ixColState4 = 23;
		private const int s_ixColState5 = 25;

		/// <summary>
		/// Column and row of the rotate phases button.
		/// </summary>
		private const int CROT = 1;
		/// <summary>
		/// RROT is a fixed row number, so it does not move when SetSources inserts or removes
		/// source rows.
		/// </summary>
		private const int RROT = 5;

		/// <summary>
		/// Columns of the source section.
		/// </summary>
		private const int ID = 1;
		/// <summary>
		/// Source columns 1 to 5 sit left of the first state column and are covered by the
		/// frozen-column count set in InitializeGrid.
		/// </summary>
		private const int LBL = 2;
		private const int CSWA = 3;
		private const int CBTN = 4;
		private const int DC = 5;

		/// <summary>
		/// Columns of the prefault and reset states.
		/// </summary>
		private const int AM1 = 7;
		/// <summary>
		/// AM1..FR1 equal s_ixColState1..+2 and AM5..FR5 equal s_ixColState5..+2, so each prefault
		/// and reset field has its own column.
		/// </summary>
		private const int PH1 = 8;
		private const int FR1 = 9;
		private const int AM5 = 25;
		private const int PH5 = 26;
		private const int FR5 = 27;

		/// <summary>
		/// Number of sources currently displayed.
		/// </summary>
		private int m_icSources;

		/// <summary>
		/// Source whose color is being selected.
		/// </summary>
		private int m_ixColoringSource;

		/// <summary>
		/// Column of the phasor that last got a mouse down.
		/// </summary>
		private int m_ixColActivePhasor;

		/// <summary>
		/// Rotate phases button underneath the sources list.
		/// </summary>
		private HintPanelButton m_oBtnRotate;

		/// <summary>
		/// Create the panel.
		/// </summary>
		public ResponseTestStatesPanel()
		{
			InitializeComponent();
			// m_ixStartCol must be set before InitializeGridLiterals, which places the action
			// sub-headers relative to it.
			m_ixStartCol = s_ixColState3;
			PreferredLocation = new Point(5, 20);
			// InitializeGrid inserts the placeholder source row before InitializeGridLiterals
			// runs, so the literals' RowCount-relative rows already count that row.
			InitializeGrid();
			InitializeGridLiterals();
			InitializeLiterals();
			gridStates.PopupContextMenuCreated += new PopupContextMenuCreatedEventHandler(gridStates_PopupContextMenuCreated);
		}

		/// <summary>
		/// Scroll to the specified state column.
		/// </summary>
		/// <param name="eState">The state to scroll to.</param>
		public void ScrollToState(EResponseTestState eState)
		{
		    // The enum's integer value indexes s_aixColState, so its values must keep the order
		    // and range 0..4 of that array. The second call scrolls two columns further right, so
		    // for prefault (7) columns 7 to 9 come into view.
		    gridStates.ScrollCellInView(3, s_aixColState[(int) eState]);
		    gridStates.ScrollCellInView(3, s_aixColState[(int) eState] + 2);
		}

		/// <summary>
        /// Called when it's time for us to create our child controls.
        /// </summary>
        /// <param name="e">Standard event arguments.</param>
        override protected void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Together with LayoutControls, which adds 10 pixels to each dimension, this leaves a
            // 5-pixel margin around the grid.
            gridStates.Location = new Point(5, 5);
            gridStates.SizingParent = Parent;

            colorUIControl1.ColorSelected += new EventHandler(colorUIControl1_ColorSelected);
            popupControlContainer1.BeforePopup += new System.ComponentModel.CancelEventHandler(popupControlContainer1_BeforePopup);
            // Mouse presses go to gridSources_MouseDown, which forwards those on the phasor row to
            // the Phasor control in that cell.
            gridStates.MouseDown += new MouseEventHandler(gridSources_MouseDown);
			gridStates.SizeChanged += new EventHandler(grid_SizeChanged);
			gridStates.SelectionChanging += new Syncfusion.Windows.Forms.Grid.GridSelectionChangingEventHandler(gridSources_SelectionChanging);
            gridStates.CellButtonClicked += new	Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventHandler(gridStates_CellButtonClicked);
            // Changing the width raises SizeChanged, and grid_SizeChanged is attached by now, so
            // LayoutControls runs once after load.
            gridStates.Width += 1;
        }

        /// <summary>
		/// Called when layout is finished at component load time.
		/// </summary>
		/// <param name="e">Standard layout event arguments.</param>
		override protected void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			LayoutControls();
		}


        /// <summary>
		/// Handle notification that the phasor user control changed.
		/// </summary>
		/// <param name="oStateFormulas">The formulas that were changed.</param>
		/// <param name="ixState">Ordinal of the response test state.</param>
		/// <param name="ixSource">Ordinal of the source.</param>
		public void phasor_PhasorChanging(SourceStateInfo oStateFormulas, int ixState, int ixSource)
		{
			// Called repeatedly while a phasor is being changed. It passes false here, and
			// phasor_PhasorChanged passes true once the change ends.
			NotifyModelChanged(false);

			// Rebinds the amplitude and phase cells of the affected source so the table follows
			// the phasor as it changes.
			RefreshSourceStateValues(oStateFormulas, ixState, ixSource);
		}

		/// <summary>
		/// Handle notification that the phasor user control changed.
		/// </summary>
		public void phasor_PhasorChanged()
		{
			NotifyModelChanged(true);
		}

        /// <summary>
        /// This method is called when a popup menu is about to be created for empty cells on the main sources grid.
        /// The purpose of this method is to tell the event handler (which is normally <see cref="SetupSourceGridPopupMenu"/>)
        /// information that it needs to determine what items to include in the popup menu.
        /// </summary>
        /// <param name="sender">Who fired the event.</param>
        /// <param name="e">Information about the event.</param>
        override protected void gridStates_PopupContextMenuCreated(object sender, PopupContextMenuCreatedEventArgs e)
        {
            // The Tag is attached before the switch, so it stays on the event even when an
            // unmatched column returns early without calling the base handler.
            ContextMenuEventInfo oTag = new ContextMenuEventInfo();
            e.Tag = oTag;

            // First, deal with the state columns. Based on the column number, we can figure out the state and field number
            // so set that information into the Tag.
            switch (e.Col)
            {
                // FieldNum 1, 2 and 3 mean amplitude, phase and frequency. StateNum is the index
                // into s_aixColState: 0 is prefault, 2 is action and 4 is reset.
                case s_ixColState1:
                    {   /* Prefault amplitude */
                        oTag.FieldNum = 1;
                        oTag.StateNum = 0;
                    }
                    break;
                case s_ixColState1+1:
                    {   /* Prefault phase */
                        oTag.FieldNum = 2;
                        oTag.StateNum = 0;
                    }
                    break;
                case s_ixColState1+2:
                    {   /* Prefault frequency */
                        oTag.FieldNum = 3;
                        oTag.StateNum = 0;
                    }
                    break;
                case s_ixColState5:
                    {   /* Reset amplitude */
                        oTag.FieldNum = 1;
                        oTag.StateNum = 4;
                    }
                    break;
                case s_ixColState5+1:
                    {   /* Reset phase */
                        oTag.FieldNum = 2;
                        oTag.StateNum = 4;
                    }
                    break;
                case s_ixColState5+2:
                    {   /* Reset frequency */
                        oTag.FieldNum = 3;
                        oTag.StateNum = 4;
                    }
                    break;
                // The action state uses three columns per field: the action-menu cell(s) come
                // first, then the value. Amplitude is at 13 (menu) and 14 (value), phase at 15-16
                // and 17, and frequency at 18-19 and 20. So only 14, 17 and 20 are matched here.
                case s_ixColState3+1:
                    {   /* Action amplitude */
                        oTag.FieldNum = 1;
                        oTag.StateNum = 2;
                    }
                    break;          
                case s_ixColState3+4:
                    {   /* Action Phase column (the one with the actual phase) */
                        oTag.FieldNum = 2;
                        oTag.StateNum = 2;
                    }
                    break;
                case s_ixColState3+7:
                    {   /* Action Frequency column (the one with the actual frequency) */
                        oTag.FieldNum = 3;
                        oTag.StateNum = 2;
                    }
                    break;
                // Menu cells, offset, extend and the source columns get no context menu from this
                // panel.
                default:
                    return;
            }
            
            base.gridStates_PopupContextMenuCreated(sender, e);
        }

		/// <summary>
		/// Creates the Source Color drop-down Popup Container when the user right-clicks in the color cell
		/// </summary>
		void popupControlContainer1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Each time the popup opens it returns to the custom-colors tab, whichever tab was
			// used last.
			colorUIControl1.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
		}

		/// <summary>
		/// The user changed a color in the popup color selection grid
		/// </summary>
		private void colorUIControl1_ColorSelected(object sender, EventArgs e)
		{
            // m_ixColoringSource was stored by the "SelectColor" case in CellChanged when the
            // color button was pressed.
            Color oColorOld = GRT.Sources[m_ixColoringSource].CustomColor;

            ProcessColorSelection(GRT.Sources[m_ixColoringSource], gridStates, colorUIControl1, popupControlContainer1, 
                m_ixColoringSource + s_ixRowFirstSource, CSWA, true);

            Color oColorNew = GRT.Sources[m_ixColoringSource].CustomColor;
            // Names are compared so that picking the same color again records no undo step. The
            // action is given column CSWA + 1, the button column CBTN.
            if (oColorOld.Name != oColorNew.Name)
            {
                // Create an undo/redo action.
                UndoRedoAction oAct = new F6LeafPanelBase.ColorSwapAction(oColorOld, oColorNew, gridStates, 
                    m_ixColoringSource + s_ixRowFirstSource, CSWA + 1, GRT, m_ixColoringSource);
                DoAction(oAct);
            }
        }

		/// <summary>
		/// Handle selection attempt over the phasor controls.
		/// </summary>
		private void gridSources_SelectionChanging(object sender, Syncfusion.Windows.Forms.Grid.GridSelectionChangingEventArgs e)
		{
			// Only ranges whose top or bottom edge is the phasor row are checked. m_ixRowPhasor is
			// -1 until ResyncGridToModel has run.
			if (e.Range.Top == m_ixRowPhasor || e.Range.Bottom == m_ixRowPhasor)
			{
				// Selection in the sources columns of the phasor row, including the rotate button
				// cell, is still allowed.
				if (e.Range.Left >= s_ixColState1)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Handle mouse down over the phasor controls.
		/// </summary>
		private void gridSources_MouseDown(object oSender, MouseEventArgs e)
		{
			int ixRow, ixCol;
			Point pt = new Point(e.X, e.Y);
            // PointToRowCol converts the pixel position to the grid cell under it.
            gridStates.PointToRowCol(pt, out ixRow, out ixCol);
			// Clicks above the phasor row or in the sources columns keep the grid's normal
			// behaviour.
			if (ixRow < m_ixRowPhasor || ixCol < s_ixColState1)
			{
				return;
			}
			// Clears any grid selection so that only the phasor shows as active.
			gridStates.Selections.Clear();

			// Find the column this click belongs to.
			for (int ixState = s_aixColState.Length - 1; ixState >= 0; ixState--)
			{
				// Walks the states from last to first, so the nearest state start at or left of the
				// click wins. For example, column 17 gives 13 and column 26 gives 25. Phasors
				// exist only at columns 7, 13 and 25, so any other result stops at the null check.
				if (ixCol >= s_aixColState[ixState])
				{
					ixCol = s_aixColState[ixState];
					break;
				}
			}
			// Only the three state columns given a Phasor in InitializeGrid return a control. The
			// offset column 11 and the extend column 23 fall through to the null return.
			Phasor oPhasor = (Phasor) gridStates[m_ixRowPhasor, ixCol].Control;
		    if (oPhasor == null)
		        return;

		    // The grid-relative point goes through screen coordinates to become relative to the
		    // phasor, because the phasor's client origin differs from the grid's.
		    Point ptClient = oPhasor.PointToClient(gridStates.PointToScreen(pt));
			MouseEventArgs oPhasorMouseArgs = new MouseEventArgs(e.Button, e.Clicks, 
				ptClient.X, ptClient.Y, e.Delta);
			// Focus is given before HandleMouseDown, so keyboard input that follows goes to the
			// phasor.
			oPhasor.Focus();
			oPhasor.HandleMouseDown(oPhasorMouseArgs);
			m_ixColActivePhasor = ixCol;
		}

        /// <summary>
        /// Handle cell button clicked.
        /// </summary>
        /// <param name="sender">Who fired the event.</param>
        /// <param name="e">Grid event arguments.</param>
        private void gridStates_CellButtonClicked(object sender, Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventArgs e)
        {
            // Checks only for the last row in column CROT, where InitializeGrid placed the rotate
            // button. Other cell buttons are ignored here.
            if (e.RowIndex == gridStates.RowCount-1 && e.ColIndex == CROT)
            {
                // Clicked on the "Rotate phases" underneath the sources list.
                btnRotatePhases_Click(null, null);
            }
        }

		/// <summary>
		/// Handle Sources Table being resized.
		/// </summary>
		private void grid_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the panel sized to the grid, which grows when source rows are added or
			// removed.
			LayoutControls();
		}

		/// <summary>
		/// Bind the grid to the model.
		/// </summary>
		override protected void ResyncToModel()
		{
			// Undo and redo stacks are cleared only when the dispatcher holds a different test
			// object. Resyncing the same test keeps its history.
			if (m_oTest != PSDispatcher.Test)
                ResetActionStacks();
			m_oTest = (WorksheetTestBase) PSDispatcher.Test;
            BuildGridSourceMenu();

            // If we were just loaded from a PSP, it won't have done any calculations, so force them all.
            GRT.PerformAllCalculations();

			// The base class takes care of binding the connection table. We handle the sources table.
			base.ResyncToModel();		
			// The base class binds the shared part first, then this panel binds gridStates, which
			// ends up calling ResyncGridToModel.
			ResyncSingleGridToModel(gridStates, false, true);
            // The rotate button follows the test's CanPhaseRotate each time the panel is resynced.
            m_oBtnRotate.Enabled = m_oTest.CanPhaseRotate;
		}

		/// <summary>
		/// Bind the sources table in the bottom of the grid to the model.
		/// </summary>
		override protected void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Without a test there is nothing to bind, and the previous rows stay as they are.
			if (m_oTest == null)
				return;
			SuspendLayout();
			// SetSources deletes and reinserts all source rows, so per-cell styles and bindings on
			// them must be rebuilt below. For example, 3 sources give rows 4 to 6, and ixRowLast
			// is 6.
			int cSources = SetSources(GRT.Sources.Count);
			int ixRowLast = s_ixRowFirstSource + cSources - 1;

			// Repair formatting on sources section
            gridStates.SetBaseStyle(EGridBaseStyle.PopupMenuCell, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstSource, ID, s_ixRowFirstSource + cSources - 1, ID));
            gridStates.SetBaseStyle(EGridBaseStyle.CheckBoxCell, 
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstSource, DC, ixRowLast, DC));

            gridStates.SetBaseStyle(EGridBaseStyle.FormulaCell, 
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstSource, s_ixColState2, ixRowLast, s_ixColState2));
            gridStates.SetBaseStyle(EGridBaseStyle.FormulaCell, 
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstSource, s_ixColState4, ixRowLast, s_ixColState4));

            // With m_ixStartCol at 13 the action-menu cells are 13, 15-16, 18-19 and 21. They sit
            // next to the value columns 14, 17 and 20 that the context-menu handler maps.
            gridStates.SetBaseStyle(EGridBaseStyle.ActionMenuCell,
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstSource, m_ixStartCol, ixRowLast, m_ixStartCol));		// Amplitude
            gridStates.SetBaseStyle(EGridBaseStyle.ActionMenuCell,
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstSource, m_ixStartCol+2, ixRowLast, m_ixStartCol+3));	// Phase
            gridStates.SetBaseStyle(EGridBaseStyle.ActionMenuCell,
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstSource, m_ixStartCol+5, ixRowLast, m_ixStartCol+6));	// Frequency
            gridStates.SetBaseStyle(EGridBaseStyle.ActionMenuCell, 
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstSource, m_ixStartCol+8, ixRowLast, m_ixStartCol+8));			// OutputState

			ResumeLayout();

			// Iterate each source to add its rows to the Appropriate column.
			// First find parts of the state that are shared.
			List<SourceStateInfo> oListPrefaultInfo = new List<SourceStateInfo>();
			List<SourceStateInfo> oListResetInfo = new List<SourceStateInfo>();
			// The fault calculation is done once, and each source is then checked against it to
			// decide whether its DC checkbox, amplitude cells and phase cells follow the fault
			// model.
			FaultCalculation oFaultCalcInfo = GRT.PerformFaultCalculation();
			for (int ixSource = 0; ixSource < cSources; ixSource++)
			{
				Source oSrc = GRT.Sources[ixSource];
				SourceInfo oInfo = GRT.SourceInfo[ixSource];
		        int ixRow = s_ixRowFirstSource + ixSource;

                bool bFaultModelInUse = IsSourceUnderFaultModelControl(oFaultCalcInfo, ixSource);

		        // Each binding passes ixSource as its tag. CellChanged reads tags like this back,
		        // for example for "SelectColor".
		        gridStates.SetPopupMenuBinding(ixRow, ID, this, ixSource, oSrc, "ChannelID", m_oGridSourcesMenu);
				gridStates.SetTextBinding(ixRow, LBL, this, ixSource, oSrc, "Label");
                gridStates.DrawColorSwatchCell(ixRow, CSWA, oSrc.DisplayColor);

				gridStates.SetButtonBinding(ixRow, CBTN, this, ixSource, ECustomCellModel.PushButton, "SelectColor");
				SetupDCCheckboxBinding(gridStates, ixRow, DC, this, ixSource, oSrc, bFaultModelInUse, GRT);

				SourceStateInfo si = oInfo.PrefaultInfo;
				oListPrefaultInfo.Add(si);
				// The maximum allowable range limits the amplitude action cells of this source.
				double dMax = GRT.MaxAllowableRange(oSrc);
                string sUnitsBinding = (!oSrc.IsAnyCurrentSource) ? PSLib.LocalizedStrings.SR.VoltageUnits : PSLib.LocalizedStrings.SR.CurrentUnits;
				// The same Setup helpers bind the prefault columns here and the reset columns
				// below. Only the state info and the first column differ.
				SetupAmplitude(gridStates, ixRow, AM1, this, ixSource, si, oSrc, -1.0);
				SetupPhase(gridStates, ixRow, PH1, this, ixSource, si, oSrc);
				SetupFrequency(gridStates, ixRow, FR1, this, null, si, "Frequency", oSrc);
				SetAmplitudeActionCells(gridStates, ixRow, oSrc, oInfo, dMax, bFaultModelInUse);
				SetPhaseActionCells(gridStates, ixRow, oSrc, oInfo, bFaultModelInUse);
				// Frequency action cells are always given false, unlike amplitude and phase, which
				// follow bFaultModelInUse.
				SetFrequencyActionCells(gridStates, ixRow, oSrc, oInfo, false);

				si = oInfo.ResetInfo;
				oListResetInfo.Add(si);
				SetupAmplitude(gridStates, ixRow, AM5, this, ixSource, si, oSrc, -1.0);
				SetupPhase(gridStates, ixRow, PH5, this, ixSource, si, oSrc);
				SetupFrequency(gridStates, ixRow, FR5, this, null, si, "Frequency", oSrc);
			}
			// The duration row is one row below the sources, past the spacer row. For 3 sources it
			// is row 4 + 3 + 1 = 8.
			int ixRowFormulas = s_ixRowFirstSource + m_icSources + 1;
			EDisplayUnitsTime eUnitTime = SessionPreferences.UnitsTime;
			gridStates.SetFormulaTimeBinding(ixRowFormulas, s_ixColState1 + 1, this, null, GRT, "PrefaultDuration", eUnitTime);
			// The offset duration is bound to GRT.ResponseTest. The other three durations are
			// bound to GRT itself.
			gridStates.SetFormulaTimeBinding(ixRowFormulas, s_ixColState2, this, null, GRT.ResponseTest, "OffsetDuration", eUnitTime);
			gridStates.SetFormulaTimeBinding(ixRowFormulas, s_ixColState4, this, null, GRT, "ExtendDuration", eUnitTime);
			gridStates.SetFormulaTimeBinding(ixRowFormulas, s_ixColState5 + 1, this, null, GRT, "ResetDuration", eUnitTime);



            // m_ixRowPhasor must be set here before the Phasor controls are read, and the mouse
            // and selection handlers depend on it afterwards.
            m_ixRowPhasor = gridStates.RowCount - 1;    // The last row always has the phasors.

			Phasor phasor = (Phasor)gridStates[m_ixRowPhasor, s_ixColState1].Control;
			// The action phasor gets -1 where prefault and reset get 0.
			ResyncPhasor(GRT, phasor, EResponseTestState.Prefault, 0);
            
			phasor = (Phasor)gridStates[m_ixRowPhasor, s_ixColState3].Control;
			ResyncPhasor(GRT, phasor, EResponseTestState.Action, -1);

			phasor = (Phasor)gridStates[m_ixRowPhasor, s_ixColState5].Control;
			ResyncPhasor(GRT, phasor, EResponseTestState.Reset, 0);
		}

		#region ICellChangeListener Members

		override protected BoundGrid SourcesGrid
		{
			get { return gridStates; }
		}

		override protected int GridRow1stSource
		{
			get { return s_ixRowFirstSource; }
		}

		override protected BoundGrid StatesGrid
		{
			get { return gridStates; }
		}

		override protected int StatesGridRowFirstSource
		{
			get { return s_ixRowFirstSource; }
		}

		/// <summary>
		/// Handle notification that data changed in one of the bound grids on the page.
		/// </summary>
		/// <param name="oSrcGrid">The grid containing the changed cell.</param>
		/// <param name="ixRow">Row that changed.</param>
		/// <param name="ixColumn">Column that changed.</param>
		/// <param name="oDataSource">The object who's property changed.</param>
		/// <param name="sDataMember">The property name that changed.</param>
		/// <param name="oTag">The tag object, assigned to the cell at binding time.</param>
		/// <param name="oNewValue">New value of the cell.</param>
		/// <param name="oOldValue">Old value of the cell.</param>
		override public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember,
			object oTag, object oNewValue, object oOldValue)
		{
			bool bModelChanged = false;
			UndoRedoAction oAct = null;

			switch(sDataMember)
			{
                case "Label":
                {
                    // Row 2 holds the header texts, so a label edited there also becomes that
                    // cell's tooltip.
                    if (ixRow == 2)
                    {
                        gridStates.SetCellTipText(2, ixColumn, oNewValue as string);
                    }
                    oAct = new F6LeafPanelBase.LabelGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
                    break;
                }
			    case "SelectColor":
				{
					// The tag is the source index passed to SetButtonBinding. It is kept so
					// colorUIControl1_ColorSelected knows which source to recolor.
					m_ixColoringSource = (int) oTag;
                    ShowColorSelector(gridStates, colorUIControl1, popupControlContainer1, ixRow, ixColumn);
				    // Opening the color picker changes no data, so this returns before any undo
				    // action or change notification.
				    return;
				}
                case "ForceDCSource":
                {
                    int ixCol = (int)oTag;
                    Source oSource = (Source)oDataSource;
                    // The undo action is built before ForceDC runs, so it captures the state as it
                    // was before the change.
                    oAct = new ForceDCAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, ixCol, GRT, this);
                    ForceDC(ixCol, oSource, GRT, oSrcGrid);
                    bModelChanged = true;
                    break;
                }					
                case "AmplitudeActionMenu" :
					{
						// The source index is derived from the row. For example, row 6 minus the
						// first source row 4 gives source 2.
						int ixSource = ixRow - StatesGridRowFirstSource;
						SourceInfo oThisInfo = GRT.SourceInfo[ixSource];
						// Snapshots are taken before and after the menu runs, so an undo step is
						// recorded only if the choice actually changed. These menu cases return
						// without reaching the common tail below.
						SourceInfo oCopyOfInfo = CopyInfoValues(oThisInfo);
	                    FireAmplitudeMenu(ixRow, ixColumn);
	                    SourceInfo oInfo = CopyInfoValues(oThisInfo);
	                    if (oCopyOfInfo.AmplitudeAction != oInfo.AmplitudeAction)
	                    {
	                        oAct = new ActionMenuAction(oCopyOfInfo, oInfo, oThisInfo, EActionMenuType.Amplitude, oSrcGrid, this);
	                        DoAction(oAct);
                            Dispatcher.MainForm.ClearOtherPanelStacks(EPSMainTabs.Details,ECommonInnerTabs.Overview);
	                    }
						return;
					}
				case "PhaseActionMenu" :
					{
						int ixSource = ixRow - StatesGridRowFirstSource;
						SourceInfo oThisInfo = GRT.SourceInfo[ixSource];
						SourceInfo oCopyOfInfo = CopyInfoValues(oThisInfo);
						FirePhaseMenu(ixRow, ixColumn);
						SourceInfo oInfo = CopyInfoValues(oThisInfo);
	                    if (oCopyOfInfo.PhaseAction != oInfo.PhaseAction)
	                    {
	                        oAct = new ActionMenuAction(oCopyOfInfo, oInfo, oThisInfo, EActionMenuType.Phase, oSrcGrid, this);
	                        DoAction(oAct);
                            Dispatcher.MainForm.ClearOtherPanelStacks(EPSMainTabs.Details,ECommonInnerTabs.Overview);
	                    }
						return;
					}

				case "FrequencyActionMenu" :
					{
						int ixSource = ixRow - StatesGridRowFirstSource;
						SourceInfo oThisInfo = GRT.SourceInfo[ixSource];
						SourceInfo oCopyOfInfo = CopyInfoValues(oThisInfo);
						FireFreqMenu(ixRow, ixColumn);
						SourceInfo oInfo = CopyInfoValues(oThisInfo);
	                    if (oCopyOfInfo.FrequencyAction != oInfo.FrequencyAction)
	                    {
	                        oAct = new ActionMenuAction(oCopyOfInfo, oInfo, oThisInfo, EActionMenuType.Frequency, oSrcGrid, this);
	                        DoAction(oAct);
                            Dispatcher.MainForm.ClearOtherPanelStacks(EPSMainTabs.Details,ECommonInnerTabs.Overview);
	                    }
						return;
					}

                case "Amplitude":
                case	"Phase":
                case	"Frequency":
                case "PrefaultDuration":
                case	"OffsetDuration":
                case	"ResetDuration":
                case	"ExtendDuration":
				{
					// Value and duration edits mark the model as changed. The default case records
					// an undo step but passes false to NotifyModelChanged.
					bModelChanged = true;
					oAct = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
					break;
				}
				default:
				{
					oAct = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
					break;
				}
			}

            // Every edit that reaches this point clears the other panels' undo stacks before this
            // panel's action is recorded.
            Dispatcher.MainForm.ClearOtherPanelStacks(EPSMainTabs.Details, ECommonInnerTabs.Overview);
			DoAction(oAct);
			NotifyModelChanged(bModelChanged);
		}

		#endregion

        #region Initializers
        //Initializer Functions

        /// <summary>
		/// Row of the phasor section. Initialized in ResyncGridToModel()
		/// </summary>
		private int m_ixRowPhasor = -1;

		/// <summary>
		/// Initialize UI controls including the grid that need this at at design time.
		/// </summary>
		private void InitializeGrid()
		{
			gridStates.BeginUpdate();
			gridStates.Location = new Point(5, 25);
			gridStates.ForceVerticalFitToParent = true;
			gridStates.VMargin = 15;
			// Row 0 and column 0 are hidden, so row and column numbering in this panel starts at
			// 1.
			gridStates.HideRows[0] = gridStates.HideCols[0] = true;

			gridStates.ColWidths[CBTN] = 21;		// Width needs to match Control<col> Width
			// Keeps the source columns fixed while the state columns scroll, and keeps the three
			// header rows visible.
			gridStates.Cols.FrozenCount = DC + 1;
			gridStates.Rows.FrozenCount = 3;

			// Insert the default number of sources
			SetSources(1);

			// Make the phasor controls in the last row.
			int[] aixStateCol = {s_ixColState1, s_ixColState3, s_ixColState5};
			// RowCount-1 is the last row after the placeholder source is inserted. That row keeps
			// the phasors when source rows are added later, because sources are always inserted at
			// row 4.
			foreach (int ixCol in aixStateCol)
			{
				Phasor oPhasor = new Phasor();
				// Each phasor reports through the same two handlers. phasor_PhasorChanging gets
				// the state and source indexes from the event itself.
				oPhasor.PhasorChanging += phasor_PhasorChanging;
				oPhasor.PhasorChanged += phasor_PhasorChanged;
				gridStates[gridStates.RowCount-1, ixCol].CellType = "Control";
				gridStates[gridStates.RowCount-1, ixCol].Control = oPhasor;
			}

            // Add the rotate phases and button in the bottom of the sources list give it its own control
            m_oBtnRotate = new HintPanelButton(PSLib.LocalizedStrings.SR.BtnPhaseRotate, new EventHandler(btnRotatePhases_Click));
            // The rotate button is placed in the same last row as the phasors, in column CROT.
            // gridStates_CellButtonClicked also looks for it there.
            gridStates[gridStates.RowCount - 1, CROT].CellType = "Control";
            gridStates[gridStates.RowCount - 1, CROT].Control = m_oBtnRotate;
            gridStates[gridStates.RowCount - 1, CROT].Enabled = true;

			gridStates.EndUpdate();
		}

		/// <summary>
		/// Initialize grid.
		/// </summary>
		private void InitializeGridLiterals()
		{
			// These localized texts overwrite the placeholder texts that InitializeComponent puts
			// in the same cells.
			gridStates.SetCellValue(1, 1, SR.SSGrid_Title);

			gridStates.SetCellValue(2, 1, SR.SSGrid_Sources);
			gridStates.SetCellValue(3, ID, SR.SSGrid_Name);
			gridStates.SetCellValue(3, LBL, SR.SSGrid_Label);
		    gridStates.SetCellValue(3, CSWA, SR.SSGrid_Color);
            gridStates.SetCellValue(3, DC, SR.DC_SYMB);

		    gridStates[RROT, CROT].Description = PSLib.LocalizedStrings.SR.BtnPhaseRotate;

			gridStates.SetCellValue(2, s_ixColState1, SR.EResponseTestState_Prefault_Verbose);
			gridStates.SetCellValue(2, s_ixColState2, SR.EResponseTestState_Offset_Verbose);
			gridStates.SetCellValue(2, s_ixColState3, SR.EResponseTestState_Action_Verbose);
			gridStates.SetCellValue(2, s_ixColState4, SR.EResponseTestState_Extend_Verbose);
			gridStates.SetCellValue(2, s_ixColState5, SR.EResponseTestState_Reset_Verbose);
			
			// Set column headers
			int[] aixCol = {s_ixColState1, s_ixColState5};
			foreach (int ixCol in aixCol)
			{
				gridStates.SetCellValue(3, ixCol, SR.SSGrid_Amplitude);
				gridStates.SetCellValue(3, ixCol+1, SR.SSGrid_Phase);
				gridStates.SetCellValue(3, ixCol+2, SR.SSGrid_Frequency);
			}
			// With m_ixStartCol at 13 these go to 13, 16 and 19, the left cells of the action
			// header ranges 13-15, 16-18 and 19-21.
			gridStates.SetCellValue(3, m_ixStartCol, SR.SSGrid_Amplitude);
			gridStates.SetCellValue(3, m_ixStartCol+3, SR.SSGrid_Phase);
			gridStates.SetCellValue(3, m_ixStartCol+6, SR.SSGrid_Frequency);

			// RowCount-3 is the duration row. With the one placeholder source it is row 6, the
			// same row ResyncGridToModel computes as 4 + 1 + 1.
			gridStates[gridStates.RowCount-3, LBL].Text = SR.SSGrid_MaxDuration;
			gridStates[gridStates.RowCount-1, CROT].Description = SR.BtnPhaseRotate;
		}

		/// <summary>
		/// Initialize UI controls at run time.
		/// </summary>
		private void InitializeLiterals()
		{
			colorUIControl1.CustomTabName = PSLib.LocalizedStrings.SR.ColorPopup_Custom;
			colorUIControl1.StandardTabName = PSLib.LocalizedStrings.SR.ColorPopup_Standard;
			colorUIControl1.UserTabName = PSLib.LocalizedStrings.SR.ColorPopup_User;
		}

		private void RefreshSourceStateValues(SourceStateInfo OSS, int ixState, int ixSource)
		{
			// A negative state index means no state row needs refreshing.
			if (ixState < 0)
				return;

			// The location of the state changed; the RefreshBinding function
			// adjusts for some values being hidden.
			int ixRow = s_ixRowFirstSource + ixSource;

			int ixCol = s_aixColState[ixState];

			// In the action state the values sit after the menu cells, at 14 and 17. For prefault
			// or reset they are at 7 and 8 (or 25 and 26). Only amplitude and phase are rebound,
			// and frequency is left alone.
			if (ixCol == s_ixColState3)
			{
				gridStates.RefreshBinding(ixRow, ixCol+1);
				gridStates.RefreshBinding(ixRow, ixCol+4);
			}
			else
			{
				gridStates.RefreshBinding(ixRow, ixCol);
				gridStates.RefreshBinding(ixRow, ixCol+1);
			}
			// Forces a repaint so the rebound cells show their new values right away.
			gridStates.Invalidate();
		}

		/// <summary>
		/// Set the number of sources displayed.
		/// </summary>
		/// <param name="icSources">The number of sources displayed.</param>
		/// <returns>The number of sources that are displayed.</returns>
		private int SetSources(int icSources)
		{
		    // The old source rows (from row 4 through 4 + old count - 1) are removed before the
		    // new count is inserted, so the rows below keep their order. A count of zero leaves no
		    // source rows.
		    if (m_icSources > 0)
				gridStates.Rows.RemoveRange(s_ixRowFirstSource, s_ixRowFirstSource + m_icSources-1);
			m_icSources = icSources;
			if (icSources > 0)
				gridStates.Rows.InsertRange(s_ixRowFirstSource, icSources);
			return icSources;
		}

		/// <summary>
		/// Lay out the sub panels.
		/// </summary>
		private void LayoutControls()
		{
			SuspendLayout();

            // The panel grows by 10 pixels on each axis around the grid, which sits at (5, 5).
            Width = 10 + gridStates.Width;
            Height = 10 + gridStates.Height;

			ResumeLayout(true);
		}

		#endregion Initializers

        #region Overrides

        protected override bool SupportsUndoRedo
        {
            // Returning true makes the base class record the actions passed to DoAction.
            get { return true; }
        }

		/// <summary>
		/// Clean up after ourself a bit.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The grid and popup are child controls
			// and are disposed by the base Control.Dispose.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        #endregion

        #region WindowsDesigned-Generated Code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Grid to display sources and their source state information.
        /// </summary>
        private BoundGrid gridStates;
		private Syncfusion.Windows.Forms.PopupControlContainer popupControlContainer1;
		private Syncfusion.Windows.Forms.ColorUIControl colorUIControl1;
        /// <summary>
        /// The position in this array is the state index used by ScrollToState,
        /// RefreshSourceStateValues and gridSources_MouseDown. For example, index 2 gives column 13
        /// for action.
        /// </summary>
        static private int[] s_aixColState = { s_ixColState1, s_ixColState2, s_ixColState3, s_ixColState4, s_ixColState5 };

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo1 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo2 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo3 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo4 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo5 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo6 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo7 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo8 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo9 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo10 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo11 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo12 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo13 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo14 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo15 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo16 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo17 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo18 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo19 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo20 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo21 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo22 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo23 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo24 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo25 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo26 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo27 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo28 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo29 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo30 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo31 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo32 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo33 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo34 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo35 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo36 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo37 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo38 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo39 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo40 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo41 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo42 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo43 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo44 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo45 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo46 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo47 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo48 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo49 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo50 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            this.gridStates = new Obsaro.UI.Grid.BoundGrid();
            this.popupControlContainer1 = new Syncfusion.Windows.Forms.PopupControlContainer();
            this.colorUIControl1 = new Syncfusion.Windows.Forms.ColorUIControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridStates)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridStates
            // 
            this.gridStates.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectContentsOnDblClickAlways;
            this.gridStates.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ShowErrorMessage;
            this.gridStates.ColCount = 27;
            this.gridStates.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 54),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 68),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 26),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 49),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 77),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 23),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(16, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(18, 23),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(19, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(21, 23),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(22, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(24, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(28, 22)});
            this.gridStates.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 7, 8, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 1, 8, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 25, 2, 27),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 25, 8, 27),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 16, 3, 18),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 19, 3, 21),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 16, 5, 18),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 19, 5, 21),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 13, 8, 21),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 13, 5, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 13, 3, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 13, 2, 21),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 11, 8, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 3, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 23, 8, 23),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 23, 3, 23),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 27),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 1, 7, 2)});
            this.gridStates.DefaultColWidth = 75;
            this.gridStates.DefaultRowHeight = 23;
            this.gridStates.ForceGridToExactSize = false;
            this.gridStates.ForceVerticalFitToParent = false;
            this.gridStates.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellInfo1.Col = -1;
            gridCellInfo1.Row = -1;
            gridCellInfo2.Col = 6;
            gridCellInfo2.Row = -1;
            gridCellInfo2.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo3.Col = 10;
            gridCellInfo3.Row = -1;
            gridCellInfo3.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo4.Col = 12;
            gridCellInfo4.Row = -1;
            gridCellInfo4.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo5.Col = 22;
            gridCellInfo5.Row = -1;
            gridCellInfo5.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo6.Col = 24;
            gridCellInfo6.Row = -1;
            gridCellInfo6.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo7.Col = 1;
            gridCellInfo7.Row = 1;
            gridCellInfo7.StyleInfo.BaseStyle = "TableBanner";
            gridCellInfo7.StyleInfo.BorderMargins.Top = 0;
            gridCellInfo7.StyleInfo.Text = "$Power State Summary";
            gridCellInfo8.Col = 1;
            gridCellInfo8.Row = 2;
            gridCellInfo8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo8.StyleInfo.Text = "$Sources";
            gridCellInfo9.Col = 7;
            gridCellInfo9.Row = 2;
            gridCellInfo9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo9.StyleInfo.Text = "$Pre-Fault";
            gridCellInfo10.Col = 11;
            gridCellInfo10.Row = 2;
            gridCellInfo10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo10.StyleInfo.Text = "$Offset";
            gridCellInfo11.Col = 13;
            gridCellInfo11.Row = 2;
            gridCellInfo11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo11.StyleInfo.Text = "$Action";
            gridCellInfo12.Col = 23;
            gridCellInfo12.Row = 2;
            gridCellInfo12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo12.StyleInfo.Text = "$Extend";
            gridCellInfo13.Col = 25;
            gridCellInfo13.Row = 2;
            gridCellInfo13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo13.StyleInfo.Text = "$Reset";
            gridCellInfo14.Col = 1;
            gridCellInfo14.Row = 3;
            gridCellInfo14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo14.StyleInfo.Text = "$Name";
            gridCellInfo15.Col = 2;
            gridCellInfo15.Row = 3;
            gridCellInfo15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo15.StyleInfo.Text = "$Label";
            gridCellInfo16.Col = 3;
            gridCellInfo16.Row = 3;
            gridCellInfo16.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo16.StyleInfo.Text = "$Color";
            gridCellInfo17.Col = 5;
            gridCellInfo17.Row = 3;
            gridCellInfo17.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo17.StyleInfo.Text = "$DC";
            gridCellInfo18.Col = 7;
            gridCellInfo18.Row = 3;
            gridCellInfo18.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo18.StyleInfo.Text = "$Amplitude";
            gridCellInfo19.Col = 8;
            gridCellInfo19.Row = 3;
            gridCellInfo19.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo19.StyleInfo.Text = "$Phase";
            gridCellInfo20.Col = 9;
            gridCellInfo20.Row = 3;
            gridCellInfo20.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo20.StyleInfo.Text = "$Frequency";
            gridCellInfo21.Col = 13;
            gridCellInfo21.Row = 3;
            gridCellInfo21.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo21.StyleInfo.Text = "$Amplitude";
            gridCellInfo22.Col = 16;
            gridCellInfo22.Row = 3;
            gridCellInfo22.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo22.StyleInfo.Text = "$Phase";
            gridCellInfo23.Col = 19;
            gridCellInfo23.Row = 3;
            gridCellInfo23.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo23.StyleInfo.Text = "$Frequency";
            gridCellInfo24.Col = 25;
            gridCellInfo24.Row = 3;
            gridCellInfo24.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo24.StyleInfo.Text = "$Amplitude";
            gridCellInfo25.Col = 26;
            gridCellInfo25.Row = 3;
            gridCellInfo25.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo25.StyleInfo.Text = "$Phase";
            gridCellInfo26.Col = 27;
            gridCellInfo26.Row = 3;
            gridCellInfo26.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo26.StyleInfo.Text = "$Frequency";
            gridCellInfo27.Col = -1;
            gridCellInfo27.Row = 4;
            gridCellInfo27.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo28.Col = 1;
            gridCellInfo28.Row = 5;
            gridCellInfo28.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo29.Col = 2;
            gridCellInfo29.Row = 5;
            gridCellInfo29.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo29.StyleInfo.Text = "$Max Duration";
            gridCellInfo30.Col = 7;
            gridCellInfo30.Row = 5;
            gridCellInfo30.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo31.Col = 9;
            gridCellInfo31.Row = 5;
            gridCellInfo31.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo32.Col = 13;
            gridCellInfo32.Row = 5;
            gridCellInfo32.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo33.Col = 16;
            gridCellInfo33.Row = 5;
            gridCellInfo33.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo33.StyleInfo.Text = "";
            gridCellInfo34.Col = 17;
            gridCellInfo34.Row = 5;
            gridCellInfo34.StyleInfo.BaseStyle = "ReadOnly";
            gridCellInfo35.Col = 18;
            gridCellInfo35.Row = 5;
            gridCellInfo35.StyleInfo.BaseStyle = "ReadOnly";
            gridCellInfo36.Col = 19;
            gridCellInfo36.Row = 5;
            gridCellInfo36.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo37.Col = 21;
            gridCellInfo37.Row = 5;
            gridCellInfo37.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo38.Col = 25;
            gridCellInfo38.Row = 5;
            gridCellInfo38.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo39.Col = 27;
            gridCellInfo39.Row = 5;
            gridCellInfo39.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo40.Col = -1;
            gridCellInfo40.Row = 6;
            gridCellInfo40.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo41.Col = 1;
            gridCellInfo41.Row = 7;
            gridCellInfo41.StyleInfo.BaseStyle = "";
            gridCellInfo41.StyleInfo.BorderMargins.Left = 5;
            gridCellInfo41.StyleInfo.BorderMargins.Right = 5;
            gridCellInfo41.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo41.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo41.StyleInfo.CellType = "";
            gridCellInfo41.StyleInfo.Description = "$Rotate Phases";
            gridCellInfo41.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridCellInfo41.StyleInfo.Text = "";
            gridCellInfo41.StyleInfo.TextMargins.Left = 1;
            gridCellInfo42.Col = 2;
            gridCellInfo42.Row = 7;
            gridCellInfo42.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo42.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridCellInfo42.StyleInfo.TextColor = System.Drawing.Color.Empty;
            gridCellInfo43.Col = 3;
            gridCellInfo43.Row = 7;
            gridCellInfo43.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo44.Col = 4;
            gridCellInfo44.Row = 7;
            gridCellInfo44.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo45.Col = 5;
            gridCellInfo45.Row = 7;
            gridCellInfo45.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo46.Col = 11;
            gridCellInfo46.Row = 7;
            gridCellInfo46.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo47.Col = 23;
            gridCellInfo47.Row = 7;
            gridCellInfo47.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo48.Col = 1;
            gridCellInfo48.Row = 8;
            gridCellInfo48.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo49.Col = 11;
            gridCellInfo49.Row = 8;
            gridCellInfo49.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo50.Col = 23;
            gridCellInfo50.Row = 8;
            gridCellInfo50.StyleInfo.BaseStyle = "Invisible";
            this.gridStates.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
            gridCellInfo1,
            gridCellInfo2,
            gridCellInfo3,
            gridCellInfo4,
            gridCellInfo5,
            gridCellInfo6,
            gridCellInfo7,
            gridCellInfo8,
            gridCellInfo9,
            gridCellInfo10,
            gridCellInfo11,
            gridCellInfo12,
            gridCellInfo13,
            gridCellInfo14,
            gridCellInfo15,
            gridCellInfo16,
            gridCellInfo17,
            gridCellInfo18,
            gridCellInfo19,
            gridCellInfo20,
            gridCellInfo21,
            gridCellInfo22,
            gridCellInfo23,
            gridCellInfo24,
            gridCellInfo25,
            gridCellInfo26,
            gridCellInfo27,
            gridCellInfo28,
            gridCellInfo29,
            gridCellInfo30,
            gridCellInfo31,
            gridCellInfo32,
            gridCellInfo33,
            gridCellInfo34,
            gridCellInfo35,
            gridCellInfo36,
            gridCellInfo37,
            gridCellInfo38,
            gridCellInfo39,
            gridCellInfo40,
            gridCellInfo41,
            gridCellInfo42,
            gridCellInfo43,
            gridCellInfo44,
            gridCellInfo45,
            gridCellInfo46,
            gridCellInfo47,
            gridCellInfo48,
            gridCellInfo49,
            gridCellInfo50});
            this.gridStates.HighlightFrozenLine = false;
            this.gridStates.HMargin = 10;
            this.gridStates.HorizontalThumbTrack = true;
            this.gridStates.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridStates.HScrollPixel = true;
            this.gridStates.Location = new System.Drawing.Point(5, 5);
            this.gridStates.MaxRows = -1;
            this.gridStates.Name = "gridStates";
            this.gridStates.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridStates.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeColsPreserveSame | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.CopyToAllColsRight)));
            this.gridStates.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridStates.RowCount = 8;
            this.gridStates.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(4, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(6, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 30),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(8, 206),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(9, 5)});
            this.gridStates.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.CustomCellTypesAndStyleKey;
            this.gridStates.Size = new System.Drawing.Size(1300, 387);
            this.gridStates.SizingParent = this;
            this.gridStates.SmartSizeBox = false;
            this.gridStates.TabIndex = 3;
            this.gridStates.ThemesEnabled = true;
            this.gridStates.UseNewLayoutApproach = false;
            this.gridStates.VerticalThumbTrack = true;
            this.gridStates.VMargin = 10;
            this.gridStates.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridStates.VScrollPixel = true;
            this.gridStates.WatermarkString = null;
            this.gridStates.WrapByColumns = false;
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.Controls.Add(this.colorUIControl1);
            this.popupControlContainer1.Location = new System.Drawing.Point(3, 428);
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Size = new System.Drawing.Size(205, 224);
            this.popupControlContainer1.TabIndex = 15;
            this.popupControlContainer1.Visible = false;
            // 
            // colorUIControl1
            // 
            this.colorUIControl1.ColorGroups = ((Syncfusion.Windows.Forms.ColorUIGroups)((Syncfusion.Windows.Forms.ColorUIGroups.CustomColors | Syncfusion.Windows.Forms.ColorUIGroups.StandardColors)));
            this.colorUIControl1.CustomTabName = "$Standard";
            this.colorUIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorUIControl1.Location = new System.Drawing.Point(0, 0);
            this.colorUIControl1.Name = "colorUIControl1";
            this.colorUIControl1.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
            this.colorUIControl1.Size = new System.Drawing.Size(205, 224);
            this.colorUIControl1.StandardTabName = "$More";
            this.colorUIControl1.TabIndex = 0;
            this.colorUIControl1.Text = "colorUIControl1";
            this.colorUIControl1.UserTabName = "$User Colors";
            // 
            // ResponseTestStatesPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.popupControlContainer1);
            this.Controls.Add(this.gridStates);
            this.Font = new System.Drawing.Font("Tahoma", 7.255814F);
            this.Name = "ResponseTestStatesPanel";
            this.Size = new System.Drawing.Size(13007, 559);
            ((System.ComponentModel.ISupportInitialize)(this.gridStates)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        #endregion
    }
}
