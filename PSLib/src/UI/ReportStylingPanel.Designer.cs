using Obsaro.UI.Shared;

namespace Obsaro.PSLib.UI
{
    public partial class ReportStylingPanel
    {
        #region - - - - - - - - - - Other members (Component Designer Generated) - - - - - - - - - -

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ctrlStyling = new Obsaro.F6.UI.ReportStylingControl();
            this.SuspendLayout();
            // 
            // ctrlStyling
            // 
            this.ctrlStyling.Footer = "";
            this.ctrlStyling.Header = "";
            this.ctrlStyling.IconFile = "";
            this.ctrlStyling.Location = new System.Drawing.Point(4, 4);
            this.ctrlStyling.Name = "ctrlStyling";
            this.ctrlStyling.Size = new System.Drawing.Size(580, 320);
            this.ctrlStyling.SkipPg1Footer = false;
            this.ctrlStyling.SkipPg1Header = true;
            this.ctrlStyling.TabIndex = 43;
            // 
            // ReportStylingPanel
            // 
            this.Controls.Add(this.ctrlStyling);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ReportStylingPanel";
            this.Size = new System.Drawing.Size(1143, 708);
            this.ResumeLayout(false);

        }

        private Obsaro.F6.UI.ReportStylingControl ctrlStyling;

        #endregion
    }
}
