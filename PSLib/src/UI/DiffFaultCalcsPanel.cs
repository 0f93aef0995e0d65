/*
 * Edits a differential characteristic test in a panel made of two bound grids and five method
 * radio buttons. The constructor builds the controls, hides the header row and column of each
 * grid, loads the localized texts, and only then hooks the radio handlers. ResyncToModel fetches
 * the test from PSDispatcher into m_oTest and checks the matching radio while m_bIgnoreEvents is
 * set. It then rebinds both grids, and ResyncGridToModel picks the binder for each grid. User
 * edits flow back two ways: a newly checked radio writes TestMethod and calls
 * NotifyModelChanged(true), and a bound cell edit reaches CellChanged, which calls
 * NotifyModelChanged(false).
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Panel for a differential characteristic test. It binds two grids and a group of five method
    /// radio buttons to the current test, and reports edits through NotifyModelChanged.
    /// </summary>
    public class DiffFaultCalcsPanel : PSLeafPanelBase, ICellChangeListener
    {
        /// <summary>
        /// Set while ResyncToModel checks a radio button in code, so that rbMethod_CheckChanged
        /// does not write the same method back to the model and raise a change.
        /// </summary>
        private bool m_bIgnoreEvents;

        /// <summary>
        /// Row indices in gridDiffSettings. They must match the rows styled in InitializeComponent,
        /// where rows 4, 13 and 19 are hidden spacer rows.
        /// </summary>
        private const int BNR = 1; 
        private const int IGT = 2;
        private const int IGG = 3;
        /// <summary>
        /// Row 5 is the compensation banner and row 6 the Primary/Secondary column headers, so
        /// value binding in this block starts at RAT.
        /// </summary>
        private const int CMP = 5;
        private const int P_S = 6;
        private const int RAT = 7;
        private const int TPR = 8;
        private const int TSC = 9;
        private const int VEC = 10;
        private const int SHF = 11;
        private const int SQR = 12;
        /// <summary>
        /// BIA is the bias-equation banner row; EQN's DS1 cell is covered across columns 2 to 3 and
        /// shows the equation text.
        /// </summary>
        private const int BIA = 14;
        private const int EQN = 15;
        private const int AAA = 16;
        private const int BBB = 17;
        private const int CCC = 18;
        private const int ACU = 20;
        private const int IGN = 21;


        /// <summary>
        /// Column indices in gridDiffSettings: DS1 is the primary column and DS2 the secondary
        /// column.
        /// </summary>
        private const int RH1 = 1;
        private const int DS1 = 2;
        /// <summary>
        /// In rows IGT and IGG the DS2 cells form one covered read-only cell spanning rows 2 to 3,
        /// so only DS1 is bound there.
        /// </summary>
        private const int DS2 = 3;

        /// <summary>
        /// Row and column indices in gridExtras, which must match the rows styled in
        /// InitializeComponent.
        /// </summary>
        private const int MXI = 1;
        private const int PRE = 2;
        private const int INJ = 3;
        /// <summary>
        /// DSP is row 5, the display-units row; row 4 above it is a hidden 5-pixel spacer.
        /// </summary>
        private const int DSP = 5;
        private const int XIN = 1;
        private const int PHN = 3;
        private const int DX1 = 2;
        private const int RH2 = 3;
        /// <summary>
        /// DX2 is column 4, the column ResyncExtrasGrid writes to by literal for the absolute-unit
        /// values.
        /// </summary>
        private const int DX2 = 4;

        /// <summary>
        /// Typed view of the base field m_oTest. The setter stores any value without a type check,
        /// so a wrong type only fails at the next get.
        /// </summary>
        private F6tDifferentialCharTest DiffTest
        {
            get
            {
                // Throws InvalidCastException if the current test is not an
                // F6tDifferentialCharTest.
                return (F6tDifferentialCharTest)m_oTest;
            }
            set
            {
                m_oTest = value;
            }
        }

        public DiffFaultCalcsPanel()
        {
            // Designer controls must exist before the grid, literal and event setup touch them.
            // Hooking events last keeps the setup steps from firing the radio handlers.
            this.InitializeComponent();
            this.InitializeGrid();
            this.InitializeLiterals();
            this.HookEvents();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Places the method group and the extras grid to the right of the settings grid. With
            // the designer sizes, gridDiffSettings.Right is 433, so the group's Left is 443. The
            // extras grid is centred under the group at 443 + (511 - 495) / 2 = 451.
            this.grpTestMethod.Left = 10 + this.gridDiffSettings.Right;
            this.gridExtras.Left = 10 + 
                this.gridDiffSettings.Right + (this.grpTestMethod.Width - this.gridExtras.Width) / 2;
            // With the designer sizes, the width is 10 + (443 + 511) = 964.
            this.Width = 10 + this.grpTestMethod.Right;
            // With the designer sizes, gridDiffSettings ends at 5 + 479 = 484 and gridExtras at
            // 357 + 130 = 487, so the height is 497.
            this.Height = 10 + Math.Max(this.gridDiffSettings.Bottom, this.gridExtras.Bottom);
        }
        /// <summary>
        /// Shared handler for all five radios. The cast throws InvalidCastException if it is hooked
        /// to any other control type.
        /// </summary>
        private void rbMethod_CheckChanged(object oSender, EventArgs e)
        {
            // Ignore changes made by ResyncToModel.
            if(this.m_bIgnoreEvents)
                return;

            RadioButtonAdv rbThis = (RadioButtonAdv)oSender;
            // Each selection also raises the event for the button being cleared. Only the newly
            // checked button writes the method.
            if (rbThis.Checked)
            {
                // Any button other than the first four maps to SagToTripping.
                this.DiffTest.TestMethod =
                    rbThis == this.rbMethod1 ? EDiffTestMethod.Method1 :
                    rbThis == this.rbMethod2 ? EDiffTestMethod.Method2 :
                    rbThis == this.rbMethod3 ? EDiffTestMethod.Method3 :
                    rbThis == this.rbMethod4 ? EDiffTestMethod.Method4 :
                    EDiffTestMethod.Method5;
                // Radio changes pass true here, while cell edits in CellChanged pass false.
                this.NotifyModelChanged(true);
            }
        }
        protected override void ResyncToModel()
        {
            // The test is fetched again first because DiffTest casts m_oTest. If TestMethod is
            // none of the five cases, the radio buttons are left as they were.
            this.m_oTest = this.PSDispatcher.Test;

            this.m_bIgnoreEvents = true;
            switch (this.DiffTest.TestMethod)
            {
                case EDiffTestMethod.Method1:
                    this.rbMethod1.Checked = true; break;
                case EDiffTestMethod.Method2:
                    this.rbMethod2.Checked = true; break;
                case EDiffTestMethod.Method3:
                    this.rbMethod3.Checked = true; break;
                case EDiffTestMethod.Method4:
                    this.rbMethod4.Checked = true; break;
                case EDiffTestMethod.Method5:
                    this.rbMethod5.Checked = true; break;
            }
            // Cleared before the grids are rebound so that later user clicks write to the model
            // again.
            this.m_bIgnoreEvents = false;

            // Both grids are rebound after the radios so that each binds to the test fetched
            // above, not to the previous one.
            this.ResyncSingleGridToModel(this.gridDiffSettings, false);
            this.ResyncSingleGridToModel(this.gridExtras, false);
        }
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Any grid other than gridDiffSettings is treated as the extras grid.
            if(oGrid == this.gridDiffSettings)
                this.ResyncDiffSettingsGrid(oGrid);
            else
                this.ResyncExtrasGrid(oGrid);
        }
        /// <summary>
        /// Binds each value cell by property name, with this panel as the listener, so edits come
        /// back through CellChanged. As a .NET custom format, "0.0#" shows 1.5 as 1.5 and 1.256 as
        /// 1.26.
        /// </summary>
        private void ResyncDiffSettingsGrid(BoundGrid oGrid)
        {
            F6tDifferentialCharTest diffTest = this.DiffTest;

            oGrid.SetDecimalBinding(IGT, DS1, this, null, diffTest.IdGElementInfo, "DiffCurrent", "0.0#");
            oGrid.SetDecimalBinding(IGG, DS1, this, null, diffTest.IdGGElementInfo, "DiffCurrent", "0.0#");

            // The primary compensation object feeds column DS1 and the secondary object feeds DS2,
            // with the same five properties in the same rows.
            oGrid.SetDecimalBinding(RAT, DS1, this, null, diffTest.PrimarySideCompSetting, "RatioCompensation", "0.00000");
            oGrid.SetDecimalBinding(TPR, DS1, this, null, diffTest.PrimarySideCompSetting, "TapSettingPrimary", "0.000 A");
            oGrid.SetDecimalBinding(TSC, DS1, this, null, diffTest.PrimarySideCompSetting, "TapSettingSecondary", "0.000 A");
            oGrid.SetTextBinding(VEC, DS1, this, null, diffTest.PrimarySideCompSetting, "VectorGroup");
            // Read as a custom format, "0° lag" shows an integer 30 as "30° lag".
            oGrid.SetIntegerBinding(SHF, DS1, this, null, diffTest.PrimarySideCompSetting, "PhaseShift", "0° lag");

            oGrid.SetDecimalBinding(RAT, DS2, this, null, diffTest.SecondarySideCompSetting, "RatioCompensation", "0.00000");
            oGrid.SetDecimalBinding(TPR, DS2, this, null, diffTest.SecondarySideCompSetting, "TapSettingPrimary", "0.000 A");
            oGrid.SetDecimalBinding(TSC, DS2, this, null, diffTest.SecondarySideCompSetting, "TapSettingSecondary", "0.000 A");
            oGrid.SetTextBinding(VEC, DS2, this, null, diffTest.SecondarySideCompSetting, "VectorGroup");
            oGrid.SetIntegerBinding(SHF, DS2, this, null, diffTest.SecondarySideCompSetting, "PhaseShift", "0° lag");

            // Only DS2 is bound in this row, because row 12 covers columns 1 to 2 for the label
            // and column 3 is styled as a CheckBox.
            oGrid.SetCheckBoxBinding(SQR, DS2, this, null, diffTest.DifferentialFunction, "InternallyCompensated");

            // The bias equation is written as a plain cell value, not bound like the cells around
            // it.
            oGrid.SetCellValue(EQN, DS1, diffTest.BiasEquation);
            // The constants go into DS1 only; the DS2 cells of rows 16 to 18 are styled invisible.
            RelayFunctionDifferential diffFunc = diffTest.DifferentialFunction;
            oGrid.SetDecimalBinding(AAA, DS1, this, null, diffFunc, "ConstantA", "0.000");
            oGrid.SetDecimalBinding(BBB, DS1, this, null, diffFunc, "ConstantB", "0.000");
            oGrid.SetDecimalBinding(CCC, DS1, this, null, diffFunc, "ConstantC", "0.000");

            // "0.00%" multiplies by 100, so 0.025 shows as 2.50%. These two rows bind DS2 because
            // columns 1 to 2 are covered by their labels.
            oGrid.SetDecimalBinding(ACU, DS2, this, null, diffTest, "CharSearchAccuracy", "0.00%");
            oGrid.SetCheckBoxBinding(IGN, DS2, this, null, diffTest, "IgnoreCharDuringSearch");
        }

        /// <summary>
        /// Column DX1 holds the per-unit values and column 4 holds the absolute values, with the
        /// unit labels in column 3 between them.
        /// </summary>
        private void ResyncExtrasGrid(BoundGrid oGrid)
        {
            F6tDifferentialCharTest diffTest = this.DiffTest;
            oGrid.SetDecimalBinding(MXI, DX1, this, null, diffTest, "MaxTestCurrentIn", "0.000");
            oGrid.SetDecimalBinding(PRE, DX1, this, null, diffTest, "PrefaultCurrent", "0.000");
            // Row INJ pairs the UseVoltage check box in DX1 with the phase-to-neutral voltage in
            // column 4.
            oGrid.SetCheckBoxBinding(INJ, DX1, this, null, diffTest, "UseVoltage");

            // Column 4 holds the absolute-unit values, to the right of the unit labels in column
            // 3.
            oGrid.SetDecimalBinding(MXI, 4, this, null, diffTest, "MaxTestCurrentAmpere", "0.000");
            oGrid.SetDecimalBinding(INJ, 4, this, null, diffTest, "PrefaultVoltagePhN", "0.00");

            // The choice list supplies the two option captions for the radio-button cell below.
            StringCollection oRadios = new StringCollection();
            oRadios.AddRange(new string[] { "$Primary", "$Secondary" });
            // The display-units radio cell spans columns 2 to 4. It is set to 1 on every resync
            // and is not bound to the test.
            oGrid[5, DS1].CellType = "RadioButton";
            oGrid[5, DS1].ChoiceList = oRadios;
            oGrid[5, DS1].CellValue = 1;
            oGrid[5, DS1].TextAlign = GridTextAlign.Right;
            // The margins narrow the covered cell so the right-aligned options do not run into the
            // label in column 1.
            oGrid[5, DS1].BorderMargins.Left = 50;
            oGrid[5, DS1].BorderMargins.Right = 20;
        }


        /// <summary>
        /// Ignores every argument, so an edit in either grid, in any row or column, raises the same
        /// change notification.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, 
                                object oDataSource, string sDataMember, object oTag,
                                object oNewValue, object oOldValue)
        {
            // Any edit to a bound cell counts as a model change.
            this.NotifyModelChanged(false);
        }

        /// <summary>
        /// Each grid's changes are batched between BeginUpdate and EndUpdate(true).
        /// ForceGridToExactSize is switched on here, overriding the false set in
        /// InitializeComponent.
        /// </summary>
        private void InitializeGrid()
        {
            this.gridDiffSettings.BeginUpdate();
            // Row 0 and column 0 are header cells and are hidden in both grids.
            this.gridDiffSettings.HideCols[0] = this.gridDiffSettings.HideRows[0] = true;
            this.gridDiffSettings.ForceGridToExactSize = true;
            this.gridDiffSettings.EndUpdate(true);

            this.gridExtras.BeginUpdate();
            this.gridExtras.HideCols[0] = this.gridExtras.HideRows[0] = true;
            this.gridExtras.ForceGridToExactSize = true;
            this.gridExtras.EndUpdate(true);
        }

        /// <summary>
        /// Replaces the designer's "$" placeholder captions with localized strings from SR;
        /// headings 3 to 5 in the designer lack the "$" but are replaced as well.
        /// </summary>
        private void InitializeLiterals()
        {
            this.grpTestMethod.Text = SR.DiffFaultCalc_Group;
            this.lblHd1.Text = SR.DiffFaultCalc_TM_Hd1;
            this.lblHd2.Text = SR.DiffFaultCalc_TM_Hd2;
            this.lblHd3.Text = SR.DiffFaultCalc_TM_Hd3;
            this.lblHd4.Text = SR.DiffFaultCalc_TM_Hd4;
            this.lblHd5.Text = SR.DiffFaultCalc_TM_Hd5;
            // Clears the designer placeholder so the spacer shows no text.
            this.lblSpacer.Text = string.Empty;
            this.rbMethod1.Text = SR.DiffFaultCalc_TM_Radio1;
            this.rbMethod2.Text = SR.DiffFaultCalc_TM_Radio2;
            this.rbMethod3.Text = SR.DiffFaultCalc_TM_Radio3;
            this.rbMethod4.Text = SR.DiffFaultCalc_TM_Radio4;
            this.rbMethod5.Text = SR.DiffFaultCalc_TM_Radio5;
        }

        /// <summary>
        /// All five radios share one handler, which tells them apart by reference in
        /// rbMethod_CheckChanged.
        /// </summary>
        private void HookEvents()
        {
            this.rbMethod1.CheckChanged += new EventHandler(this.rbMethod_CheckChanged);
            this.rbMethod2.CheckChanged += new EventHandler(this.rbMethod_CheckChanged);
            this.rbMethod3.CheckChanged += new EventHandler(this.rbMethod_CheckChanged);
            this.rbMethod4.CheckChanged += new EventHandler(this.rbMethod_CheckChanged);
            this.rbMethod5.CheckChanged += new EventHandler(this.rbMethod_CheckChanged);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer.
            if(disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The covered ranges, range styles and row heights built here fix which cells the row and
        /// column constants address. Moving a row here means changing the constants and the
        /// bindings to match.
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle41 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle37 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle38 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle39 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle40 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.grpTestMethod = new System.Windows.Forms.GroupBox();
            this.lblHd1 = new System.Windows.Forms.Label();
            this.lblHd2 = new System.Windows.Forms.Label();
            this.rbMethod1 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rbMethod2 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.lblSpacer = new System.Windows.Forms.Label();
            this.lblHd3 = new System.Windows.Forms.Label();
            this.lblHd4 = new System.Windows.Forms.Label();
            this.lblHd5 = new System.Windows.Forms.Label();
            this.rbMethod3 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rbMethod4 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rbMethod5 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.gridDiffSettings = new Obsaro.UI.Grid.BoundGrid();
            this.gridExtras = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            this.grpTestMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbMethod1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMethod2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMethod3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMethod4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMethod5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiffSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExtras)).BeginInit();
            this.SuspendLayout();

            //flowLayout1
            this.flowLayout1.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Near;
            this.flowLayout1.HorzNearMargin = 10;
            this.flowLayout1.LayoutMode = Syncfusion.Windows.Forms.Tools.FlowLayoutMode.Vertical;
            this.flowLayout1.TopMargin = 30;

            //grpTestMethod
            this.grpTestMethod.Controls.Add(this.lblHd1);
            this.grpTestMethod.Controls.Add(this.lblHd2);
            this.grpTestMethod.Controls.Add(this.rbMethod1);
            this.grpTestMethod.Controls.Add(this.rbMethod2);
            this.grpTestMethod.Controls.Add(this.lblSpacer);
            this.grpTestMethod.Controls.Add(this.lblHd3);
            this.grpTestMethod.Controls.Add(this.lblHd4);
            this.grpTestMethod.Controls.Add(this.lblHd5);
            this.grpTestMethod.Controls.Add(this.rbMethod3);
            this.grpTestMethod.Controls.Add(this.rbMethod4);
            this.grpTestMethod.Controls.Add(this.rbMethod5);
            this.grpTestMethod.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grpTestMethod.Location = new System.Drawing.Point(463, 8);
            this.grpTestMethod.Name = "grpTestMethod";
            this.grpTestMethod.Size = new System.Drawing.Size(511, 342);
            this.grpTestMethod.TabIndex = 13;
            this.grpTestMethod.TabStop = false;
            this.grpTestMethod.Text = "$Test Method";

            //lblHd1
            this.lblHd1.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHd1.ForeColor = System.Drawing.Color.Navy;
            this.lblHd1.Location = new System.Drawing.Point(61, 30);
            this.lblHd1.Name = "lblHd1";
            this.lblHd1.Size = new System.Drawing.Size(382, 17);
            this.lblHd1.TabIndex = 0;
            this.lblHd1.Text = "$Hd #1";

            //lblHd2
            this.lblHd2.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHd2.Location = new System.Drawing.Point(61, 52);
            this.lblHd2.Name = "lblHd2";
            this.lblHd2.Size = new System.Drawing.Size(382, 17);
            this.lblHd2.TabIndex = 8;
            this.lblHd2.Text = "$Hd #2";

            //rbMethod1
            this.rbMethod1.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rbMethod1.Location = new System.Drawing.Point(10, 74);
            this.rbMethod1.MetroColor = System.Drawing.Color.Empty;
            this.rbMethod1.Name = "rbMethod1";
            this.rbMethod1.Size = new System.Drawing.Size(485, 42);
            this.rbMethod1.TabIndex = 1;
            this.rbMethod1.Text = "$Radio #1 ";
            this.rbMethod1.TextContentAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.rbMethod1.ThemesEnabled = false;

            //rbMethod2
            this.rbMethod2.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rbMethod2.Location = new System.Drawing.Point(10, 121);
            this.rbMethod2.MetroColor = System.Drawing.Color.Empty;
            this.rbMethod2.Name = "rbMethod2";
            this.rbMethod2.Size = new System.Drawing.Size(485, 42);
            this.rbMethod2.TabIndex = 2;
            this.rbMethod2.Text = "$Radio #2";
            this.rbMethod2.TextContentAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.rbMethod2.ThemesEnabled = false;

            //lblSpacer
            this.lblSpacer.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSpacer.Location = new System.Drawing.Point(61, 168);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new System.Drawing.Size(382, 10);
            this.lblSpacer.TabIndex = 10;
            this.lblSpacer.Text = "$spacer";

            //lblHd3
            this.lblHd3.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHd3.ForeColor = System.Drawing.Color.Navy;
            this.lblHd3.Location = new System.Drawing.Point(61, 183);
            this.lblHd3.Name = "lblHd3";
            this.lblHd3.Size = new System.Drawing.Size(382, 17);
            this.lblHd3.TabIndex = 9;
            this.lblHd3.Text = "Hd #3";

            //lblHd4
            this.lblHd4.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHd4.Location = new System.Drawing.Point(61, 205);
            this.lblHd4.Name = "lblHd4";
            this.lblHd4.Size = new System.Drawing.Size(382, 17);
            this.lblHd4.TabIndex = 7;
            this.lblHd4.Text = "Hd #4";

            //lblHd5
            this.lblHd5.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHd5.Location = new System.Drawing.Point(61, 227);
            this.lblHd5.Name = "lblHd5";
            this.lblHd5.Size = new System.Drawing.Size(382, 17);
            this.lblHd5.TabIndex = 11;
            this.lblHd5.Text = "Hd #5";

            //rbMethod3
            this.rbMethod3.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rbMethod3.Location = new System.Drawing.Point(10, 249);
            this.rbMethod3.MetroColor = System.Drawing.Color.Empty;
            this.rbMethod3.Name = "rbMethod3";
            this.rbMethod3.Size = new System.Drawing.Size(485, 20);
            this.rbMethod3.TabIndex = 3;
            this.rbMethod3.Text = "$Radio #3";
            this.rbMethod3.TextContentAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.rbMethod3.ThemesEnabled = false;

            //rbMethod4
            this.rbMethod4.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rbMethod4.Location = new System.Drawing.Point(10, 274);
            this.rbMethod4.MetroColor = System.Drawing.Color.Empty;
            this.rbMethod4.Name = "rbMethod4";
            this.rbMethod4.Size = new System.Drawing.Size(485, 20);
            this.rbMethod4.TabIndex = 4;
            this.rbMethod4.Text = "$Radio #4";
            this.rbMethod4.TextContentAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.rbMethod4.ThemesEnabled = false;

            //rbMethod5
            this.rbMethod5.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rbMethod5.Location = new System.Drawing.Point(10, 299);
            this.rbMethod5.MetroColor = System.Drawing.Color.Empty;
            this.rbMethod5.Name = "rbMethod5";
            this.rbMethod5.Size = new System.Drawing.Size(485, 20);
            this.rbMethod5.TabIndex = 5;
            this.rbMethod5.Text = "$Radio #5";
            this.rbMethod5.TextContentAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.rbMethod5.ThemesEnabled = false;

            //gridDiffSettings
            this.gridDiffSettings.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridDiffSettings.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
            this.gridDiffSettings.ColCount = 3;
            this.gridDiffSettings.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                                                                                                                 new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
                                                                                                                 new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 172),
                                                                                                                 new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 104),
                                                                                                                 new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 102)});
            this.gridDiffSettings.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
                                                                                                                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 3),
                                                                                                                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 2, 11, 3),
                                                                                                                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
                                                                                                                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 1, 5, 3),
                                                                                                                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 1, 14, 3),
                                                                                                                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 2, 15, 3),
                                                                                                                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 1, 12, 2),
                                                                                                                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(20, 1, 20, 2),
                                                                                                                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(21, 1, 21, 2)});
            this.gridDiffSettings.DefaultColWidth = 100;
            this.gridDiffSettings.DefaultRowHeight = 23;
            this.gridDiffSettings.ForceGridToExactSize = false;
            this.gridDiffSettings.ForceVerticalFitToParent = false;
            this.gridDiffSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridDiffSettings.HighlightFrozenLine = false;
            this.gridDiffSettings.HMargin = 10;
            this.gridDiffSettings.HorizontalThumbTrack = true;
            this.gridDiffSettings.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDiffSettings.HScrollPixel = true;
            this.gridDiffSettings.Location = new System.Drawing.Point(5, 5);
            this.gridDiffSettings.MaxRows = -1;
            this.gridDiffSettings.Name = "gridDiffSettings";
            this.gridDiffSettings.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridDiffSettings.Properties.MarkColHeader = false;
            this.gridDiffSettings.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Differential Settings";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle2.StyleInfo.Text = "$Id>";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle3.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle3.StyleInfo.Text = "$x Tap";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Id>>";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle5.StyleInfo.Text = "";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(4);
            gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle7.StyleInfo.Text = "$Compensation Settings";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 3);
            gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle9.StyleInfo.Text = "";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Primary";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 3);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Secondary";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle12.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Ratio compensation";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle13.StyleInfo.Text = "$Tap setting, primary";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
            gridRangeStyle14.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle14.StyleInfo.Text = "$Tap setting, secondary";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
            gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle15.StyleInfo.Text = "$Vector compensation";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle16.StyleInfo.Text = "Phase shift";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
            gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle17.StyleInfo.CellType = "TextBox";
            gridRangeStyle17.StyleInfo.Description = "";
            gridRangeStyle17.StyleInfo.Text = "Internally compensate for $Sqrt (3) factor";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 2);
            gridRangeStyle18.StyleInfo.CellType = "TextBox";
            gridRangeStyle18.StyleInfo.Description = "";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 3);
            gridRangeStyle19.StyleInfo.CellType = "CheckBox";
            gridRangeStyle19.StyleInfo.Description = "";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(13);
            gridRangeStyle20.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
            gridRangeStyle21.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle21.StyleInfo.Text = "$Bias equation";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 1);
            gridRangeStyle22.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle22.StyleInfo.Text = "$Restraint aclc";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 2);
            gridRangeStyle23.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle23.StyleInfo.Text = "( a * | Ip | +  b * | Is |) / c";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 3);
            gridRangeStyle24.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle24.StyleInfo.Text = "( a * | Ip | +  b * | Is |)_ / c";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 1);
            gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle25.StyleInfo.Text = "$a";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(16, 3, 18, 3);
            gridRangeStyle26.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(17, 1);
            gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle27.StyleInfo.Text = "$b";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(18, 1);
            gridRangeStyle28.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle28.StyleInfo.Text = "$c";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(19);
            gridRangeStyle29.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(20, 1);
            gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle30.StyleInfo.Text = "$Characteristic search accuracy";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(21, 1);
            gridRangeStyle31.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle31.StyleInfo.Text = "$Ignore characteristic during search";
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(21, 3);
            gridRangeStyle41.StyleInfo.CellType = "CheckBox";
            this.gridDiffSettings.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
                                                                                                               gridRangeStyle26,
                                                                                                               gridRangeStyle27,
                                                                                                               gridRangeStyle28,
                                                                                                               gridRangeStyle29,
                                                                                                               gridRangeStyle30,
                                                                                                               gridRangeStyle31,
                                                                                                               gridRangeStyle41});
            this.gridDiffSettings.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll;
            this.gridDiffSettings.RightToLeft = RightToLeft.No;
            this.gridDiffSettings.RowCount = 21;
            this.gridDiffSettings.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
                                                                                                                  new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25),
                                                                                                                  new Syncfusion.Windows.Forms.Grid.GridRowHeight(4, 5),
                                                                                                                  new Syncfusion.Windows.Forms.Grid.GridRowHeight(13, 5),
                                                                                                                  new Syncfusion.Windows.Forms.Grid.GridRowHeight(19, 10)});
            this.gridDiffSettings.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeDisplayText;
            this.gridDiffSettings.Size = new System.Drawing.Size(428, 479);
            this.gridDiffSettings.SizingParent = this;
            this.gridDiffSettings.SmartSizeBox = false;
            this.gridDiffSettings.TabIndex = 11;
            this.gridDiffSettings.ThemesEnabled = true;
            this.gridDiffSettings.UseNewLayoutApproach = false;
            this.gridDiffSettings.UseRightToLeftCompatibleTextBox = true;
            this.gridDiffSettings.VerticalThumbTrack = true;
            this.gridDiffSettings.VMargin = 10;
            this.gridDiffSettings.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDiffSettings.VScrollPixel = true;
            this.gridDiffSettings.WatermarkString = null;
            this.gridDiffSettings.WrapByColumns = false;

            //gridExtras
            this.gridExtras.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridExtras.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
            this.gridExtras.ColCount = 4;
            this.gridExtras.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                                                                                                           new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
                                                                                                           new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 180),
                                                                                                           new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 90),
                                                                                                           new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 50),
                                                                                                           new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 90)});
            this.gridExtras.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
                                                                                                          Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 4)});
            this.gridExtras.DefaultColWidth = 100;
            this.gridExtras.DefaultRowHeight = 23;
            this.gridExtras.ForceGridToExactSize = false;
            this.gridExtras.ForceVerticalFitToParent = false;
            this.gridExtras.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridExtras.HighlightFrozenLine = false;
            this.gridExtras.HMargin = 10;
            this.gridExtras.HorizontalThumbTrack = true;
            this.gridExtras.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridExtras.HScrollPixel = true;
            this.gridExtras.Location = new System.Drawing.Point(479, 357);
            this.gridExtras.MaxRows = -1;
            this.gridExtras.Name = "gridExtras";
            this.gridExtras.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridExtras.Properties.MarkColHeader = false;
            this.gridExtras.Properties.MarkRowHeader = false;
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle32.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle32.StyleInfo.Text = "$Max test current";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle33.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle33.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle33.StyleInfo.Text = "x In";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle34.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle34.StyleInfo.Text = "$PreFault load current";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle35.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle35.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle35.StyleInfo.Text = "xTap";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle36.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle36.StyleInfo.Text = "$Inject voltages";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle37.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle37.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle37.StyleInfo.Text = "V Ph-N";
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(4);
            gridRangeStyle38.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle39.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle39.StyleInfo.Text = "$Display values in";
            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 3);
            gridRangeStyle40.StyleInfo.BaseStyle = "Invisible";
            this.gridExtras.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
                                                                                                         gridRangeStyle32,
                                                                                                         gridRangeStyle33,
                                                                                                         gridRangeStyle34,
                                                                                                         gridRangeStyle35,
                                                                                                         gridRangeStyle36,
                                                                                                         gridRangeStyle37,
                                                                                                         gridRangeStyle38,
                                                                                                         gridRangeStyle39,
                                                                                                         gridRangeStyle40});
            this.gridExtras.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll;
            this.gridExtras.RightToLeft = RightToLeft.No;
            this.gridExtras.RowCount = 5;
            this.gridExtras.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
                                                                                                             new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25),
                                                                                                             new Syncfusion.Windows.Forms.Grid.GridRowHeight(4, 5)});
            this.gridExtras.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeDisplayText;
            this.gridExtras.Size = new System.Drawing.Size(495, 130);
            this.gridExtras.SizingParent = this;
            this.gridExtras.SmartSizeBox = false;
            this.gridExtras.TabIndex = 14;
            this.gridExtras.ThemesEnabled = true;
            this.gridExtras.UseNewLayoutApproach = false;
            this.gridExtras.UseRightToLeftCompatibleTextBox = true;
            this.gridExtras.VerticalThumbTrack = true;
            this.gridExtras.VMargin = 10;
            this.gridExtras.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridExtras.VScrollPixel = true;
            this.gridExtras.WatermarkString = null;
            this.gridExtras.WrapByColumns = false;

            //DiffFaultCalcsPanel
            this.Controls.Add(this.gridExtras);
            this.Controls.Add(this.grpTestMethod);
            this.Controls.Add(this.gridDiffSettings);
            this.Name = "DiffFaultCalcsPanel";
            this.Size = new System.Drawing.Size(1043, 526);
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            this.grpTestMethod.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbMethod1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMethod2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMethod3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMethod4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMethod5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiffSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridExtras)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
        private System.Windows.Forms.GroupBox grpTestMethod;
        private System.Windows.Forms.Label lblHd1;
        private System.Windows.Forms.Label lblHd2;
        private System.Windows.Forms.Label lblSpacer;
        private System.Windows.Forms.Label lblHd3;
        private System.Windows.Forms.Label lblHd4;
        private System.Windows.Forms.Label lblHd5;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv rbMethod1;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv rbMethod2;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv rbMethod3;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv rbMethod4;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv rbMethod5;
        /// <summary>
        /// ResyncGridToModel compares grids by reference against this field, so any other grid is
        /// bound as the extras grid.
        /// </summary>
        private BoundGrid gridDiffSettings;
        private BoundGrid gridExtras;
    }
}
