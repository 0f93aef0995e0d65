namespace Obsaro.PSLib.UI
{
    partial class DiffPointsPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.diffPointsGrid1 = new Obsaro.PSLib.UI.DiffPointsGrid();
            this.f6tPointsPlotBase1 = new Obsaro.PSLib.F6TestPointsPlotBase();
            this.grpTestElements = new System.Windows.Forms.GroupBox();
            this.chkA = new System.Windows.Forms.CheckBox();
            this.chkB = new System.Windows.Forms.CheckBox();
            this.chkC = new System.Windows.Forms.CheckBox();
            this.chkABC = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbIbiasIdiff = new System.Windows.Forms.RadioButton();
            this.rbIpIs = new System.Windows.Forms.RadioButton();
            this.rbIp1Is1 = new System.Windows.Forms.RadioButton();
            this.flowLayoutRun = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.flowLayoutChar = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.grpTestElements.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutChar)).BeginInit();
            this.SuspendLayout();
            // 
            // diffPointsGrid1
            // 
            this.diffPointsGrid1.BackColor = System.Drawing.Color.AliceBlue;
            this.diffPointsGrid1.IsHistory = false;
            this.diffPointsGrid1.Location = new System.Drawing.Point(17, 14);
            this.diffPointsGrid1.Name = "diffPointsGrid1";
            this.diffPointsGrid1.Size = new System.Drawing.Size(441, 402);
            this.diffPointsGrid1.TabIndex = 0;
            // 
            // f6tPointsPlotBase1
            // 
            this.f6tPointsPlotBase1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.f6tPointsPlotBase1.IsHistory = false;
            this.f6tPointsPlotBase1.Location = new System.Drawing.Point(494, 14);
            this.f6tPointsPlotBase1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.f6tPointsPlotBase1.Name = "f6tPointsPlotBase1";
            this.f6tPointsPlotBase1.ReferenceFrequency = 0;
            this.f6tPointsPlotBase1.Size = new System.Drawing.Size(528, 402);
            this.f6tPointsPlotBase1.TabIndex = 1;
            // 
            // grpTestElements
            // 
            this.grpTestElements.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpTestElements.Controls.Add(this.chkA);
            this.grpTestElements.Controls.Add(this.chkB);
            this.grpTestElements.Controls.Add(this.chkC);
            this.grpTestElements.Controls.Add(this.chkABC);
            this.grpTestElements.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpTestElements.ForeColor = System.Drawing.Color.Navy;
            this.grpTestElements.Location = new System.Drawing.Point(132, 443);
            this.grpTestElements.Name = "grpTestElements";
            this.grpTestElements.Size = new System.Drawing.Size(211, 55);
            this.grpTestElements.TabIndex = 2;
            this.grpTestElements.TabStop = false;
            this.grpTestElements.Text = "Run these elements";
            // 
            // chkA
            // 
            this.chkA.AutoSize = true;
            this.chkA.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkA.ForeColor = System.Drawing.Color.Black;
            this.chkA.Location = new System.Drawing.Point(15, 22);
            this.chkA.Name = "chkA";
            this.chkA.Size = new System.Drawing.Size(35, 20);
            this.chkA.TabIndex = 0;
            this.chkA.Text = "A";
            this.chkA.UseVisualStyleBackColor = true;
            // 
            // chkB
            // 
            this.chkB.AutoSize = true;
            this.chkB.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkB.ForeColor = System.Drawing.Color.Black;
            this.chkB.Location = new System.Drawing.Point(60, 22);
            this.chkB.Name = "chkB";
            this.chkB.Size = new System.Drawing.Size(34, 20);
            this.chkB.TabIndex = 3;
            this.chkB.Text = "B";
            this.chkB.UseVisualStyleBackColor = true;
            // 
            // chkC
            // 
            this.chkC.AutoSize = true;
            this.chkC.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkC.ForeColor = System.Drawing.Color.Black;
            this.chkC.Location = new System.Drawing.Point(104, 22);
            this.chkC.Name = "chkC";
            this.chkC.Size = new System.Drawing.Size(35, 20);
            this.chkC.TabIndex = 2;
            this.chkC.Text = "C";
            this.chkC.UseVisualStyleBackColor = true;
            // 
            // chkABC
            // 
            this.chkABC.AutoSize = true;
            this.chkABC.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkABC.ForeColor = System.Drawing.Color.Black;
            this.chkABC.Location = new System.Drawing.Point(149, 22);
            this.chkABC.Name = "chkABC";
            this.chkABC.Size = new System.Drawing.Size(50, 20);
            this.chkABC.TabIndex = 0;
            this.chkABC.Text = "ABC";
            this.chkABC.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.rbIbiasIdiff);
            this.groupBox2.Controls.Add(this.rbIpIs);
            this.groupBox2.Controls.Add(this.rbIp1Is1);
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.Navy;
            this.groupBox2.Location = new System.Drawing.Point(579, 443);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(359, 55);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Characteristic Type";
            // 
            // rbIbiasIdiff
            // 
            this.rbIbiasIdiff.AutoSize = true;
            this.rbIbiasIdiff.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbIbiasIdiff.ForeColor = System.Drawing.Color.Black;
            this.rbIbiasIdiff.Location = new System.Drawing.Point(15, 22);
            this.rbIbiasIdiff.Name = "rbIbiasIdiff";
            this.rbIbiasIdiff.Size = new System.Drawing.Size(95, 20);
            this.rbIbiasIdiff.TabIndex = 2;
            this.rbIbiasIdiff.TabStop = true;
            this.rbIbiasIdiff.Text = "Ibias vs Idiff\r\n";
            this.rbIbiasIdiff.UseVisualStyleBackColor = true;
            // 
            // rbIpIs
            // 
            this.rbIpIs.AutoSize = true;
            this.rbIpIs.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbIpIs.ForeColor = System.Drawing.Color.Black;
            this.rbIpIs.Location = new System.Drawing.Point(120, 22);
            this.rbIpIs.Name = "rbIpIs";
            this.rbIpIs.Size = new System.Drawing.Size(67, 20);
            this.rbIpIs.TabIndex = 1;
            this.rbIpIs.TabStop = true;
            this.rbIpIs.Text = "Ip vs Is";
            this.rbIpIs.UseVisualStyleBackColor = true;
            // 
            // rbIp1Is1
            // 
            this.rbIp1Is1.AutoSize = true;
            this.rbIp1Is1.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbIp1Is1.ForeColor = System.Drawing.Color.Black;
            this.rbIp1Is1.Location = new System.Drawing.Point(197, 22);
            this.rbIp1Is1.Name = "rbIp1Is1";
            this.rbIp1Is1.Size = new System.Drawing.Size(73, 20);
            this.rbIp1Is1.TabIndex = 0;
            this.rbIp1Is1.TabStop = true;
            this.rbIp1Is1.Text = "Ip\' vs Is\'";
            this.rbIp1Is1.UseVisualStyleBackColor = true;
            // 
            // flowLayoutRun
            // 
            this.flowLayoutRun.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Justified;
            this.flowLayoutRun.ContainerControl = this.grpTestElements;
            this.flowLayoutRun.HGap = 10;
            this.flowLayoutRun.HorzNearMargin = 15;
            this.flowLayoutRun.TopMargin = 22;
            // 
            // flowLayoutChar
            // 
            this.flowLayoutChar.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Justified;
            this.flowLayoutChar.ContainerControl = this.groupBox2;
            this.flowLayoutChar.HGap = 10;
            this.flowLayoutChar.HorzNearMargin = 15;
            this.flowLayoutChar.TopMargin = 22;
            // 
            // DiffPointsPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpTestElements);
            this.Controls.Add(this.diffPointsGrid1);
            this.Controls.Add(this.f6tPointsPlotBase1);
            this.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DiffPointsPanel";
            this.Size = new System.Drawing.Size(1024, 519);
            this.grpTestElements.ResumeLayout(false);
            this.grpTestElements.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutChar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DiffPointsGrid diffPointsGrid1;
        #region Controls

        private F6TestPointsPlotBase f6tPointsPlotBase1;
        private System.Windows.Forms.GroupBox grpTestElements;
        private System.Windows.Forms.CheckBox chkA;
        private System.Windows.Forms.CheckBox chkB;
        private System.Windows.Forms.CheckBox chkC;
        private System.Windows.Forms.CheckBox chkABC;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbIbiasIdiff;
        private System.Windows.Forms.RadioButton rbIpIs;
        private System.Windows.Forms.RadioButton rbIp1Is1;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutRun;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutChar;

        #endregion
    }
}
