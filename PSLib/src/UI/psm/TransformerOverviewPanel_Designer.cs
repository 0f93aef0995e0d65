/*
 * Builds the panel's control tree. An upper split pane holds a west and an east panel of part
 * editors, the model-selector group, a diagnostic box and placeholder labels; a lower pane holds
 * the red error label and the stacked time plot. Two FlowLayouts arrange the children of the west
 * and east panels, and the code half of the class later hides editors and recomputes widths and
 * positions at runtime.
 */
namespace Obsaro.PSLib.UI.psm
{
    using Syncfusion.Windows.Forms.Tools;
    using System.Drawing;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Grid;

    partial class TransformerOverviewPanel
    {

        /// <summary>
        /// Disposing the components container also releases the two FlowLayouts, which are created
        /// with it, before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.pnlWest = new System.Windows.Forms.Panel();
            this.ctrlSources = new SourcesControl();
            this.ctrlLines = new LinesControl();
            this.ctrlCtVTs = new InstrumentTransformerControl();
            this.ctrlTransformer = new TransformerControl();
            this.ctrlFaults = new FaultsControl();
            this.ctrlSwitch = new SwitchControl();
            this.pnlEast = new System.Windows.Forms.Panel();
            this.ctrlTestPoints = new TestPointsControl();
            this.ctrlSystem = new SystemControl();
            this.ctrlBus = new BussesControl();
            this.ctrlMagnetizingComp = new MagnetizingComponentControl();
            this.textBoxDiag = new System.Windows.Forms.TextBox();
            this.lblSelectPSMConfig = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grpSelectors = new System.Windows.Forms.GroupBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.cmbModel = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblExceptions = new System.Windows.Forms.Label();
            this.ctrlAnalogTimePlot = new Obsaro.Plotting.UI.StackedAnalogTimePlot();
            this.flowLayoutWest = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.flowLayoutEast = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.ctrlBreaker = new CircuitBreakerControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
            this.splitContainerAdv1.Panel1.SuspendLayout();
            this.splitContainerAdv1.Panel2.SuspendLayout();
            this.splitContainerAdv1.SuspendLayout();
            this.pnlWest.SuspendLayout();
            this.pnlEast.SuspendLayout();
            this.grpSelectors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutWest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutEast)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerAdv1
            // 
            this.splitContainerAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAdv1.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
            this.splitContainerAdv1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerAdv1.Name = "splitContainerAdv1";
            this.splitContainerAdv1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainerAdv1.Panel1
            // 
            this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerAdv1.Panel1.Controls.Add(this.pnlWest);
            this.splitContainerAdv1.Panel1.Controls.Add(this.pnlEast);
            this.splitContainerAdv1.Panel1.Controls.Add(this.textBoxDiag);
            this.splitContainerAdv1.Panel1.Controls.Add(this.lblSelectPSMConfig);
            this.splitContainerAdv1.Panel1.Controls.Add(this.label1);
            this.splitContainerAdv1.Panel1.Controls.Add(this.grpSelectors);
            // 
            // splitContainerAdv1.Panel2
            // 
            this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerAdv1.Panel2.Controls.Add(this.lblExceptions);
            this.splitContainerAdv1.Panel2.Controls.Add(this.ctrlAnalogTimePlot);
            this.splitContainerAdv1.Size = new System.Drawing.Size(1664, 888);
            this.splitContainerAdv1.SplitterDistance = 744;
            this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2010;
            this.splitContainerAdv1.TabIndex = 15;
            this.splitContainerAdv1.Text = "splitContainerAdv1";
            // 
            // pnlWest
            // 
            this.pnlWest.AutoScroll = true;
            this.pnlWest.Controls.Add(this.ctrlSources);
            this.pnlWest.Controls.Add(this.ctrlLines);
            this.pnlWest.Controls.Add(this.ctrlCtVTs);
            this.pnlWest.Controls.Add(this.ctrlTransformer);
            this.pnlWest.Controls.Add(this.ctrlFaults);
            this.pnlWest.Controls.Add(this.ctrlSwitch);
            this.pnlWest.Location = new System.Drawing.Point(3, 3);
            this.pnlWest.Name = "pnlWest";
            this.pnlWest.Size = new System.Drawing.Size(703, 720);
            this.pnlWest.TabIndex = 41;
            // 
            // ctrlSources
            // 
            this.ctrlSources.Location = new System.Drawing.Point(5, 3);
            this.ctrlSources.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlSources.Name = "ctrlSources";
            this.ctrlSources.ParentDiagramControl = null;
            this.ctrlSources.Size = new System.Drawing.Size(713, 135);
            this.ctrlSources.TabIndex = 40;
            // 
            // ctrlLines
            // 
            this.ctrlLines.Location = new System.Drawing.Point(5, 143);
            this.ctrlLines.Name = "ctrlLines";
            this.ctrlLines.ParentDiagramControl = null;
            this.ctrlLines.Size = new System.Drawing.Size(853, 135);
            this.ctrlLines.TabIndex = 45;
            // 
            // ctrlCtVTs
            // 
            this.ctrlCtVTs.Location = new System.Drawing.Point(5, 283);
            this.ctrlCtVTs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlCtVTs.Name = "ctrlCtVTs";
            this.ctrlCtVTs.ParentDiagramControl = null;
            this.ctrlCtVTs.Size = new System.Drawing.Size(616, 135);
            this.ctrlCtVTs.TabIndex = 39;
            // 
            // ctrlTransformer
            // 
            this.ctrlTransformer.AutoSize = true;
            this.ctrlTransformer.Location = new System.Drawing.Point(5, 423);
            this.ctrlTransformer.Name = "ctrlTransformer";
            this.ctrlTransformer.ParentDiagramControl = null;
            this.ctrlTransformer.Size = new System.Drawing.Size(935, 112);
            this.ctrlTransformer.TabIndex = 43;
            // 
            // ctrlFaults
            // 
            this.ctrlFaults.Location = new System.Drawing.Point(5, 540);
            this.ctrlFaults.Name = "ctrlFaults";
            this.ctrlFaults.Size = new System.Drawing.Size(647, 112);
            this.ctrlFaults.TabIndex = 46;
            // 
            // ctrlSwitch
            // 
            this.ctrlSwitch.Location = new System.Drawing.Point(5, 657);
            this.ctrlSwitch.Name = "ctrlSwitch";
            this.ctrlSwitch.Size = new System.Drawing.Size(661, 135);
            this.ctrlSwitch.TabIndex = 44;
            // 
            // pnlEast
            // 
            this.pnlEast.AutoScroll = true;
            this.pnlEast.Controls.Add(this.ctrlTestPoints);
            this.pnlEast.Controls.Add(this.ctrlSystem);
            this.pnlEast.Controls.Add(this.ctrlBus);
            this.pnlEast.Controls.Add(this.ctrlBreaker);
            this.pnlEast.Controls.Add(this.ctrlMagnetizingComp);
            this.pnlEast.Location = new System.Drawing.Point(746, 152);
            this.pnlEast.Name = "pnlEast";
            this.pnlEast.Size = new System.Drawing.Size(555, 523);
            this.pnlEast.TabIndex = 40;
            // 
            // ctrlTestPoints
            // 
            this.ctrlTestPoints.Location = new System.Drawing.Point(5, 0);
            this.ctrlTestPoints.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlTestPoints.Name = "ctrlTestPoints";
            this.ctrlTestPoints.ParentDiagramControl = null;
            this.ctrlTestPoints.Size = new System.Drawing.Size(576, 135);
            this.ctrlTestPoints.TabIndex = 40;
            // 
            // ctrlSystem
            // 
            this.ctrlSystem.AutoSize = true;
            this.ctrlSystem.Location = new System.Drawing.Point(5, 151);
            this.ctrlSystem.Name = "ctrlSystem";
            this.ctrlSystem.Size = new System.Drawing.Size(246, 112);
            this.ctrlSystem.TabIndex = 42;
            // 
            // ctrlBus
            // 
            this.ctrlBus.AutoSize = true;
            this.ctrlBus.Location = new System.Drawing.Point(256, 140);
            this.ctrlBus.Name = "ctrlBus";
            this.ctrlBus.ParentDiagramControl = null;
            this.ctrlBus.Size = new System.Drawing.Size(238, 135);
            this.ctrlBus.TabIndex = 41;
            // 
            // ctrlMagnetizingComp
            // 
            this.ctrlMagnetizingComp.Location = new System.Drawing.Point(5, 420);
            this.ctrlMagnetizingComp.Name = "ctrlMagnetizingComp";
            this.ctrlMagnetizingComp.ParentDiagramControl = null;
            this.ctrlMagnetizingComp.Size = new System.Drawing.Size(536, 112);
            this.ctrlMagnetizingComp.TabIndex = 44;
            // 
            // textBoxDiag
            // 
            this.textBoxDiag.Location = new System.Drawing.Point(1002, 134);
            this.textBoxDiag.Multiline = true;
            this.textBoxDiag.Name = "textBoxDiag";
            this.textBoxDiag.Size = new System.Drawing.Size(241, 78);
            this.textBoxDiag.TabIndex = 24;
            this.textBoxDiag.Text = "This is to display diagnostic info from the diagram control and can be deleted";
            // 
            // lblSelectPSMConfig
            // 
            this.lblSelectPSMConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectPSMConfig.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectPSMConfig.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectPSMConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblSelectPSMConfig.Location = new System.Drawing.Point(638, 58);
            this.lblSelectPSMConfig.Name = "lblSelectPSMConfig";
            this.lblSelectPSMConfig.Size = new System.Drawing.Size(990, 19);
            this.lblSelectPSMConfig.TabIndex = 22;
            this.lblSelectPSMConfig.Text = "$Select a Power System Configuration, above";
            this.lblSelectPSMConfig.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label1.Location = new System.Drawing.Point(754, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(410, 28);
            this.label1.TabIndex = 20;
            this.label1.Text = "<PSMDiagramPanel gets placed here at runtime>";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            // 
            // grpSelectors
            // 
            this.grpSelectors.Controls.Add(this.lblModel);
            this.grpSelectors.Controls.Add(this.cmbModel);
            this.grpSelectors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpSelectors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.grpSelectors.Location = new System.Drawing.Point(712, -4);
            this.grpSelectors.Name = "grpSelectors";
            this.grpSelectors.Size = new System.Drawing.Size(487, 49);
            this.grpSelectors.TabIndex = 19;
            this.grpSelectors.TabStop = false;
            // 
            // lblModel
            // 
            this.lblModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(51, 19);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(141, 14);
            this.lblModel.TabIndex = 3;
            this.lblModel.Text = "$Model Configuration";
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.DropDownWidth = 200;
            this.cmbModel.FlatStyle = Syncfusion.Windows.Forms.Tools.ComboFlatStyle.Flat;
            this.cmbModel.IntegralHeight = false;
            this.cmbModel.Location = new System.Drawing.Point(197, 15);
            this.cmbModel.MaxDropDownItems = 16;
            this.cmbModel.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(285, 22);
            this.cmbModel.TabIndex = 1;
            // 
            // lblExceptions
            // 
            this.lblExceptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExceptions.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExceptions.ForeColor = System.Drawing.Color.Red;
            this.lblExceptions.Location = new System.Drawing.Point(1205, 0);
            this.lblExceptions.Name = "lblExceptions";
            this.lblExceptions.Size = new System.Drawing.Size(456, 24);
            this.lblExceptions.TabIndex = 2;
            this.lblExceptions.Text = "label2";
            this.lblExceptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctrlAnalogTimePlot
            // 
            this.ctrlAnalogTimePlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlAnalogTimePlot.Location = new System.Drawing.Point(0, 0);
            this.ctrlAnalogTimePlot.Margin = new System.Windows.Forms.Padding(3, 166, 3, 166);
            this.ctrlAnalogTimePlot.Name = "ctrlAnalogTimePlot";
            this.ctrlAnalogTimePlot.PlotTitle = "Label";
            this.ctrlAnalogTimePlot.PretriggerCount = 0;
            this.ctrlAnalogTimePlot.SamplePeriod_µs = 100D;
            this.ctrlAnalogTimePlot.Size = new System.Drawing.Size(1664, 137);
            this.ctrlAnalogTimePlot.TabIndex = 1;
            // 
            // flowLayoutWest
            // 
            this.flowLayoutWest.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Near;
            this.flowLayoutWest.ContainerControl = this.pnlWest;
            this.flowLayoutWest.HorzNearMargin = 5;
            this.flowLayoutWest.TopMargin = 3;
            // 
            // flowLayoutEast
            // 
            this.flowLayoutEast.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Near;
            this.flowLayoutEast.ContainerControl = this.pnlEast;
            this.flowLayoutEast.HorzNearMargin = 5;
            // 
            // ctrlBreaker
            // 
            this.ctrlBreaker.AutoSize = true;
            this.ctrlBreaker.Location = new System.Drawing.Point(5, 280);
            this.ctrlBreaker.Name = "ctrlBreaker";
            this.ctrlBreaker.ParentDiagramControl = null;
            this.ctrlBreaker.Size = new System.Drawing.Size(446, 135);
            this.ctrlBreaker.TabIndex = 45;
            // 
            // TransformerOverviewPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainerAdv1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TransformerOverviewPanel";
            this.Size = new System.Drawing.Size(1664, 888);
            this.splitContainerAdv1.Panel1.ResumeLayout(false);
            this.splitContainerAdv1.Panel1.PerformLayout();
            this.splitContainerAdv1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
            this.splitContainerAdv1.ResumeLayout(false);
            this.pnlWest.ResumeLayout(false);
            this.pnlWest.PerformLayout();
            this.pnlEast.ResumeLayout(false);
            this.pnlEast.PerformLayout();
            this.grpSelectors.ResumeLayout(false);
            this.grpSelectors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutWest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutEast)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Owns the non-visual components created in InitializeComponent and is released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainerAdv splitContainerAdv1;
        private Obsaro.Plotting.UI.StackedAnalogTimePlot ctrlAnalogTimePlot;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cmbModel;
        private System.Windows.Forms.GroupBox grpSelectors;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDiag;
        private System.Windows.Forms.Label lblExceptions;
        private System.Windows.Forms.Panel pnlWest;
        private SwitchControl ctrlSwitch;
        private SourcesControl ctrlSources;
        private InstrumentTransformerControl ctrlCtVTs;
        private TransformerControl ctrlTransformer;
        private System.Windows.Forms.Panel pnlEast;
        private SystemControl ctrlSystem;
        private BussesControl ctrlBus;
        private TestPointsControl ctrlTestPoints;
        private MagnetizingComponentControl ctrlMagnetizingComp;
        private System.Windows.Forms.Label lblSelectPSMConfig;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutWest;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutEast;
        private LinesControl ctrlLines;
        private FaultsControl ctrlFaults;
        private CircuitBreakerControl ctrlBreaker;
        #endregion


    }

}
