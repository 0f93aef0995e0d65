namespace Obsaro.PSLib.UI
{
    public partial class ControlPanelOverview : Obsaro.F6.UI.SourceEditorLeafPanelBase, Obsaro.UI.Grid.ICellChangeListener
    {
        //required designer variable

        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region windows form designer generated code

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo5 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo6 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo7 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo10 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo11 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo12 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo14 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo18 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo19 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo20 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo39 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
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
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo40 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo41 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo42 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo43 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo44 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo45 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.MetroColorTable metroColorTable3 = new Syncfusion.Windows.Forms.MetroColorTable();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelOverview));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.phasor1 = new Obsaro.F6.UI.Phasor();
            this.gridCPSources = new Obsaro.UI.Grid.BoundGrid();
            this.popupControlContainer1 = new Syncfusion.Windows.Forms.PopupControlContainer();
            this.colorUIControl1 = new Syncfusion.Windows.Forms.ColorUIControl();
            this.pnlSouth = new System.Windows.Forms.Panel();
            this.grpMetering = new System.Windows.Forms.GroupBox();
            this.chkMeteringEnabled = new System.Windows.Forms.CheckBox();
            this.gridMetering = new Obsaro.UI.Grid.BoundGrid();
            this.chkBatteryOff = new System.Windows.Forms.CheckBox();
            this.grpStepRampPulse = new System.Windows.Forms.GroupBox();
            this.grpApplyTo = new System.Windows.Forms.GroupBox();
            this.rbRampAmplitude = new System.Windows.Forms.RadioButton();
            this.rbRampPhase = new System.Windows.Forms.RadioButton();
            this.rbRampFrequency = new System.Windows.Forms.RadioButton();
            this.gridStepRampPulse = new Obsaro.UI.Grid.BoundGrid();
            this.grpTimerResults = new System.Windows.Forms.GroupBox();
            this.gridTimers = new Obsaro.UI.Grid.BoundGrid();
            this.grpTimerStatus = new System.Windows.Forms.GroupBox();
            this.lblTimersStatus = new System.Windows.Forms.Label();
            this.btnStopTimers = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnSave = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnResetTimers = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.grpIOStates = new System.Windows.Forms.GroupBox();
            this.chkManualLP = new System.Windows.Forms.CheckBox();
            this.lblLPs = new System.Windows.Forms.Label();
            this.chkLP8 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLP7 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLP6 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLP5 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLP4 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLP3 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLP2 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLP1 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblLNs = new System.Windows.Forms.Label();
            this.chkLN8 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLN7 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLN6 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLN5 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLN4 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLN3 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLN2 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkLN1 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            ((System.ComponentModel.ISupportInitialize)(this.gridCPSources)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            this.pnlSouth.SuspendLayout();
            this.grpMetering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMetering)).BeginInit();
            this.grpStepRampPulse.SuspendLayout();
            this.grpApplyTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridStepRampPulse)).BeginInit();
            this.grpTimerResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTimers)).BeginInit();
            this.grpTimerStatus.SuspendLayout();
            this.grpIOStates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // phasor1
            // 
            this.phasor1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.phasor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.phasor1.DragEnabled = true;
            this.phasor1.Location = new System.Drawing.Point(800, AMP);
            this.phasor1.Name = "phasor1";
            this.phasor1.Size = new System.Drawing.Size(220, 215);
            this.phasor1.TabIndex = 41;
            // 
            // gridCPSources
            // 
            this.gridCPSources.ActivateCurrentCellBehavior = (Syncfusion.Windows.Forms.Grid.GridCellActivateAction)AMP;
            this.gridCPSources.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Default;
            this.gridCPSources.ColCount = HOT;
            this.gridCPSources.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 19),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 63),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 24),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 54),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 67),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(UDN, 27),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(ENO, 52),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(IMM, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(HOT, 23)});
            this.gridCPSources.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 3, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, ENO, 3, ENO),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, IMM, 3, IMM),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, AMP, 2, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, HOT, 3, HOT),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 12, 2, UDN),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 12, 3, UDN),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, UDN, 1, IMM),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 12, 5, UDN),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 8, 5, AMP)});
            this.gridCPSources.DefaultColWidth = 75;
            this.gridCPSources.DefaultRowHeight = 23;
            this.gridCPSources.ForceGridToExactSize = false;
            this.gridCPSources.ForceVerticalFitToParent = false;
            this.gridCPSources.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellInfo5.Col = 9;
            gridCellInfo5.Row = -1;
            gridCellInfo5.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo6.Col = 14;
            gridCellInfo6.Row = -1;
            gridCellInfo6.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo7.Col = HOT;
            gridCellInfo7.Row = -1;
            gridCellInfo7.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo10.Col = 1;
            gridCellInfo10.Row = 1;
            gridCellInfo10.StyleInfo.BaseStyle = "TableBanner";
            gridCellInfo10.StyleInfo.Text = "$Sources";
            gridCellInfo11.Col = AMP;
            gridCellInfo11.Row = 1;
            gridCellInfo11.StyleInfo.BaseStyle = "2";
            gridCellInfo11.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridCellInfo11.StyleInfo.Text = "";
            gridCellInfo11.StyleInfo.TextAlign = Syncfusion.Windows.Forms.Grid.GridTextAlign.Default;
            gridCellInfo12.Col = 12;
            gridCellInfo12.Row = 1;
            gridCellInfo12.StyleInfo.CellType = "";
            gridCellInfo14.Col = UDN;
            gridCellInfo14.Row = 1;
            gridCellInfo14.StyleInfo.BorderMargins.Bottom = 0;
            gridCellInfo14.StyleInfo.BorderMargins.Left = 1;
            gridCellInfo14.StyleInfo.BorderMargins.Right = 1;
            gridCellInfo14.StyleInfo.CellType = "PushButton";
            gridCellInfo14.StyleInfo.Description = "$Show Symm Components";
            gridCellInfo14.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridCellInfo18.Col = 14;
            gridCellInfo18.Row = 1;
            gridCellInfo18.StyleInfo.BorderMargins.Left = 1;
            gridCellInfo18.StyleInfo.CellType = "PushButton";
            gridCellInfo18.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridCellInfo19.Col = ENO;
            gridCellInfo19.Row = 1;
            gridCellInfo19.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo20.Col = IMM;
            gridCellInfo20.Row = 1;
            gridCellInfo20.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo20.StyleInfo.Text = "";
            gridCellInfo39.Col = HOT;
            gridCellInfo39.Row = 1;
            gridCellInfo39.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo21.Col = 1;
            gridCellInfo21.Row = 2;
            gridCellInfo21.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo21.StyleInfo.Text = "$Name";
            gridCellInfo22.Col = 2;
            gridCellInfo22.Row = 2;
            gridCellInfo22.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo22.StyleInfo.Text = "$Label";
            gridCellInfo23.Col = 3;
            gridCellInfo23.Row = 2;
            gridCellInfo23.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo23.StyleInfo.Text = "$Color";
            gridCellInfo24.Col = 5;
            gridCellInfo24.Row = 2;
            gridCellInfo24.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo24.StyleInfo.Text = "$DC";
            gridCellInfo25.Col = 6;
            gridCellInfo25.Row = 2;
            gridCellInfo25.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo25.StyleInfo.Text = "$Range";
            gridCellInfo26.Col = 7;
            gridCellInfo26.Row = 2;
            gridCellInfo26.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo27.Col = 8;
            gridCellInfo27.Row = 2;
            gridCellInfo27.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo27.StyleInfo.Text = "$Enable Step/Ramp";
            gridCellInfo28.Col = AMP;
            gridCellInfo28.Row = 2;
            gridCellInfo28.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo28.StyleInfo.Text = "$Base Frequency";
            gridCellInfo29.Col = 11;
            gridCellInfo29.Row = 2;
            gridCellInfo29.StyleInfo.BaseStyle = "";
            gridCellInfo29.StyleInfo.Text = "";
            gridCellInfo30.Col = 12;
            gridCellInfo30.Row = 2;
            gridCellInfo30.StyleInfo.BaseStyle = "";
            gridCellInfo30.StyleInfo.Text = "";
            gridCellInfo31.Col = ENO;
            gridCellInfo31.Row = 2;
            gridCellInfo31.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo31.StyleInfo.Text = "$Enable Output";
            gridCellInfo32.Col = IMM;
            gridCellInfo32.Row = 2;
            gridCellInfo32.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo32.StyleInfo.Text = "$On/Off (Immediate)";
            gridCellInfo33.Col = HOT;
            gridCellInfo33.Row = 2;
            gridCellInfo33.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo34.Col = AMP;
            gridCellInfo34.Row = 3;
            gridCellInfo34.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo34.StyleInfo.Text = "$Amplitude";
            gridCellInfo35.Col = 11;
            gridCellInfo35.Row = 3;
            gridCellInfo35.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo35.StyleInfo.Text = "$Phase";
            gridCellInfo36.Col = 12;
            gridCellInfo36.Row = 3;
            gridCellInfo36.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo36.StyleInfo.Text = "$Frequency";
            gridCellInfo37.Col = -1;
            gridCellInfo37.Row = 4;
            gridCellInfo37.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo38.Col = 1;
            gridCellInfo38.Row = 5;
            gridCellInfo38.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo38.StyleInfo.Text = "$Jumpers";
            gridCellInfo40.Col = 8;
            gridCellInfo40.Row = 5;
            gridCellInfo40.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo40.StyleInfo.BorderMargins.Left = 1;
            gridCellInfo40.StyleInfo.BorderMargins.Right = 1;
            gridCellInfo40.StyleInfo.CellType = "PushButton";
            gridCellInfo40.StyleInfo.Description = "$Rotate Phases";
            gridCellInfo41.Col = AMP;
            gridCellInfo41.Row = 5;
            gridCellInfo41.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo41.StyleInfo.BorderMargins.Left = 0;
            gridCellInfo41.StyleInfo.BorderMargins.Right = 0;
            gridCellInfo41.StyleInfo.CellType = "";
            gridCellInfo41.StyleInfo.Description = "";
            gridCellInfo41.StyleInfo.ReadOnly = true;
            gridCellInfo42.Col = 11;
            gridCellInfo42.Row = 5;
            gridCellInfo42.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo42.StyleInfo.BorderMargins.Left = 1;
            gridCellInfo42.StyleInfo.BorderMargins.Right = 1;
            gridCellInfo42.StyleInfo.CellType = "PushButton";
            gridCellInfo42.StyleInfo.Description = "$Save";
            gridCellInfo42.StyleInfo.ReadOnly = false;
            gridCellInfo43.Col = 12;
            gridCellInfo43.Row = 5;
            gridCellInfo43.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo43.StyleInfo.BorderMargins.Left = 1;
            gridCellInfo43.StyleInfo.BorderMargins.Right = 0;
            gridCellInfo43.StyleInfo.CellType = "PushButton";
            gridCellInfo43.StyleInfo.CheckBoxOptions.IndetermValue = "2";
            gridCellInfo43.StyleInfo.Description = "$Restore";
            gridCellInfo44.Col = ENO;
            gridCellInfo44.Row = 5;
            gridCellInfo44.StyleInfo.BaseStyle = "Checkbox";
            gridCellInfo44.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Dotted, System.Drawing.SystemColors.ControlDark, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            gridCellInfo44.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo44.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Dotted, System.Drawing.SystemColors.ControlDark, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            gridCellInfo44.StyleInfo.CellType = "CheckBox";
            gridCellInfo44.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridCellInfo45.Col = IMM;
            gridCellInfo45.Row = 5;
            gridCellInfo45.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo45.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo45.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridCellInfo45.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridCellInfo45.StyleInfo.Text = "$Enable All";
            this.gridCPSources.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
            gridCellInfo5,
            gridCellInfo6,
            gridCellInfo7,
            gridCellInfo10,
            gridCellInfo11,
            gridCellInfo12,
            gridCellInfo14,
            gridCellInfo18,
            gridCellInfo19,
            gridCellInfo20,
            gridCellInfo39,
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
            gridCellInfo40,
            gridCellInfo41,
            gridCellInfo42,
            gridCellInfo43,
            gridCellInfo44,
            gridCellInfo45});
            this.gridCPSources.HighlightFrozenLine = false;
            this.gridCPSources.HMargin = AMP;
            this.gridCPSources.HorizontalThumbTrack = true;
            this.gridCPSources.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridCPSources.HScrollPixel = true;
            this.gridCPSources.Location = new System.Drawing.Point(5, AMP);
            this.gridCPSources.MaxRows = -1;
            this.gridCPSources.Name = "gridCPSources";
            this.gridCPSources.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridCPSources.Properties.MarkColHeader = false;
            this.gridCPSources.Properties.MarkRowHeader = false;
            this.gridCPSources.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)));
            this.gridCPSources.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridCPSources.RowCount = 5;
            this.gridCPSources.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(4, 5)});
            this.gridCPSources.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeIntoCode;
            this.gridCPSources.Size = new System.Drawing.Size(785, 160);
            this.gridCPSources.SizingParent = this;
            this.gridCPSources.SmartSizeBox = false;
            this.gridCPSources.TabIndex = 39;
            this.gridCPSources.ThemesEnabled = true;
            this.gridCPSources.UseNewLayoutApproach = false;
            this.gridCPSources.VerticalThumbTrack = true;
            this.gridCPSources.VMargin = AMP;
            this.gridCPSources.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridCPSources.VScrollPixel = true;
            this.gridCPSources.WatermarkString = null;
            this.gridCPSources.WrapByColumns = false;
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.Controls.Add(this.colorUIControl1);
            this.popupControlContainer1.Location = new System.Drawing.Point(888, 643);
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Size = new System.Drawing.Size(205, 224);
            this.popupControlContainer1.TabIndex = 46;
            this.popupControlContainer1.Visible = false;
            // 
            // colorUIControl1
            // 
            this.colorUIControl1.ColorGroups = ((Syncfusion.Windows.Forms.ColorUIGroups)((Syncfusion.Windows.Forms.ColorUIGroups.SystemColors | Syncfusion.Windows.Forms.ColorUIGroups.StandardColors)));
            this.colorUIControl1.CustomTabName = "Standard";
            this.colorUIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorUIControl1.Flag = false;
            this.colorUIControl1.Location = new System.Drawing.Point(0, 0);
            this.colorUIControl1.MetroColor = System.Drawing.Color.FromArgb(HOT, ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.colorUIControl1.MetroForeColor = System.Drawing.Color.White;
            this.colorUIControl1.Name = "colorUIControl1";
            metroColorTable3.ArrowChecked = System.Drawing.Color.Black;
            metroColorTable3.ArrowInActive = System.Drawing.Color.White;
            metroColorTable3.ArrowNormal = System.Drawing.Color.Gray;
            metroColorTable3.ArrowPushed = System.Drawing.Color.Black;
            metroColorTable3.ScrollerBackground = System.Drawing.Color.White;
            metroColorTable3.ThumbChecked = System.Drawing.Color.Black;
            metroColorTable3.ThumbInActive = System.Drawing.Color.White;
            metroColorTable3.ThumbNormal = System.Drawing.Color.Gray;
            metroColorTable3.ThumbPushed = System.Drawing.Color.Black;
            this.colorUIControl1.ScrollMetroColorTable = metroColorTable3;
            this.colorUIControl1.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.MetroColor;
            this.colorUIControl1.ShowUserSelectionColors = true;
            this.colorUIControl1.Size = new System.Drawing.Size(205, 224);
            this.colorUIControl1.StandardTabName = "$More";
            this.colorUIControl1.TabIndex = 0;
            this.colorUIControl1.Text = "colorUIControl1";
            this.colorUIControl1.UserTabName = "$User Colors";
            // 
            // pnlSouth
            // 
            this.pnlSouth.Controls.Add(this.grpMetering);
            this.pnlSouth.Controls.Add(this.chkBatteryOff);
            this.pnlSouth.Controls.Add(this.grpStepRampPulse);
            this.pnlSouth.Controls.Add(this.grpTimerResults);
            this.pnlSouth.Controls.Add(this.grpTimerStatus);
            this.pnlSouth.Controls.Add(this.grpIOStates);
            this.pnlSouth.Location = new System.Drawing.Point(5, 338);
            this.pnlSouth.Name = "pnlSouth";
            this.pnlSouth.Size = new System.Drawing.Size(1026, 243);
            this.pnlSouth.TabIndex = 49;
            // 
            // grpMetering
            // 
            this.grpMetering.Controls.Add(this.chkMeteringEnabled);
            this.grpMetering.Controls.Add(this.gridMetering);
            this.grpMetering.ForeColor = System.Drawing.Color.Navy;
            this.grpMetering.Location = new System.Drawing.Point(310, 65);
            this.grpMetering.Name = "grpMetering";
            this.grpMetering.Size = new System.Drawing.Size(706, 49);
            this.grpMetering.TabIndex = 62;
            this.grpMetering.TabStop = false;
            this.grpMetering.Text = "$Metering Values";
            // 
            // chkMeteringEnabled
            // 
            this.chkMeteringEnabled.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkMeteringEnabled.ForeColor = System.Drawing.Color.Navy;
            this.chkMeteringEnabled.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkMeteringEnabled.Location = new System.Drawing.Point(22, 22);
            this.chkMeteringEnabled.Name = "chkMeteringEnabled";
            this.chkMeteringEnabled.Size = new System.Drawing.Size(117, 18);
            this.chkMeteringEnabled.TabIndex = 62;
            this.chkMeteringEnabled.Text = "$Enabled";
            this.chkMeteringEnabled.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkMeteringEnabled.UseVisualStyleBackColor = true;
            // 
            // gridMetering
            // 
            this.gridMetering.ActivateCurrentCellBehavior = (Syncfusion.Windows.Forms.Grid.GridCellActivateAction)AMP;
            this.gridMetering.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Default;
            this.gridMetering.ColCount = 8;
            this.gridMetering.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 9),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 99),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 75)});
            this.gridMetering.DefaultColWidth = 100;
            this.gridMetering.DefaultRowHeight = 23;
            this.gridMetering.ForceGridToExactSize = false;
            this.gridMetering.ForceVerticalFitToParent = false;
            this.gridMetering.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridMetering.HighlightFrozenLine = false;
            this.gridMetering.HMargin = AMP;
            this.gridMetering.HorizontalThumbTrack = true;
            this.gridMetering.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridMetering.HScrollPixel = true;
            this.gridMetering.Location = new System.Drawing.Point(148, 18);
            this.gridMetering.MaxRows = -1;
            this.gridMetering.Name = "gridMetering";
            this.gridMetering.Properties.MarkColHeader = false;
            this.gridMetering.Properties.MarkRowHeader = false;
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(3);
            gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle10.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Target input";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Scaled output";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 7);
            gridRangeStyle12.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Measured output";
            this.gridMetering.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12});
            this.gridMetering.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)));
            this.gridMetering.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridMetering.RowCount = 1;
            this.gridMetering.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 14)});
            this.gridMetering.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridMetering.Size = new System.Drawing.Size(519, 36);
            this.gridMetering.SizingParent = this;
            this.gridMetering.SmartSizeBox = false;
            this.gridMetering.TabIndex = 55;
            this.gridMetering.ThemesEnabled = true;
            this.gridMetering.UseNewLayoutApproach = false;
            this.gridMetering.UseRightToLeftCompatibleTextBox = true;
            this.gridMetering.VerticalThumbTrack = true;
            this.gridMetering.VMargin = AMP;
            this.gridMetering.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridMetering.VScrollPixel = true;
            this.gridMetering.WatermarkString = null;
            this.gridMetering.WrapByColumns = false;
            // 
            // chkBatteryOff
            // 
            this.chkBatteryOff.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkBatteryOff.ForeColor = System.Drawing.Color.Navy;
            this.chkBatteryOff.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkBatteryOff.Location = new System.Drawing.Point(820, 126);
            this.chkBatteryOff.Name = "chkBatteryOff";
            this.chkBatteryOff.Size = new System.Drawing.Size(181, 38);
            this.chkBatteryOff.TabIndex = 60;
            this.chkBatteryOff.Text = "$Turn battery off when disconnecting";
            this.chkBatteryOff.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkBatteryOff.UseVisualStyleBackColor = true;
            // 
            // grpStepRampPulse
            // 
            this.grpStepRampPulse.Controls.Add(this.grpApplyTo);
            this.grpStepRampPulse.Controls.Add(this.gridStepRampPulse);
            this.grpStepRampPulse.ForeColor = System.Drawing.Color.Navy;
            this.grpStepRampPulse.Location = new System.Drawing.Point(2, 6);
            this.grpStepRampPulse.Name = "grpStepRampPulse";
            this.grpStepRampPulse.Size = new System.Drawing.Size(300, 230);
            this.grpStepRampPulse.TabIndex = 59;
            this.grpStepRampPulse.TabStop = false;
            this.grpStepRampPulse.Text = "$Step, Ramp and Pulse Settings";
            // 
            // grpApplyTo
            // 
            this.grpApplyTo.Controls.Add(this.rbRampAmplitude);
            this.grpApplyTo.Controls.Add(this.rbRampPhase);
            this.grpApplyTo.Controls.Add(this.rbRampFrequency);
            this.grpApplyTo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpApplyTo.ForeColor = System.Drawing.Color.Navy;
            this.grpApplyTo.Location = new System.Drawing.Point(12, 161);
            this.grpApplyTo.Name = "grpApplyTo";
            this.grpApplyTo.Size = new System.Drawing.Size(276, 48);
            this.grpApplyTo.TabIndex = 55;
            this.grpApplyTo.TabStop = false;
            this.grpApplyTo.Text = "$Apply to";
            // 
            // rbRampAmplitude
            // 
            this.rbRampAmplitude.AutoSize = true;
            this.rbRampAmplitude.Checked = true;
            this.rbRampAmplitude.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRampAmplitude.Location = new System.Drawing.Point(UDN, 22);
            this.rbRampAmplitude.Name = "rbRampAmplitude";
            this.rbRampAmplitude.Size = new System.Drawing.Size(87, 18);
            this.rbRampAmplitude.TabIndex = 0;
            this.rbRampAmplitude.TabStop = true;
            this.rbRampAmplitude.Text = "$Amplitude";
            this.rbRampAmplitude.UseVisualStyleBackColor = true;
            // 
            // rbRampPhase
            // 
            this.rbRampPhase.AutoSize = true;
            this.rbRampPhase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRampPhase.Location = new System.Drawing.Point(106, 22);
            this.rbRampPhase.Name = "rbRampPhase";
            this.rbRampPhase.Size = new System.Drawing.Size(64, 18);
            this.rbRampPhase.TabIndex = 1;
            this.rbRampPhase.Text = "$Phase";
            this.rbRampPhase.UseVisualStyleBackColor = true;
            // 
            // rbRampFrequency
            // 
            this.rbRampFrequency.AutoSize = true;
            this.rbRampFrequency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRampFrequency.Location = new System.Drawing.Point(171, 22);
            this.rbRampFrequency.Name = "rbRampFrequency";
            this.rbRampFrequency.Size = new System.Drawing.Size(89, 18);
            this.rbRampFrequency.TabIndex = 2;
            this.rbRampFrequency.Text = "$Frequency";
            this.rbRampFrequency.UseVisualStyleBackColor = true;
            // 
            // gridStepRampPulse
            // 
            this.gridStepRampPulse.ActivateCurrentCellBehavior = (Syncfusion.Windows.Forms.Grid.GridCellActivateAction)AMP;
            this.gridStepRampPulse.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Default;
            this.gridStepRampPulse.ColCount = 3;
            this.gridStepRampPulse.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 11),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 140),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 70)});
            this.gridStepRampPulse.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 2, 6, 3)});
            this.gridStepRampPulse.DefaultColWidth = 100;
            this.gridStepRampPulse.DefaultRowHeight = 23;
            this.gridStepRampPulse.ForceGridToExactSize = false;
            this.gridStepRampPulse.ForceVerticalFitToParent = false;
            this.gridStepRampPulse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridStepRampPulse.HighlightFrozenLine = false;
            this.gridStepRampPulse.HMargin = AMP;
            this.gridStepRampPulse.HorizontalThumbTrack = true;
            this.gridStepRampPulse.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridStepRampPulse.HScrollPixel = true;
            this.gridStepRampPulse.Location = new System.Drawing.Point(AMP, 25);
            this.gridStepRampPulse.MaxRows = -1;
            this.gridStepRampPulse.Name = "gridStepRampPulse";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle13.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "$Fine";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle15.StyleInfo.Text = "$Coarse";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle16.StyleInfo.Text = "$Step";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle17.StyleInfo.Text = "$Ramp Rate";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(4);
            gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle19.StyleInfo.Text = "$Stop Ramp on Sense";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle20.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle20.StyleInfo.Text = "$Pulse Duration";
            this.gridStepRampPulse.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20});
            this.gridStepRampPulse.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)));
            this.gridStepRampPulse.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridStepRampPulse.RowCount = 6;
            this.gridStepRampPulse.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 2),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(4, 5)});
            this.gridStepRampPulse.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridStepRampPulse.Size = new System.Drawing.Size(300, 128);
            this.gridStepRampPulse.SizingParent = this.pnlSouth;
            this.gridStepRampPulse.SmartSizeBox = false;
            this.gridStepRampPulse.TabIndex = 54;
            this.gridStepRampPulse.ThemesEnabled = true;
            this.gridStepRampPulse.UseNewLayoutApproach = false;
            this.gridStepRampPulse.UseRightToLeftCompatibleTextBox = true;
            this.gridStepRampPulse.VerticalThumbTrack = true;
            this.gridStepRampPulse.VMargin = AMP;
            this.gridStepRampPulse.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridStepRampPulse.VScrollPixel = true;
            this.gridStepRampPulse.WatermarkString = null;
            this.gridStepRampPulse.WrapByColumns = false;
            // 
            // grpTimerResults
            // 
            this.grpTimerResults.Controls.Add(this.gridTimers);
            this.grpTimerResults.ForeColor = System.Drawing.Color.Navy;
            this.grpTimerResults.Location = new System.Drawing.Point(310, 6);
            this.grpTimerResults.Name = "grpTimerResults";
            this.grpTimerResults.Size = new System.Drawing.Size(706, 55);
            this.grpTimerResults.TabIndex = 58;
            this.grpTimerResults.TabStop = false;
            this.grpTimerResults.Text = "$Timer Values";
            // 
            // gridTimers
            // 
            this.gridTimers.ActivateCurrentCellBehavior = (Syncfusion.Windows.Forms.Grid.GridCellActivateAction)AMP;
            this.gridTimers.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Default;
            this.gridTimers.ColCount = IMM;
            this.gridTimers.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, ENO),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, ENO),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, ENO),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, ENO),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, ENO),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, ENO),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(AMP, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, ENO),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(UDN, ENO),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(ENO, ENO),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(IMM, 70)});
            this.gridTimers.DefaultColWidth = 100;
            this.gridTimers.DefaultRowHeight = 23;
            this.gridTimers.ForceGridToExactSize = false;
            this.gridTimers.ForceVerticalFitToParent = false;
            this.gridTimers.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTimers.HighlightFrozenLine = false;
            this.gridTimers.HMargin = AMP;
            this.gridTimers.HorizontalThumbTrack = true;
            this.gridTimers.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTimers.HScrollPixel = true;
            this.gridTimers.Location = new System.Drawing.Point(6, 21);
            this.gridTimers.MaxRows = -1;
            this.gridTimers.Name = "gridTimers";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle21.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle21.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle21.StyleInfo.Text = "1";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle22.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle22.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle22.StyleInfo.Text = "1";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle23.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle23.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle23.StyleInfo.Text = "1";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 7);
            gridRangeStyle24.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle24.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle24.StyleInfo.Text = "1";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 9);
            gridRangeStyle25.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle25.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle25.StyleInfo.Text = "1";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 11);
            gridRangeStyle26.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle26.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle26.StyleInfo.Text = "1";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, UDN);
            gridRangeStyle27.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle27.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle27.StyleInfo.Text = "1";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, ENO);
            gridRangeStyle28.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle28.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle28.StyleInfo.Text = "1";
            this.gridTimers.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28});
            this.gridTimers.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)));
            this.gridTimers.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridTimers.RowCount = 1;
            this.gridTimers.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, ENO)});
            this.gridTimers.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridTimers.Size = new System.Drawing.Size(701, 44);
            this.gridTimers.SizingParent = this;
            this.gridTimers.SmartSizeBox = false;
            this.gridTimers.TabIndex = 25;
            this.gridTimers.ThemesEnabled = true;
            this.gridTimers.UseNewLayoutApproach = false;
            this.gridTimers.UseRightToLeftCompatibleTextBox = true;
            this.gridTimers.VerticalThumbTrack = true;
            this.gridTimers.VMargin = AMP;
            this.gridTimers.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTimers.VScrollPixel = true;
            this.gridTimers.WatermarkString = null;
            this.gridTimers.WrapByColumns = false;
            // 
            // grpTimerStatus
            // 
            this.grpTimerStatus.Controls.Add(this.lblTimersStatus);
            this.grpTimerStatus.Controls.Add(this.btnStopTimers);
            this.grpTimerStatus.Controls.Add(this.btnSave);
            this.grpTimerStatus.Controls.Add(this.btnResetTimers);
            this.grpTimerStatus.ForeColor = System.Drawing.Color.Navy;
            this.grpTimerStatus.Location = new System.Drawing.Point(602, 120);
            this.grpTimerStatus.Name = "grpTimerStatus";
            this.grpTimerStatus.Size = new System.Drawing.Size(196, 116);
            this.grpTimerStatus.TabIndex = 56;
            this.grpTimerStatus.TabStop = false;
            this.grpTimerStatus.Text = "$Timer Status";
            // 
            // lblTimersStatus
            // 
            this.lblTimersStatus.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimersStatus.Location = new System.Drawing.Point(4, HOT);
            this.lblTimersStatus.Name = "lblTimersStatus";
            this.lblTimersStatus.Size = new System.Drawing.Size(188, 20);
            this.lblTimersStatus.TabIndex = 33;
            this.lblTimersStatus.Text = "$Reset";
            this.lblTimersStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnStopTimers
            // 
            this.btnStopTimers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnStopTimers.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStopTimers.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnStopTimers.Location = new System.Drawing.Point(21, 46);
            this.btnStopTimers.Name = "btnStopTimers";
            this.btnStopTimers.Size = new System.Drawing.Size(71, 24);
            this.btnStopTimers.TabIndex = 32;
            this.btnStopTimers.Text = "$Stop";
            this.btnStopTimers.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnSave.Enabled = false;
            this.btnSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnSave.Location = new System.Drawing.Point(21, 81);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(154, 24);
            this.btnSave.TabIndex = 31;
            this.btnSave.Text = "$Save Result";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            // 
            // btnResetTimers
            // 
            this.btnResetTimers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnResetTimers.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetTimers.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnResetTimers.Location = new System.Drawing.Point(104, 46);
            this.btnResetTimers.Name = "btnResetTimers";
            this.btnResetTimers.Size = new System.Drawing.Size(71, 24);
            this.btnResetTimers.TabIndex = 30;
            this.btnResetTimers.Text = "$Reset";
            this.btnResetTimers.UseVisualStyleBackColor = true;
            // 
            // grpIOStates
            // 
            this.grpIOStates.Controls.Add(this.chkManualLP);
            this.grpIOStates.Controls.Add(this.lblLPs);
            this.grpIOStates.Controls.Add(this.chkLP8);
            this.grpIOStates.Controls.Add(this.chkLP7);
            this.grpIOStates.Controls.Add(this.chkLP6);
            this.grpIOStates.Controls.Add(this.chkLP5);
            this.grpIOStates.Controls.Add(this.chkLP4);
            this.grpIOStates.Controls.Add(this.chkLP3);
            this.grpIOStates.Controls.Add(this.chkLP2);
            this.grpIOStates.Controls.Add(this.chkLP1);
            this.grpIOStates.Controls.Add(this.lblLNs);
            this.grpIOStates.Controls.Add(this.chkLN8);
            this.grpIOStates.Controls.Add(this.chkLN7);
            this.grpIOStates.Controls.Add(this.chkLN6);
            this.grpIOStates.Controls.Add(this.chkLN5);
            this.grpIOStates.Controls.Add(this.chkLN4);
            this.grpIOStates.Controls.Add(this.chkLN3);
            this.grpIOStates.Controls.Add(this.chkLN2);
            this.grpIOStates.Controls.Add(this.chkLN1);
            this.grpIOStates.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpIOStates.ForeColor = System.Drawing.Color.Navy;
            this.grpIOStates.Location = new System.Drawing.Point(310, 120);
            this.grpIOStates.Name = "grpIOStates";
            this.grpIOStates.Size = new System.Drawing.Size(279, 116);
            this.grpIOStates.TabIndex = 55;
            this.grpIOStates.TabStop = false;
            this.grpIOStates.Text = "$Logic Inputs and Outputs";
            // 
            // chkManualLP
            // 
            this.chkManualLP.ForeColor = System.Drawing.Color.Navy;
            this.chkManualLP.Location = new System.Drawing.Point(22, 83);
            this.chkManualLP.Name = "chkManualLP";
            this.chkManualLP.Size = new System.Drawing.Size(251, 25);
            this.chkManualLP.TabIndex = 63;
            this.chkManualLP.Text = "$Manually control LPs";
            this.chkManualLP.UseVisualStyleBackColor = true;
            // 
            // lblLPs
            // 
            this.lblLPs.AutoSize = true;
            this.lblLPs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLPs.Location = new System.Drawing.Point(19, 32);
            this.lblLPs.Name = "lblLPs";
            this.lblLPs.Size = new System.Drawing.Size(42, 14);
            this.lblLPs.TabIndex = 62;
            this.lblLPs.Text = "LP 1-8";
            this.lblLPs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkLP8
            // 
            this.chkLP8.Checked = true;
            this.chkLP8.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP8.CheckedImage")));
            this.chkLP8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLP8.ImageCheckBox = true;
            this.chkLP8.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLP8.Location = new System.Drawing.Point(231, 27);
            this.chkLP8.MetroColor = System.Drawing.Color.Empty;
            this.chkLP8.Name = "chkLP8";
            this.chkLP8.Size = new System.Drawing.Size(22, 22);
            this.chkLP8.TabIndex = 61;
            this.chkLP8.ThemesEnabled = false;
            this.chkLP8.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP8.UncheckedImage")));
            // 
            // chkLP7
            // 
            this.chkLP7.Checked = true;
            this.chkLP7.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP7.CheckedImage")));
            this.chkLP7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLP7.ImageCheckBox = true;
            this.chkLP7.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLP7.Location = new System.Drawing.Point(207, 27);
            this.chkLP7.MetroColor = System.Drawing.Color.Empty;
            this.chkLP7.Name = "chkLP7";
            this.chkLP7.Size = new System.Drawing.Size(22, 22);
            this.chkLP7.TabIndex = 60;
            this.chkLP7.ThemesEnabled = false;
            this.chkLP7.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP7.UncheckedImage")));
            // 
            // chkLP6
            // 
            this.chkLP6.Checked = true;
            this.chkLP6.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP6.CheckedImage")));
            this.chkLP6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLP6.ImageCheckBox = true;
            this.chkLP6.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLP6.Location = new System.Drawing.Point(183, 27);
            this.chkLP6.MetroColor = System.Drawing.Color.Empty;
            this.chkLP6.Name = "chkLP6";
            this.chkLP6.Size = new System.Drawing.Size(22, 22);
            this.chkLP6.TabIndex = 59;
            this.chkLP6.ThemesEnabled = false;
            this.chkLP6.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP6.UncheckedImage")));
            // 
            // chkLP5
            // 
            this.chkLP5.Checked = true;
            this.chkLP5.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP5.CheckedImage")));
            this.chkLP5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLP5.ImageCheckBox = true;
            this.chkLP5.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLP5.Location = new System.Drawing.Point(159, 27);
            this.chkLP5.MetroColor = System.Drawing.Color.Empty;
            this.chkLP5.Name = "chkLP5";
            this.chkLP5.Size = new System.Drawing.Size(22, 22);
            this.chkLP5.TabIndex = 58;
            this.chkLP5.ThemesEnabled = false;
            this.chkLP5.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP5.UncheckedImage")));
            // 
            // chkLP4
            // 
            this.chkLP4.Checked = true;
            this.chkLP4.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP4.CheckedImage")));
            this.chkLP4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLP4.ImageCheckBox = true;
            this.chkLP4.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLP4.Location = new System.Drawing.Point(135, 27);
            this.chkLP4.MetroColor = System.Drawing.Color.Empty;
            this.chkLP4.Name = "chkLP4";
            this.chkLP4.Size = new System.Drawing.Size(22, 22);
            this.chkLP4.TabIndex = 57;
            this.chkLP4.ThemesEnabled = false;
            this.chkLP4.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP4.UncheckedImage")));
            // 
            // chkLP3
            // 
            this.chkLP3.Checked = true;
            this.chkLP3.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP3.CheckedImage")));
            this.chkLP3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLP3.ImageCheckBox = true;
            this.chkLP3.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLP3.Location = new System.Drawing.Point(111, 27);
            this.chkLP3.MetroColor = System.Drawing.Color.Empty;
            this.chkLP3.Name = "chkLP3";
            this.chkLP3.Size = new System.Drawing.Size(22, 22);
            this.chkLP3.TabIndex = 56;
            this.chkLP3.ThemesEnabled = false;
            this.chkLP3.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP3.UncheckedImage")));
            // 
            // chkLP2
            // 
            this.chkLP2.Checked = true;
            this.chkLP2.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP2.CheckedImage")));
            this.chkLP2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLP2.ImageCheckBox = true;
            this.chkLP2.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLP2.Location = new System.Drawing.Point(87, 27);
            this.chkLP2.MetroColor = System.Drawing.Color.Empty;
            this.chkLP2.Name = "chkLP2";
            this.chkLP2.Size = new System.Drawing.Size(22, 22);
            this.chkLP2.TabIndex = 55;
            this.chkLP2.ThemesEnabled = false;
            this.chkLP2.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP2.UncheckedImage")));
            // 
            // chkLP1
            // 
            this.chkLP1.Checked = true;
            this.chkLP1.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP1.CheckedImage")));
            this.chkLP1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLP1.ImageCheckBox = true;
            this.chkLP1.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLP1.Location = new System.Drawing.Point(63, 27);
            this.chkLP1.MetroColor = System.Drawing.Color.Empty;
            this.chkLP1.Name = "chkLP1";
            this.chkLP1.Size = new System.Drawing.Size(22, 22);
            this.chkLP1.TabIndex = 54;
            this.chkLP1.ThemesEnabled = false;
            this.chkLP1.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLP1.UncheckedImage")));
            // 
            // lblLNs
            // 
            this.lblLNs.AutoSize = true;
            this.lblLNs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLNs.Location = new System.Drawing.Point(19, 60);
            this.lblLNs.Name = "lblLNs";
            this.lblLNs.Size = new System.Drawing.Size(43, 14);
            this.lblLNs.TabIndex = HOT;
            this.lblLNs.Text = "LN 1-8";
            this.lblLNs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkLN8
            // 
            this.chkLN8.Checked = true;
            this.chkLN8.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN8.CheckedImage")));
            this.chkLN8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLN8.ImageCheckBox = true;
            this.chkLN8.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLN8.Location = new System.Drawing.Point(231, 55);
            this.chkLN8.MetroColor = System.Drawing.Color.Empty;
            this.chkLN8.Name = "chkLN8";
            this.chkLN8.ReadOnlyMode = true;
            this.chkLN8.Size = new System.Drawing.Size(22, 22);
            this.chkLN8.TabIndex = 8;
            this.chkLN8.ThemesEnabled = false;
            this.chkLN8.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN8.UncheckedImage")));
            // 
            // chkLN7
            // 
            this.chkLN7.Checked = true;
            this.chkLN7.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN7.CheckedImage")));
            this.chkLN7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLN7.ImageCheckBox = true;
            this.chkLN7.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLN7.Location = new System.Drawing.Point(207, 55);
            this.chkLN7.MetroColor = System.Drawing.Color.Empty;
            this.chkLN7.Name = "chkLN7";
            this.chkLN7.ReadOnlyMode = true;
            this.chkLN7.Size = new System.Drawing.Size(22, 22);
            this.chkLN7.TabIndex = 6;
            this.chkLN7.ThemesEnabled = false;
            this.chkLN7.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN7.UncheckedImage")));
            // 
            // chkLN6
            // 
            this.chkLN6.Checked = true;
            this.chkLN6.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN6.CheckedImage")));
            this.chkLN6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLN6.ImageCheckBox = true;
            this.chkLN6.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLN6.Location = new System.Drawing.Point(183, 55);
            this.chkLN6.MetroColor = System.Drawing.Color.Empty;
            this.chkLN6.Name = "chkLN6";
            this.chkLN6.ReadOnlyMode = true;
            this.chkLN6.Size = new System.Drawing.Size(22, 22);
            this.chkLN6.TabIndex = 5;
            this.chkLN6.ThemesEnabled = false;
            this.chkLN6.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN6.UncheckedImage")));
            // 
            // chkLN5
            // 
            this.chkLN5.Checked = true;
            this.chkLN5.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN5.CheckedImage")));
            this.chkLN5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLN5.ImageCheckBox = true;
            this.chkLN5.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLN5.Location = new System.Drawing.Point(159, 55);
            this.chkLN5.MetroColor = System.Drawing.Color.Empty;
            this.chkLN5.Name = "chkLN5";
            this.chkLN5.ReadOnlyMode = true;
            this.chkLN5.Size = new System.Drawing.Size(22, 22);
            this.chkLN5.TabIndex = 4;
            this.chkLN5.ThemesEnabled = false;
            this.chkLN5.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN5.UncheckedImage")));
            // 
            // chkLN4
            // 
            this.chkLN4.Checked = true;
            this.chkLN4.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN4.CheckedImage")));
            this.chkLN4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLN4.ImageCheckBox = true;
            this.chkLN4.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLN4.Location = new System.Drawing.Point(135, 55);
            this.chkLN4.MetroColor = System.Drawing.Color.Empty;
            this.chkLN4.Name = "chkLN4";
            this.chkLN4.ReadOnlyMode = true;
            this.chkLN4.Size = new System.Drawing.Size(22, 22);
            this.chkLN4.TabIndex = 3;
            this.chkLN4.ThemesEnabled = false;
            this.chkLN4.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN4.UncheckedImage")));
            // 
            // chkLN3
            // 
            this.chkLN3.Checked = true;
            this.chkLN3.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN3.CheckedImage")));
            this.chkLN3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLN3.ImageCheckBox = true;
            this.chkLN3.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLN3.Location = new System.Drawing.Point(112, 55);
            this.chkLN3.MetroColor = System.Drawing.Color.Empty;
            this.chkLN3.Name = "chkLN3";
            this.chkLN3.ReadOnlyMode = true;
            this.chkLN3.Size = new System.Drawing.Size(22, 22);
            this.chkLN3.TabIndex = 2;
            this.chkLN3.ThemesEnabled = false;
            this.chkLN3.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN3.UncheckedImage")));
            // 
            // chkLN2
            // 
            this.chkLN2.Checked = true;
            this.chkLN2.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN2.CheckedImage")));
            this.chkLN2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLN2.ImageCheckBox = true;
            this.chkLN2.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLN2.Location = new System.Drawing.Point(87, 55);
            this.chkLN2.MetroColor = System.Drawing.Color.Empty;
            this.chkLN2.Name = "chkLN2";
            this.chkLN2.ReadOnlyMode = true;
            this.chkLN2.Size = new System.Drawing.Size(22, 22);
            this.chkLN2.TabIndex = 1;
            this.chkLN2.ThemesEnabled = false;
            this.chkLN2.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN2.UncheckedImage")));
            // 
            // chkLN1
            // 
            this.chkLN1.Checked = true;
            this.chkLN1.CheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN1.CheckedImage")));
            this.chkLN1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLN1.ImageCheckBox = true;
            this.chkLN1.ImageCheckBoxSize = new System.Drawing.Size(20, 20);
            this.chkLN1.Location = new System.Drawing.Point(63, 55);
            this.chkLN1.MetroColor = System.Drawing.Color.Empty;
            this.chkLN1.Name = "chkLN1";
            this.chkLN1.ReadOnlyMode = true;
            this.chkLN1.Size = new System.Drawing.Size(22, 22);
            this.chkLN1.TabIndex = 0;
            this.chkLN1.ThemesEnabled = false;
            this.chkLN1.UncheckedImage = ((System.Drawing.Image)(resources.GetObject("chkLN1.UncheckedImage")));
            // 
            // ControlPanelOverview
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.pnlSouth);
            this.Controls.Add(this.popupControlContainer1);
            this.Controls.Add(this.phasor1);
            this.Controls.Add(this.gridCPSources);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ControlPanelOverview";
            this.Size = new System.Drawing.Size(1060, 527);
            ((System.ComponentModel.ISupportInitialize)(this.gridCPSources)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            this.pnlSouth.ResumeLayout(false);
            this.grpMetering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMetering)).EndInit();
            this.grpStepRampPulse.ResumeLayout(false);
            this.grpApplyTo.ResumeLayout(false);
            this.grpApplyTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridStepRampPulse)).EndInit();
            this.grpTimerResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTimers)).EndInit();
            this.grpTimerStatus.ResumeLayout(false);
            this.grpIOStates.ResumeLayout(false);
            this.grpIOStates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLP1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLN1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
