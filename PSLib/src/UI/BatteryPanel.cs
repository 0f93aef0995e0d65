using System.Windows.Forms;

using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.UI
{
    /// -----------------------------------------------------------------------------------
    /// <summary>
    /// Outer panel for battery tests: battery step and notes tabs.
    /// </summary>
    /// -----------------------------------------------------------------------------------
    public class BatteryPanel : TestDetailsOuterPanelBase
    {
        /// <summary>
        /// Designer components
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Constructor and Destructor

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Constructor for the outer panel of battery tests.
        /// </summary>
        /// -------------------------------------------------------------------------------
        public BatteryPanel()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion // Constructor and Destructor

        #region Framework-specific

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Add the attached top-level panels for the panel.
        /// </summary>
        /// -------------------------------------------------------------------------------
        protected override void BuildUI()
        {
            // Add sub-panels
            AddInnerTabPanel(new BatteryStepPanel(), SR.CommonTab_Battery, ECommonInnerTabs.Battery);
            // Battery is added before Notes. Both inner tabs are added before base.BuildUI runs.
            AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);

            base.BuildUI();

            // Runs after base.BuildUI, so any hint text the base sets is replaced with an empty
            // string.
            HintText = string.Empty;
        }

        #endregion

        #region Clean up

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// -------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // The same as "disposing && components != null". The designer container is disposed
            // only on an explicit Dispose, never from a finalizer.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
        #region Panel Definition (Designer)

        /// -------------------------------------------------------------------------------
        /// <summary>
        /// Instantiate and lay out the inner controls of the panel using the Visual
        /// Studio Forms Designer.
        /// </summary>
        /// -------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
		}

        #endregion // Panel Definition (Designer)
    }
}
