#pragma warning disable 1591

namespace Obsaro.F6.UI
{
    partial class PSMPanel
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle37 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle38 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle39 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle40 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle41 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle42 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle43 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle44 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle45 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle46 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle47 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle48 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle49 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle50 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle51 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle70 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle71 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle72 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle73 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle74 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle75 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle76 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle77 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle78 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle79 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle80 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle81 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle82 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle83 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle84 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle85 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle86 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle87 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle88 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle89 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle90 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle91 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle92 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle93 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle94 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle95 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle96 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle97 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle98 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle99 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle100 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle101 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle102 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle103 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle104 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle105 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle106 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle107 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle108 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle109 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle110 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle111 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle112 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle113 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle114 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle115 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle116 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle117 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle118 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle119 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle120 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle121 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle122 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle123 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle124 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle125 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle126 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle127 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle128 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle129 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle130 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle131 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle132 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle133 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle134 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle135 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle136 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle137 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle138 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle139 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle140 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle141 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle142 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle143 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle144 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle145 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle146 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle147 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle148 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle149 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle150 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle151 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle152 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle153 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle154 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle155 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle156 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle157 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle158 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle159 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle160 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle161 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle162 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle163 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle164 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.grpSelectors = new System.Windows.Forms.GroupBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.cmbModel = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.grpPsmControl = new System.Windows.Forms.GroupBox();
            this.chkLiveSync = new System.Windows.Forms.CheckBox();
            this.btnPlaceStates = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.cmbRelay = new System.Windows.Forms.ComboBox();
            this.lblRelay = new System.Windows.Forms.Label();
            this.gridFault = new Obsaro.UI.Grid.BoundGrid();
            this.lblSelectPSMConfig = new System.Windows.Forms.Label();
            this.gridDisplay = new Obsaro.UI.Grid.BoundGrid();
            this.gridLocations = new Obsaro.UI.Grid.BoundGrid();
            this.gridVoltages = new Obsaro.UI.Grid.BoundGrid();
            this.gridImpedance = new Obsaro.UI.Grid.BoundGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.gridCover = new Obsaro.UI.Grid.BoundGrid();
            this.gridResults = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            this.grpSelectors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
            this.splitContainerAdv1.Panel1.SuspendLayout();
            this.splitContainerAdv1.Panel2.SuspendLayout();
            this.splitContainerAdv1.SuspendLayout();
            this.grpPsmControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridVoltages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridImpedance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCover)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayout1
            // 
            this.flowLayout1.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Far;
            this.flowLayout1.ContainerControl = this.grpSelectors;
            this.flowLayout1.HorzFarMargin = 20;
            this.flowLayout1.TopMargin = 15;
            // 
            // grpSelectors
            // 
            this.grpSelectors.Controls.Add(this.lblModel);
            this.grpSelectors.Controls.Add(this.cmbModel);
            this.grpSelectors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpSelectors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.grpSelectors.Location = new System.Drawing.Point(516, -4);
            this.grpSelectors.Name = "grpSelectors";
            this.grpSelectors.Size = new System.Drawing.Size(526, 49);
            this.grpSelectors.TabIndex = 18;
            this.grpSelectors.TabStop = false;
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(103, 19);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(169, 18);
            this.lblModel.TabIndex = 3;
            this.lblModel.Text = "$Model Configuration";
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.DropDownWidth = 200;
            this.cmbModel.FlatStyle = Syncfusion.Windows.Forms.Tools.ComboFlatStyle.Office2003;
            this.cmbModel.IgnoreThemeBackground = true;
            this.cmbModel.Location = new System.Drawing.Point(277, 15);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(229, 26);
            this.cmbModel.TabIndex = 1;
            // 
            // splitContainerAdv1
            // 
            this.splitContainerAdv1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainerAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAdv1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
            this.splitContainerAdv1.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
            this.splitContainerAdv1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerAdv1.Name = "splitContainerAdv1";
            this.splitContainerAdv1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainerAdv1.Panel1
            // 
            this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerAdv1.Panel1.Controls.Add(this.grpPsmControl);
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridFault);
            this.splitContainerAdv1.Panel1.Controls.Add(this.lblSelectPSMConfig);
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridDisplay);
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridLocations);
            this.splitContainerAdv1.Panel1.Controls.Add(this.grpSelectors);
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridVoltages);
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridImpedance);
            this.splitContainerAdv1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainerAdv1.Panel2
            // 
            this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerAdv1.Panel2.Controls.Add(this.gridCover);
            this.splitContainerAdv1.Panel2.Controls.Add(this.gridResults);
            this.splitContainerAdv1.Size = new System.Drawing.Size(1108, 736);
            this.splitContainerAdv1.SplitterDistance = 462;
            this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2016Colorful;
            this.splitContainerAdv1.TabIndex = 15;
            this.splitContainerAdv1.Text = "splitContainerAdv1";
            // 
            // grpPsmControl
            // 
            this.grpPsmControl.Controls.Add(this.chkLiveSync);
            this.grpPsmControl.Controls.Add(this.btnPlaceStates);
            this.grpPsmControl.Controls.Add(this.cmbRelay);
            this.grpPsmControl.Controls.Add(this.lblRelay);
            this.grpPsmControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPsmControl.Location = new System.Drawing.Point(266, 274);
            this.grpPsmControl.Name = "grpPsmControl";
            this.grpPsmControl.Size = new System.Drawing.Size(191, 118);
            this.grpPsmControl.TabIndex = 23;
            this.grpPsmControl.TabStop = false;
            this.grpPsmControl.Text = "$PSM Control";
            // 
            // chkLiveSync
            // 
            this.chkLiveSync.AutoSize = true;
            this.chkLiveSync.Location = new System.Drawing.Point(6, 60);
            this.chkLiveSync.Name = "chkLiveSync";
            this.chkLiveSync.Size = new System.Drawing.Size(178, 22);
            this.chkLiveSync.TabIndex = 24;
            this.chkLiveSync.Text = "$Live Sync PSM States";
            this.chkLiveSync.UseVisualStyleBackColor = true;
            // 
            // btnPlaceStates
            // 
            this.btnPlaceStates.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnPlaceStates.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlaceStates.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnPlaceStates.Location = new System.Drawing.Point(6, 22);
            this.btnPlaceStates.Name = "btnPlaceStates";
            this.btnPlaceStates.Size = new System.Drawing.Size(162, 30);
            this.btnPlaceStates.TabIndex = 22;
            this.btnPlaceStates.Text = "$Place States...";
            this.btnPlaceStates.UseVisualStyleBackColor = true;
            // 
            // cmbRelay
            // 
            this.cmbRelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRelay.FormattingEnabled = true;
            this.cmbRelay.Location = new System.Drawing.Point(126, 86);
            this.cmbRelay.Name = "cmbRelay";
            this.cmbRelay.Size = new System.Drawing.Size(46, 26);
            this.cmbRelay.TabIndex = 16;
            // 
            // lblRelay
            // 
            this.lblRelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRelay.Location = new System.Drawing.Point(37, 90);
            this.lblRelay.Name = "lblRelay";
            this.lblRelay.Size = new System.Drawing.Size(83, 19);
            this.lblRelay.TabIndex = 15;
            this.lblRelay.Text = "$Relay";
            this.lblRelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gridFault
            // 
            this.gridFault.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).BreakGroupColsModulo = 2;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).BreakGroupRowsModulo = 5;
            this.gridFault.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCell;
            this.gridFault.ColCount = 3;
            this.gridFault.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 92),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 78),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 22)});
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).CountBreakColGroups_L2R = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).CountBreakRowGroups_B2T = null;
            this.gridFault.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 2, 4, 3)});
            this.gridFault.DefaultColWidth = 75;
            this.gridFault.DefaultRowHeight = 23;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).ForceGridToExactSize = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).ForceVerticalFitToParent = false;
            this.gridFault.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridFault.HighlightFrozenLine = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).HMargin = 3;
            this.gridFault.HorizontalThumbTrack = true;
            this.gridFault.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridFault.HScrollPixel = true;
            this.gridFault.Location = new System.Drawing.Point(705, 274);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).MaxRows = -1;
            this.gridFault.Name = "gridFault";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Fault Model";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle3.StyleInfo.Text = "$Fault Type";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "";
            gridRangeStyle4.StyleInfo.Text = "";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle5.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle5.StyleInfo.Text = "Rfg";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle6.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle6.StyleInfo.Text = "Rf";
            this.gridFault.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6});
            this.gridFault.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders;
            this.gridFault.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridFault.RowCount = 4;
            this.gridFault.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 23)});
            this.gridFault.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridFault.Size = new System.Drawing.Size(235, 118);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).SizingParent = this;
            this.gridFault.SmartSizeBox = false;
            this.gridFault.TabIndex = 22;
            this.gridFault.ThemesEnabled = true;
            this.gridFault.UseRightToLeftCompatibleTextBox = true;
            this.gridFault.VerticalThumbTrack = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).VMargin = 3;
            this.gridFault.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridFault.VScrollPixel = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).WatermarkString = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridFault)).WrapByColumns = false;
            // 
            // lblSelectPSMConfig
            // 
            this.lblSelectPSMConfig.AutoSize = true;
            this.lblSelectPSMConfig.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectPSMConfig.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectPSMConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblSelectPSMConfig.Location = new System.Drawing.Point(618, 58);
            this.lblSelectPSMConfig.Name = "lblSelectPSMConfig";
            this.lblSelectPSMConfig.Size = new System.Drawing.Size(389, 23);
            this.lblSelectPSMConfig.TabIndex = 21;
            this.lblSelectPSMConfig.Text = "$Select a Power System Configuration, above";
            // 
            // gridDisplay
            // 
            this.gridDisplay.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).BreakGroupColsModulo = 2;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).BreakGroupRowsModulo = 5;
            this.gridDisplay.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCell;
            this.gridDisplay.ColCount = 4;
            this.gridDisplay.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 104),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 51),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 3),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 34)});
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).CountBreakColGroups_L2R = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).CountBreakRowGroups_B2T = null;
            this.gridDisplay.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 4)});
            this.gridDisplay.DefaultColWidth = 75;
            this.gridDisplay.DefaultRowHeight = 23;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).ForceGridToExactSize = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).ForceVerticalFitToParent = false;
            this.gridDisplay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridDisplay.HighlightFrozenLine = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).HMargin = 3;
            this.gridDisplay.HorizontalThumbTrack = true;
            this.gridDisplay.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDisplay.HScrollPixel = true;
            this.gridDisplay.Location = new System.Drawing.Point(463, 274);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).MaxRows = -1;
            this.gridDisplay.Name = "gridDisplay";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle7.StyleInfo.Text = "$Display";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle8.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Coordinates";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Display";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(4);
            gridRangeStyle10.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle11.StyleInfo.Text = "$PT Ratio";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
            gridRangeStyle12.StyleInfo.Text = "20000";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 3, 6, 3);
            gridRangeStyle13.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle13.StyleInfo.Font.Bold = true;
            gridRangeStyle13.StyleInfo.Font.Size = 8F;
            gridRangeStyle13.StyleInfo.Text = ":";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
            gridRangeStyle14.StyleInfo.Text = "1";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle15.StyleInfo.Text = "$CT Ratio";
            this.gridDisplay.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15});
            this.gridDisplay.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders;
            this.gridDisplay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridDisplay.RowCount = 6;
            this.gridDisplay.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 23),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 25),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(4, 5)});
            this.gridDisplay.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridDisplay.Size = new System.Drawing.Size(236, 142);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).SizingParent = this;
            this.gridDisplay.SmartSizeBox = false;
            this.gridDisplay.TabIndex = 20;
            this.gridDisplay.ThemesEnabled = true;
            this.gridDisplay.UseRightToLeftCompatibleTextBox = true;
            this.gridDisplay.VerticalThumbTrack = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).VMargin = 3;
            this.gridDisplay.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDisplay.VScrollPixel = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).WatermarkString = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridDisplay)).WrapByColumns = false;
            // 
            // gridLocations
            // 
            this.gridLocations.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).BreakGroupColsModulo = 2;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).BreakGroupRowsModulo = 5;
            this.gridLocations.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCell;
            this.gridLocations.ColCount = 1;
            this.gridLocations.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 121)});
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).CountBreakColGroups_L2R = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).CountBreakRowGroups_B2T = null;
            this.gridLocations.DefaultColWidth = 75;
            this.gridLocations.DefaultRowHeight = 23;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).ForceGridToExactSize = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).ForceVerticalFitToParent = false;
            this.gridLocations.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridLocations.HighlightFrozenLine = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).HMargin = 3;
            this.gridLocations.HorizontalThumbTrack = true;
            this.gridLocations.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridLocations.HScrollPixel = true;
            this.gridLocations.Location = new System.Drawing.Point(952, 274);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).MaxRows = -1;
            this.gridLocations.Name = "gridLocations";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle16.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle16.StyleInfo.Text = "$Fault Position";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle17.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle17.StyleInfo.Text = "$Tap Location";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle18.StyleInfo.BaseStyle = "";
            gridRangeStyle18.StyleInfo.Text = "";
            this.gridLocations.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18});
            this.gridLocations.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders;
            this.gridLocations.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridLocations.RowCount = 5;
            this.gridLocations.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 23)});
            this.gridLocations.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridLocations.Size = new System.Drawing.Size(153, 142);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).SizingParent = this;
            this.gridLocations.SmartSizeBox = false;
            this.gridLocations.TabIndex = 19;
            this.gridLocations.ThemesEnabled = true;
            this.gridLocations.UseRightToLeftCompatibleTextBox = true;
            this.gridLocations.VerticalThumbTrack = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).VMargin = 3;
            this.gridLocations.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridLocations.VScrollPixel = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).WatermarkString = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridLocations)).WrapByColumns = false;
            // 
            // gridVoltages
            // 
            this.gridVoltages.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).BreakGroupColsModulo = 2;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).BreakGroupRowsModulo = 5;
            this.gridVoltages.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCell;
            this.gridVoltages.ColCount = 3;
            this.gridVoltages.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 66),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 72)});
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).CountBreakColGroups_L2R = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).CountBreakRowGroups_B2T = null;
            this.gridVoltages.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 3)});
            this.gridVoltages.DefaultColWidth = 75;
            this.gridVoltages.DefaultRowHeight = 23;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).ForceGridToExactSize = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).ForceVerticalFitToParent = false;
            this.gridVoltages.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridVoltages.HighlightFrozenLine = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).HMargin = 3;
            this.gridVoltages.HorizontalThumbTrack = true;
            this.gridVoltages.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridVoltages.HScrollPixel = true;
            this.gridVoltages.Location = new System.Drawing.Point(-2, 274);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).MaxRows = -1;
            this.gridVoltages.Name = "gridVoltages";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle19.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle19.StyleInfo.Text = "$Source Voltages";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle20.StyleInfo.Text = "$Source";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle21.StyleInfo.Text = "$Magnitude";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle22.StyleInfo.Text = "$Angle";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle23.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle23.StyleInfo.Text = "S1";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle24.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle24.StyleInfo.Text = "S2";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle25.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle25.StyleInfo.Text = "S3";
            this.gridVoltages.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25});
            this.gridVoltages.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders;
            this.gridVoltages.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridVoltages.RowCount = 5;
            this.gridVoltages.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 23)});
            this.gridVoltages.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridVoltages.Size = new System.Drawing.Size(240, 142);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).SizingParent = this;
            this.gridVoltages.SmartSizeBox = false;
            this.gridVoltages.TabIndex = 17;
            this.gridVoltages.ThemesEnabled = true;
            this.gridVoltages.UseRightToLeftCompatibleTextBox = true;
            this.gridVoltages.VerticalThumbTrack = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).VMargin = 3;
            this.gridVoltages.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridVoltages.VScrollPixel = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).WatermarkString = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridVoltages)).WrapByColumns = false;
            // 
            // gridImpedance
            // 
            this.gridImpedance.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).BreakGroupColsModulo = 2;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).BreakGroupRowsModulo = 5;
            this.gridImpedance.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCell;
            this.gridImpedance.ColCount = 7;
            this.gridImpedance.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 120),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 9),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 65)});
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).CountBreakColGroups_L2R = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).CountBreakRowGroups_B2T = null;
            this.gridImpedance.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 2, 8, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 2, 9, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 2, 10, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 4, 6, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 2, 7, 3)});
            this.gridImpedance.DefaultColWidth = 75;
            this.gridImpedance.DefaultRowHeight = 23;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).ForceGridToExactSize = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).ForceVerticalFitToParent = false;
            this.gridImpedance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridImpedance.HighlightFrozenLine = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).HMargin = 3;
            this.gridImpedance.HorizontalThumbTrack = true;
            this.gridImpedance.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridImpedance.HScrollPixel = true;
            this.gridImpedance.Location = new System.Drawing.Point(3, 4);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).MaxRows = -1;
            this.gridImpedance.Name = "gridImpedance";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle26.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle26.StyleInfo.Text = "$Power System Impedance Model";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle27.StyleInfo.Text = "$Element";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle28.StyleInfo.Text = "$Type";
            gridRangeStyle28.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle29.StyleInfo.Text = "$Positive Sequence";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle30.StyleInfo.Text = "$Zero Sequence";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle31.StyleInfo.BaseStyle = "ColumnHeader4";
            gridRangeStyle31.StyleInfo.Text = "$Magnitude";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle32.StyleInfo.BaseStyle = "ColumnHeader4";
            gridRangeStyle32.StyleInfo.Text = "$Angle";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle33.StyleInfo.BaseStyle = "ColumnHeader4";
            gridRangeStyle33.StyleInfo.Text = "$Magnitude";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle34.StyleInfo.BaseStyle = "ColumnHeader4";
            gridRangeStyle34.StyleInfo.Text = "$Angle";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle35.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle35.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle35.StyleInfo.Text = "$Line 1";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle36.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle37.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle37.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle37.StyleInfo.Text = "$Line 2";
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle38.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle38.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle38.StyleInfo.Text = "$Mutual";
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            gridRangeStyle39.StyleInfo.BaseStyle = "";
            gridRangeStyle39.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 3);
            gridRangeStyle40.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 4);
            gridRangeStyle41.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle41.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle41.StyleInfo.Text = "$(Line 1 || Line 2)";
            gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 5);
            gridRangeStyle42.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle42.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle43.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle43.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle43.StyleInfo.Text = "$Tap Line";
            gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle44.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle44.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle44.StyleInfo.Text = "S1";
            gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
            gridRangeStyle45.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle45.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle45.StyleInfo.Text = "S2";
            gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
            gridRangeStyle46.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle46.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle46.StyleInfo.Text = "S3";
            this.gridImpedance.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35,
            gridRangeStyle36,
            gridRangeStyle37,
            gridRangeStyle38,
            gridRangeStyle39,
            gridRangeStyle40,
            gridRangeStyle41,
            gridRangeStyle42,
            gridRangeStyle43,
            gridRangeStyle44,
            gridRangeStyle45,
            gridRangeStyle46});
            this.gridImpedance.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders;
            this.gridImpedance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridImpedance.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 23),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(6, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(11, 5)});
            this.gridImpedance.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridImpedance.Size = new System.Drawing.Size(507, 254);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).SizingParent = this;
            this.gridImpedance.SmartSizeBox = false;
            this.gridImpedance.TabIndex = 15;
            this.gridImpedance.ThemesEnabled = true;
            this.gridImpedance.UseRightToLeftCompatibleTextBox = true;
            this.gridImpedance.VerticalThumbTrack = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).VMargin = 3;
            this.gridImpedance.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridImpedance.VScrollPixel = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).WatermarkString = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridImpedance)).WrapByColumns = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label1.Location = new System.Drawing.Point(541, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(466, 28);
            this.label1.TabIndex = 16;
            this.label1.Text = "<PSMDiagramPanel gets placed here at runtime>";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            // 
            // gridCover
            // 
            this.gridCover.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).BreakGroupColsModulo = 2;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).BreakGroupRowsModulo = 5;
            this.gridCover.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCell;
            this.gridCover.ColCount = 5;
            this.gridCover.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 286),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 151),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 139),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 150)});
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).CountBreakColGroups_L2R = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).CountBreakRowGroups_B2T = null;
            this.gridCover.DefaultColWidth = 100;
            this.gridCover.DefaultRowHeight = 23;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).ForceGridToExactSize = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).ForceVerticalFitToParent = false;
            this.gridCover.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridCover.HighlightFrozenLine = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).HMargin = 3;
            this.gridCover.HorizontalThumbTrack = true;
            this.gridCover.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridCover.HScrollPixel = true;
            this.gridCover.Location = new System.Drawing.Point(12, 6);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).MaxRows = -1;
            this.gridCover.Name = "gridCover";
            gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
            gridRangeStyle47.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle47.StyleInfo.Text = "$Hide Pre/Postfault";
            gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle48.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle48.StyleInfo.Text = "$Load Flow and Fault Conditions";
            gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle49.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle49.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle50.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle50.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle50.StyleInfo.Font.Bold = false;
            gridRangeStyle50.StyleInfo.Font.Size = 7.5F;
            gridRangeStyle50.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle50.StyleInfo.Text = "$Hide Symmetricals";
            gridRangeStyle51.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle51.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle51.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle52.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle52.StyleInfo.Font.Bold = false;
            gridRangeStyle52.StyleInfo.Font.Size = 7.5F;
            this.gridCover.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle47,
            gridRangeStyle48,
            gridRangeStyle49,
            gridRangeStyle50,
            gridRangeStyle51,
            gridRangeStyle52});
            this.gridCover.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders;
            this.gridCover.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridCover.RowCount = 1;
            this.gridCover.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 23)});
            this.gridCover.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridCover.Size = new System.Drawing.Size(671, 39);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).SizingParent = this;
            this.gridCover.SmartSizeBox = false;
            this.gridCover.TabIndex = 5;
            this.gridCover.ThemesEnabled = true;
            this.gridCover.UseRightToLeftCompatibleTextBox = true;
            this.gridCover.VerticalThumbTrack = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).VMargin = 3;
            this.gridCover.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridCover.VScrollPixel = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).WatermarkString = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridCover)).WrapByColumns = false;
            // 
            // gridResults
            // 
            this.gridResults.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).BreakGroupColsModulo = 2;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).BreakGroupRowsModulo = 5;
            this.gridResults.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCell;
            this.gridResults.ColCount = 41;
            this.gridResults.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(18, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(26, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(34, 5)});
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).CountBreakColGroups_L2R = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).CountBreakRowGroups_B2T = null;
            this.gridResults.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 7, 3, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 5, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 41),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 15, 3, 17),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 13, 3, 14),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 23, 3, 25),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 21, 3, 22),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 31, 3, 33),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 29, 3, 30),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 39, 3, 41),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 37, 3, 38),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 4, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 11, 3, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 2, 17),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 19, 3, 20),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 19, 2, 25),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 27, 3, 28),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 35, 3, 36),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 35, 2, 41),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 27, 2, 33)});
            this.gridResults.DefaultColWidth = 75;
            this.gridResults.DefaultRowHeight = 23;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).ForceGridToExactSize = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).ForceVerticalFitToParent = false;
            this.gridResults.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridResults.HighlightFrozenLine = false;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).HMargin = 3;
            this.gridResults.HorizontalThumbTrack = true;
            this.gridResults.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridResults.HScrollPixel = true;
            this.gridResults.Location = new System.Drawing.Point(12, 51);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).MaxRows = -1;
            this.gridResults.Name = "gridResults";
            gridRangeStyle53.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
            gridRangeStyle53.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle54.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
            gridRangeStyle54.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle55.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(18);
            gridRangeStyle55.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle56.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(26);
            gridRangeStyle56.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle57.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(34);
            gridRangeStyle57.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle58.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle58.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle58.StyleInfo.Text = "<this title bar is covered>";
            gridRangeStyle58.StyleInfo.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            gridRangeStyle59.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 13, 2, 13);
            gridRangeStyle59.StyleInfo.BaseStyle = "";
            gridRangeStyle59.StyleInfo.Text = "";
            gridRangeStyle60.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 14, 1, 17);
            gridRangeStyle60.StyleInfo.BaseStyle = "";
            gridRangeStyle61.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 21, 2, 21);
            gridRangeStyle61.StyleInfo.BaseStyle = "";
            gridRangeStyle61.StyleInfo.Text = "";
            gridRangeStyle62.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 29, 2, 29);
            gridRangeStyle62.StyleInfo.BaseStyle = "";
            gridRangeStyle62.StyleInfo.Text = "";
            gridRangeStyle63.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 37);
            gridRangeStyle63.StyleInfo.BaseStyle = "";
            gridRangeStyle63.StyleInfo.Text = "";
            gridRangeStyle64.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 38, 1, 41);
            gridRangeStyle64.StyleInfo.BaseStyle = "";
            gridRangeStyle65.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle65.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle65.StyleInfo.CellType = "Static";
            gridRangeStyle65.StyleInfo.Text = "$Source IDs";
            gridRangeStyle66.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle66.StyleInfo.BaseStyle = "ColumnHeader2Selected";
            gridRangeStyle66.StyleInfo.Text = "Relay A";
            gridRangeStyle67.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle67.StyleInfo.BaseStyle = "";
            gridRangeStyle67.StyleInfo.Text = "";
            gridRangeStyle68.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
            gridRangeStyle68.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle68.StyleInfo.Text = "Relay B";
            gridRangeStyle69.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 19);
            gridRangeStyle69.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle69.StyleInfo.Text = "Relay C";
            gridRangeStyle70.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 27);
            gridRangeStyle70.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle70.StyleInfo.Text = "Relay D";
            gridRangeStyle71.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 35);
            gridRangeStyle71.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle71.StyleInfo.Text = "Relay E";
            gridRangeStyle72.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 37);
            gridRangeStyle72.StyleInfo.BaseStyle = "elected";
            gridRangeStyle72.StyleInfo.Text = "";
            gridRangeStyle73.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle73.StyleInfo.BaseStyle = "";
            gridRangeStyle73.StyleInfo.Text = "";
            gridRangeStyle74.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle74.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle74.StyleInfo.Text = "$Prefault/Postfault";
            gridRangeStyle75.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle75.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle75.StyleInfo.Text = "$Fault Conditions";
            gridRangeStyle76.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle76.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle76.StyleInfo.Text = "$Symmetrical Components";
            gridRangeStyle77.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
            gridRangeStyle77.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle77.StyleInfo.Text = "$Prefault/Postfault";
            gridRangeStyle78.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 13);
            gridRangeStyle78.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle78.StyleInfo.Text = "$Fault Conditions";
            gridRangeStyle79.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 15);
            gridRangeStyle79.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle79.StyleInfo.Text = "$Symmetrical Components";
            gridRangeStyle80.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 19);
            gridRangeStyle80.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle80.StyleInfo.Text = "$Prefault/Postfault";
            gridRangeStyle81.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 21);
            gridRangeStyle81.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle81.StyleInfo.Text = "$Fault Conditions";
            gridRangeStyle82.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 23);
            gridRangeStyle82.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle82.StyleInfo.Text = "$Symmetrical Components";
            gridRangeStyle83.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 27);
            gridRangeStyle83.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle83.StyleInfo.Text = "$Prefault/Postfault";
            gridRangeStyle84.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 29);
            gridRangeStyle84.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle84.StyleInfo.Text = "$Fault Conditions";
            gridRangeStyle85.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 31);
            gridRangeStyle85.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle85.StyleInfo.Text = "$Symmetrical Components";
            gridRangeStyle86.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 35);
            gridRangeStyle86.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle86.StyleInfo.Text = "$Prefault/Postfault";
            gridRangeStyle87.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 37);
            gridRangeStyle87.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle87.StyleInfo.Text = "$Fault Conditions";
            gridRangeStyle88.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 39);
            gridRangeStyle88.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle88.StyleInfo.Text = "$Symmetrical Components";
            gridRangeStyle89.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
            gridRangeStyle89.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle89.StyleInfo.Text = "$Magnitude";
            gridRangeStyle90.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 4);
            gridRangeStyle90.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle90.StyleInfo.Text = "$Angle";
            gridRangeStyle91.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 5);
            gridRangeStyle91.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle91.StyleInfo.Text = "$Magnitude";
            gridRangeStyle92.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 6);
            gridRangeStyle92.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle92.StyleInfo.Text = "$Angle";
            gridRangeStyle93.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 7);
            gridRangeStyle93.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle93.StyleInfo.Text = "$Source";
            gridRangeStyle94.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 8);
            gridRangeStyle94.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle94.StyleInfo.Text = "$Magnitude";
            gridRangeStyle95.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 9);
            gridRangeStyle95.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle95.StyleInfo.Text = "$Angle";
            gridRangeStyle96.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 11);
            gridRangeStyle96.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle96.StyleInfo.Text = "$Magnitude";
            gridRangeStyle97.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 12);
            gridRangeStyle97.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle97.StyleInfo.Text = "$Angle";
            gridRangeStyle98.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 13);
            gridRangeStyle98.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle98.StyleInfo.Text = "$Magnitude";
            gridRangeStyle99.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 14);
            gridRangeStyle99.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle99.StyleInfo.Text = "$Angle";
            gridRangeStyle100.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 15);
            gridRangeStyle100.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle100.StyleInfo.Text = "$Source";
            gridRangeStyle101.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 16);
            gridRangeStyle101.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle101.StyleInfo.Text = "$Magnitude";
            gridRangeStyle102.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 17);
            gridRangeStyle102.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle102.StyleInfo.Text = "$Angle";
            gridRangeStyle103.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 19);
            gridRangeStyle103.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle103.StyleInfo.Text = "$Magnitude";
            gridRangeStyle104.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 20);
            gridRangeStyle104.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle104.StyleInfo.Text = "$Angle";
            gridRangeStyle105.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 21);
            gridRangeStyle105.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle105.StyleInfo.Text = "$Magnitude";
            gridRangeStyle106.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 22);
            gridRangeStyle106.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle106.StyleInfo.Text = "$Angle";
            gridRangeStyle107.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 23);
            gridRangeStyle107.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle107.StyleInfo.Text = "$Source";
            gridRangeStyle108.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 24);
            gridRangeStyle108.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle108.StyleInfo.Text = "$Magnitude";
            gridRangeStyle109.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 25);
            gridRangeStyle109.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle109.StyleInfo.Text = "$Angle";
            gridRangeStyle110.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 27);
            gridRangeStyle110.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle110.StyleInfo.Text = "$Magnitude";
            gridRangeStyle111.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 28);
            gridRangeStyle111.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle111.StyleInfo.Text = "$Angle";
            gridRangeStyle112.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 29);
            gridRangeStyle112.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle112.StyleInfo.Text = "$Magnitude";
            gridRangeStyle113.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 30);
            gridRangeStyle113.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle113.StyleInfo.Text = "$Angle";
            gridRangeStyle114.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 31);
            gridRangeStyle114.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle114.StyleInfo.Text = "$Source";
            gridRangeStyle115.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 32);
            gridRangeStyle115.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle115.StyleInfo.Text = "$Magnitude";
            gridRangeStyle116.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 33);
            gridRangeStyle116.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle116.StyleInfo.Text = "$Angle";
            gridRangeStyle117.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 35);
            gridRangeStyle117.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle117.StyleInfo.Text = "$Magnitude";
            gridRangeStyle118.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 36);
            gridRangeStyle118.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle118.StyleInfo.Text = "$Angle";
            gridRangeStyle119.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 37);
            gridRangeStyle119.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle119.StyleInfo.Text = "$Magnitude";
            gridRangeStyle120.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 38);
            gridRangeStyle120.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle120.StyleInfo.Text = "$Angle";
            gridRangeStyle121.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 39);
            gridRangeStyle121.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle121.StyleInfo.Text = "$Source";
            gridRangeStyle122.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 40);
            gridRangeStyle122.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle122.StyleInfo.Text = "$Magnitude";
            gridRangeStyle123.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 41);
            gridRangeStyle123.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle123.StyleInfo.Text = "$Angle";
            gridRangeStyle124.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 1, 12, 1);
            gridRangeStyle124.StyleInfo.Text = "";
            gridRangeStyle125.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 7);
            gridRangeStyle125.StyleInfo.Text = "V0";
            gridRangeStyle126.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 15);
            gridRangeStyle126.StyleInfo.Text = "V0";
            gridRangeStyle127.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 23);
            gridRangeStyle127.StyleInfo.Text = "V0";
            gridRangeStyle128.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 31);
            gridRangeStyle128.StyleInfo.Text = "V0";
            gridRangeStyle129.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 39);
            gridRangeStyle129.StyleInfo.Text = "V0";
            gridRangeStyle130.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 7);
            gridRangeStyle130.StyleInfo.Text = "V1";
            gridRangeStyle131.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 15);
            gridRangeStyle131.StyleInfo.Text = "V1";
            gridRangeStyle132.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 23);
            gridRangeStyle132.StyleInfo.Text = "V1";
            gridRangeStyle133.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 31);
            gridRangeStyle133.StyleInfo.Text = "V1";
            gridRangeStyle134.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 39);
            gridRangeStyle134.StyleInfo.Text = "V1";
            gridRangeStyle135.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 7);
            gridRangeStyle135.StyleInfo.Text = "V2";
            gridRangeStyle136.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 15);
            gridRangeStyle136.StyleInfo.Text = "V2";
            gridRangeStyle137.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 23);
            gridRangeStyle137.StyleInfo.Text = "V2";
            gridRangeStyle138.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 31);
            gridRangeStyle138.StyleInfo.Text = "V2";
            gridRangeStyle139.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 39);
            gridRangeStyle139.StyleInfo.Text = "V2";
            gridRangeStyle140.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 7, 8, 9);
            gridRangeStyle140.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle141.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 15, 8, 17);
            gridRangeStyle141.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle142.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 23, 8, 25);
            gridRangeStyle142.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle143.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 31, 8, 33);
            gridRangeStyle143.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle144.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 39, 8, 41);
            gridRangeStyle144.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle145.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 7);
            gridRangeStyle145.StyleInfo.Text = "I0";
            gridRangeStyle146.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 15);
            gridRangeStyle146.StyleInfo.Text = "I0";
            gridRangeStyle147.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 23);
            gridRangeStyle147.StyleInfo.Text = "I0";
            gridRangeStyle148.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 31);
            gridRangeStyle148.StyleInfo.Text = "I0";
            gridRangeStyle149.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 39);
            gridRangeStyle149.StyleInfo.Text = "I0";
            gridRangeStyle150.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 7);
            gridRangeStyle150.StyleInfo.Text = "I1";
            gridRangeStyle151.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 15);
            gridRangeStyle151.StyleInfo.Text = "I1";
            gridRangeStyle152.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 23);
            gridRangeStyle152.StyleInfo.Text = "I1";
            gridRangeStyle153.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 31);
            gridRangeStyle153.StyleInfo.Text = "I1";
            gridRangeStyle154.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 39);
            gridRangeStyle154.StyleInfo.Text = "I1";
            gridRangeStyle155.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 7);
            gridRangeStyle155.StyleInfo.Text = "I2";
            gridRangeStyle156.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 15);
            gridRangeStyle156.StyleInfo.Text = "I2";
            gridRangeStyle157.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 23);
            gridRangeStyle157.StyleInfo.Text = "I2";
            gridRangeStyle158.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 31);
            gridRangeStyle158.StyleInfo.Text = "I2";
            gridRangeStyle159.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 39);
            gridRangeStyle159.StyleInfo.Text = "I2";
            gridRangeStyle160.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 7, 12, 9);
            gridRangeStyle160.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle161.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 15, 12, 17);
            gridRangeStyle161.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle162.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 23, 12, 25);
            gridRangeStyle162.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle163.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 31, 12, 33);
            gridRangeStyle163.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle164.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 39, 12, 41);
            gridRangeStyle164.StyleInfo.BaseStyle = "Invisible";
            this.gridResults.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle69,
            gridRangeStyle70,
            gridRangeStyle71,
            gridRangeStyle72,
            gridRangeStyle73,
            gridRangeStyle74,
            gridRangeStyle75,
            gridRangeStyle76,
            gridRangeStyle77,
            gridRangeStyle78,
            gridRangeStyle79,
            gridRangeStyle80,
            gridRangeStyle81,
            gridRangeStyle82,
            gridRangeStyle83,
            gridRangeStyle84,
            gridRangeStyle85,
            gridRangeStyle86,
            gridRangeStyle87,
            gridRangeStyle88,
            gridRangeStyle89,
            gridRangeStyle90,
            gridRangeStyle91,
            gridRangeStyle92,
            gridRangeStyle93,
            gridRangeStyle94,
            gridRangeStyle95,
            gridRangeStyle96,
            gridRangeStyle97,
            gridRangeStyle98,
            gridRangeStyle99,
            gridRangeStyle100,
            gridRangeStyle101,
            gridRangeStyle102,
            gridRangeStyle103,
            gridRangeStyle104,
            gridRangeStyle105,
            gridRangeStyle106,
            gridRangeStyle107,
            gridRangeStyle108,
            gridRangeStyle109,
            gridRangeStyle110,
            gridRangeStyle111,
            gridRangeStyle112,
            gridRangeStyle113,
            gridRangeStyle114,
            gridRangeStyle115,
            gridRangeStyle116,
            gridRangeStyle117,
            gridRangeStyle118,
            gridRangeStyle119,
            gridRangeStyle120,
            gridRangeStyle121,
            gridRangeStyle122,
            gridRangeStyle123,
            gridRangeStyle124,
            gridRangeStyle125,
            gridRangeStyle126,
            gridRangeStyle127,
            gridRangeStyle128,
            gridRangeStyle129,
            gridRangeStyle130,
            gridRangeStyle131,
            gridRangeStyle132,
            gridRangeStyle133,
            gridRangeStyle134,
            gridRangeStyle135,
            gridRangeStyle136,
            gridRangeStyle137,
            gridRangeStyle138,
            gridRangeStyle139,
            gridRangeStyle140,
            gridRangeStyle141,
            gridRangeStyle142,
            gridRangeStyle143,
            gridRangeStyle144,
            gridRangeStyle145,
            gridRangeStyle146,
            gridRangeStyle147,
            gridRangeStyle148,
            gridRangeStyle149,
            gridRangeStyle150,
            gridRangeStyle151,
            gridRangeStyle152,
            gridRangeStyle153,
            gridRangeStyle154,
            gridRangeStyle155,
            gridRangeStyle156,
            gridRangeStyle157,
            gridRangeStyle158,
            gridRangeStyle159,
            gridRangeStyle160,
            gridRangeStyle161,
            gridRangeStyle162,
            gridRangeStyle163,
            gridRangeStyle164});
            this.gridResults.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders;
            this.gridResults.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridResults.RowCount = 12;
            this.gridResults.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 23)});
            this.gridResults.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridResults.Size = new System.Drawing.Size(981, 287);
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).SizingParent = this;
            this.gridResults.SmartSizeBox = false;
            this.gridResults.TabIndex = 6;
            this.gridResults.ThemesEnabled = true;
            this.gridResults.UseRightToLeftCompatibleTextBox = true;
            this.gridResults.VerticalThumbTrack = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).VMargin = 3;
            this.gridResults.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridResults.VScrollPixel = true;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).WatermarkString = null;
            ((Obsaro.UI.Grid.StyledGrid)(this.gridResults)).WrapByColumns = false;
            // 
            // PSMPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainerAdv1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PSMPanel";
            this.Size = new System.Drawing.Size(1108, 736);
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            this.grpSelectors.ResumeLayout(false);
            this.grpSelectors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbModel)).EndInit();
            this.splitContainerAdv1.Panel1.ResumeLayout(false);
            this.splitContainerAdv1.Panel1.PerformLayout();
            this.splitContainerAdv1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
            this.splitContainerAdv1.ResumeLayout(false);
            this.grpPsmControl.ResumeLayout(false);
            this.grpPsmControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridVoltages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridImpedance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCover)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
    }
}
