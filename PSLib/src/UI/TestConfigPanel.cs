using System.ComponentModel;
using System.Windows.Forms;


namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Configuration tab of the directional and V/Hz characteristic test panels; like TestPointsPanel it
    /// sets only its designer name and size.
    /// </summary>
    public class TestConfigPanel : PSLeafPanelBase
    {
        private System.ComponentModel.IContainer components;

        public TestConfigPanel():base()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TestConfigPanel
            // 
            this.Name = "TestConfigPanel";
            this.Size = new System.Drawing.Size(923, 631);
            this.ResumeLayout(false);

        }

    }
}
