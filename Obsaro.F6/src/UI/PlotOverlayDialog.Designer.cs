namespace Obsaro.F6.UI
{
    partial class PlotOverlayDialog
    {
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
            this.pltDifferentialPlot = new Obsaro.F6.UI.DiffPointsPlot();
            this.pltImpedancePlot = new Obsaro.F6.UI.ImpedPointsPlot();
            this.pltDirectionalPlot = new Obsaro.F6.UI.DirectionalPlot();
            this.pltIVFPlot = new Obsaro.F6.UI.IVFPointsPlot();
            this.SuspendLayout();
            // 
            // pltDifferentialPlot
            // 
            this.pltDifferentialPlot.IsHistory = false;
            this.pltDifferentialPlot.Location = new System.Drawing.Point(461, 11);
            this.pltDifferentialPlot.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pltDifferentialPlot.Name = "pltDifferentialPlot";
            this.pltDifferentialPlot.ReferenceFrequency = 0D;
            this.pltDifferentialPlot.Size = new System.Drawing.Size(430, 300);
            this.pltDifferentialPlot.TabIndex = 3;
            // 
            // pltImpedancePlot
            // 
            this.pltImpedancePlot.IsHistory = false;
            this.pltImpedancePlot.Location = new System.Drawing.Point(12, 11);
            this.pltImpedancePlot.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pltImpedancePlot.Name = "pltImpedancePlot";
            this.pltImpedancePlot.ReferenceFrequency = 0D;
            this.pltImpedancePlot.Size = new System.Drawing.Size(405, 300);
            this.pltImpedancePlot.TabIndex = 2;
            // 
            // pltDirectionalPlot
            // 
            this.pltDirectionalPlot.IsHistory = false;
            this.pltDirectionalPlot.Location = new System.Drawing.Point(461, 316);
            this.pltDirectionalPlot.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pltDirectionalPlot.Name = "pltDirectionalPlot";
            this.pltDirectionalPlot.ReferenceFrequency = 0D;
            this.pltDirectionalPlot.Size = new System.Drawing.Size(430, 300);
            this.pltDirectionalPlot.TabIndex = 4;
            // 
            // pltIVFPlot
            // 
            this.pltIVFPlot.IsHistory = false;
            this.pltIVFPlot.Location = new System.Drawing.Point(10, 323);
            this.pltIVFPlot.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pltIVFPlot.Name = "pltIVFPlot";
            this.pltIVFPlot.ReferenceFrequency = 0D;
            this.pltIVFPlot.Size = new System.Drawing.Size(430, 300);
            this.pltIVFPlot.TabIndex = 5;
            // 
            // ZCharPlotDialog
            // 
            this.ClientSize = new System.Drawing.Size(901, 632);
            this.Controls.Add(this.pltIVFPlot);
            this.Controls.Add(this.pltDirectionalPlot);
            this.Controls.Add(this.pltDifferentialPlot);
            this.Controls.Add(this.pltImpedancePlot);
            this.Name = "ZCharPlotDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
