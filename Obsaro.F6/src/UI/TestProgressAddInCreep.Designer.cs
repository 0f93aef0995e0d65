namespace Obsaro.F6.UI
{
    partial class TestProgressAddInCreep
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel;
        private Syncfusion.Windows.Forms.Tools.ButtonEdit btnEdit1;
        private Obsaro.UI.Shared.HintPanelButton btnNoOp;
        private Obsaro.UI.Shared.HintPanelButton btnSense;
        private Syncfusion.Windows.Forms.Tools.ButtonEditChildButton btnUp;
        private Syncfusion.Windows.Forms.Tools.ButtonEditChildButton btnDn;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestProgressAddInCreep));
            this.gradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.btnNoOp = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnSense = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnEdit1 = new Syncfusion.Windows.Forms.Tools.ButtonEdit();
            this.btnUp = new Syncfusion.Windows.Forms.Tools.ButtonEditChildButton();
            this.btnDn = new Syncfusion.Windows.Forms.Tools.ButtonEditChildButton();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel)).BeginInit();
            this.gradientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit1)).BeginInit();
            this.btnEdit1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel
            // 
            this.gradientPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(248, 218, 122), System.Drawing.Color.FromArgb(255, 255, 192));
            this.gradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.gradientPanel.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Outset;
            this.gradientPanel.Controls.Add(this.btnNoOp);
            this.gradientPanel.Controls.Add(this.btnSense);
            this.gradientPanel.Controls.Add(this.btnEdit1);
            this.gradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel.Name = "gradientPanel";
            this.gradientPanel.Size = new System.Drawing.Size(202, 115);
            this.gradientPanel.TabIndex = 8;
            // 
            // btnNoOp
            // 
            this.btnNoOp.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnNoOp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNoOp.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnNoOp.Location = new System.Drawing.Point(84, 77);
            this.btnNoOp.Name = "btnNoOp";
            this.btnNoOp.Size = new System.Drawing.Size(86, 28);
            this.btnNoOp.TabIndex = 2;
            this.btnNoOp.Tag = "FAIL";
            this.btnNoOp.Text = "$No Op";
            this.btnNoOp.UseVisualStyleBackColor = true;
            // 
            // btnSense
            // 
            this.btnSense.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnSense.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSense.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnSense.Location = new System.Drawing.Point(22, 44);
            this.btnSense.Name = "btnSense";
            this.btnSense.Size = new System.Drawing.Size(148, 28);
            this.btnSense.TabIndex = 1;
            this.btnSense.Tag = "SENSE";
            this.btnSense.Text = "$Manual Sense";
            this.btnSense.UseVisualStyleBackColor = true;
            // 
            // btnEdit1
            // 
            this.btnEdit1.Buttons.Add(this.btnUp);
            this.btnEdit1.Buttons.Add(this.btnDn);
            this.btnEdit1.Controls.Add(this.btnDn);
            this.btnEdit1.Controls.Add(this.btnUp);
            this.btnEdit1.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit1.Location = new System.Drawing.Point(22, 6);
            this.btnEdit1.MetroColor = System.Drawing.Color.Empty;
            this.btnEdit1.Name = "btnEdit1";
            this.btnEdit1.Size = new System.Drawing.Size(148, 31);
            this.btnEdit1.TabIndex = 0;
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnUp.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Up;
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Name = "btnUp";
            this.btnUp.PreferredWidth = 18;
            this.btnUp.TabIndex = 1;
            this.btnUp.Tag = "UP";
            // 
            // btnDn
            // 
            this.btnDn.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnDn.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Down;
            this.btnDn.Image = ((System.Drawing.Image)(resources.GetObject("btnDn.Image")));
            this.btnDn.Name = "btnDn";
            this.btnDn.PreferredWidth = 18;
            this.btnDn.TabIndex = 2;
            this.btnDn.Tag = "DN";
            // 
            // TestProgressAddInCreep
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gradientPanel);
            this.Name = "TestProgressAddInCreep";
            this.Size = new System.Drawing.Size(202, 115);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel)).EndInit();
            this.gradientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit1)).EndInit();
            this.btnEdit1.ResumeLayout(false);
            this.btnEdit1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
