namespace Obsaro.F6.UI
{
    partial class TestProgressAddInCP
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
            this.gradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.lblStep = new System.Windows.Forms.Label();
            this.lblRamp = new System.Windows.Forms.Label();
            this.rbFine = new System.Windows.Forms.RadioButton();
            this.rbCoarse = new System.Windows.Forms.RadioButton();
            this.btnRampDown = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnRampUp = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnStepDown = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnStepUp = new Syncfusion.Windows.Forms.ButtonAdv();
            this.pnlButtonBG = new System.Windows.Forms.Panel();
            this.btnStopAll = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnPulse = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnSystemOut = new Obsaro.UI.Shared.HintPanelButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel)).BeginInit();
            this.gradientPanel.SuspendLayout();
            this.pnlButtonBG.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel
            // 
            this.gradientPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(218)))), ((int)(((byte)(122))))), System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192))))));
            this.gradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.gradientPanel.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Outset;
            this.gradientPanel.Controls.Add(this.lblStep);
            this.gradientPanel.Controls.Add(this.lblRamp);
            this.gradientPanel.Controls.Add(this.rbFine);
            this.gradientPanel.Controls.Add(this.rbCoarse);
            this.gradientPanel.Controls.Add(this.btnRampDown);
            this.gradientPanel.Controls.Add(this.btnRampUp);
            this.gradientPanel.Controls.Add(this.btnStepDown);
            this.gradientPanel.Controls.Add(this.btnStepUp);
            this.gradientPanel.Controls.Add(this.pnlButtonBG);
            this.gradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel.Font = new System.Drawing.Font("Tahoma", 9.980198F);
            this.gradientPanel.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel.Name = "gradientPanel";
            this.gradientPanel.Size = new System.Drawing.Size(330, 126);
            this.gradientPanel.TabIndex = 8;
            // 
            // lblStep
            // 
            this.lblStep.AutoSize = true;
            this.lblStep.BackColor = System.Drawing.Color.Transparent;
            this.lblStep.Font = new System.Drawing.Font("Tahoma", 10.69307F);
            this.lblStep.ForeColor = System.Drawing.Color.Navy;
            this.lblStep.Location = new System.Drawing.Point(198, 37);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(40, 19);
            this.lblStep.TabIndex = 40;
            this.lblStep.Text = "Step";
            // 
            // lblRamp
            // 
            this.lblRamp.AutoSize = true;
            this.lblRamp.BackColor = System.Drawing.Color.Transparent;
            this.lblRamp.Font = new System.Drawing.Font("Tahoma", 10.69307F);
            this.lblRamp.ForeColor = System.Drawing.Color.Navy;
            this.lblRamp.Location = new System.Drawing.Point(260, 37);
            this.lblRamp.Name = "lblRamp";
            this.lblRamp.Size = new System.Drawing.Size(50, 19);
            this.lblRamp.TabIndex = 39;
            this.lblRamp.Text = "Ramp";
            // 
            // rbFine
            // 
            this.rbFine.AutoSize = true;
            this.rbFine.BackColor = System.Drawing.Color.Transparent;
            this.rbFine.Location = new System.Drawing.Point(194, 93);
            this.rbFine.Name = "rbFine";
            this.rbFine.Size = new System.Drawing.Size(50, 21);
            this.rbFine.TabIndex = 38;
            this.rbFine.TabStop = true;
            this.rbFine.Text = "Fine";
            this.rbFine.UseVisualStyleBackColor = false;
            // 
            // rbCoarse
            // 
            this.rbCoarse.AutoSize = true;
            this.rbCoarse.BackColor = System.Drawing.Color.Transparent;
            this.rbCoarse.Checked = true;
            this.rbCoarse.Location = new System.Drawing.Point(256, 93);
            this.rbCoarse.Name = "rbCoarse";
            this.rbCoarse.Size = new System.Drawing.Size(68, 21);
            this.rbCoarse.TabIndex = 36;
            this.rbCoarse.TabStop = true;
            this.rbCoarse.Text = "Coarse";
            this.rbCoarse.UseVisualStyleBackColor = false;
            // 
            // btnRampDown
            // 
            this.btnRampDown.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnRampDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRampDown.Font = new System.Drawing.Font("Arial Narrow", 18F);
            this.btnRampDown.Location = new System.Drawing.Point(264, 60);
            this.btnRampDown.Name = "btnRampDown";
            this.btnRampDown.Size = new System.Drawing.Size(43, 30);
            this.btnRampDown.TabIndex = 35;
            this.btnRampDown.Text = " ▼";
            // 
            // btnRampUp
            // 
            this.btnRampUp.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnRampUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRampUp.Font = new System.Drawing.Font("Arial Narrow", 18F);
            this.btnRampUp.Location = new System.Drawing.Point(264, 5);
            this.btnRampUp.Name = "btnRampUp";
            this.btnRampUp.Size = new System.Drawing.Size(43, 30);
            this.btnRampUp.TabIndex = 34;
            this.btnRampUp.Text = " ▲";
            // 
            // btnStepDown
            // 
            this.btnStepDown.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnStepDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnStepDown.Font = new System.Drawing.Font("Arial Narrow", 18F);
            this.btnStepDown.Location = new System.Drawing.Point(197, 60);
            this.btnStepDown.Name = "btnStepDown";
            this.btnStepDown.Size = new System.Drawing.Size(43, 30);
            this.btnStepDown.TabIndex = 33;
            this.btnStepDown.Text = " ▼";
            // 
            // btnStepUp
            // 
            this.btnStepUp.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnStepUp.ButtonType = Syncfusion.Windows.Forms.Tools.ButtonTypes.Toggle;
            this.btnStepUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnStepUp.Font = new System.Drawing.Font("Arial Narrow", 18F);
            this.btnStepUp.Location = new System.Drawing.Point(197, 5);
            this.btnStepUp.Name = "btnStepUp";
            this.btnStepUp.Size = new System.Drawing.Size(43, 30);
            this.btnStepUp.TabIndex = 32;
            this.btnStepUp.Text = " ▲";
            // 
            // pnlButtonBG
            // 
            this.pnlButtonBG.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonBG.Controls.Add(this.btnStopAll);
            this.pnlButtonBG.Controls.Add(this.btnPulse);
            this.pnlButtonBG.Controls.Add(this.btnSystemOut);
            this.pnlButtonBG.Location = new System.Drawing.Point(13, 4);
            this.pnlButtonBG.Name = "pnlButtonBG";
            this.pnlButtonBG.Size = new System.Drawing.Size(168, 113);
            this.pnlButtonBG.TabIndex = 31;
            // 
            // btnStopAll
            // 
            this.btnStopAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnStopAll.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnStopAll.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnStopAll.Location = new System.Drawing.Point(7, 78);
            this.btnStopAll.Name = "btnStopAll";
            this.btnStopAll.Size = new System.Drawing.Size(154, 30);
            this.btnStopAll.TabIndex = 26;
            this.btnStopAll.Text = "$Stop All";
            this.btnStopAll.UseVisualStyleBackColor = true;
            // 
            // btnPulse
            // 
            this.btnPulse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnPulse.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnPulse.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnPulse.Location = new System.Drawing.Point(7, 42);
            this.btnPulse.Name = "btnPulse";
            this.btnPulse.Size = new System.Drawing.Size(154, 30);
            this.btnPulse.TabIndex = 25;
            this.btnPulse.Text = "$Pulse";
            this.btnPulse.UseVisualStyleBackColor = true;
            // 
            // btnSystemOut
            // 
            this.btnSystemOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnSystemOut.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnSystemOut.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnSystemOut.Location = new System.Drawing.Point(7, 6);
            this.btnSystemOut.Name = "btnSystemOut";
            this.btnSystemOut.Size = new System.Drawing.Size(154, 30);
            this.btnSystemOut.TabIndex = 22;
            this.btnSystemOut.Text = "$Apply Outputs";
            this.btnSystemOut.UseVisualStyleBackColor = true;
            // 
            // TestProgressAddInCP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gradientPanel);
            this.Name = "TestProgressAddInCP";
            this.Size = new System.Drawing.Size(330, 126);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel)).EndInit();
            this.gradientPanel.ResumeLayout(false);
            this.gradientPanel.PerformLayout();
            this.pnlButtonBG.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel;
        public System.Windows.Forms.Panel pnlButtonBG;
        public Obsaro.UI.Shared.HintPanelButton btnPulse;
        public Obsaro.UI.Shared.HintPanelButton btnSystemOut;
        public Obsaro.UI.Shared.HintPanelButton btnStopAll;
        public System.Windows.Forms.RadioButton rbFine;
        public System.Windows.Forms.RadioButton rbCoarse;
        public System.Windows.Forms.Label lblStep;
        public System.Windows.Forms.Label lblRamp;
        public Syncfusion.Windows.Forms.ButtonAdv btnStepDown;
        public Syncfusion.Windows.Forms.ButtonAdv btnStepUp;
        public Syncfusion.Windows.Forms.ButtonAdv btnRampDown;
        public Syncfusion.Windows.Forms.ButtonAdv btnRampUp;
    }
}
