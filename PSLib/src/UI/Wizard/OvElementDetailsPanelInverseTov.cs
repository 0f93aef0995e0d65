/*
 * Shows and edits the test details of an inverse-time overvoltage element on a wizard page, as one
 * bound grid plus a tolerances button. The constructor builds the designer grid, then
 * InitializeGrid adds cell styles, and ResyncGridToModel binds rows to the element's inverse-time
 * test info, hiding rows that do not apply to the current test or sequence. Drop-down requests on
 * the grid are intercepted to show a time-curve menu, the shared settings menu or the AutoLookup
 * dialog, and bound edits return through CellChanged. Row and column positions are integer
 * constants shared by all these methods and must match the designer layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.UI.Grid;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.PSLib.Util;
using Obsaro.UI.Shared;

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// As an ICellChangeListener the panel passes itself to every binding call, so edits to bound
    /// cells come back to CellChanged.
    /// </summary>
    public class OvElementDetailsPanelInverseTov : WizardInnerPanelBase, ICellChangeListener
    {
        /// <summary>
        /// Null until the characteristic drop-down is first opened, then kept for the panel's
        /// lifetime.
        /// </summary>
        private PopupMenu m_oMenuTimeCharacteristics;

        private const int RHD = 1;      // row header column
        private const int VAL = 2;      // value column
        private const int UNI = 3;      // units column
        private const int COM = 4;      // comment column
        /// <summary>
        /// Column 5 has no constant. The designer merges it into the comment column on most rows.
        /// </summary>
        private const int REF = 6;      // reference column

        // rows
        private const int LKU = 7;      // characteristics (lookup)
        /// <summary>
        /// Banner row. The title is written at (1, 1), and the designer spans it across columns 1
        /// to 6.
        /// </summary>
        private const int BNR = 1;
        private const int CHDR = 2;     // column headers
        private const int CSET = 3;     // voltage setting
        private const int SMUL = 4;     // setting multiplier 
        private const int BSRM = 5;     // binary search ramp type
        private const int TCM = 6;      // time curve multiplier
        private const int CHAR = 7;     // characteristics
        private const int AUTO = 8;     // autolookup
        /// <summary>
        /// Row 9 has no constant: it is a 5-pixel spacer row styled invisible in the designer.
        /// </summary>
        private const int MAXT = 10;     // max time, initial current
        private const int ADDT = 11;     // additional time
        private const int DMIN = 12;     // definite minimum time
        private const int MTRP = 13;     // maximum trip time
        private const int SDUR = 14;     // starter duration
        private const int REST = 15;     // reset time
        private const int DROP = 16;    // drop off
        /// <summary>
        /// Must stay equal to the designer RowCount of 17, since it is the last row.
        /// </summary>
        private const int IOI2 = 17;    // 3V0/3V2

        /// <summary>
        /// Parameterless form that supplies a fresh WizOvElement, so the panel can be built without
        /// an existing element.
        /// </summary>
        public OvElementDetailsPanelInverseTov()
            : this(new WizOvElement())
        {
        }

        public OvElementDetailsPanelInverseTov(WizOvElement oElement)
        {
            // The element is stored before any grid work, so later handlers can use it.
            m_oElement = oElement;

            // InitializeComponent must run first because it creates grid1 and btnTolerances, which
            // InitializeGrid and the handler wiring below use.
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();

            btnTolerances.Click += new System.EventHandler(btnTolerances_Click);
            grid1.CurrentCellShowingDropDown += new GridCurrentCellShowingDropDownEventHandler(grid1_CurrentCellShowingDropDown);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Top and z-order are set after the base load, so they are applied to the loaded
            // layout.
            base.OnLoad(e);

            grid1.Top = 5;
            // Keeps the button drawn above the grid where the two overlap.
            btnTolerances.BringToFront();
        }

        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
        {
            // Every layout pass recomputes the grid width, grid position and button position
            // through DoLayout.
            DoLayout();
        }

        private void grid1_CurrentCellShowingDropDown(object sender, GridCurrentCellShowingDropDownEventArgs e)
        {
            GridCurrentCell oCell = grid1.CurrentCell;

            // LKU and CHAR are both row 7, so this branch handles the characteristic row. The
            // grid's own drop-down is cancelled and a popup menu of time curves is shown instead.
            if (oCell.RowIndex == LKU)
            {
                e.Cancel = true;

                // The menu is built on first use and then kept, so later drop-downs reuse the same
                // menu instance.
                if (m_oMenuTimeCharacteristics == null)
                {
                    // The same handler serves every item, which tells curves apart by each item's
                    // Tag.
                    System.EventHandler oCharacteristicHandler = new System.EventHandler(this.MenuTimeCharacteristics_Clicked);

                            // Only characteristics of the overvoltage time-function type are
                            // offered.
                            m_oMenuTimeCharacteristics = PSMenuHelper.BuildMenuTimeCharacteristics(
                                DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicsOfType(ETimeFunction.OverVoltage),
                                oCharacteristicHandler, null, true);
                }

                // Show the menu under the cell
                Rectangle rectCell =
                    grid1.RangeInfoToRectangle(GridRangeInfo.Cell(grid1.CurrentCell.RowIndex, grid1.CurrentCell.ColIndex));
                // The menu opens 10 pixels right of and below the cell's top-left corner, because
                // MAXT is 10. Changing the MAXT row index would also move this menu.
                m_oMenuTimeCharacteristics.Show(grid1, new Point(rectCell.X + MAXT, rectCell.Y + MAXT));

            }
            else if (oCell.RowIndex == BSRM)
            {
                // Only the drop-down width is widened, to 200 pixels, so the longer ramp-type
                // names fit. The height is left as the grid computed it.
                e.Size = new Size(200, e.Size.Height);
            }
            else if (oCell.ColIndex == REF)
            {
                // Every setting-reference cell cancels the grid drop-down. The AutoLookup row
                // opens a dialog and the other rows open the shared settings menu.
                e.Cancel = true;

                // AutoLookup reference cell.
                if (oCell.RowIndex == AUTO)
                {
                    // The dialog works on the relay and this element. The using block disposes it
                    // whichever button closes it.
                    using (AutoLookupWithSettingsDlg oDlg =
                        new AutoLookupWithSettingsDlg( Relay, m_oElement))
                    {
                        if (oDlg.ShowDialog() == DialogResult.OK)
                        {
                            // Nothing changes unless the dialog returns OK. The looked-up curve
                            // then replaces the current characteristic, and
                            // NotifyModelChanged(true) refreshes the page from the model.
                            m_oElement.TestInfo.CharacteristicProp.Characteristic =
                                DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(
                                ETimeFunction.OverVoltage, oDlg.Lookup, oDlg.Family);

                            NotifyModelChanged(true);
                        }
                    }
                }
                else if (SettingsMenu != null)
                {
                    // Show the menu under the cell
                    int ixRow = oCell.RowIndex;
                    // Anchored to the reference column of the clicked row, whichever column the
                    // current cell was in.
                    Rectangle rectCell = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, REF));
                    // The menu takes the hidden column-0 tag of the clicked row, so its handler
                    // knows which property to link to the chosen setting.
                    SettingsMenu.ParentBarItem.Tag = grid1[ixRow, 0].Tag;
                    SettingsMenu.Show(grid1, new Point(rectCell.X + MAXT, rectCell.Y + MAXT));
                    // Ending the edit and moving the current cell to (-1, -1) leaves no active
                    // cell while the menu is open.
                    oCell.EndEdit();
                    oCell.MoveTo(-1, -1);
                }
            }
        }

        /// <summary>
        /// Handles every item of the time-characteristic menu.
        /// </summary>
        private void MenuTimeCharacteristics_Clicked(object oSender, EventArgs e)
        {
            // The clicked item's Tag must hold a TimeCharacteristic or null. A null tag clears the
            // lookup label to an empty string.
            TimeCharacteristic oTimeCurve   = (TimeCharacteristic)((BarItem)oSender).Tag;
            // The model and the two grid cells are set together so they agree without a full
            // resync.
            m_oElement.TestInfo.CharacteristicProp.Characteristic   = oTimeCurve;
            // This writes the cells directly instead of calling NotifyModelChanged, so the
            // characteristic and AutoLookup cells are updated in place.
            grid1.SetCellValue(LKU, VAL, oTimeCurve);
            grid1.SetCellValue(AUTO, VAL, oTimeCurve != null ? oTimeCurve.LookupLabel : String.Empty);
        }

        private void btnTolerances_Click(object sender, EventArgs e)
        {
            // The first click copies the default OV-element tolerances into this element. Later
            // clicks edit that local copy, not the defaults.
            if (m_oElement.LocalToleranceInfo == null)
            {
                // Copies the default tolerances, so changes in the dialog affect only this
                // element.
                m_oElement.LocalToleranceInfo = Model.DefaultTolerances.CopyFromDefaultTolerance(EWizTolerance.OvElements);
            }


            using (TolerancesDialog oDlg = new TolerancesDialog(m_oElement.LocalToleranceInfo))
            {
                // Modal, owned by the top-level control instead of this panel.
                oDlg.ShowDialog(this.TopLevelControl);
            }
        }

        /// <summary>
        /// Runs once from the constructor, after the designer setup, so its settings override the
        /// designer values they share.
        /// </summary>
        private void InitializeGrid()
        {
            // BeginUpdate and EndUpdate batch the style changes into one redraw.
            grid1.BeginUpdate();

                // Row 0 and column 0 are hidden. Column 0 still holds the per-row tags that the
                // settings menu reads.
                grid1.HideRows[0] = grid1.HideCols[0] = true;
                grid1.ColWidths[LKU] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
                // Overrides the false value set in InitializeComponent, which runs before this
                // method.
                grid1.UseNewLayoutApproach = true;

                // value column entry types
                grid1.SetBaseStyle(CSET, UNI, EGridBaseStyle.READONLYTEXTCELL);
                // The units cells of the time rows MAXT to REST all get the numeric starter style.
                grid1.SetBaseStyle(MAXT, UNI, EGridBaseStyle.NUMERICSTARTERCELL);
                grid1.SetBaseStyle(ADDT, UNI, EGridBaseStyle.NUMERICSTARTERCELL);
                grid1.SetBaseStyle(DMIN, UNI, EGridBaseStyle.NUMERICSTARTERCELL);
                grid1.SetBaseStyle(MTRP, UNI, EGridBaseStyle.NUMERICSTARTERCELL);
                grid1.SetBaseStyle(SDUR, UNI, EGridBaseStyle.NUMERICSTARTERCELL);
                grid1.SetBaseStyle(REST, UNI, EGridBaseStyle.NUMERICSTARTERCELL);
                grid1.SetBaseStyle(BSRM, VAL, EGridBaseStyle.NUMERICSTARTERCELL);
                grid1.SetBaseStyle(LKU, VAL, EGridBaseStyle.NUMERICSTARTERCELL);
                grid1.SetBaseStyle(AUTO, VAL, EGridBaseStyle.READONLYTEXTCELL);

                // reference column entry types
                grid1.SetBaseStyle(EGridBaseStyle.BUTTONENTRYCELL,
                    GridRangeInfo.Cells(CSET, REF, SMUL, REF));
                grid1.SetBaseStyle(EGridBaseStyle.BUTTONENTRYCELL,
                    GridRangeInfo.Cell(TCM, REF));
                grid1.SetBaseStyle(EGridBaseStyle.BUTTONENTRYCELL,
                    GridRangeInfo.Cell(AUTO, REF));
                // Rows 10 through 15 are one range, so every time row gets a reference button.
                grid1.SetBaseStyle(EGridBaseStyle.BUTTONENTRYCELL,
                    GridRangeInfo.Cells(MAXT, REF, REST, REF));

            grid1.EndUpdate();

            // Provisional placement. DoLayout later recentres the grid.
            grid1.Location = new Point(20, 20);
            // The 30 extra pixels leave a margin beyond the grid's exact width. DoLayout later
            // resets the width to the exact width.
            grid1.Width = grid1.ExactWidth + 30;
        }

        private void InitializeLiterals()
        {
        }

        protected override void ResyncToModel()
        {
            // Refreshes through the base helper with this panel's single grid.
            ResyncSingleGridToModel(grid1);
        }

        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            // The cast requires the element's TestInfo to be the inverse-time type, or an
            // InvalidCastException is thrown.
            WizAmplitudeElementTestInfoInverseTime oTestInfo =
                (WizAmplitudeElementTestInfoInverseTime)m_oElement.TestInfo;

            // May be null. The two cells below then show a null value and an empty label.
            TimeCharacteristic oInitialCurve = oTestInfo.CharacteristicProp.Characteristic;

            // Title banner
            oGrid.SetCellValue(1, 1, this.Title);

            // Characteristic lookup and its comment
            {
                // The value cell holds the TimeCharacteristic object itself and the AutoLookup
                // cell holds its label. MenuTimeCharacteristics_Clicked writes the same pair, so
                // the two must stay in step.
                oGrid.SetCellValue(LKU, VAL, oInitialCurve);
                oGrid.SetCellValue(AUTO, VAL, oInitialCurve != null ? oInitialCurve.LookupLabel : String.Empty);

                oGrid.SetTextBinding(AUTO, COM, this,
                    null, oTestInfo.CharacteristicProp, "Comment");
            }

            // Settings reference
            {
                // Edits to this cell reach CellChanged with the member name "SettingName", which
                // routes them to HookupSetting.
                oGrid.SetTextBinding(AUTO, REF, this,
                    null, oTestInfo.CharacteristicProp, "SettingName");
            }

            // Binary Search Ramp Type
            bool bIsValidRawTestBinary = m_oElement.PickupInfo.RawTest == EWizardTest.BSRHOV;
            // The ramp-type row is bound and shown only for binary-ramp tests. In every other case
            // it stays hidden.
            if (bIsValidRawTestBinary)
            {
                oGrid.SetEnumBinding(BSRM, VAL, this,
                null, oTestInfo, "BinarySrchRampType",
                F6Shared.Localizer, typeof(EWizBinarySrchRampType));

            }

            // Rows are hidden on every resync, so a change of test type shows or hides the row on
            // the next refresh.
            oGrid.HideRows[BSRM] = !bIsValidRawTestBinary;

            

            // Max time initial V
            bool bIsValidCoordinated = m_oElement.PickupInfo.RawTest == EWizardTest.INDPUV;
            // The max-time row is bound only for fixed digital target-time tests, and it is hidden
            // otherwise.
            if (bIsValidCoordinated)
            {
                // A previously bound max-time cell is not unbound here. Its row is only hidden.
                BindReferenceProperty(oGrid, MAXT, VAL, this, oTestInfo.MaxTimeInitialCurrent, true);
            }
            oGrid.HideRows[MAXT] = !bIsValidCoordinated;
                
                
                
            // The voltage setting and both multipliers pass false as the final argument, while the
            // time rows below pass true.
            BindReferenceProperty(oGrid, CSET, VAL, this, oTestInfo.TargetSetting, false);
            // Units text is the localized name of the parent group's voltage-setting units.
            oGrid.SetCellValue(CSET, UNI, F6Shared.Localizer.EnumString(typeof(EWizTestUnitsV), m_oElement.ParentGroup.VSettings));
            BindReferenceProperty(oGrid, SMUL, VAL, this, oTestInfo.TargetSettingMultiplier, false);
            BindReferenceProperty(oGrid, TCM, VAL, this, oTestInfo.TimeCurveMultiplier, false);
            BindReferenceProperty(oGrid, ADDT, VAL, this, oTestInfo.AdditionalTime, true);
            BindReferenceProperty(oGrid, DMIN, VAL, this, oTestInfo.DefiniteMinimumTime, true);
            BindReferenceProperty(oGrid, MTRP, VAL, this, oTestInfo.MaximumTripTime, true);
            BindReferenceProperty(oGrid, SDUR, VAL, this, oTestInfo.StarterDuration, true);
            BindReferenceProperty(oGrid, REST, VAL, this, oTestInfo.ResetTime, true);

            // Ramp drop off test
            oGrid.SetCheckBoxBinding(DROP, VAL, this, null, oTestInfo, "IsRampDropOffTest");

            // 3V2 / 3V0
            oGrid.HideRows[IOI2] = false;
            // Negative sequence is checked first, so a group flagged as both uses the 3V2 binding
            // and label.
            if (m_oElement.ParentGroup.IsNegSeq)
            {
                oGrid.SetCheckBoxBinding(IOI2, VAL, this, null, oTestInfo, "Is3x2");
                oGrid.SetCellValue(IOI2, RHD, "3V2");
            }
            else if (m_oElement.ParentGroup.IsZeroSeq)
            {
                oGrid.SetCheckBoxBinding(IOI2, VAL, this, null, oTestInfo, "Is3x0");
                oGrid.SetCellValue(IOI2, RHD, "3V0");
            }
            else
            {
                // Groups that are neither negative nor zero sequence have no 3V0/3V2 option.
                oGrid.HideRows[IOI2] = true;
            }
        }

        /// <summary>
        /// Only the data member, data source and new value are read. Grid, row, column, tag and old
        /// value are ignored.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, Object oDataSource, string sDataMember, Object oTag, Object oNewValue, object oOldValue)
        {
            // Never set to true, so ordinary edits always report a change with false.
            bool bUpdateModel = false;

            // Special settings member
            if (sDataMember == "SettingName")
            {
                // The cast throws unless the bound source is a ReferenceTestInfoProperty. At AUTO
                // it is the characteristic property bound above.
                ReferenceTestInfoProperty oPropGroup = (ReferenceTestInfoProperty)oDataSource;
                // A value that is not a string is passed as null.
                HookupSetting(oPropGroup, oNewValue as string);
            }
            else
            {
                // Every other edit reports a model change with an update flag of false.
                NotifyModelChanged(bUpdateModel);
            }
        }

        
        /// <summary>
        /// Called on every OnLayout.
        /// </summary>
        private void DoLayout()
        {
            // Drops the 30-pixel margin that InitializeGrid added.
            grid1.Width = grid1.ExactWidth;
            // The grid is centred horizontally in the panel.
            grid1.Left = (Width - grid1.Width) / 2;
            // The button sits 10 pixels (the MAXT value) above the bottom edge of the client area.
            btnTolerances.Top = ClientSize.Height - (MAXT + btnTolerances.Height);
        }

        #region Component Designer generated code
        /// <summary>
        /// Holds designer components such as the button. It is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Obsaro.UI.Shared.HintPanelButton btnTolerances;
        private Obsaro.UI.Grid.BoundGrid grid1;

        /// <summary>
        /// Disposes the components container only for an explicit dispose, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Called in both cases, so base cleanup runs even during finalization.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Sets up a 17-row, 6-column grid. Covered ranges merge cells, such as row 7's columns 2
        /// to 4 for the characteristic value and row 1's columns 1 to 6 for the banner. Cells
        /// styled "Invisible" use the same background colour as the grid, so they blend with it.
        /// Row and column indices here must match the constants at the top of the class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle37 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle40 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle41 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle42 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle43 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle47 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle48 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle49 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle52 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle53 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle54 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle55 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle56 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle57 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle58 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle59 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle60 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle61 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle62 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle63 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle64 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle65 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle66 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle67 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle68 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle69 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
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
            this.btnTolerances.TabIndex = 41;
            this.btnTolerances.Text = "$Custom Tolerances...";
            this.btnTolerances.UseVisualStyleBackColor = false;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateParent;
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
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 2, 7, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 4, 6, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 4, 11, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 4, 12, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 4, 13, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 4, 14, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 4, 15, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(16, 3, 17, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 4, 5, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 2, 8, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 4, 8, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 4, 10, 5)});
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
            this.grid1.Location = new System.Drawing.Point(90, 5);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle32.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle32.StyleInfo.Text = "$Inverse Time Overvoltage Test Details (59 Element)   TOVnPh  V>";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle33.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle34.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle34.StyleInfo.Text = "$Value";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle35.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle35.StyleInfo.Text = "$Units";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle36.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle36.StyleInfo.Text = "$Comments";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle37.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle37.StyleInfo.Text = "$Setting Reference";
            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle40.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle40.StyleInfo.Text = "$Voltage Setting";
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 4, 4);
            gridRangeStyle41.StyleInfo.BaseStyle = "";
            gridRangeStyle41.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle42.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle42.StyleInfo.Text = "$Minimum Operation Multiplier";
            gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
            gridRangeStyle43.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle43.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle47.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle47.StyleInfo.Text = "$Binary Search Ramp Type";
            gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
            gridRangeStyle48.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle48.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle49.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle49.StyleInfo.Text = "$Time Curve Multiplier";
            gridRangeStyle52.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 3);
            gridRangeStyle52.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle52.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle53.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 4, 7, 4);
            gridRangeStyle53.StyleInfo.BaseStyle = "";
            gridRangeStyle53.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle54.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle54.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle54.StyleInfo.Text = "$Characteristic";
            gridRangeStyle55.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 5, 7, 6);
            gridRangeStyle55.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle55.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle55.StyleInfo.Text = "";
            gridRangeStyle56.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle56.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle56.StyleInfo.Text = "$AutoLookup";
            gridRangeStyle57.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(9);
            gridRangeStyle57.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle57.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle58.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
            gridRangeStyle58.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle58.StyleInfo.Text = "$Max Time, Initial Current";
            gridRangeStyle59.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle59.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle59.StyleInfo.Text = "$Additional Time";
            gridRangeStyle60.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 4);
            gridRangeStyle60.StyleInfo.BaseStyle = "";
            gridRangeStyle60.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle61.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
            gridRangeStyle61.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle61.StyleInfo.Text = "$Definite Minimum Time";
            gridRangeStyle62.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 6, 13, 6);
            gridRangeStyle62.StyleInfo.BaseStyle = "";
            gridRangeStyle62.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle63.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1);
            gridRangeStyle63.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle63.StyleInfo.Text = "$Max Trip Time";
            gridRangeStyle64.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
            gridRangeStyle64.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle64.StyleInfo.Text = "$Starter Duration";
            gridRangeStyle65.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 1);
            gridRangeStyle65.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle65.StyleInfo.Text = "$Reset Time";
            gridRangeStyle66.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 1);
            gridRangeStyle66.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle66.StyleInfo.Text = "$Ramp drop off test";
            gridRangeStyle67.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 3);
            gridRangeStyle67.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle67.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle68.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(17, 1);
            gridRangeStyle68.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle68.StyleInfo.Text = "$3V0/3V2";
            gridRangeStyle69.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(17, 2);
            gridRangeStyle69.StyleInfo.Text = "";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35,
            gridRangeStyle36,
            gridRangeStyle37,
            gridRangeStyle40,
            gridRangeStyle41,
            gridRangeStyle42,
            gridRangeStyle43,
            gridRangeStyle47,
            gridRangeStyle48,
            gridRangeStyle49,
            gridRangeStyle52,
            gridRangeStyle53,
            gridRangeStyle54,
            gridRangeStyle55,
            gridRangeStyle56,
            gridRangeStyle57,
            gridRangeStyle58,
            gridRangeStyle59,
            gridRangeStyle60,
            gridRangeStyle61,
            gridRangeStyle62,
            gridRangeStyle63,
            gridRangeStyle64,
            gridRangeStyle65,
            gridRangeStyle66,
            gridRangeStyle67,
            gridRangeStyle68,
            gridRangeStyle69});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeProportionally | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SimpleMouse) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Header) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AlignedAfterCell)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 17;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 33),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(9, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeCoveredCells;
            this.grid1.Size = new System.Drawing.Size(720, 405);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 40;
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
            // OvElementDetailsPanelInverseTov
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnTolerances);
            this.Controls.Add(this.grid1);
            this.Name = "OvElementDetailsPanelInverseTov";
            this.Size = new System.Drawing.Size(900, 425);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
