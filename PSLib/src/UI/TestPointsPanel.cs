/*
 * A leaf panel with no child controls of its own; the constructor runs InitializeComponent, which
 * only names and sizes the panel, and Dispose releases the components container, if set, before
 * calling the base.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace Obsaro.PSLib.UI
{
    public class TestPointsPanel : PSLeafPanelBase
    {
        private System.ComponentModel.IContainer components;

        public TestPointsPanel():base()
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
            // TestPointsPanel
            // 
            this.Name = "TestPointsPanel";
            this.Size = new System.Drawing.Size(923, 631);
            this.ResumeLayout(false);

        }

    }
}
