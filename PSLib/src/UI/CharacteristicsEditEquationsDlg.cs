namespace Obsaro.PSLib.UI
{
    using System;
    using System.Linq;
    using Obsaro.UI.Grid;
    using F6.Model;
    using F6T = Obsaro.F6.F6Shared;
    using PSLib_Preferences = Obsaro.Preferences.StylePreferences;
    using PSLib_Localizer = Obsaro.PSLib.LocalizedStrings.SR;
    using PSLib_Shared = CysaRo.LocalizedStrings.SR;
    using SForms = System.Windows.Forms;
    using Util = Obsaro.Util;

    /// <summary>
    /// A dialog used to edit the device characteristics equations.
    /// </summary>
    public class CharacteristicsEditEquationsDlg : SForms.Form, ICellChangeListener
    {
        #region Constructor
        #region Fields
        /// <summary>
        /// A string representing the insert action to be taken against the selected row and column in a grid.
        /// </summary>
        private const string INSERT = "Insert";
        /// <summary>
        /// A string representing the delete action to be taken against the selected row and column in a grid.
        /// </summary>
        private const string DELETE = "Delete";
        /// <summary>
        /// The index of the first Equation row in the EquationsGrid.
        /// </summary>
        private const int s_ixRow1stEquation = 3;
        /// <summary>
        /// The index of the first Parameter row in the EquationsGrid.
        /// </summary>
        private const int s_ixRow1stParam = 2;

        /// <summary>
        /// Row of the table banner.
        /// </summary>
        private const int BNR = 1;
        /// <summary>
        /// Count of the top rows, banner plus column headers; setting RowCount to it leaves no data
        /// rows.
        /// </summary>
        private const int HDR = 2;

        // Column headers
        private const int SEL = 1;
        /// <summary>
        /// Column 2 holds the Insert button, 3 the lock image, 4 the name, 5 the formula and 6 the
        /// Delete button.
        /// </summary>
        private const int INS = 2;
        private const int LCK = 3;
        private const int NAM = 4;
        private const int EQN = 5;
        private const int DEL = 6;

        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether any characteristic equation was changed in this dialog.
        /// </summary>
        public bool CharacteristicChanged { get; private set; }

        /// <summary>
        /// Gets or sets the time function whose equations are shown.
        /// </summary>
        public ETimeFunction TimeFunction { get; set; }
        #endregion

        #region Initialization
        /// <summary>
        /// Initializes a new instance of the <see cref="CharacteristicsEditEquationsDlg"/> class.
        /// Constructor.
        /// </summary>
        /// <param name="eTimeFunction">The desired time function for this characteristic.</param>
        public CharacteristicsEditEquationsDlg(ETimeFunction eTimeFunction)
        {
            this.InitializeComponent();

            this.InitializeGrids();
            this.IntializeLiterals();

            // Must be set before ResyncToModel, which filters the equations by it.
            this.TimeFunction = eTimeFunction;
            
            // The grid event handlers are attached below, so this first fill and selection runs
            // without them.
            this.ResyncToModel();

            // Subscribe to grid events.
            this.gridEquations.Click += new EventHandler(this.grid_Click);
            this.gridEquations.SelectedRowChanged += new SelectedRowChangedEventHandler(this.gridEquations_SelectedRowChanged);
            this.gridEquations.KeyDown += new SForms.KeyEventHandler(this.gridEquations_KeyDown);
            this.gridTimeFunc.CurrentCellCloseDropDown += new Syncfusion.Windows.Forms.PopupClosedEventHandler(this.gridTimeFunc_CurrentCellCloseDropDown);

            // Initialize the enum grids
            this.gridTimeFunc.SetBaseStyle(1, 2, EGridBaseStyle.Default | EGridBaseStyle.EnumCell);
            // The tag -1 reaches CellChanged, where the "TimeFunction" member rebuilds both grids.
            this.gridTimeFunc.SetEnumBinding(1, 2, this, -1, this, "TimeFunction", F6T.Localizer, typeof(ETimeFunction));    // Sets cell value to TimeFunction (equivalent to this.TimeFunction, except even when old value is set, it registers as a change)
            this.gridTimeFunc[1, 1].Text = PSLib_Localizer.CharEqyDlg_TFuncType;
        }

        /// <summary>
        /// Raises the Load event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Refresh();     // Update the layout

            // make all grids ideal width and heights so they are positioned correctly in the dlg
            StyledGrid.ExpandTableBanners(new StyledGrid[] { this.gridEquations, this.gridParams, this.gridTimeFunc });

            // Get the background color of this form in order to apply it to our grids,
            // accounting for potential grid styling.
            this.gridEquations.Properties.BackgroundColor = this.gridParams.Properties.BackgroundColor = this.BackColor;

            // Set the body cell behind the equations lock column to match general body color (default of this.gridEquations is SystemColors.Window)
            this.gridEquations.SetCellBackColor(this.BackColor, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(LCK));

            // Update locations and sizes of equations grid and time func grid
            this.gridTimeFunc.Left = this.gridEquations.Left + this.gridEquations.ColWidths.GetTotal(1, EQN) - this.gridTimeFunc.ExactWidth;
            this.gridTimeFunc[1, 2].Interior = this.gridTimeFunc[1, 1].Interior;    // Cell is only painted when grid has focus. Matching color makes it invisible (it's really just border) when grid doesn't have focus.
        }

        /// <summary>
        /// Raises the CurrentCellCloseDropDown event.
        /// </summary>
        /// <param name="oSender">The reference to the object that invoked this event.</param>
        /// <param name="e">System.EventArgs that contains the event data.</param>
        private void gridTimeFunc_CurrentCellCloseDropDown(object oSender, Syncfusion.Windows.Forms.PopupClosedEventArgs e)
        {
            this.gridTimeFunc[1, 2].Interior = this.gridTimeFunc[1, 1].Interior;    // Cell is only painted when grid has focus. Matching color makes it invisible (it's really just border) when grid doesn't have focus.
        }
        #endregion

        #region Event handlers
        #region Equations grid
        void grid_Click(object sender, EventArgs e)
        {
            int ixRow, ixCol;

            System.Drawing.Point pt = ((SForms.MouseEventArgs)e).Location;
            this.gridEquations.PointToRowCol(pt, out ixRow, out ixCol);
            this.SelectEquationAtRow(ixRow);
        }

        private void gridEquations_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
        {
            // Do not select non-equation rows
            if ((e.NewRow < s_ixRow1stEquation) && (DeviceFunctionBase.CharacteristicsLibrary.Equations.Count > 0))
            {
                // Banner and header rows hold no equation, so a selection there snaps to the first
                // equation row. The count checked covers the equations of every time function, not
                // only the shown ones.
                this.gridEquations.SelectRow(s_ixRow1stEquation);
                return;
            }

            this.HandleSelectedEquationChange();
        }

        private void gridEquations_KeyDown(object sender, SForms.KeyEventArgs e)
        {
            if ((e.Control && e.Shift) && (e.KeyCode == SForms.Keys.L))     // Disallow 'lock/unlock' if not appropriate
            {
                int ixRow, ixCol;
                // The target row comes from the mouse position, not the current cell, so the
                // shortcut only acts while the pointer is over the lock cell of an equation row.
                this.gridEquations.PointToRowCol(this.gridEquations.PointToClient(SForms.Cursor.Position), out ixRow, out ixCol);
                if (ixCol == LCK && ixRow >= s_ixRow1stEquation)
                {
                    // The grid shows only the equations of one time function, so the row number
                    // cannot index the model list; the Name cell tag can.
                    int ixEquation = (int)this.gridEquations.GetBindingTag(ixRow, NAM);    // The underlying equation ID is stored in the tag of the Name cell
                    Equation eqn = DeviceFunctionBase.CharacteristicsLibrary.Equations[ixEquation];
                    eqn.Locked = !eqn.Locked;
                    this.CharacteristicChanged = true;
                    // Rebuilding redraws the lock image, the read-only state of Name and Formula,
                    // and the Delete button for the new lock state.
                    this.ResyncEquationsGrid();
                    this.gridEquations.SelectRow(ixRow);                           // Does not automatically refresh content of new selected row (in params grid)
                    return;
                }
            }
        }
        #endregion
        #endregion

        #endregion

        #region Methods and Properties
        #region Equations grid
        /// <summary>
        /// Populates the equations and parameters grids.
        /// </summary>
        protected void ResyncToModel()
        {
            this.ResyncEquationsGrid();
            // The params grid reads the tag of the selected row, so a row must be selected before
            // it is rebuilt.
            this.SelectEquationAtRow(s_ixRow1stEquation);
            this.ResyncParamsGrid();
        }
        #endregion

        /// <summary>
        /// Resyncs the equations grid.
        /// </summary>
        private void ResyncEquationsGrid()
        {
            this.gridEquations.BeginUpdate();

            // Set the row count
            this.gridEquations.RowCount = HDR;
            // RowCount ends as HDR plus the shown count; with 4 matching equations it is 6, using
            // rows 3 to 6.
            int cEqns = DeviceFunctionBase.CharacteristicsLibrary.Equations.Count;
            int cEqnsOfCurTimeFunc = DeviceFunctionBase.CharacteristicsLibrary.Equations.Count(e => e.TimeFunction == this.TimeFunction);
            this.gridEquations.RowCount += cEqnsOfCurTimeFunc;

            /* Only the equations of the current time function are shown. Each bound cell's tag holds
             * the index of its equation in the underlying model, so a grid row can be mapped back to
             * its equation even though the grid only displays a subset of all equations. */
            int ixFromViewIndex = 0;
            for (int ixEquation = 0; ixEquation < cEqns; ixEquation++)
            {
                Equation eqn = DeviceFunctionBase.CharacteristicsLibrary.Equations[ixEquation];

                // Do not show equations with different time functions than the current selection
                if (eqn.TimeFunction != this.TimeFunction)
                {
                    continue;
                }

                // Data rows are placed by position among the shown equations, starting under the
                // two top rows: the second shown equation lands on row 4 whatever its model index.
                int ixDataRow = s_ixRow1stEquation + ixFromViewIndex++;
                this.gridEquations.SetButtonBinding(ixDataRow, 2, this, (object)ixEquation, ECustomCellModel.TableInsertControl, new string[] { INSERT });
                this.gridEquations.MakeImageCell(ixDataRow, LCK, Util.GeneralImagesHelper.LockedUnlockedList, eqn.Locked ? 0 : 1);
                this.gridEquations[ixDataRow, LCK].ReadOnly = false;    // That single cell appears blue when the grid is disabled!
                this.gridEquations.SetTextBinding(ixDataRow, NAM, this, (object)ixEquation, eqn, "Name");
                this.gridEquations.SetTextBinding(ixDataRow, EQN, this, (object)ixEquation, eqn, "Formula");
                // Locked equations get read-only Name and Formula and no Delete button, so they
                // cannot be removed from the grid.
                if (eqn.Locked)
                {
                    this.gridEquations.SetCellReadOnly(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(ixDataRow, NAM, ixDataRow, EQN), true);
                }
                else
                {
                    this.gridEquations.SetButtonBinding(ixDataRow, DEL, this, (object)ixEquation, ECustomCellModel.TableDeleteControl, new string[] { DELETE });
                }
                this.gridEquations.SetCellValidation(ixDataRow, EQN, eqn.IsValid());
            }

            this.gridEquations.EndUpdate();
        }

        /// <summary>
        /// Resyncs the parameters grid.
        /// </summary>
        private void ResyncParamsGrid()
        {
            this.gridParams.BeginUpdate();

            // Get the current parameters
            if (this.gridEquations.SelectedRow > this.gridEquations.RowCount)
            {
                // No equation row exists, so only the banner row is kept.
                this.gridParams.RowCount = HDR - 1;
                this.gridParams.EndUpdate();
                return;
            }
            int ixEquation = (int)this.gridEquations.GetBindingTag(this.gridEquations.SelectedRow, NAM);    // The underlying equation ID of the currently selected eqn is stored in the tag of the Name cell
            System.Collections.Generic.List<string> rgParams = DeviceFunctionBase.CharacteristicsLibrary.Equations[ixEquation].ParameterNamesCopy;            
            int cParams = rgParams.Count;
            
            // Move the parameters to the grid
            this.gridParams.RowCount = HDR - 1; // remove the data rows.
            // Row 1 is the banner, so the parameter names fill rows 2 onward; 3 names give
            // RowCount 4.
            this.gridParams.RowCount += cParams;
            for (int ixParam = 0; ixParam < cParams; ixParam++)
            {
                this.gridParams[s_ixRow1stParam + ixParam, 1].Text = rgParams[ixParam];
            }
            // The names are shown disabled, so they cannot be edited here.
            this.gridParams.SetCellDisabled(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRow1stParam, 1, this.gridParams.RowCount, 1), true);

            this.gridParams.EndUpdate();
        }
        #endregion

        #region ICellChangeListener
        /// <summary>
        /// This function gets called by the StyledGrid when one of the bound cells on the grid changes.
        /// </summary>
        /// <param name="oSrcGrid">Reference to the grid that has the cell that changed, so that the listener may, if it manages multiple grids, distinguish who changed.</param>
        /// <param name="ixRow">The row that changed. This parameter mimics the sCancellableChangeCellValue event parameter from the grid.</param>
        /// <param name="ixCol">The column of the cell that changed. This parameter mimics the sCancellableChangeCellValue event parameter from the grid.</param>
        /// <param name="oDataSource">The complete instance of the data object. Could be anything from a semi complex class to a complete form.</param>
        /// <param name="sDataMember">A string representing the property of the data object that represents the component that changed.</param>
        /// <param name="oTag">The per-cell data that was provided while binding cells to properties.</param>
        /// <param name="oNewValue">The newly committed object. Currently can be either the string value, or a numeric value.</param>
        /// <param name="oOldValue">The old value of the property before the change. Can be either a string or float.</param>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // For the header Insert button and the TimeFunction binding the tag is -1, so
            // ixEquation must not index Equations on those paths.
            int ixEquation = (int)oTag;
            switch (sDataMember)
            {
                case INSERT:
                    Equation eqn = new Equation() { TimeFunction = this.TimeFunction, Name = DeviceFunctionBase.CharacteristicsLibrary.UniqueNewEqnName };
                    // The new equation goes directly after the clicked one in the full model list
                    // and takes the current time function, so it shows one grid row below the
                    // click. The header button carries tag -1, giving Insert(0); a row whose tag
                    // is 5 inserts at index 6.
                    DeviceFunctionBase.CharacteristicsLibrary.Equations.Insert(1 + ixEquation, eqn);
                    this.ResyncEquationsGrid();
                    // From header row 2 this selects row 3, where an equation inserted at the top
                    // of the list now sits.
                    this.gridEquations.SelectRow(ixRow + 1);
                    this.ResyncParamsGrid();
                    break;
                case DELETE:
                    string sThisEqnName = DeviceFunctionBase.CharacteristicsLibrary.Equations[ixEquation].Name;
                    // The in-use check goes by the equation's own time function and name.
                    if (DeviceFunctionBase.CharacteristicsLibrary.IsTimeEquationInUse(DeviceFunctionBase.CharacteristicsLibrary.Equations[ixEquation].TimeFunction, sThisEqnName))
                    {
                        string sMsg = PSLib_Localizer.CharEqyDlg_DelInUse(sThisEqnName);
                        SForms.MessageBox.Show(this, sMsg, PSLib_Shared.Error, SForms.MessageBoxButtons.OK, SForms.MessageBoxIcon.Asterisk);
                        // A refused delete returns before CharacteristicChanged is set, so the
                        // dialog does not report a change for it.
                        return;
                    }
                    // Removing shifts the model index of every later equation, so the grid must be
                    // rebuilt at once to rebind the tags.
                    DeviceFunctionBase.CharacteristicsLibrary.Equations.RemoveAt(ixEquation);
                    this.ResyncEquationsGrid();
                    break;
                case "TimeFunction":
                    this.ResyncToModel();
                    break;
            }
            // Formula edits match no case in the switch and are handled here, so the parameter
            // list and the validation mark follow the new formula.
            if (ixCol == EQN)
            {
                this.HandleSelectedEquationChange();
                Equation eqn = DeviceFunctionBase.CharacteristicsLibrary.Equations[ixEquation];
                this.gridEquations.SetCellValidation(this.gridEquations.SelectedRow, EQN, eqn.IsValid());
            }
            this.CharacteristicChanged = true;
        }
        #endregion

        #region Event Helpers
        #region Equations grid
        /// <summary>
        /// Selects the equation at a row.
        /// </summary>
        /// <param name="ixRow">The ix row.</param>
        private void SelectEquationAtRow(int ixRow)
        {
            if (this.gridEquations.SelectedRow != ixRow)
            {
                this.gridEquations.SelectRow(ixRow);
            }
        }

        private void HandleSelectedEquationChange()
        {
            // Rows above the first equation row have no equation index in their Name cell, so the
            // params grid cannot be filled from them.
            if (this.gridEquations.SelectedRow < s_ixRow1stEquation)
            {
                return;
            }
            this.ResyncParamsGrid();
        }
        #endregion
        #endregion

        #region Init
        #region Grids
        /// <summary>
        /// Initializes the grid.
        /// </summary>
        private void InitializeGrids()
        {
            /* EquationsGrid */
            this.gridEquations.BeginUpdate();

            // Hide the top row and the 0 col, then fix up other UI style things.
            this.gridEquations.HideRows[0] = this.gridEquations.HideCols[0] = true;
            // The Insert button in the header row carries tag -1, so it inserts at the top of the
            // model list.
            this.gridEquations.SetButtonBinding(2, 2, this, -1, ECustomCellModel.TableInsertControl, new string[] { INSERT });

            // Resize
            this.gridEquations.HeaderRowCount = this.gridEquations.Rows.FrozenCount = HDR;    // Makes titles and headers not move when scrolling
            this.gridEquations.MarkerColumn = SEL;
            this.gridEquations.ColWidths[SEL] = PSLib_Preferences.GridRowSelectTickColWidth;
            this.gridEquations.ColWidths[INS] = this.gridEquations.ColWidths[LCK] = this.gridEquations.ColWidths[DEL] = PSLib_Preferences.GridButtonCellWidth;
            this.gridEquations.RowSelectionMode = EGridRowSelectionMode.SelectionDisallowed;
            this.gridEquations.MaxRows = 19;
            // Integer arithmetic: a default height of 23 becomes 3 * 23 / 2 = 34.
            this.gridEquations.DefaultRowHeight = 3 * this.gridEquations.DefaultRowHeight / HDR;
            
            this.gridEquations.EndUpdate(/* expand table banner? */false);

            /* ParamsGrid */
            this.gridParams.BeginUpdate();
            // Placed 15 pixels right of the equations grid and top-aligned with it.
            this.gridParams.Left = this.gridEquations.Right + 15;
            this.gridParams.Top = this.gridEquations.Top;
         
            // Hide the 0 row and col. this will introduce a slight headache with indexing but it is a small price to pay for a cleaner look.
            this.gridParams.HideCols[0] = this.gridParams.HideRows[0] = true;
            this.gridParams.ForceGridToExactSize = true;

            // Fix the UI up.
            this.gridParams.EndUpdate();

            /* TimeFuncGrid */
            this.gridTimeFunc.BeginUpdate();

            this.gridTimeFunc.Top = this.gridEquations.Top;
            
            // Hide the 0 row and col. this will introduce a slight headache with indexing but it is a small price to pay for a cleaner look.
            this.gridTimeFunc.HideCols[0] = this.gridTimeFunc.HideRows[0] = true;
            this.gridTimeFunc.ForceGridToExactSize = true;
            // Same factor as the equations grid, so both grids use the same row height.
            this.gridTimeFunc.DefaultRowHeight = 3 * this.gridTimeFunc.DefaultRowHeight / HDR;

            this.gridTimeFunc.EndUpdate();
        }
        #endregion

        /// <summary>
        /// Intializes the literals.
        /// </summary>
        private void IntializeLiterals()
        {
            this.btnClose.Text = PSLib_Shared.BtnClose;

            this.Text = PSLib_Localizer.CharEqnDlg_Title;
            // Cell (1,4) is the banner and covers columns 4 and 5.
            this.gridEquations[1, 4].Text = PSLib_Localizer.CharEqnDlg_EqnGrid;
            this.gridEquations[2, 4].Text = PSLib_Localizer.CharEqnGrid_Name;
            this.gridEquations[2, 5].Text = PSLib_Localizer.CharEqnGrid_Equation;
            this.gridParams[1, 1].Text = PSLib_Localizer.CharEqyDlg_ParmGrid;
        }
        #endregion

        #region Generated Code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Obsaro.UI.Shared.HintPanelButton btnClose;
        private Obsaro.UI.Grid.BoundGrid gridParams;
        private Obsaro.UI.Grid.BoundGrid gridEquations;
        private Obsaro.UI.Grid.BoundGrid gridTimeFunc;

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
        /// This method has been extracted and modified from VS generated code 
        /// in order to present the interface for this modal form in C#.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnClose = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.gridParams = new Obsaro.UI.Grid.BoundGrid();
            this.gridEquations = new Obsaro.UI.Grid.BoundGrid();
            this.gridTimeFunc = new Obsaro.UI.Grid.BoundGrid();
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
            ((System.ComponentModel.ISupportInitialize)(this.gridParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEquations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTimeFunc)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnClose.Location = new System.Drawing.Point(864, 679);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(123, 30);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "$Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // gridParams
            // 
            this.gridParams.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridParams.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.StartCellEditing;
            this.gridParams.ColCount = 1;
            this.gridParams.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 131)});
            this.gridParams.DefaultColWidth = 100;
            this.gridParams.DefaultRowHeight = 23;
            this.gridParams.ForceGridToExactSize = false;
            this.gridParams.ForceVerticalFitToParent = false;
            this.gridParams.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridParams.HighlightFrozenLine = false;
            this.gridParams.HMargin = 10;
            this.gridParams.HorizontalThumbTrack = true;
            this.gridParams.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridParams.HScrollPixel = true;
            this.gridParams.Location = new System.Drawing.Point(855, 35);
            this.gridParams.MaxRows = -1;
            this.gridParams.Name = "gridParams";
            this.gridParams.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridParams.Properties.MarkColHeader = false;
            this.gridParams.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Parameters";
            this.gridParams.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1});
            this.gridParams.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Default;
            this.gridParams.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridParams.RowCount = 2;
            this.gridParams.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridParams.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAllCells;
            this.gridParams.Size = new System.Drawing.Size(216, 122);
            this.gridParams.SizingParent = this;
            this.gridParams.SmartSizeBox = false;
            this.gridParams.TabIndex = 5;
            this.gridParams.ThemesEnabled = true;
            this.gridParams.UseNewLayoutApproach = false;
            this.gridParams.UseRightToLeftCompatibleTextBox = true;
            this.gridParams.VerticalThumbTrack = true;
            this.gridParams.VMargin = 10;
            this.gridParams.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridParams.VScrollPixel = true;
            this.gridParams.WatermarkString = null;
            this.gridParams.WrapByColumns = false;
            // 
            // gridEquations
            // 
            this.gridEquations.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridEquations.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.StartCellEditing;
            this.gridEquations.ColCount = 6;
            this.gridEquations.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 23),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 165),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 500),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 23)});
            this.gridEquations.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 4, 1, 5)});
            this.gridEquations.DefaultColWidth = 100;
            this.gridEquations.DefaultRowHeight = 23;
            this.gridEquations.ForceGridToExactSize = false;
            this.gridEquations.ForceVerticalFitToParent = false;
            this.gridEquations.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridEquations.HighlightFrozenLine = false;
            this.gridEquations.HMargin = 10;
            this.gridEquations.HorizontalThumbTrack = true;
            this.gridEquations.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridEquations.HScrollPixel = true;
            this.gridEquations.Location = new System.Drawing.Point(38, 35);
            this.gridEquations.MaxRows = -1;
            this.gridEquations.Name = "gridEquations";
            this.gridEquations.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridEquations.Properties.MarkColHeader = false;
            this.gridEquations.Properties.MarkRowHeader = false;
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.StyleInfo.Font.Bold = true;
            gridRangeStyle2.StyleInfo.Font.Size = 9F;
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(3);
            gridRangeStyle4.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle6.StyleInfo.Text = "$Characteristic Equations";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 2, 6);
            gridRangeStyle7.StyleInfo.BaseStyle = "";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Name";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Equation";
            this.gridEquations.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9});
            this.gridEquations.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Default;
            this.gridEquations.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridEquations.RowCount = 3;
            this.gridEquations.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridEquations.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAllCells;
            this.gridEquations.Size = new System.Drawing.Size(799, 131);
            this.gridEquations.SizingParent = this;
            this.gridEquations.SmartSizeBox = false;
            this.gridEquations.TabIndex = 6;
            this.gridEquations.ThemesEnabled = true;
            this.gridEquations.UseNewLayoutApproach = false;
            this.gridEquations.UseRightToLeftCompatibleTextBox = true;
            this.gridEquations.VerticalThumbTrack = true;
            this.gridEquations.VMargin = 10;
            this.gridEquations.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridEquations.VScrollPixel = true;
            this.gridEquations.WatermarkString = null;
            this.gridEquations.WrapByColumns = false;
            // 
            // gridTimeFunc
            // 
            this.gridTimeFunc.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridTimeFunc.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.StartCellEditing;
            this.gridTimeFunc.ColCount = 2;
            this.gridTimeFunc.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 71),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 158)});
            this.gridTimeFunc.DefaultColWidth = 100;
            this.gridTimeFunc.DefaultRowHeight = 23;
            this.gridTimeFunc.ForceGridToExactSize = false;
            this.gridTimeFunc.ForceVerticalFitToParent = false;
            this.gridTimeFunc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTimeFunc.HighlightFrozenLine = false;
            this.gridTimeFunc.HMargin = 10;
            this.gridTimeFunc.HorizontalThumbTrack = true;
            this.gridTimeFunc.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTimeFunc.HScrollPixel = true;
            this.gridTimeFunc.Location = new System.Drawing.Point(96, 299);
            this.gridTimeFunc.MaxRows = -1;
            this.gridTimeFunc.Name = "gridTimeFunc";
            this.gridTimeFunc.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridTimeFunc.Properties.MarkColHeader = false;
            this.gridTimeFunc.Properties.MarkRowHeader = false;
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle10.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle10.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle10.StyleInfo.Text = "$Type";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle11.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Double, System.Drawing.SystemColors.WindowFrame);
            gridRangeStyle11.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Double, System.Drawing.SystemColors.WindowFrame);
            gridRangeStyle11.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Double, System.Drawing.SystemColors.WindowFrame);
            gridRangeStyle11.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Double, System.Drawing.SystemColors.WindowFrame);
            gridRangeStyle11.StyleInfo.Font.Size = 12F;
            this.gridTimeFunc.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle10,
            gridRangeStyle11});
            this.gridTimeFunc.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Default;
            this.gridTimeFunc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridTimeFunc.RowCount = 1;
            this.gridTimeFunc.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridTimeFunc.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAllCells;
            this.gridTimeFunc.Size = new System.Drawing.Size(326, 60);
            this.gridTimeFunc.SizingParent = this;
            this.gridTimeFunc.SmartSizeBox = false;
            this.gridTimeFunc.TabIndex = 7;
            this.gridTimeFunc.ThemesEnabled = true;
            this.gridTimeFunc.UseNewLayoutApproach = false;
            this.gridTimeFunc.UseRightToLeftCompatibleTextBox = true;
            this.gridTimeFunc.VerticalThumbTrack = true;
            this.gridTimeFunc.VMargin = 10;
            this.gridTimeFunc.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTimeFunc.VScrollPixel = true;
            this.gridTimeFunc.WatermarkString = null;
            this.gridTimeFunc.WrapByColumns = false;
            // 
            // CharacteristicsEditEquationsDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(1033, 729);
            this.Controls.Add(this.gridTimeFunc);
            this.Controls.Add(this.gridEquations);
            this.Controls.Add(this.gridParams);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CharacteristicsEditEquationsDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$New Manufacturer Name";
            ((System.ComponentModel.ISupportInitialize)(this.gridParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEquations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTimeFunc)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
