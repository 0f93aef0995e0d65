/*
 * Shows a state simulation test as an editable grid, with one row per source starting at row 5 and
 * a block of four columns per state starting at column 9: amplitude, phase, frequency and a narrow
 * gap. Below the source rows come the maximum duration, L/R time, transition rows and a phasor
 * control for each state, and a group box of power system model (PSM) controls is laid over the
 * grid. ResyncToModel fetches the current test from the dispatcher and builds the fixed layout on
 * its first call. ResyncGridToModel then rebuilds the state columns and source rows with SetStates
 * and SetSources and binds each cell to the model. Edits come back through CellChanged and the
 * control event handlers, which change the test and call NotifyModelChanged. m_bIgnoreChanges is
 * set while ResyncToModel copies model values into the controls, so their handlers do not write
 * those values back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.Model;
using Obsaro.F6.Model.PSM;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.TransWin.LocalizedStrings;
using Obsaro.TransWin.Shared;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;


namespace Obsaro.TransWin.StateSimulation
{
    /// <summary>
    /// Implements ICellChangeListener so that every cell bound with "this" as listener reports its
    /// edits and button clicks to CellChanged.
    /// </summary>
    public class StatesSummaryPanel : SourceEditorLeafPanelBase, ICellChangeListener
    {
        /// <summary>
        /// Column of the source name menu cell. NAM and LBL are also added together to reach later
        /// columns: LBL + NAM is the label column 3, +1 the color swatch column 4, +2 the color
        /// button column 5, +3 the DC checkbox column 6 and +4 the common frequency column 7.
        /// InitializeGrid also passes NAM as a count of one.
        /// </summary>
        private const int NAM = 1;
        /// <summary>
        /// Column that shows the source's pins value.
        /// </summary>
        private const int LBL = 2;

        /// <summary>
        /// First source row. Rows 1 to 4 hold the banner and headers, and InitializeGrid freezes
        /// exactly those four rows.
        /// </summary>
        private static int s_ixRowFirstSource = 5;
        /// <summary>
        /// First state column. Columns 1 to 8 describe the sources and are frozen, so only the
        /// state blocks scroll horizontally.
        /// </summary>
        private static int s_ixColFirstState = 9;
        /// <summary>
        /// Width of one state block. State ix starts at column 9 + 4 * ix; for example, the second
        /// state (ix 1) uses columns 13 to 16, and column 16 is its 5-pixel gap.
        /// </summary>
        static int s_icColsInState = 4;
        /// <summary>
        /// Counts of states and sources currently laid out in the grid. SetSources inserts or
        /// removes rows by the difference from m_icSources, so this value must match the grid's
        /// rows.
        /// </summary>
        private int m_icStates, m_icSources;
        /// <summary>
        /// m_ixColoringSource is set by the "SelectColor" case of CellChanged and read when a color
        /// is picked. m_ixColActivePhasor is set by grid1_MouseDown to the base column of the state
        /// whose phasor was clicked.
        /// </summary>
        private int m_ixColoringSource, m_ixColActivePhasor;
        /// <summary>
        /// True while ResyncToModel copies model values into the checkboxes and combo box, so their
        /// change handlers skip writing back to the test.
        /// </summary>
        private bool m_bIgnoreChanges;
        /// <summary>
        /// Source ID popup menu, rebuilt on every ResyncToModel.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oSourceIDsMenu;
        private EventHandler m_evtSourceIDHandler;
        /// <summary>
        /// Row holding the phasor controls. It stays -1 until ResyncGridToModel lays out at least
        /// one state, and it is read by the mouse, selection and layout handlers.
        /// </summary>
        private int m_ixRowPhasor = -1;
        /// <summary>
        /// Makes the grid and literal setup in ResyncToModel happen only on the first call.
        /// </summary>
        private bool m_bIsFirstSync = true;
        private BoundGrid grid1;
        private ImageList wiredInputTypesImageList;
        private PopupControlContainer popupControlContainer1;
        private ColorUIControl colorUIControl1;
        private HintPanelButton btnRotatePhases;
        private System.ComponentModel.IContainer components;
        private HintPanelButton btnPlaceStates;
        private GroupBox grpPsmControl;
        private CheckBoxAdv chkLiveSync;
        private ComboBox cmbRelay;
        private Label lblRelay;
        private CheckBoxAdv chkEnablePSM;
        /// <summary>
        /// Checkbox placed inside grid cell (2,1) by InitializeGrid, rather than added to the
        /// panel's controls.
        /// </summary>
        private System.Windows.Forms.CheckBox m_chkUseCommonFrequency = new System.Windows.Forms.CheckBox();

        /// <summary>
        /// Casts the shared test field. It throws if the test is of another type.
        /// </summary>
        protected TwStateSimulationTest TWSSimTest
        {
            get { return (TwStateSimulationTest)m_oTest; }
        }

        /// <summary>
        /// The event handlers are attached after InitializeComponent because the controls they
        /// attach to only exist once it has run.
        /// </summary>
        public StatesSummaryPanel()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
            // Keeps one delegate instance so the same handler can be passed both to
            // BuildGridListSourceMenu and to AdjustGridMenuItems.
            m_evtSourceIDHandler = new System.EventHandler(this.sourceIDMenu_Click);
            this.colorUIControl1.ColorSelected += new System.EventHandler(this.colorUIControl1_ColorSelected);
            this.popupControlContainer1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupControlContainer1_BeforePopup);
            m_chkUseCommonFrequency.CheckedChanged += new System.EventHandler(this.chkUseCommonFrequency_CheckedChanged);
            grid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid1_MouseDown);
            grid1.SelectionChanging += new GridSelectionChangingEventHandler(this.grid1_SelectionChanging);

            this.grid1.SizeChanged += new System.EventHandler(grid1_SizeChanged);
            this.grid1.CurrentCellValidating += new System.ComponentModel.CancelEventHandler(grid1_CurrentCellValidating);

            this.chkEnablePSM.CheckStateChanged += new System.EventHandler(this.chkEnablePSM_CheckStateChanged);
            this.chkLiveSync.CheckStateChanged += new System.EventHandler(this.chkLiveSync_CheckStateChanged);
            this.btnPlaceStates.Click += new System.EventHandler(this.btnPlaceStates_Click);
            this.btnRotatePhases.Click += new System.EventHandler(this.phaseRotate_Click);
            this.cmbRelay.SelectedValueChanged += new System.EventHandler(this.cmbRelay_SelectedValueChanged);
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatesSummaryPanel));
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
            this.popupControlContainer1 = new Syncfusion.Windows.Forms.PopupControlContainer();
            this.colorUIControl1 = new Syncfusion.Windows.Forms.ColorUIControl();
            this.btnRotatePhases = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.grpPsmControl = new System.Windows.Forms.GroupBox();
            this.chkLiveSync = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.btnPlaceStates = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.cmbRelay = new System.Windows.Forms.ComboBox();
            this.lblRelay = new System.Windows.Forms.Label();
            this.chkEnablePSM = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            this.grpPsmControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkLiveSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnablePSM)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(10));
            this.grid1.BreakGroupColsModulo = 2;
            this.grid1.BreakGroupRowsModulo = 5;
            this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(2));
            this.grid1.ColCount = 8;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 54),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 67),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 68),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 32),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 49),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 93),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 5)});
            this.grid1.CountBreakColGroups_L2R = null;
            this.grid1.CountBreakRowGroups_B2T = null;
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 4, 8, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 4, 9, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 4, 10, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 1, 7, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 1, 6, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 1, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 1, 13, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 1, 11, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 4, 11, 7)});
            this.grid1.DefaultColWidth = 75;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellInfo1.Col = -1;
            gridCellInfo1.Row = -1;
            gridCellInfo2.Col = 8;
            gridCellInfo2.Row = -1;
            gridCellInfo2.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo3.Col = 1;
            gridCellInfo3.Row = 1;
            gridCellInfo3.StyleInfo.BaseStyle = "TableBanner";
            gridCellInfo3.StyleInfo.Text = "$Power States Summary";
            gridCellInfo4.Col = 1;
            gridCellInfo4.Row = 3;
            gridCellInfo4.StyleInfo.BaseStyle = "ColumnHeader2BlueGradient";
            gridCellInfo4.StyleInfo.Text = "$Sources";
            gridCellInfo5.Col = 1;
            gridCellInfo5.Row = 4;
            gridCellInfo5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo5.StyleInfo.Text = "$Name";
            gridCellInfo6.Col = 2;
            gridCellInfo6.Row = 4;
            gridCellInfo6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo6.StyleInfo.Text = "$Number";
            gridCellInfo7.Col = 3;
            gridCellInfo7.Row = 4;
            gridCellInfo7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo7.StyleInfo.Text = "$Label";
            gridCellInfo8.Col = 4;
            gridCellInfo8.Row = 4;
            gridCellInfo8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo8.StyleInfo.Text = "$Color";
            gridCellInfo9.Col = 6;
            gridCellInfo9.Row = 4;
            gridCellInfo9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo9.StyleInfo.Text = "$DC";
            gridCellInfo10.Col = 7;
            gridCellInfo10.Row = 4;
            gridCellInfo10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo10.StyleInfo.Text = "$Frequency";
            gridCellInfo11.Col = -1;
            gridCellInfo11.Row = 5;
            gridCellInfo11.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo12.Col = 1;
            gridCellInfo12.Row = 6;
            gridCellInfo12.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo12.StyleInfo.Text = "$Maximum Duration";
            gridCellInfo13.Col = 1;
            gridCellInfo13.Row = 7;
            gridCellInfo13.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo13.StyleInfo.Text = "$L/R Time";
            gridCellInfo14.Col = 1;
            gridCellInfo14.Row = 8;
            gridCellInfo14.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo14.StyleInfo.Text = "$Transitions";
            gridCellInfo15.Col = 4;
            gridCellInfo15.Row = 8;
            gridCellInfo15.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo15.StyleInfo.Text = "$Trigger";
            gridCellInfo16.Col = 4;
            gridCellInfo16.Row = 9;
            gridCellInfo16.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo16.StyleInfo.Text = "$Event";
            gridCellInfo17.Col = 4;
            gridCellInfo17.Row = 10;
            gridCellInfo17.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo17.StyleInfo.Text = "$Transition To";
            gridCellInfo18.Col = 4;
            gridCellInfo18.Row = 11;
            gridCellInfo18.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo18.StyleInfo.Text = "$Transition Delay";
            gridCellInfo19.Col = 5;
            gridCellInfo19.Row = 11;
            gridCellInfo19.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo19.StyleInfo.Text = "Transition Delay";
            gridCellInfo20.Col = 6;
            gridCellInfo20.Row = 11;
            gridCellInfo20.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo20.StyleInfo.Text = "Transition Delay";
            gridCellInfo21.Col = 7;
            gridCellInfo21.Row = 11;
            gridCellInfo21.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo21.StyleInfo.Text = "Transition Delay";
            gridCellInfo22.Col = 1;
            gridCellInfo22.Row = 12;
            gridCellInfo22.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo23.Col = 2;
            gridCellInfo23.Row = 12;
            gridCellInfo23.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo24.Col = 3;
            gridCellInfo24.Row = 12;
            gridCellInfo24.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo25.Col = 4;
            gridCellInfo25.Row = 12;
            gridCellInfo25.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo26.Col = 5;
            gridCellInfo26.Row = 12;
            gridCellInfo26.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo27.Col = 6;
            gridCellInfo27.Row = 12;
            gridCellInfo27.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo28.Col = 7;
            gridCellInfo28.Row = 12;
            gridCellInfo28.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo29.Col = 1;
            gridCellInfo29.Row = 13;
            gridCellInfo29.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo29.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridCellInfo30.Col = 2;
            gridCellInfo30.Row = 13;
            gridCellInfo30.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo30.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridCellInfo31.Col = 3;
            gridCellInfo31.Row = 13;
            gridCellInfo31.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo31.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridCellInfo32.Col = 4;
            gridCellInfo32.Row = 13;
            gridCellInfo32.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo33.Col = 5;
            gridCellInfo33.Row = 13;
            gridCellInfo33.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo34.Col = 6;
            gridCellInfo34.Row = 13;
            gridCellInfo34.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo35.Col = 7;
            gridCellInfo35.Row = 13;
            gridCellInfo35.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo36.Col = 1;
            gridCellInfo36.Row = 14;
            gridCellInfo36.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo37.Col = 2;
            gridCellInfo37.Row = 14;
            gridCellInfo37.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo38.Col = 3;
            gridCellInfo38.Row = 14;
            gridCellInfo38.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo39.Col = 4;
            gridCellInfo39.Row = 14;
            gridCellInfo39.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo40.Col = 5;
            gridCellInfo40.Row = 14;
            gridCellInfo40.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo41.Col = 6;
            gridCellInfo41.Row = 14;
            gridCellInfo41.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo42.Col = 7;
            gridCellInfo42.Row = 14;
            gridCellInfo42.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo43.Col = -1;
            gridCellInfo43.Row = 15;
            gridCellInfo43.StyleInfo.BaseStyle = "Invisible";
            this.grid1.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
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
            gridCellInfo43});
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(0, 8);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 15;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(10, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(12, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(13, 230),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(14, 5)});
            this.grid1.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)(0));
            this.grid1.Size = new System.Drawing.Size(648, 516);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 2;
            this.grid1.ThemesEnabled = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollPixel = true;
            this.grid1.WrapByColumns = false;
            // 
            // wiredInputTypesImageList
            // 
            this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
            this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.wiredInputTypesImageList.Images.SetKeyName(0, "");
            this.wiredInputTypesImageList.Images.SetKeyName(1, "");
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.Controls.Add(this.colorUIControl1);
            this.popupControlContainer1.Location = new System.Drawing.Point(664, 32);
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Size = new System.Drawing.Size(205, 224);
            this.popupControlContainer1.TabIndex = 12;
            this.popupControlContainer1.Visible = false;
            // 
            // colorUIControl1
            // 
            this.colorUIControl1.ColorGroups = ((Syncfusion.Windows.Forms.ColorUIGroups)(3));
            this.colorUIControl1.CustomTabName = "Standard";
            this.colorUIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorUIControl1.Location = new System.Drawing.Point(0, 0);
            this.colorUIControl1.Name = "colorUIControl1";
            this.colorUIControl1.SelectedColorGroup = ((Syncfusion.Windows.Forms.ColorUISelectedGroup)(1));
            this.colorUIControl1.Size = new System.Drawing.Size(205, 224);
            this.colorUIControl1.StandardTabName = "$More";
            this.colorUIControl1.TabIndex = 0;
            this.colorUIControl1.Text = "colorUIControl1";
            this.colorUIControl1.UserTabName = "$User Colors";
            // 
            // btnRotatePhases
            // 
            this.btnRotatePhases.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnRotatePhases.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRotatePhases.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnRotatePhases.Location = new System.Drawing.Point(697, 438);
            this.btnRotatePhases.Name = "btnRotatePhases";
            this.btnRotatePhases.Size = new System.Drawing.Size(220, 30);
            this.btnRotatePhases.TabIndex = 13;
            this.btnRotatePhases.Text = "$Phase Rotate";
            this.btnRotatePhases.UseVisualStyleBackColor = true;
            // 
            // grpPsmControl
            // 
            this.grpPsmControl.Controls.Add(this.chkLiveSync);
            this.grpPsmControl.Controls.Add(this.btnPlaceStates);
            this.grpPsmControl.Controls.Add(this.cmbRelay);
            this.grpPsmControl.Controls.Add(this.lblRelay);
            this.grpPsmControl.Controls.Add(this.chkEnablePSM);
            this.grpPsmControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.grpPsmControl.Location = new System.Drawing.Point(664, 277);
            this.grpPsmControl.Name = "grpPsmControl";
            this.grpPsmControl.Size = new System.Drawing.Size(293, 151);
            this.grpPsmControl.TabIndex = 15;
            this.grpPsmControl.TabStop = false;
            this.grpPsmControl.Text = "$PSM Control";
            // 
            // chkLiveSync
            // 
            this.chkLiveSync.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkLiveSync.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.chkLiveSync.GradientStart = System.Drawing.SystemColors.Control;
            this.chkLiveSync.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkLiveSync.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.chkLiveSync.Location = new System.Drawing.Point(37, 116);
            this.chkLiveSync.Name = "chkLiveSync";
            this.chkLiveSync.ShadowColor = System.Drawing.Color.Black;
            this.chkLiveSync.ShadowOffset = new System.Drawing.Point(2, 2);
            this.chkLiveSync.Size = new System.Drawing.Size(230, 23);
            this.chkLiveSync.TabIndex = 21;
            this.chkLiveSync.Text = "$Live Sync PSM States";
            this.chkLiveSync.ThemesEnabled = false;
            // 
            // btnPlaceStates
            // 
            this.btnPlaceStates.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnPlaceStates.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlaceStates.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnPlaceStates.Location = new System.Drawing.Point(37, 46);
            this.btnPlaceStates.Name = "btnPlaceStates";
            this.btnPlaceStates.Size = new System.Drawing.Size(220, 30);
            this.btnPlaceStates.TabIndex = 20;
            this.btnPlaceStates.Text = "$Place States...";
            this.btnPlaceStates.UseVisualStyleBackColor = true;
            // 
            // cmbRelay
            // 
            this.cmbRelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRelay.FormattingEnabled = true;
            this.cmbRelay.Location = new System.Drawing.Point(160, 82);
            this.cmbRelay.Name = "cmbRelay";
            this.cmbRelay.Size = new System.Drawing.Size(45, 26);
            this.cmbRelay.TabIndex = 16;
            // 
            // lblRelay
            // 
            this.lblRelay.AutoSize = true;
            this.lblRelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRelay.Location = new System.Drawing.Point(102, 87);
            this.lblRelay.Name = "lblRelay";
            this.lblRelay.Size = new System.Drawing.Size(52, 17);
            this.lblRelay.TabIndex = 15;
            this.lblRelay.Text = "$Relay";
            // 
            // chkEnablePSM
            // 
            this.chkEnablePSM.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkEnablePSM.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.chkEnablePSM.GradientStart = System.Drawing.SystemColors.Control;
            this.chkEnablePSM.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.chkEnablePSM.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
            this.chkEnablePSM.Location = new System.Drawing.Point(22, 19);
            this.chkEnablePSM.Name = "chkEnablePSM";
            this.chkEnablePSM.ShadowColor = System.Drawing.Color.Black;
            this.chkEnablePSM.ShadowOffset = new System.Drawing.Point(2, 2);
            this.chkEnablePSM.Size = new System.Drawing.Size(265, 23);
            this.chkEnablePSM.TabIndex = 0;
            this.chkEnablePSM.Text = "$Enable Power System Model";
            this.chkEnablePSM.ThemesEnabled = false;
            // 
            // StatesSummaryPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grpPsmControl);
            this.Controls.Add(this.btnRotatePhases);
            this.Controls.Add(this.popupControlContainer1);
            this.Controls.Add(this.grid1);
            this.Font = new System.Drawing.Font("Tahoma", 7.255814F);
            this.Name = "StatesSummaryPanel";
            this.Size = new System.Drawing.Size(1008, 712);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            this.grpPsmControl.ResumeLayout(false);
            this.grpPsmControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkLiveSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnablePSM)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Docks the panel to fill its parent and expands the banners once the panel is loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            PreferredLocation = new System.Drawing.Point(5,0);
            this.Dock = DockStyle.Fill;
            ExpandTableBanners(this.grid1);
            // grid1 is added to Controls last and so sits at the back. Bringing the button and
            // group box to the front keeps them visible when LayoutThisPanel moves them over the
            // grid's area.
            this.btnRotatePhases.BringToFront();
            this.grpPsmControl.BringToFront();
        }

        /// <summary>
        /// Does nothing when the test reports that phase rotation is not possible. Otherwise it
        /// passes true to NotifyModelChanged, as the structural changes in this panel do, while
        /// single value edits pass false.
        /// </summary>
        private void phaseRotate_Click(object sender, System.EventArgs e)
        {
            if (m_oTest.CanPhaseRotate)
            {
                m_oTest.RotatePhases();
                this.NotifyModelChanged(true);
            }
        }

        /// <summary>
        /// Called while a phasor is being dragged. It notifies with false and refreshes only the
        /// amplitude and phase cells of the dragged source in that state, rather than resyncing the
        /// whole grid.
        /// </summary>
        public void phasor_PhasorChanging(TwSourceStateValues oStateValue, int ixState, int ixSource)
        {
            this.NotifyModelChanged(false);
            this.RefreshSourceStateValues(oStateValue, ixState, ixSource);
        }

        /// <summary>
        /// Called when a phasor drag ends. It notifies with true, unlike the intermediate changes.
        /// </summary>
        public void phasor_PhasorChanged()
        {
            this.NotifyModelChanged(true);
        }

        /// <summary>
        /// Stores the common frequency choice in the test and switches between the single frequency
        /// column and the per-state frequency columns. BeginUpdate and EndUpdate hold back
        /// repainting while columns are hidden and shown.
        /// </summary>
        private void chkUseCommonFrequency_CheckedChanged(object oSender, EventArgs e)
        {
            if (m_bIgnoreChanges)
                return;

          this.grid1.BeginUpdate();
          TwStateSimulationTest OTest = (TwStateSimulationTest)this.F6Dispatcher.Test;
          OTest.UseCommonFrequencyInAllStates = m_chkUseCommonFrequency.Checked;
          ShowSourceFrequencyInEachState(!m_chkUseCommonFrequency.Checked);
          NotifyModelChanged(false);
          grid1.EndUpdate(false);
        }

        /// <summary>
        /// Maps the current row back to a source index; for example, row 7 gives source index 2.
        /// The source is stored in the menu's Tag so that sourceIDMenu_Click can read it back,
        /// because the click event only supplies the menu item.
        /// </summary>
        private void sourceIDMenu_BeforePopup(object oSender, CancelMouseEventArgs e)
        {
            Source OSource = m_oTest.Sources[grid1.CurrentCell.RowIndex - s_ixRowFirstSource];
            m_oSourceIDsMenu.ParentBarItem.Tag = OSource;
            this.AdjustGridMenuItems(m_oSourceIDsMenu, OSource, m_evtSourceIDHandler);
        }

        /// <summary>
        /// The source comes from the Tag set in sourceIDMenu_BeforePopup, so this handler depends
        /// on that one having run for the same popup.
        /// </summary>
        private void sourceIDMenu_Click(object oSender, System.EventArgs e)
        {
            Syncfusion.Windows.Forms.Tools.XPMenus.BarItem OMenu = oSender as Syncfusion.Windows.Forms.Tools.XPMenus.BarItem;
            Source ox = m_oSourceIDsMenu.ParentBarItem.Tag as Source;
            this.HandleSourceIDMenuClick(this.grid1, s_ixRowFirstSource, OMenu, ox);
        }

        /// <summary>
        /// Resets the color picker to the same group each time it opens.
        /// </summary>
        private void popupControlContainer1_BeforePopup(object sender, CancelEventArgs e)
        {
            this.colorUIControl1.SelectedColorGroup = (Syncfusion.Windows.Forms.ColorUISelectedGroup)1;
        }

        /// <summary>
        /// Applies the picked color to the source chosen in the "SelectColor" case of CellChanged.
        /// It redraws that source's swatch in column 4, closes the popup, resyncs the grid and
        /// notifies with false.
        /// </summary>
        private void colorUIControl1_ColorSelected(object sender, EventArgs e)
        {
            TwStateSimulationTest OTest = (TwStateSimulationTest)m_oTest;
            OTest.Sources[m_ixColoringSource].CustomColor = this.colorUIControl1.SelectedColor;
            this.grid1.DrawColorSwatchCell(m_ixColoringSource + s_ixRowFirstSource, 4, this.colorUIControl1.SelectedColor);
            this.grid1.Invalidate();
            this.popupControlContainer1.HidePopup((PopupCloseType)0);
            this.ResyncSingleGridToModel(this.grid1, false);
            this.NotifyModelChanged(false);
        }

        /// <summary>
        /// Cancels any selection whose top or bottom edge is the phasor row and whose left edge is
        /// in a state column. For example, with the phasor row at 16, a selection of row 16 over
        /// columns 9 to 11 is refused, while one that starts in column 1 is kept.
        /// </summary>
        private void grid1_SelectionChanging(object sender, GridSelectionChangingEventArgs e)
        {
            // Never let 'em isolate a single state wave:
            e.Cancel = ((e.Range.Top == m_ixRowPhasor || e.Range.Bottom == m_ixRowPhasor) &&
                                 !(e.Range.Left < s_ixColFirstState));
        }

        /// <summary>
        /// Forwards a click on the phasor row, or on the row below it, to the phasor control of the
        /// clicked state. Without this, the grid would take the click as a cell selection.
        /// </summary>
        private void grid1_MouseDown(object oSender, MouseEventArgs e)
        {
            int row, col, iState;
            Point ptScreen = new Point(e.X, e.Y);
            GridControl OGrid = (GridControl)oSender;

            // The event coordinates are relative to the grid, and PointToRowCol uses them as such.
            OGrid.PointToRowCol(ptScreen, out row, out col);

            if (row == m_ixRowPhasor || row == m_ixRowPhasor + 1)
            {
                if (col >= s_ixColFirstState)
                {
                    // Snaps the clicked column to its state's base column, where the phasor
                    // control lives. For example, column 14 gives (14 - 9) / 4 = 1, and therefore
                    // column 13.
                    iState      = (col - s_ixColFirstState)/ s_icColsInState;
                    col         = s_ixColFirstState + s_icColsInState * iState;
                    OGrid.Selections.Clear();

                    TwPhasor ctl = (TwPhasor)OGrid[m_ixRowPhasor, col].Control;
                    // Converts the grid-relative point to screen coordinates and then into the
                    // phasor's own client coordinates, so the forwarded event hits the same spot
                    // inside the control.
                    Point ptClient = ctl.PointToClient(OGrid.PointToScreen(ptScreen));
                    MouseEventArgs eNew = new MouseEventArgs(
                        e.Button, e.Clicks, ptClient.X, ptClient.Y, e.Delta);

                    ctl.Focus();
                    ctl.HandleMouseDown(eNew);
                    m_ixColActivePhasor = col;
                }
            }
        }

        /// <summary>
        /// Opens the PSM state placement dialog. Only an OK result connects the states, using the
        /// dialog's relay, replace-all, remove and insert-position choices, and then notifies with
        /// true.
        /// </summary>
        private void btnPlaceStates_Click(object sender, System.EventArgs e)
        {
            PlacePsmStatesDialog OForm = new PlacePsmStatesDialog(TWSSimTest);

            // Left and Top are first set in panel coordinates, just right of the Place States
            // button, and then turned into a screen location, because the dialog is a separate
            // top-level window.
            OForm.Left = btnPlaceStates.Right + grpPsmControl.Left;
            OForm.Top = 150;
            OForm.Location = this.PointToScreen(OForm.Location);

            if (DialogResult.OK == OForm.ShowDialog(this.TopLevelControl))
            {
                TWSSimTest.ConnectPsmStates(OForm.BoundRelay, OForm.IsReplaceAll, OForm.IsRemovePSM, OForm.InsertAt);
                this.NotifyModelChanged(true);
            }

            // Disposes the dialog whether or not it was confirmed.
            OForm.Dispose();
        }

        /// <summary>
        /// During a resync only the layout follows the checkbox. Checked, the group box grows to
        /// just below the live sync checkbox; unchecked, it shrinks to end just above the Place
        /// States button, which hides the lower controls. In both cases the rotate button is moved
        /// to 10 pixels below the box.
        /// </summary>
        private void chkEnablePSM_CheckStateChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreChanges)
            {
                this.grpPsmControl.Height = (chkEnablePSM.Checked) ? this.chkLiveSync.Bottom + 10 : this.btnPlaceStates.Top - 1;
                this.btnRotatePhases.Top = this.grpPsmControl.Bottom + 10;
                return;
            }

            this.HandleEnablePSMCheckboxChanged(true);
        }

        /// <summary>
        /// Stores the live sync choice and switches the PSM tab page image between index 1
        /// (syncing) and 0. It then notifies with the test's current PSM connection state.
        /// </summary>
        private void chkLiveSync_CheckStateChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreChanges)
                return;

            TWSSimTest.IsLiveSyncPSM = this.chkLiveSync.Checked;
            // The result is used without a null check, so the PSM tab page is expected to exist.
            TabPageAdv OPage = this.Dispatcher.MainForm.FindInnerTabPageBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.PSM);
            OPage.ImageIndex = TWSSimTest.IsLiveSyncPSM ? 1 : 0;
            NotifyModelChanged(TWSSimTest.IsConnectedPSM);
        }

        /// <summary>
        /// Skips the change during a resync and while the combo box has no selected value. The
        /// value is cast straight to EPsmRelayBinding, so the combo box's values must be of that
        /// enum type.
        /// </summary>
        private void cmbRelay_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (m_bIgnoreChanges == false && this.cmbRelay.SelectedValue != null)
            {
                this.TWSSimTest.BoundRelay = (EPsmRelayBinding)this.cmbRelay.SelectedValue;
                NotifyModelChanged(TWSSimTest.IsConnectedPSM);
            }
        }

        /// <summary>
        /// This is the handler for the 'SizeChanged' events for the grid. In the event that the user changes the window by resizing it (using mouse)
        /// we will need to layout the grid controls as well.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid1_SizeChanged(object sender, System.EventArgs e)
        {
            // Moves the PSM group box and rotate button to follow the phasor row when the grid is
            // resized.
            LayoutThisPanel();
        }

        /// <summary>
        /// Validates the state transition delay while the current cell of the
        /// transition delay row is being edited.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid1_CurrentCellValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GridCurrentCell ogcc = this.grid1.CurrentCell;
            // Matches the transition delay row, which lies five rows below the maximum duration
            // row. For example, with 3 sources: 5 + 3 + 1 + 5 = 14.
            if (ogcc.RowIndex == s_ixRowFirstSource + m_icSources + 1 + 5)
            {
                ValidateStateTransitionDelay(ogcc, SR.SSGrid_TransitionDelay, e);
            }
        }
        #region private methods

        /// <summary>
        /// Runs once, on the first resync. It hides row and column 0, freezes the headers and
        /// source columns, and puts the common frequency checkbox into cell (2,1). It then lays out
        /// one state and one source as a starting structure that later resyncs resize.
        /// </summary>
        private void InitializeGrid()
        {
            this.grid1.BeginUpdate();
            this.grid1.Location = new System.Drawing.Point(5, 5);
            this.grid1.ForceVerticalFitToParent = true;
            this.grid1.VMargin = 15;
            this.grid1.Cols.Hidden[0] = true;
            this.grid1.Rows.Hidden[0] = true;
            this.grid1.Cols.FrozenCount = s_ixColFirstState - 1;
            this.grid1.Rows.FrozenCount = s_ixRowFirstSource - 1;
            this.grid1[2, 1].CellType = GridCellTypeName.Control;
            this.grid1[2, 1].Control = this.m_chkUseCommonFrequency;
            this.grid1[2, 1].Borders.Bottom = this.grid1[2, 1].Borders.Right = new GridBorder((GridBorderStyle)1);
            this.m_chkUseCommonFrequency.Text = SR.SSGrid_UseCommonFreq;
            this.m_chkUseCommonFrequency.BackColor = Color.AliceBlue;
            this.m_chkUseCommonFrequency.CheckAlign = ContentAlignment.TopLeft;
            this.m_chkUseCommonFrequency.TextAlign = ContentAlignment.TopLeft;

            this.SetStates(NAM);
            this.SetSources(NAM);
            this.ShowSourceFrequencyInEachState(false);
            // The add button in cell (3,1) carries tag -1, so the "AddState" case of CellChanged
            // inserts at -1 + 1 = 0, which puts a new first state ahead of all others.
            grid1.SetButtonBinding(3, 1, this, -1, null, null, ECustomCellModel.AddableString, null, new string[] {"AddState"});
            this.grid1.EndUpdate(true);
            // Set after EndUpdate to 2 * 4 = 8.
            this.grid1.BreakGroupColsModulo = 2 * s_icColsInState;
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized strings. The lower labels sit
        /// one row below their designer rows because InitializeGrid has already inserted a source
        /// row at row 5.
        /// </summary>
        private void InitializeLiterals()
        {
            this.btnRotatePhases.Text = Obsaro.F6.LocalizedStrings.SR.BtnPhaseRotate;
            this.grid1.SetCellValue(1, 1, SR.SSGrid_Title);
            this.grid1.SetCellValue(3, 1, SR.SSGrid_Sources);
            this.grid1.SetCellValue(4, 1, SR.SSGrid_Name);
            this.grid1.SetCellValue(4, 2, SR.SSGrid_Number);
            this.grid1.SetCellValue(4, 3, SR.SSGrid_Label);
            this.grid1.SetCellValue(4, 4, SR.SSGrid_Color);
            this.grid1.SetCellValue(4, 6, CysaRo.LocalizedStrings.SR.DC_SYMB);
            this.grid1.SetCellValue(4, 7, SR.SSGrid_Frequency);
            this.grid1.SetCellValue(7, 1, SR.SSGrid_MaxDuration);
            this.grid1.SetCellValue(8, 1, SR.SSGrid_LRTime);
            this.grid1.SetCellValue(9, 1, SR.State_Transition);
            this.grid1.SetCellValue(9, 4, SR.State_Trigger);
            this.grid1.SetCellValue(10, 4, SR.State_Event);
            this.grid1.SetCellValue(11, 4, SR.State_TransitionTo);
            this.grid1.SetCellValue(12, 4, SR.SSGrid_TransitionDelay);

            //PSM Panel
            this.grpPsmControl.Text = Obsaro.F6.LocalizedStrings.SR.PSM_Control;
            this.lblRelay.Text = Obsaro.F6.LocalizedStrings.SR.PSM_Relay;
            this.chkLiveSync.Text = Obsaro.F6.LocalizedStrings.SR.PSM_Sync;
            this.chkEnablePSM.Text = Obsaro.F6.LocalizedStrings.SR.PSM_EnablePSM;
            this.btnPlaceStates.Text = Obsaro.F6.LocalizedStrings.SR.PSM_PlaceStates;
        }

        /// <summary>
        /// Column 7 holds one frequency shared by all states. When bShowEachState is true it is
        /// hidden and each state's frequency column (9 + 2 + 4 * ix) is shown instead; for example,
        /// with 2 states these are columns 11 and 15. When false, the reverse applies.
        /// </summary>
        private void ShowSourceFrequencyInEachState(bool bShowEachState)
        {
            this.grid1.Cols.Hidden[LBL + NAM + 4] = bShowEachState;
            if (m_icStates > 0)
            {
                for (int ix = 0; ix < m_icStates; ix++)
                    this.grid1.Cols.Hidden[s_ixColFirstState + 2 + s_icColsInState * ix] = !bShowEachState;
            }
        }

        /// <summary>
        /// Points the panel at the dispatcher's current test. It keeps the previous test so it can
        /// tell the grid resync whether the test object is the same one.
        /// </summary>
        protected override void ResyncToModel()
        {
            TestBase OOldTest = m_oTest;

            m_oTest = this.F6Dispatcher.Test;

            m_oSourceIDsMenu = this.BuildGridListSourceMenu(m_evtSourceIDHandler);
            // The menu is rebuilt on every call, and BeforePopup is attached to each new instance.
            m_oSourceIDsMenu.BeforePopup += new CancelMouseEventHandler(this.sourceIDMenu_BeforePopup);

            // The three checkbox assignments below fire change handlers, which see this flag and
            // skip their model updates. The PSM checkbox handler still resizes the group box.
            m_bIgnoreChanges = true;
            m_chkUseCommonFrequency.Checked = TWSSimTest.UseCommonFrequencyInAllStates;
            this.chkEnablePSM.Checked = TWSSimTest.IsConnectedPSM;
            this.chkLiveSync.Checked = TWSSimTest.IsLiveSyncPSM;
            if (m_bIsFirstSync)
            {
                m_bIsFirstSync = false;
                this.InitializeGrid();
                this.InitializeLiterals();
                // Passes false so that this setup does not request a model change notification.
                // The branch that creates a new PSM input still notifies with false.
                this.HandleEnablePSMCheckboxChanged(false);
            }
            else
            {
                PSMHelper.SetupPsmRelaySelector(TWSSimTest, cmbRelay);
            }

            // The flag is cleared only after the grid is bound, so cell updates made during
            // binding do not reach the checkbox handlers.
            this.ResyncSingleGridToModel(this.grid1, false, (m_oTest == OOldTest));
            m_bIgnoreChanges = false;
        }

        /// <summary>
        /// Rebuilds the grid's structure from the test and then rebinds every cell. It returns at
        /// once when no test is set.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            if (null == m_oTest)
                return;
            this.SuspendLayout();
            GridColWidthCollection oSavedWidths = null;

            if (bPreserveColumnWidths)
            {
                oSavedWidths = this.grid1.ColWidthEntries;
            }

            // These calls rebuild the state columns and the source rows. Row offsets inside
            // SetStates use m_icSources as it stands when SetStates is called.
            int icStates = this.SetStates(((TwStateSimulationTest)m_oTest).States.Count);
            int icSources = this.SetSources(((TwStateSimulationTest)m_oTest).Sources.Count);

            // Don't let user resize the one state column frozen'n'centered in grid:
            if (bPreserveColumnWidths)
            {
                this.grid1.ColWidthEntries = oSavedWidths;
                // Puts back the 5-pixel width on the gap columns at 9 + 4 * ix - 1. For example,
                // with 3 states this resets columns 12 and 16.
                for (int ix = 1; ix < icStates; ix++)
                {
                    this.grid1.ColWidths[s_ixColFirstState + ix * s_icColsInState - 1] = 5;
                }
            }

            this.ShowSourceFrequencyInEachState(!((TwStateSimulationTest)m_oTest).UseCommonFrequencyInAllStates);

            // Each range below covers every source row in columns 1, 2 and 6.
            this.grid1.SetBaseStyle(
                EGridBaseStyle.SourceNameCells,
                GridRangeInfo.Cells(s_ixRowFirstSource, 1, s_ixRowFirstSource + icSources - 1, 1));
            this.grid1.SetBaseStyle(
                EGridBaseStyle.ComboBox,
                GridRangeInfo.Cells(s_ixRowFirstSource, 2, s_ixRowFirstSource + icSources - 1, 2));
            this.grid1.SetBaseStyle(
                EGridBaseStyle.NumericNoEdit,
                GridRangeInfo.Cells(s_ixRowFirstSource, 6, s_ixRowFirstSource + icSources - 1, 6));

            this.ResumeLayout();

            // Set when at least one source is a current source. It chooses the base style of each
            // state's L/R time cell below.
            bool bAnySCSources = false;
            foreach (Source ox in m_oTest.Sources)
            {
                if (ox.IsAnyCurrentSource)
                {
                    bAnySCSources = true;
                    break;
                }
            }

            for (int ixState = 0; ixState < icStates; ixState ++)
            {
                TwStateSimulationState OState = (TwStateSimulationState)m_oTest.States[ixState];
                // Base column of this state's block; for example, state index 2 starts at 9 + 4 *
                // 2 = 17.
                int ixBaseColumn = s_ixColFirstState + s_icColsInState * ixState;

                // Row 2 becomes an editable label bound to the state. Its tooltip repeats the full
                // label, because the text is trimmed with an ellipsis and does not wrap. PSM
                // states get a Cornsilk background.
                this.grid1[2, ixBaseColumn].Enabled = true;
                this.grid1[2, ixBaseColumn].ReadOnly = false;
                this.grid1[2, ixBaseColumn].CellType = "TextBox";
                this.grid1.SetTextBinding(2, ixBaseColumn, this, ixState, OState, "Label");
                this.grid1.SetCellTipText(2, ixBaseColumn, OState.Label);
                this.grid1.SetTextTrimming(2, ixBaseColumn, StringTrimming.EllipsisCharacter);
                this.grid1.SetTextWrapping(2, ixBaseColumn, false);
                if (OState.IsPsmState)
                    this.grid1.SetCellBackColor(2, ixBaseColumn, Color.Cornsilk);
                this.grid1[3, ixBaseColumn].Text = Obsaro.F6.LocalizedStrings.SR.StateNofM(ixState + 1, icStates);
                // Collects this state's values for every source, in source order, for the phasor
                // control.
                List<TwSourceStateValues> OSS2 = new List<TwSourceStateValues>();

                for (int ixSource = 0; ixSource < icSources; ixSource ++)
                {
                    int ixRowSource = s_ixRowFirstSource + ixSource;
                    Source OSource = m_oTest.Sources[ixSource];

                    TwSourceStateValues OSS = OState.SourceStateValues[ixSource];
                    OSS2.Add(OSS);

                    // The per-source columns 1 to 7 do not depend on the state, so they are bound
                    // only on the first pass.
                    if (ixState == 0)
                    {
                        this.grid1.SetPopupMenuBinding(ixRowSource, NAM, this, ixSource, OSource, "ChannelID",
                                                       this.m_oSourceIDsMenu);
                        this.grid1.SetCellValue(ixRowSource, LBL, OSource.Config.Pins);
                        this.grid1.SetTextBinding(ixRowSource, LBL + NAM, this, ixSource, OSource, "Label");
                        this.grid1.DrawColorSwatchCell(ixRowSource, LBL + NAM + 1, OSource.DisplayColor);
                        this.grid1.SetButtonBinding(ixRowSource, LBL + NAM + 2, this, ixSource, null, null,
                                                    ECustomCellModel.InputTypeEdit, null, new string[] {"SelectColor"});
                        this.grid1.SetCheckBoxBinding(ixRowSource, LBL + NAM + 3, this, ixSource, OSource, "ForceDCSource");
                        this.SetupFrequency(this.grid1, ixRowSource, LBL + NAM + 4, this, ixSource, OSource, "CommonFrequency", OSource);
                    }
                    // Amplitude, phase and frequency of this source in this state go into the
                    // block's first three columns.
                    this.SetupAmplitude(this.grid1, ixRowSource, ixBaseColumn,       this, null, OSS, OSource);
                    this.SetupPhase(this.grid1, ixRowSource, ixBaseColumn + 1, this, null, OSS, OSource);
                    this.SetupFrequency(this.grid1, ixRowSource, ixBaseColumn + 2, this, null, OSS, "Frequency", OSource);
                    // Live PSM states keep amplitude and phase read-only here, and their phasor
                    // dragging is turned off further down.
                    if (OState.IsLivePSMState)
                    {
                        this.grid1.SetCellReadOnly(ixRowSource, ixBaseColumn, true);
                        this.grid1.SetCellReadOnly(ixRowSource, ixBaseColumn+1, true);
                    }
                }

                // First row below the source rows and their gap row. For example, with 3 sources
                // it is 9 (maximum duration), followed by L/R time at 10, trigger at 11, event at
                // 12, next state at 13, delay at 14 and the phasor at 16.
                int ixRowState = s_ixRowFirstSource + m_icSources + 1;

                this.grid1.SetBaseStyle(
                    (bAnySCSources) ? EGridBaseStyle.ViewTriggerCells : EGridBaseStyle.ComboBox,
                    GridRangeInfo.Cell(ixRowState+1, ixBaseColumn));

                // Durations are shown in cycles, using the test's reference frequency to convert
                // them.
                this.grid1.SetTimeUnitsBinding(ixRowState, ixBaseColumn, this, ixState, OState, "MaxDurationTime",
                    ETimeBindingUnits.Cycles, SessionPreferences, m_oTest.CyclesReferenceFrequency, true);
                this.SetupDurationValidation(this.grid1, ixRowState, ixBaseColumn, SR.SSGrid_MaxDuration);
                this.grid1.SetTimeUnitsBinding(ixRowState + 1, ixBaseColumn, this, ixState, OState, "LRTime",
                    ETimeBindingUnits.Cycles, SessionPreferences, m_oTest.CyclesReferenceFrequency, true);

                // Initialize transitions group for this state:
                this.grid1.SetButtonBinding(ixRowState + 2, ixBaseColumn, this, ixState, null, null,
                    ECustomCellModel.NavigableString, null, new[] {"SelectTrigger", "NavigateWiredInputs"});

                // Only the first transition of a state is shown.
                if (OState.Transitions.Count > 0)
                {
                    StateTransition OTransition = OState.Transitions[0];
                    WiredInput OTrigger = OTransition.Trigger;
                    State ONextState = OTransition.NextState;

                    // Shown as "ChannelID (Label)" of the triggering wired input.
                    string sNameLabel = string.Format("{0} ({1})", OTrigger.ChannelID, OTrigger.Label);
                    this.grid1.SetCellValue(2 + ixRowState, ixBaseColumn, sNameLabel, true);
                    this.grid1.MakeImageCells(GridRangeInfo.Cell(3 + ixRowState, ixBaseColumn),
                                              this.wiredInputTypesImageList, -1);
                    this.SetupTriggerEventCell(this.grid1, 3 + ixRowState, ixBaseColumn, this, ixState,
                        OTransition.Trigger, OTransition, OTrigger.InputType, false);

                    oGrid.SetBaseStyle(EGridBaseStyle.ViewTriggerCells, GridRangeInfo.Cell(4 + ixRowState, ixBaseColumn));
                    // A missing next state shows the generic next-state text. Otherwise it shows
                    // the state's 1-based number and its label; for example, index 0 gives state
                    // 1.
                    sNameLabel = (ONextState == null)
                                     ? SR.NextState
                                     : string.Format("{0} ({1})", Obsaro.F6.LocalizedStrings.SR.StateN(1 + ONextState.Index), ONextState.Label);
                    this.grid1.SetCellValue(4 + ixRowState, ixBaseColumn, sNameLabel, true);
                    this.grid1.SetButtonBinding(4 + ixRowState, ixBaseColumn, this, ixState, null, null,
                                        ECustomCellModel.InputTypeEdit, null, new[] { "SelectNextState" });

                    this.grid1.SetTimeUnitsBinding(5 + ixRowState, ixBaseColumn, this, ixState, OTransition, "TransitionDelaySec",
                        ETimeBindingUnits.Cycles, SessionPreferences, m_oTest.CyclesReferenceFrequency, true);

                    // Make the two different columns have the same look and feel:
                    this.grid1[2 + ixRowState, ixBaseColumn].ReadOnly = true;
                    this.grid1[4 + ixRowState, ixBaseColumn].ReadOnly = true;
                }
                else
                {
                    // A state without transitions gets blank trigger, next state and delay cells,
                    // with a combo box style on the event to delay rows.
                    this.grid1.SetCellValue(2 + ixRowState, ixBaseColumn, "", true);
                    this.grid1.SetCellValue(4 + ixRowState, ixBaseColumn, "", true);
                    this.grid1.SetCellValue(5 + ixRowState, ixBaseColumn, "", true);
                    this.grid1.SetBaseStyle(EGridBaseStyle.ComboBox, GridRangeInfo.Cells(3 + ixRowState, ixBaseColumn, 5 + ixRowState, ixBaseColumn));
                }
                // The trigger cell is read-only in both cases. Its value changes only through the
                // trigger menu.
                this.grid1[2 + ixRowState, ixBaseColumn].ReadOnly = true;

                // The same row is computed for every state. It matches the row 13 + m_icSources
                // where SetStates placed the phasor controls.
                this.m_ixRowPhasor = 7 + ixRowState;
                TwPhasor OPhasor = (TwPhasor)this.grid1[m_ixRowPhasor, ixBaseColumn].Control;

                // SetStates creates a fresh TwPhasor on each call, so each resync hands the
                // state's source values and attaches the handlers below to new controls.
                OPhasor.SetSourcesAndStateInfo(ixState, m_oTest.Sources, OSS2);

                OPhasor.PhasorChanging += new TwPhasorChangingEventHandler(this.phasor_PhasorChanging);
                OPhasor.PhasorChanged += new TwPhasorChangedEventHandler(this.phasor_PhasorChanged);
                OPhasor.DragEnabled = !OState.IsLivePSMState;
            }
        }

        /// <summary>
        /// Handles edits and button clicks from bound cells, selected by data member name. Cases
        /// that return do their own notifying or only open a menu, popup or panel. Cases that break
        /// fall through to NotifyModelChanged, which receives false only for label edits.
        /// </summary>
        public void CellChanged(
            BoundGrid oSrcGrid, int ixRow, int       ixColumn, 
            object oDataSource, string sDataMember, 
            object   oTag, object oNewValue, object oOldValue)
        {
            bool bNotifyModelChange = true;

            switch (sDataMember)
            {
                case "Label":
                    // Only state labels sit in row 2, so only they need their tooltip refreshed.
                    if (ixRow == 2)
                    {
                        this.grid1.SetCellTipText(2, ixColumn, oNewValue as string);
                    }
                    bNotifyModelChange = false;
                    break;
                case "AddState":  // When State number was clicked:
                    // Allows at most 25 states. At the limit no state is added, but the break
                    // still reaches the notification below.
                    if (m_oTest.States.Count >= 25) break;
                    // The tag is the clicked state's index, so the new state goes right after it.
                    this.InsertNewStateAt((int)oTag + 1);
                    break;
                case "RemoveState" :  // When State number was clicked:
                    // Returns because RemoveState notifies by itself, and skips it entirely when
                    // it refuses to remove the last state.
                    this.RemoveState((int)oTag);
                    return;
                case "SelectTrigger" :
                    // Remembers the state so the trigger menu's selection can be applied to it.
                    m_oCurrentState = m_oTest.States[(int)oTag];
                    this.ShowTriggersMenu(this.grid1, ixRow, ixColumn, m_oCurrentState);
                    return;
                case "SelectNextState":
                    this.ShowNextStateMenu(this.grid1, ixRow, ixColumn, (int)oTag);
                    return;
                case "SelectColor" :
                    m_ixColoringSource = (int)oTag;
                    // The button sits just right of the swatch. The popup opens one default row
                    // height below the swatch cell and starts at the swatch's current text color.
                    Rectangle ORect = this.grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixColumn - 1));
                    ORect.Y += this.grid1.DefaultRowHeight;
                    this.colorUIControl1.SelectedColor = this.grid1[ixRow, ixColumn - 1].TextColor;
                    this.popupControlContainer1.ShowPopup(this.grid1.PointToScreen(ORect.Location));
                    return;
                case "NavigateWiredInputs" :  // When a Trigger Event contains a wired input reference:
                    this.F6Dispatcher.ActivateWiredInputsTab();
                    return;
                case "NavigateState" :  // When State number was clicked:
                    StatesDetailPanel OPanel = (StatesDetailPanel)
                        Dispatcher.MainForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ETestPlanTab.Details, true);
                    OPanel.SelectState((int)oTag);
                    return;
                case "ForceDCSource" :
                    int ix = (int)oTag;
                    Source OSource = (Source)oDataSource;
                    // Nothing extra happens when DC is turned on. When it is turned off, every
                    // negative amplitude of this source in every state is made positive; for
                    // example, -2 becomes 2.
                    if (OSource.ForceDCSource)
                        break;
                    foreach (TwStateSimulationState OState in this.TWSSimTest.States )
                    {
                        if (OState.SourceStateValues[ix].Amplitude < 0)
                            OState.SourceStateValues[ix].Amplitude *= -1;
                    }
                    break;
            }
            this.NotifyModelChanged(bNotifyModelChange);
        }

        /// <summary>
        /// Refreshes only the amplitude and phase cells of one source in one state; for example,
        /// state 1 and source 0 give row 5, columns 13 and 14. A negative state index is ignored.
        /// </summary>
        private void RefreshSourceStateValues(TwSourceStateValues OSS, int ixState, int ixSource)
        {
            if (ixState < 0)
                return;
            int ixRow = s_ixRowFirstSource + ixSource;
            int ixCol = s_ixColFirstState + s_icColsInState * ixState;
            this.grid1.RefreshBinding(ixRow, ixCol);
            this.grid1.RefreshBinding(ixRow, ixCol + 1);

            this.grid1.Invalidate();
        }

        /// <summary>
        /// Rebuilds the state columns from scratch. It drops the covered ranges to the right of
        /// column 8, cuts the grid back to 8 columns and then adds four columns per state. For
        /// example, 2 states give 16 columns, and the banner covers row 1 from column 9 to 15,
        /// leaving out the last gap.
        /// </summary>
        private int SetStates(int icStates)
        {
            if (this.grid1.ColCount >= s_ixColFirstState)
                this.grid1.CoveredRanges.Remove(GridRangeInfo.Cells(1, s_ixColFirstState, this.grid1.RowCount, this.grid1.ColCount));

            this.grid1.ColCount = s_ixColFirstState - 1;
            if (icStates > 0)
            {
                this.grid1.ColCount += icStates * s_icColsInState;
                this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(1, s_ixColFirstState, 1, this.grid1.ColCount - 1));
                this.grid1.SetBaseStyle(1, s_ixColFirstState, EGridBaseStyle.StateBanner);

                for (int ix = 0; ix < icStates; ix++)
                {
                    // The fourth column of each block is a 5-pixel gap, and rows 2 and 3 are
                    // merged across the block's first three columns.
                    this.grid1.SetBaseStyle(EGridBaseStyle.ColumnGap, GridRangeInfo.Col(s_ixColFirstState + s_icColsInState - 1 + s_icColsInState * ix));
                    this.grid1.ColWidths[s_ixColFirstState + s_icColsInState - 1 + s_icColsInState * ix] = 5;
                    this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(2, s_ixColFirstState + s_icColsInState * ix, 2, s_icColsInState - 2 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(3, s_ixColFirstState + s_icColsInState * ix, 3, s_icColsInState - 2 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1[2, s_ixColFirstState + s_icColsInState * ix].BaseStyle = "ColumnHeader2";
                    this.grid1[3, s_ixColFirstState + s_icColsInState * ix].BaseStyle = "ColumnHeader2BlueGradient";
                    this.grid1[3, s_ixColFirstState + s_icColsInState * ix].Text = Obsaro.F6.LocalizedStrings.SR.StateNofM(ix + 1, icStates);

                    // The state number cell in row 3 navigates to the state when clicked, and its
                    // buttons remove the state or add one after it. All of these are handled in
                    // CellChanged with the state index as tag.
                    this.grid1.SetButtonBinding(3, s_ixColFirstState + s_icColsInState * ix, this, ix, null, null, ECustomCellModel.RemovableText, "NavigateState", new[] {"RemoveState", "AddState"});
                    this.grid1.SetBaseStyle(EGridBaseStyle.ColumnHeaders,
                        GridRangeInfo.Cells(
                        4, s_ixColFirstState + s_icColsInState * ix,
                        4,2 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1[4, s_ixColFirstState + s_icColsInState * ix].Text = SR.SSGrid_Amplitude;
                    this.grid1[4, s_ixColFirstState + s_icColsInState * ix + 1].Text = SR.SSGrid_Phase;
                    this.grid1[4, s_ixColFirstState + s_icColsInState * ix + 2].Text = SR.SSGrid_Frequency;

                    // Maximum duration and L/R time span the amplitude and phase columns, and the
                    // frequency column beside them acts as a gap. Rows 8 to 11 below the sources,
                    // which hold the transitions, span all three data columns.
                    this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(6 + m_icSources, s_ixColFirstState + s_icColsInState * ix, 6 + m_icSources, 1 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(7 + m_icSources, s_ixColFirstState + s_icColsInState * ix, 7 + m_icSources, 1 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1.SetBaseStyle(EGridBaseStyle.ColumnGap,
                       GridRangeInfo.Cells(6 + m_icSources, 2 + s_ixColFirstState + s_icColsInState * ix, 7 + m_icSources, 2 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(8 + m_icSources, s_ixColFirstState + s_icColsInState * ix, 8 + m_icSources, 2 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(9 + m_icSources, s_ixColFirstState + s_icColsInState * ix, 9 + m_icSources, 2 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(10 + m_icSources, s_ixColFirstState + s_icColsInState * ix, 10 + m_icSources, 2 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(11 + m_icSources, s_ixColFirstState + s_icColsInState * ix, 11 + m_icSources, 2 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1[12 + m_icSources, s_ixColFirstState + s_icColsInState * ix].BaseStyle = "Invisible";
                    this.grid1[14 + m_icSources, s_ixColFirstState + s_icColsInState * ix].BaseStyle = "Invisible";
                    this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(12 + m_icSources, s_ixColFirstState + s_icColsInState * ix, 12 + m_icSources, 2 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(13 + m_icSources, s_ixColFirstState + s_icColsInState * ix, 13 + m_icSources, 2 + s_ixColFirstState + s_icColsInState * ix));
                    this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(14 + m_icSources, s_ixColFirstState + s_icColsInState * ix, 14 + m_icSources, 2 + s_ixColFirstState + s_icColsInState * ix));
                    // The middle of three merged rows holds a new phasor control for the state,
                    // and the rows above and below it are invisible spacers.
                    this.grid1[13 + m_icSources, s_ixColFirstState + s_icColsInState * ix].CellType = "Control";
                    this.grid1[13 + m_icSources, s_ixColFirstState + s_icColsInState * ix].Control = new TwPhasor();
                }
            }
            this.m_icStates = icStates;
            return icStates;
        }

        /// <summary>
        /// Changes only the difference from the current count. Growing inserts rows at the end of
        /// the source block and resets the name style of every source row. Shrinking removes the
        /// last rows; for example, going from 4 sources to 2 removes rows 7 to 8.
        /// </summary>
        private int SetSources(int icSources)
        {
            int icNew = icSources - m_icSources;
            if (icNew > 0)  // More sources, insert more rows before 'Action' stuff
            {
                this.grid1.Rows.InsertRange(s_ixRowFirstSource + m_icSources, icNew);
                for (int ix = 0; ix < icSources; ix++)
                {
                    this.grid1[s_ixRowFirstSource + ix, NAM].BaseStyle = "TypeCells";
                }
            }
            else if (icNew < 0)
            {
                this.grid1.Rows.RemoveRange(s_ixRowFirstSource + m_icSources + icNew, s_ixRowFirstSource + m_icSources - 1);
            }
            this.m_icSources = icSources;
            return icSources;
        }

        /// <summary>
        /// Refuses, with a message, to remove the only state. Otherwise it removes the state and
        /// every reference to it, then notifies with true.
        /// </summary>
        private void RemoveState(int ixState)
        {
            if (m_oTest.States.Count == 1)
            {
                MessageBox.Show(SR.OneStateRequired);
                return;
            }
            State OState = m_oTest.States[ixState];
            m_oTest.RemoveStateAt(ixState);
            m_oTest.RemoveWhereUsed(OState);
            this.NotifyModelChanged(true);
        }

        /// <summary>
        /// Clones the state before the new position, or state 0 when inserting at the front, and
        /// inserts four grid columns for it. For example, inserting at index 2 clones state 1 and
        /// inserts columns 17 to 20, with column 20 as the gap.
        /// </summary>
        private void InsertNewStateAt(int ixState)
        {
            //Prevent the screen from updating on the in-between changes
            this.grid1.BeginUpdate();
            int ixLast = (ixState == 0) ? 0 : ixState - 1;
            TwStateSimulationState OState = (TwStateSimulationState)m_oTest.States[ixLast].Clone();
            m_oTest.InsertStateAt(ixState, OState);
            int ixFirst = s_ixColFirstState + ixState * s_icColsInState;
            this.grid1.Cols.InsertRange(ixFirst, s_icColsInState);
            this.grid1.ColWidths[ixFirst + s_icColsInState - 1] = 5;
            this.NotifyModelChanged(true);
            this.MakeStateVisible(ixState);
            this.grid1.EndUpdate(false);
        }

        /// <summary>
        /// Scrolls the first and then the last column of the state into view, so the whole block is
        /// shown whenever it fits.
        /// </summary>
        public void MakeStateVisible(int ixState)
        {
            int ixFirst = s_ixColFirstState + ixState * s_icColsInState;
            this.grid1.ScrollCellInView(0, ixFirst);
            this.grid1.ScrollCellInView(0, ixFirst + s_icColsInState - 1);
        }

        /// <summary>
        /// Resizes the PSM group box and stores whether PSM is connected. When PSM is enabled but
        /// the test has no PSM input, or its configuration is undefined, a single-line
        /// configuration is set up, the relay selector is filled and the PSM tab is looked up. It
        /// then returns early, skipping the bNotifyModelChange path and the icon update.
        /// </summary>
        private void HandleEnablePSMCheckboxChanged(bool bNotifyModelChange)
        {
            bool bPsmInputNewlyEstablished = false;
            this.grpPsmControl.Height = (chkEnablePSM.Checked) ? this.chkLiveSync.Bottom + 10 : this.btnPlaceStates.Top - 1;
            this.btnRotatePhases.Top = this.grpPsmControl.Bottom + 10;

            TWSSimTest.IsConnectedPSM = this.chkEnablePSM.Checked;
            if (this.chkEnablePSM.Checked)
            {
                if (TWSSimTest.PSMInput == null || TWSSimTest.PSMInput.Configuration == EPsmConfiguration.Undefined)
                {
                    if (TWSSimTest.PSMInput == null)
                        TWSSimTest.PSMInput = new LoadFlowInput(EPsmConfiguration.SingleLine, TWSSimTest);
                    else
                        TWSSimTest.PSMInput.InitializeNewConfiguration(EPsmConfiguration.SingleLine);
                    PSMHelper.SetupPsmRelaySelector(TWSSimTest, this.cmbRelay);
                    NotifyModelChanged(false);
                    this.Dispatcher.MainForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.PSM, true);
                    return;
                }
                else
                    bPsmInputNewlyEstablished = true;
            }

            // Enabling with an existing PSM input notifies with true, and disabling notifies with
            // false, but only when bNotifyModelChange asks for it.
            if (bNotifyModelChange)
                NotifyModelChanged(bPsmInputNewlyEstablished);

            this.AdjustPsmPanelIcon();
        }

        private void AdjustPsmPanelIcon()
        {
            // The cast and the call need the PSM tab panel to exist and to be a PSMPanel.
            PSMPanel OPanel = (PSMPanel)this.Dispatcher.MainForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.PSM, false);
            OPanel.AdjustPSMPanelIcon();
        }

        /// <summary>
        /// Places the PSM group box 10 pixels below the top of the phasor row's first cell,
        /// converting from grid coordinates by adding the grid's offset. The box is shown only
        /// while that cell's rectangle has a positive Y. The rotate button goes 10 pixels below the
        /// box and is indented by the same amount as the Place States button inside it.
        /// </summary>
        private void LayoutThisPanel()
        {
            this.SuspendLayout();

            Rectangle OTestBanner = this.grid1.RangeInfoToRectangle(GridRangeInfo.Cell(m_ixRowPhasor, 1));

            if (OTestBanner.Y > 0)
            {
                this.grpPsmControl.Top = OTestBanner.Top + this.grid1.Top + 10;
                this.grpPsmControl.Left = OTestBanner.Left + this.grid1.Left;
            }
            this.grpPsmControl.Visible = (OTestBanner.Y > 0);

            this.btnRotatePhases.Top = this.grpPsmControl.Bottom + 10;
            this.btnRotatePhases.Left = this.grpPsmControl.Left + this.btnPlaceStates.Left;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
