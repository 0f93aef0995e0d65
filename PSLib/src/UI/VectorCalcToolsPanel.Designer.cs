namespace Obsaro.PSLib.UI
{
    partial class VectorCalcToolsPanel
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
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.btnLaunch = new Obsaro.UI.Shared.HintPanelButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.SuspendLayout();
            // 
            // borderLayout1
            // 
            this.borderLayout1.HGap = 0;
            this.borderLayout1.HorzFarMargin = 10;
            this.borderLayout1.HorzNearMargin = 10;
            this.borderLayout1.TopMargin = 5;
            this.borderLayout1.VGap = 10;
            // 
            // btnLaunch
            // 
            this.btnLaunch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnLaunch.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLaunch.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnLaunch.Location = new System.Drawing.Point(21, 37);
            this.btnLaunch.Name = "btnLaunch";
            this.btnLaunch.Size = new System.Drawing.Size(364, 54);
            this.btnLaunch.TabIndex = 17;
            this.btnLaunch.Text = "$Launch Vector Calculator";
            this.btnLaunch.UseVisualStyleBackColor = false;
            // 
            // VectorCalcToolsPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.btnLaunch);
            this.Name = "VectorCalcToolsPanel";
            this.Size = new System.Drawing.Size(407, 194);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
        private Obsaro.UI.Shared.HintPanelButton btnLaunch;
    }
}
