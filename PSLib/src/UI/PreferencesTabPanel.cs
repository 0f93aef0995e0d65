/*
 * Builds a preferences panel whose constructor runs the designer layout step and then adds the
 * inner tabs. The layout step sizes the inherited inner form and tab control while initialization
 * and layout are suspended. BuildUI then caps the inner tab size, sets the hint text and adds the
 * tab panels in a fixed order, including one tab only when PWeb is supported.
 */
using Obsaro.Plotting.UI;
using Obsaro.PSLib.LocalizedStrings;
using System.ComponentModel;
using System.Drawing;

namespace Obsaro.PSLib.UI
{
    public class PreferencesTabPanel : Obsaro.UI.OuterTabPanels.OuterTabPanelBase
    {
        #region Private Members

        private Container components;

        #endregion

        #region Constructor

        public PreferencesTabPanel()
        {
            // This must run before BuildUI, so the inner form and tab control are sized before
            // panels are added to them.
            InitializeComponent();
            BuildUI();
        }

        #endregion

        #region Protected Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Members

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)this.m_oHintPanel).BeginInit();
            this.m_oInnerTabForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_oInnerTabForm
            // 
            this.m_oInnerTabForm.ClientSize = new System.Drawing.Size(1284, 1204);
            this.m_oInnerTabForm.Controls.SetChildIndex(this.m_oInnerTabControl, 0);
            // 
            // m_oInnerTabControl
            // 
            this.m_oInnerTabControl.Size = new System.Drawing.Size(1284, 1204);
            // 
            // PreferencesTabPanel
            // 
            this.Name = "PreferencesTabPanel";
            ((System.ComponentModel.ISupportInitialize)this.m_oHintPanel).EndInit();
            this.m_oInnerTabForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).EndInit();
            this.ResumeLayout(false);
        }

        private void BuildUI()
        {
            MaxInnerTabControlSize = new Size(1000, 650);

            HintText = SR.PrefPanel_Hint;

            this.AddInnerTabPanel(new GeneralPreferencesPanel(), SR.PrefPanelTabs_General, EPreferenceTabs.General);
            this.AddInnerTabPanel(new UnitsPreferencesPanel(), SR.PrefPanelTabs_Units, EPreferenceTabs.Units);
            this.AddInnerTabPanel(new PlotPreferencesPanel(), SR.PrefPanelTabs_SignalPlots, EPreferenceTabs.Plotting);
            if (ProtSuite.SupportsPWeb)
            {
                // When present, this tab sits between Plotting and Compliance, and its panel gets
                // a reference to this container.
                this.AddInnerTabPanel(new PWebPreferencesPanel(this), SR.PrefPanelTabs_PWeb, EPreferenceTabs.PWeb);
            }
            this.AddInnerTabPanel(new RetestPreferencesPanel(), SR.PrefPanelTabs_Compliance, EPreferenceTabs.Compliance);
            this.AddInnerTabPanel(new FirmwarePreferencesPanel(), SR.PrefPanelTabs_Firmware, EPreferenceTabs.Firmware);
        }

        #endregion
    }
}
