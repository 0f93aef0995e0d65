/*
 * Builds the preferences screen. Three preference panels become inner tabs of the outer-tab base
 * panel, each with a localized caption and a shared preference-tab identifier, all under one hint
 * text. InitializeComponent creates the component container that Dispose later releases, and the
 * constructor calls it before BuildUI.
 */
using System.Drawing;
using Obsaro.Plotting.UI;
using CysaRo.LocalizedStrings;
using Obsaro.UI.OuterTabPanels;

namespace Obsaro.TransWin.Shared
{
    public class PreferencesTabPanel : OuterTabPanelBase
    {
        #region Fields

        private PlotPreferencesPanel m_oPnlPlotPrefs;
        private UnitsPreferencesPanel m_oPnlUnitPrefs;
        private GeneralPreferencesPanel m_oPnlGeneralPrefs;

        public PreferencesTabPanel()
        {
            InitializeComponent();
            BuildUI();
        }

        #endregion

        #region Methods

        private void BuildUI()
        {
            m_oPnlPlotPrefs = new PlotPreferencesPanel();
            m_oPnlUnitPrefs = new UnitsPreferencesPanel();
            m_oPnlGeneralPrefs = new GeneralPreferencesPanel();

            MaxInnerTabControlSize = new Size(750, 550);
            HintText = SR.HintPreferences;
            // Tabs are registered as units, plotting, general, which is not the order in which the
            // panels are constructed above.
            AddInnerTabPanel(m_oPnlUnitPrefs, SR.Prefs_Units, ESharedPrefTab.Units);
            AddInnerTabPanel(m_oPnlPlotPrefs, SR.Prefs_Plotting, ESharedPrefTab.Plotting);
            AddInnerTabPanel(m_oPnlGeneralPrefs, SR.Prefs_General, ESharedPrefTab.General);
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null if InitializeComponent never ran, so this check keeps Dispose
            // from dereferencing it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent
        private System.ComponentModel.Container components = null;
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
