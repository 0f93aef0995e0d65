/*
 * A dialog that edits a relay's list of functions and, for the selected function, that function's
 * faults, using two bound grids stacked one above the other. The constructor stores the relay,
 * lays out the grid headers, hooks the selection and size events, and then rebuilds the functions
 * grid, which always goes on to rebuild the faults grid. Two selection indexes, held as fields,
 * map to grid rows by adding a fixed offset of 3. Add and delete button cells report through
 * CellChanged, keyed by their data member string. Adds either insert directly or open a popup menu
 * whose click handler changes the model and rebuilds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Preferences;
using CysaRo;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using SR = Obsaro.PSLib.LocalizedStrings.SR;
using SharedSR = CysaRo.LocalizedStrings.SR;
using EFault = Obsaro.F6.Model.EFaultType;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Implementing ICellChangeListener lets the grids' button and binding cells call back into
	/// CellChanged, because every binding below passes this as its listener.
	/// </summary>
	public class DeviceFunctionsEditDialog : Form, ICellChangeListener
	{
		/// <summary>
		/// Set only on the add and delete paths in this class, so the caller can read IsChanged
		/// after the dialog closes.
		/// </summary>
		private bool m_bIschanged;
		/// <summary>
		/// The model being edited. Deletions and insertions act directly on its Functions
		/// collection and on its function objects.
		/// </summary>
		private Relay m_oRelay;
		/// <summary>
		/// Each menu is built on first use and then reused. Its ParentBarItem.Tag carries the
		/// insert position from the moment the menu is shown to the click handler.
		/// </summary>
		private PopupMenu m_oMenuAddFunction, m_oMenuAddFault;

		public bool IsChanged { get { return m_bIschanged; } }
		/// <summary>
		/// A zero-based index into the relay's Functions list, or -1 when nothing is selected. Row
		/// numbers are this value plus s_ixRow1stFunction.
		/// </summary>
		public int SelectedFunctionIndex { get { return m_ixSelectedFunction; } }
		public int SelectedFaultIndex { get { return m_ixSelectedFault; } }

		public DeviceFunctionsEditDialog()
		{
			InitializeComponent();
		}
		public DeviceFunctionsEditDialog(Relay oRelay)
			: this()
		{
			m_oRelay = oRelay;

			//Initialize grids
			InitializeGrids();
			// Header text set here replaces the placeholder text from the designer.
			InitializeLiterals();

			//Attach events to resize the grids according to the data
			gridFaults.SizeChanged += grid_SizeChanged;
			gridFunctions.SizeChanged += grid_SizeChanged;

			gridFaults.SelectedRowChanged += gridFaults_SelectedRowChanged;
			gridFunctions.SelectedRowChanged += gridFunctions_SelectedRowChanged;

			// This needs m_oRelay to be set. The parameterless constructor never reaches this
			// point, so it shows empty grids.
			RebuildFunctionsGrid();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// This reassigns SizingParent to the form itself, replacing the pnlGradient value set
			// in InitializeComponent.
			gridFaults.SizingParent = gridFunctions.SizingParent = this;
			gridFaults.Properties.BackgroundColor = gridFunctions.Properties.BackgroundColor = BackColor;
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			gridFunctions.Focus();
		}

		#region Grid, document and menu events

		private void gridFunctions_SelectedRowChanged(object oSender, SelectedRowChangedEventArgs e)
		{
			// Rows 0 to 2 are the hidden row, the banner and the column headers. A selection that
			// lands there is pushed back to the first function row. Otherwise the row maps to an
			// index: for example, row 5 gives function 2, and the faults grid is then refilled for
			// that function.
			if (e.NewRow < s_ixRow1stFunction)
			{
				gridFunctions.SelectRow(s_ixRow1stFunction);
				return;
			}

			m_ixSelectedFunction = e.NewRow - s_ixRow1stFunction;
			RebuildFaultsGrid();
		}

		private void gridFaults_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
		{
			// A row above the first fault row means no fault is selected (-1). Otherwise, for
			// example, row 4 gives fault 1.
			if (e.NewRow < s_ixRow1stFault) m_ixSelectedFault = -1;
			else m_ixSelectedFault = e.NewRow - s_ixRow1stFault;
		}

		private void grid_SizeChanged(object sender, EventArgs e)
		{
			AdjustLayout();
		}

		#endregion

		#region Initializations

		/// <summary>
		/// Both grids start their data at row 3, below the hidden row 0, the banner row (BNR) and
		/// the header row (HD2).
		/// </summary>
		const int s_ixRow1stFault = 3;
		const int s_ixRow1stFunction = 3;
		const int BNR = 1, HD2 = 2;
		/// <summary>
		/// These are column indexes in gridFunctions: marker, add button, name, type and delete
		/// button.
		/// </summary>
		const int SEL = 1, ADDFN = 2, FNNAM = 3, FNTYP = 4, DELFN = 5;
		/// <summary>
		/// These are column indexes in gridFaults, which has no marker column, so every column sits
		/// one place further left than in gridFunctions.
		/// </summary>
		const int ADDFL = 1, FLNAM = 2, FLTYP = 3, DELFL = 4;
		/// <summary>
		/// These strings are passed as the data member of the button bindings and matched in
		/// CellChanged to tell the four actions apart.
		/// </summary>
		const string ADD_FUNCTION = "AddFunction";
		const string DEL_FUNCTION = "DelFunction";
		const string ADD_FAULT = "AddFault";
		const string DEL_FAULT = "DelFault";

		private void InitializeGrids()
		{
			//gridFunctions
			gridFunctions.BeginUpdate();
			gridFunctions.HideCols[0] = true;
			gridFunctions.HideRows[0] = true;
			// The 2 rows are: a banner with the title of the grid and the column headers
			gridFunctions.HeaderRowCount = gridFunctions.Rows.FrozenCount = 2;
			gridFunctions.MaxRows = 10;	// So the heights change in steps instead of rows
			// The marker column and the ADD button column have fixed size
			gridFunctions.ColWidths[SEL] = StylePreferences.GridRowSelectTickColWidth;
			gridFunctions.ColWidths[ADDFN] = StylePreferences.GridButtonCellWidth;
			gridFunctions.ColWidths[DELFN] = StylePreferences.GridButtonCellWidth;
			gridFunctions.MarkerColumn = SEL;
			gridFunctions.RowSelectionMode = EGridRowSelectionMode.One;
			// The add button in the header row carries tag 0, so it inserts before the first
			// function. Each data row's add button carries its index plus 1, so it inserts after
			// that row.
			gridFunctions.SetButtonBinding(s_ixRow1stFunction - 1, ADDFN, this, 0, ECustomCellModel.IconAdd, new string[] { ADD_FUNCTION });
			gridFunctions.EndUpdate();

			//gridFaults
			gridFaults.BeginUpdate();
			gridFaults.HideCols[0] = true;
			gridFaults.HideRows[0] = true;
			// The 2 rows are: a banner with the title of the grid and the column headers
			gridFaults.HeaderRowCount = gridFaults.Rows.FrozenCount = 2;
			gridFaults.MaxRows = 10;	// So the heights change in steps instead of rows
			// The ADD and DELETE button columns have fixed size
			gridFaults.ColWidths[ADDFL] = StylePreferences.GridButtonCellWidth;
			gridFaults.ColWidths[DELFL] = StylePreferences.GridButtonCellWidth;
			gridFaults.RowSelectionMode = EGridRowSelectionMode.One;
			gridFaults.SetButtonBinding(s_ixRow1stFault - 1, ADDFL, this, 0, ECustomCellModel.IconAdd, new string[] { ADD_FAULT });
			gridFaults.EndUpdate();
		}

		private void InitializeLiterals()
		{
			//Dialog's title
			Text = SR.DeviceFuncEditor_Title;

			//gridFunctions
			gridFunctions[BNR, FNNAM].Text = SR.DeviceFuncEditor_FunctionsTitle;
			gridFunctions[HD2, FNNAM].Text = SR.DeviceFuncEditor_Name;
			gridFunctions[HD2, FNTYP].Text = SR.DeviceFuncEditor_Type;

			//gridFaults
			gridFaults[BNR, FLNAM].Text = SR.DeviceFuncEditor_FaultTitle;
			gridFaults[HD2, FLNAM].Text = SR.DeviceFuncEditor_Name;
			gridFaults[HD2, FLTYP].Text = SR.DeviceFuncEditor_Type;

			//Close button
			btnClose.Text = SharedSR.BtnClose;
		}

		#endregion

		#region Grid content

		private void RebuildFunctionsGrid()
		{
			gridFunctions.BeginUpdate();

			// Deselect the grid before removing the rows
			gridFunctions.SelectRow(-1);

			//Remove all rows
			gridFunctions.RowCount = s_ixRow1stFunction - 1;

			//Build grid
			int nFunctions = m_oRelay.Functions.Count;
			if (nFunctions > 0)
			{
				// After clearing, RowCount is 2. With 3 functions, for example, RowCount and
				// ixLast become 5 and the functions fill rows 3 to 5.
				int ixLast = gridFunctions.RowCount += nFunctions;	//GridControl is 1-based
				gridFunctions.SetBaseStyle(EGridBaseStyle.NumericCell, GridRangeInfo.Cells(s_ixRow1stFunction, FNTYP, ixLast, FNTYP));
				for (int ixFunction = 0; ixFunction < nFunctions; ixFunction++)
				{
					int ixRow = ixFunction + s_ixRow1stFunction;
					DeviceFunctionBase oFunction = m_oRelay.Functions[ixFunction];
					gridFunctions.SetButtonBinding(ixRow, ADDFN, this, ixFunction + 1, ECustomCellModel.IconAdd, new string[] { ADD_FUNCTION });
					gridFunctions.SetTextBinding(ixRow, FNNAM, this, null, oFunction, "Label");
					// The type cell gets the localized enum name as a plain value rather than a
					// binding.
					gridFunctions.SetCellValue(ixRow, FNTYP, F6.F6Shared.Localizer.EnumString(typeof(EFunctionType), oFunction.FunctionType));
					gridFunctions.SetButtonBinding(ixRow, DELFN, this, ixFunction, ECustomCellModel.IconDelete, new string[] { DEL_FUNCTION });
				}
				//Reselect the function (if any) we were pointing to before
				if (m_ixSelectedFunction < 0 && gridFunctions.RowCount > s_ixRow1stFunction)
					m_ixSelectedFunction = 0;
			}
			else
				m_ixSelectedFunction = -1;

			gridFunctions.SelectRow(m_ixSelectedFunction >= 0 ? m_ixSelectedFunction + s_ixRow1stFunction : -1);

			gridFunctions.EndUpdate(true);

			// The fault rows depend on which function is selected, so the faults grid is refilled
			// after every rebuild of the functions grid.
			RebuildFaultsGrid();
		}

		private void RebuildFaultsGrid()
		{
			gridFaults.BeginUpdate();

			//First, get the function to show the faults for
			int nFunctions = m_oRelay.Functions.Count;
			gridFaults.RowCount = s_ixRow1stFault - 1;	//Remove all rows
			// Faults are listed only for a selected function that is a RelayFunctionBase. For any
			// other function, the grid keeps only its header rows and the fault selection is
			// cleared to -1.
			if (nFunctions > 0 && m_ixSelectedFunction >= 0 && m_oRelay.Functions[m_ixSelectedFunction] is RelayFunctionBase)
			{
				RelayFunctionBase oFunction = (RelayFunctionBase)m_oRelay.Functions[m_ixSelectedFunction];
				int nFaults = oFunction.FaultCount;

				//the possible types of fault for the combo
				EFault[] aeEnum = null;
				// These are the choices for each fault's type combo, depending on the function
				// type. Every list ends with eNoFault.
				switch (oFunction.FunctionType)
				{
					case EFunctionType.BackupGround: 
						aeEnum = new EFault[] { EFault.AG, EFault.CG, EFault.BG, EFault.eNoFault }; break;
					case EFunctionType.Undervoltage:
						aeEnum = new EFault[] { EFault.AG, EFault.AB, EFault.BC, EFault.eNoFault }; break;
					case EFunctionType.Bf:
						aeEnum = new EFault[] { EFault.ABC, EFault.CG, EFault.BG, EFault.AB, EFault.BC, EFault.eNoFault }; break;
					default:
						aeEnum = new EFault[] { EFault.AG, EFault.CG, EFault.BG, EFault.AB, EFault.BC, EFault.eNoFault }; break;
				}

				// Test name NA for 50BF
				bool bM7005 = oFunction.FunctionType == EFunctionType.Bf;
				// For Bf functions the type column is hidden and no enum binding is made for it.
				gridFaults.HideCols[FLTYP] = bM7005;

				if (nFaults > 0)
				{
					gridFaults.RowCount += nFaults;
					for (int ixFault = 0; ixFault < nFaults; ixFault++)
					{
						FaultSpecBase oFault = oFunction.GetFault(ixFault);
						int ixRow = ixFault + s_ixRow1stFault;
						gridFaults.SetButtonBinding(ixRow, ADDFL, this, ixFault + 1, ECustomCellModel.IconAdd, new string[] { ADD_FAULT });
						gridFaults.SetTextBinding(ixRow, FLNAM, this, null, oFault, "Label");
						gridFaults.SetButtonBinding(ixRow, DELFL, this, ixFault, ECustomCellModel.IconDelete, new string[] { DEL_FAULT });
						if (!bM7005) gridFaults.SetEnumBinding(ixRow, FLTYP, this, null, oFault, "FaultType", CysaRo.CysaRo.Localizer, typeof(EFault), null, aeEnum);
					}
					//Reselect the fault (if any) we were pointing to before
					if (m_ixSelectedFault >= nFaults) m_ixSelectedFault = nFaults - 1;
					if (m_ixSelectedFault < 0 && gridFaults.RowCount > s_ixRow1stFault)
						m_ixSelectedFault = 0;
				}
				else
					m_ixSelectedFault = -1;
			}
			else
				m_ixSelectedFault = -1;

			gridFaults.SelectRow(m_ixSelectedFault >= 0 ? m_ixSelectedFault + s_ixRow1stFault : -1);
			gridFaults.EndUpdate(true);
		}

		#endregion

		#region Grid content operations (context menus for add functions and faults, remove, etc)

		/// <summary>
		/// The behaviour depends on the data member string. For the add actions, oTag is the insert
		/// position set by the row's button. DEL_FUNCTION takes the index from the row, while
		/// DEL_FAULT takes it from the tag.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			switch (sDataMember)
			{
				case ADD_FUNCTION:
					ShowMenuAddFunction(ixRow, ixCol, (int)oTag);
					break;
				case DEL_FUNCTION:
					// When CancelXBoxDelete is true, the model is left untouched.
					if (CancelXBoxDelete) break;
					int ixFunction = ixRow - s_ixRow1stFunction;
					m_oRelay.Functions.RemoveAt(ixFunction);
					//Fix and rebuild
					if (m_ixSelectedFunction > ixFunction || m_ixSelectedFunction >= m_oRelay.Functions.Count)
						m_ixSelectedFunction--;
					RebuildFunctionsGrid();
					m_bIschanged = true;
					break;
				case ADD_FAULT:
					if (m_ixSelectedFunction < 0 || !(m_oRelay.Functions[m_ixSelectedFunction] is RelayFunctionBase)) break;
					// Bf functions skip the menu and get a Custom fault. Its position, ixRow minus
					// 3 plus 1, equals the button's tag: the header row 2 gives 0, and data row 4
					// gives 2.
					if (m_oRelay.Functions[m_ixSelectedFunction].FunctionType == EFunctionType.Bf)
					{
						//Add directly
						InsertNewFault(ixRow - s_ixRow1stFault + 1, EFault.Custom);
						RebuildFaultsGrid();
						m_bIschanged = true;
					}
					else
						ShowMenuAddFault(ixRow, ixCol, (int)oTag);
					break;
				case DEL_FAULT:
					if (CancelXBoxDelete) break;
					int ixFault = (int)oTag;
					// A fault row exists only while a RelayFunctionBase is selected, so the cast
					// relies on the faults grid having been built for that function.
					RelayFunctionBase oFunction = (RelayFunctionBase)m_oRelay.Functions[m_ixSelectedFunction];
					oFunction.RemoveFaultAt(ixFault);
					//Fix and rebuild
					if (m_ixSelectedFault > ixFault || m_ixSelectedFault >= oFunction.FaultCount)
						m_ixSelectedFault--;
					RebuildFaultsGrid();
					m_bIschanged = true;
					break;
			}
		}

		private void ShowMenuAddFunction(int ixRow, int ixCol, int ixFunction)
		{
			if (m_oMenuAddFunction == null) BuildMenuAddFunction();
			// The insert position is stored here and read back in MenuAddFunction_Clicked.
			m_oMenuAddFunction.ParentBarItem.Tag = ixFunction;
			gridFunctions.ShowPopupMenu(ixRow, ixCol, m_oMenuAddFunction);
		}

		private void ShowMenuAddFault(int ixRow, int ixCol, int ixFault)
		{
			if (m_ixSelectedFunction < 0) return;	//VS might be asking to pop a menu on a deleted function
			if (m_oMenuAddFault == null) BuildMenuAddFault();
			m_oMenuAddFault.ParentBarItem.Tag = ixFault;
			gridFaults.ShowPopupMenu(ixRow, ixCol, m_oMenuAddFault);
		}

		private void BuildMenuAddFunction()
		{
			ParentBarItem oRoot = new ParentBarItem();
			EventHandler oAdd = new EventHandler(MenuAddFunction_Clicked);

			// Items are added only when the relay has protection capability. Otherwise the popup
			// has no entries.
			if (m_oRelay.HasProtectionCapability)
			{
				oRoot.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EFunctionType), EFunctionType.PhaseDist), oAdd, EFunctionType.PhaseDist));
				oRoot.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EFunctionType), EFunctionType.BackupGround), oAdd, EFunctionType.BackupGround));
				oRoot.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EFunctionType), EFunctionType.Undervoltage), oAdd, EFunctionType.Undervoltage));
				oRoot.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EFunctionType), EFunctionType.Bf), oAdd, EFunctionType.Bf));
			}

			m_oMenuAddFunction = new PopupMenu();
			m_oMenuAddFunction.ParentBarItem = oRoot;
		}

		private void BuildMenuAddFault()
		{
			ParentBarItem oRoot = new ParentBarItem();
			EventHandler oAdd = MenuAddFault_Clicked;

			// Whatever the function type, the menu offers the ABC, ABG and Custom fault types.
			foreach (EFault eType in new EFault[] { EFault.ABC, EFault.ABG, EFault.Custom })
				oRoot.Items.Add(MenuHelper.CreateItem(CysaRo.CysaRo.Localizer.EnumString(typeof(EFault), eType), oAdd, eType));

			m_oMenuAddFault = new PopupMenu();
			m_oMenuAddFault.ParentBarItem = oRoot;
		}

		private void MenuAddFunction_Clicked(object oSender, EventArgs e)
		{
			//Prepare request
			EFunctionType eType = (EFunctionType)((BarItem)oSender).Tag;
			int ixLocation = (int)((BarItem)m_oMenuAddFunction.ParentBarItem).Tag;

			// InsertNewFunction may return null. In that case the selection is not moved, and the
			// null fails the RelayFunctionBase test below, so no fault is added.
			DeviceFunctionBase oFunction = m_oRelay.InsertNewFunction(ixLocation, eType);
			if (oFunction != null)
				m_ixSelectedFunction = ixLocation;

			// A new relay function starts with one ABC fault at index 0. InsertNewFault reads
			// m_ixSelectedFunction, which has just been set to the new function.
			if (oFunction is RelayFunctionBase) InsertNewFault(0, EFault.ABC);

			//Insert and update
			RebuildFunctionsGrid();
			m_bIschanged = true;
		}

		private void MenuAddFault_Clicked(object oSender, EventArgs e)
		{
			//Prepare
			EFault eType = (EFault)((BarItem)oSender).Tag;
			int ixLocation = (int)((BarItem)m_oMenuAddFault.ParentBarItem).Tag;

			InsertNewFault(ixLocation, eType);
			RebuildFaultsGrid();
			m_bIschanged = true;
		}

		/// <summary>
		/// This needs m_ixSelectedFunction to point at a RelayFunctionBase. The fault's spec class
		/// is chosen by function type, and types not listed return without inserting anything. On
		/// success it selects the new fault, so the next RebuildFaultsGrid highlights it.
		/// </summary>
		private void InsertNewFault(int ixInsert, EFault eType)
		{
			RelayFunctionBase oFunction = (RelayFunctionBase)m_oRelay.Functions[m_ixSelectedFunction];
			FaultSpecBase oFault = null;
			switch (oFunction.FunctionType)
			{
				case EFunctionType.BackupGround:
				case EFunctionType.Undervoltage:
				case EFunctionType.Bf:
				// the kinds above as RelayFunctionBase.Create makes them, by their quantity
				case EFunctionType.Current:
				case EFunctionType.Voltage:
					oFault = new TimeFaultSpec { ParentFunction = (RelayFunctionTime)oFunction };
					break;
				case EFunctionType.PhaseDist:
				case EFunctionType.Impedance:
					oFault = new ImpedanceFaultSpec { ParentFunction = (RelayFunctionImpedance)oFunction };
					break;
				default:
					return;
			}

			//New name
			oFault.Label = UniqueFaultID(oFunction, eType);

			//Other fields
			oFault.FaultType = eType;

			oFunction.InsertFault(ixInsert, oFault);
			m_ixSelectedFault = ixInsert;
		}

		#endregion

		#region Helpers

		/// <summary>
		/// This tries the prefix followed by 1 up to FaultCount+1. Because k faults can hold at
		/// most k labels, one of the k+1 candidates is free. For example, with labels ending in 1
		/// and 3, it tries 1, which is taken, and returns the name ending in 2.
		/// </summary>
		private string UniqueFaultID(RelayFunctionBase oFunction, EFault eType)
		{
			string sPrefix = SharedSR.NewFault;
			int n = 1 + oFunction.FaultCount + 1;
			for (int i = 1; i < n; i++)
			{
				string sTest = sPrefix + " " + i;
				if (!IsFaultNameUsed(oFunction, sTest)) return sTest;
			}
			return sPrefix;
		}

		private bool IsFaultNameUsed(RelayFunctionBase oFunction, string sTestName)
		{
			for (int i = 0; i < oFunction.FaultCount; i++)
				if (oFunction.GetFault(i).Label == sTestName)
					return true;
			return false;
		}

		private bool CancelXBoxDelete
		{
			get
			{
				// This is true only when the confirm-delete preference is on and the user presses
				// Cancel. With the preference off, deletes go ahead without asking.
				return ProtSuite.SessionF6Preferences.ConfirmRowDelete && DialogResult.Cancel == MessageBox.Show(this, SharedSR.ConfirmXBoxDelete, SR.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
		}

		#endregion

		#region Layout

		/// <summary>
		/// The faults grid is indented by the marker column width so that its columns line up with
		/// the functions grid's columns after the marker. The form height adds the border and title
		/// thickness, which is Height minus the client height.
		/// </summary>
		private void AdjustLayout()
		{
			SuspendLayout();
			gridFunctions.Top = 15;
			gridFaults.Left = gridFunctions.Left + StylePreferences.GridRowSelectTickColWidth;
			Width = gridFunctions.Right + gridFunctions.Left + 15;	//15 is the left margin to the frame
			gridFaults.Top = gridFunctions.Bottom + 20;
			btnClose.Top = gridFaults.Bottom + 20;
			btnClose.Left = gridFaults.Right - btnClose.Width;
			Height = btnClose.Bottom + 20 + (Height - ClientRectangle.Height);
			ResumeLayout();
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// This panel fills the form and holds both grids and the Close button.
		/// </summary>
		private Syncfusion.Windows.Forms.Tools.GradientPanel pnlGradient;
		private HintPanelButton btnClose;
		private BoundGrid gridFunctions;
		private BoundGrid gridFaults;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle6 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle7 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle8 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle9 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle10 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle11 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle12 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle13 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle14 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle15 = new GridRangeStyle();
			this.pnlGradient = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			this.gridFaults = new Obsaro.UI.Grid.BoundGrid();
			this.gridFunctions = new Obsaro.UI.Grid.BoundGrid();
			this.btnClose = new Obsaro.UI.Shared.HintPanelButton(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).BeginInit();
			this.pnlGradient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridFaults)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridFunctions)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlGradient
			// 
			this.pnlGradient.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.None, System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(232)))), ((int)(((byte)(239)))))
                                                                                                    , System.Drawing.Color.AliceBlue);
			this.pnlGradient.Controls.Add(this.gridFaults);
			this.pnlGradient.Controls.Add(this.gridFunctions);
			this.pnlGradient.Controls.Add(this.btnClose);
			this.pnlGradient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGradient.Location = new System.Drawing.Point(0, 0);
			this.pnlGradient.Name = "pnlGradient";
			this.pnlGradient.Size = new System.Drawing.Size(668, 642);
			this.pnlGradient.TabIndex = 0;
			// 
			// gridFaults
			// 
			this.gridFaults.ActivateCurrentCellBehavior = GridCellActivateAction.DblClickOnCell;
			this.gridFaults.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.ScrollToStartOfDisabledSelection;
			this.gridFaults.ColCount = 4;
			this.gridFaults.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 24),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 300),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 21)});
			this.gridFaults.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 3)});
			this.gridFaults.DefaultColWidth = 100;
			this.gridFaults.DefaultRowHeight = 23;
			this.gridFaults.ForceGridToExactSize = false;
			this.gridFaults.ForceVerticalFitToParent = false;
			this.gridFaults.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridFaults.HighlightFrozenLine = false;
			this.gridFaults.HMargin = 10;
			this.gridFaults.HorizontalThumbTrack = true;
			this.gridFaults.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridFaults.HScrollPixel = true;
			this.gridFaults.Location = new System.Drawing.Point(37, 309);
			this.gridFaults.MaxRows = -1;
			this.gridFaults.Name = "gridFaults";
			this.gridFaults.Properties.MarkColHeader = false;
			this.gridFaults.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
			gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle4.StyleInfo.Text = "Faults";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 4, 2, 4);
			gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Name";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Type";
			this.gridFaults.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7});
			this.gridFaults.ResizeColsBehavior = GridResizeCellsBehavior.OnServerResetView |
                                                 GridResizeCellsBehavior.OnClipboardCopy | GridResizeCellsBehavior.OnDataSourceChanged;
			this.gridFaults.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridFaults.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.gridFaults.SerializeCellsBehavior = GridSerializeCellsBehavior.OnlyCurrentGridRange;
			this.gridFaults.Size = new System.Drawing.Size(602, 269);
			this.gridFaults.SizingParent = this.pnlGradient;
			this.gridFaults.SmartSizeBox = false;
			this.gridFaults.TabIndex = 19;
			this.gridFaults.ThemesEnabled = true;
			this.gridFaults.UseNewLayoutApproach = false;
			this.gridFaults.UseRightToLeftCompatibleTextBox = true;
			this.gridFaults.VerticalThumbTrack = true;
			this.gridFaults.VMargin = 10;
			this.gridFaults.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridFaults.VScrollPixel = true;
			this.gridFaults.WatermarkString = null;
			this.gridFaults.WrapByColumns = false;
			// 
			// gridFunctions
			// 
			this.gridFunctions.ActivateCurrentCellBehavior = GridCellActivateAction.DblClickOnCell;
			this.gridFunctions.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.ScrollToStartOfDisabledSelection;
			this.gridFunctions.ColCount = 5;
			this.gridFunctions.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 300),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 21)});
			this.gridFunctions.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 1, 4)});
			this.gridFunctions.DefaultColWidth = 100;
			this.gridFunctions.DefaultRowHeight = 23;
			this.gridFunctions.ForceGridToExactSize = false;
			this.gridFunctions.ForceVerticalFitToParent = false;
			this.gridFunctions.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridFunctions.HighlightFrozenLine = false;
			this.gridFunctions.HMargin = 10;
			this.gridFunctions.HorizontalThumbTrack = true;
			this.gridFunctions.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridFunctions.HScrollPixel = true;
			this.gridFunctions.Location = new System.Drawing.Point(20, 20);
			this.gridFunctions.MaxRows = -1;
			this.gridFunctions.Name = "gridFunctions";
			this.gridFunctions.Properties.MarkColHeader = false;
			this.gridFunctions.Properties.MarkRowHeader = false;
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
			gridRangeStyle9.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
			gridRangeStyle10.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle11.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
			gridRangeStyle12.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle12.StyleInfo.Text = "Relay Functions";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 5, 2, 5);
			gridRangeStyle13.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle14.StyleInfo.Text = "$Name";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle15.StyleInfo.Text = "$Type";
			this.gridFunctions.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15});
			this.gridFunctions.ResizeColsBehavior = GridResizeCellsBehavior.OnServerResetView |
                                                    GridResizeCellsBehavior.OnClipboardCopy | GridResizeCellsBehavior.OnDataSourceChanged;
			this.gridFunctions.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridFunctions.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.gridFunctions.SerializeCellsBehavior = GridSerializeCellsBehavior.OnlyCurrentGridRange;
			this.gridFunctions.Size = new System.Drawing.Size(619, 269);
			this.gridFunctions.SizingParent = this.pnlGradient;
			this.gridFunctions.SmartSizeBox = false;
			this.gridFunctions.TabIndex = 18;
			this.gridFunctions.ThemesEnabled = true;
			this.gridFunctions.UseNewLayoutApproach = false;
			this.gridFunctions.UseRightToLeftCompatibleTextBox = true;
			this.gridFunctions.VerticalThumbTrack = true;
			this.gridFunctions.VMargin = 10;
			this.gridFunctions.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridFunctions.VScrollPixel = true;
			this.gridFunctions.WatermarkString = null;
			this.gridFunctions.WrapByColumns = false;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClose.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnClose.Location = new System.Drawing.Point(475, 598);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(95, 30);
			this.btnClose.TabIndex = 16;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// DeviceFunctionsEditDialog
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(668, 642);
			this.Controls.Add(this.pnlGradient);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceFunctionsEditDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "$Relay Functions and Faults";
			((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).EndInit();
			this.pnlGradient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridFaults)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridFunctions)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		EFunctionType[] m_aeExcludes = new EFunctionType[]
        {
	        EFunctionType.Overvoltage,
	        EFunctionType.Power, 
	        EFunctionType.SyncCheck,
	        EFunctionType.PhaseTime,
	        EFunctionType.FrequencyFunc
        };

		/// <summary>
		/// Both selections start at -1 (none). The first RebuildFunctionsGrid then picks function 0
		/// if the relay has any functions.
		/// </summary>
		int m_ixSelectedFunction = -1;
		int m_ixSelectedFault = -1;
	}
}
