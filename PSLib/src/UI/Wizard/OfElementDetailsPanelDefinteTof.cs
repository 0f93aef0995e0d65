/*
 * A wizard panel that shows and edits the test details of a definite-time overfrequency element in
 * one bound grid, with a button that opens a tolerances dialog. The constructor builds the grid
 * and, while the characteristics library is set, a shared two-entry characteristic list.
 * ResyncGridToModel binds each grid row to a property of the element's test info, using the row
 * and column constants at the end of the class. Edits come back through CellChanged, which either
 * rebinds a setting reference or reports a model change. Drop-downs in column 6 are replaced by
 * the shared settings menu, and DoLayout repositions the grid and button on each layout pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.PSLib.UI.Wizard
{
    public class OfElementDetailsPanelDefinteTof : WizardInnerPanelBase, ICellChangeListener
    {
        #region Member Variables
        /// <summary>
        /// Shared by every instance and passed as the last argument of the characteristic choice
        /// binding in ResyncGridToModel. It stays null if no panel is created or loaded while the
        /// library is set.
        /// </summary>
        static TimeCharacteristic s_oDefTime;
        /// <summary>
        /// Data source for the characteristic drop-down. It stays null until a panel is constructed
        /// while the library is set.
        /// </summary>
        private static List<DataSourceElement> m_cDTimeCharsData;
        #endregion

        #region Static Methods

        #endregion

        #region Constructor
        /// <summary>
        /// Delegates with a new WizOfElement, so m_oElement is set on this path too.
        /// </summary>
        public OfElementDetailsPanelDefinteTof()
            : this(new WizOfElement())
        { }

        /// <summary>
        /// InitializeComponent must run before InitializeGrid and the handler hookups below,
        /// because it creates grid1 and btnTolerances.
        /// </summary>
        public OfElementDetailsPanelDefinteTof(WizElementBase oElement)
        {
            m_oElement = oElement;
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();

            btnTolerances.Click += new EventHandler(btnTolerances_Click);
            grid1.CurrentCellShowingDropDown += new GridCurrentCellShowingDropDownEventHandler(grid1_CurrentCellShowingDropDown);

            // The characteristic list is static and built only once per process, on the first
            // panel created while the library is loaded. Later instances reuse it. The "None"
            // entry, whose value is null, always comes before the definite-time entry.
            if (m_cDTimeCharsData == null && DeviceFunctionBase.CharacteristicsLibrary != null)
            {
                s_oDefTime = (TimeCharacteristic)
                    DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(ETimeFunction.OverFrequency, "DT", "COMMON");
                m_cDTimeCharsData = new List<DataSourceElement>();
                m_cDTimeCharsData.Add(new DataSourceElement(null, SR.TimeCharacteristic_None));
                m_cDTimeCharsData.Add(new DataSourceElement(s_oDefTime, s_oDefTime.Name));
            }
        }

        #endregion

        #region Overrrides
        /// <summary>
        /// InitializeGrid placed the grid at Top 20. Setting Top back to 5 here lifts it, and
        /// BringToFront makes the button draw over the grid wherever the two overlap.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            grid1.Top = 5;
            btnTolerances.BringToFront();
            // The definite-time characteristic is looked up again every time a panel loads while
            // the library is set. This replaces the shared static value for all instances.
            if (DeviceFunctionBase.CharacteristicsLibrary != null)
                s_oDefTime = (TimeCharacteristic)
                    DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(ETimeFunction.OverFrequency, "DT", "COMMON");
        }
        /// <summary>
        /// Every layout pass reruns DoLayout, so the grid and button positions follow the panel
        /// size.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            DoLayout();
        }
        void grid1_CurrentCellShowingDropDown(object oSender, GridCurrentCellShowingDropDownEventArgs e)
        {
            GridControl g = grid1;
            GridCurrentCell cc = g.CurrentCell;

            // Column 6 is the setting-reference column. The grid's own drop-down is cancelled
            // there and the shared settings menu is shown in its place. When no menu is set, the
            // normal drop-down stays.
            if (cc.ColIndex == 6 && SettingsMenu != null)
            {
                e.Cancel = true;    // cancel the standard drop-down


                // The row picks both the cell rectangle and the tag in hidden column 0 that the
                // menu's click handler reads.
                int row = cc.RowIndex;

                // get the location of the cell
                System.Drawing.Rectangle r = g.RangeInfoToRectangle(GridRangeInfo.Cell(row, 6));

                // set the "tag" property of the drop-down so the click
                // event handler knows which control it's coming from
                SettingsMenu.ParentBarItem.Tag = g[row, 0].Tag;

                // show the drop-down
                SettingsMenu.Show(grid1, new Point(r.X + 10, r.Y + 10));
            }
        }
        /// <summary>
        /// The local tolerance is created once, by copying the defaults, and is reused on later
        /// clicks. Edits in the dialog therefore change only this element and leave the defaults
        /// alone.
        /// </summary>
        void btnTolerances_Click(object sender, EventArgs e)
        {
            //if we do not have a local tolerance copy it from the default tolerances
            //so we can override it
            if (m_oElement.LocalToleranceInfo == null)
                m_oElement.LocalToleranceInfo = Model.DefaultTolerances.CopyFromDefaultTolerance(EWizTolerance.Duplicate);

            // The dialog is disposed once ShowDialog returns, and it is modal over the panel's
            // top-level control.
            using (var dlg = new TolerancesDialog(m_oElement.LocalToleranceInfo))
            {
                dlg.ShowDialog(this.TopLevelControl);
            }
        }
        #endregion

        #region Initialization Methods
        void InitializeGrid()
        {
            grid1.BeginUpdate();
            // Row 0 and column 0 stay hidden. Column 0 exists only to carry per-row tags.
            grid1.HideRows[0] = grid1.HideCols[0] = true;

            // This overrides the designer setting, which is false. Base styles are applied inside
            // the update block so the grid redraws once.
            grid1.UseNewLayoutApproach = true;
            // Each call takes a row and then a column. These style the units column (3) of the
            // frequency setting, delay, additional time, starter duration and reset time rows.
            grid1.SetBaseStyle(3, 3, EGridBaseStyle.LeftPercentCell);
            grid1.SetBaseStyle(5, 3, EGridBaseStyle.LeftDoubleCell);
            grid1.SetBaseStyle(9, 3, EGridBaseStyle.LeftDoubleCell);
            grid1.SetBaseStyle(12, 3, EGridBaseStyle.LeftDoubleCell);
            grid1.SetBaseStyle(13, 3, EGridBaseStyle.LeftDoubleCell);
            // The characteristic value cell spans columns 2 to 4 through the covered range set in
            // InitializeComponent.
            grid1.SetBaseStyle(6, 2, EGridBaseStyle.LeftDoubleCell);    //New wide combo cell
            // These mark the setting-reference cells of rows 3 to 5 and 8 to 13 as invisible.
            grid1.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cells(3, 6, 4, 6));
            grid1.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cell(4, 6));
            grid1.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cell(5, 6));
            grid1.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cells(8, 6, 13, 6));
            grid1.EndUpdate();

            // Neither coordinate lasts: OnLoad moves Top to 5 and DoLayout recentres Left.
            grid1.Location = new Point(20, 20);
            // This width lasts only until the next layout pass, when DoLayout resets it to
            // ExactWidth.
            grid1.Width = grid1.ExactWidth + 30;
        }
        void InitializeLiterals()
        {
        }
        #endregion

        #region Update Methods
        protected override void ResyncToModel()
        {
            // do what the base wizard classe's method does
            ResyncSingleGridToModel(grid1);
        }
        /// <summary>
        /// The definite element's test info in the grid: its setting, delay and characteristic,
        /// times, test voltage and current.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            // TestInfo must be a WizFrequencyElementTestInfoDefiniteTime. Any other type throws
            // InvalidCastException here.
            WizFrequencyElementTestInfoDefiniteTime oTestInfo = (WizFrequencyElementTestInfoDefiniteTime)m_oElement.TestInfo;
            oGrid.SetCellValue(BNR, RHD, Title);
            // Each binding puts a property in the value column of its row and passes this panel,
            // whose CellChanged reacts to edits.
            BindReferenceProperty(oGrid, CSET, VAL, this, oTestInfo.TargetSetting, false);
            BindReferenceProperty(oGrid, SMUL, VAL, this, oTestInfo.TargetSettingMultiplier, false);
            BindReferenceProperty(oGrid, DTDL, VAL, this, oTestInfo.DefiniteTimeDelay, true);
            // The choices come from the shared list, showing each entry's "Display" text and
            // storing its "Value".
            oGrid.SetChoiceDatasourceBinding(CHAR, VAL, this, null, oTestInfo.CharacteristicProp, "Characteristic",
                m_cDTimeCharsData, "Display", "Value", s_oDefTime);
            BindReferenceProperty(oGrid, DMUL, VAL, this, oTestInfo.DTDelayMultiplier, false);
            BindReferenceProperty(oGrid, ADDT, VAL, this, oTestInfo.AdditionalTime, true);
            BindReferenceProperty(oGrid, TESV, VAL, this, oTestInfo.TestVoltage, false);
            BindReferenceProperty(oGrid, TESC, VAL, this, oTestInfo.TestCurrent, false);
            BindReferenceProperty(oGrid, SDUR, VAL, this, oTestInfo.StarterDuration, true);
            BindReferenceProperty(oGrid, REST, VAL, this, oTestInfo.ResetTime, true);
            // The ramp drop-off row binds a check box straight to a plain test-info property
            // instead of a reference property.
            oGrid.SetCheckBoxBinding(DROP, VAL, this, null, oTestInfo, "IsRampDropOffTest");
        }

        #endregion

        #region ICellChangeListener implementation
        /// <summary>
        /// When sDataMember is "SettingName", oDataSource must be a ReferenceTestInfoProperty or
        /// the cast throws. A new value that isn't a string reaches HookupSetting as null.
        /// </summary>
        public void CellChanged(
            BoundGrid oSrcGrid,
            int ixRow,
            int ixCol,
            Object oDataSource,
            String sDataMember,
            Object oTag,
            Object oNewValue,
            Object oOldValue)
        {
            // Changing a setting name rebinds the row to that setting. Every other edit just marks
            // the model as changed.
            if (sDataMember == "SettingName")
                HookupSetting((ReferenceTestInfoProperty)oDataSource, oNewValue as string);
            else
                NotifyModelChanged(false);
        }
        #endregion

        #region Event Handling Methods
        #endregion

        #region Rendering
        void DoLayout()
        {
            // Width is set first because the centring below uses it.
            grid1.Width = grid1.ExactWidth;
            // The grid is centred horizontally. A 742-pixel grid on a 900-pixel panel gets Left =
            // 79.
            grid1.Left = (this.Width - grid1.Width) / 2;
            // The button is kept 10 pixels above the bottom edge. With a height of 425 and a
            // 28-pixel button, Top = 387.
            btnTolerances.Top = this.ClientSize.Height - (10 + btnTolerances.Height);
        }
        #endregion

        #region unsued name generated from the form
        /// <summary>
        /// The components container is disposed only when disposing is true. base.Dispose then
        /// handles the child controls.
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
        /// Lays out a 14-row by 6-column grid. Row 1 is a banner across columns 1 to 6, row 2 holds
        /// the column headers, and rows 3 to 14 carry a label in column 1. Row 7 is 5 pixels high,
        /// and columns 4 and 5 are merged in most rows. These indices must stay in step with the
        /// row and column constants at the end of the class.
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
            this.btnTolerances = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();

            // 
            // btnTolerances
            // 
            this.btnTolerances.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnTolerances.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTolerances.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnTolerances.Location = new System.Drawing.Point(650, 360);
            this.btnTolerances.Name = "btnTolerances";
            this.btnTolerances.Size = new System.Drawing.Size(214, 28);
            this.btnTolerances.TabIndex = 39;
            this.btnTolerances.Text = "$Custom Tolerances...";
            this.btnTolerances.UseVisualStyleBackColor = false;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell));
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SelectWholeTable;
            this.grid1.ColCount = 6;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 115)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 2, 6, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 4, 5, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 4, 8, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 4, 9, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 4, 12, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 4, 13, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 3, 14, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 4, 10, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 4, 11, 5)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(79, 5);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Definite Time Overfrequency Test Details (81 Element)   DTOFnPh  F>";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "$Value";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Units";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Comments";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Setting Reference";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Frequency Setting";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 6, 4);
            gridRangeStyle8.StyleInfo.BaseStyle = "";
            gridRangeStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Minimum Operation Multiplier";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
            gridRangeStyle10.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle10.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Definite Time Delay";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 3, 5, 4);
            gridRangeStyle12.StyleInfo.BaseStyle = "";
            gridRangeStyle12.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle13.StyleInfo.Text = "$Characteristic";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 5, 6, 6);
            gridRangeStyle14.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle14.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(7);
            gridRangeStyle15.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle15.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle16.StyleInfo.Text = "$Definite Time Delay Multiplier";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 3);
            gridRangeStyle17.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle17.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 4);
            gridRangeStyle18.StyleInfo.BaseStyle = "";
            gridRangeStyle18.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 6, 9, 6);
            gridRangeStyle19.StyleInfo.BaseStyle = "";
            gridRangeStyle19.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
            gridRangeStyle20.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle20.StyleInfo.Text = "$Additional Time";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
            gridRangeStyle21.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle21.StyleInfo.Text = "$Test Voltage";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle22.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle22.StyleInfo.Text = "$Test Current";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
            gridRangeStyle23.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle23.StyleInfo.Text = "$Starter Duration";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1);
            gridRangeStyle24.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle24.StyleInfo.Text = "$Reset Time";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
            gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle25.StyleInfo.Text = "$Ramp drop off test";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 3);
            gridRangeStyle26.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle26.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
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
            gridRangeStyle26});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSyncRows | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeExact)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeStandardFrozenLineCols)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 14;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 33),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(742, 340);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 38;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // OfElementDetailsPanelDefinteTof
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnTolerances);
            this.Controls.Add(this.grid1);
            this.Name = "OfElementDetailsPanelDefinteTof";
            this.Size = new System.Drawing.Size(900, 425);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #region controls unused
        /// <summary>
        /// Opens the tolerances dialog through btnTolerances_Click, and DoLayout keeps it near the
        /// bottom edge.
        /// </summary>
        private HintPanelButton btnTolerances;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Grid column indices, matching the column headers set in InitializeComponent.
        /// </summary>
        private const int RHD = 1;
        private const int VAL = 2;
        private const int UNI = 3;
        private const int COM = 4;
        /// <summary>
        /// Same index as the literal 6 checked in grid1_CurrentCellShowingDropDown. Changing one
        /// without the other moves the menu off the setting-reference column.
        /// </summary>
        private const int REF = 6;

        /// <summary>
        /// The only grid on the panel. ResyncToModel passes it to ResyncSingleGridToModel.
        /// </summary>
        private BoundGrid grid1;

        /// <summary>
        /// Grid row indices. Row 7 is a 5-pixel spacer and has no constant.
        /// </summary>
        const int BNR = 1;
        /// <summary>
        /// The row of column headers set in InitializeComponent.
        /// </summary>
        const int CHDR = 2;
        const int CSET = 3;
        const int SMUL = 4;
        const int DTDL = 5;
        const int CHAR = 6;
        const int DMUL = 8;
        const int ADDT = 9;
        const int TESV = 10;
        const int TESC = 11;
        const int SDUR = 12;
        const int REST = 13;
        /// <summary>
        /// The check-box row. Its columns 3 to 6 are merged into one covered range.
        /// </summary>
        const int DROP = 14;
        #endregion

    }
}
