/*
 * Outer tab panel that hosts the instrument, tools and calibration inner tabs. The constructor
 * creates the designer container and then builds the tabs. Each activation re-reads the
 * dispatcher's EnableCalibration flag to show or hide the calibration tab.
 */
using System.Drawing;
using System.Windows.Forms;

using Obsaro.UI.OuterTabPanels;
using Obsaro.F6.LocalizedStrings;


namespace Obsaro.F6.UI
{
    public class InstrumentsTabPanel : OuterTabPanelBase
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// bEnableF2 is only passed through to the F6InstrumentPanel built in BuildUI.
        /// </summary>
        public InstrumentsTabPanel(bool bEnableF2 = false)
        {
            InitializeComponent();
            BuildUI(bEnableF2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        # region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        private void BuildUI( bool bEnableF2 )
        {
			this.MaxInnerTabControlSize = new Size(1000, 750);
            this.HintText = SR.HintInstruments;

            // Each tab is tagged with an EF6InstrumentTab value, so that it can later be found by
            // selector, as LicenseUpdated does for the calibration tab.
            AddInnerTabPanel(new F6InstrumentPanel(true, bEnableF2), SR.Instr_F6Tab, EF6InstrumentTab.F6150);

			// Tools
			this.AddInnerTabPanel(new F6ToolsPanel(), SR.Instr_ToolTab, EF6InstrumentTab.Tools);

            this.AddInnerTabPanel(new F6CalibrationPanel(), SR.Instr_Calibration, EF6InstrumentTab.Calibration);
        }

        #region IGenericTabPageCreator Members

        public override void OnActivated()
        {
            base.OnActivated();

            // Visibility is refreshed on every activation, so a change to EnableCalibration takes
            // effect the next time the panel is shown.
            LicenseUpdated();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the dispatcher is not an F6Dispatcher, and the
        /// lookup relies on the calibration tab added in BuildUI being present.
        /// </summary>
        private void LicenseUpdated()
        {
            (this.FindInnerTabPageBySelector(EF6InstrumentTab.Calibration)).TabVisible = ((F6Dispatcher)this.Dispatcher).EnableCalibration;
        }

        #endregion
    }
}
